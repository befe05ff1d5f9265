namespace Xceed.Chart.Core
{
  /// <summary>
  /// Where the URLs of a series' data points come from.
  /// </summary>
  public enum SeriesURLMode
  {
    /// <summary>The series' default URL.</summary>
    DefaultURL,
    /// <summary>Same as DefaultURL.</summary>
    Default = DefaultURL,
    /// <summary>Each data point takes its entry of the URLs list.</summary>
    DataPoints
  }
}
