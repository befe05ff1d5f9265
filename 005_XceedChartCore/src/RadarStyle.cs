namespace Xceed.Chart.Core
{
  /// <summary>
  /// How a radar series draws its values.
  /// </summary>
  public enum RadarStyle
  {
    /// <summary>Values joined by lines.</summary>
    Line,
    /// <summary>Values enclosing a filled area.</summary>
    FilledArea
  }
}
