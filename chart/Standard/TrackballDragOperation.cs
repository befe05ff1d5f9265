using System;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Rotates the chart by dragging the mouse.
  /// </summary>
  [Serializable]
  public class TrackballDragOperation : DragOperation
  {
    #region Fields

    /// <summary>Mouse position where the drag began.</summary>
    [NonSerialized]
    private int m_nStartX, m_nStartY;

    /// <summary>Rotation and elevation of the view when the drag began.</summary>
    [NonSerialized]
    private float m_fStartRotation, m_fStartElevation;

    #endregion

    #region Methods

    /// <summary>
    /// Remembers where the drag began and the view at that time.
    /// </summary>
    public override void OnBeginDrag( ref EventDescription eventDescription )
    {
      View view = eventDescription.m_Device.m_pFormControlCallback.GetView() as View;

      if( view == null )
      {
        return;
      }

      System.Windows.Forms.MouseEventArgs args = (System.Windows.Forms.MouseEventArgs) eventDescription.m_EventArgs;
      m_nStartX = args.X;
      m_nStartY = args.Y;
      m_fStartRotation = view.Rotation;
      m_fStartElevation = view.Elevation;
      base.OnBeginDrag( ref eventDescription );
    }

    /// <summary>
    /// Turns the view: half a degree of rotation per pixel across, of elevation per pixel down.
    /// </summary>
    public override void OnDoDrag( ref EventDescription eventDescription )
    {
      IFormControlCallback callback = eventDescription.m_Device.m_pFormControlCallback;
      View view = callback.GetView() as View;

      if( view == null )
      {
        return;
      }

      System.Windows.Forms.MouseEventArgs args = (System.Windows.Forms.MouseEventArgs) eventDescription.m_EventArgs;
      int nDeltaX = args.X - m_nStartX;
      int nDeltaY = args.Y - m_nStartY;

      view.Rotation = m_fStartRotation + nDeltaX * 0.5f;
      view.Elevation = m_fStartElevation + nDeltaY * 0.5f;
      eventDescription.m_Device.Refresh();
      callback.OnViewChange();
    }

    #endregion
  }
}
