using System;
using System.Collections;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// An ArrayList that holds items of one element type. Numbers of another primitive type are
  /// converted to the element type when they are stored; other foreign items are refused.
  /// </summary>
  [Serializable]
  public class TypedArrayList : ArrayList
  {
    #region Fields

    /// <summary>Name shown for the list (for example in editors).</summary>
    internal string m_sName;
    /// <summary>The element type.</summary>
    internal Type m_Type;

    #endregion

    #region Constructors

    /// <summary>Creates an empty list of the given element type.</summary>
    public TypedArrayList( Type type )
      : this( string.Empty, type )
    {
    }

    /// <summary>Creates an empty, named list of the given element type.</summary>
    public TypedArrayList( string sName, Type type )
    {
      m_sName = sName;
      m_Type = type;
    }

    #endregion

    #region ArrayList overrides

    /// <summary>Adds an item of the element type.</summary>
    public override int Add( object value )
    {
      return base.Add( CheckType( value ) );
    }

    /// <summary>Inserts an item of the element type.</summary>
    public override void Insert( int index, object value )
    {
      base.Insert( index, CheckType( value ) );
    }

    /// <summary>Gets or sets the item at the index.</summary>
    public override object this[int index]
    {
      get
      {
        return base[index];
      }
      set
      {
        base[index] = CheckType( value );
      }
    }

    /// <summary>Returns a shallow copy with the same name and element type.</summary>
    public override object Clone()
    {
      TypedArrayList copy = new TypedArrayList( m_sName, m_Type );
      copy.AddRange( this );
      return copy;
    }

    #endregion

    #region Search

    /// <summary>Returns the index of the first item equal to nValue, or -1.</summary>
    public int FindInt( int nValue )
    {
      for( int i = 0; i < Count; i++ )
      {
        object item = base[i];
        if( item is int && (int)item == nValue )
          return i;
      }

      return -1;
    }

    /// <summary>Returns the largest item as a double; NaN when the list is empty.</summary>
    public double GetMaxValueDbl()
    {
      double dMax = double.NaN;
      for( int i = 0; i < Count; i++ )
      {
        double dValue = CommonFunctions.ToDouble( base[i] );
        if( i == 0 || dValue > dMax )
          dMax = dValue;
      }

      return dMax;
    }

    /// <summary>Returns the smallest item as a double; NaN when the list is empty.</summary>
    public double GetMinValueDbl()
    {
      double dMin = double.NaN;
      for( int i = 0; i < Count; i++ )
      {
        double dValue = CommonFunctions.ToDouble( base[i] );
        if( i == 0 || dValue < dMin )
          dMin = dValue;
      }

      return dMin;
    }

    #endregion

    #region Implementation

    /// <summary>
    /// Returns the value to store: the value itself when it fits the element type, a converted
    /// number when both are primitive; throws ArgumentException otherwise.
    /// </summary>
    protected object CheckType( object value )
    {
      if( value == null || m_Type == null || m_Type.IsInstanceOfType( value ) )
        return value;

      if( m_Type.IsPrimitive && value.GetType().IsPrimitive )
        return Convert.ChangeType( value, m_Type );

      throw new ArgumentException( "The item must be of type " + m_Type.Name + ".", "value" );
    }

    #endregion
  }
}
