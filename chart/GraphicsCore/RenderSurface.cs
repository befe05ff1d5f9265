using System;
using System.Drawing;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// The surface a device renders to (a bitmap or the window of a control).
  /// </summary>
  public class RenderSurface
  {
    #region Fields

    /// <summary>Size of the surface, in pixels.</summary>
    protected Size m_SurfaceDimensions;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a surface of the given size.
    /// </summary>
    public RenderSurface( Size surfaceDimensions )
    {
      m_SurfaceDimensions = surfaceDimensions;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Size of the surface, in pixels.
    /// </summary>
    public Size SurfaceDimensions
    {
      get { return m_SurfaceDimensions; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Prepares the control for drawing an overlay (e.g. a zoom rectangle) over the last frame.
    /// </summary>
    /// <remarks>
    /// The GDI+ scene draws the whole frame and then the overlay on every paint, so no flag
    /// needs changing.
    /// </remarks>
    public virtual void SetControlFlagsForOverlayDrawing()
    {
    }

    /// <summary>
    /// Restores the control flags for normal drawing.
    /// </summary>
    public virtual void SetNormalControlFlags()
    {
    }

    #endregion
  }
}
