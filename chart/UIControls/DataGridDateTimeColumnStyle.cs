using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Xceed.Chart.UIControls
{
  /// <summary>
  /// Grid column that shows and edits values stored as OLE automation dates (doubles) as dates
  /// and times.
  /// </summary>
  public class DataGridDateTimeColumnStyle : DataGridTextBoxColumn
  {
    #region Constructors

    /// <summary>
    /// Creates the column with the format string of its display format and the culture that
    /// formats and parses the dates.
    /// </summary>
    public DataGridDateTimeColumnStyle(DataGridDateTimeFormat dateTimeFormat, string sFormat, CultureInfo cultureInfo)
    {
      Format = sFormat;
      FormatInfo = cultureInfo;
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Returns the stored number as a DateTime, so the column format applies.
    /// </summary>
    protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
    {
      object value = base.GetColumnValueAtRow(source, rowNum);
      if (value is double)
      {
        try
        {
          return DateTime.FromOADate((double)value);
        }
        catch (ArgumentException)
        {
        }
      }
      return value;
    }

    /// <summary>
    /// Stores an edited date back as a number.
    /// </summary>
    protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
    {
      if (value is string)
      {
        DateTime dt;
        IFormatProvider provider = FormatInfo != null ? FormatInfo : CultureInfo.CurrentCulture;
        if (DateTime.TryParse((string)value, provider, DateTimeStyles.None, out dt))
        {
          value = dt;
        }
      }
      if (value is DateTime)
      {
        value = ((DateTime)value).ToOADate();
      }
      base.SetColumnValueAtRow(source, rowNum, value);
    }

    #endregion
  }
}
