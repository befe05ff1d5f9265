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
    /// A GDI+ device draws it only while painting.
    /// </summary>
    public virtual void Render( FillEffect fillEffect, LineProperties border, Vector[] arrPoints )
    {
      GraphicsDeviceGDI device = m_Device as GraphicsDeviceGDI;
      PointF[] arrPolygon = new PointF[ arrPoints.Length ];

      for( int i = 0; i < arrPoints.Length; i++ )
      {
        arrPolygon[ i ] = new PointF( arrPoints[ i ].x, arrPoints[ i ].y );
      }

      if( m_Device is GraphicsGL.GLDevice )
      {
        Backplane.RenderPolygonGL( (GraphicsGL.GLDevice)m_Device, arrPolygon, 0, fillEffect, border, true );
        return;
      }

      if( device == null || device.m_Graphics == null )
      {
        return;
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
