using System;
using System.Collections;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// A typed list of chart objects that acts as their parent: items added to it are bound to it,
  /// and their owners of other types are found through the list's own parent.
  /// </summary>
  [Serializable]
  public class RebindableArrayList : TypedArrayList, IRebindableParent
  {
    #region Fields

    /// <summary>The owner of the list; not serialized, restored by UpdateBackpointers.</summary>
    [NonSerialized]
    protected IRebindableParent m_Parent;

    #endregion

    #region Constructors

    /// <summary>Creates an empty list of the given element type.</summary>
    public RebindableArrayList( Type type )
      : base( type )
    {
    }

    #endregion

    #region Adding and removing

    /// <summary>
    /// Adds an item and, when the list already has a parent, binds the item to the list.
    /// </summary>
    public override int Add( object value )
    {
      int nIndex = base.Add( value );
      BindItem( value );
      return nIndex;
    }

    /// <summary>Adds an item without touching its back pointers.</summary>
    public void AddNoRebind( object value )
    {
      base.Add( value );
    }

    /// <summary>Removes all items and raises the change notification.</summary>
    public void Reset()
    {
      Clear();
      FireOnChange();
    }

    /// <summary>Change notification of the list; nothing listens to it.</summary>
    public void FireOnChange()
    {
    }

    #endregion

    #region IRebindableParent

    /// <summary>True when the list or one of its ancestors is of the given type.</summary>
    public virtual bool CanConvertTo( Type parentType )
    {
      return parentType.IsInstanceOfType( this ) ||
        ( m_Parent != null && m_Parent.CanConvertTo( parentType ) );
    }

    /// <summary>Returns the list or its nearest ancestor of the given type, or null.</summary>
    public virtual object ConvertTo( Type parentType )
    {
      if( parentType.IsInstanceOfType( this ) )
        return this;

      if( m_Parent != null )
        return m_Parent.ConvertTo( parentType );

      return null;
    }

    #endregion

    #region Back pointers

    /// <summary>Returns the owner of the list.</summary>
    public IRebindableParent GetParent()
    {
      return m_Parent;
    }

    /// <summary>Clears the parent of the list and the back pointers of every item.</summary>
    public virtual void ClearBackpointers()
    {
      m_Parent = null;
      ReflectorReplicator replicator = new ReflectorReplicator();
      foreach( object item in this )
        replicator.ClearItemBackpointers( item );
    }

    /// <summary>Creates the non-serialized objects of every item.</summary>
    public virtual void CreateNonSerializedObjects()
    {
      ReflectorReplicator replicator = new ReflectorReplicator();
      foreach( object item in this )
        replicator.CreateItemNonSerializedObjects( item );
    }

    /// <summary>Sets the owner of the list and binds every item to the list.</summary>
    public virtual void UpdateBackpointers( IRebindableParent parent )
    {
      m_Parent = parent;
      ReflectorReplicator replicator = new ReflectorReplicator();
      foreach( object item in this )
        replicator.UpdateItemBackpointers( item, this );
    }

    #endregion

    #region Implementation

    private void BindItem( object item )
    {
      if( m_Parent != null )
        new ReflectorReplicator().UpdateItemBackpointers( item, this );
    }

    #endregion
  }
}
