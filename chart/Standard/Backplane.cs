using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Shape drawn behind a text or a legend: style, fill, border, shadow and the margin it
  /// adds around its content.
  /// </summary>
  [Serializable]
  public class Backplane : ICloneable
  {
    #region Fields

    internal bool m_bVisible = true;
    internal BackplaneStyle m_Style = BackplaneStyle.Rectangle;
    internal FillEffect m_FillEffect = new FillEffect();
    internal LineProperties m_Border = new LineProperties();
    internal Shadow m_Shadow = new Shadow();
    internal Size m_Inflate = new Size( 3, 3 );

    #endregion

    #region Properties

    /// <summary>
    /// Whether the backplane is drawn.
    /// </summary>
    public bool Visible
    {
      get { return m_bVisible; }
      set { m_bVisible = value; }
    }

    /// <summary>
    /// Shape of the backplane.
    /// </summary>
    public BackplaneStyle Style
    {
      get { return m_Style; }
      set { m_Style = value; }
    }

    /// <summary>
    /// Fill of the backplane.
    /// </summary>
    public FillEffect FillEffect
    {
      get { return m_FillEffect; }
    }

    /// <summary>
    /// Shadow of the backplane.
    /// </summary>
    public Shadow Shadow
    {
      get { return m_Shadow; }
    }

    /// <summary>
    /// Margin added around the content, in pixels.
    /// </summary>
    public Size Inflate
    {
      get { return m_Inflate; }
      set { m_Inflate = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Draws the backplane through the 3D device.
    /// </summary>
    /// <remarks>The OpenGL device is a stand-in that draws nothing, so neither does this.</remarks>
    public void Render( GLDevice device, Rectangle rect, int nDepth )
    {
    }

    /// <summary>
    /// Draws the backplane through the GDI+ device.
    /// </summary>
    public void Render2D( GraphicsDeviceGDI device, Rectangle rect )
    {
      if( !m_bVisible )
      {
        return;
      }

      using( GraphicsPath path = new GraphicsPath() )
      {
        int nCut = Math.Min( rect.Width, rect.Height ) / 4;

        switch( m_Style )
        {
          case BackplaneStyle.Ellipse:
            path.AddEllipse( rect );
            break;

          case BackplaneStyle.CutEdgeRectangle:
            path.AddPolygon( new Point[]
              {
                new Point( rect.Left + nCut, rect.Top ), new Point( rect.Right - nCut, rect.Top ),
                new Point( rect.Right, rect.Top + nCut ), new Point( rect.Right, rect.Bottom - nCut ),
                new Point( rect.Right - nCut, rect.Bottom ), new Point( rect.Left + nCut, rect.Bottom ),
                new Point( rect.Left, rect.Bottom - nCut ), new Point( rect.Left, rect.Top + nCut )
              } );
            break;

          case BackplaneStyle.SmoothedCutEdgeRectangle:
            if( nCut > 0 )
            {
              path.AddArc( rect.Left, rect.Top, 2 * nCut, 2 * nCut, 180, 90 );
              path.AddArc( rect.Right - 2 * nCut, rect.Top, 2 * nCut, 2 * nCut, 270, 90 );
              path.AddArc( rect.Right - 2 * nCut, rect.Bottom - 2 * nCut, 2 * nCut, 2 * nCut, 0, 90 );
              path.AddArc( rect.Left, rect.Bottom - 2 * nCut, 2 * nCut, 2 * nCut, 90, 90 );
              path.CloseFigure();
            }
            else
            {
              path.AddRectangle( rect );
            }
            break;

          default:
            path.AddRectangle( rect );
            break;
        }

        device.ActivateShadow( m_Shadow );
        device.RenderShadowPath( path );
        device.ActivateFillEffect( m_FillEffect );
        device.FillPath( path, rect );
        device.ActivateLineProperties( m_Border, RenderScaling.NONE );
        device.DrawPath( path );
      }
    }

    /// <summary>
    /// Returns a deep copy of the backplane.
    /// </summary>
    public object Clone()
    {
      Backplane clone = (Backplane)MemberwiseClone();

      clone.m_FillEffect = (FillEffect)m_FillEffect.Clone();
      clone.m_Border = (LineProperties)m_Border.Clone();
      clone.m_Shadow = (Shadow)m_Shadow.Clone();

      return clone;
    }

    #endregion
  }
}
