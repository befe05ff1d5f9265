// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Base of the round segment primitives (pie slice, torus segment): a centre and two angles.
  /// </summary>
  public abstract class SegmentPrimGL : GLPrimitive
  {
    #region Fields

    /// <summary>
    /// Centre of the segment.
    /// </summary>
    public Vector Center;

    internal float m_fBeginAngle;
    internal float m_fEndAngle;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a segment of the given kind owned by a device.
    /// </summary>
    protected SegmentPrimGL(GLDevice device, string sKind)
      : base(device, sKind)
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Sets the begin and end angles, in radians.
    /// </summary>
    public void SetAngles(float fBeginAngle, float fEndAngle)
    {
      m_fBeginAngle = fBeginAngle;
      m_fEndAngle = fEndAngle;
    }

    /// <summary>
    /// The centre.
    /// </summary>
    protected override Vector[] GetVertices()
    {
      return new Vector[] { Center };
    }

    #endregion
  }
}
