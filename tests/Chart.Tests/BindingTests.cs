using System.Data;
using System.Data.Odbc;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xunit;

namespace Chart.Tests
{
  public class BindingTests
  {
    static BarSeries BoundBar( ChartControl control, int nDataSourceIndex )
    {
      Xceed.Chart.Core.Chart chart = control.Charts[0];
      chart.DataSourceIndex = nDataSourceIndex;
      BarSeries bar = (BarSeries)chart.Series.Add( SeriesType.Bar );
      bar.Values.ColumnName = "amount";
      bar.Values.IsBind = true;
      return bar;
    }

    static DataSet Amounts( params double[] values )
    {
      DataSet dataSet = new DataSet();
      DataTable table = dataSet.Tables.Add( "values" );
      table.Columns.Add( "label", typeof( string ) );
      table.Columns.Add( "amount", typeof( double ) );
      foreach( double value in values )
        table.Rows.Add( "v" + value, value );
      return dataSet;
    }

    [Fact]
    public void DataSetFillsBoundSeriesAndRowChangesRefresh()
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        DataSet dataSet = Amounts( 10, 20, 30 );
        control.DataBindingManager.AddDataSource( dataSet );
        BarSeries bar = BoundBar( control, 0 );
        control.UpdateFromDataSources();
        Assert.Equal( new object[] { 10.0, 20.0, 30.0 }, bar.Values.ToArray() );

        dataSet.Tables[0].Rows[1]["amount"] = 25.0;
        Assert.Equal( new object[] { 10.0, 25.0, 30.0 }, bar.Values.ToArray() );
      }
    }

    [Fact]
    public void OdbcAdapterFillsBoundSeriesAndUpdatesRefresh()
    {
      using( OdbcConnection connection = new OdbcConnection( "DSN=chart" ) )
      using( ChartControl control = new ChartControl( false ) )
      {
        connection.Open();
        new OdbcCommand( "DELETE FROM chart_values; INSERT INTO chart_values VALUES (1, 'a', 5), (2, 'b', 7)", connection ).ExecuteNonQuery();
        connection.Close();
        OdbcDataAdapter adapter = new OdbcDataAdapter( "SELECT id, label, amount FROM chart_values ORDER BY id", connection );
        control.DataBindingManager.AddDataSource( adapter );
        BarSeries bar = BoundBar( control, 0 );
        bar.Labels.ColumnName = "label";
        bar.Labels.IsBind = true;
        control.UpdateFromDataSources();
        Assert.Equal( new object[] { 5.0, 7.0 }, bar.Values.ToArray() );
        Assert.Equal( new object[] { "a", "b" }, bar.Labels.ToArray() );

        new OdbcCommandBuilder( adapter );
        DataSet dataSet = new DataSet();
        adapter.Fill( dataSet );
        dataSet.Tables[0].Rows[0]["amount"] = 9.0;
        dataSet.Tables[0].Rows[1]["amount"] = 3.0;
        adapter.Update( dataSet );
        Assert.Equal( new object[] { 9.0, 3.0 }, bar.Values.ToArray() );
      }
    }
  }
}
