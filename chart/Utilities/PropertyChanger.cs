using System;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// Helper for changing properties of chart objects from the editors (only imported so far).
  /// </summary>
  public class PropertyChanger
  {
  }
}
