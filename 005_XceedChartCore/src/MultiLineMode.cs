using System;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// How several line series are combined.
  /// </summary>
  public enum MultiLineMode
  {
    Series,
    Overlaped,
    Stacked,
    StackedPercent
  }
}
