// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
// Vertices between Begin and End are recorded on the device, a primitive per nVertices.
using System;
using System.Collections.Generic;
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
    #region Fields

    private static GLDevice m_Device;
    private static string m_sKind;
    private static int m_nVertices;
    private static Color m_Color;
    private static List<Vector> m_arrVertices = new List<Vector>();

    #endregion

    private GLSurfacePolygon()
    {
    }

    /// <summary>
    /// Starts primitives of nVertices vertices each (3 triangles, 2 lines, 1 dots) on the device.
    /// </summary>
    public static void Begin(GLDevice device, string sKind, int nVertices)
    {
      m_Device = device;
      m_sKind = sKind;
      m_nVertices = nVertices;
      m_Color = System.Drawing.Color.Empty;
      m_arrVertices.Clear();
    }

    /// <summary>
    /// Ends the primitives started by Begin.
    /// </summary>
    public static void End()
    {
      m_Device = null;
    }

    /// <summary>
    /// Sets the colour of the following vertices.
    /// </summary>
    public static void Color(Color color)
    {
      m_Color = color;
    }

    /// <summary>
    /// Emits one vertex. Without a colour set since Begin, the primitive takes the active fill
    /// colour (triangles) or line colour (lines and dots).
    /// </summary>
    public static void Vertex(ref Vector vec)
    {
      m_arrVertices.Add(vec);
      if (m_arrVertices.Count < m_nVertices)
      {
        return;
      }
      if (m_Color.IsEmpty)
      {
        m_Device.Record(m_sKind, m_nVertices < 3, m_arrVertices.ToArray());
      }
      else
      {
        m_Device.RecordedPrimitives.Add(new GLPrimitiveRecord(m_sKind, m_nVertices < 3, m_arrVertices.ToArray(), m_Color));
      }
      m_arrVertices.Clear();
    }
  }
}
