// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Box primitive.
  /// </summary>
  public class GLBar : GLAxisParallelPrimitive
  {
    /// <summary>
    /// Creates a box owned by a device.
    /// </summary>
    public GLBar(GLDevice device)
      : base(device, "Bar")
    {
    }
  }
}
