using System;
using System.Windows.Forms;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Preview area of an appearance editor, drawn through its own device.
  /// </summary>
  public class EditorPreview : Panel
  {
    #region Fields

    internal GraphicsDeviceBase m_Device;

    #endregion

    #region Methods

    /// <summary>
    /// Kind of device the preview draws through.
    /// </summary>
    public RenderDevice GetDeviceType()
    {
      return ( m_Device is Xceed.Chart.GraphicsGL.GLPreviewScene ) ? RenderDevice.OpenGL : RenderDevice.GDI;
    }

    #endregion
  }
}
