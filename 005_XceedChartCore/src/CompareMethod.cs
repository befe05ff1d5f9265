namespace Xceed.Chart.Core
{
  /// <summary>
  /// How DataSeries.Filter compares each value with the given value.
  /// </summary>
  public enum CompareMethod
  {
    /// <summary>Value greater than the compare value.</summary>
    More,
    /// <summary>Value less than the compare value.</summary>
    Less,
    /// <summary>Value equal to the compare value.</summary>
    Equal,
    /// <summary>Value greater than or equal to the compare value.</summary>
    MoreOrEqual,
    /// <summary>Value less than or equal to the compare value.</summary>
    LessOrEqual,
    /// <summary>Value different from the compare value.</summary>
    NotEqual
  }
}
