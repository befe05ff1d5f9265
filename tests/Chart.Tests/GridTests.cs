/*
 * Tests the chart grid control against a live chart in a shown form. The constructor builds a
 * fresh fixture for each test. Each test then edits the grid's DataView or the series and drives
 * the toolbar through Grid.Click to push data in either direction, switch column sets, bind, or
 * swap panels. Grid exposes the protected toolbar buttons and reads private fields by reflection.
 * Click invokes ToolBar's non-public OnButtonClick, so the control's own handler runs as it would
 * for a user click. xUnit creates a new instance for each test and calls Dispose afterwards, so
 * every test gets its own form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.Utilities;
using Xunit;
using static Chart.Tests.TestUtil;

namespace Chart.Tests
{
  public class GridTests : IDisposable
  {
    // The grid control with its toolbar buttons reachable; a click goes through the toolbar's own event.
    class Grid : ChartGridControl
    {
      /// <summary>
      /// The cast assumes the inner grid is bound to a DataView, whose rows are the series's data
      /// points with a "Value" column.
      /// </summary>
      public DataView View { get { return (DataView)Grid.DataSource; } }
      public ToolBarButton Appearance { get { return ShowAppearanceButton; } }
      public ToolBarButton Interactivity { get { return ShowInteractivityButton; } }
      public ToolBarButton FromSeries { get { return UpdateFromSeriesButton; } }
      public ToolBarButton ToSeries { get { return UpdateSeriesButton; } }
      public ToolBarButton Bind { get { return BindToChartButton; } }
      public void Click( ToolBarButton button )
      {
        // Toggle buttons are flipped before the event is raised, because the handler reads Pushed
        // to decide which columns or mode to apply.
        if( button.Style == ToolBarButtonStyle.ToggleButton )
          button.Pushed = !button.Pushed;
        // OnButtonClick is protected on ToolBar, so it is found with NonPublic; invoking it raises
        // ButtonClick for the given button on GridToolBar.
        typeof( ToolBar ).GetMethod( "OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( GridToolBar, new object[] { new ToolBarButtonClickEventArgs( button ) } );
      }
      /// <summary>
      /// Reads a private instance field declared on ChartGridControl by its name; an unknown name
      /// makes GetField return null and the GetValue call throw.
      /// </summary>
      public T Field<T>( string name ) { return (T)typeof( ChartGridControl ).GetField( name, BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( this ); }
    }

    // A window with a chart of two red bars (10 and 20) and the grid attached to it.
    readonly Form m_Form = new Form();
    readonly ChartControl m_Chart = new ChartControl( false );
    readonly BarSeries m_Bar;
    readonly Grid m_Grid = new Grid();

    /// <summary>
    /// The grid is attached last, after the form is shown and the series named, so the grid loads
    /// the named series with its values.
    /// </summary>
    public GridTests()
    {
      m_Chart.Dock = DockStyle.Left;
      m_Bar = AddBars( m_Chart, Color.Red, 10, 20 );
      m_Bar.Name = "Sales";
      m_Grid.Dock = DockStyle.Fill;
      m_Form.Controls.Add( m_Grid );
      m_Form.Controls.Add( m_Chart );
      m_Form.Show();
      m_Grid.ChartControl = m_Chart;
    }

    public void Dispose()
    {
      m_Form.Dispose();
    }

    /// <summary>
    /// Renders a 300 by 300 image of the chart and counts its exactly red pixels; the bitmap is
    /// disposed before returning.
    /// </summary>
    int RedPixels()
    {
      using( Bitmap bitmap = Render( m_Chart, 300, 300 ) )
        return Count( bitmap, Red );
    }

    [Fact]
    public void EditedCellGoesToTheSeriesAndTheSeriesBackToTheGrid()
    {
      Assert.Equal( "Data for Chart: \"Chart\" and Series: \"Sales\"", m_Grid.DataSeriesGrid.CaptionText );
      // Row 1 is the second bar, whose value 20 was loaded from the series.
      Assert.Equal( 20.0, m_Grid.View[1]["Value"] );

      int nRedBefore = RedPixels();
      // A clearly visible red area keeps the ratio check below meaningful.
      Assert.True( nRedBefore > 5000 );
      // The first bar grows to the second's height: the axis keeps its range, the red area grows by a third.
      m_Grid.View[0]["Value"] = 20.0;
      // Editing the view alone leaves the series unchanged until ToSeries pushes it.
      Assert.Equal( 10.0, m_Bar.Values[0] );
      m_Grid.Click( m_Grid.ToSeries );
      Assert.Equal( 20.0, m_Bar.Values[0] );
      int nRedAfter = RedPixels();
      // Bars of 10 and 20 become 20 and 20, so the red area goes from 30 to 40 units, a ratio of
      // about 1.33. For example, 6000 before gives bounds of 7500 to 9000, with about 8000
      // expected.
      Assert.InRange( nRedAfter, nRedBefore * 5 / 4, nRedBefore * 3 / 2 );

      m_Bar.Values[1] = 5.0;
      // After the series is changed directly, FromSeries reloads the table from it.
      m_Grid.Click( m_Grid.FromSeries );
      Assert.Equal( 5.0, m_Grid.View[1]["Value"] );

      // Without a chart control the button has nothing to push to or redraw.
      using( Grid unattached = new Grid() )
        unattached.Click( unattached.ToSeries );
    }

    [Fact]
    public void TogglesKeepEditsAndShowAppearanceAndInteractivityColumns()
    {
      Assert.False( m_Grid.View.Table.Columns.Contains( "Fill Effect" ) );

      m_Grid.View[0]["Value"] = 7.0;
      // Toggling Appearance rebuilds the table, yet the unpushed 7.0 reaches the series, so
      // pending edits are pushed before the rebuild.
      m_Grid.Click( m_Grid.Appearance );
      Assert.Equal( 7.0, m_Bar.Values[0] );
      Assert.True( m_Grid.View.Table.Columns.Contains( "Fill Effect" ) );
      Assert.False( m_Grid.View.Table.Columns.Contains( "Line Properties" ) );
      Assert.False( m_Grid.View.Table.Columns.Contains( "Tooltip" ) );

      // Interactivity on and Appearance off: the column set follows the pushed state of both
      // toggles.
      m_Grid.Click( m_Grid.Interactivity );
      m_Grid.Click( m_Grid.Appearance );
      Assert.True( m_Grid.View.Table.Columns.Contains( "Tooltip" ) );
      Assert.False( m_Grid.View.Table.Columns.Contains( "Fill Effect" ) );
    }

    [Fact]
    public void BoundGridPushesEachRowChangeAndDelete()
    {
      m_Grid.Click( m_Grid.Bind );
      Assert.True( m_Grid.BindToChart );
      // While bound, every row change is pushed at once, so the manual update buttons are
      // disabled.
      Assert.False( m_Grid.ToSeries.Enabled || m_Grid.FromSeries.Enabled );

      m_Grid.View[1]["Value"] = 70.0;
      Assert.Equal( 70.0, m_Bar.Values[1] );
      // Deleting row 0 removes the first point, and the remaining 70 moves to index 0.
      m_Grid.View[0].Delete();
      Assert.Equal( 1, m_Bar.Values.Count );
      Assert.Equal( 70.0, m_Bar.Values[0] );

      // Unbinding stops live pushes: the later edit stays in the grid, and ToSeries is enabled
      // again.
      m_Grid.Click( m_Grid.Bind );
      m_Grid.View[0]["Value"] = 3.0;
      Assert.Equal( 70.0, m_Bar.Values[0] );
      Assert.True( m_Grid.ToSeries.Enabled );
    }

    [Fact]
    public void DuplicateDataSeriesNamesAreRefusedWithAMessage()
    {
      // Giving the labels the same name as the values column makes two data series share one name.
      m_Bar.Labels.Name = "Value";
      string sMessage = null;
      WithDialogs( () => m_Grid.Click( m_Grid.FromSeries ), box =>
      {
        // The message text is read from the box's private msgbox_text field; Close then lets the
        // click return.
        sMessage = (string)box.GetType().GetField( "msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( box );
        box.Close();
      } );
      Assert.Contains( "dublicate names", sMessage );
      Assert.Null( m_Grid.DataSeriesGrid.DataSource );
    }

    [Fact]
    public void ButtonsMaskAndToolbarVisibleHideTheToolbarItems()
    {
      // Only SelectSeries and UpdateSeriesFromGrid are set, so the chart combo and every button
      // except ToSeries are hidden.
      m_Grid.ChartGridButtonsMask = ChartGridButtonsMask.SelectSeries | ChartGridButtonsMask.UpdateSeriesFromGrid;
      Assert.False( m_Grid.Field<ComboBox>( "ChartCombo" ).Visible );
      Assert.True( m_Grid.Field<ComboBox>( "SeriesCombo" ).Visible );
      Assert.True( m_Grid.ToSeries.Visible );
      Assert.False( m_Grid.FromSeries.Visible || m_Grid.Appearance.Visible || m_Grid.Interactivity.Visible || m_Grid.Bind.Visible );

      m_Grid.ToolbarVisible = false;
      // Hiding the toolbar hides the whole panel that holds it.
      Assert.False( m_Grid.Field<Panel>( "ControlPanel" ).Visible );
    }

    [Fact]
    public void SurfaceSeriesShowsItsGridSizePanel()
    {
      // Also once the grid is replaced.
      m_Grid.DataSeriesGrid = new DataSeriesGrid();
      // The container stays parented to the grid control after DataSeriesGrid is replaced; it is
      // empty while the bar series is selected.
      Panel container = m_Grid.Field<Panel>( "UserControlContainer" );
      Assert.Same( m_Grid, container.Parent );
      Assert.Equal( 0, container.Controls.Count );

      GridSurfaceSeries surface = (GridSurfaceSeries)m_Chart.Charts[0].Series.Add( SeriesType.GridSurface );
      // UpdateFromChart refills the series combo, where index 1 is the new surface after the bar
      // at index 0.
      m_Grid.UpdateFromChart();
      m_Grid.Field<ComboBox>( "SeriesCombo" ).SelectedIndex = 1;
      // The panel's type is internal, so it is looked up by name in the chart assembly.
      Assert.IsType( typeof( ChartControl ).Assembly.GetType( "Xceed.Chart.Core.SurfaceDataUserControl" ), container.Controls[0] );
      Assert.True( container.Height > 0 );

      // The spinner is reached by position, three levels down; setting it to 3 changes GridSizeZ,
      // and the table follows with 3 columns.
      NumericUpDown columns = (NumericUpDown)container.Controls[0].Controls[0].Controls[0];
      columns.Value = 3;
      Assert.Equal( 3, surface.Data.GridSizeZ );
      Assert.Equal( 3, m_Grid.View.Table.Columns.Count );
    }
  }
}
