/*
 * Defines the chart product's license type, which hands a key and licenser type to the
 * XceedLicense base, lists chart versions 4.0 and 3.0 as allowed, and names Licenser as the
 * licensee type. The static factory returns null without calling the constructor.
 */
#region Lib Imports

using System;
using Xceed.Utils;
using Xceed.Utils.Licensing;

#endregion

namespace Xceed.Chart
{
  internal class ChartLicense : XceedLicense
  {
    #region Public Static Methods

    public static XceedLicense CreateLicense(string licenseKey, Type licenserType)
    {
      return null;
    }

    #endregion Public Static Methods

    #region Constructors

    /// <summary>
    /// Private, so instances can only be created from inside this class.
    /// </summary>
    private ChartLicense(string licenseKey, Type licenserType)
            : base(licenseKey, licenserType)
    {
    }

    #endregion Constructors

    #region AllowedVersions Property

    protected override XceedLicense.ProductVersion[] AllowedVersions
    {
      get
      {
        // A new array is built on every get.
        return new XceedLicense.ProductVersion[]{
          new XceedLicense.ProductVersion(LicenseProduct.XceedChartNET, (byte)4, (byte)0),
          new XceedLicense.ProductVersion(LicenseProduct.XceedChartNET, (byte)3, (byte)0)
          };
      }
    }

    #endregion

    #region LicenseeType Property

    protected override Type LicenseeType
    {
      get
      {
        return typeof(Licenser);
      }
    }

    #endregion
  }
}
