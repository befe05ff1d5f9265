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
  /// A series of high and low values (Values holds the highs), drawn as the area between the
  /// high line and the low line.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class HighLowSeries : Series
  {
    #region Constructors

    [EditorBrowsable( EditorBrowsableState.Never )]
    public HighLowSeries()
    {
      m_LowValues = new DataSeries( DataSeriesType.Double, "Low Value", DataSeriesMask.LowValues );
      m_HighLowFillEffect.SetSolidColor( Color.Red );
    }

    #endregion

    #region Public Methods

    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void CreateNonSerializedObjects()
    {
      base.CreateNonSerializedObjects();

      if( m_PrevDataPoint == null )
        m_PrevDataPoint = new DataPoint();

      if( m_CurDataPoint == null )
        m_CurDataPoint = new DataPoint();

      if( m_NextDataPoint == null )
        m_NextDataPoint = new DataPoint();

      if( m_Segment == null )
        m_Segment = new HighLowSegment();
    }

    public override DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign )
    {
      DataSeriesCollection arrDataSeries = base.GetDataSeries( included, excluded, forceAlign );

      if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.LowValues ) )
        arrDataSeries.Add( m_LowValues );

      if( !arrDataSeries.IsAligned() && forceAlign )
        arrDataSeries.Align();

      return arrDataSeries;
    }

    #endregion

    #region Internal Methods

    internal override int GetCategoriesCount()
    {
      return Math.Min( m_Values.Count, m_LowValues.Count );
    }

    /// <summary>
    /// The y range covers both the high and the low values.
    /// </summary>
    internal override object GetMaxValue( DimensionType DimType, int nAxisId )
    {
      if( DimType != DimensionType.YDimension )
        return base.GetMaxValue( DimType, nAxisId );

      return MaxOf( m_Values.GetMaxValueDbl(), m_LowValues.GetMaxValueDbl(), true );
    }

    internal override object GetMinValue( DimensionType DimType, int nAxisId )
    {
      if( DimType != DimensionType.YDimension )
        return base.GetMinValue( DimType, nAxisId );

      return MaxOf( m_Values.GetMinValueDbl(), m_LowValues.GetMinValueDbl(), false );
    }

    internal override SeriesType GetSeriesType()
    {
      return SeriesType.HighLow;
    }

    internal override string GetSeriesTypeStr()
    {
      return "High Low";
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
    /// The area between the high and the low line from the current point to the next, at the
    /// front of the series' depth slot.
    /// </summary>
    internal override void RenderSegment( SceneGL scene )
    {
      float fLow1, fLow2;

      if( !GetLowCoordinates( out fLow1, out fLow2 ) )
        return;

      m_CurDataPoint.CalculateZDimCoordinates();
      GL2SidedQuad quad = scene.Quad2S;
      float z = m_CurDataPoint.m_fZBegin;
      quad.v1.SetXYZ( m_CurDataPoint.GetXCenter(), fLow1, z );
      quad.v2.SetXYZ( m_CurDataPoint.GetXCenter(), m_CurDataPoint.m_fYEnd, z );
      quad.v3.SetXYZ( m_NextDataPoint.GetXCenter(), m_NextDataPoint.m_fYEnd, z );
      quad.v4.SetXYZ( m_NextDataPoint.GetXCenter(), fLow2, z );
      scene.RenderPrimitive( quad, GetSegmentFillEffect(), GetSegmentLineProps() );
    }

    /// <summary>
    /// The polygon between the high and the low line from the current point to the next.
    /// </summary>
    internal override void RenderSegment2D( SceneGDI scene, RenderPass rp )
    {
      float fLow1, fLow2;

      if( !GetLowCoordinates( out fLow1, out fLow2 ) )
        return;

      float x1 = m_CurDataPoint.GetXCenter();
      float x2 = m_NextDataPoint.GetXCenter();

      scene.Polygon.m_arrPoints = new PointF[]
      {
        scene.ModelScaleNR( x1, fLow1 ),
        scene.ModelScaleNR( x1, m_CurDataPoint.m_fYEnd ),
        scene.ModelScaleNR( x2, m_NextDataPoint.m_fYEnd ),
        scene.ModelScaleNR( x2, fLow2 )
      };
      scene.Polygon.SetRectFromPoints();

      if( rp == RenderPass.Shadows )
      {
        scene.Polygon.RenderShadow();
        return;
      }

      scene.ActivateFillEffect( GetSegmentFillEffect() );
      scene.ActivateLineProperties( GetSegmentLineProps(), 0 );
      scene.Polygon.Render();
    }

    internal override void SetDataSeries( DataSeriesCollection col )
    {
      base.SetDataSeries( col );

      foreach( DataSeries ds in col )
      {
        if( ds.m_DataSeriesMask == DataSeriesMask.LowValues )
        {
          DataSeries.ReplaceDataSeries( this, ref m_LowValues, ds );
          new ReflectorReplicator().UpdateBackpointers( this, this );
        }
      }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// The low value coordinates of the current and the next point; false when either is empty.
    /// </summary>
    private bool GetLowCoordinates( out float fLow1, out float fLow2 )
    {
      object low1 = m_LowValues.GetValueForIndex( m_CurDataPoint.m_nIndex );
      object low2 = m_LowValues.GetValueForIndex( m_NextDataPoint.m_nIndex );
      fLow1 = fLow2 = 0;

      if( low1 == DBNull.Value || low2 == DBNull.Value )
        return false;

      fLow1 = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( low1 ) );
      fLow2 = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( low2 ) );
      return true;
    }

    /// <summary>
    /// The segment takes its current point's appearance, or the series' when the points use the
    /// series appearance.
    /// </summary>
    private FillEffect GetSegmentFillEffect()
    {
      FillEffect fe = ( (HighLowSegment) m_Segment ).m_CurDataPointFE;
      return fe != null ? fe : m_HighLowFillEffect;
    }

    private LineProperties GetSegmentLineProps()
    {
      LineProperties lp = ( (HighLowSegment) m_Segment ).m_CurDataPointLP;
      return lp != null ? lp : m_HighLowBorder;
    }

    /// <summary>
    /// The larger (or, with bMax false, the smaller) of two values, either of which may be DBNull.
    /// </summary>
    private static object MaxOf( object a, object b, bool bMax )
    {
      if( a == DBNull.Value )
        return b;

      if( b == DBNull.Value )
        return a;

      double da = CommonFunctions.ToDouble( a );
      double db = CommonFunctions.ToDouble( b );

      return ( da > db ) == bMax ? a : b;
    }

    #endregion

    #region Data

    internal DataSeries m_LowValues;
    internal FillEffect m_HighLowFillEffect = new FillEffect();
    internal LineProperties m_HighLowBorder = new LineProperties();

    #endregion
  }
}
