namespace Xceed.Chart.Core
{
  /// <summary>
  /// Shape of the mark drawn beside a legend item.
  /// </summary>
  public enum LegendMarkShape
  {
    /// <summary>No mark.</summary>
    None,
    /// <summary>A rectangle.</summary>
    Rectangle,
    /// <summary>A circle.</summary>
    Circle,
    /// <summary>A diamond.</summary>
    Diamond,
    /// <summary>A triangle pointing up.</summary>
    Triangle,
    /// <summary>A triangle pointing down.</summary>
    InvertedTriangle,
    /// <summary>An upright cross.</summary>
    Cross,
    /// <summary>A diagonal cross.</summary>
    DiagonalCross,
    /// <summary>A star.</summary>
    Star
  }
}
