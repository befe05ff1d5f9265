// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;
using System.Drawing;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Immediate-mode vertices and colours of surface polygons and lines.
  /// The stand-in draws nothing.
  /// </summary>
  public sealed class GLSurfacePolygon
  {
    private GLSurfacePolygon()
    {
    }

    /// <summary>
    /// Sets the colour of the following vertices.
    /// </summary>
    public static void Color(Color color)
    {
    }

    /// <summary>
    /// Emits one vertex.
    /// </summary>
    public static void Vertex(ref Vector vec)
    {
    }
  }
}
