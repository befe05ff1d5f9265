using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.Chart.UIControls
{
  /// <summary>
  /// Toolbar whose click and drop-down events pass the pressed ToolBarButton as sender.
  /// </summary>
  public class ToolBar : System.Windows.Forms.ToolBar
  {
    #region Events

    /// <summary>
    /// Raised when a button is clicked; the sender is the button.
    /// </summary>
    public new event EventHandler ButtonClick;

    /// <summary>
    /// Raised when the arrow of a drop-down button is pressed, before its popup opens; the
    /// sender is the button.
    /// </summary>
    public new event EventHandler ButtonDropDown;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a flat toolbar with tooltips and drop-down arrows.
    /// </summary>
    public ToolBar()
    {
      Appearance = ToolBarAppearance.Flat;
      ShowToolTips = true;
      DropDownArrows = true;
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Raises ButtonClick with the clicked button as sender.
    /// </summary>
    protected override void OnButtonClick(ToolBarButtonClickEventArgs e)
    {
      base.OnButtonClick(e);
      if (ButtonClick != null)
      {
        ButtonClick(e.Button, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Raises ButtonDropDown with the button as sender.
    /// </summary>
    protected override void OnButtonDropDown(ToolBarButtonClickEventArgs e)
    {
      if (ButtonDropDown != null)
      {
        ButtonDropDown(e.Button, EventArgs.Empty);
      }
      base.OnButtonDropDown(e);
    }

    #endregion
  }
}
