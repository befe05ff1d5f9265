namespace Xceed.Chart.Core
{
  /// <summary>
  /// Which series may be shown together in one chart.
  /// </summary>
  public enum SeriesTolerance
  {
    /// <summary>Any series may be combined.</summary>
    All,
    /// <summary>Only series of the same kind may be combined.</summary>
    SelfAlike,
    /// <summary>Only one series is shown.</summary>
    None
  }
}
