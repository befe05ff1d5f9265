// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Primitive placed by a centre and dimensions along the axes (bar, cone, sphere, marker ...).
  /// </summary>
  public class GLAxisParallelPrimitive : GLPrimitive
  {
    #region Fields

    /// <summary>
    /// Centre of the primitive.
    /// </summary>
    public Vector Center;

    /// <summary>
    /// Size of the primitive along x, y and z.
    /// </summary>
    public Vector Dimensions;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a primitive of the given kind owned by a device.
    /// </summary>
    public GLAxisParallelPrimitive(GLDevice device, string sKind)
      : base(device, sKind)
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Centre and dimensions.
    /// </summary>
    protected override Vector[] GetVertices()
    {
      return new Vector[] { Center, Dimensions };
    }

    #endregion
  }
}
