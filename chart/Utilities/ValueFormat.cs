using System;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// Format used to turn a value into text.
  /// </summary>
  public enum ValueFormat
  {
    /// <summary>General number format.</summary>
    General,
    /// <summary>Decimal number.</summary>
    Decimal,
    /// <summary>Scientific (exponent) notation.</summary>
    Scientific,
    /// <summary>Currency of the formatting culture.</summary>
    Currency,
    /// <summary>Percent: the value multiplied by 100 with a percent sign.</summary>
    Percent,
    /// <summary>Same as Percent (the name the wizard uses).</summary>
    Percentage = Percent,
    /// <summary>Date from the custom format string.</summary>
    Date,
    /// <summary>Short date.</summary>
    ShortDate,
    /// <summary>Long date.</summary>
    LongDate,
    /// <summary>Short time.</summary>
    ShortTime,
    /// <summary>Long time.</summary>
    LongTime,
    /// <summary>The custom format string.</summary>
    Custom
  }
}
