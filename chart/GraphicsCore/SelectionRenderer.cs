using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.Standard;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Draws selection areas (e.g. the zoom rectangle of the data zoom tool) on a device.
  /// </summary>
  public class SelectionRenderer
  {
    /// <summary>The device drawn on.</summary>
    private GraphicsDeviceBase m_Device;

    /// <summary>
    /// Creates the renderer of a device.
    /// </summary>
    public SelectionRenderer( GraphicsDeviceBase device )
    {
      m_Device = device;
    }

    /// <summary>
    /// Draws the polygon through arrPoints (client coordinates) with the fill effect and border.
    /// Only a GDI+ device that is painting draws it (the OpenGL stand-in draws nothing).
    /// </summary>
    public virtual void Render( FillEffect fillEffect, LineProperties border, Vector[] arrPoints )
    {
      GraphicsDeviceGDI device = m_Device as GraphicsDeviceGDI;

      if( device == null || device.m_Graphics == null )
      {
        return;
      }

      PointF[] arrPolygon = new PointF[ arrPoints.Length ];

      for( int i = 0; i < arrPoints.Length; i++ )
      {
        arrPolygon[ i ] = new PointF( arrPoints[ i ].x, arrPoints[ i ].y );
      }

      using( GraphicsPath path = new GraphicsPath() )
      {
        path.AddPolygon( arrPolygon );
        device.ActivateFillEffect( fillEffect );
        device.ActivateLineProperties( border, RenderScaling.NONE );
        device.FillPath( path, path.GetBounds() );
        device.DrawPath( path );
      }
    }
  }
}
