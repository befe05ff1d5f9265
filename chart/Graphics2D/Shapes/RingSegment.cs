using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xceed.Chart.Graphics2D.Shapes
{
  /// <summary>
  /// A segment of a ring: a pie slice of the bounding ellipse with an inner ellipse cut out.
  /// </summary>
  public class RingSegment : Pie
  {
    /// <summary>
    /// Creates a ring segment drawn on the given device.
    /// </summary>
    public RingSegment( GraphicsDeviceGDI device ) : base( device )
    {
    }

    /// <summary>
    /// The outer arc, then the inner arc backwards, closed.
    /// </summary>
    protected override GraphicsPath CreatePath()
    {
      float fSweep = m_fEndAngle - m_fBeginAngle;
      float fCenterX = m_Rect.Left + m_Rect.Width / 2;
      float fCenterY = m_Rect.Top + m_Rect.Height / 2;
      GraphicsPath path = new GraphicsPath();

      path.AddArc( m_Rect, m_fBeginAngle, fSweep );

      if( m_fInnerRadiusX > 0 && m_fInnerRadiusY > 0 )
      {
        path.AddArc( fCenterX - m_fInnerRadiusX, fCenterY - m_fInnerRadiusY,
                     2 * m_fInnerRadiusX, 2 * m_fInnerRadiusY, m_fEndAngle, -fSweep );
      }
      else
      {
        path.AddLine( fCenterX, fCenterY, fCenterX, fCenterY );
      }

      path.CloseFigure();
      return path;
    }

    #region Fields

    /// <summary>The horizontal radius of the inner ellipse, in device units.</summary>
    public float m_fInnerRadiusX;

    /// <summary>The vertical radius of the inner ellipse, in device units.</summary>
    public float m_fInnerRadiusY;

    #endregion
  }
}
