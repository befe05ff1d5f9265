namespace Xceed.Chart.Core
{
  /// <summary>
  /// Where the open-in-new-window flag of a series' data points comes from.
  /// </summary>
  public enum SeriesOpenInNewWindowMode
  {
    /// <summary>The series' default flag.</summary>
    DefaultOpenInNewWindow,
    /// <summary>Same as DefaultOpenInNewWindow.</summary>
    Default = DefaultOpenInNewWindow,
    /// <summary>Each data point takes its entry of the OpenInNewWindow list.</summary>
    DataPoints
  }
}
