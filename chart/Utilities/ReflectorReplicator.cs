using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// Deep copies chart objects by reflection and walks their child objects to clear, create or
  /// restore non-serialized links.
  /// </summary>
  /// <remarks>
  /// The children of an object are the objects held in its serialized fields and in its
  /// non-serialized fields marked with <see cref="ChildFieldAttribute"/>. Other non-serialized
  /// fields are links (parent, chart, control, caches): a replica keeps them pointing at the same
  /// objects (or at their replicas when those were copied too) until UpdateBackpointers runs, and
  /// drops event handlers.
  /// </remarks>
  public class ReflectorReplicator
  {
    #region Fields

    private const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public |
      BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    private static readonly MethodInfo s_MemberwiseClone = typeof( object ).GetMethod(
      "MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic );

    private static readonly Hashtable s_ChildFields = new Hashtable();

    private const int ClearOp = 0;
    private const int CreateOp = 1;
    private const int UpdateOp = 2;
    private static readonly string[] s_arrOpNames = { "ClearBackpointers", "CreateNonSerializedObjects", "UpdateBackpointers" };

    /// <summary>Per operation, the objects being worked on by this thread.</summary>
    [ThreadStatic]
    private static Dictionary<object, object>[] s_arrBusy;

    private Dictionary<object, object> m_Copies;
    private ArrayList m_Links;

    #endregion

    #region Constructors

    /// <summary>Creates a replicator.</summary>
    public ReflectorReplicator()
    {
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Returns a deep copy of obj. Objects reached twice are copied once, so shared references
    /// stay shared in the copy.
    /// </summary>
    public object Replicate( object obj )
    {
      m_Copies = new Dictionary<object, object>( new ReferenceComparer() );
      m_Links = new ArrayList();

      object copy = Copy( obj );

      // Links to objects that were copied as well now point at their copies.
      foreach( Link link in m_Links )
      {
        object target;
        if( m_Copies.TryGetValue( link.m_Value, out target ) )
          link.m_Field.SetValue( link.m_Owner, target );
      }

      m_Copies = null;
      m_Links = null;
      return copy;
    }

    /// <summary>Clears the back pointers of every child of obj.</summary>
    public void ClearBackpointers( object obj )
    {
      Walk( ClearOp, obj, null );
    }

    /// <summary>Creates the non-serialized objects of every child of obj.</summary>
    public void CreateNonSerializedObjects( object obj )
    {
      Walk( CreateOp, obj, null );
    }

    /// <summary>Binds every child of obj to the given parent.</summary>
    public void UpdateBackpointers( object obj, object parent )
    {
      Walk( UpdateOp, obj, parent as IRebindableParent );
    }

    #endregion

    #region Item operations

    /// <summary>Clears the back pointers of one item (or of the items of a plain list).</summary>
    internal void ClearItemBackpointers( object item )
    {
      Apply( ClearOp, item, null );
    }

    /// <summary>Creates the non-serialized objects of one item (or of the items of a plain list).</summary>
    internal void CreateItemNonSerializedObjects( object item )
    {
      Apply( CreateOp, item, null );
    }

    /// <summary>Binds one item (or the items of a plain list) to the parent.</summary>
    internal void UpdateItemBackpointers( object item, IRebindableParent parent )
    {
      Apply( UpdateOp, item, parent );
    }

    #endregion

    #region Walking

    /// <summary>
    /// Applies the operation to every child of obj. obj counts as being worked on meanwhile (it
    /// usually is already, when its own method called this).
    /// </summary>
    private void Walk( int nOp, object obj, IRebindableParent parent )
    {
      if( obj == null )
        return;

      bool bEntered = Enter( nOp, obj );
      try
      {
        foreach( object child in GetChildren( obj, parent ) )
          Apply( nOp, child, parent );
      }
      finally
      {
        if( bEntered )
          Leave( nOp, obj );
      }
    }

    /// <summary>
    /// Applies the operation to one item: through IRebindable, RebindableArrayList or a public
    /// method of the same name, else to the items of a plain list. An item that is already being
    /// worked on further up (a link back to an ancestor) is skipped.
    /// </summary>
    private void Apply( int nOp, object item, IRebindableParent parent )
    {
      if( item == null || !Enter( nOp, item ) )
        return;

      try
      {
        IRebindable rebindable = item as IRebindable;
        RebindableArrayList list = item as RebindableArrayList;

        if( rebindable != null || list != null )
        {
          if( nOp == ClearOp )
          {
            if( rebindable != null ) rebindable.ClearBackpointers(); else list.ClearBackpointers();
          }
          else if( nOp == CreateOp )
          {
            if( rebindable != null ) rebindable.CreateNonSerializedObjects(); else list.CreateNonSerializedObjects();
          }
          else
          {
            if( rebindable != null ) rebindable.UpdateBackpointers( parent ); else list.UpdateBackpointers( parent );
          }
        }
        else if( !InvokeByName( item, s_arrOpNames[nOp], parent ) && IsPlainList( item ) )
        {
          foreach( object element in (IList)item )
            Apply( nOp, element, parent );
        }
      }
      finally
      {
        Leave( nOp, item );
      }
    }

    private static bool Enter( int nOp, object obj )
    {
      if( s_arrBusy == null )
      {
        s_arrBusy = new Dictionary<object, object>[3];
        for( int i = 0; i < 3; i++ )
          s_arrBusy[i] = new Dictionary<object, object>( new ReferenceComparer() );
      }

      if( s_arrBusy[nOp].ContainsKey( obj ) )
        return false;

      s_arrBusy[nOp].Add( obj, null );
      return true;
    }

    private static void Leave( int nOp, object obj )
    {
      s_arrBusy[nOp].Remove( obj );
    }

    /// <summary>
    /// Returns the non-null reference values held in the child fields of obj, leaving out obj
    /// itself and the parent.
    /// </summary>
    private static ArrayList GetChildren( object obj, object parent )
    {
      ArrayList arrChildren = new ArrayList();
      if( obj == null )
        return arrChildren;

      foreach( FieldInfo field in GetChildFields( obj.GetType() ) )
      {
        object value = field.GetValue( obj );
        if( value == null || value is ValueType || value is string || value is IComponent ||
          ReferenceEquals( value, obj ) || ReferenceEquals( value, parent ) )
          continue;

        arrChildren.Add( value );
      }

      return arrChildren;
    }

    /// <summary>
    /// The reference-typed fields declared in this assembly's types of the hierarchy that are
    /// serialized or marked as child fields.
    /// </summary>
    private static FieldInfo[] GetChildFields( Type type )
    {
      FieldInfo[] arrFields = (FieldInfo[])s_ChildFields[type];
      if( arrFields != null )
        return arrFields;

      ArrayList arrList = new ArrayList();
      for( Type t = type; t != null && IsOwnType( t ); t = t.BaseType )
      {
        foreach( FieldInfo field in t.GetFields( InstanceFields ) )
        {
          if( field.FieldType.IsValueType || field.FieldType.IsPointer )
            continue;
          if( field.IsNotSerialized && !field.IsDefined( typeof( ChildFieldAttribute ), false ) )
            continue;

          arrList.Add( field );
        }
      }

      arrFields = (FieldInfo[])arrList.ToArray( typeof( FieldInfo ) );
      lock( s_ChildFields.SyncRoot )
      {
        s_ChildFields[type] = arrFields;
      }

      return arrFields;
    }

    /// <summary>
    /// Calls a public one-argument (parent) or parameterless method by name on an object of this
    /// assembly that does not implement IRebindable. A parent argument is converted to the
    /// parameter type through the parent chain; the call is skipped when that gives nothing.
    /// </summary>
    private static bool InvokeByName( object item, string sMethod, IRebindableParent parent )
    {
      if( !IsOwnType( item.GetType() ) )
        return false;

      int nParams = sMethod == "UpdateBackpointers" ? 1 : 0;
      foreach( MethodInfo method in item.GetType().GetMethods( BindingFlags.Instance | BindingFlags.Public ) )
      {
        if( method.Name != sMethod )
          continue;

        ParameterInfo[] arrParams = method.GetParameters();
        if( arrParams.Length != nParams )
          continue;

        if( nParams == 0 )
        {
          method.Invoke( item, null );
          return true;
        }

        Type paramType = arrParams[0].ParameterType;
        object arg = paramType.IsInstanceOfType( parent ) ? parent :
          ( parent != null ? parent.ConvertTo( paramType ) : null );
        if( arg != null )
          method.Invoke( item, new object[] { arg } );
        return true;
      }

      return false;
    }

    private static bool IsPlainList( object item )
    {
      if( !( item is IList ) )
        return false;

      Array arr = item as Array;
      return arr == null || !arr.GetType().GetElementType().IsValueType;
    }

    private static bool IsOwnType( Type type )
    {
      return type.Assembly == typeof( ReflectorReplicator ).Assembly;
    }

    #endregion

    #region Copying

    private object Copy( object value )
    {
      if( value == null )
        return null;

      Type type = value.GetType();
      if( IsImmutable( type ) )
        return value;

      object copy;
      if( m_Copies.TryGetValue( value, out copy ) )
        return copy;

      if( type.IsArray )
        return CopyArray( (Array)value );

      if( !IsCopiedByFields( value ) )
      {
        // Foreign objects: cloneable ones (fonts, images, pens...) are cloned, others shared.
        if( value is Delegate || value is IComponent || !( value is ICloneable ) )
          return value;

        copy = ( (ICloneable)value ).Clone();
        m_Copies[value] = copy;
        return copy;
      }

      copy = s_MemberwiseClone.Invoke( value, null );
      if( !type.IsValueType )
        m_Copies[value] = copy;

      CopyFields( type, copy );
      return copy;
    }

    private Array CopyArray( Array source )
    {
      Array copy = (Array)source.Clone();
      m_Copies[source] = copy;

      if( IsImmutable( source.GetType().GetElementType() ) || copy.Length == 0 )
        return copy;

      int nRank = copy.Rank;
      int[] arrIndex = new int[nRank];
      for( int r = 0; r < nRank; r++ )
        arrIndex[r] = copy.GetLowerBound( r );

      while( true )
      {
        copy.SetValue( Copy( copy.GetValue( arrIndex ) ), arrIndex );

        int d = nRank - 1;
        while( d >= 0 && ++arrIndex[d] > copy.GetUpperBound( d ) )
        {
          arrIndex[d] = copy.GetLowerBound( d );
          d--;
        }

        if( d < 0 )
          return copy;
      }
    }

    /// <summary>
    /// Replaces the shallow field values of a fresh memberwise copy by deep copies, following
    /// the rules given on the class.
    /// </summary>
    private void CopyFields( Type type, object copy )
    {
      for( Type t = type; t != null && t != typeof( object ); t = t.BaseType )
      {
        bool bOwnType = IsOwnType( t );

        foreach( FieldInfo field in t.GetFields( InstanceFields ) )
        {
          object value = field.GetValue( copy );
          if( value == null || IsImmutable( value.GetType() ) )
            continue;

          if( field.IsNotSerialized &&
            !( bOwnType && field.IsDefined( typeof( ChildFieldAttribute ), false ) ) )
          {
            if( !bOwnType || value is Delegate )
              field.SetValue( copy, null );
            else if( !type.IsValueType )
              m_Links.Add( new Link( field, copy, value ) );
            continue;
          }

          field.SetValue( copy, Copy( value ) );
        }
      }
    }

    private static bool IsCopiedByFields( object value )
    {
      Type type = value.GetType();
      if( IsOwnType( type ) )
        return !( value is IComponent );

      return value is ArrayList ||
        ( type.IsGenericType && type.GetGenericTypeDefinition() == typeof( List<> ) );
    }

    private static bool IsImmutable( Type type )
    {
      return type.IsPrimitive || type.IsEnum || type.IsPointer || type == typeof( string ) ||
        type == typeof( decimal ) || typeof( MemberInfo ).IsAssignableFrom( type ) ||
        ( type.IsValueType && !IsOwnType( type ) );
    }

    #endregion

    #region Nested types

    /// <summary>A non-serialized link field of a copy, fixed up once the copy is complete.</summary>
    private sealed class Link
    {
      internal FieldInfo m_Field;
      internal object m_Owner;
      internal object m_Value;

      internal Link( FieldInfo field, object owner, object value )
      {
        m_Field = field;
        m_Owner = owner;
        m_Value = value;
      }
    }

    /// <summary>Compares objects by reference.</summary>
    private sealed class ReferenceComparer : IEqualityComparer<object>
    {
      bool IEqualityComparer<object>.Equals( object x, object y )
      {
        return ReferenceEquals( x, y );
      }

      int IEqualityComparer<object>.GetHashCode( object obj )
      {
        return RuntimeHelpers.GetHashCode( obj );
      }
    }

    #endregion
  }
}
