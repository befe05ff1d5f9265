// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;
using Xceed.Chart.Core;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Draws a surface triangle or segment split into the zones of a palette.
  /// The stand-in keeps the settings and draws nothing.
  /// </summary>
  public class ZoneTriangle
  {
    #region Fields

    internal Palette m_Palette;
    internal float m_fAlpha = 1.0f;
    internal int m_nIsoline1;
    internal int m_nIsoline2;

    #endregion

    #region Methods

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
    }

    /// <summary>
    /// Fills the part of the triangle inside the zone with blended colours.
    /// </summary>
    public void RenderSmoothColorPolygon()
    {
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
    }

    /// <summary>
    /// Draws the part of the segment inside the zone with blended colours.
    /// </summary>
    internal void RenderSplitLineSmooth(SurfacePoint p1, SurfacePoint p2)
    {
    }

    #endregion
  }
}
