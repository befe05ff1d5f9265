using System;
using System.Windows.Forms;

namespace Xceed.Chart.UIControls
{
  /// <summary>
  /// Base of the grid columns of objects that show as text and are not edited in place.
  /// </summary>
  public class DataGridReadOnlyColumnStyle : DataGridTextBoxColumn
  {
    #region Overrides

    /// <summary>
    /// Such objects are not typed in as text, so the cell is never edited in place.
    /// </summary>
    protected override void Edit(CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
    {
      base.Edit(source, rowNum, bounds, true, instantText, cellIsVisible);
    }

    #endregion
  }
}
