using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// A bar: its slice of the category slot (one part per cluster of its bar group), its y range
  /// from the origin or the bars stacked below it, and the y range of its whole stack.
  /// </summary>
  [ClassInterface( ClassInterfaceType.AutoDual )]
  [EditorBrowsable( EditorBrowsableState.Never )]
  internal class BarDataPoint : DataPoint
  {
    #region Fields

    internal MultiBarStackMode m_StackMode;
    internal float m_fStackBeginY;
    internal float m_fStackEndY;

    [NonSerialized]
    protected BarSeries m_BarSeries;

    #endregion

    #region Public Methods

    public override void Calculate()
    {
      m_StackMode = ( MultiBarStackMode )m_BarSeries.StackGroup.m_StackMode;

      base.Calculate();
    }

    /// <summary>
    /// The bars of a group take WidthPercent of the category slot, split evenly between its
    /// clusters; GapPercent of each cluster's share is left empty.
    /// </summary>
    public override void CalculateXDimCoordinates()
    {
      base.CalculateXDimCoordinates();

      int nClusters = Math.Max( 1, m_BarSeries.m_BarGroup.m_arrClusters.Count );
      float fTotal = ( m_fXEnd - m_fXBegin ) * m_BarSeries.m_nWidthPercent / 100;
      float fCluster = fTotal / nClusters;
      float fGap = fCluster * m_BarSeries.m_nGapPercent / 100;
      float fCenter = ( m_fXBegin + m_fXEnd ) / 2;

      m_fXBegin = fCenter - fTotal / 2 + m_BarSeries.m_nBarCluster * fCluster + fGap / 2;
      m_fXEnd = m_fXBegin + fCluster - fGap;
    }

    /// <summary>
    /// Unstacked bars run from the origin (or the axis begin) to the value. Stacked bars start on
    /// the sum of the same-sign values stacked below them; percent stacks divide by the
    /// same-sign total of the category.
    /// </summary>
    public override void CalculateYDimCoordinates()
    {
      VerticalAxis axis = m_Series.m_VerticalAxis;
      StackGroup stack = m_BarSeries.StackGroup;

      if( m_StackMode == MultiBarStackMode.Normal )
      {
        m_fYBegin = m_BarSeries.m_bUseOrigin ? axis.GetValueCoordinate( m_BarSeries.m_dOrigin ) : axis.m_AxisRuler.m_fBegin;
        m_fYEnd = axis.GetValueCoordinate( m_dCurValue );
        m_fStackBeginY = m_fYBegin;
        m_fStackEndY = m_fYEnd;
        return;
      }

      double dPos = 0, dNeg = 0;
      stack.GetPosNegSumForCategoryUptoIndex( m_nIndex, m_BarSeries.m_nBarIndexInCluster, ref dPos, ref dNeg );
      double dBegin = m_dCurValue >= 0 ? dPos : dNeg;

      stack.GetPosNegSumForCategory( m_nIndex, ref dPos, ref dNeg );
      double dTotal = m_dCurValue >= 0 ? dPos : dNeg;
      double dScale = 1;

      if( m_StackMode == MultiBarStackMode.StackedPercent )
        dScale = dTotal == 0 ? 0 : 1 / Math.Abs( dTotal );

      m_fYBegin = axis.GetValueCoordinate( dBegin * dScale );
      m_fYEnd = axis.GetValueCoordinate( ( dBegin + m_dCurValue ) * dScale );
      m_fStackBeginY = axis.GetValueCoordinate( 0 );
      m_fStackEndY = axis.GetValueCoordinate( dTotal * dScale );
    }

    /// <summary>
    /// The series' depth slot, narrowed to the depth percent.
    /// </summary>
    public override void CalculateZDimCoordinates()
    {
      base.CalculateZDimCoordinates();

      float fZDiff = GetAbsZSize() * ( 100 - m_BarSeries.m_nDepthPercent ) / 100;
      m_fZBegin -= fZDiff / 2;
      m_fZEnd += fZDiff / 2;
    }

    public override void DetermineFillAppearance()
    {
      if( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series )
        m_FillEffect = m_BarSeries.m_BarFillEffect;
      else
        base.DetermineFillAppearance();
    }

    public override void DetermineLineAppearance()
    {
      if( m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series )
        m_LineProps = m_BarSeries.m_BarBorder;
      else
        base.DetermineLineAppearance();
    }

    public override void DetermineVertOrientation()
    {
      double dBase = ( m_StackMode == MultiBarStackMode.Normal && m_BarSeries.m_bUseOrigin ) ? m_BarSeries.m_dOrigin : 0;

      m_VertOrientation = m_dCurValue < dBase ? VerticalOrientation.Down : VerticalOrientation.Up;
    }

    /// <summary>
    /// The height of the whole stack the bar belongs to.
    /// </summary>
    public float GetAbsStackSizeY()
    {
      return Math.Abs( m_fStackEndY - m_fStackBeginY );
    }

    public float GetStackCenterY()
    {
      return ( m_fStackBeginY + m_fStackEndY ) / 2;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void UpdateBackpointers( IRebindableParent parent )
    {
      base.UpdateBackpointers( parent );
      m_BarSeries = ( BarSeries )m_Series;
    }

    #endregion
  }
}
