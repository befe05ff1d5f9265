using System;
using System.Drawing;
using System.Globalization;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// Small maths and conversion helpers used across the chart.
  /// </summary>
  public sealed class CommonFunctions
  {
    #region Constructors

    private CommonFunctions()
    {
    }

    #endregion

    #region Clamping

    /// <summary>Limits dValue to the range [dMin, dMax].</summary>
    public static void ClampValueDouble( double dMin, double dMax, ref double dValue )
    {
      if( dValue < dMin )
        dValue = dMin;
      if( dValue > dMax )
        dValue = dMax;
    }

    /// <summary>Limits fValue to the range [fMin, fMax].</summary>
    public static void ClampValueFloat( float fMin, float fMax, ref float fValue )
    {
      if( fValue < fMin )
        fValue = fMin;
      if( fValue > fMax )
        fValue = fMax;
    }

    /// <summary>Limits nValue to the range [nMin, nMax].</summary>
    public static void ClampValueInt( int nMin, int nMax, ref int nValue )
    {
      if( nValue < nMin )
        nValue = nMin;
      if( nValue > nMax )
        nValue = nMax;
    }

    #endregion

    #region Angles

    /// <summary>Converts degrees to radians.</summary>
    public static float Degree2Rad( float fDegrees )
    {
      return (float)( fDegrees * Math.PI / 180.0 );
    }

    /// <summary>Converts radians to whole degrees (rounded to the nearest degree).</summary>
    public static int Rad2Degree( float fRadians )
    {
      return (int)Math.Round( fRadians * 180.0 / Math.PI );
    }

    #endregion

    #region Numbers

    /// <summary>Logarithm of dValue in the base dBase.</summary>
    public static double Logarithm( double dBase, double dValue )
    {
      return Math.Log( dValue ) / Math.Log( dBase );
    }

    /// <summary>Rounds to the nearest whole number, halves away from zero.</summary>
    public static float Round( float fValue )
    {
      return (float)Math.Round( fValue, MidpointRounding.AwayFromZero );
    }

    /// <summary>Converts a boxed number (or a numeric string) to double; null gives 0.</summary>
    public static double ToDouble( object value )
    {
      return Convert.ToDouble( value, CultureInfo.CurrentCulture );
    }

    #endregion

    #region Colors

    /// <summary>
    /// Reads a colour from a known colour name ("Red") or an HTML hex value ("#FF0000" or
    /// "#80FF0000" with alpha). Returns Color.Empty when the text names no colour.
    /// </summary>
    public static Color ColorFromString( string sColor )
    {
      if( sColor == null )
        return Color.Empty;

      string sText = sColor.Trim();

      if( sText.StartsWith( "#" ) )
      {
        int nArgb;
        string sHex = sText.Substring( 1 );
        if( ( sHex.Length != 6 && sHex.Length != 8 ) ||
          !int.TryParse( sHex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out nArgb ) )
          return Color.Empty;

        if( sHex.Length == 6 )
          nArgb |= unchecked( (int)0xFF000000 );

        return Color.FromArgb( nArgb );
      }

      Color color = Color.FromName( sText );
      return color.IsKnownColor ? color : Color.Empty;
    }

    #endregion
  }
}
