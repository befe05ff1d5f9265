/*
 * Tests the chart control's data binding at run time and its support in the forms designer. The
 * run-time tests bind a bar series to a DataSet or an ODBC adapter and check that the values
 * follow fills, row edits and adapter updates. The design-time tests build a DesignSurface whose
 * root is a Form, site a ChartControl on it, and check the generated code, the serializer swap,
 * the designer verbs and the data binding wizard. Each test adds its data source, binds the
 * series, then calls UpdateFromDataSources, in that order. The ODBC tests need the named DSN with
 * a chart_values table of id, label and amount columns.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.CSharp;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xunit;
using static Chart.Tests.TestUtil;

namespace Chart.Tests
{
  public class BindingTests
  {
    /// <summary>
    /// Points the first chart at the data source with the given index, meaning its position in the
    /// DataBindingManager list, so the index must match the order of AddDataSource calls. It then
    /// adds a bar series whose Values bind to the "amount" column.
    /// </summary>
    static BarSeries BoundBar( ChartControl control, int nDataSourceIndex )
    {
      Xceed.Chart.Core.Chart chart = control.Charts[0];
      chart.DataSourceIndex = nDataSourceIndex;
      BarSeries bar = (BarSeries)chart.Series.Add( SeriesType.Bar );
      bar.Values.ColumnName = "amount";
      bar.Values.IsBind = true;
      return bar;
    }

    /// <summary>
    /// Builds one table, "values", with a string label and a double amount for each value; for
    /// example, 10 gives the row ("v10", 10.0). The column order is label, amount, which
    /// GetColumnNames(0) asserts later.
    /// </summary>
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
        // Bound values come back boxed as double, so the expected array holds 10.0 and not the int
        // 10.
        Assert.Equal( new object[] { 10.0, 20.0, 30.0 }, bar.Values.ToArray() );

        // Only one cell changes and no update call follows, yet the series must read 10, 25, 30;
        // the test expects the control to track row changes of the bound table.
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
        // Resets the table to the two known rows (1, a, 5) and (2, b, 7) so that every run asserts
        // the same values.
        new OdbcCommand( "DELETE FROM chart_values; INSERT INTO chart_values VALUES (1, 'a', 5), (2, 'b', 7)", connection ).ExecuteNonQuery();
        connection.Close();
        // The connection is closed before the adapter gets it; the adapter's Fill opens and closes
        // a closed connection itself.
        OdbcDataAdapter adapter = new OdbcDataAdapter( "SELECT id, label, amount FROM chart_values ORDER BY id", connection );
        control.DataBindingManager.AddDataSource( adapter );
        BarSeries bar = BoundBar( control, 0 );
        // Labels bind to a second column of the same query, so one fill must populate both lists.
        bar.Labels.ColumnName = "label";
        bar.Labels.IsBind = true;
        control.UpdateFromDataSources();
        Assert.Equal( new object[] { 5.0, 7.0 }, bar.Values.ToArray() );
        Assert.Equal( new object[] { "a", "b" }, bar.Labels.ToArray() );

        // The command builder attaches to the adapter and derives update commands from its select
        // query; without them, Update on the modified rows would throw.
        new OdbcCommandBuilder( adapter );
        DataSet dataSet = new DataSet();
        // The test fills its own DataSet, changes 5 to 9 and 7 to 3, and writes the rows back. The
        // series is expected to show 9, 3 with no further UpdateFromDataSources call.
        adapter.Fill( dataSet );
        dataSet.Tables[0].Rows[0]["amount"] = 9.0;
        dataSet.Tables[0].Rows[1]["amount"] = 3.0;
        adapter.Update( dataSet );
        Assert.Equal( new object[] { 9.0, 3.0 }, bar.Values.ToArray() );

        // A bound column that the query does not return is skipped, and the others still fill.
        bar.Labels.ColumnName = "missing";
        control.UpdateFromDataSources();
        Assert.Equal( new object[] { 9.0, 3.0 }, bar.Values.ToArray() );
      }
    }

    [Fact]
    public void ColumnNamesAndSchemeComeFromTheSource()
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        DataBindingManager manager = control.DataBindingManager;
        // Index 0 is an in-memory DataSet and index 1 an adapter built from a query and connection
        // string; the adapter is never filled here.
        manager.AddDataSources( new object[] { Amounts( 1 ), new OdbcDataAdapter( "SELECT id, amount FROM chart_values", "DSN=chart" ) } );
        Assert.Equal( 2, manager.DataSourcesCount() );
        Assert.Equal( new[] { "label", "amount" }, manager.GetColumnNames( 0 ) );
        Assert.Equal( new[] { "id", "amount" }, manager.GetColumnNames( 1 ) );
        // The scheme for the adapter carries typed columns but zero rows, so only the schema is
        // read from the source.
        Assert.Equal( typeof( double ), manager.GetDataScheme( 1 ).Tables[0].Columns["amount"].DataType );
        Assert.Equal( 0, manager.GetDataScheme( 1 ).Tables[0].Rows.Count );
        // Indices past either end, 2 and -1, give null rather than an exception.
        Assert.Null( manager.GetColumnNames( 2 ) );
        Assert.Null( manager.GetDataScheme( -1 ) );
      }
    }

    [Fact]
    public void DisabledBindingAndUnboundChartsAreLeftAlone()
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        DataSet dataSet = Amounts( 10, 20 );
        control.DataBindingManager.AddDataSource( dataSet );
        BarSeries bar = BoundBar( control, 0 );
        // With binding disabled, neither the explicit update nor the later row edit may fill the
        // series, so Count stays 0.
        control.DataBindingManager.EnableDataBinding = false;
        control.UpdateFromDataSources();
        dataSet.Tables[0].Rows[0]["amount"] = 15.0;
        Assert.Equal( 0, bar.Values.Count );

        control.DataBindingManager.EnableDataBinding = true;
        // Binding is back on, but this series is no longer marked bound, so it stays empty.
        bar.Values.IsBind = false;
        control.UpdateFromDataSources();
        Assert.Equal( 0, bar.Values.Count );

        bar.Values.IsBind = true;
        // Clearing the sources leaves DataSourceIndex at 0 with nothing behind it; the update must
        // fill nothing and not throw.
        control.DataBindingManager.ClearDataSourcesCollection();
        control.UpdateFromDataSources();
        Assert.Equal( 0, bar.Values.Count );

        // An adapter not yet given its select command, as the designer adds it, fills nothing.
        control.DataBindingManager.AddDataSource( new OdbcDataAdapter() );
        control.UpdateFromDataSources();
        Assert.Equal( 0, bar.Values.Count );
      }
    }

    [Fact]
    public void BoundSeriesFillWhenTheHandleIsCreated()
    {
      // Disposing the form disposes the chart it contains. No UpdateFromDataSources is called, so
      // the values asserted after Show come from the handle being created.
      using( Form form = new Form() )
      {
        ChartControl control = new ChartControl( false );
        control.DataBindingManager.AddDataSource( Amounts( 4, 8 ) );
        BarSeries bar = BoundBar( control, 0 );
        form.Controls.Add( control );
        form.Show();
        Assert.Equal( new object[] { 4.0, 8.0 }, bar.Values.ToArray() );
      }
    }

    /// <summary>
    /// Services are registered before BeginLoad so that the surface uses the Names service and this
    /// serialization manager. The chart is sited as "chart1" and also added to the root Form's
    /// Controls, so it is both a component and a child control.
    /// </summary>
    static IDesignerHost DesignForm( out DesignerSerializationManager manager, out ChartControl chart )
    {
      ServiceContainer services = new ServiceContainer();
      services.AddService( typeof( INameCreationService ), new Names() );
      DesignSurface surface = new DesignSurface( services );
      manager = new DesignerSerializationManager( surface );
      services.AddService( typeof( IDesignerSerializationManager ), manager );
      surface.BeginLoad( typeof( Form ) );
      IDesignerHost host = (IDesignerHost)surface.GetService( typeof( IDesignerHost ) );
      chart = new ChartControl( false );
      host.Container.Add( chart, "chart1" );
      ( (Form)host.RootComponent ).Controls.Add( chart );
      return host;
    }

    /// <summary>
    /// GetSerializer and Serialize need an open session. The result is a CodeStatementCollection,
    /// and each statement is written out as C# text.
    /// </summary>
    static string Serialize( DesignerSerializationManager manager, ChartControl chart )
    {
      StringWriter writer = new StringWriter();
      using( manager.CreateSession() )
      {
        CodeDomSerializer serializer = (CodeDomSerializer)manager.GetSerializer( typeof( ChartControl ), typeof( CodeDomSerializer ) );
        foreach( CodeStatement statement in (CodeStatementCollection)serializer.Serialize( manager, chart ) )
          new CSharpCodeProvider().GenerateCodeFromStatement( statement, writer, new CodeGeneratorOptions() );
      }
      return writer.ToString();
    }

    [Fact]
    public void SerializedFormCodeAddsTheFormsDataSources()
    {
      DesignerSerializationManager manager;
      ChartControl chart;
      IDesignerHost host = DesignForm( out manager, out chart );
      // With no data components on the form, no AddDataSources statement is emitted.
      Assert.DoesNotContain( "AddDataSources", Serialize( manager, chart ) );

      host.CreateComponent( typeof( DataSet ), "dataSet1" );
      host.CreateComponent( typeof( OdbcConnection ), "odbcConnection1" );
      host.CreateComponent( typeof( OdbcDataAdapter ), "odbcDataAdapter1" );
      // Whitespace is collapsed so the match does not depend on the generator's line breaks. The
      // connection is not listed: the expected call names only the DataSet and the adapter, in
      // creation order.
      string code = Regex.Replace( Serialize( manager, chart ), @"\s+", " " );
      Assert.Contains( "this.chart1.DataBindingManager.AddDataSources(new object[] { dataSet1, odbcDataAdapter1});", code );
    }

    [Fact]
    public void DesignerSwapsOnlyTheControlsCollectionSerializers()
    {
      DesignerSerializationManager manager;
      ChartControl chart;
      IDesignerHost host = DesignForm( out manager, out chart );
      // The chart's designer also serves as a serialization provider; returning the passed-in
      // current object means "no replacement".
      IDesignerSerializationProvider designer = (IDesignerSerializationProvider)host.GetDesigner( chart );
      object current = new object();
      using( manager.CreateSession() )
      {
        ContextStack context = ( (IDesignerSerializationManager)manager ).Context;
        // With the chart's Legends property on top of the context, a LegendCollection gets a
        // different serializer, but a DataSet gets current back.
        context.Push( TypeDescriptor.GetProperties( chart )["Legends"] );
        Assert.NotSame( current, designer.GetSerializer( manager, current, typeof( LegendCollection ), typeof( CodeDomSerializer ) ) );
        Assert.Same( current, designer.GetSerializer( manager, current, typeof( DataSet ), typeof( CodeDomSerializer ) ) );
        // Once a property of another component, the form's AcceptButton, is on top,
        // LegendCollection also gets current back. The swap depends on what sits on top of the
        // context stack.
        context.Push( TypeDescriptor.GetProperties( host.RootComponent )["AcceptButton"] );
        Assert.Same( current, designer.GetSerializer( manager, current, typeof( LegendCollection ), typeof( CodeDomSerializer ) ) );
      }
    }

    [Fact]
    public void DesignModeSkipsDataAndTheClearVerbClearsAndReportsTheState()
    {
      DesignerSerializationManager manager;
      ChartControl chart;
      IDesignerHost host = DesignForm( out manager, out chart );
      chart.DataBindingManager.AddDataSource( Amounts( 1 ) );
      BarSeries bar = BoundBar( chart, 0 );
      chart.UpdateFromDataSources();
      // The chart is sited in a design container here, and the update leaves the bound series
      // empty.
      Assert.Equal( 0, bar.Values.Count );
      string member = null;
      ( (IComponentChangeService)host.GetService( typeof( IComponentChangeService ) ) ).ComponentChanged += ( sender, e ) => member = e.Member.Name;
      DesignerVerbCollection verbs = host.GetDesigner( chart ).Verbs;
      Assert.Equal( new[] { "Chart Wizard...", "Chart Editor...", "Clear Chart Control", "Print...", "Image Export Dialog...", "DataBinding Wizard..." },
        verbs.Cast<DesignerVerb>().Select( verb => verb.Text ) );

      // Index 2 is "Clear Chart Control" in the order asserted above. It must report a change on
      // "State" and remove every series.
      verbs[2].Invoke();
      Assert.Equal( "State", member );
      Assert.Equal( 0, chart.Charts[0].Series.Count );
    }

    class Names : INameCreationService
    {
      /// <summary>
      /// Appends the container's component count to the type name. The root Form is created while
      /// the container is empty, giving "Form0"; an adapter added when three components exist
      /// becomes "OdbcDataAdapter3".
      /// </summary>
      public string CreateName( IContainer container, Type type ) { return type.Name + container.Components.Count; }
      public bool IsValidName( string name ) { return true; }
      public void ValidateName( string name ) { }
    }

    /// <summary>The IDE's adapter designer: its first verb configures the adapter once s_bConfigure is set.</summary>
    class AdapterDesigner : ComponentDesigner
    {
      /// <summary>
      /// The flag is static, so it holds for every instance of this designer. While it is false,
      /// the verb leaves the new adapter without a select command.
      /// </summary>
      internal static bool s_bConfigure;

      public override DesignerVerbCollection Verbs
      {
        get { return new DesignerVerbCollection( new[] { new DesignerVerb( "Configure Data Adapter...", Configure ) } ); }
      }

      void Configure( object sender, EventArgs e )
      {
        if( !s_bConfigure )
          return;
        // The command and connection are created through the host, so they become sited components
        // of the container.
        IDesignerHost host = (IDesignerHost)GetService( typeof( IDesignerHost ) );
        OdbcCommand command = (OdbcCommand)host.CreateComponent( typeof( OdbcCommand ) );
        command.CommandText = "SELECT id, label, amount FROM chart_values ORDER BY id";
        command.Connection = (OdbcConnection)host.CreateComponent( typeof( OdbcConnection ) );
        command.Connection.ConnectionString = "DSN=chart";
        ( (OdbcDataAdapter)Component ).SelectCommand = command;
      }
    }

    static string[] Items( ListBox list )
    {
      // The list's entries as strings, for comparing against expected names.
      return list.Items.Cast<object>().Select( item => item.ToString() ).ToArray();
    }

    [Fact]
    public void WizardCreatesAnOdbcAdapterThroughTheHostPreviewsBindsAndDeletes()
    {
      using( OdbcConnection connection = new OdbcConnection( "DSN=chart" ) )
      {
        connection.Open();
        new OdbcCommand( "DELETE FROM chart_values; INSERT INTO chart_values VALUES (1, 'a', 5), (2, 'b', 7)", connection ).ExecuteNonQuery();
      }
      // Registers AdapterDesigner through TypeDescriptor so that the host uses it for
      // OdbcDataAdapter components.
      TypeDescriptor.AddAttributes( typeof( OdbcDataAdapter ), new DesignerAttribute( typeof( AdapterDesigner ) ) );
      AdapterDesigner.s_bConfigure = false;
      DesignerSerializationManager manager;
      ChartControl chart;
      IDesignerHost host = DesignForm( out manager, out chart );
      // The series is added but not bound; the wizard does the binding.
      BarSeries bar = (BarSeries)chart.Charts[0].Series.Add( SeriesType.Bar );
      host.CreateComponent( typeof( DataSet ), "dataSet1" );
      string member = null;
      ( (IComponentChangeService)host.GetService( typeof( IComponentChangeService ) ) ).ComponentChanged += ( sender, e ) => member = e.Member.Name;
      // Picks entry 3 in the source-type list and clicks create; the test uses this for both ODBC
      // attempts.
      Action<Form> createOdbc = select =>
      {
        Find<ListBox>( select, "listBox1" ).SelectedIndex = 3;
        Find<Button>( select, "buttonCreate" ).PerformClick();
      };
      // Verb 5 opens the binding wizard. The lambdas that follow receive the wizard, the
      // source-type list (which picks entry 4 this time), the Excel form, a message box and the
      // two ODBC choices.
      WithDialogs( () => host.GetDesigner( chart ).Verbs[5].Invoke(), wizard =>
      {
        ListBox sources = Find<ListBox>( wizard, "listBoxDataSources" );
        Button newSource = Find<Button>( wizard, "buttonNewDataSource" );
        newSource.PerformClick();
        newSource.PerformClick();
        // After the first two clicks, only dataSet1 is listed: the Excel path was cancelled, and
        // the adapter created while s_bConfigure was false was not kept.
        Assert.Equal( new[] { "dataSet1" }, Items( sources ) );
        // Form0, chart1 and dataSet1 remain, so the unconfigured adapter was also removed from the
        // container.
        Assert.Equal( 3, host.Container.Components.Count );

        AdapterDesigner.s_bConfigure = true;
        newSource.PerformClick();
        // The configured adapter is named "OdbcDataAdapter3" by Names and becomes the selected
        // source.
        Assert.Equal( new[] { "dataSet1", "OdbcDataAdapter3" }, Items( sources ) );
        Assert.Equal( 1, sources.SelectedIndex );
        Find<CheckBox>( wizard, "checkBoxPreviewData" ).Checked = true;
        // The preview grid shows the query's two rows.
        Assert.Equal( 2, ( (DataSet)Find<DataGrid>( wizard, "dataGridPreviw" ).DataSource ).Tables[0].Rows.Count );

        // Entry 1 of the chart list maps to Charts[0], and entry 2 of the source list maps to data
        // source 1, as the DataSourceIndex assertion shows.
        Find<ComboBox>( wizard, "comboBoxCharts" ).SelectedIndex = 1;
        Find<ComboBox>( wizard, "comboBoxDataSource" ).SelectedIndex = 2;
        Find<ComboBox>( wizard, "CValue" ).SelectedItem = "amount";
        Find<CheckBox>( wizard, "CHValue" ).Checked = true;
        Assert.Equal( 1, chart.Charts[0].DataSourceIndex );
        // An explicit update fills 5 and 7 from the adapter through the binding that the wizard
        // set.
        chart.DataBindingManager.UpdateChartControl();
        Assert.Equal( new object[] { 5.0, 7.0 }, bar.Values.ToArray() );

        // Deleting the adapter must remove it from the list and reset the chart's DataSourceIndex
        // to -1.
        Find<Button>( wizard, "buttonDeleteDataSource" ).PerformClick();
        Assert.Equal( new[] { "dataSet1" }, Items( sources ) );
        Assert.Equal( -1, chart.Charts[0].DataSourceIndex );
        wizard.Close();
      }, select =>
      {
        Find<ListBox>( select, "listBox1" ).SelectedIndex = 4;
        Find<Button>( select, "buttonCreate" ).PerformClick();
      }, excel =>
      {
        // No OLE DB here, so no sheet list: configuring asks for a file, Cancel adds nothing.
        Assert.Equal( 0, Find<ComboBox>( excel, "comboBoxWorksheets" ).Items.Count );
        Find<Button>( excel, "buttonCreate" ).PerformClick();
        Find<Button>( excel, "buttonCancel" ).PerformClick();
      }, message =>
      {
        Assert.Equal( "No File Selected", message.Text );
        message.Close();
      }, createOdbc, createOdbc );
      Assert.Equal( "Charts", member );
      // After the delete, the container holds only its first three components again, so the
      // adapter's command and connection are gone too.
      Assert.Equal( new[] { "Form0", "chart1", "dataSet1" }, host.Container.Components.Cast<IComponent>().Select( component => component.Site.Name ) );
      // The column binding the wizard set on the series outlives the deleted source.
      Assert.Equal( "amount", bar.Values.ColumnName );
      Assert.True( bar.Values.IsBind );
    }

    [Fact]
    public void EveryDialogVerbRunsOnTheDesignSurfaceAndReportsTheChange()
    {
      DesignerSerializationManager manager;
      ChartControl chart;
      IDesignerHost host = DesignForm( out manager, out chart );
      List<string> members = new List<string>();
      ( (IComponentChangeService)host.GetService( typeof( IComponentChangeService ) ) ).ComponentChanged += ( sender, e ) => members.Add( e.Member.Name );
      List<string> dialogs = new List<string>();
      // Runs every verb except Clear and closes each dialog as soon as it opens, recording its
      // type name.
      foreach( DesignerVerb verb in host.GetDesigner( chart ).Verbs )
        if( verb.Text != "Clear Chart Control" )
          WithDialogs( verb.Invoke, dialog => { dialogs.Add( dialog.GetType().Name ); dialog.Close(); } );
      Assert.Equal( new[] { "ChartWizard", "ChartControlEditor", "PrintManagerDialog", "ImageExportDialog", "DataBindingWizardForm" }, dialogs );
      // Each of the first four dialogs reports a "State" change and the binding wizard reports
      // "Charts", one change per dialog.
      Assert.Equal( new[] { "State", "State", "State", "Charts" }, members );
    }
  }
}
