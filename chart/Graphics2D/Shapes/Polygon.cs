using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xceed.Chart.Graphics2D.Shapes
{
  /// <summary>
  /// A closed polygon through the given points; m_Rect is the area its fill effect spans.
  /// </summary>
  public class Polygon : ShapeBase
  {
    /// <summary>
    /// Creates a polygon drawn on the given device.
    /// </summary>
    public Polygon( GraphicsDeviceGDI device ) : base( device )
    {
    }

    /// <summary>
    /// Sets m_Rect to the bounds of the points.
    /// </summary>
    public void SetRectFromPoints()
    {
      if( m_arrPoints == null || m_arrPoints.Length == 0 )
      {
        m_Rect = RectangleF.Empty;
        return;
      }

      float fLeft = m_arrPoints[ 0 ].X;
      float fTop = m_arrPoints[ 0 ].Y;
      float fRight = fLeft;
      float fBottom = fTop;

      foreach( PointF pt in m_arrPoints )
      {
        fLeft = Math.Min( fLeft, pt.X );
        fTop = Math.Min( fTop, pt.Y );
        fRight = Math.Max( fRight, pt.X );
        fBottom = Math.Max( fBottom, pt.Y );
      }

      m_Rect = RectangleF.FromLTRB( fLeft, fTop, fRight, fBottom );
    }

    /// <summary>
    /// The polygon through m_arrPoints.
    /// </summary>
    protected override GraphicsPath CreatePath()
    {
      return PolygonPath( m_arrPoints );
    }

    /// <summary>
    /// The corners of the polygon, in device coordinates.
    /// </summary>
    public PointF[] m_arrPoints;
  }
}
