using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using Xceed.Chart.GraphicsCore;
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
    /// Draws the backplane through the 3D device, flat at the depth given: the same shape as
    /// Render2D draws, in its fill and with its border.
    /// </summary>
    public void Render( GLDevice device, Rectangle rect, int nDepth )
    {
      if( !m_bVisible )
      {
        return;
      }

      using( GraphicsPath path = CreatePath( rect ) )
      {
        path.Flatten();
        RenderPolygonGL( device, path.PathPoints, nDepth, m_FillEffect, m_Border, true );
      }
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

      using( GraphicsPath path = CreatePath( rect ) )
      {
        device.ActivateShadow( m_Shadow );
        device.RenderShadowPath( path );
        device.ActivateFillEffect( m_FillEffect );
        device.FillPath( path, rect );
        device.ActivateLineProperties( m_Border, RenderScaling.NONE );
        device.DrawPath( path );
      }
    }

    /// <summary>
    /// Fills a convex polygon (client coordinates, at depth z) through the 3D device as a fan of
    /// triangles around its centre, when fillEffect is not null, and draws its edges with the
    /// border, closing it when bClosed is true.
    /// </summary>
    internal static void RenderPolygonGL( GLDevice device, PointF[] arrPoints, float z, FillEffect fillEffect, LineProperties border, bool bClosed )
    {
      int nCount = arrPoints.Length;
      Vector[] arrVertices = new Vector[ nCount ];
      Vector vecCenter = new Vector( 0, 0, z );

      for( int i = 0; i < nCount; i++ )
      {
        arrVertices[ i ] = new Vector( arrPoints[ i ].X, arrPoints[ i ].Y, z );
        vecCenter.x += arrPoints[ i ].X / nCount;
        vecCenter.y += arrPoints[ i ].Y / nCount;
      }

      if( fillEffect != null )
      {
        device.Activate2DPolygons( fillEffect.IsTransparent() );
        device.ActivateFillEffect( fillEffect );

        for( int i = 0; i < nCount; i++ )
        {
          device.Triangle.v1 = vecCenter;
          device.Triangle.v2 = arrVertices[ i ];
          device.Triangle.v3 = arrVertices[ ( i + 1 ) % nCount ];
          device.Triangle.Render();
        }

        device.Deactivate2DPolygons();
      }

      if( border != null && border.CanRender() )
      {
        device.Activate2DLines( false );
        device.ActivateLineProperties( border );

        for( int i = 0; i < ( bClosed ? nCount : nCount - 1 ); i++ )
        {
          device.Line.v1 = arrVertices[ i ];
          device.Line.v2 = arrVertices[ ( i + 1 ) % nCount ];
          device.Line.RenderBorderSinglePass();
        }

        device.Deactivate2DLines();
      }
    }

    /// <summary>
    /// Fills a rectangle (client coordinates) through the 3D device, with the border when it is
    /// not null.
    /// </summary>
    internal static void RenderRectangleGL( GLDevice device, RectangleF rect, FillEffect fillEffect, LineProperties border )
    {
      RenderPolygonGL( device, new PointF[] { new PointF( rect.Left, rect.Top ), new PointF( rect.Right, rect.Top ),
        new PointF( rect.Right, rect.Bottom ), new PointF( rect.Left, rect.Bottom ) }, 0, fillEffect, border, true );
    }

    private GraphicsPath CreatePath( Rectangle rect )
    {
      GraphicsPath path = new GraphicsPath();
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

      return path;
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
