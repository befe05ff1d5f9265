/*
 * Holds the visibility, shape, alignment, size, border and fill shared by all data point markers
 * of a series, and turns them into drawable shapes for the 3D and 2D scenes. It joins the chart's
 * rebindable object tree: the parent and chart back pointers are not serialized, are restored
 * through UpdateBackpointers, and are cleared before detaching. Clone replicates the object and
 * rebinds the copy to the same parent. GetMarkerPrimitive writes the size and center into a shape
 * object taken from the scene, so the returned object is scene state that the next call
 * overwrites.
 */
namespace Xceed.Chart.Core
{

  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Runtime.InteropServices;
  using Xceed.Chart.GraphicsCore;
  using Xceed.Chart.GraphicsGL;
  using Xceed.Chart.Standard;
  using Xceed.Chart.Utilities;
  using Xceed.Chart.Graphics2D.Shapes;

  /// <summary>
  /// Helper class that lets you control the appearance of all data point markers for a series
  /// </summary>
  [Serializable,
    TypeConverter( typeof( ExpandableObjectConverter ) )]
  [
    ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )
  ]
  public class Markers : ICloneable, IRebindable
  {
    #region Public DOM
    [EditorBrowsable( EditorBrowsableState.Never )]
    public Markers()
    {
      // Field initializers run before this body, so m_FillEffect already exists when its color is
      // set.
      m_FillEffect.SetSolidColor( Color.FromArgb( 128, 128, 255 ) );
      CreateNonSerializedObjects();
    }

    #region IRebindable Members
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void ClearBackpointers()
    {
      // The object's own back pointers are cleared before the replicator clears those of its
      // children.
      m_Parent = null;
      m_Chart = null;
      (new ReflectorReplicator()).ClearBackpointers( this );
    }

    #region ICloneable Members
    public object Clone()
    {
      ReflectorReplicator replicator = new ReflectorReplicator();
      Markers clone = (Markers)replicator.Replicate( this );
      // A clone gets back pointers only when the source has a parent. Otherwise it stays unbound
      // until it is attached.
      if( m_Parent != null )
        clone.UpdateBackpointers( m_Parent );
      return clone;
    }
    #endregion

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void CreateNonSerializedObjects()
    {
      (new ReflectorReplicator()).CreateNonSerializedObjects( this );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual IRebindableParent GetParent()
    {
      return m_Parent;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void SetParent( IRebindableParent parent )
    {
      m_Parent = parent;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void UpdateBackpointers( IRebindableParent parent )
    {
      m_Parent = parent;
      // The parent must not be null. The chart reference is derived from it before the children
      // are rebound.
      m_Chart = (Chart)m_Parent.ConvertTo( typeof( Chart ) );
      (new ReflectorReplicator()).UpdateBackpointers( this, parent );
    }
    #endregion
    #endregion

    #region Data

    [Category( "General" ), Description( "Controls the visibility of the data point markers" ), DefaultValue( false )]
    public bool Visible
    {
      get
      {
        return m_bVisible;
      }
      set
      {
        m_bVisible = value;
      }
    }

    [Category( "General" ), Description( "Defines the style of the data point markers" ), DefaultValue( PointStyle.Bar )]
    public PointStyle Style
    {
      get
      {
        return m_Style;
      }
      set
      {
        m_Style = value;
      }
    }

    [Category( "Alignment" ), Description( "Controls the vertical alignment of the data point markers" ), DefaultValue( VertAlign.Center )]
    public VertAlign VertAlign
    {
      get
      {
        return m_VertAlign;
      }
      set
      {
        m_VertAlign = value;
      }
    }

    [Category( "Appearance" ), Description( "Gives you access to teh LineProperties object controlling the appearance of the data point markers" )]
    public LineProperties Border
    {
      get
      {
        return m_Border;
      }
      set
      {
        m_Border = value;
      }
    }

    [Category( "Appearance" ), Description( "Gives you access to the fill effect applied on the data point markers" )]
    public FillEffect FillEffect
    {
      get
      {
        return m_FillEffect;
      }
      set
      {
        m_FillEffect = value;
      }
    }

    [Category( "Size" ), Description( "When set to true the component automatically determines the marker depth" ), DefaultValue( true )]
    public bool AutoDepth
    {
      get
      {
        return m_bAutoDepth;
      }
      set
      {
        m_bAutoDepth = value;
      }
    }

    [Category( "Size" ), Description( "Controls the width of the data point marker in model units" ), DefaultValue( 2.5f )]
    public float Width
    {
      get
      {
        return m_fWidth;
      }
      set
      {
        m_fWidth = value;
      }
    }

    [Category( "Size" ), Description( "Controls the height of the data point marker in model units" ), DefaultValue( 2.5f )]
    public float Height
    {
      get
      {
        return m_fHeight;
      }
      set
      {
        m_fHeight = value;
      }
    }

    [Category( "Size" ), Description( "Controls the depth of the data point marker in model units if AutoDepth is set to false" ), DefaultValue( 2.5f )]
    public float Depth
    {
      get
      {
        return m_fDepth;
      }
      set
      {
        m_fDepth = value;
      }
    }
    #endregion

    #region Internal child access

    internal GLPrimitive GetMarkerPrimitive( SceneGL scene, Vector vecCenter, float fAutoDepth )
    {
      GLAxisParallelPrimitive result = null;
      // Only the cylinder case returns early. It puts the depth in y and the height in z, and
      // centers the shape at the origin instead of vecCenter.
      switch( m_Style )
      {
        case PointStyle.Bar:
          result = scene.Bar;
          break;

        case PointStyle.Cylinder:
          result = scene.Cylinder;
          result.Dimensions.x = m_fWidth;
          result.Dimensions.y = m_bAutoDepth ? fAutoDepth : m_fDepth;
          result.Dimensions.z = m_fHeight;
          result.Center.SetXYZ( 0, 0, 0 );
          return result;
        case PointStyle.Cone:
          result = scene.Cone;
          break;

        case PointStyle.InvertedCone:
          result = scene.InvertedCone;
          break;

        case PointStyle.Pyramid:
          result = scene.Pyramid;
          break;

        case PointStyle.InvertedPyramid:
          result = scene.InvertedPyramid;
          break;

        case PointStyle.Sphere:
          result = scene.Sphere;
          break;

        case PointStyle.Ellipse:
          result = scene.Ellipse;
          break;

        case PointStyle.Cross:
          result = scene.Cross;
          break;

        case PointStyle.DiagonalCross:
          result = scene.DiagonalCross;
          break;

        case PointStyle.Star:
          result = scene.Star;
          break;
      }

      // For the other styles, x takes the width, y the height and z the depth. With AutoDepth on,
      // a fAutoDepth of 4 and the default sizes give (2.5, 2.5, 4).
      result.Dimensions.x = m_fWidth;
      result.Dimensions.y = m_fHeight;
      result.Dimensions.z = m_bAutoDepth ? fAutoDepth : m_fDepth;
      result.Center = vecCenter;

      return result;
    }

    internal ShapeBase GetMarkerPrimitive2D( SceneGDI scene )
    {
      // The 3D styles map to flat equivalents. Cones and pyramids become triangles, round solids
      // become ellipses, and Bar or any unlisted style becomes a rectangle.
      switch( m_Style )
      {
        default:
          return scene.Rectangle;

        case PointStyle.Cylinder:
        case PointStyle.Sphere:
        case PointStyle.Ellipse:
          return scene.Ellipse;

        case PointStyle.Cone:
        case PointStyle.Pyramid:
          return scene.Triangle;

        case PointStyle.InvertedCone:
        case PointStyle.InvertedPyramid:
          return scene.InvertedTriangle;

        case PointStyle.Cross:
          return scene.Cross;

        case PointStyle.DiagonalCross:
          return scene.DiagonalCross;

        case PointStyle.Star:
          return scene.Pentagram;
      }
    }
    #endregion
    internal bool m_bVisible;
    internal PointStyle m_Style;
    /// <summary>
    /// These initial values match the DefaultValue attributes on the properties, so designer
    /// default comparison agrees with a freshly built object.
    /// </summary>
    internal Xceed.Chart.GraphicsCore.VertAlign m_VertAlign = VertAlign.Center;
    internal LineProperties m_Border = new LineProperties();
    internal FillEffect m_FillEffect = new FillEffect();
    internal bool m_bAutoDepth = true;
    internal float m_fWidth = 2.5f;
    internal float m_fDepth = 2.5f;
    internal float m_fHeight = 2.5f;

    /// <summary>
    /// Not serialized. UpdateBackpointers restores it after load or cloning.
    /// </summary>
    [NonSerialized]
    internal IRebindableParent m_Parent;
    [NonSerialized]
    internal Chart m_Chart = null;
  }
}
