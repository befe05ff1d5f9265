#region Lib Imports

using System;
using System.ComponentModel;

using Xceed.Utils;

#endregion

namespace Xceed.Chart
{
  /// <summary>
  /// Holds the licence key of the chart library and verifies it when a chart control is created.
  /// </summary>
  public sealed class Licenser
  {
    #region Private Static Fields

    private static string m_sLicenseKey = string.Empty;

    #endregion

    #region Constructors

    private Licenser()
    {
    }

    #endregion

    #region Public Static Properties

    /// <summary>
    /// The licence key. Set it before the first chart control is created.
    /// </summary>
    public static string LicenseKey
    {
      get
      {
        return m_sLicenseKey;
      }
      set
      {
        m_sLicenseKey = value == null ? string.Empty : value;
      }
    }

    #endregion

    #region Internal Static Methods

    /// <summary>
    /// Checks LicenseKey; throws LicenseException when it gives no valid licence.
    /// </summary>
    internal static void VerifyLicense()
    {
      XceedLicense license = ChartLicense.CreateLicense( m_sLicenseKey, typeof( Licenser ) );

      if( license == null )
        throw new LicenseException( typeof( Licenser ), null,
          "The chart library is not licensed: Licenser.LicenseKey holds no valid licence key." );
    }

    /// <summary>
    /// Called by the designer. Design time needs no key (the control skips the check in design
    /// mode), so nothing is changed here and the run-time check stays in force.
    /// </summary>
    internal static void Unlock()
    {
    }

    #endregion
  }
}
