namespace Xceed.Chart.Core
{
  /// <summary>
  /// Where the cursor of a series' data points comes from.
  /// </summary>
  public enum SeriesCursorMode
  {
    /// <summary>The series' default cursor.</summary>
    DefaultCursor,
    /// <summary>Same as DefaultCursor.</summary>
    Default = DefaultCursor,
    /// <summary>Each data point takes its entry of the Cursors list.</summary>
    DataPoints
  }
}
