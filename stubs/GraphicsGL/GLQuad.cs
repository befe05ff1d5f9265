// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Quadrilateral used for walls, the floor, stripes and tapes.
  /// </summary>
  public class GLQuad : GL2SidedQuad
  {
    /// <summary>
    /// Creates a quad of the given kind owned by a device.
    /// </summary>
    public GLQuad(GLDevice device, string sKind)
      : base(device, sKind)
    {
    }

    /// <summary>
    /// Fills the floor box spanning x0..x5, y0..y5 and z0..z5; recorded by its bottom and top corners.
    /// </summary>
    public void FloorSpecialRender(float x0, float x5, float z0, float z5, float y0, float y5)
    {
      m_Device.Record("Floor", false, new Vector[] { new Vector(x0, y0, z0), new Vector(x5, y5, z5) });
    }
  }
}
