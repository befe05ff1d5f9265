namespace Xceed.Chart.Core
{
  /// <summary>
  /// Order in which the cells of a surface are drawn, from the first corner to the opposite one.
  /// </summary>
  public enum RenderOrder
  {
    /// <summary>From the front right corner to the back left one.</summary>
    FrontRight2BackLeft,
    /// <summary>From the front left corner to the back right one.</summary>
    FrontLeft2BackRight,
    /// <summary>From the back right corner to the front left one.</summary>
    BackRight2FrontLeft,
    /// <summary>From the back left corner to the front right one.</summary>
    BackLeft2FrontRight
  }
}
