// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Quadrilateral with corners v1 to v4, lit on both sides.
  /// </summary>
  public class GL2SidedQuad : GLPrimitive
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

    /// <summary>
    /// Fourth corner.
    /// </summary>
    public Vector v4;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a quad of the given kind owned by a device.
    /// </summary>
    public GL2SidedQuad(GLDevice device, string sKind)
      : base(device, sKind)
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// The four corners.
    /// </summary>
    protected override Vector[] GetVertices()
    {
      return new Vector[] { v1, v2, v3, v4 };
    }

    #endregion
  }
}
