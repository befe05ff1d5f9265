// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Box with smoothed or cut edges.
  /// </summary>
  public class GLEdgeBar : GLAxisParallelPrimitive
  {
    #region Fields

    private int m_nEdgePercent;
    internal bool m_bHasTopEdge;
    internal bool m_bHasBottomEdge;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates an edge bar of the given kind owned by a device.
    /// </summary>
    public GLEdgeBar(GLDevice device, string sKind)
      : base(device, sKind)
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Size of the edge in percent of the smaller bar dimension.
    /// </summary>
    public int EdgePercent
    {
      get { return m_nEdgePercent; }
      set { m_nEdgePercent = value; }
    }

    #endregion
  }
}
