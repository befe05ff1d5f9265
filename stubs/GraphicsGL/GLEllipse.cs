// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Ellipse (or ellipsoid) primitive; its dimensions are the diameters.
  /// </summary>
  public class GLEllipse : GLAxisParallelPrimitive
  {
    /// <summary>
    /// Creates an ellipse owned by a device.
    /// </summary>
    public GLEllipse(GLDevice device)
      : base(device, "Ellipse")
    {
    }
  }
}
