// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;

namespace Xceed.Chart.GraphicsGL.Text
{
  /// <summary>
  /// Text output of the GL device. The stand-in draws no text; nothing calls it yet.
  /// </summary>
  public class GLTextRenderer
  {
  }
}
