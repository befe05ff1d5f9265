// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Single point of a given size.
  /// </summary>
  public class GLPoint : GLPrimitive
  {
    #region Fields

    /// <summary>
    /// Position of the point.
    /// </summary>
    public Vector v;

    private float m_fPointSize = 1.0f;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a point owned by a device.
    /// </summary>
    public GLPoint(GLDevice device)
      : base(device, "Point")
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Size of the point in pixels.
    /// </summary>
    public float PointSize
    {
      get { return m_fPointSize; }
      set { m_fPointSize = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// The point.
    /// </summary>
    protected override Vector[] GetVertices()
    {
      return new Vector[] { v };
    }

    #endregion
  }
}
