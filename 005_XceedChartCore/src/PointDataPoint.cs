/*
 * Computes the coordinates, the empty state and the appearance of one marker in a point series.
 * The marker's Y extent is widened by the series size, its Z position can come from an optional Z
 * value series, and a DBNull value in any series that is in use marks the point empty or invalid.
 * UpdateBackpointers has to run first, because it caches the owning PointSeries and its Z values,
 * and every other method reads those fields.
 */
namespace Xceed.Chart.Core
{
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;

  [EditorBrowsable( EditorBrowsableState.Never )]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  internal class PointDataPoint : XYScatterDataPoint
  {
    [NonSerialized]
    protected DataSeries    m_ZValues;
    [NonSerialized]
    protected PointSeries   m_PointSeries;

    public override void CalculateYDimCoordinates()
    {
      base.CalculateYDimCoordinates();

      // The Y extent grows by half the marker size on each side: size 10 adds 5 above and 5 below,
      // with the signs reversed on an inverted axis.
      float fHalfHeight = m_PointSeries.m_fSize / 2.0f;

      if ( m_Series.m_VerticalAxis.m_AxisRuler.m_bInverted )
      {
        m_fYEnd -= fHalfHeight;
        m_fYBegin += fHalfHeight;
      }
      else
      {        m_fYEnd += fHalfHeight;
        m_fYBegin -= fHalfHeight;
      }
    }

    public override void CalculateZDimCoordinates()
    {      if (m_PointSeries.m_bUseZValues)
      {
          // An index past the end of the Z values places the marker at Z 0; a valid value gives a
          // zero-length Z extent at the mapped depth coordinate.
          if (m_nIndex < m_ZValues.Count)
          {
              double dValue = CommonFunctions.ToDouble(m_ZValues.GetValueForIndex(m_nIndex));
              m_fZBegin = m_fZEnd = m_Series.m_DepthAxis.GetValueCoordinate(dValue);
          }
          else
          {
              m_fZBegin = m_fZEnd = 0.0f;
          }
      }
      else
      {
          base.CalculateZDimCoordinates();
      }
    }

    public override float GetMarkerDepth()
    {
      // A marker is as deep as it is tall, using the series size.
      return( m_PointSeries.m_fSize );
    }

    internal override bool CanProduceValidValues()
    {
      if ( ! base.CanProduceValidValues() )
        return( false );

      if ( m_PointSeries.m_bUseZValues )
      {
        // When Z values are in use, a DBNull Z value makes the point invalid even if X and Y are
        // valid.
        if ( m_ZValues.GetValueForIndex( m_nIndex ) == System.DBNull.Value )
          return( false );
      }

      return( true );
    }

    internal override void CheckForEmptyDP()
    {      m_bIsEmptyDP = false;

      // The point counts as empty if any series in use holds DBNull at this index; the X and Z
      // series are only checked when their use flags are set.
      if ( m_Values[ m_nIndex ] == System.DBNull.Value )
        m_bIsEmptyDP = true;

      if ( m_XYScatterSeries.m_bUseXValues 
        && m_XValues[ m_nIndex ] == System.DBNull.Value )
        m_bIsEmptyDP = true;

      if ( m_PointSeries.m_bUseZValues
        && m_ZValues[ m_nIndex ] == System.DBNull.Value )
        m_bIsEmptyDP = true;
    }


    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void UpdateBackpointers(IRebindableParent parent)
    {
      base.UpdateBackpointers (parent);

      // m_Series is expected to be a PointSeries; the Z values are cached from it here for the
      // coordinate and validity checks.
      m_PointSeries = (PointSeries) (Series) m_Series;
      m_ZValues = m_PointSeries.m_ZValues;
    }

    /* 
    // The following methods are only here to allow
    // the LineSeries & AreaSeries fill & line modes
    // methods to be applied to PointSeries.
    */

    public override void DetermineFillAppearance()
    {
      // In SERIES fill mode every marker shares the series-wide point fill; any other mode uses
      // the base class choice.
      if (m_Series.m_Appearance.m_FillMode == 
        Xceed.Chart.Standard.SeriesAppearance.FillMode.SERIES)
      {
        m_FillEffect = m_PointSeries.m_PointFillEffect;
        return;
      }

      base.DetermineFillAppearance();
    }

    public override void DetermineLineAppearance()
    {
      // In SERIES line mode every marker shares the series-wide point border; any other mode uses
      // the base class choice.
      if (m_Series.m_Appearance.m_LineMode ==
        Xceed.Chart.Standard.SeriesAppearance.LineMode.SERIES)
      {
        m_LineProps = m_PointSeries.m_PointBorder;
        return;
      }

      base.DetermineLineAppearance();
    }
  }
}
