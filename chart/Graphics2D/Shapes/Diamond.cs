using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xceed.Chart.Graphics2D.Shapes
{
  /// <summary>
  /// A diamond joining the middles of the edges of the bounding rectangle.
  /// </summary>
  public class Diamond : ShapeBase
  {
    /// <summary>
    /// Creates a diamond drawn on the given device.
    /// </summary>
    public Diamond( GraphicsDeviceGDI device ) : base( device )
    {
    }

    /// <summary>
    /// The four points are the middles of the rectangle's edges.
    /// </summary>
    protected override GraphicsPath CreatePath()
    {
      float fCenterX = m_Rect.Left + m_Rect.Width / 2;
      float fCenterY = m_Rect.Top + m_Rect.Height / 2;

      return PolygonPath( new PointF[]
        {
          new PointF( fCenterX, m_Rect.Top ),
          new PointF( m_Rect.Right, fCenterY ),
          new PointF( fCenterX, m_Rect.Bottom ),
          new PointF( m_Rect.Left, fCenterY )
        } );
    }
  }
}
