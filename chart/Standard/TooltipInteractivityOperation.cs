using System;
using System.Windows.Forms;

using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Shows the tooltips of chart elements.
  /// </summary>
  [Serializable]
  public class TooltipInteractivityOperation : InteractivityOperation
  {
    #region Fields

    /// <summary>The tooltip shown on the control; made at the first mouse move.</summary>
    [NonSerialized]
    internal ToolTip m_ToolTip;

    #endregion

    #region Methods

    /// <summary>
    /// As the mouse moves, gives the control the tooltip of the element under the mouse: the
    /// data point's tooltip of a series, the Interactivity tooltip of other elements, or none.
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
      Interactivity interactivity = selected.ObjectEventSink as Interactivity;
      SeriesInteractivity seriesInteractivity = selected.ObjectEventSink as SeriesInteractivity;
      string sTooltip = "";

      if( interactivity != null )
      {
        sTooltip = interactivity.Tooltip;
      }
      else if( seriesInteractivity != null )
      {
        sTooltip = seriesInteractivity.GetTooltipText( selected.ID );
      }

      if( m_ToolTip == null )
      {
        m_ToolTip = new ToolTip();
      }

      if( m_ToolTip.GetToolTip( control ) != sTooltip )
      {
        m_ToolTip.SetToolTip( control, sTooltip );
      }
    }

    #endregion
  }
}
