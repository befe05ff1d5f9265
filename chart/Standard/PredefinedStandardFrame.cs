using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Predefined styles of the standard frame.
  /// </summary>
  public enum PredefinedStandardFrame
  {
    None,
    SingleFixed,
    Sunken,
    Raised,
    SunkenRaised,
    RaisedSunken
  }
}
