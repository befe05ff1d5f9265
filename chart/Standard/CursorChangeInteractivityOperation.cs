using System;
using System.Windows.Forms;

using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Changes the mouse cursor over chart elements.
  /// </summary>
  [Serializable]
  public class CursorChangeInteractivityOperation : InteractivityOperation
  {
    #region Methods

    /// <summary>
    /// As the mouse moves, gives the control the cursor that the series sets for the data point
    /// under the mouse, and the default cursor elsewhere.
    /// </summary>
    public override void OnMouseAction( ref EventDescription eventDescription, ref bool bRelayToParent )
    {
      MouseEventArgs args = eventDescription.m_EventArgs as MouseEventArgs;
      Control control = eventDescription.m_Device.m_pFormControlCallback as Control;

      if( eventDescription.m_nMouseAction != MouseAction.Move || args == null || control == null )
      {
        return;
      }

      EventSinkDescription selected = eventDescription.m_Device.GetSelectedObject( args.X, args.Y );
      SeriesInteractivity seriesInteractivity = selected.ObjectEventSink as SeriesInteractivity;
      Cursor cursor = Cursors.Default;

      if( seriesInteractivity != null && seriesInteractivity.GetChangeCursor( selected.ID ) )
      {
        cursor = seriesInteractivity.GetCursor( selected.ID );
      }

      if( control.Cursor != cursor )
      {
        control.Cursor = cursor;
      }
    }

    #endregion
  }
}
