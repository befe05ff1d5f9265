// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// GL device of the editors' previews.
  /// </summary>
  public class GLPreviewScene : GLDevice
  {
    /// <summary>
    /// Draws the preview; the stand-in draws nothing.
    /// </summary>
    public override void OnRender()
    {
    }
  }
}
