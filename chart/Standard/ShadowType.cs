using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Kind of shadow cast by an element.
  /// </summary>
  public enum ShadowType
  {
    None,
    Solid
  }
}
