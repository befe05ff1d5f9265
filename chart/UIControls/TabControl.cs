using System;
using System.ComponentModel;

namespace Xceed.Chart.UIControls
{
  /// <summary>
  /// Tab control holding TabPage pages; raises SelectedTabChanged when another page is selected.
  /// </summary>
  public class TabControl : System.Windows.Forms.TabControl
  {
    #region Members

    bool m_bAllowTabReorder = true;
    bool m_bHasArrows = true;

    #endregion

    #region Events

    /// <summary>
    /// Raised when the selected page changes.
    /// </summary>
    public event EventHandler SelectedTabChanged;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates an empty tab control.
    /// </summary>
    public TabControl()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Whether the user may drag tabs to reorder them; kept only, tabs are not dragged.
    /// </summary>
    [DefaultValue(true)]
    public bool AllowTabReorder
    {
      get
      {
        return m_bAllowTabReorder;
      }
      set
      {
        m_bAllowTabReorder = value;
      }
    }

    /// <summary>
    /// Whether scroll arrows are shown when the tabs do not fit; kept only, the base control
    /// shows its own.
    /// </summary>
    [DefaultValue(true)]
    public bool HasArrows
    {
      get
      {
        return m_bHasArrows;
      }
      set
      {
        m_bHasArrows = value;
      }
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Raises SelectedTabChanged after the base event.
    /// </summary>
    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      base.OnSelectedIndexChanged(e);
      if (SelectedTabChanged != null)
      {
        SelectedTabChanged(this, e);
      }
    }

    #endregion
  }
}
