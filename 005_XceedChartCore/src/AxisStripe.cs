/*
 * A band on an axis, from m_dFrom to m_dTo, with a fill and interactivity, shown on the walls
 * listed in m_arrWalls. Its back-pointers to parent, axis and stripe collection are not
 * serialized. UpdateBackpointers rebuilds them from the parent through ConvertTo.
 * GetEventDescription, GetObjectDescription and SetShowAtWall read m_Axis, so the stripe must be
 * bound before they are called. Clone copies through ReflectorReplicator and binds the copy to the
 * same parent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Summary description for AxisStripe.
  /// </summary>
  [ClassInterface( ClassInterfaceType.AutoDual )]
  [Serializable]
  public class AxisStripe : ICloneable, IInteractivityCallback, IRebindable, IRebindableParent, IUserControlSupport
  {
#region fields

    /// <summary>
    /// From and To are neither ordered nor checked against each other.
    /// </summary>
    protected double    m_dFrom = 0;
    protected double    m_dTo = 0;
    internal FillEffect m_FillEffect = new FillEffect();
    /// <summary>
    /// SetShowAtWall keeps this list free of duplicates.
    /// </summary>
    protected TypedArrayList m_arrWalls = new TypedArrayList( typeof( ChartWallType ) );
    internal Interactivity m_Interactivity = new Interactivity();
    [NonSerialized()]
    internal Axis             m_Axis;
    [ NonSerialized() ]
    internal AxisStripeCollection   m_AxisStripeCollection;
    [ NonSerialized() ]
    protected IRebindableParent   m_Parent;

#endregion

#region constructor,destructor
    public AxisStripe()
    {
      m_FillEffect.SetSolidColor(Color.RoyalBlue );
      m_FillEffect.Specular = Color.Black;

      // Also run here, so a stripe made in code has the same non-serialized objects as one that
      // was deserialized.
      CreateNonSerializedObjects();
    }
#endregion

#region functions

    [ EditorBrowsable (EditorBrowsableState.Never) ]
    public virtual bool CanConvertTo( Type parentType )
    {
      // Walks up the parent chain: true if this object is of the type, or any ancestor can convert
      // to it.
      return parentType.IsInstanceOfType( this ) ||
        ( m_Parent != null && m_Parent.CanConvertTo( parentType ) );
    }

    [ EditorBrowsable (EditorBrowsableState.Never) ]
    public void ClearBackpointers()
    {
      m_Parent = null;
      m_Axis = null;
      m_AxisStripeCollection = null;
      // Once its own pointers are cleared, the replicator clears those of nested objects.
      ReflectorReplicator replicator = new ReflectorReplicator();
      replicator.ClearBackpointers( this );
    }

    public object   Clone()
    {
      ReflectorReplicator   replicator = new ReflectorReplicator();
      AxisStripe       stripe = (AxisStripe)replicator.Replicate( this );
      // The copy gets the same parent so its axis and collection resolve, but it is not inserted
      // into that collection.
      stripe.UpdateBackpointers( m_Parent );
      return stripe;
    }

    [ EditorBrowsable (EditorBrowsableState.Never) ]
    public virtual Object ConvertTo( Type parentType )
    {
      // Returns this on a type match, otherwise asks the parent; null when there is no parent.
      if ( parentType.IsInstanceOfType( this ) )
      {
        return this;
      }
      if ( m_Parent != null )
      {
        return m_Parent.ConvertTo( parentType );
      }
      return null;
    }

    [ EditorBrowsable (EditorBrowsableState.Never) ]
    public void CreateNonSerializedObjects()
    {
      ReflectorReplicator replicator = new ReflectorReplicator();
      replicator.CreateNonSerializedObjects( this );
    }

    [ EditorBrowsable (EditorBrowsableState.Never) ]
    public ChartElement GetChartElement()
    {
      return ChartElement.AxisStripe;
    }

    [ EditorBrowsable (EditorBrowsableState.Never) ]
    public string GetEventDescription( int nID )
    {
      // Writes three indices: the chart in its chart collection, the axis in its axis collection,
      // and this stripe in its collection. For example, the first stripe of the second axis of the
      // first chart gives 0, 1, 0.
      StringBuilder   descBuilder = new StringBuilder();
      descBuilder.Append( "<AxisStripe> <parameter value = \"" );
      descBuilder.AppendFormat( "{0:}\"", m_Axis.m_Chart.m_ChartCollection.IndexOf( m_Axis.m_Chart ) );
      descBuilder.Append( "/> <parameter value = \"" );
      descBuilder.AppendFormat( "{0:}\"", m_Axis.m_AxisCollection.LastIndexOf( m_Axis ) );
      descBuilder.AppendFormat( "/> <parameter value = \"{0:}\"", m_AxisStripeCollection.LastIndexOf( this ) );
      descBuilder.Append( "/>  </AxisStripe>" );
      return descBuilder.ToString();
    }

    [ EditorBrowsable (EditorBrowsableState.Never) ]
    public void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
    {
      objectDescription.m_Object = this;
      objectDescription.m_nChartElement = ChartElement.AxisStripe;
      // Holds the same three indices as GetEventDescription, in the same order.
      objectDescription.m_arrIndices = new int[]{ m_Axis.m_Chart.m_ChartCollection.IndexOf( m_Axis.m_Chart ),
                                                  m_Axis.m_AxisCollection.LastIndexOf( m_Axis ),
                                                  m_AxisStripeCollection.LastIndexOf( this )
                                                };
    }

    [ EditorBrowsable (EditorBrowsableState.Never) ]
    public virtual IRebindableParent  GetParent()
    {
      return m_Parent;
    }

    public bool GetShowAtWall( ChartWallType wall )
    {
      // A linear scan; false when the wall is not in the list.
      for ( int i = 0; i < m_arrWalls.Count; i++ )
      {
        if ( (ChartWallType)m_arrWalls[i] == wall )
        {
          return true;
        }
      }
      return false;
    }

    public UserControlBase GetUserControl()
    {
      return new AxisStripeUserControl();
    }
    [ EditorBrowsable (EditorBrowsableState.Never) ]
    public virtual void SetParent( IRebindableParent parent )
    {
      m_Parent = parent;
    }

    public void SetShowAtWall( ChartWallType wall, bool bDisplay )
    {
      bool bWallFound = false;
      // The wall must be in the owning axis's allowed walls, or ArgumentException is thrown. This
      // applies to removal too.
      for ( int i = 0; i < m_Axis.m_arrAllowedWalls.Count; i++ )
      {
        if ( (ChartWallType)m_Axis.m_arrAllowedWalls[i] == wall )
        {
          bWallFound = true;
          break;
        }
      }

      if ( !bWallFound )
      {
        throw new ArgumentException( "The specified chart wall is not allowed for this axis stripe", "wall" );
      }

      if ( bDisplay )//  Add the wall
      {
        // A wall already in the list is not added again.
        for ( int i = 0; i < m_arrWalls.Count; i++ )
        {//  already in the list, do nothing
          if ( (ChartWallType)m_arrWalls[i] == wall )
          {
            return;
          }
        }
        
        m_arrWalls.Add( wall );
      }
      else//  Remove the wall
      {
        // Removes the first match; a wall not in the list leaves it unchanged.
        for ( int i = 0; i < m_arrWalls.Count; i++ )
        {
          if ( (ChartWallType)m_arrWalls[i] == wall )
          {
            m_arrWalls.RemoveAt( i );
            return;
          }
        }
      }
    }

    [ EditorBrowsable (EditorBrowsableState.Never) ]
    public void UpdateBackpointers( IRebindableParent parent )
    {
      m_Parent = parent;
      // Both are resolved from the parent chain and become null when there is no parent. Nested
      // objects are then rebound with this stripe as their parent.
      m_Axis = m_Parent != null ? (Axis)m_Parent.ConvertTo( typeof( Axis ) ) : null;
      m_AxisStripeCollection = m_Parent != null ? (AxisStripeCollection)m_Parent.ConvertTo( typeof( AxisStripeCollection ) ) : null;
      ReflectorReplicator replicator = new ReflectorReplicator();
      replicator.UpdateBackpointers( this, this );
    }


#endregion

#region properties


    #region FillEffect
    [ Category( "Appearance" ) ]
    [ Description( "Fill effect of the stripe" ) ]
    public FillEffect FillEffect
    {
      get { return m_FillEffect; }
      set { m_FillEffect = value; }
    }
    #endregion

    #region From
  
    [Category( "General" )]
    [Description( "Specifies the beginning value of the axis stripe" )]
    [ DefaultValue( 0.0 ) ]
    public double From
    {
      get { return m_dFrom; }
      set { m_dFrom = value; }
    }
  #endregion

    #region Interactivity

    [ Category("General") ]
    [ Description( "Gives you access to the Interactivity object associated with the stripe" ) ]
    public Interactivity Interactivity
    {
      get { return m_Interactivity; }
      set { m_Interactivity = value; }
    }

    #endregion

    #region To

    [ Description( "Specifies the ending value of the axis stripe" ) ]
    [ DefaultValue( 0.0 ) ]
    [ Category("General" ) ]
    public double To
    {
      get { return m_dTo; }
      set { m_dTo = value; }
    }
    #endregion



#endregion
  }
}
