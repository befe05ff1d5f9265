using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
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

    /// <summary>
    /// The band between the current and the next point, from the high line down to the low line,
    /// in the middle of the series' depth slot, with the current point's appearance.
    /// </summary>
    internal override void RenderSegment( SceneGL scene )
    {
      HighLowSegment segment = (HighLowSegment)m_Segment;
      GL2SidedQuad quad = scene.Quad2S;
      float x1 = m_CurDataPoint.GetXCenter();
      float x2 = m_NextDataPoint.GetXCenter();
      float z = m_CurDataPoint.GetZCenter();

      quad.v1.SetXYZ( x1, m_CurDataPoint.m_fYEnd, z );
      quad.v2.SetXYZ( x2, m_NextDataPoint.m_fYEnd, z );
      quad.v3.SetXYZ( x2, GetLowCoordinate( m_NextDataPoint ), z );
      quad.v4.SetXYZ( x1, GetLowCoordinate( m_CurDataPoint ), z );
      scene.RenderPrimitive( quad, segment.m_CurDataPointFE, segment.m_CurDataPointLP );
    }

    internal override void Render2D( SceneGDI scene, RenderPass rp )
    {
      throw new NotImplementedException();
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

    private float GetLowCoordinate( DataPoint dataPoint )
    {
      return m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( m_LowValues.GetValueForIndex( dataPoint.m_nIndex ) ) );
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

    #endregion
  }
}
