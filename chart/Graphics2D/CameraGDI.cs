using System;
using System.Drawing;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Graphics2D
{
  /// <summary>
  /// The camera of the GDI+ scene: it fits the scene (its dimensions and offset in model units)
  /// into the viewport and moves the Graphics origin to the centre of the scene.
  /// </summary>
  public class CameraGDI
  {
    #region Construction

    /// <summary>
    /// Creates the camera of a scene.
    /// </summary>
    public CameraGDI( ChartSceneBaseGDI scene )
    {
      m_Scene = scene;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Switches the camera transform on or off. With a view, the scene is fitted into the view's
    /// margins, the view is given the model-to-client transform and the origin moves to the
    /// scene centre; without one, what follows is drawn in surface pixels (legends, labels).
    /// </summary>
    public void Activate( View view, bool bEnable )
    {
      Graphics graphics = m_Scene.m_Graphics;

      graphics.ResetTransform();

      if( !bEnable )
      {
        return;
      }

      if( view != null )
      {
        Fit( view );
        view.SetModelToClientTransform( new float[]
          {
            m_fModelScaleX, 0, 0, m_fCenterX,
            0, -m_fModelScaleY, 0, m_fCenterY,
            0, 0, 1, 0,
            0, 0, 0, 1
          } );
        graphics.TranslateTransform( m_fCenterX, m_fCenterY );
      }
    }

    /// <summary>
    /// Fits the scene dimensions into the view's margins (percent of the viewport, which is the
    /// camera surface minus the viewport margins) and places the scene centre, moved by the scene
    /// offset. The scale is the same on both axes unless the margin mode is Stretch; the view's
    /// zoom multiplies it.
    /// </summary>
    private void Fit( View view )
    {
      RectangleF rcMargin = m_Scene.m_CameraViewportMargin;
      Size surface = m_Scene.CameraSurfaceDimensions;
      float fWidth = surface.Width - ( rcMargin.Left + rcMargin.Right );
      float fHeight = surface.Height - ( rcMargin.Top + rcMargin.Bottom );
      RectangleF rcPercent = view.GetMarginsRect();
      float fLeft = rcMargin.Left + fWidth * rcPercent.X / 100;
      float fTop = rcMargin.Top + fHeight * rcPercent.Y / 100;

      fWidth = fWidth * rcPercent.Width / 100;
      fHeight = fHeight * rcPercent.Height / 100;

      m_fModelScaleX = ( m_vecSceneDimensions.x > 0 ) ? fWidth / m_vecSceneDimensions.x : 1;
      m_fModelScaleY = ( m_vecSceneDimensions.y > 0 ) ? fHeight / m_vecSceneDimensions.y : 1;

      if( view.m_nMarginMode != MarginMode.Stretch )
      {
        m_fModelScaleX = m_fModelScaleY = Math.Min( m_fModelScaleX, m_fModelScaleY );
      }

      // The zoom (percent) scales the fitted scene about its centre.
      m_fModelScaleX *= view.Zoom / 100;
      m_fModelScaleY *= view.Zoom / 100;

      m_fCenterX = fLeft + fWidth / 2 + m_vecSceneOffset.x * m_fModelScaleX;
      m_fCenterY = fTop + fHeight / 2 - m_vecSceneOffset.y * m_fModelScaleY;
    }

    #endregion

    #region Fields

    /// <summary>The size of the scene, in model units.</summary>
    public Vector m_vecSceneDimensions;

    /// <summary>The offset of the scene centre, in model units.</summary>
    public Vector m_vecSceneOffset;

    /// <summary>The horizontal scale of the last fit (device units per model unit).</summary>
    public float m_fModelScaleX = 1;

    /// <summary>The vertical scale of the last fit (device units per model unit).</summary>
    public float m_fModelScaleY = 1;

    private float m_fCenterX;
    private float m_fCenterY;
    private ChartSceneBaseGDI m_Scene;

    #endregion
  }
}
