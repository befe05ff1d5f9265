namespace Xceed.Chart.Core
{
  /// <summary>
  /// Kind of object a chart data source reads from.
  /// </summary>
  public enum ChartDataSourceType
  {
    /// <summary>No data source.</summary>
    None,
    /// <summary>A DataSet.</summary>
    DataSet,
    /// <summary>A DataAdapter.</summary>
    DataAdapter
  }
}
