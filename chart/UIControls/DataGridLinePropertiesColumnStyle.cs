using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.Chart.UIControls
{
  /// <summary>
  /// Grid column of line properties; shows each line as text and is not edited in place.
  /// </summary>
  public class DataGridLinePropertiesColumnStyle : DataGridTextBoxColumn
  {
    #region Constructors

    /// <summary>
    /// Creates the column.
    /// </summary>
    public DataGridLinePropertiesColumnStyle()
    {
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Line properties are not typed in as text, so the cell is never edited in place.
    /// </summary>
    protected override void Edit(CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
    {
      base.Edit(source, rowNum, bounds, true, instantText, cellIsVisible);
    }

    #endregion
  }
}
