// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Triangle with corners v1, v2 and v3.
  /// </summary>
  public class GLTriangle : GLPrimitive
  {
    #region Fields

    /// <summary>
    /// First corner.
    /// </summary>
    public Vector v1;

    /// <summary>
    /// Second corner.
    /// </summary>
    public Vector v2;

    /// <summary>
    /// Third corner.
    /// </summary>
    public Vector v3;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a triangle of the given kind owned by a device.
    /// </summary>
    public GLTriangle(GLDevice device, string sKind)
      : base(device, sKind)
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// The three corners.
    /// </summary>
    protected override Vector[] GetVertices()
    {
      return new Vector[] { v1, v2, v3 };
    }

    #endregion
  }
}
