using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Chart.UIControls
{
  /// <summary>
  /// Grid column edited with a combo box that lists the given values (enum member names for
  /// enum columns).
  /// </summary>
  public class DataGridComboBoxColumnStyle : DataGridTextBoxColumn
  {
    #region Members

    ArrayList m_arrValues;
    bool m_bLimitToList;
    ComboBox m_ComboBox;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates the column with the values offered by its combo box; bLimitToList allows only
    /// those values.
    /// </summary>
    public DataGridComboBoxColumnStyle(ArrayList values, bool bLimitToList)
    {
      m_arrValues = values;
      m_bLimitToList = bLimitToList;
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Shows the combo box over the edited cell.
    /// </summary>
    protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
    {
      if (readOnly || ReadOnly || !cellIsVisible || DataGridTableStyle == null || DataGridTableStyle.DataGrid == null)
      {
        base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
        return;
      }
      if (m_ComboBox == null)
      {
        m_ComboBox = new ComboBox();
        m_ComboBox.DropDownStyle = m_bLimitToList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        m_ComboBox.Items.AddRange(m_arrValues.ToArray());
        m_ComboBox.SelectionChangeCommitted += new EventHandler(OnComboChanged);
        DataGridTableStyle.DataGrid.Controls.Add(m_ComboBox);
      }
      object value = GetColumnValueAtRow(source, rowNum);
      m_ComboBox.SelectedIndex = value == null ? -1 : m_ComboBox.FindStringExact(value.ToString());
      m_ComboBox.Bounds = bounds;
      m_ComboBox.Visible = true;
      m_ComboBox.Focus();
    }

    /// <summary>
    /// Writes the chosen combo value into the row and hides the combo box.
    /// </summary>
    protected override bool Commit(CurrencyManager dataSource, int rowNum)
    {
      if (m_ComboBox == null || !m_ComboBox.Visible)
      {
        return base.Commit(dataSource, rowNum);
      }
      m_ComboBox.Visible = false;
      object value = m_ComboBox.Text;
      if (PropertyDescriptor != null && PropertyDescriptor.PropertyType.IsEnum)
      {
        try
        {
          value = Enum.Parse(PropertyDescriptor.PropertyType, m_ComboBox.Text);
        }
        catch (ArgumentException)
        {
          return false;
        }
      }
      SetColumnValueAtRow(dataSource, rowNum, value);
      return true;
    }

    /// <summary>
    /// Hides the combo box without saving.
    /// </summary>
    protected override void Abort(int rowNum)
    {
      if (m_ComboBox != null)
      {
        m_ComboBox.Visible = false;
      }
      base.Abort(rowNum);
    }

    #endregion

    #region Implementation

    void OnComboChanged(object sender, EventArgs e)
    {
      ColumnStartedEditing(m_ComboBox);
    }

    #endregion
  }
}
