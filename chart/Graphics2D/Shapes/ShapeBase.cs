using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xceed.Chart.Graphics2D.Shapes
{
  /// <summary>
  /// A 2D shape drawn by a GDI+ device inside a bounding rectangle, with the device's active
  /// fill effect and pen.
  /// </summary>
  public abstract class ShapeBase
  {
    #region Construction

    /// <summary>
    /// Creates a shape drawn on the given device.
    /// </summary>
    protected ShapeBase( GraphicsDeviceGDI device )
    {
      m_Device = device;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Fills the shape with the active fill effect and outlines it with the active pen.
    /// </summary>
    public virtual void Render()
    {
      using( GraphicsPath path = CreatePath() )
      {
        m_Device.FillPath( path, m_Rect );
        m_Device.DrawPath( path );
      }
    }

    /// <summary>
    /// Draws the shadow of the shape with the active shadow.
    /// </summary>
    public virtual void RenderShadow()
    {
      using( GraphicsPath path = CreatePath() )
      {
        m_Device.RenderShadowPath( path );
      }
    }

    /// <summary>
    /// Builds the outline of the shape in device coordinates.
    /// </summary>
    protected abstract GraphicsPath CreatePath();

    /// <summary>
    /// Builds a closed polygon path.
    /// </summary>
    protected static GraphicsPath PolygonPath( PointF[] points )
    {
      GraphicsPath path = new GraphicsPath();
      path.AddPolygon( points );
      return path;
    }

    #endregion

    #region Fields

    /// <summary>
    /// The bounding rectangle of the shape, in device coordinates.
    /// </summary>
    public RectangleF m_Rect;

    /// <summary>
    /// The depth, in pixels, of the raised look of the border strip; the shapes do not draw it.
    /// </summary>
    public float m_fElevation;

    /// <summary>
    /// The device the shape is drawn on.
    /// </summary>
    protected GraphicsDeviceGDI m_Device;

    #endregion
  }
}
