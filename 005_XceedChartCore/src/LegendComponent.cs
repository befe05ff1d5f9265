using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;
using System.ComponentModel;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;
using System;
using System.Drawing;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// The base class for all legend object defining contents of legends.
  /// </summary>
  [System.Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class LegendComponent : System.ICloneable, IRebindable
	{
    #region Fields

    /// <summary>
    /// Specifies the legend rectangle of the legend item inside the legend.
    /// </summary>
    [NonSerialized()]
    protected Rectangle m_rcItem = new Rectangle( 0, 0, 0, 0 );

    /// <summary>
    /// Specifies the parent object of the legend item.
    /// </summary>
    [NonSerialized()]
    protected IRebindableParent m_Parent;

    #endregion Fields
    #region Instance Methods

    /// <summary>
    /// Clears the object parent pointers.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ClearBackpointers(  )
		{
			m_Parent = null;
      // The parent is cleared here, and the replicator clears the back pointers of contained
      // objects.
      new Xceed.Chart.Utilities.ReflectorReplicator().ClearBackpointers( this );
		}

    /// <summary>
    /// Creates and returns a clone copy of the legend component.
    /// </summary>
    /// <returns>
    /// A clone of the legend component.
    /// </returns>
    public virtual object Clone(  )
		{
      Xceed.Chart.Utilities.ReflectorReplicator replicator = new Xceed.Chart.Utilities.ReflectorReplicator();
			// The clone is made by reflection-based replication. Fields marked NonSerialized, such
			// as the rectangle and the parent, need CreateNonSerializedObjects and
			// UpdateBackpointers after cloning.
			return replicator.Replicate( this );
		}

    /// <summary>
    /// Called after the Clone() method to allocate all non serializable
    /// objects in the object and the object contains.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void CreateNonSerializedObjects(  )
		{
			new Xceed.Chart.Utilities.ReflectorReplicator().CreateNonSerializedObjects( this );
		}

    /// <summary>
    /// Retrieves the parent object of the object.
    /// </summary>
    /// <returns>
    /// The parent object.
    /// </returns>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual IRebindableParent GetParent()
    {
      return m_Parent;
    }

    /// <summary>
    /// Called to measure the legend item and compute its rectangle in relation
    /// with the other legend items and other elements of the legend.
    /// </summary>
    /// <param name="device">
    /// The device to use for measuring.
    /// </param>
		internal virtual void MeasureItem( GraphicsDeviceBase device )
		{
      m_rcItem = new Rectangle( 0, 0, 0, 0 );
		}

    /// <summary>
    /// Called to offset the legend item position inside the legend.
    /// </summary>
    /// <param name="szOffset">
    /// The offset.
    /// </param>
    internal virtual void Offset( Size szOffset )
		{
			// Rectangle is a value type, so it is rebuilt rather than changed in place. Only the
			// position changes, and the size is kept.
			m_rcItem = new Rectangle( m_rcItem.Left + szOffset.Width, m_rcItem.Top + szOffset.Height, m_rcItem.Width, m_rcItem.Height );
		}

    /// <summary>
    /// Called to render the legend item using OpenGL.
    /// </summary>
    /// <param name="device">
    /// The OpenGL device used for rendering.
    /// </param>
    /// <param name="legend">
    /// The legend object.
    /// </param>
    internal virtual void Render( GLDevice device, Legend legend )
		{
		}

    /// <summary>
    /// Called to render the legend item using GDI+.
    /// </summary>
    /// <param name="device">
    /// The GDI+ device used for rendering.
    /// </param>
    /// <param name="legend">
    /// The legend object.
    /// </param>
    internal virtual void Render2D( GraphicsDeviceGDI device, Legend legend )
		{
		}

    /// <summary>
    /// Called to re-scale the legend object properties to adapt to the device scale transform.
    /// </summary>
    /// <param name="device">
    /// The device whose scale transform is applied.
    /// </param>
    internal virtual void Scale2DObjectProperties( GraphicsDeviceBase device )
		{
		}

    /// <summary>
    /// Initializes the backpointer pointing to the containing object
    /// for the object.
    /// </summary>
    /// <param name="parent">
    /// The parent object.
    /// </param>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void SetParent( IRebindableParent parent )
    {
      m_Parent = parent;
    }

    /// <summary>
    /// Called to set a new width for the legend item, called when the legend stretches
    /// on horizontally to fill the complete chart window.
    /// </summary>
		internal virtual void SetWidth( int nNewWidth )
		{
      // Only the width changes. The position and height set by measuring are kept.
      m_rcItem = new Rectangle( m_rcItem.Left, m_rcItem.Top, nNewWidth, m_rcItem.Height );
		}

    /// <summary>
    /// Updates the parent pointers for the object and objects it contains.
    /// </summary>
    /// <param name="parent">
    /// The parent.
    /// </param>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void UpdateBackpointers( IRebindableParent parent )
    {
      m_Parent = parent;
      new Xceed.Chart.Utilities.ReflectorReplicator().UpdateBackpointers( this, m_Parent );
    }

    #endregion Instance Methods

    #region Instance Properties

    /// <summary>
    /// Specifies the legend rectangle of the legend item inside the legend.
    /// </summary>
    internal Rectangle ItemRectangle
    {
      get { return m_rcItem; }
      set { m_rcItem = value; }
    }

    #endregion Instance Properties
  }
}
