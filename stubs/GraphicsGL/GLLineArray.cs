// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;
using System.Collections.Generic;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Batch of line segments drawn at once; drawing empties the batch.
  /// </summary>
  public class GLLineArray : GLPrimitive
  {
    #region Fields

    private List<Vector> m_arrPoints = new List<Vector>();

    #endregion

    #region Constructors

    /// <summary>
    /// Creates an empty batch owned by a device.
    /// </summary>
    public GLLineArray(GLDevice device)
      : base(device, "LineArray")
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Adds the segment from (x1, y1, z1) to (x2, y2, z2).
    /// </summary>
    public void AddLine(float x1, float x2, float y1, float y2, float z1, float z2)
    {
      m_arrPoints.Add(new Vector(x1, y1, z1));
      m_arrPoints.Add(new Vector(x2, y2, z2));
    }

    /// <summary>
    /// Draws the batched segments and empties the batch.
    /// </summary>
    public override void RenderBorder()
    {
      base.RenderBorder();
      m_arrPoints.Clear();
    }

    /// <summary>
    /// End points of the batched segments, two per segment.
    /// </summary>
    protected override Vector[] GetVertices()
    {
      return m_arrPoints.ToArray();
    }

    #endregion
  }
}
