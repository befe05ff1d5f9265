using System;
using System.Windows.Forms;
using Xceed.Chart.Standard;
using View = Xceed.Chart.Standard.View;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Base of the interactivity operations that follow a mouse drag: a button press begins the drag,
  /// moves continue it and the release ends it.
  /// </summary>
  [Serializable]
  public abstract class DragOperation : InteractivityOperation
  {
    #region Fields

    /// <summary>True while a drag is in progress.</summary>
    [NonSerialized]
    protected bool m_bProcessing;

    /// <summary>The mouse button that starts the drag.</summary>
    protected MouseButtons m_nMouseDragButton = MouseButtons.Left;

    /// <summary>The device of the current drag.</summary>
    [NonSerialized]
    private GraphicsDeviceBase m_DragDevice;

    /// <summary>Mouse position where the drag began.</summary>
    [NonSerialized]
    private int m_nStartX, m_nStartY;

    #endregion

    #region Methods

    /// <summary>
    /// Returns the device of the current drag, or null when none is in progress.
    /// </summary>
    protected GraphicsDeviceBase GetDevice()
    {
      return m_DragDevice;
    }

    /// <summary>
    /// Returns the view of the chart on the event's device, or null when it has none.
    /// </summary>
    protected static View GetView( ref EventDescription eventDescription )
    {
      return eventDescription.m_Device.m_pFormControlCallback.GetView() as View;
    }

    /// <summary>
    /// Returns how far the mouse has moved since the drag began.
    /// </summary>
    protected System.Drawing.Size GetDragDistance( ref EventDescription eventDescription )
    {
      MouseEventArgs args = (MouseEventArgs) eventDescription.m_EventArgs;
      return new System.Drawing.Size( args.X - m_nStartX, args.Y - m_nStartY );
    }

    /// <summary>
    /// Cancels the drag in progress.
    /// </summary>
    public virtual void CancelOperation()
    {
      m_bProcessing = false;
      m_DragDevice = null;
    }

    /// <summary>
    /// Called when the drag begins; remembers where.
    /// </summary>
    public virtual void OnBeginDrag( ref EventDescription eventDescription )
    {
      MouseEventArgs args = (MouseEventArgs) eventDescription.m_EventArgs;
      m_bProcessing = true;
      m_DragDevice = eventDescription.m_Device;
      m_nStartX = args.X;
      m_nStartY = args.Y;
    }

    /// <summary>
    /// Called for each mouse move during the drag.
    /// </summary>
    public virtual void OnDoDrag( ref EventDescription eventDescription )
    {
    }

    /// <summary>
    /// Called when the drag ends.
    /// </summary>
    public virtual void OnEndDrag( ref EventDescription eventDescription )
    {
      m_bProcessing = false;
      m_DragDevice = null;
    }

    /// <summary>
    /// Dispatches a mouse action to the drag handlers: a press of the drag button (or a move with
    /// it held) begins the drag, moves continue it and the release ends it at the release point.
    /// While a drag is in progress the action is not relayed to the next operation.
    /// </summary>
    public override void OnMouseAction( ref EventDescription eventDescription, ref bool bRelayToParent )
    {
      MouseEventArgs args = eventDescription.m_EventArgs as MouseEventArgs;

      if( args == null )
      {
        return;
      }

      bool bDragButton = ( args.Button & m_nMouseDragButton ) != 0;

      switch( eventDescription.m_nMouseAction )
      {
        case MouseAction.ButtonDown:
          if( bDragButton && !m_bProcessing )
          {
            OnBeginDrag( ref eventDescription );
          }
          break;

        case MouseAction.Move:
          if( m_bProcessing )
          {
            OnDoDrag( ref eventDescription );
          }
          else if( bDragButton )
          {
            OnBeginDrag( ref eventDescription );
          }
          break;

        case MouseAction.ButtonUp:
          if( bDragButton && m_bProcessing )
          {
            OnDoDrag( ref eventDescription );
            OnEndDrag( ref eventDescription );
            bRelayToParent = false;
          }
          break;
      }

      if( m_bProcessing )
      {
        bRelayToParent = false;
      }
    }

    /// <summary>
    /// Escape cancels the drag in progress.
    /// </summary>
    public override bool ProcessDialogKey( Keys keys )
    {
      if( keys != Keys.Escape || !m_bProcessing )
      {
        return false;
      }

      CancelOperation();
      return true;
    }

    #endregion
  }
}
