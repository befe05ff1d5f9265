/*
 * Computes, for each point of a shape series, a box along the X, Y and Z axes: the centre comes
 * from the point's value and the extent from that point's size in the owning ShapeSeries. A size
 * in Model units is added around the centre after it is mapped to axis coordinates, while a size
 * in Scale units is added to the value before mapping. UpdateBackpointers must run first, because
 * it caches the series and its Z values in fields that are not serialized. CanProduceValidValues
 * rejects points that lack any size or a Z value the series needs. The appearance overrides take
 * fill and border from the series when the series mode is selected.
 */
using System;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Provides means to draw whith multiple shapes and sizes
  /// </summary>
  [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
  internal class ShapeDataPoint : XYScatterDataPoint
  {
    /// <summary>
    /// The same object as m_Series, cast to ShapeSeries by UpdateBackpointers.
    /// </summary>
    [NonSerialized]
    protected ShapeSeries m_ShapeSeries;
    [NonSerialized]
    protected DataSeries m_ZValues;

    public override void CalculateXDimCoordinates( )
    {
      double dXValue = 0.0;
      // The X centre is the X value when the series uses X values, otherwise the point index; for
      // example, point 3 is centred at 3.0.
      if( m_ShapeSeries.m_bUseXValues )
        dXValue = CommonFunctions.ToDouble( m_XValues.GetValueForIndex( m_nIndex ) );
      else
        dXValue = m_nIndex;

      // The size is halved so the box extends equally on both sides of the centre.
      double dSize = CommonFunctions.ToDouble( m_ShapeSeries.m_XSizes.GetValueForIndex( m_nIndex ) ) / 2.0;
      MeasurementUnits nUnits = m_ShapeSeries.m_XSizesUnits;

      switch( nUnits )
      {
        // The offset is applied in model space: with a centre coordinate c and a size of 4, the
        // box spans c-2 to c+2 whatever the axis scaling.
        case MeasurementUnits.Model:
          {
            m_fXEnd = m_fXBegin = m_Series.m_HorizontalAxis.GetValueCoordinate( dXValue );
            m_fXBegin -= (float)dSize;
            m_fXEnd += (float)dSize;
            break;
          }
        // The offset is applied in data units before mapping: with a value of 10 and a size of 4,
        // the ends are the axis coordinates of 8 and 12, so nonlinear axes give unequal halves.
        case MeasurementUnits.Scale:
          {
            m_fXBegin = m_Series.m_HorizontalAxis.GetValueCoordinate( dXValue - dSize );
            m_fXEnd = m_Series.m_HorizontalAxis.GetValueCoordinate( dXValue + dSize );
            break;
          }
      }
    }

    public override void CalculateYDimCoordinates( )
    {
      double dYValue = CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) );

      double dSize = CommonFunctions.ToDouble( m_ShapeSeries.m_YSizes.GetValueForIndex( m_nIndex ) ) / 2.0;
      MeasurementUnits nUnits = m_ShapeSeries.m_YSizesUnits;

      switch( nUnits )
      {
        case MeasurementUnits.Model:
          {
            m_fYEnd = m_fYBegin = m_Series.m_VerticalAxis.GetValueCoordinate( dYValue );
            m_fYBegin -= (float)dSize;
            m_fYEnd += (float)dSize;
            break;
          }
        case MeasurementUnits.Scale:
          {
            m_fYBegin = m_Series.m_VerticalAxis.GetValueCoordinate( dYValue - dSize );
            m_fYEnd = m_Series.m_VerticalAxis.GetValueCoordinate( dYValue + dSize );
            break;
          }
      }
    }

    public override void CalculateZDimCoordinates( )
    {
      double dZValue = 0.0;
      // Without Z values, each series sits at its own depth given by its series index.
      if( m_ShapeSeries.m_bUseZValues )
        dZValue = CommonFunctions.ToDouble( m_ZValues.GetValueForIndex( m_nIndex ) );
      else
        dZValue = m_Series.GetSeriesIndex( );

      double dSize = CommonFunctions.ToDouble( m_ShapeSeries.m_ZSizes.GetValueForIndex( m_nIndex ) ) / 2.0;
      MeasurementUnits nUnits = m_ShapeSeries.m_ZSizesUnits;

      switch( nUnits )
      {
        case MeasurementUnits.Model:
          {
            m_fZEnd = m_fZBegin = m_Series.m_DepthAxis.GetValueCoordinate( dZValue );
            m_fZBegin -= (float)dSize;
            m_fZEnd += (float)dSize;
            break;
          }
        case MeasurementUnits.Scale:
          {
            m_fZBegin = m_Series.m_DepthAxis.GetValueCoordinate( dZValue - dSize );
            m_fZEnd = m_Series.m_DepthAxis.GetValueCoordinate( dZValue + dSize );
            break;
          }
      }
    }

    internal override bool CanProduceValidValues( )
    {
      if( !base.CanProduceValidValues( ) )
      {
        return false;
      }

      // A DBNull in any size column, or in the Z values when they are used, makes the point
      // invalid.
      if( m_ShapeSeries.UseZValues && m_ZValues.GetValueForIndex( m_nIndex ) == DBNull.Value )
        return false;
      if( m_ShapeSeries.m_XSizes.GetValueForIndex( m_nIndex ) == DBNull.Value )
        return false;
      if( m_ShapeSeries.m_YSizes.GetValueForIndex( m_nIndex ) == DBNull.Value )
        return false;
      if( m_ShapeSeries.m_ZSizes.GetValueForIndex( m_nIndex ) == DBNull.Value )
        return false;

      return true;
    }

    /// <summary>
    /// Determines the graphic appearance from the series property
    /// </summary>
    public override void DetermineFillAppearance( )
    {
      // In series fill mode, every point shares the shape series fill effect instead of a
      // per-point one.
      if( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series )
      {
        m_FillEffect = m_ShapeSeries.m_ShapeFillEffect;
      }
      else
      {
        base.DetermineFillAppearance( );
      }
    }
    
    /// <summary>
    /// Determines the graphic appearance from the series property
    /// </summary>
    public override void DetermineLineAppearance( )
    {
      if( m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series )
      {
        m_LineProps = m_ShapeSeries.m_ShapeBorder;
      }
      else
      {
        base.DetermineLineAppearance( );
      }
    }

    [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
    public override void UpdateBackpointers( IRebindableParent parent )
    {
      base.UpdateBackpointers( parent );
      // The cast requires the owning series to be a ShapeSeries; the Calculate methods rely on
      // both cached fields set here.
      m_ShapeSeries = (ShapeSeries)m_Series;
      m_ZValues = m_ShapeSeries.m_ZValues;
    }
  }
}
