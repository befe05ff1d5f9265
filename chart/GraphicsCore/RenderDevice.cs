using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Device that renders the chart: GDI+ (the default) or OpenGL.
  /// </summary>
  public enum RenderDevice
  {
    /// <summary>GDI+ device.</summary>
    GDI,
    /// <summary>OpenGL device.</summary>
    GL,

    Default = GDI,
    Gdi = GDI,
    Ogl = GL,
    OpenGL = GL
  }
}
