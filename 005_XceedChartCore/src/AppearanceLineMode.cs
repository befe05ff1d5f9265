using System;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Where the line properties of data points come from.
  /// </summary>
  public enum AppearanceLineMode
  {
    Series,
    DataPoints,
    Predefined
  }
}
