using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xceed.Chart.Graphics2D.Shapes
{
  /// <summary>
  /// A five-pointed star inscribed in its bounding rectangle, one point up.
  /// </summary>
  public class Pentagram : ShapeBase
  {
    /// <summary>
    /// Creates a star drawn on the given device.
    /// </summary>
    public Pentagram( GraphicsDeviceGDI device ) : base( device )
    {
    }

    /// <summary>
    /// Ten points alternating between the outer and the inner radius, starting at the top.
    /// </summary>
    protected override GraphicsPath CreatePath()
    {
      float[] arrCoords = new float[ 20 ];

      for( int i = 0; i < 10; i++ )
      {
        double dAngle = -Math.PI / 2 + i * Math.PI / 5;
        double dRadius = ( i % 2 == 0 ) ? 1.0 : InnerRadius;

        arrCoords[ 2 * i ] = (float)( dRadius * Math.Cos( dAngle ) );
        arrCoords[ 2 * i + 1 ] = (float)( dRadius * Math.Sin( dAngle ) );
      }

      return PolygonPath( Cross.ScaleToRect( m_Rect, arrCoords ) );
    }

    /// <summary>
    /// The inner radius of a regular pentagram, relative to the outer one.
    /// </summary>
    private const double InnerRadius = 0.381966;
  }
}
