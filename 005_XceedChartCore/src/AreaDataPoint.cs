/*
 * Computes where one area-chart data point sits, and how it is drawn. Calculate reads the point's
 * value, then sets its orientation, then its X and Y extents. The Y extents depend on the stack
 * mode of the group the series belongs to: an unstacked point runs from the origin or the group
 * minimum to its value, a stacked point sits on top of the earlier series in its category, and a
 * percent-stacked point is scaled by the category total. UpdateBackpointers must run before any of
 * this, because every method reads the area series and group references it sets.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [EditorBrowsable( EditorBrowsableState.Never )]
  internal class AreaDataPoint : XYScatterDataPoint
  {
    #region Public Methods

    /// <summary>
    /// In both stacked modes the absolute value is used, so a value of -3 still adds a band 3 units
    /// tall on top of the stack.
    /// </summary>
    public override void Calculate()
    {
      switch( m_AreaGroup.m_StackGroup.m_StackMode )
      {
        case StackMode.None:
          m_dCurValue = CommonFunctions.ToDouble( m_AreaSeries.m_Values.GetValueForIndex( m_nIndex ) );
          break;
        default:
          m_dCurValue = Math.Abs( CommonFunctions.ToDouble( m_AreaSeries.m_Values.GetValueForIndex( m_nIndex ) ) );
          break;
      }

      // Orientation compares m_dCurValue with the origin, so it must come after the value is read
      // above.
      DetermineVertOrientation();

      CalculateXDimCoordinates();
      CalculateYDimCoordinates();
    }


    public override void CalculateYDimCoordinates()
    {
      switch( m_AreaGroup.m_StackGroup.m_StackMode )
      {
        case StackMode.None:
          // The end is the raw value, so it can lie below the begin coordinate.
          // DetermineVertOrientation marks that case as Down.
          m_fYEnd = m_AreaSeries.m_VerticalAxis.GetValueCoordinate(
            CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) ) );

          if( m_AreaSeries.m_bUseOrigin )
          {
            m_fYBegin = m_AreaSeries.m_VerticalAxis.GetValueCoordinate( m_AreaSeries.m_dOrigin );
          }
          else
          {
            // Without an origin, the band starts at the value returned by the stack group's
            // GetMinValue.
            m_fYBegin = m_AreaSeries.m_VerticalAxis.GetValueCoordinate( 
              CommonFunctions.ToDouble( m_AreaGroup.m_StackGroup.GetMinValue() ) );
          }
          break;
        case StackMode.Stack:
          CalculateYDimCoordinatesForStackedArea();
          break;
        case StackMode.StackPercent:
          CalculateYDimCoordinatesForStackedPercentArea();
          break;
      }
    }


    protected void CalculateYDimCoordinatesForStackedArea()
    {
      double dValue = 0;
      // For example, if the stack group's sum up to this series' position is 7 and this point's
      // value is 4, the band runs from 7 to 11 in axis values before conversion to coordinates.
      dValue = m_AreaGroup.m_StackGroup.GetAbsSumForCategoryUptoIndex( m_nIndex,
        m_AreaSeries.m_nAreaIndexInGroup );

      m_fYBegin = m_AreaSeries.m_VerticalAxis.GetValueCoordinate( dValue );
      dValue += m_dCurValue;
      m_fYEnd = m_AreaSeries.m_VerticalAxis.GetValueCoordinate( dValue );
    }


    protected void CalculateYDimCoordinatesForStackedPercentArea()
    {
      double dAbsSum = 0;
      double dSumUptoIndex = 0;
      StackGroup stackGroup = m_AreaGroup.m_StackGroup;
      AreaSeries areaSeries = m_AreaSeries;

      // Values are divided by the category total, so the result lies between 0 and 1. For example,
      // values 1, 3 give bands 0-0.25 and 0.25-1. A category total of zero gives empty bands at 0.
      dAbsSum = stackGroup.GetAbsSumForCategory( m_nIndex );
      if( dAbsSum == 0 )
      {
        dAbsSum = 1;
      }
      dSumUptoIndex = stackGroup.GetAbsSumForCategoryUptoIndex( m_nIndex,
        areaSeries.m_nAreaIndexInGroup );

      m_fYBegin = m_AreaSeries.m_VerticalAxis.GetValueCoordinate( dSumUptoIndex / dAbsSum );
      dSumUptoIndex += m_dCurValue;
      m_fYEnd = areaSeries.m_VerticalAxis.GetValueCoordinate( dSumUptoIndex / dAbsSum );
    }


    public override void CalculateZDimCoordinates()
    {
      // The series' slot on the depth axis is the starting point. It is then resized by the
      // series' depth percent.
      m_AreaSeries.m_DepthAxis.GetSeriesBeginEnd( m_AreaSeries.GetSeriesIndex(), ref m_fZBegin, ref m_fZEnd );

      // Decrease or Increase series's depth from its container's depth.
      float fZDiff = GetAbsZSize() * ( 100 - m_AreaSeries.m_nDepthPercent ) / 100;
      m_fZBegin -= fZDiff / 2;
      m_fZEnd += fZDiff / 2;
    }


    /// <summary>
    /// In Series mode, the base class would leave m_FillEffect null. The area series' own fill is
    /// used here instead.
    /// </summary>
    public override void DetermineFillAppearance()
    {
      switch( m_AreaSeries.m_Appearance.m_FillMode )
      {
        case AppearanceFillMode.Series:
          m_FillEffect = m_AreaSeries.m_AreaFillEffect;
          break;
        default:
          base.DetermineFillAppearance();
          break;
      }
    }


    /// <summary>
    /// In Series mode, the area series' own border is used instead of the null the base class would
    /// set.
    /// </summary>
    public override void DetermineLineAppearance()
    {
      switch( m_AreaSeries.m_Appearance.m_LineMode )
      {
        case AppearanceLineMode.Series:
          m_LineProps = m_AreaSeries.m_AreaBorder;
          break;
        default:
          base.DetermineLineAppearance();
          break;
      }
    }


    /// <summary>
    /// Only an unstacked point drawn from an origin can point Down. Stacked points use absolute
    /// values, so they always grow Up.
    /// </summary>
    public override void DetermineVertOrientation()
    {
      if( ( m_AreaGroup.m_StackGroup.m_StackMode == StackMode.None ) &&
        ( m_AreaSeries.m_bUseOrigin ) && ( m_dCurValue < m_AreaSeries.m_dOrigin ) )
      {
        m_VertOrientation = VerticalOrientation.Down;
      }
      else
      {
        m_VertOrientation = VerticalOrientation.Up;
      }
    }


    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void UpdateBackpointers( IRebindableParent parent )
    {
      base.UpdateBackpointers( parent );
      // The cast throws an InvalidCastException if the series is not an AreaSeries.
      m_AreaSeries = (AreaSeries)m_Series;
      m_AreaGroup = m_AreaSeries.m_AreaGroup;
    }
    #endregion

    #region Private Members

    /// <summary>
    /// These references are not serialized. UpdateBackpointers sets them again from the series.
    /// </summary>
    [NonSerialized]
    protected AreaGroup m_AreaGroup;

    [NonSerialized]
    protected AreaSeries m_AreaSeries;

    #endregion
  }
}
