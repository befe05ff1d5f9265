/*
 * UI tests of the chart toolbar. The constructor builds a form holding a chart with a red bar
 * series and the toolbar docked above it, then shows the form. The nested Toolbar class finds
 * buttons by their position in ButtonsConfig and clicks them through OnMouseDown and OnMouseUp.
 * Drop-down popups and modal dialogs block the press until they close, so Pick and WithDialog
 * schedule their work to run inside that modal loop: Pick uses a pool thread plus BeginInvoke, and
 * WithDialog uses a WinForms timer. RedLeft renders the chart and finds its leftmost red column,
 * which measures where the bars are drawn. xUnit creates a new instance for each test, and Dispose
 * closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xunit;
using View = Xceed.Chart.Standard.View;

namespace Chart.Tests
{
  // A shown window holding the toolbar docked above a chart with a red bar series; the buttons are
  // pressed with the mouse as the toolbar receives it.
  public class ToolbarTests : IDisposable
  {
    /// <summary>
    /// Subclassing gives the tests access to the toolbar's protected mouse handlers.
    /// </summary>
    class Toolbar : ChartToolbarControl
    {
      public System.Windows.Forms.ToolBarButton this[ ChartToolbarButtons id ]
      {
        // A button's index in Buttons is the index of its id in ButtonsConfig. This holds because
        // the toolbar keeps one button per config entry, separators included, as the first test
        // asserts. The id must therefore be in the configuration.
        get { return Buttons[ ButtonsConfig.IndexOf( id ) ]; }
      }

      // Presses and releases the left button on the arrow of a drop-down button or beside it.
      public void Press( ChartToolbarButtons id, bool bArrow = false )
      {
        Rectangle rc = this[ id ].Rectangle;
        // The click lands 3 px inside the right edge for the drop-down arrow, or 5 px inside the
        // left edge otherwise, at mid-height. For a rectangle (100,0,40,24), the arrow point is
        // (137,12) and the plain point is (105,12).
        MouseEventArgs e = new MouseEventArgs( MouseButtons.Left, 1, bArrow ? rc.Right - 3 : rc.Left + 5, rc.Top + rc.Height / 2, 0 );
        // Down and up use the same arguments, so the release happens where the press did.
        OnMouseDown( e );
        OnMouseUp( e );
      }
    }

    readonly Form m_Form = new Form();
    readonly ChartControl m_Chart = new ChartControl( false );
    readonly Toolbar m_Toolbar = new Toolbar();

    public ToolbarTests()
    {
      BarSeries bar = (BarSeries)m_Chart.Charts[ 0 ].Series.Add( SeriesType.Bar );
      bar.Add( 10 );
      bar.Add( 20 );
      bar.BarFillEffect.SetSolidColor( Color.Red );
      m_Form.ClientSize = new Size( 1000, 400 );
      m_Chart.Dock = DockStyle.Fill;
      m_Toolbar.Dock = DockStyle.Top;
      m_Toolbar.ChartControl = m_Chart;
      // ResetDefaults fills ButtonsConfig with the default buttons that the first test checks.
      m_Toolbar.ResetDefaults();
      m_Form.Controls.Add( m_Chart );
      m_Form.Controls.Add( m_Toolbar );
      // Press reads button rectangles, so the form is shown and pending messages are processed
      // before any test clicks.
      m_Form.Show();
      Application.DoEvents();
    }

    public void Dispose()
    {
      // Disposing the form also disposes the chart and toolbar it contains.
      m_Form.Dispose();
    }

    View ActiveView
    {
      // ActiveChart is an index into Charts.
      get { return m_Chart.Charts[ m_Chart.Charts.ActiveChart ].View; }
    }

    // Opens the drop-down of the button and, while its popup is open, clicks an entry (returning
    // the entries' texts and checks) and closes the popup the way Mono's menu tracking does.
    string[] Pick( ChartToolbarButtons id, int nItem )
    {
      // The closure fills arrItems on the UI thread before Press returns, which is why Pick can
      // return it.
      string[] arrItems = null;
      Menu popup = m_Toolbar[ id ].DropDownMenu;
      // The pool thread waits 300 ms and then marshals back with BeginInvoke, so the delegate runs
      // in the message loop of the open popup. This relies on Press not returning until the popup
      // closes.
      ThreadPool.QueueUserWorkItem( state =>
      {
        Thread.Sleep( 300 );
        m_Toolbar.BeginInvoke( (MethodInvoker)delegate
        {
          try
          {
            // Checked entries get a leading "*"; for example, a checked "GDI+ Window" becomes
            // "*GDI+ Window".
            arrItems = popup.MenuItems.Cast<MenuItem>().Select( item => ( item.Checked ? "*" : "" ) + item.Text ).ToArray();
            popup.MenuItems[ nItem ].PerformClick();
          }
          finally
          {
            // Hide is non-public, so it is called by reflection. It sits in finally so the popup
            // closes, and Press returns, even when reading or clicking an entry throws.
            typeof( ContextMenu ).GetMethod( "Hide", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( popup, null );
          }
        } );
      } );
      m_Toolbar.Press( id, true );
      return arrItems;
    }

    // Runs the action on the modal dialog that the button opens, then closes the dialog.
    Form WithDialog( ChartToolbarButtons id, Action<Form> action )
    {
      Form dialog = null;
      // A WinForms timer ticks on the UI thread, including inside the modal loop of a dialog
      // opened by the press.
      using( System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() )
      {
        timer.Interval = 100;
        timer.Tick += ( sender, e ) =>
        {
          // The last modal form in OpenForms is the one the press opened. Until it appears, each
          // tick returns and the timer polls again after 100 ms.
          dialog = Application.OpenForms.Cast<Form>().LastOrDefault( form => form.Modal );
          if( dialog == null )
            return;
          // The timer stops before the action runs, so a later tick cannot run the action a second
          // time.
          timer.Stop();
          try
          {
            action( dialog );
          }
          finally
          {
            // The action may already have closed the dialog through its accept or cancel button.
            if( dialog.Visible )
              dialog.Close();
          }
        };
        timer.Start();
        m_Toolbar.Press( id );
      }
      // The caller gets the dialog to check its title or type; the value stays null if no modal
      // form ever appeared.
      return dialog;
    }

    int RedLeft()
    {
      // Columns are scanned left to right, so the first red pixel found lies in the leftmost red
      // column. The result is -1 when nothing red is drawn, such as after the series are cleared.
      using( Bitmap bitmap = new Bitmap( 400, 300, PixelFormat.Format32bppArgb ) )
      {
        m_Chart.ImageExport.RenderToBitmap( bitmap );
        for( int x = 0; x < bitmap.Width; x++ )
          for( int y = 0; y < bitmap.Height; y++ )
            if( bitmap.GetPixel( x, y ).ToArgb() == Color.Red.ToArgb() )
              return x;
      }
      return -1;
    }

    [Fact]
    public void DefaultButtonsCarryTooltipsAndConfigEditsRebuildThem()
    {
      Assert.Equal( m_Toolbar.ButtonsConfig.Count, m_Toolbar.Buttons.Count );
      // These two buttons are not among the defaults; later tests add them before pressing them.
      Assert.False( m_Toolbar.ButtonsConfig.Contains( ChartToolbarButtons.ImageExport ) || m_Toolbar.ButtonsConfig.Contains( ChartToolbarButtons.RenderDevice ) );
      Assert.Equal( new[] { "Load from file", "Save to file", "", "Print" }, m_Toolbar.Buttons.Cast<System.Windows.Forms.ToolBarButton>().Take( 4 ).Select( b => b.ToolTipText ) );
      Assert.Equal( System.Windows.Forms.ToolBarButtonStyle.Separator, m_Toolbar.Buttons[ 2 ].Style );
      Assert.Equal( System.Windows.Forms.ToolBarButtonStyle.DropDownButton, m_Toolbar[ ChartToolbarButtons.ActiveChart ].Style );

      // Inserting into the configuration rebuilds the buttons at once, so the new first button
      // already carries its tooltip.
      m_Toolbar.ButtonsConfig.Insert( 0, ChartToolbarButtons.RenderDevice );
      Assert.Equal( "OpenGL / GDI+", m_Toolbar.Buttons[ 0 ].ToolTipText );

      // The designer's editor: remove the selected first entry, then OK.
      UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetEditor( m_Toolbar.ButtonsConfig, typeof( UITypeEditor ) );
      using( System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() )
      {
        timer.Interval = 100;
        timer.Tick += ( sender, e ) =>
        {
          Form form = Application.OpenForms.Cast<Form>().FirstOrDefault( f => f.Text == "Toolbar Buttons" );
          if( form == null )
            return;
          timer.Stop();
          form.Controls.OfType<ListBox>().Single().SelectedIndex = 0;
          form.Controls.OfType<Button>().Single( b => b.Text == "Remove" ).PerformClick();
          form.Controls.OfType<Button>().Single( b => b.Text == "OK" ).PerformClick();
        };
        timer.Start();
        editor.EditValue( null, null, m_Toolbar.ButtonsConfig );
      }
      // Removing the inserted RenderDevice entry makes Load the first button again.
      Assert.Equal( ChartToolbarButtons.Load, m_Toolbar.ButtonsConfig.Cast<ChartToolbarButtons>().First() );
      Assert.Equal( "Load from file", m_Toolbar.Buttons[ 0 ].ToolTipText );

      // A later edit of the adopted configuration still rebuilds the toolbar.
      m_Toolbar.ButtonsConfig.Clear();
      Assert.Equal( 0, m_Toolbar.Buttons.Count );
    }

    [Fact]
    public void SaveThenLoadRestoresTheChangedChart()
    {
      // The fixed file is deleted first, so a non-empty file afterwards proves this save wrote it.
      string sPath = Path.Combine( Path.GetTempPath(), "toolbar-state.xcf" );
      File.Delete( sPath );
      // Mono's file dialogs open on the desktop folder and stop at a message box where the machine has none.
      Directory.CreateDirectory( Environment.GetFolderPath( Environment.SpecialFolder.Desktop ) );
      // Types the path into the dialog's focused control and accepts. Both the save and the final
      // load use this action.
      Action<Form> type = dialog =>
      {
        dialog.ActiveControl.Text = sPath;
        ( (Button)dialog.AcceptButton ).PerformClick();
      };
      WithDialog( ChartToolbarButtons.Save, type );
      Assert.True( new FileInfo( sPath ).Length > 0 );

      // Clearing the series and rotating make the chart differ from the saved one, so no red is
      // drawn.
      m_Chart.Charts[ 0 ].Series.Clear();
      m_Toolbar.Press( ChartToolbarButtons.RotateLeft );
      Assert.Equal( -1, RedLeft() );

      // A cancelled load must leave the changed chart untouched.
      WithDialog( ChartToolbarButtons.Load, dialog => ( (Button)dialog.CancelButton ).PerformClick() );
      Assert.Equal( 0, m_Chart.Charts[ 0 ].Series.Count );

      WithDialog( ChartToolbarButtons.Load, type );
      // The rotation returns to the value it had when saved, not the one RotateLeft left, and the
      // red bars are drawn again.
      Assert.Equal( -20f, ActiveView.Rotation );
      Assert.True( RedLeft() > 0 );
    }

    [Fact]
    public void DialogButtonsOpenThePrintManagerExportDialogEditorWizardAndFillEditor()
    {
      m_Toolbar.ButtonsConfig.Add( ChartToolbarButtons.ImageExport );
      // The actions are empty, so WithDialog only closes each dialog; its title or type name shows
      // which one the button opened.
      Assert.Equal( "Chart Print Manager", WithDialog( ChartToolbarButtons.Print, dialog => { } ).Text );
      Assert.Equal( "ImageExportDialog", WithDialog( ChartToolbarButtons.ImageExport, dialog => { } ).GetType().Name );
      Assert.Equal( "ChartControlEditor", WithDialog( ChartToolbarButtons.ChartEditor, dialog => { } ).GetType().Name );
      Assert.Equal( "ChartWizard", WithDialog( ChartToolbarButtons.Wizard, dialog => { } ).GetType().Name );
      Assert.NotNull( WithDialog( ChartToolbarButtons.BackgroundFillEffect, dialog => { } ) );
    }

    [Fact]
    public void ActiveChartPopupListsTheChartsAPickActivatesOneAndClicksCycle()
    {
      m_Chart.Charts.Add( new Xceed.Chart.Core.Chart() );
      m_Chart.Charts[ 1 ].Name = "Second";
      // Clicks step through the charts even before the popup was ever opened.
      m_Toolbar.Press( ChartToolbarButtons.ActiveChart );
      Assert.Equal( 1, m_Chart.Charts.ActiveChart );
      m_Toolbar.Press( ChartToolbarButtons.ActiveChart );
      Assert.Equal( 0, m_Chart.Charts.ActiveChart );
      // Chart 0 is active, so its entry is checked; picking entry 1 activates the chart named
      // "Second".
      Assert.Equal( new[] { "*" + m_Chart.Charts[ 0 ].Name, "Second" }, Pick( ChartToolbarButtons.ActiveChart, 1 ) );
      Assert.Equal( 1, m_Chart.Charts.ActiveChart );

      // The buttons act on the active chart only.
      m_Toolbar.Press( ChartToolbarButtons.RotateLeft );
      // Only the active chart 1 is rotated; chart 0 keeps its earlier rotation.
      Assert.Equal( -30f, m_Chart.Charts[ 1 ].View.Rotation );
      Assert.Equal( -20f, m_Chart.Charts[ 0 ].View.Rotation );

      // Clicks step on from the toolbar's own position, which a pick leaves at the first chart.
      m_Toolbar.Press( ChartToolbarButtons.ActiveChart );
      Assert.Equal( 1, m_Chart.Charts.ActiveChart );
      m_Toolbar.Press( ChartToolbarButtons.ActiveChart );
      Assert.Equal( 0, m_Chart.Charts.ActiveChart );

      // With the second chart removed, a click stays on the only chart left, though the popup still lists two.
      m_Chart.Charts.RemoveAt( 1 );
      m_Toolbar.Press( ChartToolbarButtons.ActiveChart );
      Assert.Equal( 0, m_Chart.Charts.ActiveChart );
    }

    [Fact]
    public void ViewButtonsStepRotationElevationAndZoom()
    {
      m_Toolbar.RotationStep = 7;
      m_Toolbar.ElevationStep = 3;
      m_Toolbar.ZoomStep = 11;
      View view = ActiveView;
      // Each tuple holds a button, a getter for the view value it changes, and the expected
      // change. The button's name is the assertion message, so a failure names the button that
      // stepped wrongly.
      var steps = new[]
      {
        Tuple.Create( ChartToolbarButtons.RotateLeft, (Func<float>)( () => view.Rotation ), -7f ),
        Tuple.Create( ChartToolbarButtons.RotateRight, (Func<float>)( () => view.Rotation ), 7f ),
        Tuple.Create( ChartToolbarButtons.ViewerRotationLeft, (Func<float>)( () => view.ViewerRotation ), -7f ),
        Tuple.Create( ChartToolbarButtons.ViewerRotationRight, (Func<float>)( () => view.ViewerRotation ), 7f ),
        Tuple.Create( ChartToolbarButtons.ElevationUp, (Func<float>)( () => view.Elevation ), 3f ),
        Tuple.Create( ChartToolbarButtons.ElevationDown, (Func<float>)( () => view.Elevation ), -3f ),
        Tuple.Create( ChartToolbarButtons.ZoomIn, (Func<float>)( () => view.Zoom ), 11f ),
        Tuple.Create( ChartToolbarButtons.ZoomOut, (Func<float>)( () => view.Zoom ), -11f ),
      };
      foreach( var step in steps )
      {
        float fBefore = step.Item2();
        m_Toolbar.Press( step.Item1 );
        Assert.True( step.Item2() - fBefore == step.Item3, step.Item1.ToString() );
      }
    }

    [Fact]
    public void OffsetAndSizeButtonsMoveAndResizeTheDrawnChart()
    {
      Xceed.Chart.Core.Chart chart = m_Chart.Charts[ 0 ];
      m_Toolbar.OffsetStep = 10;
      m_Toolbar.ChartSizeStep = 4;
      RectangleF margins = chart.Margins;
      int nLeft = RedLeft();
      // Two steps of 10 to the right must move the drawn bars more than 40 px in the rendered
      // bitmap.
      m_Toolbar.Press( ChartToolbarButtons.OffsetXRight );
      m_Toolbar.Press( ChartToolbarButtons.OffsetXRight );
      Assert.True( RedLeft() > nLeft + 40 );
      m_Toolbar.Press( ChartToolbarButtons.OffsetXLeft );
      m_Toolbar.Press( ChartToolbarButtons.OffsetYUp );
      m_Toolbar.Press( ChartToolbarButtons.OffsetYUp );
      m_Toolbar.Press( ChartToolbarButtons.OffsetYDown );
      // The net moves are one step right (two right, one left) and one step up (two up, one down).
      // Up lowers the Y margin, giving X + 10 and Y − 10.
      Assert.Equal( new RectangleF( margins.X + 10, margins.Y - 10, margins.Width, margins.Height ), chart.Margins );

      float fWidth = chart.Width, fHeight = chart.Height, fDepth = chart.Depth;
      m_Toolbar.Press( ChartToolbarButtons.IncreaseChartWidth );
      m_Toolbar.Press( ChartToolbarButtons.IncreaseChartHeight );
      m_Toolbar.Press( ChartToolbarButtons.DecreaseChartDepth );
      // Each size button changes its dimension by ChartSizeStep; the opposite presses that follow
      // restore the exact starting sizes.
      Assert.Equal( new[] { fWidth + 4, fHeight + 4, fDepth - 4 }, new[] { chart.Width, chart.Height, chart.Depth } );
      m_Toolbar.Press( ChartToolbarButtons.DecreaseChartWidth );
      m_Toolbar.Press( ChartToolbarButtons.DecreaseChartHeight );
      m_Toolbar.Press( ChartToolbarButtons.IncreaseChartDepth );
      Assert.Equal( new[] { fWidth, fHeight, fDepth }, new[] { chart.Width, chart.Height, chart.Depth } );
    }

    [Fact]
    public void ProjectionButtonsAndThePredefinedProjections()
    {
      View view = ActiveView;
      // View2D sets an orthogonal projection with zero depth, elevation and rotation.
      m_Toolbar.Press( ChartToolbarButtons.View2D );
      Assert.Equal( new object[] { ProjectionType.Orthogonal, 0f, 0f, 0f, 0f }, new object[] { view.Projection, view.XDepth, view.YDepth, view.Elevation, view.Rotation } );
      m_Toolbar.Press( ChartToolbarButtons.Perspective );
      Assert.Equal( ProjectionType.Perspective, view.Projection );
      m_Toolbar.Press( ChartToolbarButtons.Orthogonal );
      Assert.Equal( new object[] { ProjectionType.Orthogonal, .25f, .25f }, new object[] { view.Projection, view.XDepth, view.YDepth } );

      // A click steps to the next preset: Orthogonal Elevated.
      m_Toolbar.Press( ChartToolbarButtons.PredefinedProjection );
      Assert.Equal( 15f, view.Elevation );
      // Entry 15 is the last of the 16 presets.
      string[] arrItems = Pick( ChartToolbarButtons.PredefinedProjection, 15 );
      Assert.Equal( new object[] { 16, "Perspective Tilted" }, new object[] { arrItems.Length, arrItems[ 15 ] } );
      Assert.Equal( new object[] { ProjectionType.Perspective, 25f, -35f }, new object[] { view.Projection, view.Elevation, view.Rotation } );
    }

    [Fact]
    public void MouseButtonsAreARadioGroupOfDragOperations()
    {
      ChartToolbarButtons[] arrModes = { ChartToolbarButtons.MouseTrackball, ChartToolbarButtons.MouseZoom, ChartToolbarButtons.MouseOffset, ChartToolbarButtons.MouseDisabled };
      // Each operation pairs with the mode at the same index. MouseDisabled pairs with null,
      // meaning the chart has no drag operation.
      Type[] arrOperations = { typeof( TrackballDragOperation ), typeof( ZoomDragOperation ), typeof( OffsetDragOperation ), null };
      for( int i = 0; i < arrModes.Length; i++ )
      {
        m_Toolbar.Press( arrModes[ i ] );
        // Exactly one button, the one just pressed, is pushed.
        Assert.Equal( arrModes.Select( id => id == arrModes[ i ] ), arrModes.Select( id => m_Toolbar[ id ].Pushed ) );
        // Skip, Take and Where give either the one expected type or an empty sequence. The chart's
        // operations must equal it exactly, so each press replaces the previous operation rather
        // than adding to it.
        Assert.Equal( arrOperations.Skip( i ).Take( 1 ).Where( t => t != null ), m_Chart.InteractivityOperations.Cast<object>().Select( o => o.GetType() ) );
      }
    }

    [Fact]
    public void LightSchemeBorderAndRenderDeviceCycleOnClicksAndTakePicks()
    {
      LightModel lights = m_Chart.Charts[ 0 ].LightModel;
      // Starting from no lights lets the click show its effect as light sources appearing; picking
      // entry 0 then removes them all.
      lights.SetPredefinedScheme( LightScheme.None );
      m_Toolbar.Press( ChartToolbarButtons.PredefinedLightScheme );
      Assert.True( lights.LightSources.Count > 0 );
      Pick( ChartToolbarButtons.PredefinedLightScheme, 0 );
      Assert.Equal( 0, lights.LightSources.Count );

      Background background = m_Chart.Background;
      // A click on the border button sets a standard SingleFixed frame. Picking entry 6 gives an
      // image frame, and entry 0 removes the frame.
      m_Toolbar.Press( ChartToolbarButtons.ImageBorder );
      Assert.Equal( new object[] { FrameType.Standard, PredefinedStandardFrame.SingleFixed }, new object[] { background.FrameType, background.StandardFrame.m_Style } );
      Pick( ChartToolbarButtons.ImageBorder, 6 );
      Assert.Equal( FrameType.Image, background.FrameType );
      Pick( ChartToolbarButtons.ImageBorder, 0 );
      Assert.Equal( FrameType.None, background.FrameType );

      // RenderDevice is not a default button, so it is added before being pressed.
      m_Toolbar.ButtonsConfig.Add( ChartToolbarButtons.RenderDevice );
      m_Toolbar.Press( ChartToolbarButtons.RenderDevice );
      Assert.Equal( new object[] { RenderDevice.Gdi, TargetRenderSurface.Window }, new object[] { m_Chart.Settings.RenderDevice, m_Chart.Settings.RenderSurface } );
      // Entry 1, GDI+ Window, is checked after the click. Picking entry 0 moves the surface to
      // Bitmap, and two more clicks reach OpenGL on a bitmap.
      Assert.Equal( "*GDI+ Window", Pick( ChartToolbarButtons.RenderDevice, 0 )[ 1 ] );
      Assert.Equal( TargetRenderSurface.Bitmap, m_Chart.Settings.RenderSurface );
      m_Toolbar.Press( ChartToolbarButtons.RenderDevice );
      m_Toolbar.Press( ChartToolbarButtons.RenderDevice );
      Assert.Equal( new object[] { RenderDevice.Ogl, TargetRenderSurface.Bitmap }, new object[] { m_Chart.Settings.RenderDevice, m_Chart.Settings.RenderSurface } );
    }
  }
}
