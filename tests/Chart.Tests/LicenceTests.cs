/*
 * Tests the chart control's licence checks: its public constructor must throw LicenseException
 * with no key, with a key set, and after a designer is created. A second test reads the chart
 * licence's non-public members through reflection and checks its allowed versions, product and
 * licensee type.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Xceed.Chart;
using Xceed.Utils;
using Xceed.Utils.Licensing;
using Xunit;

namespace Chart.Tests
{
  public class LicenceTests
  {
    [Fact]
    public void PublicConstructorRefusesWithoutKeyWithAKeyAndAfterDesignerUnlock()
    {
      Assert.Throws<LicenseException>( () => new ChartControl() );

      Licenser.LicenseKey = "CHT40-ABCDE-FGHIJ-KLMNO";
      try
      {
        Assert.Throws<LicenseException>( () => new ChartControl() );
      }
      finally
      {
        // Clearing the key in finally keeps the later steps, and other tests, from running with a
        // key still set.
        Licenser.LicenseKey = null;
      }

      new ChartControlDesigner();
      Assert.Throws<LicenseException>( () => new ChartControl() );
    }

    [Fact]
    public void ChartLicenceAcceptsVersions4And3OfTheChartProductForLicenser()
    {
      BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
      XceedLicense license = (XceedLicense)typeof( ChartLicense ).GetConstructor( flags, null,
        new Type[] { typeof( string ), typeof( Type ) }, null ).Invoke( new object[] { "", typeof( Licenser ) } );

      XceedLicense.ProductVersion[] versions = (XceedLicense.ProductVersion[])typeof( ChartLicense )
        .GetProperty( "AllowedVersions", flags ).GetValue( license );
      // Each version is formatted as product, major and minor, and the order must match.
      Assert.Equal( new[] { "XceedChartNET 4.0", "XceedChartNET 3.0" },
        Array.ConvertAll( versions, v => v.Product + " " + v.Major + "." + v.Minor ) );
      Assert.Equal( LicenseProduct.XceedChartNET, license.LicenseProduct );
      Assert.Equal( typeof( Licenser ), typeof( ChartLicense ).GetProperty( "LicenseeType", flags ).GetValue( license ) );
    }
  }
}
