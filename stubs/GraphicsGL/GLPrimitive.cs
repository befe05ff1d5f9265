// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Base of the primitives of the GL device. Rendering records the primitive on its device.
  /// </summary>
  public abstract class GLPrimitive
  {
    #region Fields

    internal GLDevice m_Device;
    internal string m_sKind;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a primitive of the given kind owned by a device.
    /// </summary>
    protected GLPrimitive(GLDevice device, string sKind)
    {
      m_Device = device;
      m_sKind = sKind;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Fills the primitive with the active fill effect.
    /// </summary>
    public virtual void Render()
    {
      m_Device.Record(m_sKind, false, GetVertices());
    }

    /// <summary>
    /// Outlines the primitive with the active line properties.
    /// </summary>
    public virtual void RenderBorder()
    {
      m_Device.Record(m_sKind, true, GetVertices());
    }

    /// <summary>
    /// Vertices that describe the primitive.
    /// </summary>
    protected abstract Vector[] GetVertices();

    #endregion
  }
}
