using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.Utilities;
using Xunit;

namespace Chart.Tests
{
  public class GridTests
  {
    // The grid control with its toolbar buttons reachable; a click goes through the toolbar's own event.
    // A message box is closed from inside its modal loop, its text kept, so no test waits on it.
    class Grid : ChartGridControl
    {
      public string Message;
      public Grid()
      {
        Timer timer = new Timer();
        timer.Interval = 100;
        timer.Tick += delegate
        {
          foreach( Form open in Application.OpenForms )
            if( open.GetType().Name == "MessageBoxForm" )
            {
              Message = (string)open.GetType().GetField( "msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( open );
              open.Close();
              break;
            }
        };
        timer.Start();
        Disposed += delegate { timer.Dispose(); };
      }
      public DataView View { get { return (DataView)Grid.DataSource; } }
      public ToolBarButton Appearance { get { return ShowAppearanceButton; } }
      public ToolBarButton Interactivity { get { return ShowInteractivityButton; } }
      public ToolBarButton FromSeries { get { return UpdateFromSeriesButton; } }
      public ToolBarButton ToSeries { get { return UpdateSeriesButton; } }
      public ToolBarButton Bind { get { return BindToChartButton; } }
      public void Click( ToolBarButton button )
      {
        if( button.Style == ToolBarButtonStyle.ToggleButton )
          button.Pushed = !button.Pushed;
        typeof( ToolBar ).GetMethod( "OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( GridToolBar, new object[] { new ToolBarButtonClickEventArgs( button ) } );
      }
      public T Field<T>( string name ) { return (T)typeof( ChartGridControl ).GetField( name, BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( this ); }
    }

    // A window with a chart of two red bars (10 and 20) and the grid attached to it.
    static Grid Show( Form form, out ChartControl chart, out BarSeries bar )
    {
      chart = new ChartControl( false );
      chart.Dock = DockStyle.Left;
      bar = (BarSeries)chart.Charts[0].Series.Add( SeriesType.Bar );
      bar.Name = "Sales";
      bar.Add( 10 );
      bar.Add( 20 );
      bar.BarFillEffect.SetSolidColor( Color.Red );
      Grid grid = new Grid();
      grid.Dock = DockStyle.Fill;
      form.Controls.Add( grid );
      form.Controls.Add( chart );
      form.Show();
      grid.ChartControl = chart;
      return grid;
    }

    static int RedPixels( ChartControl chart )
    {
      using( Bitmap bitmap = new Bitmap( 300, 300, PixelFormat.Format32bppArgb ) )
      {
        chart.ImageExport.RenderToBitmap( bitmap );
        int n = 0;
        for( int x = 0; x < bitmap.Width; x++ )
          for( int y = 0; y < bitmap.Height; y++ )
          {
            Color c = bitmap.GetPixel( x, y );
            if( c.R > 200 && c.G < 60 && c.B < 60 ) n++;
          }
        return n;
      }
    }

    [Fact]
    public void EditedCellGoesToTheSeriesAndTheSeriesBackToTheGrid()
    {
      using( Form form = new Form() )
      {
        ChartControl chart;
        BarSeries bar;
        Grid grid = Show( form, out chart, out bar );
        Assert.Equal( "Data for Chart: \"Chart\" and Series: \"Sales\"", grid.DataSeriesGrid.CaptionText );
        Assert.Equal( 20.0, grid.View[1]["Value"] );

        int nRedBefore = RedPixels( chart );
        Assert.True( nRedBefore > 5000 );
        // The first bar grows to the second's height: the axis keeps its range, the red area grows by a third.
        grid.View[0]["Value"] = 20.0;
        Assert.Equal( 10.0, bar.Values[0] );
        grid.Click( grid.ToSeries );
        Assert.Equal( 20.0, bar.Values[0] );
        int nRedAfter = RedPixels( chart );
        Assert.InRange( nRedAfter, nRedBefore * 5 / 4, nRedBefore * 3 / 2 );

        bar.Values[1] = 5.0;
        grid.Click( grid.FromSeries );
        Assert.Equal( 5.0, grid.View[1]["Value"] );
      }
    }

    [Fact]
    public void TogglesKeepEditsAndShowAppearanceAndInteractivityColumns()
    {
      using( Form form = new Form() )
      {
        ChartControl chart;
        BarSeries bar;
        Grid grid = Show( form, out chart, out bar );
        Assert.False( grid.View.Table.Columns.Contains( "Fill Effect" ) );

        grid.View[0]["Value"] = 7.0;
        grid.Click( grid.Appearance );
        Assert.Equal( 7.0, bar.Values[0] );
        Assert.True( grid.View.Table.Columns.Contains( "Fill Effect" ) );
        Assert.False( grid.View.Table.Columns.Contains( "Line Properties" ) );
        Assert.False( grid.View.Table.Columns.Contains( "Tooltip" ) );

        grid.Click( grid.Interactivity );
        grid.Click( grid.Appearance );
        Assert.True( grid.View.Table.Columns.Contains( "Tooltip" ) );
        Assert.False( grid.View.Table.Columns.Contains( "Fill Effect" ) );
      }
    }

    [Fact]
    public void BoundGridPushesEachRowChangeAndDelete()
    {
      using( Form form = new Form() )
      {
        ChartControl chart;
        BarSeries bar;
        Grid grid = Show( form, out chart, out bar );
        grid.Click( grid.Bind );
        Assert.True( grid.BindToChart );
        Assert.False( grid.ToSeries.Enabled || grid.FromSeries.Enabled );

        grid.View[1]["Value"] = 70.0;
        Assert.Equal( 70.0, bar.Values[1] );
        grid.View[0].Delete();
        Assert.Equal( 1, bar.Values.Count );
        Assert.Equal( 70.0, bar.Values[0] );

        grid.Click( grid.Bind );
        grid.View[0]["Value"] = 3.0;
        Assert.Equal( 70.0, bar.Values[0] );
        Assert.True( grid.ToSeries.Enabled );
      }
    }

    [Fact]
    public void DuplicateDataSeriesNamesAreRefusedWithAMessage()
    {
      using( Form form = new Form() )
      {
        ChartControl chart;
        BarSeries bar;
        Grid grid = Show( form, out chart, out bar );
        bar.Labels.Name = "Value";
        grid.Click( grid.FromSeries );
        Assert.Contains( "dublicate names", grid.Message );
        Assert.Null( grid.DataSeriesGrid.DataSource );
      }
    }

    [Fact]
    public void ButtonsMaskAndToolbarVisibleHideTheToolbarItems()
    {
      using( Form form = new Form() )
      {
        ChartControl chart;
        BarSeries bar;
        Grid grid = Show( form, out chart, out bar );
        grid.ChartGridButtonsMask = ChartGridButtonsMask.SelectSeries | ChartGridButtonsMask.UpdateSeriesFromGrid;
        Assert.False( grid.Field<ComboBox>( "ChartCombo" ).Visible );
        Assert.True( grid.Field<ComboBox>( "SeriesCombo" ).Visible );
        Assert.True( grid.ToSeries.Visible );
        Assert.False( grid.FromSeries.Visible || grid.Appearance.Visible || grid.Interactivity.Visible || grid.Bind.Visible );

        grid.ToolbarVisible = false;
        Assert.False( grid.Field<Panel>( "ControlPanel" ).Visible );
      }
    }

    [Fact]
    public void SurfaceSeriesShowsItsGridSizePanel()
    {
      using( Form form = new Form() )
      {
        ChartControl chart;
        BarSeries bar;
        Grid grid = Show( form, out chart, out bar );
        Panel container = grid.Field<Panel>( "UserControlContainer" );
        Assert.Equal( 0, container.Controls.Count );

        GridSurfaceSeries surface = (GridSurfaceSeries)chart.Charts[0].Series.Add( SeriesType.GridSurface );
        grid.UpdateFromChart();
        grid.Field<ComboBox>( "SeriesCombo" ).SelectedIndex = 1;
        Assert.IsType( typeof( ChartControl ).Assembly.GetType( "Xceed.Chart.Core.SurfaceDataUserControl" ), container.Controls[0] );
        Assert.True( container.Height > 0 );

        NumericUpDown columns = (NumericUpDown)container.Controls[0].Controls[0].Controls[0];
        columns.Value = 3;
        Assert.Equal( 3, surface.Data.GridSizeZ );
        Assert.Equal( 3, grid.View.Table.Columns.Count );
      }
    }
  }
}
