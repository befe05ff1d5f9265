using System;
using System.Windows.Forms;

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

    /// <summary>
    /// Handles a mouse action on the device. Setting bRelayToParent to false keeps the action from
    /// the operations after this one; the base operation does nothing.
    /// </summary>
    public virtual void OnMouseAction( ref EventDescription eventDescription, ref bool bRelayToParent )
    {
    }

    /// <summary>
    /// Handles a dialog key; returns true when the key was used. The base operation uses none.
    /// </summary>
    public virtual bool ProcessDialogKey( Keys keys )
    {
      return false;
    }

    #endregion
  }
}
