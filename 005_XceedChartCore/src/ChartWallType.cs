namespace Xceed.Chart.Core
{
  /// <summary>
  /// The walls of a chart; the value is the wall's index in the wall collection.
  /// </summary>
  public enum ChartWallType
  {
    /// <summary>The left wall.</summary>
    Left,
    /// <summary>The back wall.</summary>
    Back,
    /// <summary>The right wall.</summary>
    Right,
    /// <summary>The front wall.</summary>
    Front,
    /// <summary>The floor.</summary>
    Floor,
    /// <summary>The radar wall.</summary>
    Radar,
    /// <summary>The polar wall.</summary>
    Polar
  }
}
