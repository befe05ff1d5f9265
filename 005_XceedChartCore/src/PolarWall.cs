using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// The ellipse behind a polar chart, filling the polar axis' outer ring.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class PolarWall : ChartWall
  {
    #region Constructors

    [EditorBrowsable( EditorBrowsableState.Never )]
    public PolarWall()
    {
      m_Type = ChartWallType.Polar;
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Like the radar wall, the ellipse is drawn only in passes other than the first and third.
    /// </summary>
    internal void Render( SceneGL scene, RenderPass rp )
    {
      switch( rp )
      {
        case RenderPass.FirstPass:
        case RenderPass.ThirdPass:
          break;

        default:
          if( m_bVisible && scene.CanRenderFE( m_FillEffect ) )
          {
            PolarAxis axis = ( PolarAxis )m_Chart.Axis( StandardAxis.PolarAxis );

            scene.SetEventSink( m_Interactivity, 0 );

            GLEllipse ellipse = scene.Ellipse;
            ellipse.Center.SetXYZ( 0, 0, 0 );
            ellipse.Dimensions.SetXYZ( 2 * axis.m_fXRadius, 2 * axis.m_fYRadius, 0 );
            scene.RenderPrimitive( ellipse, m_FillEffect, m_Border );
          }
          break;
      }
    }

    /// <summary>
    /// The ellipse is drawn under everything else; the text pass draws nothing.
    /// </summary>
    internal void Render2D( SceneGDI scene, RenderPass rp )
    {
      if( rp == RenderPass.TextPass || !m_bVisible )
        return;

      PolarAxis axis = ( PolarAxis )m_Chart.Axis( StandardAxis.PolarAxis );

      float fXRadius = scene.ModelScaleXNR( axis.m_fXRadius );
      float fYRadius = scene.ModelScaleYNR( axis.m_fYRadius );

      scene.SetEventSink( m_Interactivity, 0 );
      scene.ActivateFillEffect( m_FillEffect );
      scene.ActivateLineProperties( m_Border, 0 );

      // As for the polar axis rings, the rectangle starts at +Y with a negative height.
      scene.Ellipse.m_Rect.X = -fXRadius;
      scene.Ellipse.m_Rect.Y = fYRadius;
      scene.Ellipse.m_Rect.Width = fXRadius * 2;
      scene.Ellipse.m_Rect.Height = -fYRadius * 2;
      scene.Ellipse.Render();
    }

    #endregion
  }
}
