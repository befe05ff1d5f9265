/*
 * Holds one typed column of chart values (doubles, bools, strings, fill effects, line properties
 * or cursor types) as an ArrayList whose writes are gated by a type check and a conversion step.
 * Every entry point that stores items (Add, AddRange, SetRange, the indexer, FillFromEnumerable)
 * first asks IsCompatibleType and then stores what GetCompatibleObject returns, so raw inputs such
 * as strings or integers become the series' own item type or DBNull. DBNull marks an empty point,
 * and GetValueForIndex turns it into a substitute value according to the EmptyDataPoints mode;
 * Evaluate, GetFormattedValue and the min/max helpers read through it. Fill effects carry a parent
 * back-pointer that UpdateBackpointers, SetParent and ReplaceDataSeries keep in step with the
 * owning object.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xceed.Chart.UIControls;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Series of one declared item type; the type is fixed at construction and only ReplaceDataSeries
  /// rewrites it afterwards.
  /// </summary>
  [ClassInterface( ClassInterfaceType.AutoDual )]
  [TypeConverter( typeof( DataSeriesConverter ) )]
  [Serializable]
  public class DataSeries : ArrayList, IRebindable, ICloneable
  {
    /// <summary>
    /// Shared by every instance for the random fill methods; marked non-serialized, and being
    /// static it lives outside any serialized instance anyway.
    /// </summary>
    [NonSerialized]
    private static Random s_Random = new Random();
    
    /// <summary>
    /// Data-binding flag and bound column name; copied by Clone but not otherwise read in this
    /// class.
    /// </summary>
    internal bool m_bIsBind;
    internal DataSeriesMask m_DataSeriesMask;
    protected DataSeriesType m_DataSeriesType;
    protected EmptyDataPoints m_EmptyDataPoints;
    /// <summary>
    /// Not serialized, so a deserialized series has no parent until SetParent or UpdateBackpointers
    /// runs.
    /// </summary>
    [NonSerialized]
    protected IRebindableParent m_Parent;
    internal string m_sColumnName;
    protected string m_sName;
    protected ValueFormatting m_ValueFormat;

    /// <summary>
    /// A new series starts empty and unbound, with Decimal value formatting, an empty column name
    /// and a fresh EmptyDataPoints object.
    /// </summary>
    public DataSeries( DataSeriesType type, string name, DataSeriesMask mask)
    {
      this.m_DataSeriesType = type;
      this.m_DataSeriesMask = mask;
      this.m_sName = name;

      this.m_ValueFormat = new ValueFormatting();
      this.m_ValueFormat.Format = ValueFormat.Decimal;

      this.m_EmptyDataPoints = new EmptyDataPoints();

      this.m_sColumnName = "";
      this.m_bIsBind = false;
    }

    #region General

    /// <summary>
    /// A null value fails at GetType with a NullReferenceException before the compatibility check
    /// can raise its ArgumentException; a compatible value is stored in converted form, for example
    /// the string "2.5" in a Double series is stored as the double 2.5.
    /// </summary>
    public override int Add( object value)
    {
      if( !this.IsCompatibleType( value.GetType() ) )
        throw( new System.ArgumentException( "The specified object type is not compatible with the data series type" ) );

      return base.Add( this.GetCompatibleObject( value ) );
    }

    /// <summary>
    /// Items are checked and converted one at a time and stored straight away, so an incompatible
    /// element throws after the earlier ones are already in the series.
    /// </summary>
    public override void AddRange( ICollection c)
    {
      if( c == null )
        throw( new System.ArgumentNullException( "The specified collection cannot be a null reference" ) );

      IEnumerator ie = c.GetEnumerator();
      if( ie == null )
        throw( new System.Exception( "An error occured while obtaining the enumerator from the collection interface" ) );

      ie.Reset();
      while( ie.MoveNext() )
      {
        if( !this.IsCompatibleType( ie.Current.GetType() ) )
          throw( new System.Exception( "The enumerator contains objects incompatible with the data series type" ) );

        base.Add( this.GetCompatibleObject( ie.Current ) );
      }
    }

    /// <summary>
    /// Drops the parent link, has ReflectorReplicator process this series, and for FillEffect
    /// series also clears each item, the same set of steps UpdateBackpointers performs in reverse.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never ) ]
    public void ClearBackpointers()
    {
      this.m_Parent = null;

      ReflectorReplicator reflectorReplicator = new ReflectorReplicator();
      reflectorReplicator.ClearBackpointers( this );

      if( this.m_DataSeriesType == DataSeriesType.FillEffect )
      {
        foreach( FillEffectBase fillEffect in this )
        {
          fillEffect.ClearBackpointers();
        }
      }
    }

    /// <summary>
    /// Copies settings and items but not the parent link, so the caller has to run
    /// UpdateBackpointers on the clone if it needs one.
    /// </summary>
    public override object Clone()
    {
      DataSeries clone = new DataSeries( this.m_DataSeriesType, this.m_sName, this.m_DataSeriesMask );

      clone.m_ValueFormat = (ValueFormatting)this.m_ValueFormat.Clone();
      clone.m_EmptyDataPoints = (EmptyDataPoints)this.m_EmptyDataPoints.Clone();
      clone.m_bIsBind = this.m_bIsBind;
      clone.m_sColumnName = this.m_sColumnName;

      // Items go through Add, so they are checked and converted again under the same series type;
      // DBNull entries survive because every type accepts DBNull.
      for( int i = 0; i < this.Count ; i++ )
      {
        switch( this.m_DataSeriesType )
        {
          case DataSeriesType.Double:
          case DataSeriesType.Bool:
          case DataSeriesType.String:
          case DataSeriesType.CursorType:
            clone.Add( this[i] );
            break;

          // Fill effects and line properties are reference objects, so each one is cloned rather
          // than shared between the two series; for any other series type no items are copied.
          case DataSeriesType.FillEffect:
          case DataSeriesType.LineProperties:
            clone.Add( ((ICloneable)this[ i ]).Clone() );
            break;

          default:
          break;
        }
      }

      return clone;
    }

    [EditorBrowsable( EditorBrowsableState.Never ) ]
    public void CreateNonSerializedObjects()
    {
    }

    /// <summary>
    /// Reduces the values at the subset's indices to one number, reading each one through
    /// GetValueForIndex so the empty-point mode applies; an unknown formula name throws
    /// ArgumentException.
    /// </summary>
    public double Evaluate(string singleArgumentFormula, DataSeriesSubset subset)
    {
      if( this.m_DataSeriesType != DataSeriesType.Double )
        throw( new System.Exception( "The data series type must be double" ) );
      object value;

      double result = 0.0;
      IEnumerator ie = subset.GetEnumerator();

      // Cases that find no usable value return the initial 0.0; for example MIN over a subset
      // whose points are all DBNull in Skip mode gives 0.0.
      switch( singleArgumentFormula ) 
      {
        // MIN and MAX seed the result from the first non-empty value, so negative data is handled
        // correctly; an index past the end stops the scan and returns the result reached so far.
        case "MIN":
        {
          bool bFirst = true;
          while( ie.MoveNext() ) 
          {
            if((int)ie.Current >= this.Count)
              return( result );

            value = this.GetValueForIndex( (int)ie.Current );
            if( value != System.DBNull.Value )
            {
              if( bFirst ) 
              {
                result = CommonFunctions.ToDouble( value );
                bFirst = false;
              }

              if( CommonFunctions.ToDouble( value ) < result )
                result = CommonFunctions.ToDouble( value );
            }
          }
          break;
        }

        case "MAX":
        {
          bool bFirst = true;
          while( ie.MoveNext() ) 
          {
            if((int)ie.Current >= this.Count)
              return( result );

            value = this.GetValueForIndex( (int)ie.Current );
            if( value != System.DBNull.Value )
            {
              if( bFirst ) 
              {
                result = CommonFunctions.ToDouble( value );
                bFirst = false;
              }

              if( CommonFunctions.ToDouble( value ) > result )
                result = CommonFunctions.ToDouble( value );
            }
          }
          break;
        }

        // AVE divides by the count of non-empty values only; with indices {0,1,2} over [3, DBNull,
        // 5], Skip mode gives (3+5)/2 = 4, whereas ArithmeticZero gives (3+0+5)/3, about 2.67.
        case "AVE": 
        {
          int nCount = 0;
          while( ie.MoveNext() ) 
          {
            if((int)ie.Current >= this.Count)
              break;

            value = this.GetValueForIndex( (int)ie.Current );
            if( value != System.DBNull.Value )
            {
              result += CommonFunctions.ToDouble( value );
              nCount ++;
            }
          }
          
          // The count check keeps an all-empty subset from dividing zero by zero, so the result
          // stays 0.0.
          if( nCount != 0 )
            result /= CommonFunctions.ToDouble( nCount );
          break;
        }

        case "SUM":
        {
          while( ie.MoveNext() )
          {
            if( ( int )ie.Current >= this.Count )
              return( result );

            value = this.GetValueForIndex( ( int )ie.Current );
            if( value != System.DBNull.Value )
              result += CommonFunctions.ToDouble( value );
          }
          break;
        }

        case "ABSSUM":
        {
          while( ie.MoveNext() )
          {
            if( ( int )ie.Current >= this.Count )
              return( result );

            value = this.GetValueForIndex( ( int )ie.Current );
            if( value != System.DBNull.Value )
              result += System.Math.Abs( CommonFunctions.ToDouble( value ) );
          }
          break;
        }

        // FIRST skips out-of-range indices instead of stopping, and returns the first non-empty
        // value in the subset's enumeration order.
        case "FIRST":
        {
          while( ie.MoveNext() )
          {
            if( ( int )ie.Current >= this.Count )
              continue;

            value = this.GetValueForIndex( ( int )ie.Current );
            if( value != System.DBNull.Value )
              return( CommonFunctions.ToDouble( value ) );
          }
          break;
        }
        
        // LAST overwrites the result with each non-empty value, so it ends with the last one seen
        // before the scan finishes or reaches an out-of-range index.
        case "LAST":
        {
          while( ie.MoveNext() )
          {
            if( ( int )ie.Current >= this.Count )
              return( result );

            value = this.GetValueForIndex( ( int )ie.Current );
            if( value != System.DBNull.Value )
              result = CommonFunctions.ToDouble( value );
          }
          break;
        }

        default:
          throw( new System.ArgumentException( "Not a recognized single argument formula name", "singleArgumentFormula" ) );
      }

      return( result );
    }

    /// <summary>
    /// Keeps only the positions that are in the subset; subset indices refer to positions in the
    /// series as it was before the call.
    /// </summary>
    public void ExtractSubset( DataSeriesSubset subset )
    {
      // Walking backwards means each RemoveAt shifts only positions that have already been
      // checked, so the remaining checks still use the original indices.
      for( int i = this.Count - 1; i >= 0; i-- )
      {
        if( !subset.Contains( i ) )
          this.RemoveAt( i );
      }
    }

    /// <summary>
    /// Wraps this series in a one-element temporary DataSeriesCollection and hands the single
    /// column name to that collection's fill routine; the DataTable and DataView versions below
    /// follow the same pattern.
    /// </summary>
    public void FillFromDataReader(OleDbDataReader reader, string columnName)
    {
      string[] names = {columnName};      
      DataSeriesCollection collection = new DataSeriesCollection();
      ((ArrayList)collection).Add( this );
      collection.FillFromDataReader( reader, names );
    }

    public void FillFromDataTable( DataTable table, string columnName )
    {
      string[] names = {columnName};
      DataSeriesCollection collection = new DataSeriesCollection();
      ((ArrayList)collection).Add( this );
      collection.FillFromDataTable( table, names );
    }

    public void FillFromDataView( DataView view, string columnName )
    {
      string[] names = {columnName};
      DataSeriesCollection collection = new DataSeriesCollection();
      ((ArrayList)collection).Add( this );
      collection.FillFromDataView( view, names );
    }

    /// <summary>
    /// Fills the datta series from a enumerable interface
    /// </summary>
    /// <param name="enumerable">The enumerable interface with the new values</param>
    public void FillFromEnumerable(IEnumerable enumerable)
    {
      // Unlike AddRange, this replaces the contents: the series is cleared first and then refilled
      // in enumeration order.
      IEnumerator enumerator;

      if( enumerable == null)
        throw( new System.Exception( "The enumerable enumerator cannot be null" ) );
        
      if( enumerable == null )
        throw( new System.Exception( "The data series is not bound to an enumerable object" ) );

      enumerator = enumerable.GetEnumerator();
      if( enumerator == null )
        throw( new System.Exception( "An error occured while obtaining the enumerator from the enumerable interface" ) );

      enumerator.Reset();

      // Because Clear runs before the loop, an incompatible element throws and leaves only the
      // items added up to that point.
      this.Clear();
      while( enumerator.MoveNext() )
      {
        if( !this.IsCompatibleType( enumerator.Current.GetType() ) )
          throw( new System.Exception( "The enumerator does not contain objects compatible with this data series" ) );

        base.Add( this.GetCompatibleObject( enumerator.Current ) );
      }
    }

    /// <summary>
    /// Fills te series with random objects
    /// </summary>
    /// <param name="itemCount">The number of objects to fill</param>
    public void FillRandom( int itemCount )
    {
      FillEffect fillEffect;
      LineProperties lineProperties;

      // Each value goes through Add, so it is converted like any caller's input; Double gets whole
      // numbers 0 to 99, String gets "str" followed by 0 to 99, fill colours take RGB components 0
      // to 254 and line colours take 0 to 99; Bool and CursorType series are left empty.
      this.Clear();
      for( int i = 0; i < itemCount; i++ )
      {
        switch( this.DataSeriesType )
        {
          case( DataSeriesType.Double ):
            this.Add( CommonFunctions.ToDouble( s_Random.Next( 100 ) ) );
            break;

          case( DataSeriesType.String ):
            this.Add( "str" + s_Random.Next( 100 ).ToString() );
            break;

          case( DataSeriesType.FillEffect ):
            fillEffect = new FillEffect();
            fillEffect.SetSolidColor( Color.FromArgb( s_Random.Next( 255 ), s_Random.Next( 255 ), s_Random.Next( 255 ) ) );
            this.Add( fillEffect );
            break;

          case( DataSeriesType.LineProperties ):
            lineProperties = new LineProperties();
            lineProperties.Color = Color.FromArgb( s_Random.Next( 100 ), s_Random.Next( 100 ), s_Random.Next( 100 ) );
            this.Add( lineProperties );
            break;

          default:
            break;
        }
      }
    }

    /// <summary>
    /// Fills te series with random objects
    /// </summary>
    /// <param name="itemCount">The number of objects to fill</param>
    public void FillRandomRange( int itemCount, int from, int to )
    {
      if( this.m_DataSeriesType != DataSeriesType.Double )
        throw( new System.Exception( "The data series does not contain double values" ) );

      if( from > to )
        throw( new System.ArgumentException( "The nFrom value must be smaller then the nTo value", "from to" ) );

      // Random.Next treats the upper bound as exclusive, so (5, from 10, to 13) fills five values
      // drawn from 10, 11 and 12; when from equals to, every value is from.
      this.Clear();
      for( int i = 0; i < itemCount; i++ )
        this.Add( CommonFunctions.ToDouble( s_Random.Next( from, to ) ) );
    }

    #endregion
    #region Filtering

    /// <summary>
    /// Compares the raw stored items, not GetValueForIndex results, against compareValue and
    /// returns the indices of the items that pass.
    /// </summary>
    public DataSeriesSubset Filter( CompareMethod compareMethod, double compareValue)
    {
      if( this.m_DataSeriesType != DataSeriesType.Double )
        throw( new System.ArgumentException( "The series must be of type Double" ) );

      double value;
      // Indices are added without compression inside the loop and compressed once after it.
      DataSeriesSubset subset = new DataSeriesSubset();
      for( int i = 0; i < this.Count; i++ )
      {
        value = CommonFunctions.ToDouble( this[i] );
        switch( compareMethod )
        {
          case CompareMethod.More:
            if( value > compareValue )
              subset.AddIndexNoCompress( i );
            break;

          case CompareMethod.Less:
            if( value < compareValue )
              subset.AddIndexNoCompress( i );
            break;

          case CompareMethod.Equal:
            if( value == compareValue )
              subset.AddIndexNoCompress( i );
            break;

          case CompareMethod.MoreOrEqual:
            if( value >= compareValue )
              subset.AddIndexNoCompress( i );
            break;

          case CompareMethod.LessOrEqual:
            if( value <= compareValue )
              subset.AddIndexNoCompress( i );
            break;

          case CompareMethod.NotEqual:
            if( value != compareValue )
              subset.AddIndexNoCompress( i );
            break;
        }
      }

      subset.Compress();
      return( subset );
    }

    /// <summary>
    /// Returns the index of the largest raw item, or -1 for an empty series; the strict comparison
    /// keeps the first of equal maxima, so [4, 9, 9] gives 1.
    /// </summary>
    public int FindMaxValue()
    {
      if( DataSeriesType != DataSeriesType.Double )
        throw( new System.Exception( "The data series type of is not Double" ) );

      if( Count == 0 )
        return( -1 );

      int iClosestIndex = 0;
      double closestDistance = CommonFunctions.ToDouble( this[0] );

      int nIndex;
      for( nIndex = 1; nIndex < Count; ++nIndex )
      {
        double currentDistance = CommonFunctions.ToDouble( this[nIndex] );

        if( currentDistance > closestDistance )
        {
          closestDistance = currentDistance;
          iClosestIndex = nIndex;
        }
      }

      return( iClosestIndex );
    }

    /// <summary>
    /// Mirror of FindMaxValue: for [4, 1, 1] it returns 1, the first smallest item, and -1 for an
    /// empty series.
    /// </summary>
    public int FindMinValue()
    {
      if( DataSeriesType != DataSeriesType.Double )
        throw( new System.Exception( "The data series type is not Double" ) );

      if( Count == 0 )
        return( -1 );

      int iClosestIndex = 0;
      double closestDistance = CommonFunctions.ToDouble( this[0] );

      int nIndex;
      for( nIndex = 1; nIndex < Count; ++nIndex )
      {
        double currentDistance = CommonFunctions.ToDouble( this[nIndex] );

        if( currentDistance < closestDistance )
        {
          closestDistance = currentDistance;
          iClosestIndex = nIndex;
        }
      }

      return( iClosestIndex );
    }

    /// <summary>
    /// Ordinal equality search that returns the first matching index or -1.
    /// </summary>
    public int FindString( string stringToFind )
    {
      if( this.m_DataSeriesType != DataSeriesType.String )      
        throw( new System.Exception( "The data series type of is not String" ) );

      for(int i = 0; i < this.Count; i++)
      {
        if( (string) this[i] == stringToFind )
          return( i );
      }

      return( -1 );
    }

    /// <summary>
    /// Starts at startIndex; a start at or past Count simply returns -1, but a negative one throws.
    /// </summary>
    public int FindString( string stringToFind, int startIndex )
    {
      if( startIndex < 0 )
        throw( new System.ArgumentException( "The start index cannot be negative", "startIndex" ) );
      
      if( this.m_DataSeriesType != DataSeriesType.String )      
        throw( new System.Exception( "The data series type of is not String" ) );

      for(int i = startIndex; i < this.Count; i++)
      {
        if( (string) this[i] == stringToFind )
          return( i );
      }

      return( -1 );
    }

    /// <summary>
    /// Exact double equality, so a value that differs only by rounding is not found.
    /// </summary>
    public int FindValue( double valueToFind )
    {
      if( this.m_DataSeriesType != DataSeriesType.Double )
        throw( new System.Exception( "The data series type is not Double" ) );
      
      for( int i = 0; i < this.Count; i++ )
      {
        if( CommonFunctions.ToDouble( this[i] ) == valueToFind )
          return( i );
      }

      return( -1 );
    }

    /// <summary>
    /// Same search as the overload above but starting at startIndex, with the same rule for the
    /// start index as FindString.
    /// </summary>
    public int FindValue( double valueToFind, int startIndex )
    {
      if( startIndex < 0 )
        throw( new System.ArgumentException( "The start index cannot be negative" ) );

      if( this.m_DataSeriesType != DataSeriesType.Double )
        throw( new System.Exception( "The data series type is not Double" ) );

      for(int i = startIndex; i < this.Count; i++)
      {
        if( CommonFunctions.ToDouble( this[i] ) == valueToFind )
          return( i );
      }

      return( -1 );
    }

    #endregion
    #region Internal Helper Methods

    /// <summary>
    /// Converts an input that IsCompatibleType has already accepted into the stored form for this
    /// series type; DBNull is the marker for an empty or unparseable value.
    /// </summary>
    internal object GetCompatibleObject(object objIn)
    {
      if( objIn == null )
        throw( new System.Exception( "null is not allowed for data series" ) );

      object objOut = null;

      // Order within each case matters: exact-type and string branches run before the general
      // IConvertible or numeric branches.
      switch( this.m_DataSeriesType )
      {
        case DataSeriesType.Double:
          // Strings are parsed with double.Parse and the current culture; text that does not parse
          // becomes DBNull instead of raising an error.
          if( objIn.GetType() == typeof( string ) ) 
          {
            try
            {
              return( double.Parse((string)objIn) );
            } 
            catch 
            {
              return( System.DBNull.Value );
            }
          }
          else if( objIn == System.DBNull.Value ) 
          {
            return( objIn );
          }
          else if( objIn is IConvertible )
          {
            // Integers, floats and decimals are converted with the current culture's number
            // format; a failed conversion also yields DBNull.
            try
            {
              return( ((IConvertible)objIn).ToDouble( System.Globalization.CultureInfo.CurrentCulture.NumberFormat ) );
            }
            catch
            {
              return( System.DBNull.Value );
            }
          }
          
          return( (double)objIn );

        // Bool strings go through bool.Parse; any other accepted value counts as false only when
        // it converts to 0.0, so 0 gives false and 3 or -1.5 give true.
        case DataSeriesType.Bool:
          if( objIn.GetType() == typeof( string ) )
          {
            try
            {
              return( bool.Parse( (string)objIn ) );
            } 
            catch 
            {
              return( System.DBNull.Value );
            }
          }
          else if( objIn.GetType() == typeof( bool ) )
          {
            return( objIn );
          }
          else if( objIn == System.DBNull.Value )
          {
            return( objIn );
          }
          else if( System.Convert.ToDouble( objIn, System.Globalization.CultureInfo.CurrentCulture ) == 0.0 )
          {
            return( false );
          }

          return( true );

        // Every accepted type, including DateTime and TimeSpan, is stored as its ToString text, so
        // DBNull here becomes its string form rather than an empty marker.
        case DataSeriesType.String:
          return( objIn.ToString() );

        // An incoming FillEffect is stored as the same instance, not a copy; a string that names
        // no colour, or DBNull, yields a default FillEffect.
        case DataSeriesType.FillEffect:
          Color color;

          if( objIn.GetType() == typeof( FillEffect ) )
          {
            objOut = (FillEffect)objIn;
          }
          else if( objIn.GetType() == typeof( Color ) )
          {
            objOut = new FillEffect( (Color)objIn );
          }
          else if( objIn.GetType() == typeof( string ) )
          {
            color = CommonFunctions.ColorFromString( (string)objIn );
            if( color != Color.Empty )
              objOut = new FillEffect( color );
            else
              objOut = new FillEffect();
          }
          else if( objIn == System.DBNull.Value )
          {
            objOut = new FillEffect();
          }
          else if( this.IsIntegerType( objIn.GetType() ) )
          {
            // The unchecked cast keeps the low 32 bits as an ARGB value; for example uint
            // 0xFFFF0000 becomes the int -65536, which is opaque red.
            objOut =  new FillEffect( Color.FromArgb( unchecked( (int)System.Convert.ToInt64( objIn ) ) ) );
          }
            
          break;

        // Line properties built from a colour use width 1; the integer branch falls through to the
        // shared return at the end, while the other branches return directly.
        case DataSeriesType.LineProperties:
          if( objIn.GetType() == typeof( LineProperties ) )
          {
            return( (LineProperties)objIn );
          }
          else if( objIn.GetType() == typeof( Color ) )
          {
            return( new LineProperties( 1, (Color)objIn ) );
          }
          else if( objIn.GetType() == typeof( string ) )
          {
            color = CommonFunctions.ColorFromString( (string)objIn );
            if( color != Color.Empty )
              return( new LineProperties( 1, color ) );
            else
              return( new LineProperties() );
          }
          else if( objIn == System.DBNull.Value )
          {
            return( new LineProperties() );
          }
          else if( this.IsIntegerType( objIn.GetType() ) )
          {
            objOut = new LineProperties( 1, Color.FromArgb( unchecked( (int)System.Convert.ToInt64( objIn ) ) ) );
          }
          break;

        // Numeric input is accepted only when it converts to an unsigned value from 0 to 27;
        // anything outside that range, or anything that fails to convert, becomes DBNull.
        case DataSeriesType.CursorType:
          if( objIn.GetType() == typeof( CursorType ) )
          {
            return( (CursorType)objIn );
          }
          else if( objIn == System.DBNull.Value )
          {
            return( objIn );
          }
          else if( objIn is IConvertible )
          {
            uint res = 0;
            try
            {
              res = (uint)((IConvertible)objIn).ToUInt32( System.Globalization.CultureInfo.CurrentCulture.NumberFormat );
            }
            catch
            {
              return( System.DBNull.Value );
            }

            if( res < 0 || res > 27 )
              return( System.DBNull.Value );

            return( (CursorType)res );
          }

            break;
  
        default:
          break;
      }

      // Only fill effects produced in this method get the current parent attached here, which
      // includes an incoming FillEffect that is passed through unchanged.
      if( objOut != null)
      {
        if( objOut.GetType() == typeof( FillEffect ) )
          ((FillEffect)objOut).UpdateBackpointers( m_Parent );
      }

      return( objOut );
    }

    /// <summary>
    /// Chooses a grid column style that matches the item type and, for doubles, the value format; a
    /// Double format that no case lists leaves the result null.
    /// </summary>
    public DataGridColumnStyle GetDataGridColumnStyle()
    {
      DataGridColumnStyle dgcsRet = null;

      switch( this.m_DataSeriesType )
      {
        case DataSeriesType.Double:
          switch( this.ValueFormatting.Format )
          {
            case ValueFormat.Custom:
              dgcsRet = new System.Windows.Forms.DataGridTextBoxColumn();
              ((System.Windows.Forms.DataGridTextBoxColumn)dgcsRet).Format = this.ValueFormatting.CustomFormat;
              return( dgcsRet );

            case ValueFormat.Date:
              return( new DataGridDateTimeColumnStyle( DataGridDateTimeFormat.Custom, this.ValueFormatting.CustomFormat, this.ValueFormatting.CultureInfo ) );

            case ValueFormat.Decimal:
              return( new System.Windows.Forms.DataGridTextBoxColumn() );

            case ValueFormat.Currency:
              dgcsRet = new DataGridTextBoxColumn();
              ((System.Windows.Forms.DataGridTextBoxColumn)dgcsRet).Format = "C";
              return( dgcsRet );

            case ValueFormat.Scientific:
              dgcsRet = new DataGridTextBoxColumn();
              ((System.Windows.Forms.DataGridTextBoxColumn)dgcsRet).Format = "E";
              return( dgcsRet );

            case ValueFormat.Percent:
              dgcsRet = new DataGridTextBoxColumn();
              ((System.Windows.Forms.DataGridTextBoxColumn)dgcsRet).Format = "P";
              return( dgcsRet );

            case ValueFormat.ShortDate:
              return( new DataGridDateTimeColumnStyle( DataGridDateTimeFormat.ShortDate, "d", this.ValueFormatting.CultureInfo ) );

            case ValueFormat.LongDate:
              return( new DataGridDateTimeColumnStyle( DataGridDateTimeFormat.LongDate, "D", this.ValueFormatting.CultureInfo ) );

            case ValueFormat.ShortTime:
              return( new DataGridDateTimeColumnStyle( DataGridDateTimeFormat.ShortTime, "T", this.ValueFormatting.CultureInfo ) );

            case ValueFormat.LongTime:
              return( new DataGridDateTimeColumnStyle( DataGridDateTimeFormat.LongTime, "F", this.ValueFormatting.CultureInfo ) );
          }
          break;

        case DataSeriesType.Bool:
          dgcsRet = new System.Windows.Forms.DataGridBoolColumn();
          ((System.Windows.Forms.DataGridBoolColumn)dgcsRet).AllowNull = false;
          break;

        case DataSeriesType.String:
          return( new System.Windows.Forms.DataGridTextBoxColumn() );

        case DataSeriesType.FillEffect:
          return( new DataGridFillEffectColumnStyle() );

        case DataSeriesType.LineProperties:
          return( new DataGridLinePropertiesColumnStyle() );

        // The combo lists the names of the enum's public static fields, which are its members, in
        // reflection order.
        case DataSeriesType.CursorType:
          Type curType = typeof( CursorType );
          ArrayList cursorValues = new ArrayList( );
          foreach( FieldInfo fieldInfo in curType.GetFields( BindingFlags.Public | BindingFlags.Static ) )
            cursorValues.Add( fieldInfo.Name );

          return( new DataGridComboBoxColumnStyle( cursorValues, true ) );
      }

      return( dgcsRet);
    }

    /// <summary>
    /// Double points are read through GetValueForIndex, so a substituted value is formatted and
    /// only a point that stays DBNull shows the empty-point label.
    /// </summary>
    internal string GetFormattedValue(int index)
    {
      switch( m_DataSeriesType  )
      {
        case DataSeriesType.Double:
          object value = this.GetValueForIndex( index );
          if( value != System.DBNull.Value )
          {
            double val = CommonFunctions.ToDouble( value );
            return( m_ValueFormat.FormatValue( val ) );
          }
          else
            return( this.m_EmptyDataPoints.m_sLabel );

        case DataSeriesType.Bool:
          // Empty bool points show the empty data point label; other points hold a bool.
          if( this[index] == System.DBNull.Value )
            return( this.m_EmptyDataPoints.m_sLabel );
          if( (bool)this[index] == false )
            return( "false" );
          else
            return( "true" );

        case DataSeriesType.String:
          return( (string)this[index] );

        case DataSeriesType.FillEffect:
          return( "" );

        case DataSeriesType.LineProperties:
          return( "" );
      }

      return( "" );
    }

    /// <summary>
    /// Largest value after empty-point substitution, so ArithmeticZero mode can make 0 the maximum;
    /// returns DBNull when no point yields a value.
    /// </summary>
    internal object GetMaxValueDbl()
    {
      double maxValue = 0.0;
      bool bDefaulMax = true;
      for( int i = 0; i < Count; i++ )
      {
        object value = this.GetValueForIndex( i );
        if( value != System.DBNull.Value )
        {
          double currValue = CommonFunctions.ToDouble( value );
          if( bDefaulMax )
          {
            maxValue = currValue;
            bDefaulMax = false;
          }
          else if( currValue > maxValue )
            maxValue = currValue;
          
        }
      }

      // The flag stays set only when every point was DBNull after substitution, or when the series
      // is empty.
      if( bDefaulMax )
        return( System.DBNull.Value );

      return( maxValue );
    }

    /// <summary>
    /// Counterpart of GetMaxValueDbl; the double.MaxValue seed is always replaced by the first real
    /// value, and DBNull is returned when there is none.
    /// </summary>
    internal object GetMinValueDbl()
    {
      double minValue = double.MaxValue;
      bool bDefaulMin = true;
      for( int i = 0; i < Count; i++ )
      {
        object value = this.GetValueForIndex( i );
        if( value != System.DBNull.Value )
        {
          double currValue = CommonFunctions.ToDouble( value );
          if( bDefaulMin )
          {
            minValue = currValue;
            bDefaulMin = false;
          }
          else if( currValue < minValue )
            minValue = currValue;
          
        }
      }

      if( bDefaulMin )
        return( System.DBNull.Value );

      return( minValue );
    }

    [EditorBrowsable( EditorBrowsableState.Never ) ]
    public virtual IRebindableParent GetParent()
    {
      return( this.m_Parent );
    }

    /// <summary>
    /// Returns the stored item, or for a DBNull item the substitute chosen by the EmptyDataPoints
    /// value mode.
    /// </summary>
    public object GetValueForIndex( int index )
    {
      if( this.m_DataSeriesType != DataSeriesType.Double )
        new System.Exception( "Only data series of type Double support this method" );

      object value = this[index];

      if( value == System.DBNull.Value )
      {
        // A mode that no case handles returns the DBNull unchanged through the final return.
        switch( m_EmptyDataPoints.m_ValueMode )
        {
          case EmptyDataPointsValueMode.Skip:
            return( System.DBNull.Value );

          case EmptyDataPointsValueMode.ArithmeticZero:
            return( 0.0 );

          // Average interpolates linearly between the nearest non-empty neighbours; for [2,
          // DBNull, DBNull, 8], index 1 gives 2 + 6*1/3 = 4 and index 2 gives 2 + 6*2/3 = 6.
          case EmptyDataPointsValueMode.Average:
            double previousValue = 0;
            double nextValue = 0;
            bool bNextValActif = false;
            bool bPrevValActif = false;
            int previousValueIndex = 0;
            int nextValueIndex = 0;

            for( int i = index - 1; i >= 0; i-- )
            {
              if( this[i] != System.DBNull.Value )
              {
                previousValue = CommonFunctions.ToDouble( this[ i ] );
                previousValueIndex = i;
                bPrevValActif = true;
                break;
              }
            }

            for( int i = index + 1; i < Count; i++ )
            {
              if( ( this[i] != System.DBNull.Value ) )
              {
                nextValue = CommonFunctions.ToDouble( this[i] );
                nextValueIndex = i;
                bNextValActif = true;
                break;
              }
            }

            // With no neighbour on either side the point stays DBNull; with a neighbour on only
            // one side, that neighbour's value is copied.
            if( ( bNextValActif == false ) && ( bPrevValActif == false ) )
              return( value );

            if( ( bNextValActif == false ) && ( bPrevValActif == true ) )
              return( previousValue );

            if( ( bNextValActif == true ) && ( bPrevValActif == false ) )
              return( nextValue );

            // Both neighbours were found, so nextValueIndex is greater than previousValueIndex and
            // the divisor is never zero.
            double d = nextValue - previousValue;
            return( ( double )previousValue + d * ( index - previousValueIndex ) / ( nextValueIndex - previousValueIndex ) );

          // CustomValue replaces every empty point with the single configured number.
          case EmptyDataPointsValueMode.CustomValue:
            return( this.m_EmptyDataPoints.m_dCustomValue );
        }
      }

      return( value );
    }

    /// <summary>
    /// Gate used before every conversion: it decides which runtime types each series type accepts,
    /// and every type accepts DBNull.
    /// </summary>
    internal bool IsCompatibleType(Type t)
    {
      switch( this.m_DataSeriesType )
      {
        case DataSeriesType.Double:  
          if( ( t == typeof( float ) )
            ||( t == typeof( double ) )
            ||(t == typeof( decimal ) )
            ||(t == typeof( string ) )
            ||(t == typeof( System.DBNull ) )
            ||( this.IsIntegerType( t ) ) )
            return( true );
          break;

        case DataSeriesType.Bool:  
          if( ( t == typeof( bool ) )
            ||( t == typeof( float ) )
            ||(t == typeof( double ) )
            ||(t == typeof( decimal ) )
            ||(t == typeof( string ) )
            ||(t == typeof( System.DBNull ) )
            ||( this.IsIntegerType( t ) ) )
            return( true );
          break;

        // String series accept the widest range of types, including char, DateTime and TimeSpan,
        // because GetCompatibleObject simply calls ToString.
        case DataSeriesType.String:
          if( ( t == typeof( float ) )
            ||(t == typeof( double ) )
            ||(t == typeof( decimal ) )
            ||(t == typeof( bool ) )
            ||(t == typeof( char ) )
            ||(t == typeof( string ) )
            ||(t == typeof( System.DateTime ) )
            ||(t == typeof( System.TimeSpan ) )
            ||(t == typeof( System.DBNull ) )
            ||( this.IsIntegerType( t ) ) )
            return( true );
          break;

        case DataSeriesType.FillEffect:
          if( ( t == typeof( FillEffect ) )
            ||( t == typeof( Color ) )
            ||(t == typeof( string ) )
            ||(t == typeof( System.DBNull ) )
            ||( this.IsIntegerType( t ) ) )
            return( true );
          break;

        case DataSeriesType.LineProperties:
          if( ( t == typeof( LineProperties ) )
            ||( t == typeof( Color ) )
            ||(t == typeof( string ) )
            ||(t == typeof( System.DBNull ) )
            ||( this.IsIntegerType( t ) ) )
            return( true );
          break;

        // Cursor series accept only the enum, DBNull and the integer types listed below; strings
        // are rejected.
        case DataSeriesType.CursorType:
          if( ( t == typeof( CursorType ) )
            ||(t == typeof( System.DBNull ) )
            ||( this.IsIntegerType( t ) ) )
            return( true );
          break;

        default:
          return( false );
      }

      return( false );
    }

    /// <summary>
    /// Only these integer types count: byte and sbyte are not in the list, so they are rejected
    /// wherever a series relies on the integer case.
    /// </summary>
    internal bool IsIntegerType(Type t)
    {
      if( ( t == typeof( int ) )
        || (t == typeof( long ) )
        || (t == typeof( short ) )
        || (t == typeof( int ) )
        || (t == typeof( long ) )
        || (t == typeof( ushort ) )
        || (t == typeof( uint ) )
        || (t == typeof( ulong ) ) )
        return( true );
      
      return( false );
    }

    /// <summary>
    /// Opposite of ExtractSubset: removes the listed positions and scans backwards for the same
    /// reason.
    /// </summary>
    public void RemoveSubset( DataSeriesSubset subset)
    {
      for(int i = this.Count - 1; i >= 0; i-- )
      {
        if( subset.Contains( i ) )
          this.RemoveAt( i );
      }
    }

    /// <summary>
    /// Assigns a replacement into the caller's field through the ref parameter, keeping the
    /// original's item type and, when the replacement has no name, the original's name, and then
    /// re-parents the replacement.
    /// </summary>
    internal static void ReplaceDataSeries( IRebindableParent parent, ref DataSeries replacedSeries, DataSeries replaceWithSeries )
    {
      if( replaceWithSeries == null )
        throw( new System.Exception( "The null value cannot be assigned to a data series property" ) );
        
      // On a type mismatch a clone is used, so the caller's object is left untouched; only the
      // type field changes, and the cloned items keep the form they had under the source type.
      if( replacedSeries.DataSeriesType != replaceWithSeries.DataSeriesType )
      {
        replaceWithSeries = (DataSeries)replaceWithSeries.Clone();
        replaceWithSeries.m_DataSeriesType = replacedSeries.DataSeriesType;
      }

      // The name is inherited only when the replacement's name is exactly empty.
      if( replaceWithSeries.Name == "" )
        replaceWithSeries.Name = replacedSeries.Name;

      replacedSeries = replaceWithSeries;
      replaceWithSeries.UpdateBackpointers( parent );
    }

    [EditorBrowsable( EditorBrowsableState.Never ) ]
    public virtual void SetParent(IRebindableParent parent)
    {
      this.m_Parent = parent;
    }

    /// <summary>
    /// Overwrites existing positions in place and never grows the series; for example index 2 with
    /// 3 items needs Count of at least 5.
    /// </summary>
    public override void SetRange( int index, ICollection c )
    {
      if( c == null )
        throw( new System.ArgumentNullException( "The specified collection cannot be a null reference" ) );

      if((index < 0 )||( index + c.Count > this.Count ) )
        throw( new System.ArgumentOutOfRangeException( "index is not valid" ) );

      IEnumerator ie = c.GetEnumerator();
      if( ie == null )
        throw( new System.Exception( "An error occured while obtaining the enumerator from the collection interface" ) );

      ie.Reset();
      int count = 0;
      while( ie.MoveNext() )
      {
        if( !this.IsCompatibleType( ie.Current.GetType() ) )
          throw( new System.Exception( "The enumerator contains objects incompatible with the data series type" ) );

        // Writes go through base to avoid running the indexer's check again; if a later element is
        // incompatible, the earlier positions have already been overwritten.
        base[ index + count] = this.GetCompatibleObject( ie.Current );
        count++;
      }
    }

    /// <summary>
    /// The default comparer overload only allows Double, String or Bool series, and the sort runs
    /// through a temporary one-element DataSeriesCollection.
    /// </summary>
    public void Sort( DataSeriesSortOrder order )
    {
      if( ( this.m_DataSeriesType != DataSeriesType.Double )
        &&( this.m_DataSeriesType != DataSeriesType.String )
        &&( this.m_DataSeriesType != DataSeriesType.Bool )
        )
        throw( new System.Exception( "Only data series of type Double, String or Bool can be sorted with the default Sort operation" ) );

      DataSeriesCollection collection = new DataSeriesCollection();
      ((ArrayList)collection).Add( this );
      collection.Sort( order, Comparer.Default );
    }

    /// <summary>
    /// No type restriction here; the supplied comparer has to handle whatever item type the series
    /// holds.
    /// </summary>
    public void Sort( DataSeriesSortOrder order, IComparer iComparer )
    {
      DataSeriesCollection collection = new DataSeriesCollection();
      ((ArrayList)collection).Add( this );
      collection.Sort( order, iComparer );
    }

    /// <summary>
    /// Call after attaching the series to a new owner or after deserialization, since m_Parent is
    /// not serialized; fill-effect items also get the parent.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never ) ]
    public void UpdateBackpointers(IRebindableParent parent)
    {
      this.m_Parent = parent;

      ReflectorReplicator reflectorReplicator = new ReflectorReplicator();
      reflectorReplicator.UpdateBackpointers( this, parent );

      // Fill-effect items are the only items that get the parent pushed to them individually.
      if( this.m_DataSeriesType == DataSeriesType.FillEffect )
      {
        foreach( FillEffectBase fill in this )
        { 
          fill.UpdateBackpointers( parent);
        }
      }
    }
    #endregion
    #region Properties

    [DefaultValue( "" ),
    Description( "Specifies the column name of the data source bound to this data series." ),
    Category( "DataBinding" ) ]
    public string ColumnName
    {
      get{ return( this.m_sColumnName ); }
      set{ this.m_sColumnName = value; }
    }
    
    [Description( "Determines the type of objects contained in this data series." ),
    Category( "General" ) ]
    public DataSeriesType DataSeriesType
    {
      get{ return( this.m_DataSeriesType ); }
    }

    [Description( "Controls the way in which empty data points are analized." ),
    Category( "EmptyDataPoints" ) ]
    public EmptyDataPoints EmptyDataPoints
    {
      get
      {
        if( this.m_DataSeriesType != DataSeriesType.Double )
          new System.Exception( "Only data series of type Double support empty data points" );

        return( this.m_EmptyDataPoints ); 
      }
      set{ this.m_EmptyDataPoints = value; }
    }

    [DefaultValue( false ),
    Description( "Specifies whether the DataBinding is enabled for this data series." ),
    Category( "DataBinding" ) ]
    public bool IsBind
    {
      get{ return( this.m_bIsBind ); }
      set{ this.m_bIsBind = value; }
    }

    /// <summary>
    /// The getter returns the stored item as it is, with no empty-point substitution; use
    /// GetValueForIndex to get substituted values.
    /// </summary>
    public override object this[int index]
    {
      get{ return( base[index] ); }
      // Assignment follows the same check-then-convert path as Add, so a string written into a
      // Double series is stored as a double or as DBNull.
      set
      {
        if( !this.IsCompatibleType( value.GetType() ) )
          throw( new System.ArgumentException( "The specified object type is not compatible with the data series type" ) );

        base[index] = this.GetCompatibleObject( value );
      }
    }

    [
    Description("Specifies the Name of the data series."),
    Category("General")
    ]
    public string Name
    {
      get{ return( this.m_sName ); }
      set{ this.m_sName = value; }
    }

    [Description( "Controls the formatting of the values contained in the data series." ),
    Category( "Formatting" ) ]
    public ValueFormatting ValueFormatting
    {
      get{ return( this.m_ValueFormat ); }
      set{ this.m_ValueFormat = value; }
    }
    #endregion
  }
}
