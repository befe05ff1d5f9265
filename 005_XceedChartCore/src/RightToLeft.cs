namespace Xceed.Chart.Core
{
  /// <summary>
  /// Whether a legend item's text reads right to left.
  /// </summary>
  public enum RightToLeft
  {
    /// <summary>Left to right.</summary>
    No,
    /// <summary>Right to left.</summary>
    Yes
  }
}
