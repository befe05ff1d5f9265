// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;
using Xceed.Chart.Core;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Draws a surface triangle or segment split into the zones of a palette.
  /// The stand-in does not split: it hands a triangle or segment whole to GLSurfacePolygon, in the
  /// zone that holds the mean of its values, coloured by the zone's lower entry.
  /// </summary>
  public class ZoneTriangle
  {
    #region Fields

    internal Palette m_Palette;
    internal float m_fAlpha = 1.0f;
    internal int m_nIsoline1;
    internal int m_nIsoline2;
    internal SurfacePoint m_Point1;
    internal SurfacePoint m_Point2;
    internal SurfacePoint m_Point3;

    #endregion

    #region Methods

    /// <summary>
    /// Sets the corners of the triangle.
    /// </summary>
    internal void SetVertices(SurfacePoint p1, SurfacePoint p2, SurfacePoint p3)
    {
      m_Point1 = p1;
      m_Point2 = p2;
      m_Point3 = p3;
    }

    /// <summary>
    /// Selects the zone between the palette entries at the two indices.
    /// </summary>
    public void SetIsolines(int nIsoline1, int nIsoline2)
    {
      m_nIsoline1 = nIsoline1;
      m_nIsoline2 = nIsoline2;
    }

    /// <summary>
    /// Sets the normal of the triangle.
    /// </summary>
    public void RenderNormal()
    {
    }

    /// <summary>
    /// Fills the part of the triangle inside the zone with one colour.
    /// </summary>
    public void RenderSingleColorPolygon()
    {
      if (IsInZone((m_Point1.m_dValue + m_Point2.m_dValue + m_Point3.m_dValue) / 3))
      {
        GLSurfacePolygon.Color(m_Palette.ColorByIndex(m_nIsoline1));
        GLSurfacePolygon.Vertex(ref m_Point1.m_vec);
        GLSurfacePolygon.Vertex(ref m_Point2.m_vec);
        GLSurfacePolygon.Vertex(ref m_Point3.m_vec);
      }
    }

    /// <summary>
    /// Fills the part of the triangle inside the zone with blended colours.
    /// </summary>
    public void RenderSmoothColorPolygon()
    {
      RenderSingleColorPolygon();
    }

    /// <summary>
    /// Draws the isoline of the palette entry at the index across the triangle.
    /// </summary>
    public void RenderIsoline(int nIndex)
    {
    }

    /// <summary>
    /// Draws the part of the segment inside the zone.
    /// </summary>
    internal void RenderSplitLineExact(SurfacePoint p1, SurfacePoint p2)
    {
      if (IsInZone((p1.m_dValue + p2.m_dValue) / 2))
      {
        GLSurfacePolygon.Vertex(ref p1.m_vec);
        GLSurfacePolygon.Vertex(ref p2.m_vec);
      }
    }

    /// <summary>
    /// Draws the part of the segment inside the zone with blended colours.
    /// </summary>
    internal void RenderSplitLineSmooth(SurfacePoint p1, SurfacePoint p2)
    {
      GLSurfacePolygon.Color(m_Palette.ColorByIndex(m_nIsoline1));
      RenderSplitLineExact(p1, p2);
    }

    /// <summary>
    /// Whether the value lies in the zone; the last zone includes its end.
    /// </summary>
    private bool IsInZone(double dValue)
    {
      double dEnd = m_Palette.ValueByIndex(m_nIsoline2);
      return dValue >= m_Palette.ValueByIndex(m_nIsoline1) &&
        (dValue < dEnd || (dValue == dEnd && m_nIsoline2 == m_Palette.Count - 1));
    }

    #endregion
  }
}
