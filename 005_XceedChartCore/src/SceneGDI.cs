/*
 * The GDI+ scene that draws a whole chart control in two dimensions. It draws the background,
 * watermarks, each chart's body and then its texts, and the legends, labels and frame foreground.
 * Legend items are rebuilt only after Refresh. It also maps bar and point styles to the 2D shapes
 * used for drawing. Through IRebindable it holds a parent reference that is set directly or
 * rebound along with back-pointers by ReflectorReplicator. GetControl converts that parent to the
 * control whose charts are drawn.
 */
namespace Xceed.Chart.Core
{
  using System.Collections;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using Xceed.Chart.Graphics2D;
  using Xceed.Chart.Graphics2D.Shapes;
  using Xceed.Chart.GraphicsCore;
  using Xceed.Chart.Utilities;
  using Xceed.Chart.Standard;

  [ EditorBrowsable( EditorBrowsableState.Never ) ]
  public class SceneGDI : ChartSceneBaseGDI, IRebindable
  {
    //
    // ---- Constructor ----
    //
    internal SceneGDI() : base()
    {
    }

    //
    // ---- IRebindable Methods ----
    //
    [ EditorBrowsable( EditorBrowsableState.Never ) ]
    public void ClearBackpointers()
    {
      ReflectorReplicator r = new ReflectorReplicator();
      r.ClearBackpointers( this );
    }

    [ EditorBrowsable( EditorBrowsableState.Never ) ]
    public void CreateNonSerializedObjects()
    {
      // Nothing to do.
    }

    protected ChartControlBase GetControl()
    {
      // Assumes the parent was set through SetParent or UpdateBackpointers before rendering,
      // because m_Parent is dereferenced directly.
      return( (ChartControlBase) m_Parent.ConvertTo( typeof( ChartControlBase ) ) );
    }

    [ EditorBrowsable( EditorBrowsableState.Never ) ]
    public IRebindableParent GetParent()
    {
      return( m_Parent );
    }

    internal ShapeBase GetShapeFromBarStyle( BarStyle style )
    {
      switch( style )
      {
        case BarStyle.Bar:
        case BarStyle.Cylinder:
          return Rectangle;

        case BarStyle.Cone:
        case BarStyle.Pyramid:
         return Triangle;

        case BarStyle.InvertedCone:
        case BarStyle.InvertedPyramid:
          return InvertedTriangle;
        
        case BarStyle.Ellipsoid:
          return Ellipse;

        case BarStyle.SmoothEdgeBar:
          return SmoothEdgeBar;

        case BarStyle.CutEdgeBar:
          return CutEdgeBar;            

        // Styles not listed fall back to a rectangle.
        default:
          return Rectangle;
      }
    }

    internal bool GetShapeFromPointStyle( PointStyle style, out ShapeBase shape )
    {
      // Every branch sets shape. The returned flag is true only for Bar, Cylinder, Cross and the
      // default case.
      switch( style )
      {
        case PointStyle.Bar:
        case PointStyle.Cylinder:
          shape = Rectangle;
          return true;

        case PointStyle.Cone:
        case PointStyle.Pyramid:
          shape = Triangle;
          return false;

        case PointStyle.InvertedCone:
        case PointStyle.InvertedPyramid:
          shape = InvertedTriangle;
          return false;

        case PointStyle.Sphere:
        case PointStyle.Ellipse:
          shape = Ellipse;
          return false;

        case PointStyle.Cross:
          shape = Cross;
          return true;

        case PointStyle.DiagonalCross:
          shape = DiagonalCross;
          return false;

        case PointStyle.Star:
          shape = Pentagram;
          return false;

        default:
          shape = Rectangle;
          return true;
      }
    }

    public override void OnRender()
    {
      ChartControlBase control = GetControl();

      // The background and the frame foreground are drawn with the camera activated with false,
      // and the charts, legends, watermarks and labels with true.
      Camera.Activate( null, false );
      control.m_Background.Render( this );
      Camera.Activate( null, true );

      control.m_Watermarks.Render( this, false );

      // Antialiasing is chosen once per frame. Series that turn smoothing off, such as radar
      // fills, restore this value afterwards.
      this.SmoothingMode = m_bEnableAntialiasing ? SmoothingMode.AntiAlias : SmoothingMode.None;

      foreach( Chart chart in (ArrayList) control.m_Charts )
      {
        chart.Render2D( this );
      }

      // Chart texts are drawn in a separate loop after every chart body, so no chart's geometry
      // covers another chart's labels.
      Camera.Activate( null, false );

      foreach( Chart chart in (ArrayList) control.m_Charts )
      {
        chart.RenderTexts2D( this );
      }

      Camera.Activate( null, true );

      // Auto legends are cleared and refilled only when the flag is set, which happens on the
      // first render and after Refresh. Other frames reuse the existing items.
      if( m_bUpdateAutoLegendItems )
      {
        control.m_Legends.ClearItemsFromAutoLegends();

        foreach( Chart chart in (ArrayList) control.m_Charts )
        {
          chart.PopulateLegend();
        }

        m_bUpdateAutoLegendItems = false;
      }

      control.m_Legends.Render2D( this );
      // Watermarks are drawn twice, before the charts with false and after the legends with true.
      control.m_Watermarks.Render( this, true );
      control.m_Labels.Render2D( this );

      Camera.Activate( null, false );
      control.m_Background.RenderFrameForeground( this );
    }

    public override void Refresh()
    {
      // The flag is set before the base refresh so that the render it triggers rebuilds the legend
      // items.
      m_bUpdateAutoLegendItems = true;
      base.Refresh();
    }

    public override void RenderOverlay()
    {
      // Interactivity overlays are drawn in list order with the camera activated with false.
      Camera.Activate( null, false );

      foreach( InteractivityOperation operation in (ArrayList) m_InteractivityOperations )
      {
        operation.Render( this );
      }
    }

    [ EditorBrowsable( EditorBrowsableState.Never ) ]
    public void SetParent( IRebindableParent parent )
    {
      m_Parent = parent;
    }

    [ EditorBrowsable( EditorBrowsableState.Never ) ]
    public void UpdateBackpointers( IRebindableParent parent )
    {
      // m_Parent is assigned before the replicator runs.
      m_Parent = parent;

      ReflectorReplicator r = new ReflectorReplicator();
      r.UpdateBackpointers( this, parent );
    }    
    
    protected IRebindableParent m_Parent;
    /// <summary>
    /// Starts true so the first OnRender populates the legends.
    /// </summary>
    protected bool m_bUpdateAutoLegendItems = true;
  }
}
