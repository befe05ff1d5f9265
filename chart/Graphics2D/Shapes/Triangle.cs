using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xceed.Chart.Graphics2D.Shapes
{
  /// <summary>
  /// A triangle whose base is one horizontal edge of the bounding rectangle and whose apex is the
  /// middle of the other.
  /// </summary>
  public class Triangle : ShapeBase
  {
    /// <summary>
    /// Creates a triangle; an inverted one points down.
    /// </summary>
    public Triangle( GraphicsDeviceGDI device, bool bInverted ) : base( device )
    {
      m_bInverted = bInverted;
    }

    /// <summary>
    /// The apex is at the top (or at the bottom when inverted).
    /// </summary>
    protected override GraphicsPath CreatePath()
    {
      float fApexY = m_bInverted ? m_Rect.Bottom : m_Rect.Top;
      float fBaseY = m_bInverted ? m_Rect.Top : m_Rect.Bottom;

      return PolygonPath( new PointF[]
        {
          new PointF( m_Rect.Left + m_Rect.Width / 2, fApexY ),
          new PointF( m_Rect.Right, fBaseY ),
          new PointF( m_Rect.Left, fBaseY )
        } );
    }

    /// <summary>
    /// True when the apex points down.
    /// </summary>
    public bool m_bInverted;
  }
}
