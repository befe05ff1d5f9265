using System;
using System.ComponentModel;

namespace Xceed.Chart.UIControls
{
  /// <summary>
  /// A page of a TabControl; Caption is the text of its tab.
  /// </summary>
  [ToolboxItem(false)]
  public class TabPage : System.Windows.Forms.TabPage
  {
    #region Constructors

    /// <summary>
    /// Creates an empty page.
    /// </summary>
    public TabPage()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Text shown on the tab of the page.
    /// </summary>
    public string Caption
    {
      get
      {
        return Text;
      }
      set
      {
        Text = value;
      }
    }

    #endregion
  }
}
