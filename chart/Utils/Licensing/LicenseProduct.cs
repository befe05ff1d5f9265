using System;

namespace Xceed.Utils.Licensing
{
  /// <summary>
  /// Products a licence key can be issued for.
  /// </summary>
  public enum LicenseProduct
  {
    /// <summary>The chart library.</summary>
    XceedChartNET
  }
}
