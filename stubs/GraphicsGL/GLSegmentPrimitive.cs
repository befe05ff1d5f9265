// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Pie slice, smooth edge pie slice or torus segment.
  /// </summary>
  public class GLSegmentPrimitive : SegmentPrimGL
  {
    #region Fields

    private int m_nEdgePercent;
    internal float m_fRadius;
    internal float m_fDepth;
    internal float m_fRadius1;
    internal float m_fRadius2;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a segment of the given kind owned by a device.
    /// </summary>
    public GLSegmentPrimitive(GLDevice device, string sKind)
      : base(device, sKind)
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Size of the smoothed edge in percent.
    /// </summary>
    public int EdgePercent
    {
      get { return m_nEdgePercent; }
      set { m_nEdgePercent = value; }
    }

    #endregion
  }
}
