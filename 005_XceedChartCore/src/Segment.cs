using System;
using System.ComponentModel;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// The piece of a series drawn between two neighbouring data points; it takes its fill effect
  /// and line properties from them.
  /// </summary>
  [EditorBrowsable( EditorBrowsableState.Never )]
  internal class Segment : IRebindable
  {
    #region Fields

    internal FillEffect m_FillEffect;
    internal LineProperties m_LineProps;

    protected IRebindableParent m_Parent;
    protected Series m_Series;

    #endregion

    #region Public Methods

    /// <summary>
    /// True when the segment has a fill the scene can draw or a visible line.
    /// </summary>
    public virtual bool CanRender( SceneGL scene, RenderPass rp )
    {
      return ( m_LineProps != null && m_LineProps.CanRender() ) ||
        ( m_FillEffect != null && scene.CanRenderFE( m_FillEffect ) );
    }

    /// <summary>
    /// The segment takes the appearance of its first point. When either end is empty and the
    /// series draws empty points differently, it takes the empty points' appearance.
    /// </summary>
    public virtual void DetermineAppearance( DataPoint cur, DataPoint next )
    {
      if( ( cur.m_bIsEmptyDP || next.m_bIsEmptyDP ) &&
        m_Series.EmptyDataPointsAppearance.Mode == EmptyDataPointsAppearanceMode.DifferentAppearance )
      {
        m_FillEffect = m_Series.EmptyDataPointsAppearance.m_FillEffect;
        m_LineProps = m_Series.EmptyDataPointsAppearance.m_LineProps;
        return;
      }

      m_FillEffect = cur.m_FillEffect;
      m_LineProps = cur.m_LineProps;
    }

    #endregion

    #region IRebindable

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void ClearBackpointers()
    {
      m_Parent = null;
      m_Series = null;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void CreateNonSerializedObjects()
    {
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual IRebindableParent GetParent()
    {
      return m_Parent;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void SetParent( IRebindableParent parent )
    {
      m_Parent = parent;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void UpdateBackpointers( IRebindableParent parent )
    {
      m_Parent = parent;
      m_Series = ( Series )m_Parent.ConvertTo( typeof( Series ) );
    }

    #endregion
  }
}
