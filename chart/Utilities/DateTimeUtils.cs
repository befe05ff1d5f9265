using System;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// Month arithmetic on a date held in m_dt.
  /// </summary>
  public class DateTimeUtils
  {
    #region Fields

    /// <summary>The date worked on.</summary>
    public DateTime m_dt;

    #endregion

    #region Constructors

    /// <summary>Creates the helper with the minimum date.</summary>
    public DateTimeUtils()
    {
    }

    #endregion

    #region Methods

    /// <summary>Returns the number of the last day of the month of m_dt.</summary>
    public int GetLastDayOfCurrentMonth()
    {
      return DateTime.DaysInMonth( m_dt.Year, m_dt.Month );
    }

    /// <summary>True when m_dt is the last day of its month.</summary>
    public bool IsLastDayOfMonth()
    {
      return m_dt.Day == GetLastDayOfCurrentMonth();
    }

    #endregion
  }
}
