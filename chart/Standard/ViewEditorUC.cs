using System;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Editor page of the 3D view of a chart, with a preview.
  /// </summary>
  public class ViewEditorUC : UserControlBase
  {
    #region Fields

    internal EditorPreview m_Preview = new EditorPreview();

    #endregion

    #region Methods

    /// <summary>
    /// Makes the preview draw through the given device.
    /// </summary>
    public void UpdatePreviewDevice( GraphicsDeviceBase device )
    {
      m_Preview.m_Device = device;
      m_Preview.Invalidate();
    }

    #endregion
  }
}
