using System;
using System.ComponentModel;

namespace Xceed.Chart.UIControls
{
  /// <summary>
  /// An entry of a PopupWindow; clicking it raises the popup's MenuItemClicked.
  /// </summary>
  [ToolboxItem(false)]
  public class PopupItem : System.Windows.Forms.MenuItem
  {
    #region Constructors

    /// <summary>
    /// Creates an empty entry.
    /// </summary>
    public PopupItem()
    {
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Tells the owning popup that this entry was clicked.
    /// </summary>
    protected override void OnClick(EventArgs e)
    {
      base.OnClick(e);
      PopupWindow popup = GetContextMenu() as PopupWindow;
      if (popup != null)
      {
        popup.OnMenuItemClicked(this);
      }
    }

    #endregion
  }
}
