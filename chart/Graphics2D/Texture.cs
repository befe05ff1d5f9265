using System;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Graphics2D
{
  /// <summary>
  /// A texture (image fill) of the OpenGL device: its coordinates are generated from planes.
  /// </summary>
  public class Texture
  {
    #region Fields

    internal Vector m_Origin;
    internal Vector m_XPoint;
    internal Vector m_YPoint;

    #endregion

    /// <summary>
    /// Sets the planes texture coordinates are generated from: the origin o and the points ox
    /// and oy where the texture's x and y reach 1.
    /// </summary>
    public void SetTextureGenerationPlanes( ref Vector o, ref Vector ox, ref Vector oy )
    {
      m_Origin = o;
      m_XPoint = ox;
      m_YPoint = oy;
    }
  }
}
