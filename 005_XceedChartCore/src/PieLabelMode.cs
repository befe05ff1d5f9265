namespace Xceed.Chart.Core
{
  /// <summary>
  /// Where the data labels of a pie series are placed.
  /// </summary>
  public enum PieLabelMode
  {
    /// <summary>On the slice.</summary>
    Center,
    /// <summary>Outside the rim, joined by an arrow.</summary>
    Rim,
    /// <summary>In columns at the sides, joined by a bent arrow.</summary>
    Spider
  }
}
