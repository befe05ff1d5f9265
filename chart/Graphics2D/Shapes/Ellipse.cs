using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xceed.Chart.Graphics2D.Shapes
{
  /// <summary>
  /// An ellipse inscribed in its bounding rectangle.
  /// </summary>
  public class Ellipse : ShapeBase
  {
    /// <summary>
    /// Creates an ellipse drawn on the given device.
    /// </summary>
    public Ellipse( GraphicsDeviceGDI device ) : base( device )
    {
    }

    /// <summary>
    /// The outline is the inscribed ellipse.
    /// </summary>
    protected override GraphicsPath CreatePath()
    {
      GraphicsPath path = new GraphicsPath();
      path.AddEllipse( m_Rect );
      return path;
    }
  }
}
