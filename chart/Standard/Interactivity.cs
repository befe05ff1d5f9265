using System;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Interactivity settings of a chart element (its tooltip).
  /// </summary>
  [Serializable]
  public class Interactivity : ICloneable, IObjectEventSink
  {
    #region Fields

    internal string m_sTooltip = "";

    [NonSerialized]
    internal IInteractivityCallback m_Callback;

    #endregion

    #region Properties

    /// <summary>
    /// Tooltip shown over the element.
    /// </summary>
    public string Tooltip
    {
      get { return m_sTooltip; }
      set { m_sTooltip = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Stores the element that owns these settings.
    /// </summary>
    public void UpdateBackpointers( IInteractivityCallback callback )
    {
      m_Callback = callback;
    }

    /// <summary>
    /// Describes the owning element to the device; nothing is filled in while no owner is set.
    /// </summary>
    public void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
    {
      if( m_Callback != null )
        m_Callback.GetObjectDescription( nID, ref objectDescription );
    }

    /// <summary>
    /// Returns a copy of the settings.
    /// </summary>
    public object Clone()
    {
      return MemberwiseClone();
    }

    #endregion
  }
}
