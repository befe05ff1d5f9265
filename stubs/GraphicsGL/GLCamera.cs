// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Camera of the GL device: sets up the projection for a chart view or for 2D drawing.
  /// </summary>
  public class GLCamera
  {
    #region Fields

    internal Vector m_vecSceneOffset;
    internal Vector m_vecSceneDimensions;

    #endregion

    #region Methods

    /// <summary>
    /// Sets up the projection for the view (null for the whole control).
    /// The stand-in sets up nothing.
    /// </summary>
    public void Activate(View view, bool bUseView, bool bClearDepth)
    {
    }

    /// <summary>
    /// Keeps the current projection for later projections of points.
    /// The stand-in keeps nothing.
    /// </summary>
    public void StoreProjection()
    {
    }

    #endregion
  }
}
