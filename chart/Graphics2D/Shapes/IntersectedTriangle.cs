using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xceed.Chart.Graphics2D.Shapes
{
  /// <summary>
  /// The part of a triangle (spanning the bounding rectangle) that lies between two horizontal
  /// lines: one slice of a stacked cone or pyramid.
  /// </summary>
  public class IntersectedTriangle : ShapeBase
  {
    /// <summary>
    /// Creates an intersected triangle drawn on the given device.
    /// </summary>
    public IntersectedTriangle( GraphicsDeviceGDI device ) : base( device )
    {
    }

    /// <summary>
    /// A trapezoid (or triangle) cut from the full triangle at the two intersection lines.
    /// </summary>
    protected override GraphicsPath CreatePath()
    {
      float y1 = Math.Max( m_Rect.Top, Math.Min( m_fIntersectCoord1, m_fIntersectCoord2 ) );
      float y2 = Math.Min( m_Rect.Bottom, Math.Max( m_fIntersectCoord1, m_fIntersectCoord2 ) );
      float fCenterX = m_Rect.Left + m_Rect.Width / 2;
      float fHalfWidth1 = HalfWidthAt( y1 );
      float fHalfWidth2 = HalfWidthAt( y2 );

      return PolygonPath( new PointF[]
        {
          new PointF( fCenterX - fHalfWidth1, y1 ),
          new PointF( fCenterX + fHalfWidth1, y1 ),
          new PointF( fCenterX + fHalfWidth2, y2 ),
          new PointF( fCenterX - fHalfWidth2, y2 )
        } );
    }

    /// <summary>
    /// Half the width of the full triangle at the given height.
    /// </summary>
    private float HalfWidthAt( float y )
    {
      if( m_Rect.Height <= 0 )
      {
        return m_Rect.Width / 2;
      }

      float fFromApex = m_bInverted ? m_Rect.Bottom - y : y - m_Rect.Top;
      return m_Rect.Width * fFromApex / m_Rect.Height / 2;
    }

    #region Fields

    /// <summary>True when the apex points down.</summary>
    public bool m_bInverted;

    /// <summary>The first horizontal cut, in device coordinates.</summary>
    public float m_fIntersectCoord1;

    /// <summary>The second horizontal cut, in device coordinates.</summary>
    public float m_fIntersectCoord2;

    #endregion
  }
}
