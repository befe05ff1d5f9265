using System;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Graphics2D
{
  /// <summary>
  /// A small GDI+ device that editors draw previews (of fill effects, lines, ...) on.
  /// </summary>
  public class PreviewSceneGDI : GraphicsDeviceGDI
  {
    /// <summary>
    /// Creates a preview device.
    /// </summary>
    public PreviewSceneGDI()
    {
    }
  }
}
