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
      View view = GetView( ref eventDescription );

      if( view == null )
      {
        return;
      }

      m_StartMargins = view.GetMarginsRect();
      base.OnBeginDrag( ref eventDescription );
    }

    /// <summary>
    /// Moves the view's margins by the distance dragged, so the chart follows the mouse.
    /// </summary>
    public override void OnDoDrag( ref EventDescription eventDescription )
    {
      View view = GetView( ref eventDescription );

      if( view == null )
      {
        return;
      }

      System.Drawing.Size distance = GetDragDistance( ref eventDescription );
      System.Drawing.Size size = eventDescription.m_Device.m_RenderSurface.SurfaceDimensions;

      System.Drawing.RectangleF margins = m_StartMargins;
      margins.Offset( distance.Width * 100.0f / size.Width, distance.Height * 100.0f / size.Height );
      view.SetMarginsRect( margins );
      eventDescription.m_Device.Refresh();
      eventDescription.m_Device.m_pFormControlCallback.OnViewChange();
    }

    #endregion
  }
}
