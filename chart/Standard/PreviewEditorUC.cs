using System;
using System.Windows.Forms;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Base of the editor pages that show their object over a preview: the object is shown in a property grid,
  /// which edits it directly.
  /// </summary>
  public class PreviewEditorUC : UserControlBase
  {
    #region Fields

    internal EditorPreview m_Preview = new EditorPreview();
    internal PropertyGrid m_PropertyGrid = new PropertyGrid();

    #endregion

    #region Constructors

    /// <summary>
    /// Creates the page: the property grid above the preview.
    /// </summary>
    public PreviewEditorUC()
    {
      m_PropertyGrid.Dock = DockStyle.Fill;
      m_Preview.Dock = DockStyle.Bottom;
      m_Preview.Height = 120;
      Controls.Add( m_PropertyGrid );
      Controls.Add( m_Preview );
      m_PropertyGrid.PropertyValueChanged += delegate { m_Preview.Invalidate(); };
    }

    #endregion

    #region Methods

    /// <summary>
    /// Shows the object in the property grid and in the preview.
    /// </summary>
    public override void UpdateFromObject( object obj )
    {
      m_PropertyGrid.SelectedObject = obj;
      m_Preview.m_Object = obj;
      m_Preview.Invalidate();
    }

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
