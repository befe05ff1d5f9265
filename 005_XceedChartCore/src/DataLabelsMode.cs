using System;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Which data points of the data cursor show labels.
  /// </summary>
  public enum DataLabelsMode
  {
    None,
    Every,
    Subset
  }
}
