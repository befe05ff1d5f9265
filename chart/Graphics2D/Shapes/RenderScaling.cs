namespace Xceed.Chart.Graphics2D.Shapes
{
  /// <summary>
  /// Whether a line width is scaled with the 2D objects scale of the device.
  /// </summary>
  public enum RenderScaling
  {
    /// <summary>The width is used as it is.</summary>
    NONE
  }
}
