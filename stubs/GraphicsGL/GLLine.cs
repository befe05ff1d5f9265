// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Line segment from v1 to v2.
  /// </summary>
  public class GLLine : GLPrimitive
  {
    #region Fields

    /// <summary>
    /// Start point.
    /// </summary>
    public Vector v1;

    /// <summary>
    /// End point.
    /// </summary>
    public Vector v2;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a line owned by a device.
    /// </summary>
    public GLLine(GLDevice device)
      : base(device, "Line")
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Draws the line over the primitives already drawn.
    /// </summary>
    public void RenderBorderOverlap()
    {
      RenderBorder();
    }

    /// <summary>
    /// Draws the line in a single pass.
    /// </summary>
    public void RenderBorderSinglePass()
    {
      RenderBorder();
    }

    /// <summary>
    /// The two end points.
    /// </summary>
    protected override Vector[] GetVertices()
    {
      return new Vector[] { v1, v2 };
    }

    #endregion
  }
}
