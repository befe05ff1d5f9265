using System;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Implemented by chart elements that own an Interactivity object: describes the element
  /// to the device when it is hit.
  /// </summary>
  public interface IInteractivityCallback
  {
    /// <summary>
    /// Fills the description of the element (or of its sub-object nID).
    /// </summary>
    void GetObjectDescription( int nID, ref ObjectDescription objectDescription );
  }
}
