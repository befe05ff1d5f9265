namespace Xceed.Chart.Core
{
  /// <summary>
  /// How a legend grows when it holds more items than fit.
  /// </summary>
  public enum LegendExpandMode
  {
    /// <summary>Items are placed in one column, adding rows.</summary>
    RowsOnly,
    /// <summary>Items are placed in one row, adding columns.</summary>
    ColsOnly,
    /// <summary>A fixed number of rows; columns are added.</summary>
    RowsFixed,
    /// <summary>A fixed number of columns; rows are added.</summary>
    ColsFixed
  }
}
