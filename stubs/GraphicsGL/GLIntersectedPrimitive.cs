// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Tapered primitive (cone, pyramid) of which only the slice between two y coordinates is drawn.
  /// </summary>
  public class GLIntersectedPrimitive : GLAxisParallelPrimitive
  {
    #region Fields

    internal bool m_bInverted;
    internal float m_fIntersectCoord1;
    internal float m_fIntersectCoord2;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates an intersected primitive of the given kind owned by a device.
    /// </summary>
    public GLIntersectedPrimitive(GLDevice device, string sKind)
      : base(device, sKind)
    {
    }

    #endregion
  }
}
