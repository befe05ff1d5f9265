/*
 * Defines a bar chart series that draws one bar per data point, in 3D through SceneGL primitives
 * and in 2D through SceneGDI shapes. Before drawing, PrepareForRender rebuilds the shared
 * BarGroup, which places this series in a cluster and a slot, and the StackGroup property reads
 * those two indices. A bar series in Clustered, Stacked or StackedPercent mode attaches to the
 * nearest earlier bar series in Series mode: it shares that series' index and takes no span of its
 * own. Axis ranges, label text and stacked shapes all come from the stack group's sums rather than
 * from this series alone. BeforeRender caches a scene primitive that the normal-bar and
 * stacked-bar paths then fill in once per data point.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Xml.Serialization;

using Xceed.Chart.Standard;
using Xceed.Chart.UIControls;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  [ClassInterface( ClassInterfaceType.AutoDual ) ]
  [Serializable]
  public class BarSeries : Series
  {
    //serialized members
    internal LineProperties m_BarBorder = new LineProperties();
    /// <summary>
    /// Set to solid red in the constructor, and used for the legend entry.
    /// </summary>
    internal FillEffect m_BarFillEffect = new FillEffect();
    internal BarStyle m_BarStyle;
    internal bool m_bHasBottomEdge = false;
    internal bool m_bHasTopEdge = true;
    /// <summary>
    /// Kept between 0 and 50 by the BarEdgePercent setter.
    /// </summary>
    internal int m_nBarEdgePercent = 15;
    internal int m_nDepthPercent = 50;
    internal int m_nGapPercent = 0;
    internal int m_nWidthPercent = 70;
    internal double m_dOrigin = 0.0d;
    internal bool m_bUseOrigin = true;
    internal MultiBarMode m_MultiBarMode = MultiBarMode.Series;
    //non-serialized members
    [ ChildField() ]
    [ NonSerialized() ]
    internal BarGroup m_BarGroup;
    /// <summary>
    /// The slot of this series inside its cluster, written by BarGroup.Rebuild and used as the stop
    /// position for cumulative label sums.
    /// </summary>
    [ NonSerialized() ]
    internal int m_nBarIndexInCluster;
    /// <summary>
    /// The index into m_BarGroup.m_arrClusters of the cluster that holds this series, written by
    /// BarGroup.Rebuild.
    /// </summary>
    [ NonSerialized() ]
    internal int m_nBarCluster;

    /// <summary>
    /// Only valid after PrepareForRender has run Rebuild, because both m_BarGroup and m_nBarCluster
    /// are set there.
    /// </summary>
    internal StackGroup StackGroup
    {
      get
      {
        return ( StackGroup )m_BarGroup.m_arrClusters[ m_nBarCluster ];
      }
    }

    /// <summary>
    /// Controls the appearance of the bars borders.
    /// </summary>
    [ Category( "Series Appearance" ) ]
    [ Description( "Controls the appearance of the bars borders." ) ]
    public LineProperties BarBorder
    {
      get
      {
        return m_BarBorder;
      }
      set
      {
        m_BarBorder = value;
      }
    }

    /// <summary>
    /// Controls the fill effect applied on the bars.
    /// </summary>
    [ Category( "Series Appearance" ) ]
    [ Description( "Controls the fill effect applied on the bars." ) ]
    public FillEffect BarFillEffect
    {
      get
      {
        return m_BarFillEffect;
      }
      set
      {
        m_BarFillEffect = value;
      }
    }

    /// <summary>
    /// Controls the style of the bars.
    /// </summary>
    [ Category( "Options" ) ]
    [ Description( "Controls the style of the bars." ) ]
    [ DefaultValue( BarStyle.Bar ) ]
    public BarStyle BarStyle
    {
      get
      {
        return m_BarStyle;
      }
      set
      {
        m_BarStyle = value;
      }
    }

    /// <summary>
    /// Controls the visibility of the bottom edge of smooth edge bars and cut edge bars.
    /// </summary>
    [ Category( "Options" ) ]
    [ Description( "Controls the visibility of the bottom edge of smooth edge bars and cut edge bars." ) ]
    [ DefaultValue( false ) ]
    public bool HasBottomEdge
    {
      get
      {
        return m_bHasBottomEdge;
      }
      set
      {
        m_bHasBottomEdge = value;
      }
    }

    /// <summary>
    /// Controls the visibility of the top edge of smooth edge bars and cut edge bars.
    /// </summary>
    [ Category( "Options" ) ]
    [ Description( "Controls the visibility of the top edge of smooth edge bars and cut edge bars." ) ]
    [ DefaultValue( true ) ]
    public bool HasTopEdge
    {
      get
      {
        return m_bHasTopEdge;
      }
      set
      {
        m_bHasTopEdge = value;
      }
    }

    /// <summary>
    /// Controls the edge percent of smooth edge bars and cut edge bars.
    /// </summary>
    [ Category( "Options" ) ]
    [ Description( "Controls the edge percent of smooth edge bars and cut edge bars." ) ]
    [ DefaultValue( 15 ) ]
    public int BarEdgePercent
    {
      get
      {
        return m_nBarEdgePercent;
      }
      set
      {
        // Values are clamped, not rejected: 80 is stored as 50 and -5 is stored as 0.
        if( value > 50 )
        {
          m_nBarEdgePercent = 50;
        }
        else if( value < 0 )
        {
          m_nBarEdgePercent = 0;
        }
        else
        {
          m_nBarEdgePercent = value;
        }
      }
    }

    /// <summary>
    /// Controls the width of the bars in percents of the floor grid cell width.
    /// </summary>
    [ Category( "Options" ) ]
    [ Description( "Controls the width of the bars in percents of the floor grid cell width." ) ]
    [ DefaultValue( 70 ) ]
    public int WidthPercent
    {
      get
      {
        return m_nWidthPercent;
      }
      set
      {
        m_nWidthPercent = value;
      }
    }

    /// <summary>
    /// Controls the depth of bars in percents of the floor grid cell depth.
    /// </summary>
    [ Category( "Options" ) ]
    [ Description( "Controls the depth of bars in percents of the floor grid cell depth." ) ]
    [ DefaultValue( 50 ) ]
    public int DepthPercent
    {
      get
      {
        return m_nDepthPercent;
      }
      set
      {
        m_nDepthPercent = value;
      }
    }

    /// <summary>
    /// Controls the gap between the bars in percents of the floor grid cell width.
    /// </summary>
    [ Category( "Options" ) ]
    [ Description( "Controls the gap between the bars in percents of the floor grid cell width." ) ]
    [ DefaultValue( 0 ) ]
    public int GapPercent
    {
      get
      {
        return m_nGapPercent;
      }
      set
      {
        m_nGapPercent = value;
      }
    }

    /// <summary>
    /// Controls the bar origin value.
    /// </summary>
    [ Category( "Options" ) ]
    [ Description( "Controls the bar origin value." ) ]
    [ DefaultValue( 0.0d ) ]
    public double Origin
    {
      get
      {
        return m_dOrigin;
      }
      set
      {
        m_dOrigin = value;
      }
    }

    /// <summary>
    /// Controls the usage of a bar origin value.
    /// </summary>
    [ Category( "Options" ) ]
    [ Description( "Controls the usage of a bar origin value." ) ]
    [ DefaultValue( true ) ]
    public bool UseOrigin
    {
      get
      {
        return m_bUseOrigin;
      }
      set
      {
        m_bUseOrigin = value;
      }
    }

    /// <summary>
    /// Controls the mode of the bar series.
    /// </summary>
    [ Category( "Options" ) ]
    [ Description( "Controls the mode of the bar series." ) ]
    [ DefaultValue( MultiBarMode.Series ) ]
    public MultiBarMode MultiBarMode
    {
      get
      {
        return m_MultiBarMode;
      }
      set
      {
        // Only the three attaching modes are checked. Setting Series is always accepted.
        if(      value == MultiBarMode.Clustered
              || value == MultiBarMode.Stacked
              || value == MultiBarMode.StackedPercent )
        {
          int nMyIndex = m_SeriesCollection.GetIndexFromSeries( this );
          // Walks backwards over bar series only, stopping at the first one in Series mode, which
          // is the leader this series will attach to.
          int nPrevious = m_SeriesCollection.GetPrevFromType( SeriesType.Bar, nMyIndex );
          while( nPrevious != -1 )
          {
            BarSeries bs = ( BarSeries )m_SeriesCollection[ nPrevious ];
            if( bs.MultiBarMode == MultiBarMode.Series )
            {
              break;
            }
            nPrevious = m_SeriesCollection.GetPrevFromType( SeriesType.Bar, nPrevious );
          }
          // Reaching -1 means no earlier bar series is in Series mode, so the mode is rejected and
          // the field keeps its old value.
          if( nPrevious == -1 )
          {
            throw new Exception( "Preceding series of type BarSeries with MultiBarMode set to Series was not found in the series collection" );
          }
        }
        m_MultiBarMode = value;
      }
    }

    internal override bool BeforeRender( SceneGL scene )
    {
      base.BeforeRender( scene );

      // The primitive stored here is the default shape that GetPrimitiveForNormalBar and the
      // stacked fallback path start from, so this call must come before any RenderDataPoint call.
      scene.m_CacheAxisParallelPrim = scene.GetPrimitiveFromBarStyle( m_BarStyle );

      return true;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void CreateNonSerializedObjects()
    {
      base.CreateNonSerializedObjects();
      // Both objects are non-serialized, so after deserialization they are rebuilt here only when
      // they are missing.
      if( m_CurDataPoint == null )
      {
        m_CurDataPoint = new BarDataPoint();
      }
      if(m_BarGroup == null )
      {
        m_BarGroup = new BarGroup();
      }
    }

    [ EditorBrowsable( EditorBrowsableState.Never ) ]
    public BarSeries()
      : base()
    {
      m_BarFillEffect.SetSolidColor( Color.Red );
    }

    internal override string GetFormattedString( int index, string sFormatString )
    {
      // A null format yields an empty string and skips the base formatting as well.
      if( sFormatString == null )
      {
        return "";
      }
      string sResult = sFormatString;
      // The stack placeholders are filled in only when the stack group holds more than one series.
      // Otherwise the base call sees them unreplaced.
      if( this.StackGroup.m_arrSeries.Count > 1 )
      {
        double dPos = 0.0;
        double dNeg = 0.0;
        double dCur = CommonFunctions.ToDouble( m_Values.GetValueForIndex( index ) );
        double dTotal = 0.0;
        double dCurPercent = 0.0;
        double dCumulative = 0.0;
        this.StackGroup.GetPosNegSumForCategory( index, ref dPos, ref dNeg );
        // The total uses the sum with the same sign as the current value. With values 2, 3 and -1
        // in one category, the value 3 gets a total of 5 and the value -1 gets a total of -1.
        dTotal = ( dCur >= 0.0 ) ? dPos : dNeg;
        // This is a fraction and not a multiple of 100: 3 of 5 gives 0.6. A zero total gives 0.
        dCurPercent = dTotal == 0.0 ? 0.0 : dCur / dTotal;

        // Asks for the same-sign sums only up to this series' slot in the cluster, so the
        // cumulative value is the running stack height at this bar's position.
        this.StackGroup.GetPosNegSumForCategoryUptoIndex( index, m_nBarIndexInCluster, ref dPos, ref dNeg );
        dCumulative = dCur >= 0.0 ? dPos : dNeg;
        dCumulative += dCur;
        this.ReplaceFormatCommandValue( "<total>", dTotal, m_TotalValueFormat, ref sResult );
        this.ReplaceFormatCommandValue( "<percent>", dCurPercent , m_PercentValueFormat, ref sResult );
        this.ReplaceFormatCommandValue( "<cumulative>", dCumulative, m_CumulativeValueFormat, ref sResult );
      }
      // The stack placeholders are replaced first. The base class then handles the remaining
      // commands in the partly formatted string.
      return base.GetFormattedString( index, sResult );
    }

    internal override void GetInflateMinMax( Axis axis, InflateInfo info )
    {
      // When margin inflation is off, info is left exactly as the caller passed it.
      if( m_bInflateMargins )
      {
        info.Reset();
        info.InflateWithPercentWidth( axis, this, m_nWidthPercent );
        info.InflateWithPercentDepth( axis, this, m_nDepthPercent );
      }
    }

    internal override LegendMarkShape GetLegendMarkShape()
    {
      return SeriesBase.GetShapeFromBarStyle( m_BarStyle );
    }

    internal override object GetMaxValue( DimensionType DimType, int nAxisId )
    {
      if( DimType != DimensionType.YDimension )
      {
        return base.GetMaxValue( DimType, nAxisId );
      }
      // The Y range comes from the whole stack group, so stacked bars report the height of the
      // full stack instead of their own values.
      StackGroup stackGroup = this.StackGroup;
      object objMaxVal = stackGroup.GetMaxValue();
      // DBNull means the group has no usable value, and it is passed on without applying the
      // origin.
      if( objMaxVal == DBNull.Value )
      {
        return objMaxVal;
      }
      // The origin widens the range only in normal (unstacked) mode. For example, a max of 8 with
      // an origin of 10 reports 10, so a bar drawn down from the origin stays in view.
      if( m_bUseOrigin && ( ( MultiBarStackMode )stackGroup.m_StackMode == MultiBarStackMode.Normal ) )
      {
        if( m_dOrigin > CommonFunctions.ToDouble( objMaxVal ) )
        {
          objMaxVal = m_dOrigin;
        }
      }
      return objMaxVal;
    }

    internal override object GetMinValue( DimensionType DimType, int nAxisId )
    {
      if( DimType != DimensionType.YDimension )
      {
        return base.GetMinValue( DimType, nAxisId );
      }
      StackGroup stackGroup = this.StackGroup;
      object objMinVal = stackGroup.GetMinValue();
      if( objMinVal == DBNull.Value )
      {
        return objMinVal;
      }
      // Same as the max case: with a min of 3 and an origin of 0, the range is extended down to 0
      // so the bar's base is visible.
      if( m_bUseOrigin && ( ( MultiBarStackMode )stackGroup.m_StackMode == MultiBarStackMode.Normal ) )
      {
        if( m_dOrigin < CommonFunctions.ToDouble( objMinVal ) )
        {
          objMinVal = m_dOrigin;
        }
      }
      return objMinVal;
    }

    protected GLAxisParallelPrimitive GetPrimitiveForNormalBar( SceneGL scene )
    {
      // Starts from the primitive cached by BeforeRender. The returned object is shared by the
      // scene and rewritten for every data point, so each result must be rendered before the next
      // call.
      GLAxisParallelPrimitive prim = scene.m_CacheAxisParallelPrim;
      switch( m_BarStyle )
      {
      case BarStyle.Cone:
        {
          // For a bar that grows downward the tapered shape is swapped with its opposite, so that
          // the shape is flipped along with the bar.
          if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down )
          {
            prim = scene.InvertedCone;
          }
          break;
        }
      case BarStyle.InvertedCone:
        {
          if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down )
          {
            prim = scene.Cone;
          }
          break;
        }
      case BarStyle.Pyramid:
        {
          if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down )
          {
            prim = scene.InvertedPyramid;
          }
          break;
        }
      case BarStyle.InvertedPyramid:
        {
          if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down )
          {
            prim = scene.Pyramid;
          }
          break;
        }
      default :
        {
          break;
        }
      }

      // Only has an effect for edge-bar primitives. For the other styles it does nothing.
      SetBarEdgeProperties( prim );

      m_CurDataPoint.GetCenter( ref prim.Center );
      m_CurDataPoint.GetDimensions( ref prim.Dimensions );

      return prim;
    }

    protected GLAxisParallelPrimitive GetPrimitiveForStackedBar( SceneGL scene )
    {
      bool bInverted = false;
      GLIntersectedPrimitive prim = null;
      switch( m_BarStyle )
      {
      case BarStyle.Cone :
        {
          bInverted = false;
          prim = scene.IntersectedCone;
          break;
        }
      case BarStyle.InvertedCone :
        {
          bInverted = true;
          prim = scene.IntersectedCone;
          break;
        }
      case BarStyle.Pyramid :
        {
          bInverted = false;
          prim = scene.IntersectedPyramid;
          break;
        }
      case BarStyle.InvertedPyramid:
        {
          prim = scene.IntersectedPyramid;
          bInverted = true;
          break;
        }
      default :
        {
          break;
        }
      }
      if( prim != null )
      {
        // The slice is bounded by this point's own Y begin and end, while the center and size set
        // below span the whole stack.
        prim.m_fIntersectCoord1 = ( ( BarDataPoint )m_CurDataPoint ).m_fYBegin;
        prim.m_fIntersectCoord2 = ( ( BarDataPoint )m_CurDataPoint ).m_fYEnd;
        // A downward bar flips the taper a second time. For example, InvertedCone (true) pointing
        // down ends up false.
        bInverted = ( ( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down ) ? !bInverted : bInverted );
        prim.m_bInverted = bInverted;
        prim.Center.x = m_CurDataPoint.GetXCenter();
        prim.Center.z = m_CurDataPoint.GetZCenter();
        prim.Center.y = ( ( BarDataPoint )m_CurDataPoint ).GetStackCenterY();
        prim.Dimensions.x = m_CurDataPoint.GetAbsXSize();
        prim.Dimensions.z = m_CurDataPoint.GetAbsZSize();
        prim.Dimensions.y = ( ( BarDataPoint )m_CurDataPoint ).GetAbsStackSizeY();
        return prim;
      }

      // Styles without a taper draw a plain box sized to this point's own segment, reusing the
      // cached primitive.
      GLAxisParallelPrimitive primApParallel;
      primApParallel = scene.m_CacheAxisParallelPrim;
      m_CurDataPoint.GetCenter( ref primApParallel.Center );
      m_CurDataPoint.GetDimensions( ref primApParallel.Dimensions );
      SetBarEdgeProperties( primApParallel );

      return primApParallel;
    }

    internal override int GetSeriesIndex()
    {
      if( m_MultiBarMode == MultiBarMode.Series )
      {
        return base.GetSeriesIndex();
      }
      // In an attaching mode, the index is taken from the nearest earlier bar series in Series
      // mode, so all bars in a group share one index. If no such series exists, the result is -1.
      for( int i = m_SeriesCollection.GetIndexFromSeries( this ) - 1; i >= 0; --i )
      {
        SeriesBase series = m_SeriesCollection[ i ];
        if( series.GetSeriesType() == SeriesType.Bar )
        {
          BarSeries bs = ( BarSeries )series;
          if( bs.MultiBarMode == MultiBarMode.Series )
          {
            return bs.GetSeriesIndex();
          }
        }
      }
      return -1;
    }

    internal override int GetSeriesSpan()
    {
      // Only a Series-mode leader takes up a slot. Attaching series share their leader's slot and
      // add 0.
      if( m_MultiBarMode != MultiBarMode.Series )
      {
        return 0;
      }
      // A leader whose whole group is hidden gives up its slot too.
      if( !m_BarGroup.IsGroupVisible() )
      {
        return 0;
      }
      return 1;
    }

    internal override SeriesType GetSeriesType()
    {
      return SeriesType.Bar;
    }

    internal override string GetSeriesTypeStr()
    {
      return "Bar";
    }

    protected ShapeBase GetShapeForNormalBar2D( SceneGDI scene )
    {
      switch( m_BarStyle )
      {
        case BarStyle.Bar:				return scene.Rectangle;				
        case BarStyle.Cylinder:			return scene.Rectangle;				
        // In 2D, cones and pyramids both become triangles. The orientation test picks the triangle
        // that points with the bar's display direction.
        case BarStyle.Cone:				return m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down ? scene.InvertedTriangle : scene.Triangle;
        case BarStyle.InvertedCone:		return m_CurDataPoint.GetDisplayVertOrientation() != VerticalOrientation.Down ? scene.InvertedTriangle : scene.Triangle;
        case BarStyle.Pyramid:			return m_CurDataPoint.GetDisplayVertOrientation() != VerticalOrientation.Down ? scene.Triangle : scene.InvertedTriangle;
        case BarStyle.InvertedPyramid:	return m_CurDataPoint.GetDisplayVertOrientation() != VerticalOrientation.Down ? scene.InvertedTriangle : scene.Triangle;
        case BarStyle.Ellipsoid:		return scene.Ellipse;
        // Edge flags and edge percent are copied onto the shared scene shape before it is
        // returned.
        case BarStyle.SmoothEdgeBar:	SetBarEdgeProperties2D( scene.SmoothEdgeBar ); return scene.SmoothEdgeBar;
        case BarStyle.CutEdgeBar:		SetBarEdgeProperties2D( scene.CutEdgeBar ); return scene.CutEdgeBar;
        default:						return scene.Rectangle;
      }
    }

    protected ShapeBase GetShapeForStackedBar2D( SceneGDI scene )
    {
      ShapeBase shape = null;
      switch( m_BarStyle )
      {
      case BarStyle.Bar:				shape = scene.Rectangle; break;
      case BarStyle.Cylinder:			shape = scene.Rectangle; break;
      // Tapered styles return early because SetIntersectionParams2D sets the rectangle itself,
      // spanning the whole stack.
      case BarStyle.Cone:				SetIntersectionParams2D( scene, scene.IntersectedTriangle, false );	return scene.IntersectedTriangle;
      case BarStyle.InvertedCone:		SetIntersectionParams2D( scene, scene.IntersectedTriangle, true );		return scene.IntersectedTriangle;		
      case BarStyle.Pyramid:			SetIntersectionParams2D( scene, scene.IntersectedTriangle, false );	return scene.IntersectedTriangle;
      case BarStyle.InvertedPyramid:	SetIntersectionParams2D( scene, scene.IntersectedTriangle, true );		return scene.IntersectedTriangle;
      case BarStyle.Ellipsoid:		shape = scene.Ellipse; break;
      case BarStyle.SmoothEdgeBar:	SetBarEdgeProperties2D( scene.SmoothEdgeBar ); shape = scene.SmoothEdgeBar; break;
      case BarStyle.CutEdgeBar:		SetBarEdgeProperties2D( scene.CutEdgeBar ); shape = scene.CutEdgeBar; break;
      default:						shape = scene.Rectangle; break;
      }
      // The other styles get a rectangle covering only this point's own segment.
      shape.m_Rect = scene.MapNormRectPoints( m_CurDataPoint.m_fXBegin, m_CurDataPoint.m_fYBegin, m_CurDataPoint.m_fXEnd, m_CurDataPoint.m_fYEnd );
      return shape;
    }

    internal override void PopulateLegendSeries()
    {
      // One legend item is added per series, using the series-level border and fill rather than
      // any per-point appearance.
      LegendDataItem item = new LegendDataItem( m_sName, this.GetLegendMarkShape(), m_BarBorder, m_BarFillEffect );
      m_Chart.m_Legend.Data.Items.AddEx( item );
    }

    internal override void PrepareForRender()
    {
      base.PrepareForRender();
      // The base preparation runs first. Rebuild then writes the cluster and slot indices that
      // StackGroup and label formatting depend on.
      m_BarGroup.Rebuild( this, m_SeriesCollection, ref m_nBarCluster, ref m_nBarIndexInCluster );
    }

    internal override void RenderDataPoint( SceneGL scene )
    {
      GLAxisParallelPrimitive prim;
      // The stack mode stored on the data point decides the path: normal bars use their own
      // extent, while stacked bars may be cut from a shape spanning the stack.
      if( ( ( BarDataPoint )m_CurDataPoint ).m_StackMode == MultiBarStackMode.Normal )
      {
        prim = GetPrimitiveForNormalBar( scene );
      }
      else
      {
        prim = GetPrimitiveForStackedBar( scene );
      }
      scene.RenderPrimitive( prim, m_CurDataPoint.m_FillEffect, m_CurDataPoint.m_LineProps );
    }

    internal override void RenderDataPoint2D( SceneGDI scene, RenderPass rp )
    {
      ShapeBase shape = null;
      if( ( ( BarDataPoint )m_CurDataPoint ).m_StackMode == MultiBarStackMode.Normal )
      {
        shape = GetShapeForNormalBar2D( scene );
        // The normal path sets the rectangle here, whereas the stacked path sets it inside
        // GetShapeForStackedBar2D.
        shape.m_Rect = scene.MapNormRectPoints( m_CurDataPoint.m_fXBegin, m_CurDataPoint.m_fYBegin, m_CurDataPoint.m_fXEnd, m_CurDataPoint.m_fYEnd );
      }
      else
      {
        shape = GetShapeForStackedBar2D( scene );
      }
      // The shadow pass draws only the shadow. Fill, line and elevation are set up only on the
      // main pass.
      if( rp == RenderPass.Shadow )
      {
        shape.RenderShadow();
      }
      else
      {
        shape.m_fElevation = 5.0f;
        scene.ActivateFillEffect( m_CurDataPoint.m_FillEffect );
        scene.ActivateLineProperties( m_CurDataPoint.m_LineProps, LineShape.Strip );
        shape.Render();
      }
    }

    protected void SetBarEdgeProperties( GLAxisParallelPrimitive prim )
    {
      // The as-cast returns null for primitives that are not edge bars, and in that case nothing
      // is changed.
      GLEdgeBar prim2 = prim as GLEdgeBar;
      if( prim2 != null )
      {
        prim2.EdgePercent = m_nBarEdgePercent;
        if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Up )
        {
          prim2.m_bHasTopEdge = m_bHasTopEdge;
          prim2.m_bHasBottomEdge = m_bHasBottomEdge;
        }
        else
        {
          // For a downward bar the flags are swapped, so they follow the bar's own direction. For
          // example, top true and bottom false become top false and bottom true on the primitive.
          prim2.m_bHasTopEdge = m_bHasBottomEdge;
          prim2.m_bHasBottomEdge = m_bHasTopEdge;
        }
      }
    }

    protected void SetBarEdgeProperties2D( CutEdgeBar edgeBar )
    {
      // The 2D version of SetBarEdgeProperties, with the same top and bottom swap for downward
      // bars.
      edgeBar.m_fEdgePercent = m_nBarEdgePercent;
      if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Up )
      {
        edgeBar.m_bHasTopEdge = m_bHasTopEdge;
        edgeBar.m_bHasBottomEdge = m_bHasBottomEdge;
      }
      else
      {
        edgeBar.m_bHasTopEdge = m_bHasBottomEdge;
        edgeBar.m_bHasBottomEdge = m_bHasTopEdge;
      }
    }

    protected void SetIntersectionParams2D( SceneGDI scene, IntersectedTriangle primIntersected, bool bInverted )
    {
      BarDataPoint dp = ( BarDataPoint )m_CurDataPoint;
      // The cut lines are converted with ModelScaleY, while the rectangle below is mapped with
      // MapNormRectPoints.
      primIntersected.m_fIntersectCoord1 = scene.ModelScaleY( dp.m_fYBegin );
      primIntersected.m_fIntersectCoord2 = scene.ModelScaleY( dp.m_fYEnd );
      if( dp.GetDisplayVertOrientation() == VerticalOrientation.Up )
      {
        primIntersected.m_bInverted = bInverted;
      }
      else
      {
        primIntersected.m_bInverted = !bInverted;
      }

      // The triangle's rectangle spans the whole stack, from m_fStackBeginY to m_fStackEndY, and
      // the two cut coordinates limit it to this segment.
      primIntersected.m_Rect = scene.MapNormRectPoints( dp.m_fXBegin, dp.m_fStackBeginY, dp.m_fXEnd, dp.m_fStackEndY );
    }
  }
}
