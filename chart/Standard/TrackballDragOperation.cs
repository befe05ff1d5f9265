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
      View view = GetView( ref eventDescription );

      if( view == null )
      {
        return;
      }

      m_fStartRotation = view.Rotation;
      m_fStartElevation = view.Elevation;
      base.OnBeginDrag( ref eventDescription );
    }

    /// <summary>
    /// Turns the view: half a degree of rotation per pixel across, of elevation per pixel down.
    /// </summary>
    public override void OnDoDrag( ref EventDescription eventDescription )
    {
      View view = GetView( ref eventDescription );

      if( view == null )
      {
        return;
      }

      System.Drawing.Size distance = GetDragDistance( ref eventDescription );

      view.Rotation = m_fStartRotation + distance.Width * 0.5f;
      view.Elevation = m_fStartElevation + distance.Height * 0.5f;
      eventDescription.m_Device.Refresh();
      eventDescription.m_Device.m_pFormControlCallback.OnViewChange();
    }

    #endregion
  }
}
