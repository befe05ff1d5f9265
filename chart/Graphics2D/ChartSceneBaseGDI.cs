using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Graphics2D.Shapes;

namespace Xceed.Chart.Graphics2D
{
  /// <summary>
  /// The base of the GDI+ chart scene: the 2D camera, the chart shapes and the mapping of model
  /// coordinates to device coordinates.
  /// </summary>
  /// <remarks>
  /// While the camera is active the Graphics origin is the centre of the chart, so device
  /// coordinates are the model coordinates times the model scale, with y pointing down. The
  /// methods without the NR suffix round the result to whole pixels.
  /// </remarks>
  public class ChartSceneBaseGDI : GraphicsDeviceGDI
  {
    #region Construction

    /// <summary>
    /// Creates the scene, its camera and its chart shapes.
    /// </summary>
    public ChartSceneBaseGDI()
    {
      m_Camera = new CameraGDI( this );
      m_CutEdgeBar = new CutEdgeBar( this, false );
      m_SmoothEdgeBar = new CutEdgeBar( this, true );
      m_IntersectedTriangle = new IntersectedTriangle( this );
      m_Pie = new Pie( this );
      m_RingSegment = new RingSegment( this );
      m_Polygon = new Polygon( this );
      m_fModelScaleX = 1;
      m_fModelScaleY = 1;
    }

    #endregion

    #region Properties

    /// <summary>The 2D camera.</summary>
    public CameraGDI Camera
    {
      get { return m_Camera; }
    }

    /// <summary>The bar with cut edges.</summary>
    public CutEdgeBar CutEdgeBar
    {
      get { return m_CutEdgeBar; }
    }

    /// <summary>The bar with rounded edges.</summary>
    public CutEdgeBar SmoothEdgeBar
    {
      get { return m_SmoothEdgeBar; }
    }

    /// <summary>The slice of a stacked cone or pyramid.</summary>
    public IntersectedTriangle IntersectedTriangle
    {
      get { return m_IntersectedTriangle; }
    }

    /// <summary>The pie slice.</summary>
    public Pie Pie
    {
      get { return m_Pie; }
    }

    /// <summary>The ring segment.</summary>
    public RingSegment RingSegment
    {
      get { return m_RingSegment; }
    }

    /// <summary>The polygon.</summary>
    public Polygon Polygon
    {
      get { return m_Polygon; }
    }

    /// <summary>
    /// What the scene is rendering for (screen, metafile, no shadows).
    /// </summary>
    public DeviceRenderMode RenderMode
    {
      get { return m_RenderMode; }
    }

    #endregion

    #region Rendering

    /// <summary>
    /// Binds the scene to a control and draws the chart in the control's window each time it
    /// paints.
    /// </summary>
    public override void Init( bool bExpose, System.Windows.Forms.Control ctrl, Size clientSize, int nBitsPerPixel, bool bTransparentBackground )
    {
      UnhookControl();
      base.Init( bExpose, ctrl, clientSize, nBitsPerPixel, bTransparentBackground );
      ctrl.Paint += new System.Windows.Forms.PaintEventHandler( OnControlPaint );
      ctrl.Resize += new EventHandler( OnControlResize );
    }

    /// <summary>
    /// Unbinds the scene from its control.
    /// </summary>
    public override void Dispose()
    {
      UnhookControl();
      base.Dispose();
    }

    /// <summary>
    /// Repaints the control now.
    /// </summary>
    public override void Refresh()
    {
      base.Refresh();

      if( m_Control != null && m_Control.IsHandleCreated )
      {
        m_Control.Update();
      }
    }

    private void UnhookControl()
    {
      if( m_Control != null )
      {
        m_Control.Paint -= new System.Windows.Forms.PaintEventHandler( OnControlPaint );
        m_Control.Resize -= new EventHandler( OnControlResize );
      }
    }

    private void OnControlPaint( object sender, System.Windows.Forms.PaintEventArgs e )
    {
      Size clientSize = m_Control.ClientSize;

      if( clientSize.Width <= 0 || clientSize.Height <= 0 )
      {
        return;
      }

      RenderToGraphics( e.Graphics, clientSize );
      m_RenderSurface = new RenderSurface( clientSize );

      Graphics oldGraphics = m_Graphics;
      m_Graphics = e.Graphics;
      RenderOverlay();
      m_Graphics = oldGraphics;
    }

    private void OnControlResize( object sender, EventArgs e )
    {
      m_RenderSurface = new RenderSurface( m_Control.ClientSize );
      m_Control.Invalidate();
    }

    #endregion

    #region Model to device mapping

    /// <summary>
    /// Moves the segment [x, x + width] inside the span between begin and end.
    /// </summary>
    public static void AlignSegment( ref float x, float width, float begin, float end )
    {
      float fMin = Math.Min( begin, end );
      float fMax = Math.Max( begin, end );

      if( x + width > fMax )
      {
        x = fMax - width;
      }

      if( x < fMin )
      {
        x = fMin;
      }
    }

    /// <summary>Maps a model x to a whole device x.</summary>
    public float ModelScaleX( float x )
    {
      return Round( ModelScaleXNR( x ) );
    }

    /// <summary>Maps a model x to a device x.</summary>
    public float ModelScaleXNR( float x )
    {
      return x * m_fModelScaleX;
    }

    /// <summary>Maps a model y to a whole device y.</summary>
    public float ModelScaleY( float y )
    {
      return Round( ModelScaleYNR( y ) );
    }

    /// <summary>Maps a model y to a device y (device y points down).</summary>
    public float ModelScaleYNR( float y )
    {
      return -y * m_fModelScaleY;
    }

    /// <summary>Maps the x and y of a model point to a whole device point.</summary>
    public PointF ModelScale( Vector v )
    {
      return new PointF( ModelScaleX( v.x ), ModelScaleY( v.y ) );
    }

    /// <summary>Maps a model point to a device point.</summary>
    public PointF ModelScaleNR( float x, float y )
    {
      return new PointF( ModelScaleXNR( x ), ModelScaleYNR( y ) );
    }

    /// <summary>Maps a model size to a whole device size.</summary>
    public SizeF ModelScaleSize( float width, float height )
    {
      SizeF size = ModelScaleSizeNR( width, height );
      return new SizeF( Round( size.Width ), Round( size.Height ) );
    }

    /// <summary>Maps a model size to a device size.</summary>
    public SizeF ModelScaleSizeNR( float width, float height )
    {
      return new SizeF( Math.Abs( width * m_fModelScaleX ), Math.Abs( height * m_fModelScaleY ) );
    }

    /// <summary>Maps a model length with the smaller of the two scales.</summary>
    public float ModelMinScaleNR( float length )
    {
      return length * Math.Min( m_fModelScaleX, m_fModelScaleY );
    }

    /// <summary>
    /// Maps the model rectangle between two corner points to a whole device rectangle with a
    /// positive width and height.
    /// </summary>
    public RectangleF MapNormRectPoints( float x1, float y1, float x2, float y2 )
    {
      float fX1 = ModelScaleX( x1 );
      float fY1 = ModelScaleY( y1 );
      float fX2 = ModelScaleX( x2 );
      float fY2 = ModelScaleY( y2 );

      return RectangleF.FromLTRB( Math.Min( fX1, fX2 ), Math.Min( fY1, fY2 ), Math.Max( fX1, fX2 ), Math.Max( fY1, fY2 ) );
    }

    /// <summary>
    /// Maps a model rectangle (x, y is its lower left corner) to a whole device rectangle.
    /// </summary>
    public RectangleF MapRect( float x, float y, float width, float height )
    {
      return MapNormRectPoints( x, y, x + width, y + height );
    }

    /// <summary>
    /// Maps a model rectangle (x, y is its lower left corner) to a device rectangle.
    /// </summary>
    public RectangleF MapRectNR( float x, float y, float width, float height )
    {
      PointF p1 = ModelScaleNR( x, y );
      PointF p2 = ModelScaleNR( x + width, y + height );

      return RectangleF.FromLTRB( Math.Min( p1.X, p2.X ), Math.Min( p1.Y, p2.Y ), Math.Max( p1.X, p2.X ), Math.Max( p1.Y, p2.Y ) );
    }

    private static float Round( float f )
    {
      return (float) Math.Round( f );
    }

    #endregion

    #region Transform and clipping

    /// <summary>Saves the Graphics state before a local transform.</summary>
    public GraphicsState BeginTransform()
    {
      return m_Graphics.Save();
    }

    /// <summary>Restores the Graphics state saved by BeginTransform.</summary>
    public void EndTransform( GraphicsState state )
    {
      m_Graphics.Restore( state );
    }

    /// <summary>Moves the origin of what is drawn next.</summary>
    public void TranslateTransform( float x, float y )
    {
      m_Graphics.TranslateTransform( x, y );
    }

    /// <summary>Rotates what is drawn next, in degrees.</summary>
    public void RotateTransform( float fAngle )
    {
      m_Graphics.RotateTransform( fAngle );
    }

    /// <summary>Clips what is drawn next to a device rectangle.</summary>
    public void SetClipRect( RectangleF rc )
    {
      m_Graphics.SetClip( rc );
    }

    /// <summary>Removes the clipping.</summary>
    public void ResetClipRect()
    {
      m_Graphics.ResetClip();
    }

    #endregion

    #region Fields

    /// <summary>The horizontal model scale of the active chart (device units per model unit).</summary>
    internal float m_fModelScaleX;

    /// <summary>The vertical model scale of the active chart (device units per model unit).</summary>
    internal float m_fModelScaleY;

    /// <summary>What the scene is rendering for.</summary>
    internal DeviceRenderMode m_RenderMode = DeviceRenderMode.Normal;

    private CameraGDI m_Camera;
    private CutEdgeBar m_CutEdgeBar;
    private CutEdgeBar m_SmoothEdgeBar;
    private IntersectedTriangle m_IntersectedTriangle;
    private Pie m_Pie;
    private RingSegment m_RingSegment;
    private Polygon m_Polygon;

    #endregion
  }
}
