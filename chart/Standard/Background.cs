using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Background of the chart control: its fill and the frame drawn around it.
  /// </summary>
  [Serializable]
  public class Background : ICloneable
  {
    #region Fields

    internal FillEffect m_FillEffect = new FillEffect();
    internal FrameType m_FrameType = FrameType.None;
    internal StandardFrame m_StandardFrame = new StandardFrame();
    internal ImageFrame m_ImageFrame = new ImageFrame();

    [NonSerialized]
    internal ChartControlBase m_ChartControl;

    #endregion

    #region Properties

    /// <summary>
    /// Fill of the background.
    /// </summary>
    public FillEffect FillEffect
    {
      get { return m_FillEffect; }
    }

    /// <summary>
    /// Which frame is drawn around the background.
    /// </summary>
    public FrameType FrameType
    {
      get { return m_FrameType; }
      set { m_FrameType = value; }
    }

    /// <summary>
    /// Settings of the standard (bevelled border) frame.
    /// </summary>
    public StandardFrame StandardFrame
    {
      get { return m_StandardFrame; }
    }

    /// <summary>
    /// Settings of the image frame.
    /// </summary>
    public ImageFrame ImageFrame
    {
      get { return m_ImageFrame; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Stores the control that owns the background.
    /// </summary>
    public void UpdateBackpointers( ChartControlBase chartControl )
    {
      m_ChartControl = chartControl;
    }

    /// <summary>
    /// Draws the background's fill; the frame is drawn over the chart by RenderFrameForeground.
    /// </summary>
    /// <remarks>A transparent background is left unfilled.</remarks>
    public void Render( GraphicsDeviceBase device )
    {
      GraphicsDeviceGDI deviceGDI = device as GraphicsDeviceGDI;
      GLDevice deviceGL = device as GLDevice;

      if( device.m_bTransparentBackground )
      {
        return;
      }

      if( deviceGL != null )
      {
        Backplane.RenderRectangleGL( deviceGL, new RectangleF( PointF.Empty, deviceGL.CameraSurfaceDimensions ), m_FillEffect, null );
        return;
      }

      if( deviceGDI == null )
      {
        return;
      }

      Size size = deviceGDI.CameraSurfaceDimensions;

      deviceGDI.ActivateShadow( null );
      deviceGDI.ActivateFillEffect( m_FillEffect );
      deviceGDI.ActivateLineProperties( null, RenderScaling.NONE );
      deviceGDI.Rectangle.m_Rect = new RectangleF( 0, 0, size.Width, size.Height );
      deviceGDI.Rectangle.Render();
    }

    /// <summary>
    /// Draws the parts of the frame in front of the chart.
    /// </summary>
    /// <remarks>
    /// The standard frame is a 3D border of the style set; the image frame is a band along the
    /// edges filled with its fill effect (thin and thick styles change the band's width).
    /// </remarks>
    public void RenderFrameForeground( GraphicsDeviceBase device )
    {
      GraphicsDeviceGDI deviceGDI = device as GraphicsDeviceGDI;

      if( device is GLDevice )
      {
        RenderFrameForegroundGL( (GLDevice)device );
        return;
      }

      if( deviceGDI == null )
      {
        return;
      }

      Rectangle rc = new Rectangle( Point.Empty, deviceGDI.CameraSurfaceDimensions );

      if( m_FrameType == FrameType.Standard )
      {
        switch( m_StandardFrame.m_Style )
        {
          case PredefinedStandardFrame.SingleFixed:
            ControlPaint.DrawBorder( deviceGDI.m_Graphics, rc, Color.Black, ButtonBorderStyle.Solid );
            break;
          case PredefinedStandardFrame.Sunken:
            ControlPaint.DrawBorder3D( deviceGDI.m_Graphics, rc, Border3DStyle.Sunken );
            break;
          case PredefinedStandardFrame.Raised:
            ControlPaint.DrawBorder3D( deviceGDI.m_Graphics, rc, Border3DStyle.Raised );
            break;
          case PredefinedStandardFrame.SunkenRaised:
            ControlPaint.DrawBorder3D( deviceGDI.m_Graphics, rc, Border3DStyle.Etched );
            break;
          case PredefinedStandardFrame.RaisedSunken:
            ControlPaint.DrawBorder3D( deviceGDI.m_Graphics, rc, Border3DStyle.Bump );
            break;
        }
      }
      else if( m_FrameType == FrameType.Image )
      {
        int nWidth = ( m_ImageFrame.m_Style == PredefinedImageFrame.Thin ) ? 4 : ( m_ImageFrame.m_Style == PredefinedImageFrame.Thick ) ? 16 : 10;

        using( GraphicsPath path = new GraphicsPath() )
        {
          path.AddRectangle( rc );
          path.AddRectangle( Rectangle.Inflate( rc, -nWidth, -nWidth ) );

          deviceGDI.ActivateFillEffect( m_ImageFrame.m_FillEffect );
          deviceGDI.FillPath( path, rc );
        }
      }
    }

    /// <summary>
    /// Draws the frame through the 3D device: the standard frame as its edges (black, or lit on
    /// the top and left and shaded on the bottom and right, or the reverse, as the 3D borders
    /// of RenderFrameForeground), the image frame as four bands in its fill effect.
    /// </summary>
    private void RenderFrameForegroundGL( GLDevice device )
    {
      RectangleF rc = new RectangleF( PointF.Empty, device.CameraSurfaceDimensions );

      if( m_FrameType == FrameType.Standard && m_StandardFrame.m_Style != PredefinedStandardFrame.None )
      {
        Color colorTopLeft = Color.Black;
        Color colorBottomRight = Color.Black;

        if( m_StandardFrame.m_Style == PredefinedStandardFrame.Sunken || m_StandardFrame.m_Style == PredefinedStandardFrame.SunkenRaised )
        {
          colorTopLeft = SystemColors.ControlDark;
          colorBottomRight = SystemColors.ControlLightLight;
        }
        else if( m_StandardFrame.m_Style != PredefinedStandardFrame.SingleFixed )
        {
          colorTopLeft = SystemColors.ControlLightLight;
          colorBottomRight = SystemColors.ControlDark;
        }

        PointF ptTopRight = new PointF( rc.Right - 1, rc.Top );
        PointF ptBottomLeft = new PointF( rc.Left, rc.Bottom - 1 );

        Backplane.RenderPolygonGL( device, new PointF[] { ptBottomLeft, rc.Location, ptTopRight }, 0, null, new LineProperties( 1, colorTopLeft ), false );
        Backplane.RenderPolygonGL( device, new PointF[] { ptTopRight, new PointF( rc.Right - 1, rc.Bottom - 1 ), ptBottomLeft }, 0, null, new LineProperties( 1, colorBottomRight ), false );
      }
      else if( m_FrameType == FrameType.Image )
      {
        int nWidth = ( m_ImageFrame.m_Style == PredefinedImageFrame.Thin ) ? 4 : ( m_ImageFrame.m_Style == PredefinedImageFrame.Thick ) ? 16 : 10;

        Backplane.RenderRectangleGL( device, new RectangleF( rc.Left, rc.Top, rc.Width, nWidth ), m_ImageFrame.m_FillEffect, null );
        Backplane.RenderRectangleGL( device, new RectangleF( rc.Left, rc.Bottom - nWidth, rc.Width, nWidth ), m_ImageFrame.m_FillEffect, null );
        Backplane.RenderRectangleGL( device, new RectangleF( rc.Left, rc.Top + nWidth, nWidth, rc.Height - 2 * nWidth ), m_ImageFrame.m_FillEffect, null );
        Backplane.RenderRectangleGL( device, new RectangleF( rc.Right - nWidth, rc.Top + nWidth, nWidth, rc.Height - 2 * nWidth ), m_ImageFrame.m_FillEffect, null );
      }
    }

    /// <summary>
    /// Returns a deep copy of the background.
    /// </summary>
    public object Clone()
    {
      Background clone = (Background)MemberwiseClone();

      clone.m_FillEffect = (FillEffect)m_FillEffect.Clone();
      clone.m_StandardFrame = (StandardFrame)m_StandardFrame.Clone();
      clone.m_ImageFrame = (ImageFrame)m_ImageFrame.Clone();

      return clone;
    }

    #endregion
  }
}
