namespace Xceed.Chart.Core
{
  /// <summary>
  /// Where the tooltips of a series' data points come from.
  /// </summary>
  public enum SeriesTooltipMode
  {
    /// <summary>Formatted from the series' tooltip format.</summary>
    DefaultTooltipFormat,
    /// <summary>Same as DefaultTooltipFormat.</summary>
    Formatted = DefaultTooltipFormat,
    /// <summary>Each data point takes its entry of the Tooltips list.</summary>
    DataPoints
  }
}
