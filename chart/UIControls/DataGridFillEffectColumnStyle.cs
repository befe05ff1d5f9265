using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.Chart.UIControls
{
  /// <summary>
  /// Grid column of fill effects; shows each fill effect as text and is not edited in place.
  /// </summary>
  public class DataGridFillEffectColumnStyle : DataGridTextBoxColumn
  {
    #region Constructors

    /// <summary>
    /// Creates the column.
    /// </summary>
    public DataGridFillEffectColumnStyle()
    {
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Fill effects are not typed in as text, so the cell is never edited in place.
    /// </summary>
    protected override void Edit(CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
    {
      base.Edit(source, rowNum, bounds, true, instantText, cellIsVisible);
    }

    #endregion
  }
}
