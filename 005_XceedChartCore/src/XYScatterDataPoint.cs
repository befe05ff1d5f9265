/*
 * Extends the data point so that its X position can come from a separate list of X values. When
 * the series sets m_bUseXValues, the point is a zero-width position at that X value on the
 * horizontal axis. Otherwise it uses its category slot, like the base point. The validity and
 * empty checks also test the X value, but only in that mode. UpdateBackpointers caches the series
 * and its X list.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  [ClassInterface(ClassInterfaceType.AutoDual)]
  internal class XYScatterDataPoint : DataPoint
  {
    #region Private Members

    [NonSerialized]
    protected XYScatterSeries m_XYScatterSeries;

    [NonSerialized]
    protected DataSeries m_XValues;

    #endregion

    #region Public Methods

    public override void CalculateXDimCoordinates()
    {
      if( m_XYScatterSeries.m_bUseXValues )
      {
        double dXValue = CommonFunctions.ToDouble( m_XValues.GetValueForIndex( m_nIndex ) );
        // Begin and end are equal, so the point has no width on X.
        m_fXBegin = m_fXEnd = m_XYScatterSeries.m_HorizontalAxis.GetValueCoordinate( dXValue );
      }
      else
      {
        m_Series.m_HorizontalAxis.GetCategoryBeginEnd( m_nIndex, ref m_fXBegin, ref m_fXEnd );
      }
    }


    internal override bool CanProduceValidValues()
    {
      if ( !base.CanProduceValidValues() )
      {
        return false;
      }
      else
      {
        if ( !m_XYScatterSeries.m_bUseXValues )
        {
          return true;
        }
        // A DBNull X value makes the point unable to produce valid values, even when its Y value
        // is present.
        return !( m_XValues.GetValueForIndex( m_nIndex ) == DBNull.Value );
      }
    }


    internal override void CheckForEmptyDP()
    {
      m_bIsEmptyDP = ( m_Values[m_nIndex] == DBNull.Value ||
        ( ( m_XYScatterSeries.m_bUseXValues ) && m_XValues[m_nIndex] == DBNull.Value ) );
    }


    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void UpdateBackpointers( IRebindableParent parent )
    {
      base.UpdateBackpointers( parent );

      m_XYScatterSeries = (XYScatterSeries)m_Series;
      m_XValues = m_XYScatterSeries.m_XValues;
    }
    #endregion
  }
}
