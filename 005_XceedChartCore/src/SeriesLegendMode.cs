namespace Xceed.Chart.Core
{
  /// <summary>
  /// What a series shows in the legend.
  /// </summary>
  public enum SeriesLegendMode
  {
    /// <summary>One item for the series.</summary>
    Series,
    /// <summary>One item per data point.</summary>
    DataPoints,
    /// <summary>Items chosen by the series itself.</summary>
    SeriesLogic,
    /// <summary>Same as DataPoints.</summary>
    SeriesData = DataPoints,
    /// <summary>Same as SeriesLogic.</summary>
    CustomData = SeriesLogic
  }
}
