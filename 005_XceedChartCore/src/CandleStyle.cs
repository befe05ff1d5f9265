namespace Xceed.Chart.Core
{
  /// <summary>
  /// How a stock series draws each candle.
  /// </summary>
  public enum CandleStyle
  {
    /// <summary>A box between the open and close values.</summary>
    Bar,
    /// <summary>Open and close drawn as ticks beside the high-low line.</summary>
    Stick
  }
}
