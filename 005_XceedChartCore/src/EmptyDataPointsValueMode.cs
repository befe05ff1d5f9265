using System;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Value used in place of empty data points.
  /// </summary>
  public enum EmptyDataPointsValueMode
  {
    Skip,
    ArithmeticZero,
    Average,
    CustomValue
  }
}
