using System;
using System.Drawing;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// An image or fill drawn over an area of the control, behind or in front of the charts.
  /// </summary>
  [Serializable]
  public class Watermark : ICloneable
  {
    #region Fields

    // Transparent, so that a new watermark shows nothing until its fill is set.
    internal FillEffect m_FillEffect = new FillEffect( Color.Transparent );
    internal RectangleF m_Bounds = new RectangleF( 0, 0, 100, 100 );
    internal bool m_bAlwaysOnTop;

    #endregion

    #region Properties

    /// <summary>
    /// Fill of the watermark (an image fill for a picture).
    /// </summary>
    public FillEffect FillEffect
    {
      get { return m_FillEffect; }
    }

    /// <summary>
    /// Area covered, in percent of the control's width and height.
    /// </summary>
    public RectangleF Bounds
    {
      get { return m_Bounds; }
      set { m_Bounds = value; }
    }

    /// <summary>
    /// True when the watermark is drawn in front of the charts and legends, false behind them.
    /// </summary>
    public bool AlwaysOnTop
    {
      get { return m_bAlwaysOnTop; }
      set { m_bAlwaysOnTop = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Draws the watermark over its bounds.
    /// </summary>
    internal void Render( GraphicsDeviceBase device )
    {
      GraphicsDeviceGDI deviceGDI = device as GraphicsDeviceGDI;
      GLDevice deviceGL = device as GLDevice;

      if( deviceGDI == null && deviceGL == null )
      {
        return;
      }

      Size size = ( deviceGL != null ) ? deviceGL.CameraSurfaceDimensions : deviceGDI.CameraSurfaceDimensions;
      RectangleF rect = new RectangleF( size.Width * m_Bounds.X / 100, size.Height * m_Bounds.Y / 100,
        size.Width * m_Bounds.Width / 100, size.Height * m_Bounds.Height / 100 );

      if( deviceGL != null )
      {
        Backplane.RenderRectangleGL( deviceGL, rect, m_FillEffect, null );
        return;
      }

      deviceGDI.ActivateShadow( null );
      deviceGDI.ActivateFillEffect( m_FillEffect );
      deviceGDI.ActivateLineProperties( null, RenderScaling.NONE );
      deviceGDI.Rectangle.m_Rect = rect;
      deviceGDI.Rectangle.Render();
    }

    /// <summary>
    /// Returns a deep copy of the watermark.
    /// </summary>
    public object Clone()
    {
      Watermark clone = (Watermark)MemberwiseClone();
      clone.m_FillEffect = (FillEffect)m_FillEffect.Clone();
      return clone;
    }

    #endregion
  }
}
