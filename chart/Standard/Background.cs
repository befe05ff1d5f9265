using System;

using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Background of the chart control: its fill and the frame drawn around it.
  /// </summary>
  [Serializable]
  public class Background : ICloneable
  {
    #region Fields

    internal FillEffect m_FillEffect = new FillEffect();
    internal FrameType m_FrameType = FrameType.None;
    internal StandardFrame m_StandardFrame = new StandardFrame();
    internal ImageFrame m_ImageFrame = new ImageFrame();

    [NonSerialized]
    internal ChartControlBase m_ChartControl;

    #endregion

    #region Properties

    /// <summary>
    /// Fill of the background.
    /// </summary>
    public FillEffect FillEffect
    {
      get { return m_FillEffect; }
    }

    /// <summary>
    /// Which frame is drawn around the background.
    /// </summary>
    public FrameType FrameType
    {
      get { return m_FrameType; }
      set { m_FrameType = value; }
    }

    /// <summary>
    /// Settings of the standard (bevelled border) frame.
    /// </summary>
    public StandardFrame StandardFrame
    {
      get { return m_StandardFrame; }
    }

    /// <summary>
    /// Settings of the image frame.
    /// </summary>
    public ImageFrame ImageFrame
    {
      get { return m_ImageFrame; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Stores the control that owns the background.
    /// </summary>
    public void UpdateBackpointers( ChartControlBase chartControl )
    {
      m_ChartControl = chartControl;
    }

    /// <summary>
    /// Draws the background and the parts of the frame behind the chart.
    /// </summary>
    public void Render( GraphicsDeviceBase device )
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Draws the parts of the frame in front of the chart.
    /// </summary>
    public void RenderFrameForeground( GraphicsDeviceBase device )
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Returns a deep copy of the background.
    /// </summary>
    public object Clone()
    {
      Background clone = (Background)MemberwiseClone();

      clone.m_FillEffect = (FillEffect)m_FillEffect.Clone();
      clone.m_StandardFrame = (StandardFrame)m_StandardFrame.Clone();
      clone.m_ImageFrame = (ImageFrame)m_ImageFrame.Clone();

      return clone;
    }

    #endregion
  }
}
