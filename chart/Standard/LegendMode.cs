using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// How a legend obtains its content.
  /// </summary>
  public enum LegendMode
  {
    Automatic,
    Normal = Automatic,
    Manual,
    Disabled,
    None = Disabled
  }
}
