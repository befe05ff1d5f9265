using System;
using System.ComponentModel;

namespace Xceed.Chart.UIControls
{
  /// <summary>
  /// A button of a ToolBar; a drop-down button opens its ContextMenu popup.
  /// </summary>
  [ToolboxItem(false)]
  public class ToolBarButton : System.Windows.Forms.ToolBarButton
  {
    #region Constructors

    /// <summary>
    /// Creates a push button.
    /// </summary>
    public ToolBarButton()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Popup menu shown by a drop-down button.
    /// </summary>
    public PopupWindow ContextMenu
    {
      get
      {
        return DropDownMenu as PopupWindow;
      }
      set
      {
        DropDownMenu = value;
      }
    }

    /// <summary>
    /// Kind of the button.
    /// </summary>
    public new ToolBarButtonStyle Style
    {
      get
      {
        return (ToolBarButtonStyle)base.Style;
      }
      set
      {
        base.Style = (System.Windows.Forms.ToolBarButtonStyle)value;
      }
    }

    #endregion
  }
}
