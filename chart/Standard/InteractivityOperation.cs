using System;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Base of the operations that react to the mouse and keyboard on a chart control.
  /// </summary>
  [Serializable]
  public class InteractivityOperation
  {
    #region Methods

    /// <summary>
    /// Draws what the operation shows over the chart; the base operation draws nothing.
    /// </summary>
    public virtual void Render( GraphicsDeviceBase device )
    {
    }

    #endregion
  }
}
