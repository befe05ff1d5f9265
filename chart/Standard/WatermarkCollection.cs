using System;

using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// The watermarks of a chart control.
  /// </summary>
  [Serializable]
  public class WatermarkCollection : TypedArrayList
  {
    #region Fields

    [NonSerialized]
    internal ChartControlBase m_ChartControl;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates an empty collection.
    /// </summary>
    public WatermarkCollection() : base( typeof( Watermark ) )
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Recreates the objects that are not saved with the watermarks (none at present).
    /// </summary>
    public void CreateNonSerializedObjects()
    {
    }

    /// <summary>
    /// Stores the control that owns the watermarks.
    /// </summary>
    public void UpdateBackpointers( ChartControlBase chartControl )
    {
      m_ChartControl = chartControl;
    }

    /// <summary>
    /// Draws the watermarks of one layer: those behind the charts (bAboveChart false) or
    /// those in front of them (bAboveChart true).
    /// </summary>
    public void Render( GraphicsDeviceBase device, bool bAboveChart )
    {
      foreach( Watermark watermark in this )
      {
        if( watermark.m_bAlwaysOnTop == bAboveChart )
          watermark.Render( device );
      }
    }

    #endregion
  }
}
