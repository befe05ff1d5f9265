/*
 * Drives the chart's modal editors from inside their own message loops. OnNextDialog queues a
 * timer that waits for the next visible modal form and then runs a test action on it. Run shows an
 * editor, which blocks until the form closes. It then turns a recorded failure, a timeout or a
 * dialog that never appeared into an exception. Handlers for nested dialogs are queued from inside
 * a drive action before the click that opens them, because that click blocks too. Each test then
 * checks what the control holds after OK or Cancel.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using Xunit;

namespace Chart.Tests
{
  /// <summary>The editors are modal: each test drives the dialog from a timer once it is shown.</summary>
  public class EditorTests
  {
    /// <summary>
    /// First exception raised while driving a dialog; later ones are dropped so the first failure
    /// is the one reported.
    /// </summary>
    static Exception s_Failure;
    /// <summary>
    /// Timers still waiting for their dialog; Run treats any left after the editor closes as an
    /// expected dialog that never appeared.
    /// </summary>
    static System.Collections.Generic.List<System.Windows.Forms.Timer> s_Pending = new System.Collections.Generic.List<System.Windows.Forms.Timer>();

    /// <summary>Runs drive on the next modal dialog shown; a failure cancels the dialog and is rethrown by Run.</summary>
    static void OnNextDialog( Action<Form> drive )
    {
      // A Windows Forms timer ticks on the UI thread, so it runs inside whichever modal loop is
      // blocking the test.
      System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
      timer.Interval = 50;
      s_Pending.Add( timer );
      timer.Tick += delegate
      {
        Form form = null;
        // The last visible modal form in OpenForms is taken, which for nested dialogs is the
        // innermost one.
        foreach( Form open in Application.OpenForms )
          if( open.Modal && open.Visible )
            form = open;
        if( form == null )
          return;
        // The timer is stopped before drive runs, because drive may open further modal dialogs
        // inside which this timer would keep ticking and drive the wrong form.
        timer.Dispose();
        s_Pending.Remove( timer );
        try
        {
          drive( form );
        }
        catch( Exception e )
        {
          s_Failure = s_Failure ?? e;
          // Cancelling closes the dialog so show returns and Run can rethrow instead of hanging.
          form.DialogResult = DialogResult.Cancel;
        }
      };
      timer.Start();
    }

    /// <summary>Shows the editor; dialogs still open after 10 s are cancelled, so no test hangs.</summary>
    static T Run<T>( Func<T> show )
    {
      s_Failure = null;
      System.Windows.Forms.Timer watchdog = new System.Windows.Forms.Timer();
      // On expiry every modal form is cancelled, which unwinds nested dialogs as well.
      watchdog.Interval = 10000;
      watchdog.Tick += delegate
      {
        s_Failure = s_Failure ?? new TimeoutException( "a dialog stayed open" );
        foreach( Form open in Application.OpenForms )
          if( open.Modal )
            open.DialogResult = DialogResult.Cancel;
      };
      watchdog.Start();
      // Blocks in the editor's modal loop while the queued timers drive it.
      T result = show();
      watchdog.Dispose();
      if( s_Pending.Count != 0 )
      {
        s_Pending.ForEach( timer => timer.Dispose() );
        s_Pending.Clear();
        s_Failure = s_Failure ?? new Exception( "an expected dialog was not shown" );
      }
      // The recorded exception is kept as the inner exception.
      if( s_Failure != null )
        throw new Exception( "the dialog failed", s_Failure );
      return result;
    }

    /// <summary>
    /// Depth-first search returning the first control, parents before their children, that is a T
    /// and passes match; null if none.
    /// </summary>
    static T Find<T>( Control parent, Func<T, bool> match = null ) where T : Control
    {
      foreach( Control child in parent.Controls )
      {
        if( child is T && ( match == null || match( (T)child ) ) )
          return (T)child;
        T found = Find( child, match );
        if( found != null )
          return found;
      }
      return null;
    }

    static void Press( Form form, string sText )
    {
      // A missing button raises NullReferenceException, which OnNextDialog records and turns into
      // a cancel.
      Find<Button>( form, b => b.Text == sText ).PerformClick();
    }

    static void Click( ToolBarButton button )
    {
      // ToolBarButton has no public way to raise its click, so the toolbar's non-public
      // OnButtonClick is invoked on the button's parent as a real click would.
      typeof( ToolBar ).GetMethod( "OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( button.Parent, new object[] { new ToolBarButtonClickEventArgs( button ) } );
    }

    /// <summary>Answers the add dialog the next toolbar click opens by picking a row of its list.</summary>
    static void ClickAndPick( ToolBarButton button, int nRow )
    {
      // The handler is queued before the click, because the click opens the add dialog and blocks
      // until it closes.
      OnNextDialog( add =>
      {
        // A negative row keeps the dialog's default selection.
        if( nRow >= 0 )
          Find<ListView>( add ).Items[nRow].Selected = true;
        Press( add, "OK" );
      } );
      Click( button );
    }

    /// <summary>
    /// The editor works on copies: OK must apply both the added series and the Settings page's
    /// render device, Cancel neither, and ShowEditor returns true only for OK.
    /// </summary>
    [Theory]
    [InlineData( "OK" )]
    [InlineData( "Cancel" )]
    public void ChartEditorAppliesItsPagesOnOkOnly( string sButton )
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        control.Charts[0].Series.Add( SeriesType.Bar );
        OnNextDialog( form =>
        {
          Assert.Equal( "Charts|Legends|Labels|Watermarks|Background|Settings|Interactivity",
            string.Join( "|", Array.ConvertAll( Find<Xceed.Chart.UIControls.TabControl>( form, t => t.Name == "ChartControlTab" ).TabPages.Cast<System.Windows.Forms.TabPage>().ToArray(), p => p.Text ) ) );
          Settings settings = (Settings)Find<PropertyGrid>( Find<Xceed.Chart.UIControls.TabPage>( form, p => p.Text == "Settings" ) ).SelectedObject;
          settings.RenderDevice = RenderDevice.GL;
          // Switching tabs shows the other pages, whose previews must already use the GL device
          // chosen on the Settings page.
          Find<Xceed.Chart.UIControls.TabControl>( form ).SelectedIndex = 1; // Active Chart
          // The previews follow the device chosen on the Settings page.
          Assert.Equal( RenderDevice.GL, Find<LightModelEditorUC>( form ).m_Preview.GetDeviceType() );
          Assert.Equal( RenderDevice.GL, Find<BackgroundEditorUC>( form ).m_Preview.GetDeviceType() );
          SeriesCollectionForm series = Find<SeriesCollectionForm>( form );
          // The row is picked by the series type's numeric value, so the test relies on the add
          // list following the enum's order.
          ClickAndPick( series.AddButton, (int)SeriesType.Line );
          // The bar added before the editor opened plus the new line make two.
          Assert.Equal( 2, series.ObjView.Items.Count );
          // With the selection cleared, OK adds nothing.
          OnNextDialog( add =>
          {
            Find<ListView>( add ).SelectedItems.Clear();
            Press( add, "OK" );
          } );
          Click( series.AddButton );
          Assert.Equal( 2, series.ObjView.Items.Count );
          Press( form, sButton );
        } );
        // The count and the render device are read from the control only after the dialog has
        // closed.
        Assert.Equal( sButton == "OK", Run( () => control.ShowEditor() ) );
        Assert.Equal( sButton == "OK" ? 2 : 1, control.Charts[0].Series.Count );
        Assert.Equal( sButton == "OK" ? RenderDevice.GL : RenderDevice.GDI, control.Settings.RenderDevice );
      }
    }

    [Theory]
    [InlineData( "OK" )]
    [InlineData( "Cancel" )]
    public void FillEffectEditorRecolorsTheBackgroundOnOkOnly( string sButton )
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        // Recolouring the edited fill red must reach the background pixel at (3, 3) only when OK
        // is pressed.
        OnNextDialog( form =>
        {
          ( (FillEffect)Find<PropertyGrid>( form ).SelectedObject ).SetSolidColor( Color.Red );
          Press( form, sButton );
        } );
        Run( () => { control.Background.FillEffect.ShowEditor(); return true; } );
        using( Bitmap bitmap = new Bitmap( 200, 150, PixelFormat.Format32bppArgb ) )
        {
          control.ImageExport.RenderToBitmap( bitmap );
          Assert.Equal( sButton == "OK", bitmap.GetPixel( 3, 3 ).ToArgb() == Color.Red.ToArgb() );
        }
      }
    }

    [Theory]
    [InlineData( "OK" )]
    [InlineData( "Cancel" )]
    public void WatermarksEditorDrawsTheAddedWatermarkOnOkOnly( string sButton )
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        control.Background.FillEffect.SetSolidColor( Color.Blue );
        // The centre pixel (100, 75) of the 200 by 150 bitmap turns red only if the watermark was
        // kept; the corner stays the blue background either way.
        OnNextDialog( form =>
        {
          // A new watermark shows nothing until its fill is set.
          Click( ( (CollectionForm)form ).AddButton );
          // The grid's selected watermark is given bounds, a red fill and AlwaysOnTop so it draws
          // above the rest.
          Click( ( (CollectionForm)form ).AddButton );
          Watermark watermark = (Watermark)Find<PropertyGrid>( form ).SelectedObject;
          watermark.Bounds = new RectangleF( 25, 25, 50, 50 );
          watermark.FillEffect.SetSolidColor( Color.Red );
          watermark.AlwaysOnTop = true;
          Press( form, sButton );
        } );
        Assert.Equal( sButton == "OK", Run( () => control.ShowWatermarksEditor() ) );
        using( Bitmap bitmap = new Bitmap( 200, 150, PixelFormat.Format32bppArgb ) )
        {
          control.ImageExport.RenderToBitmap( bitmap );
          Assert.Equal( sButton == "OK", bitmap.GetPixel( 100, 75 ).ToArgb() == Color.Red.ToArgb() );
          Assert.Equal( Color.Blue.ToArgb(), bitmap.GetPixel( 3, 3 ).ToArgb() );
        }
      }
    }

    [Fact]
    public void LabelsEditorGivesTheAddedLabelItsText()
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        OnNextDialog( form =>
        {
          Click( ( (CollectionForm)form ).AddButton );
          PropertyGrid grid = Find<PropertyGrid>( form );
          // Text is set through its property descriptor, the path the grid itself uses, since the
          // grid's object is typed only as object.
          System.ComponentModel.TypeDescriptor.GetProperties( grid.SelectedObject )["Text"].SetValue( grid.SelectedObject, "Quarterly" );
          Press( form, "OK" );
        } );
        Assert.True( Run( () => control.ShowLabelsEditor() ) );
        // The new label must appear as a text element in the SVG export.
        Assert.Contains( ">Quarterly</text>", control.ImageExport.RenderSVGDocument( new Size( 300, 200 ), new Xceed.Chart.GraphicsCore.SVG.SVGRenderSettings() ) );
      }
    }

    [Fact]
    public void BackgroundPagePreviewsTheBackground()
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        control.Background.FillEffect.SetSolidColor( Color.Blue );
        // Counted inside the dialog and checked after Run, because the preview exists only while
        // the form is open.
        int nBlue = 0;
        OnNextDialog( form =>
        {
          Xceed.Chart.UIControls.TabControl tabs = Find<Xceed.Chart.UIControls.TabControl>( form, t => t.Name == "ChartControlTab" );
          tabs.SelectedIndex = 4; // Background
          EditorPreview preview = Find<BackgroundEditorUC>( form ).m_Preview;
          using( Bitmap bitmap = new Bitmap( preview.Width, preview.Height ) )
          {
            preview.DrawToBitmap( bitmap, new Rectangle( Point.Empty, bitmap.Size ) );
            // More than 1000 blue pixels means the preview drew the control's blue background.
            nBlue = TestUtil.Count( bitmap, c => c.ToArgb() == Color.Blue.ToArgb() );
          }
          Press( form, "Cancel" );
        } );
        Run( () => control.ShowEditor() );
        Assert.True( nBlue > 1000 );
      }
    }

    [Fact]
    public void ChartsEditorAddsAChartAndSetsItActive()
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        Xceed.Chart.Core.Chart first = control.Charts[0];
        OnNextDialog( form =>
        {
          ChartCollectionForm charts = (ChartCollectionForm)form;
          Click( charts.AddButton );
          // Making the added chart active selects it, at index 1.
          Click( charts.ActiveChartButton );
          Assert.Equal( 1, charts.m_nSelObj );
          Press( form, "OK" );
        } );
        Assert.True( Run( () => control.ShowChartsEditor() ) );
        Assert.Equal( 2, control.Charts.Count );
        Assert.Equal( 1, control.Charts.ActiveChart );
        Assert.NotSame( first, control.Charts[0] ); // the editor worked on a copy
      }
    }

    /// <summary>
    /// Series 0 is a Series-mode bar that the clustered bar after it depends on; the editor must
    /// block deleting or moving it down, but allow deleting the clustered bar once the line moves
    /// above it.
    /// </summary>
    [Fact]
    public void SeriesEditorDeletesAndMovesOnlyWhereTheCollectionStaysValid()
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        Xceed.Chart.Core.Chart chart = control.Charts[0];
        ( (BarSeries)chart.Series.Add( SeriesType.Bar ) ).MultiBarMode = MultiBarMode.Series;
        ( (BarSeries)chart.Series.Add( SeriesType.Bar ) ).MultiBarMode = MultiBarMode.Clustered;
        chart.Series.Add( SeriesType.Line );
        Axis removed = chart.Axes.AddCustomAxis( AxisOrientation.Vertical, AxisPredefinedPosition.FrontRight );
        Axis kept = chart.Axes.AddCustomAxis( AxisOrientation.Vertical, AxisPredefinedPosition.FrontRight );
        // Ids are not reused: the kept axis is now listed first but keeps the second id.
        chart.Axes.RemoveCustomAxis( removed.AxisId );
        // Series 0 is shown on the remaining custom axis, which the editor lists first and must
        // show checked.
        chart.Series[0].DisplayOnAxis( kept.AxisId, true );
        OnNextDialog( form =>
        {
          SeriesCollectionForm series = (SeriesCollectionForm)form;
          Assert.True( Find<CheckedListBox>( form, c => c.Name == "CustomAxesCheckedListBox" ).GetItemChecked( 0 ) );
          // The first bar carries the clustered bar after it: it can't be deleted or moved down.
          Assert.False( series.DeleteButton.Enabled );
          Assert.False( series.MoveSeriesDownButton.Enabled );
          // Clicking the disabled button changes nothing: three series remain.
          Click( series.DeleteButton );
          Assert.Equal( 3, series.ObjView.Items.Count );
          series.ObjView.Items[2].Selected = true;
          // Moving the line up puts it at index 1, so index 2 is now the clustered bar.
          Click( series.MoveSeriesUpButton );
          Assert.Equal( 1, series.m_nSelObj );
          series.ObjView.Items[2].Selected = true;
          // The clustered bar, with no series after it, can be deleted.
          Assert.True( series.DeleteButton.Enabled );
          Click( series.DeleteButton );
          Press( form, "OK" );
        } );
        Assert.True( Run( () => chart.ShowSeriesEditor() ) );
        Assert.Equal( MultiBarMode.Series, ( (BarSeries)chart.Series[0] ).MultiBarMode );
        Assert.True( chart.Series[0].IsDisplayedOnAxis( kept.AxisId ) );
        Assert.IsType<LineSeries>( chart.Series[1] );
        // What remains is the Series-mode bar, still on the kept axis, and the line.
        Assert.Equal( 2, chart.Series.Count );
      }
    }

    /// <summary>
    /// The seven built-in axes cannot be deleted, while an added custom axis can; OK appends it as
    /// the eighth axis.
    /// </summary>
    [Fact]
    public void AxesEditorAddsACustomAxisButKeepsTheBuiltInOnes()
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        Xceed.Chart.Core.Chart chart = control.Charts[0];
        OnNextDialog( form =>
        {
          AxisCollectionForm axes = (AxisCollectionForm)form;
          // The axis' converter lists its General properties in the page's grid.
          GridItem item = Find<PropertyGrid>( Find<AxisUserControl>( form ) ).SelectedGridItem;
          // The selected grid item falls under Appearance, the category the axis' converter puts
          // it in.
          Assert.Equal( "Appearance", item.Parent.Label );
          // Delete on the selected built-in axis leaves seven.
          Click( axes.DeleteButton );
          Assert.Equal( 7, axes.ObjView.Items.Count );
          ClickAndPick( axes.AddButton, -1 );
          Assert.Equal( 8, axes.ObjView.Items.Count );
          Assert.True( axes.DeleteButton.Enabled );
          // Index 6 is a built-in axis, so delete is disabled again.
          axes.ObjView.Items[6].Selected = true;
          Assert.False( axes.DeleteButton.Enabled );
          Press( form, "OK" );
        } );
        Assert.True( Run( () => chart.ShowAxesEditor() ) );
        Assert.Equal( 8, chart.Axes.Count );
        Assert.IsType<VerticalAxis>( chart.Axes[7] );
      }
    }

    /// <summary>
    /// Three dialogs nest: the series editor opens the data series collection from its toolbar, and
    /// OK there after a duplicate rename brings up a refusal message.
    /// </summary>
    [Fact]
    public void DataSeriesEditorRefusesDuplicateNames()
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        Xceed.Chart.Core.Chart chart = control.Charts[0];
        BarSeries bar = (BarSeries)chart.Series.Add( SeriesType.Bar );
        string sLabels = bar.Labels.Name;
        OnNextDialog( form =>
        {
          SeriesBaseUserControl editor = Find<SeriesBaseUserControl>( form );
          OnNextDialog( dataSeries =>
          {
            CollectionForm collection = (CollectionForm)dataSeries;
            // Index 1 selects the labels series, whose grid must have no ValueFormatting entry.
            collection.SelectObject( 1 );
            // The grid offers no value formatting for the labels, which are not numbers.
            GridItem root = Find<PropertyGrid>( collection ).SelectedGridItem;
            while( root.Parent != null ) root = root.Parent;
            // Searching from the grid's root covers every category's items.
            Assert.DoesNotContain( "ValueFormatting", root.GridItems.Cast<GridItem>().SelectMany( category => category.GridItems.Cast<GridItem>() ).Select( item => item.Label ) );
            ( (DataSeries)Find<PropertyGrid>( collection ).SelectedObject ).Name = bar.Values.Name;
            // Queued before pressing OK, since OK blocks inside the message box until it is
            // answered.
            OnNextDialog( message => Press( message, "OK" ) ); // the refusal
            Press( dataSeries, "OK" );
          } );
          Click( Find<ToolBar>( editor, t => t.Name == "DataSeriesToolBar" ).Buttons[0] );
          Press( form, "OK" );
        } );
        Assert.True( Run( () => chart.ShowSeriesEditor() ) );
        // The duplicate name was refused, so the labels keep theirs.
        Assert.Equal( sLabels, ( (BarSeries)chart.Series[0] ).Labels.Name );
      }
    }

    [Fact]
    public void InteractivityEditorAddsTheOperationPicked()
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        int nCount = control.InteractivityOperations.Count;
        OnNextDialog( form =>
        {
          ClickAndPick( ( (CollectionForm)form ).AddButton, 1 ); // Zoom
          Press( form, "OK" );
        } );
        Assert.True( Run( () => control.ShowInteractivityOperationsEditor() ) );
        // The picked operation is appended after the existing ones, at index nCount.
        Assert.IsType<ZoomDragOperation>( control.InteractivityOperations[nCount] );
      }
    }

    [Fact]
    public void SubsetEditorAddsAnIndexToACopy()
    {
      DataSeriesSubset subset = new DataSeriesSubset();
      OnNextDialog( form =>
      {
        Find<TextBox>( form, t => t.Name == "Index" ).Text = "3";
        Click( Find<ToolBar>( form, t => t.Name == "IndexToolBar" ).Buttons[0] );
        Press( form, "OK" );
      } );
      // EditValue gets no context or service provider and returns the edited subset.
      DataSeriesSubset edited = (DataSeriesSubset)Run( () => new ObjectEditor().EditValue( null, null, subset ) );
      Assert.True( edited.Contains( 3 ) );
      // The original stays unchanged, so the editor worked on a copy.
      Assert.False( subset.Contains( 3 ) );
    }
  }
}
