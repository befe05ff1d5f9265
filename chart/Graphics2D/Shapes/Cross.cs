using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xceed.Chart.Graphics2D.Shapes
{
  /// <summary>
  /// A cross filling its bounding rectangle: upright (a plus sign) or diagonal (an X).
  /// </summary>
  public class Cross : ShapeBase
  {
    /// <summary>
    /// Creates an upright or a diagonal cross.
    /// </summary>
    public Cross( GraphicsDeviceGDI device, bool bDiagonal ) : base( device )
    {
      m_bDiagonal = bDiagonal;
    }

    /// <summary>
    /// Twelve points of the cross outline, scaled from a square of side 2 centred at the origin.
    /// </summary>
    protected override GraphicsPath CreatePath()
    {
      float[] arrCoords;

      if( m_bDiagonal )
      {
        const float e = 0.4f;
        arrCoords = new float[] { -1, -1 + e, -1 + e, -1, 0, -e, 1 - e, -1, 1, -1 + e, e, 0,
                                  1, 1 - e, 1 - e, 1, 0, e, -1 + e, 1, -1, 1 - e, -e, 0 };
      }
      else
      {
        const float h = 1.0f / 3.0f;
        arrCoords = new float[] { -h, -1, h, -1, h, -h, 1, -h, 1, h, h, h,
                                  h, 1, -h, 1, -h, h, -1, h, -1, -h, -h, -h };
      }

      return PolygonPath( ScaleToRect( m_Rect, arrCoords ) );
    }

    /// <summary>
    /// Maps x,y pairs of the square [-1, 1] x [-1, 1] onto a rectangle.
    /// </summary>
    internal static PointF[] ScaleToRect( RectangleF rc, float[] arrCoords )
    {
      PointF[] arrPoints = new PointF[ arrCoords.Length / 2 ];
      float fHalfWidth = rc.Width / 2;
      float fHalfHeight = rc.Height / 2;

      for( int i = 0; i < arrPoints.Length; i++ )
      {
        arrPoints[ i ] = new PointF( rc.Left + fHalfWidth * ( 1 + arrCoords[ 2 * i ] ),
                                     rc.Top + fHalfHeight * ( 1 + arrCoords[ 2 * i + 1 ] ) );
      }

      return arrPoints;
    }

    /// <summary>
    /// True for an X, false for a plus sign.
    /// </summary>
    public bool m_bDiagonal;
  }
}
