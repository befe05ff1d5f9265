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
      View view = GetView( ref eventDescription );

      if( view == null )
      {
        return;
      }

      m_fStartZoom = view.Zoom;
      base.OnBeginDrag( ref eventDescription );
    }

    /// <summary>
    /// Zooms the view: each pixel up enlarges it by 1 %, each pixel down shrinks it as much.
    /// </summary>
    public override void OnDoDrag( ref EventDescription eventDescription )
    {
      View view = GetView( ref eventDescription );

      if( view == null )
      {
        return;
      }

      System.Drawing.Size distance = GetDragDistance( ref eventDescription );

      view.Zoom = (float) ( m_fStartZoom * Math.Pow( 1.01, -distance.Height ) );
      eventDescription.m_Device.Refresh();
      eventDescription.m_Device.m_pFormControlCallback.OnViewChange();
    }

    #endregion
  }
}
