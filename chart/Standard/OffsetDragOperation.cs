using System;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Moves the chart by dragging the mouse.
  /// </summary>
  [Serializable]
  public class OffsetDragOperation : DragOperation
  {
    #region Fields

    /// <summary>Mouse position where the drag began.</summary>
    [NonSerialized]
    private int m_nStartX, m_nStartY;

    /// <summary>Margins of the view (percent of the control) when the drag began.</summary>
    [NonSerialized]
    private System.Drawing.RectangleF m_StartMargins;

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
      m_StartMargins = view.GetMarginsRect();
      base.OnBeginDrag( ref eventDescription );
    }

    /// <summary>
    /// Moves the view's margins by the distance dragged, so the chart follows the mouse.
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
      System.Drawing.Size size = eventDescription.m_Device.m_RenderSurface.SurfaceDimensions;

      System.Drawing.RectangleF margins = m_StartMargins;
      margins.Offset( nDeltaX * 100.0f / size.Width, nDeltaY * 100.0f / size.Height );
      view.SetMarginsRect( margins );
      eventDescription.m_Device.Refresh();
      callback.OnViewChange();
    }

    #endregion
  }
}
