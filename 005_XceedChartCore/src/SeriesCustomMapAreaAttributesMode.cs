namespace Xceed.Chart.Core
{
  /// <summary>
  /// Where the custom map area attributes of a series' data points come from.
  /// </summary>
  public enum SeriesCustomMapAreaAttributesMode
  {
    /// <summary>The series' default attributes.</summary>
    DefaultCustomMapAreaAttributes,
    /// <summary>Each data point takes its entry of the CustomMapAreaAttributes list.</summary>
    DataPoints
  }
}
