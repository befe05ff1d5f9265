using System;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Zooms the chart by dragging the mouse.
  /// </summary>
  [Serializable]
  public class ZoomDragOperation : DragOperation
  {
    #region Fields

    /// <summary>Mouse position where the drag began.</summary>
    [NonSerialized]
    private int m_nStartX, m_nStartY;

    /// <summary>Zoom of the view when the drag began.</summary>
    [NonSerialized]
    private float m_fStartZoom;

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
      m_fStartZoom = view.Zoom;
      base.OnBeginDrag( ref eventDescription );
    }

    /// <summary>
    /// Zooms the view: each pixel up enlarges it by 1 %, each pixel down shrinks it as much.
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

      view.Zoom = (float) ( m_fStartZoom * Math.Pow( 1.01, -nDeltaY ) );
      eventDescription.m_Device.Refresh();
      callback.OnViewChange();
    }

    #endregion
  }
}
