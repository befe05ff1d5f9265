using System;
using System.Globalization;
using System.Runtime.Serialization;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Turns numeric values into text (number, currency, percentage, date or custom format).
  /// Dates are stored as OLE automation dates.
  /// </summary>
  [Serializable]
  public class ValueFormatting : ICloneable
  {
    #region Fields

    internal ValueFormat m_Format = ValueFormat.General;
    internal string m_sCustomFormat = "";
    /// <summary>Saved by name: a deserialized CultureInfo cannot format under Mono.</summary>
    [NonSerialized]
    internal CultureInfo m_CultureInfo = CultureInfo.CurrentCulture;
    private string m_sCultureName;

    #endregion

    #region Properties

    /// <summary>
    /// The format applied to values.
    /// </summary>
    public ValueFormat Format
    {
      get { return m_Format; }
      set { m_Format = value; }
    }

    /// <summary>
    /// .NET format string used by the Custom and Date formats.
    /// </summary>
    public string CustomFormat
    {
      get { return m_sCustomFormat; }
      set { m_sCustomFormat = value; }
    }

    /// <summary>
    /// Culture used to format values.
    /// </summary>
    public CultureInfo CultureInfo
    {
      get { return m_CultureInfo; }
      set { m_CultureInfo = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Formats a value.
    /// </summary>
    public string FormatValue( double dValue )
    {
      switch( m_Format )
      {
        case ValueFormat.Decimal:
          return dValue.ToString( "N", m_CultureInfo );
        case ValueFormat.Currency:
          return dValue.ToString( "C", m_CultureInfo );
        case ValueFormat.Scientific:
          return dValue.ToString( "E", m_CultureInfo );
        case ValueFormat.Percent:
          return dValue.ToString( "P", m_CultureInfo );
        case ValueFormat.Custom:
          return dValue.ToString( m_sCustomFormat, m_CultureInfo );
        case ValueFormat.Date:
          return FormatDate( dValue, m_sCustomFormat );
        case ValueFormat.ShortDate:
          return FormatDate( dValue, "d" );
        case ValueFormat.LongDate:
          return FormatDate( dValue, "D" );
        case ValueFormat.ShortTime:
          return FormatDate( dValue, "t" );
        case ValueFormat.LongTime:
          return FormatDate( dValue, "T" );
        default:
          return dValue.ToString( m_CultureInfo );
      }
    }

    private string FormatDate( double dValue, string sFormat )
    {
      if( dValue < -657434.0 || dValue > 2958465.99999999 )
        return dValue.ToString( m_CultureInfo );

      return DateTime.FromOADate( dValue ).ToString( sFormat, m_CultureInfo );
    }

    [OnSerializing]
    private void OnSerializing( StreamingContext context )
    {
      m_sCultureName = m_CultureInfo.Name;
    }

    [OnDeserialized]
    private void OnDeserialized( StreamingContext context )
    {
      m_CultureInfo = CultureInfo.GetCultureInfo( m_sCultureName );
    }

    /// <summary>
    /// Returns a copy of the formatting.
    /// </summary>
    public object Clone()
    {
      return MemberwiseClone();
    }

    #endregion
  }
}
