using System;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Sort order of a data series.
  /// </summary>
  public enum DataSeriesSortOrder
  {
    Ascending,
    Descending
  }
}
