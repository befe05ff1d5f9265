using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Changes the mouse cursor over chart elements.
  /// </summary>
  [Serializable]
  public class CursorChangeInteractivityOperation : InteractivityOperation
  {
  }
}
