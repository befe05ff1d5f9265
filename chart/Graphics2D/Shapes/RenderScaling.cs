namespace Xceed.Chart.Graphics2D.Shapes
{
  /// <summary>
  /// How a line width is scaled beyond the 2D objects scale of the device, which every width
  /// follows.
  /// </summary>
  public enum RenderScaling
  {
    /// <summary>No further scaling.</summary>
    NONE
  }
}
