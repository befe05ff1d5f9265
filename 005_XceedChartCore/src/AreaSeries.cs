using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// A series drawn as the area between its values and a baseline (the origin, the group's
  /// minimum, or the series stacked below it).
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class AreaSeries : XYScatterSeries
  {
    #region Constructors

    [EditorBrowsable( EditorBrowsableState.Never )]
    public AreaSeries()
    {
      m_nDepthPercent = 50;
      m_MultiAreaMode = MultiAreaMode.Series;
      m_AreaFillEffect.SetSolidColor( Color.Red );
    }

    #endregion

    #region Public Methods

    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void CreateNonSerializedObjects()
    {
      base.CreateNonSerializedObjects();

      if( m_AreaGroup == null )
        m_AreaGroup = new AreaGroup();

      if( m_PrevDataPoint == null )
        m_PrevDataPoint = new AreaDataPoint();

      if( m_CurDataPoint == null )
        m_CurDataPoint = new AreaDataPoint();

      if( m_NextDataPoint == null )
        m_NextDataPoint = new AreaDataPoint();

      if( m_Segment == null )
        m_Segment = new Segment();
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Equal values make an empty range: Series mode widens it by one on each side, stacked modes
    /// only upward so the stack base stays.
    /// </summary>
    internal override void GetEqualMinMaxInflate( ref double rMin, ref double rMax )
    {
      if( m_MultiAreaMode == MultiAreaMode.Series )
        rMin -= 1;

      rMax += 1;
    }

    internal override void GetInflateMinMax( Axis axis, InflateInfo info )
    {
      if( !m_bInflateMargins )
        return;

      info.Reset();

      if( m_Markers.m_bVisible )
      {
        info.InflateWithSizeWidth( axis, m_Markers.m_fWidth );
        info.InflateWithSizeHeight( axis, m_Markers.m_fHeight );

        if( !m_Markers.AutoDepth )
          info.InflateWithSizeDepth( axis, m_Markers.m_fDepth );
      }

      info.InflateWithPercentDepth( axis, this, m_nDepthPercent );
    }

    internal override LegendMarkShape GetLegendMarkShape()
    {
      return LegendMarkShape.Rectangle;
    }

    /// <summary>
    /// Y limits come from the area group, so stacked areas widen the axis to their sums; an
    /// unstacked area with an origin keeps the origin in range.
    /// </summary>
    internal override object GetMaxValue( DimensionType DimType, int nAxisId )
    {
      if( DimType != DimensionType.YDimension )
        return base.GetMaxValue( DimType, nAxisId );

      object objMax = m_AreaGroup.m_StackGroup.GetMaxValue();

      if( objMax != DBNull.Value && m_bUseOrigin && m_MultiAreaMode == MultiAreaMode.Series &&
        m_dOrigin > CommonFunctions.ToDouble( objMax ) )
      {
        objMax = m_dOrigin;
      }

      return objMax;
    }

    internal override object GetMinValue( DimensionType DimType, int nAxisId )
    {
      if( DimType != DimensionType.YDimension )
        return base.GetMinValue( DimType, nAxisId );

      object objMin = m_AreaGroup.m_StackGroup.GetMinValue();

      if( objMin != DBNull.Value && m_bUseOrigin && m_MultiAreaMode == MultiAreaMode.Series &&
        m_dOrigin < CommonFunctions.ToDouble( objMin ) )
      {
        objMin = m_dOrigin;
      }

      return objMin;
    }

    /// <summary>
    /// A stacked area shares the depth slot of the nearest earlier area in Series mode, or -1
    /// when there is none.
    /// </summary>
    internal override int GetSeriesIndex()
    {
      if( m_MultiAreaMode == MultiAreaMode.Series )
        return base.GetSeriesIndex();

      for( int nIndex = m_SeriesCollection.GetIndexFromSeries( this ) - 1; nIndex >= 0; nIndex-- )
      {
        AreaSeries area = m_SeriesCollection[ nIndex ] as AreaSeries;

        if( area != null && area.m_MultiAreaMode == MultiAreaMode.Series )
          return area.GetSeriesIndex();
      }

      return -1;
    }

    /// <summary>
    /// Only areas in Series mode take a depth slot of their own.
    /// </summary>
    internal override int GetSeriesSpan()
    {
      if( m_MultiAreaMode != MultiAreaMode.Series || !m_AreaGroup.IsGroupVisible() )
        return 0;

      return 1;
    }

    internal override SeriesType GetSeriesType()
    {
      return SeriesType.Area;
    }

    internal override string GetSeriesTypeStr()
    {
      return "Area";
    }

    internal override void PopulateLegendSeries()
    {
      LegendDataItem item = new LegendDataItem( GetLegendMarkShape() );

      item.Text = m_sName;
      item.m_MarkLineProps = m_AreaBorder;
      item.m_MarkFillEffect = m_AreaFillEffect;

      m_Chart.m_Legend.Data.Items.AddEx( item );
    }

    internal override void PrepareForRender()
    {
      base.PrepareForRender();
      // Sets this series' place in its stack, which the data points need.
      m_AreaGroup.Rebuild( this, m_Chart.Series, ref m_nAreaIndexInGroup );
    }

    internal override void Render( SceneGL scene, RenderPass rp )
    {
      RenderDataPointsAndSegments( scene, rp );
    }

    internal override void Render2D( SceneGDI scene, RenderPass rp )
    {
      RenderDataPointsAndSegments2D( scene, rp );
    }

    /// <summary>
    /// The slab between the current and the next point: front and back faces and the top.
    /// </summary>
    internal override void RenderSegment( SceneGL scene )
    {
      // The area points compute only x and y; the slab takes the series' depth slot.
      m_CurDataPoint.CalculateZDimCoordinates();

      GL2SidedQuad quad = scene.Quad2S;
      float x1 = m_CurDataPoint.GetXCenter();
      float x2 = m_NextDataPoint.GetXCenter();
      float zFront = m_CurDataPoint.m_fZBegin;
      float zBack = m_CurDataPoint.m_fZEnd;

      SetAreaQuad( quad, x1, x2, zFront );
      scene.RenderPrimitive( quad, m_Segment.m_FillEffect, m_Segment.m_LineProps );

      SetAreaQuad( quad, x1, x2, zBack );
      scene.RenderPrimitive( quad, m_Segment.m_FillEffect, m_Segment.m_LineProps );

      quad.v1.SetXYZ( x1, m_CurDataPoint.m_fYEnd, zFront );
      quad.v2.SetXYZ( x2, m_NextDataPoint.m_fYEnd, zFront );
      quad.v3.SetXYZ( x2, m_NextDataPoint.m_fYEnd, zBack );
      quad.v4.SetXYZ( x1, m_CurDataPoint.m_fYEnd, zBack );
      scene.RenderPrimitive( quad, m_Segment.m_FillEffect, m_Segment.m_LineProps );
    }

    /// <summary>
    /// The polygon between the current and the next point, from the baseline to the values.
    /// </summary>
    internal override void RenderSegment2D( SceneGDI scene, RenderPass rp )
    {
      float x1 = m_CurDataPoint.GetXCenter();
      float x2 = m_NextDataPoint.GetXCenter();

      scene.Polygon.m_arrPoints = new PointF[]
      {
        scene.ModelScaleNR( x1, m_CurDataPoint.m_fYBegin ),
        scene.ModelScaleNR( x1, m_CurDataPoint.m_fYEnd ),
        scene.ModelScaleNR( x2, m_NextDataPoint.m_fYEnd ),
        scene.ModelScaleNR( x2, m_NextDataPoint.m_fYBegin )
      };
      scene.Polygon.SetRectFromPoints();

      if( rp == RenderPass.Shadows )
      {
        scene.Polygon.RenderShadow();
        return;
      }

      scene.ActivateFillEffect( m_Segment.m_FillEffect );
      scene.ActivateLineProperties( m_Segment.m_LineProps, 0 );
      scene.Polygon.Render();
    }

    internal override void RenderLoopSegment( SceneGL scene )
    {
      // The area does not close from the last category back to the first.
    }

    internal override void RenderLoopSegment2D( SceneGDI scene, RenderPass rp )
    {
    }

    #endregion

    #region Private Methods

    private void SetAreaQuad( GL2SidedQuad quad, float x1, float x2, float z )
    {
      quad.v1.SetXYZ( x1, m_CurDataPoint.m_fYBegin, z );
      quad.v2.SetXYZ( x1, m_CurDataPoint.m_fYEnd, z );
      quad.v3.SetXYZ( x2, m_NextDataPoint.m_fYEnd, z );
      quad.v4.SetXYZ( x2, m_NextDataPoint.m_fYBegin, z );
    }

    #endregion

    #region Properties

    [Category( "Options" )]
    [Description( "Controls how multiple area series are combined." )]
    [DefaultValue( MultiAreaMode.Series )]
    public MultiAreaMode MultiAreaMode
    {
      get { return m_MultiAreaMode; }
      set { m_MultiAreaMode = value; }
    }

    #endregion

    #region Data

    internal FillEffect m_AreaFillEffect = new FillEffect();
    internal LineProperties m_AreaBorder = new LineProperties();
    internal int m_nDepthPercent;
    internal bool m_bUseOrigin;
    internal double m_dOrigin;
    internal MultiAreaMode m_MultiAreaMode;

    [NonSerialized]
    internal int m_nAreaIndexInGroup;
    [NonSerialized, ChildField]
    internal AreaGroup m_AreaGroup;

    #endregion
  }
}
