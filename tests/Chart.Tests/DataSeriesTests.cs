/*
 * Tests the typed data series and collections behind chart series, without rendering. Doubles and
 * Strings build a lone value or label series. Collection groups several series so row-wise
 * operations can be checked across all of them: filling from tables, sorting, aligning, extracting
 * subsets and exporting. Each test asserts exact contents after a call. This includes how
 * unconvertible input becomes DBNull, how index ranges and empty points are treated, and which
 * calls throw.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xunit;

namespace Chart.Tests
{
  public class DataSeriesTests
  {
    private static DataSeries Doubles( params object[] arrValues )
    {
      // Named d with the Values mask; the export test expects that name for the first column.
      DataSeries series = new DataSeries( DataSeriesType.Double, "d", DataSeriesMask.Values );
      series.AddRange( arrValues );
      return series;
    }

    private static DataSeries Strings( string sName, params string[] arrValues )
    {
      // Labels mask with a caller-chosen name, which FindByName and ExportToDataTable match
      // case-sensitively.
      DataSeries series = new DataSeries( DataSeriesType.String, sName, DataSeriesMask.Labels );
      series.AddRange( arrValues );
      return series;
    }

    private static DataSeriesCollection Collection( params DataSeries[] arrSeries )
    {
      DataSeriesCollection collection = new DataSeriesCollection();
      collection.AddRange( arrSeries );
      return collection;
    }

    /// <summary>
    /// Each adder appends one entry to every data series it feeds, so a point keeps the same index
    /// in values, labels and appearance.
    /// </summary>
    [Fact]
    public void SeriesAddersFillTheirDataSeriesInStep()
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        SeriesCollection series = control.Charts[0].Series;
        BarSeries bar = (BarSeries)series.Add( SeriesType.Bar );
        // Fill and line overrides are stored at the point's index in the Appearance series.
        bar.Add( 10, "a", new FillEffect( Color.Red ), new LineProperties( 2, Color.Blue ) );
        bar.Add( 20, "b" );
        Assert.Equal( new object[] { 10.0, 20.0 }, bar.Values.ToArray() );
        Assert.Equal( new object[] { "a", "b" }, bar.Labels.ToArray() );
        Assert.Equal( Color.Red, ( (FillEffect)bar.Appearance.FillEffects[0] ).Color );
        Assert.Equal( 2, ( (LineProperties)bar.Appearance.LineProperties[0] ).Width );

        StockSeries stock = (StockSeries)series.Add( SeriesType.Stock );
        // Argument order is open, high, low, close, then X value, as the assertion reads them
        // back.
        stock.AddStock( 1, 4, 0.5, 3, 7 );
        Assert.Equal( new object[] { 1.0, 4.0, 0.5, 3.0, 7.0 }, new object[] { stock.OpenValues[0],
          stock.HighValues[0], stock.LowValues[0], stock.CloseValues[0], stock.XValues[0] } );

        BubbleSeries bubble = (BubbleSeries)series.Add( SeriesType.Bubble );
        // Order: value, X value, size, label.
        bubble.AddBubble( 5, 6, 2, "x" );
        Assert.Equal( new object[] { 5.0, 6.0, 2.0, "x" }, new object[] { bubble.Values[0], bubble.XValues[0],
          bubble.Sizes[0], bubble.Labels[0] } );

        PieSeries pie = (PieSeries)series.Add( SeriesType.Pie );
        // Order: value, detachment, label.
        pie.AddPie( 30, 0.5, "slice" );
        Assert.Equal( new object[] { 30.0, 0.5, "slice" }, new object[] { pie.Values[0], pie.Detachments[0], pie.Labels[0] } );
      }
    }

    /// <summary>
    /// Adding converts each item to the series type: text that does not parse becomes DBNull, while
    /// a type with no conversion, such as bool or Color into doubles, throws.
    /// </summary>
    [Fact]
    public void AddConvertsValuesToTheSeriesTypeOrRefusesThem()
    {
      DataSeries doubles = Doubles( 5, "7", "abc", DBNull.Value );
      // 5 becomes 5.0 and "7" becomes 7.0; "abc" cannot be parsed and is stored as DBNull, like
      // the DBNull itself.
      Assert.Equal( new object[] { 5.0, 7.0, DBNull.Value, DBNull.Value }, doubles.ToArray() );
      Assert.Throws<ArgumentException>( () => doubles.Add( true ) );
      Assert.Throws<ArgumentException>( () => doubles[0] = Color.Red );
      doubles[0] = "9";
      Assert.Equal( 9.0, doubles[0] );
      // SetRange overwrites in place from index 2, turning the four items into 9, 7, 1, 2 without
      // growing the series.
      doubles.SetRange( 2, new object[] { 1, 2 } );
      Assert.Equal( new object[] { 9.0, 7.0, 1.0, 2.0 }, doubles.ToArray() );
      // From index 3 the two items would need an index 4 that does not exist, so it throws rather
      // than appending.
      Assert.Throws<ArgumentOutOfRangeException>( () => doubles.SetRange( 3, new object[] { 1, 2 } ) );

      DataSeries bools = new DataSeries( DataSeriesType.Bool, "b", DataSeriesMask.None );
      bools.AddRange( new object[] { 0, 3, "true", "maybe" } );
      // 0 is false and any other number true; "maybe" is no boolean and becomes DBNull.
      Assert.Equal( new object[] { false, true, true, DBNull.Value }, bools.ToArray() );
      // Formatting that empty point yields a fresh EmptyDataPoints' label.
      Assert.Equal( new EmptyDataPoints().m_sLabel, bools.GetFormattedValue( 3 ) );

      DataSeries fills = new DataSeries( DataSeriesType.FillEffect, "f", DataSeriesMask.FillEffects );
      // An ARGB integer of any width, such as a database's bigint column, is a colour.
      fills.AddRange( new object[] { Color.Green, "Blue", Color.Red.ToArgb(), 0xFF0000FFL } );
      // All four inputs must end as colours: a Color, a colour name, a 32-bit ARGB int and a
      // 64-bit value the assertion expects to be blue.
      Assert.Equal( new[] { Color.Green.ToArgb(), Color.Blue.ToArgb(), Color.Red.ToArgb(), Color.Blue.ToArgb() },
        new[] { ( (FillEffect)fills[0] ).Color.ToArgb(), ( (FillEffect)fills[1] ).Color.ToArgb(), ( (FillEffect)fills[2] ).Color.ToArgb(), ( (FillEffect)fills[3] ).Color.ToArgb() } );

      DataSeries cursors = new DataSeries( DataSeriesType.CursorType, "c", DataSeriesMask.Cursors );
      cursors.AddRange( new object[] { 3, 28 } );
      // 3 converts to the enum value while 28 is refused and stored as DBNull.
      Assert.Equal( new object[] { (CursorType)3, DBNull.Value }, cursors.ToArray() );

      DataSeries strings = Strings( "s" );
      strings.Add( 3 );
      // A string series takes any value by its text, so 3 becomes "3".
      Assert.Equal( "3", strings[0] );
    }

    /// <summary>
    /// Filling replaces the contents: the 99 is gone and the null price becomes DBNull.
    /// </summary>
    [Fact]
    public void FillFromDataTableAndDataViewReplaceTheValuesRowByRow()
    {
      DataTable table = new DataTable( "t" );
      table.Columns.Add( "Price", typeof( int ) );
      table.Columns.Add( "Name", typeof( string ) );
      table.Columns.Add( "When", typeof( DateTime ) );
      table.Rows.Add( 3, "c", DateTime.Now );
      table.Rows.Add( DBNull.Value, "a", DateTime.Now );
      table.Rows.Add( 1, "b", DateTime.Now );

      DataSeries prices = Doubles( 99 );
      prices.FillFromDataTable( table, "Price" );
      Assert.Equal( new object[] { 3.0, DBNull.Value, 1.0 }, prices.ToArray() );

      DataSeries names = Strings( "n", "old" );
      DataSeriesCollection collection = Collection( prices, names );
      // The view keeps rows with a price, sorted by name, so rows b (1) and c (3) remain in that
      // order; both series are filled in that same row order.
      DataView view = new DataView( table, "Price IS NOT NULL", "Name", DataViewRowState.CurrentRows );
      collection.FillFromDataView( view, new[] { "Price", "Name" } );
      Assert.Equal( new object[] { 1.0, 3.0 }, prices.ToArray() );
      Assert.Equal( new object[] { "b", "c" }, names.ToArray() );

      // Bad columns throw before the series are touched by a row.
      Assert.Throws<Exception>( () => collection.FillFromDataTable( table, new[] { "Price" } ) );
      Assert.Throws<Exception>( () => collection.FillFromDataTable( table, new[] { "Price", "Missing" } ) );
      Assert.Throws<Exception>( () => prices.FillFromDataView( view, "When" ) );
      // After the failed fills, prices holds neither its old values nor a partial row.
      Assert.Empty( prices );

      // Items are converted one by one as Add does, so "5" becomes 5.0.
      prices.FillFromEnumerable( new ArrayList { 4, "5" } );
      Assert.Equal( new object[] { 4.0, 5.0 }, prices.ToArray() );
    }

    /// <summary>
    /// FillRandom replaces the contents with whole numbers from 0 to 99; FillRandomRange draws from
    /// min up to but excluding max, and equal bounds give that bound.
    /// </summary>
    [Fact]
    public void FillRandomGivesValuesInItsRange()
    {
      DataSeries doubles = Doubles( 1000 );
      doubles.FillRandom( 200 );
      Assert.Equal( 200, doubles.Count );
      // The 0 to 99 range together with the Floor check means whole numbers only.
      Assert.All( doubles.ToArray(), v => Assert.InRange( (double)v, 0, 99 ) );
      Assert.All( doubles.ToArray(), v => Assert.Equal( Math.Floor( (double)v ), (double)v ) );

      doubles.FillRandomRange( 100, 5, 8 );
      // Bounds 5 and 8 allow only 5, 6 or 7; 8 is never drawn.
      Assert.All( doubles.ToArray(), v => Assert.InRange( (double)v, 5, 7 ) );
      doubles.FillRandomRange( 3, 4, 4 );
      Assert.Equal( new object[] { 4.0, 4.0, 4.0 }, doubles.ToArray() );
      // A min above max throws ArgumentException; a string series refuses a numeric range.
      Assert.Throws<ArgumentException>( () => doubles.FillRandomRange( 3, 5, 4 ) );
      Assert.Throws<Exception>( () => Strings( "s" ).FillRandomRange( 3, 0, 4 ) );

      DataSeries strings = Strings( "s" );
      strings.FillRandom( 20 );
      // Random strings are str followed by one or two digits.
      Assert.All( strings.ToArray(), v => Assert.Matches( "^str[0-9]{1,2}$", (string)v ) );

      DataSeries fills = new DataSeries( DataSeriesType.FillEffect, "f", DataSeriesMask.FillEffects );
      fills.FillRandom( 5 );
      // Random fill colours are fully opaque.
      Assert.All( fills.ToArray(), v => Assert.Equal( 255, ( (FillEffect)v ).Color.A ) );
    }

    /// <summary>
    /// Values are 4, empty, −2, 6 and the subset runs 0 to 5, past the last index 3; evaluation
    /// stops at the end and skips the empty point, so SUM = 8, AVE = 8/3 over three points, ABSSUM
    /// = 4 + 2 + 6 = 12.
    /// </summary>
    [Fact]
    public void EvaluateSkipsEmptyPointsAndStopsAtTheEndOfTheSeries()
    {
      DataSeries values = Doubles( 4, DBNull.Value, -2, 6 );
      DataSeriesSubset all = new DataSeriesSubset();
      all.AddRange( 0, 5 );
      Assert.Equal( -2, values.Evaluate( "MIN", all ) );
      Assert.Equal( 6, values.Evaluate( "MAX", all ) );
      Assert.Equal( 8 / 3.0, values.Evaluate( "AVE", all ), 10 );
      Assert.Equal( 8, values.Evaluate( "SUM", all ) );
      Assert.Equal( 12, values.Evaluate( "ABSSUM", all ) );
      Assert.Equal( 4, values.Evaluate( "FIRST", all ) );
      Assert.Equal( 6, values.Evaluate( "LAST", all ) );

      DataSeriesSubset negative = new DataSeriesSubset();
      negative.AddIndex( 2 );
      // MAX over the lone −2 gives −2, so the maximum does not start from zero.
      Assert.Equal( -2, values.Evaluate( "MAX", negative ) );
      DataSeriesSubset empty = new DataSeriesSubset();
      empty.AddIndex( 1 );
      // A subset holding only the empty point evaluates to 0.
      Assert.Equal( 0, values.Evaluate( "MIN", empty ) );

      values.EmptyDataPoints.ValueMode = EmptyDataPointsValueMode.Average;
      // In Average mode the empty point counts as 1, the mean of its neighbours 4 and −2, not the
      // series mean 8/3.
      Assert.Equal( 1, values.Evaluate( "SUM", empty ) );
      values.EmptyDataPoints.ValueMode = EmptyDataPointsValueMode.ArithmeticZero;
      // ArithmeticZero makes the empty point read as 0.
      Assert.Equal( 0.0, values.GetValueForIndex( 1 ) );

      // Function names are case-sensitive, and a string series cannot be evaluated.
      Assert.Throws<ArgumentException>( () => values.Evaluate( "min", all ) );
      Assert.Throws<Exception>( () => Strings( "s", "a" ).Evaluate( "SUM", all ) );
    }

    [Fact]
    public void FindReturnsTheFirstMatchingIndex()
    {
      DataSeries values = Doubles( 3, 9, 1, 9, 1 );
      // The maximum 9 first appears at index 1 and the minimum 1 at index 2; later duplicates are
      // not returned.
      Assert.Equal( 1, values.FindMaxValue() );
      Assert.Equal( 2, values.FindMinValue() );
      // The search starts at index 2, so the 9 at index 1 is skipped and index 3 is found.
      Assert.Equal( 3, values.FindValue( 9, 2 ) );
      Assert.Equal( -1, values.FindValue( 5 ) );
      // No match and an empty series both give −1; a negative start throws.
      Assert.Equal( -1, Doubles().FindMaxValue() );
      Assert.Throws<ArgumentException>( () => values.FindValue( 9, -1 ) );

      DataSeries names = Strings( "names", "x", "y", "x" );
      Assert.Equal( 2, names.FindString( "x", 1 ) );
      // String search is case-sensitive: from index 1, x is found at 2, while X is never found.
      Assert.Equal( -1, names.FindString( "X" ) );
      Assert.Throws<Exception>( () => names.FindMinValue() );

      DataSeriesCollection collection = Collection( values, names );
      Assert.Same( names, collection.FindByName( "names" ) );
      Assert.Null( collection.FindByName( "Names" ) );
    }

    [Fact]
    public void FilterAndSubsetOperationsSelectIndexRanges()
    {
      DataSeries values = Doubles( 5, 1, 7, 7, 2, 9, 3 );
      // Of 5, 1, 7, 7, 2, 9, 3, those above 5 are at indices 2, 3 and 5; consecutive indices print
      // as a range, giving 2-3,5.
      Assert.Equal( "2-3,5", values.Filter( CompareMethod.More, 5 ).ToString() );
      Assert.Equal( "0,2-3,5", values.Filter( CompareMethod.MoreOrEqual, 5 ).ToString() );
      Assert.Equal( "1,4", values.Filter( CompareMethod.Less, 3 ).ToString() );
      Assert.Equal( "1,4,6", values.Filter( CompareMethod.LessOrEqual, 3 ).ToString() );
      Assert.Equal( "2-3", values.Filter( CompareMethod.Equal, 7 ).ToString() );
      Assert.Equal( "0-1,4-6", values.Filter( CompareMethod.NotEqual, 7 ).ToString() );

      DataSeriesSubset subset = new DataSeriesSubset();
      subset.AddRange( 8, 11 );
      subset.AddIndex( 1 );
      subset.AddIndex( 3 );
      subset.AddIndex( 2 );
      // Ranges are inclusive and adjacent indices merge: 1, 2 and 3 join into 1-3, kept in
      // ascending order however they were added.
      Assert.Equal( "1-3,8-11", subset.ToString() );
      subset.RemoveIndex( 9 );
      // Removing 9 splits 8-11 into 8 and 10-11; removing 2 to 8 inclusive then leaves 1 and
      // 10-11.
      subset.RemoveRange( 2, 8 );
      Assert.Equal( "1,10-11", subset.ToString() );
      Assert.True( subset.Contains( 10 ) );
      Assert.False( subset.Contains( 9 ) );
      Assert.Equal( new[] { 1, 10, 11 }, subset.Cast<int>() );
      // A range whose start exceeds its end throws ArgumentException.
      Assert.Throws<ArgumentException>( () => subset.AddRange( 4, 3 ) );

      DataSeriesSubset other = new DataSeriesSubset();
      other.AddRange( 0, 10 );
      DataSeriesSubset copy = new DataSeriesSubset();
      // FromSubset resets copy to subset's indices each time, so every operation below starts from
      // 1,10-11.
      copy.FromSubset( subset );
      copy.Combine( other );
      // Union with 0-10 fills the gaps: 0-11.
      Assert.Equal( "0-11", copy.ToString() );
      copy.FromSubset( subset );
      copy.Intersect( other );
      // Intersection keeps 1 and 10; subtraction below keeps only 11.
      Assert.Equal( "1,10", copy.ToString() );
      copy.FromSubset( subset );
      copy.Subtract( other );
      Assert.Equal( "11", copy.ToString() );
      Assert.Equal( "1,10-11", ( (DataSeriesSubset)subset.Clone() ).ToString() );

      DataSeriesSubset high = values.Filter( CompareMethod.More, 5 );
      DataSeries labels = Strings( "l", "a", "b", "c", "d", "e", "f", "g" );
      // A copy of values goes into the collection so extracting does not also change values, which
      // RemoveSubset checks separately.
      DataSeriesCollection collection = Collection( Doubles( values.ToArray() ), labels );
      collection.ExtractSubset( high );
      // ExtractSubset keeps only rows 2, 3 and 5 in every series of the collection: c, d, f.
      Assert.Equal( new object[] { "c", "d", "f" }, labels.ToArray() );
      values.RemoveSubset( high );
      // RemoveSubset does the opposite on one series: the 7, 7 and 9 go, leaving 5, 1, 2, 3.
      Assert.Equal( new object[] { 5.0, 1.0, 2.0, 3.0 }, values.ToArray() );
    }

    [Fact]
    public void SortOrdersEveryRowByTheMasterSeriesAndKeepsEqualKeysInOrder()
    {
      DataSeries labels = Strings( "l", "a", "b", "c", "d" );
      DataSeries keys = Doubles( 3, 1, 3, 2 );
      DataSeriesCollection collection = Collection( labels, keys );
      // Index 2 is past the two series and is refused.
      Assert.Throws<Exception>( () => collection.MasterDataSeries = 2 );
      collection.MasterDataSeries = 1;

      // Keys 3, 1, 3, 2 with labels a, b, c, d sort to 1 b, 2 d, 3 a, 3 c: a stays before c
      // because equal keys keep their order.
      collection.Sort( DataSeriesSortOrder.Ascending );
      Assert.Equal( new object[] { 1.0, 2.0, 3.0, 3.0 }, keys.ToArray() );
      Assert.Equal( new object[] { "b", "d", "a", "c" }, labels.ToArray() );
      collection.Sort( DataSeriesSortOrder.Descending );
      // Descending from b, d, a, c gives a, c, d, b; the equal keys a and c still keep their
      // order.
      Assert.Equal( new object[] { "a", "c", "d", "b" }, labels.ToArray() );

      collection.MasterDataSeries = 0;
      collection.Sort( DataSeriesSortOrder.Ascending, new CaseInsensitiveComparer() );
      // Sorting labels a, c, d, b back to a, b, c, d carries the keys along row by row: 3, 1, 3,
      // 2.
      Assert.Equal( new object[] { 3.0, 1.0, 3.0, 2.0 }, keys.ToArray() );

      labels.Add( "e" );
      // With five labels against four keys the collection cannot sort; a fill-effect master cannot
      // be sorted either.
      Assert.Throws<Exception>( () => collection.Sort( DataSeriesSortOrder.Ascending ) );
      DataSeriesCollection fills = Collection( new DataSeries( DataSeriesType.FillEffect, "f", DataSeriesMask.FillEffects ) );
      Assert.Throws<Exception>( () => fills.Sort( DataSeriesSortOrder.Ascending ) );

      // A lone series sorts itself.
      labels.Sort( DataSeriesSortOrder.Descending );
      Assert.Equal( new object[] { "e", "d", "c", "b", "a" }, labels.ToArray() );
    }

    [Fact]
    public void AlignPadsWithTypeDefaultsAndExportGivesOneTypedColumnPerSeries()
    {
      DataSeries values = Doubles( 1, DBNull.Value, 3 );
      DataSeries labels = Strings( "Label", "a" );
      DataSeries flags = new DataSeries( DataSeriesType.Bool, "Flag", DataSeriesMask.None );
      DataSeries fills = new DataSeries( DataSeriesType.FillEffect, "Fill", DataSeriesMask.FillEffects );
      DataSeriesCollection collection = Collection( values, labels, flags, fills );
      // Counts are 3, 1, 0 and 0, so the collection is not aligned and cannot be exported.
      Assert.False( collection.IsAligned() );
      Assert.Throws<Exception>( () => collection.ExportToDataTable( "t" ) );

      // Align pads every series to the longest, 3 rows, with its type's default: an empty string,
      // true and a red fill.
      collection.Align();
      Assert.True( collection.IsAligned() );
      Assert.Equal( new object[] { "a", "", "" }, labels.ToArray() );
      Assert.Equal( new object[] { true, true, true }, flags.ToArray() );
      Assert.Equal( Color.Red.ToArgb(), ( (FillEffect)fills[2] ).Color.ToArgb() );

      DataTable table = collection.ExportToDataTable( "t" );
      Assert.Equal( "t", table.TableName );
      // One column per series in collection order, named after the series and typed from it.
      Assert.Equal( new[] { "d", "Label", "Flag", "Fill" }, table.Columns.Cast<DataColumn>().Select( c => c.ColumnName ) );
      Assert.Equal( new[] { typeof( double ), typeof( string ), typeof( bool ), typeof( FillEffect ) },
        table.Columns.Cast<DataColumn>().Select( c => c.DataType ) );
      // DBNull survives export.
      Assert.Equal( new object[] { 1.0, DBNull.Value, 3.0 }, table.Rows.Cast<DataRow>().Select( r => r[0] ) );
      // Fill objects go into the table as the same instances, not copies.
      Assert.Same( fills[1], table.Rows[1]["Fill"] );
    }

    [Fact]
    public void GetDataSeriesReturnsTheSeriesTheMasksSelect()
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        StockSeries stock = (StockSeries)control.Charts[0].Series.Add( SeriesType.Stock );
        stock.AddStock( 1, 4, 0.5, 3 );
        stock.AddStock( 2, 5, 1.5, 4 );
        stock.Labels.Add( "first" );

        // The All mask with no exclusions includes the open, high and tooltip series; false leaves
        // lengths alone, so labels keeps its single entry.
        DataSeriesCollection all = stock.GetDataSeries( DataSeriesMask.All, DataSeriesMask.None, false );
        Assert.Contains( stock.OpenValues, all.Cast<DataSeries>() );
        Assert.Contains( stock.HighValues, all.Cast<DataSeries>() );
        Assert.Contains( stock.Interactivity.Tooltips, all.Cast<DataSeries>() );
        Assert.Equal( 1, stock.Labels.Count );

        DataSeriesCollection some = stock.GetDataSeries( DataSeriesMask.Values | DataSeriesMask.Labels |
          DataSeriesMask.CloseValues | DataSeriesMask.Appearance, DataSeriesMask.LineProperties, true );
        // For a stock series the Values mask picks the open values, and Appearance without
        // LineProperties leaves the fill effects; the result is ordered open, labels, fills,
        // close.
        Assert.Equal( new[] { stock.OpenValues, stock.Labels, stock.Appearance.FillEffects, stock.CloseValues },
          some.Cast<DataSeries>() );
        // Passing true aligns the returned series to the two points: labels gains an empty string
        // and the fills grow to two.
        Assert.Equal( new object[] { "first", "" }, stock.Labels.ToArray() );
        Assert.Equal( 2, stock.Appearance.FillEffects.Count );

        // The grid and the editors write edited copies back.
        DataSeries high = (DataSeries)stock.HighValues.Clone();
        high[0] = 9;
        // SetDataSeries puts the given instance in place of the series with the same role and
        // makes the stock series its parent.
        stock.SetDataSeries( Collection( high ) );
        Assert.Same( high, stock.HighValues );
        Assert.Same( stock, high.GetParent() );
      }
    }
  }
}
