using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Shows the tooltips of chart elements.
  /// </summary>
  [Serializable]
  public class TooltipInteractivityOperation : InteractivityOperation
  {
  }
}
