using System;
using System.ComponentModel;

namespace Xceed.Chart.UIControls
{
  /// <summary>
  /// Popup menu of PopupItem entries, opened by a drop-down ToolBarButton.
  /// </summary>
  [ToolboxItem(false)]
  public class PopupWindow : System.Windows.Forms.ContextMenu
  {
    #region Events

    /// <summary>
    /// Raised when an entry is clicked; the sender is the PopupItem.
    /// </summary>
    public event EventHandler MenuItemClicked;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates an empty popup.
    /// </summary>
    public PopupWindow()
    {
    }

    #endregion

    #region Implementation

    /// <summary>
    /// Raises MenuItemClicked for the given entry.
    /// </summary>
    internal void OnMenuItemClicked(PopupItem item)
    {
      if (MenuItemClicked != null)
      {
        MenuItemClicked(item, EventArgs.Empty);
      }
    }

    #endregion
  }
}
