using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xceed.Chart.Graphics2D.Shapes
{
  /// <summary>
  /// A pie slice of the ellipse inscribed in the bounding rectangle.
  /// </summary>
  public class Pie : ShapeBase
  {
    /// <summary>
    /// Creates a pie slice drawn on the given device.
    /// </summary>
    public Pie( GraphicsDeviceGDI device ) : base( device )
    {
    }

    /// <summary>
    /// Sets the angles of the slice, in degrees clockwise from the x axis.
    /// </summary>
    public void SetAngles( float fBeginAngle, float fEndAngle )
    {
      m_fBeginAngle = fBeginAngle;
      m_fEndAngle = fEndAngle;
    }

    /// <summary>
    /// The slice between the begin and end angles.
    /// </summary>
    protected override GraphicsPath CreatePath()
    {
      GraphicsPath path = new GraphicsPath();
      path.AddPie( m_Rect.X, m_Rect.Y, m_Rect.Width, m_Rect.Height, m_fBeginAngle, m_fEndAngle - m_fBeginAngle );
      return path;
    }

    #region Fields

    /// <summary>The begin angle, in degrees.</summary>
    protected float m_fBeginAngle;

    /// <summary>The end angle, in degrees.</summary>
    protected float m_fEndAngle;

    #endregion
  }
}
