using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// What a device found under a point: the event sink of the object drawn there and the id the
  /// object passed with it. ObjectEventSink is null when nothing was hit.
  /// </summary>
  public struct EventSinkDescription
  {
    #region Members

    IObjectEventSink m_ObjectEventSink;
    int m_nID;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a description of the given sink and id.
    /// </summary>
    public EventSinkDescription(IObjectEventSink objectEventSink, int nID)
    {
      m_ObjectEventSink = objectEventSink;
      m_nID = nID;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Id that the object registered with its event sink.
    /// </summary>
    public int ID
    {
      get
      {
        return m_nID;
      }
    }

    /// <summary>
    /// Event sink of the object hit, or null.
    /// </summary>
    public IObjectEventSink ObjectEventSink
    {
      get
      {
        return m_ObjectEventSink;
      }
    }

    #endregion
  }
}
