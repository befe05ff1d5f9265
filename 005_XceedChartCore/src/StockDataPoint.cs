using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// A stock candle: the model y of its open, high, low and close values. Its box spans the
  /// candle width in x, the open-close range in y and the candle depth in z.
  /// </summary>
  [ClassInterface( ClassInterfaceType.AutoDual )]
  [EditorBrowsable( EditorBrowsableState.Never )]
  internal class StockDataPoint : XYScatterDataPoint
  {
    #region Fields

    internal float m_fOpenY;
    internal float m_fHighY;
    internal float m_fLowY;
    internal float m_fCloseY;

    [NonSerialized]
    protected StockSeries m_StockSeries;

    #endregion

    #region Public Methods

    /// <summary>
    /// The candle is CandleWidth wide around its x (or the middle of its category slot).
    /// </summary>
    public override void CalculateXDimCoordinates()
    {
      base.CalculateXDimCoordinates();

      float fCenter = ( m_fXBegin + m_fXEnd ) / 2;
      m_fXBegin = fCenter - m_StockSeries.m_fCandleWidth / 2;
      m_fXEnd = fCenter + m_StockSeries.m_fCandleWidth / 2;
    }

    public override void CalculateYDimCoordinates()
    {
      VerticalAxis axis = m_Series.m_VerticalAxis;

      m_fOpenY = axis.GetValueCoordinate( CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) ) );
      m_fHighY = axis.GetValueCoordinate( CommonFunctions.ToDouble( m_StockSeries.m_HighValues.GetValueForIndex( m_nIndex ) ) );
      m_fLowY = axis.GetValueCoordinate( CommonFunctions.ToDouble( m_StockSeries.m_LowValues.GetValueForIndex( m_nIndex ) ) );
      m_fCloseY = axis.GetValueCoordinate( CommonFunctions.ToDouble( m_StockSeries.m_CloseValues.GetValueForIndex( m_nIndex ) ) );

      m_fYBegin = Math.Min( m_fOpenY, m_fCloseY );
      m_fYEnd = Math.Max( m_fOpenY, m_fCloseY );
    }

    /// <summary>
    /// The series' depth slot, narrowed to the candle depth percent.
    /// </summary>
    public override void CalculateZDimCoordinates()
    {
      base.CalculateZDimCoordinates();

      float fZDiff = GetAbsZSize() * ( 100 - m_StockSeries.m_nCandleDepthPercent ) / 100;
      m_fZBegin -= fZDiff / 2;
      m_fZEnd += fZDiff / 2;
    }

    /// <summary>
    /// In Series mode a rising candle (close not below open) takes the up fill, a falling one
    /// the down fill.
    /// </summary>
    public override void DetermineFillAppearance()
    {
      if( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series )
        m_FillEffect = IsUp() ? m_StockSeries.m_UpFillEffect : m_StockSeries.m_DownFillEffect;
      else
        base.DetermineFillAppearance();
    }

    public override void DetermineLineAppearance()
    {
      if( m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series )
        m_LineProps = IsUp() ? m_StockSeries.m_UpLineProps : m_StockSeries.m_DownLineProps;
      else
        base.DetermineLineAppearance();
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void UpdateBackpointers( IRebindableParent parent )
    {
      base.UpdateBackpointers( parent );
      m_StockSeries = ( StockSeries )m_Series;
    }

    #endregion

    #region Private Methods

    private bool IsUp()
    {
      return CommonFunctions.ToDouble( m_StockSeries.m_CloseValues.GetValueForIndex( m_nIndex ) ) >=
        CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) );
    }

    #endregion
  }
}
