using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xceed.Chart.Graphics2D.Shapes
{
  /// <summary>
  /// A rectangle filling its bounding rectangle.
  /// </summary>
  public class ChartRectangle : ShapeBase
  {
    /// <summary>
    /// Creates a rectangle drawn on the given device.
    /// </summary>
    public ChartRectangle( GraphicsDeviceGDI device ) : base( device )
    {
    }

    /// <summary>
    /// The outline is the bounding rectangle.
    /// </summary>
    protected override GraphicsPath CreatePath()
    {
      GraphicsPath path = new GraphicsPath();
      path.AddRectangle( m_Rect );
      return path;
    }
  }
}
