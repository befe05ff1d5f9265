using System;
using System.Drawing;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Graphics2D.Shapes
{
  /// <summary>
  /// A line segment drawn with the device's active pen.
  /// </summary>
  public class Line
  {
    #region Construction

    /// <summary>
    /// Creates a line drawn on the given device.
    /// </summary>
    public Line( GraphicsDeviceGDI device )
    {
      m_Device = device;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Draws the segment from v1 to v2 with the active pen.
    /// </summary>
    public void Render()
    {
      m_Device.DrawLine( v1, v2 );
    }

    /// <summary>
    /// Draws the shadow of the segment, as wide as the given line properties.
    /// </summary>
    public void RenderShadow( LineProperties lineProps )
    {
      m_Device.RenderLineShadow( v1, v2, lineProps );
    }

    #endregion

    #region Fields

    /// <summary>The start point, in device coordinates.</summary>
    public PointF v1;

    /// <summary>The end point, in device coordinates.</summary>
    public PointF v2;

    private GraphicsDeviceGDI m_Device;

    #endregion
  }
}
