/*
 * Pairs each value with an angle from a second data series and ties the series to the polar axis.
 * The constructor and CreateNonSerializedObjects set up the angle data, the axis list, the working
 * previous, current and next data points, and the segment. PrepareForRender resolves the axis
 * before Render or Render2D draws the data points and segments; the loop-segment hooks forward to
 * RenderSegment and RenderSegment2D, which join the current point to the next. The angles take
 * part in data-series collection and replacement, in label formatting through the angle token, and
 * in the point count. Legend entries show the polar border and, when markers are visible, their
 * shape.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// A series of (value, angle) pairs drawn on the polar axis: each value is the distance from the
  /// center along the ray at its angle, and the points are joined by a closed line.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class PolarSeries : Series
  {
    #region Constructors

    [EditorBrowsable( EditorBrowsableState.Never )]
    public PolarSeries()
    {
      // The angle series carries the XValues mask, so the mask checks in GetDataSeries and
      // SetDataSeries treat it as the x data.
      m_Angles = new DataSeries( DataSeriesType.Double, "Angle", DataSeriesMask.XValues );
      m_PolarFillEffect.SetSolidColor( Color.Red );

      // A polar series is tied to the one polar axis.
      m_arrHorizontalAxes.Clear();
      m_arrVerticalAxes.Clear();
      m_arrVerticalAxes.Add( ( int )StandardAxis.MainPolar );
    }

    #endregion

    #region Public Methods

    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void CreateNonSerializedObjects()
    {
      base.CreateNonSerializedObjects();

      if( m_PrevDataPoint == null )
        m_PrevDataPoint = new PolarDataPoint();

      if( m_CurDataPoint == null )
        m_CurDataPoint = new PolarDataPoint();

      if( m_NextDataPoint == null )
        m_NextDataPoint = new PolarDataPoint();

      if( m_Segment == null )
        m_Segment = new Segment();
    }

    public override void DisplayOnAxis( int axisId, bool display )
    {
      // The axis binding is fixed, so every call throws, whatever the arguments.
      throw new Exception( "The polar series are always displayed on the one and only polar axis" );
    }

    public override DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign )
    {
      DataSeriesCollection arrDataSeries = base.GetDataSeries( included, excluded, forceAlign );

      // Angles are added only when the masks include XValues. With forceAlign, the collection is
      // then aligned so values and angles have matching lengths.
      if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.XValues ) )
        arrDataSeries.Add( m_Angles );

      if( !arrDataSeries.IsAligned() && forceAlign )
        arrDataSeries.Align();

      return arrDataSeries;
    }

    public override bool IsDisplayedOnAxis( int axisId )
    {
      return axisId == ( int )StandardAxis.MainPolar;
    }

    #endregion

    #region Internal Methods

    internal override int GetCategoriesCount()
    {
      // Example: 10 values and 8 angles give 8 points; a point needs both a value and an angle.
      return Math.Min( m_Values.Count, m_Angles.Count );
    }

    internal override void GetEqualMinMaxInflate( ref double rMin, ref double rMax )
    {
      // The range is widened by one on each side. Example: 5..5 becomes 4..6.
      rMin -= 1;
      rMax += 1;
    }

    internal override string GetFormattedString( int index, string sFormatString )
    {
      if( sFormatString == null )
        return "";

      string sResult = sFormatString;
      // The angle token is replaced first; the base class then handles the remaining tokens in the
      // partly formatted string.
      ReplaceFormatCommandSeries( "<angle>", m_Angles, index, ref sResult );

      return base.GetFormattedString( index, sResult );
    }

    internal override void GetLegendLineInfo( out LineProperties lp )
    {
      lp = m_CurDataPoint.m_LineProps;
    }

    internal override LegendMarkShape GetLegendMarkShape()
    {
      if( m_Markers.m_bVisible )
        return SeriesBase.GetShapeFromPointStyle( m_Markers.m_Style );

      return LegendMarkShape.None;
    }

    /// <summary>
    /// Lifts each polar series above the wall so overlapping series do not fight for depth; the
    /// n-th polar series gets 0.5 + n * 0.5 plus half the marker depth.
    /// </summary>
    internal float GetPolarSeriesZOffset()
    {
      float fOffset = 0;

      // Half the marker depth is added only for visible markers with a fixed depth.
      if( m_Markers.m_bVisible && !Markers.m_bAutoDepth )
        fOffset = Markers.Depth / 2;

      fOffset += 0.5f;

      int nIndex = 0;
      int id = m_SeriesCollection.GetFirstFromType( SeriesType.Polar );

      // Counts the polar series that come before this one. Example: the third polar series gets
      // 0.5 + 2 * 0.5 = 1.5 plus any marker half-depth. If this series is not found, the count
      // covers every polar series.
      while( id != -1 && m_SeriesCollection[ id ] != this )
      {
        nIndex++;
        id = m_SeriesCollection.GetNextFromType( SeriesType.Polar, id );
      }

      return fOffset + nIndex * 0.5f;
    }

    internal override SeriesTolerance GetSeriesTolerance()
    {
      return SeriesTolerance.SelfAlike;
    }

    internal override SeriesType GetSeriesType()
    {
      return SeriesType.Polar;
    }

    internal override string GetSeriesTypeStr()
    {
      return "Polar";
    }

    internal override bool HasLegendLine()
    {
      return true;
    }

    internal override void PopulateLegendSeries()
    {
      LegendDataItem item = new LegendDataItem( GetLegendMarkShape() );

      item.Text = m_sName;
      // The legend line uses m_PolarBorder, not the line properties of the segments.
      item.m_LineProps = m_PolarBorder;

      if( m_Markers.m_bVisible )
      {
        item.m_MarkLineProps = m_Markers.Border;
        item.m_MarkFillEffect = m_Markers.FillEffect;
      }

      m_Chart.m_Legend.Data.Items.AddEx( item );
    }

    internal override void PrepareForRender()
    {
      // Only the vertical axis slot is used; the horizontal and depth axes are cleared on every
      // preparation.
      m_VerticalAxis = ( VerticalAxis )m_Chart.Axis( StandardAxis.PolarAxis );
      m_HorizontalAxis = null;
      m_DepthAxis = null;
    }

    internal override void Render( SceneGL scene, RenderPass rp )
    {
      RenderDataPointsAndSegments( scene, rp );
    }

    internal override void Render2D( SceneGDI scene, RenderPass rp )
    {
      RenderDataPointsAndSegments2D( scene, rp );
    }

    internal override void RenderLoopSegment( SceneGL scene )
    {
      RenderSegment( scene );
    }

    internal override void RenderLoopSegment2D( SceneGDI scene, RenderPass rp )
    {
      RenderSegment2D( scene, rp );
    }

    /// <summary>
    /// The line from the current point to the next one, drawn in the first pass.
    /// </summary>
    internal override void RenderSegment( SceneGL scene )
    {
      // In 3D only the first pass draws segments; all other passes return without drawing.
      if( m_RenderPass != RenderPass.FirstPass || !m_Segment.m_LineProps.CanRender() )
        return;

      m_CurDataPoint.GetCenter( ref scene.Line.v1 );
      m_NextDataPoint.GetCenter( ref scene.Line.v2 );
      scene.ActivateLineProperties( m_Segment.m_LineProps );
      scene.Line.RenderBorder();
    }

    internal override void RenderSegment2D( SceneGDI scene, RenderPass rp )
    {
      if( !m_Segment.m_LineProps.CanRender() )
        return;

      scene.Line.v1 = scene.ModelScaleNR( m_CurDataPoint.GetXCenter(), m_CurDataPoint.GetYCenter() );
      scene.Line.v2 = scene.ModelScaleNR( m_NextDataPoint.GetXCenter(), m_NextDataPoint.GetYCenter() );

      // The shadow pass draws the segment's shadow with the segment's line properties; any other
      // pass draws the line itself with the fill effect reset.
      if( rp == RenderPass.Shadows )
      {
        scene.Line.RenderShadow( m_Segment.m_LineProps );
      }
      else
      {
        scene.ActivateFillEffect( null );
        scene.ActivateLineProperties( m_Segment.m_LineProps, 0 );
        scene.Line.Render();
      }
    }

    internal override void SetDataSeries( DataSeriesCollection col )
    {
      base.SetDataSeries( col );

      foreach( DataSeries ds in col )
      {
        // Only a series whose mask is exactly XValues replaces the angles, and if several match,
        // the last one wins. Backpointers are then rebound to this series.
        if( ds.m_DataSeriesMask == DataSeriesMask.XValues )
        {
          DataSeries.ReplaceDataSeries( this, ref m_Angles, ds );
          new ReflectorReplicator().UpdateBackpointers( this, this );
        }
      }
    }

    #endregion

    #region Data

    internal DataSeries m_Angles;
    internal LineProperties m_PolarBorder = new LineProperties();
    internal FillEffect m_PolarFillEffect = new FillEffect();

    #endregion
  }
}
