/*
 * Drives the chart control's interactivity by calling its OnMouseDownFCC, OnMouseMoveFCC and
 * OnMouseUpFCC handlers directly with synthetic MouseEventArgs, without going through the window
 * message loop. Every test builds the same three-bar chart on a shown form through MakeChart and
 * attaches the interactivity operations it needs. It then moves, drags or presses Escape and
 * checks view angles, zoom, axis paging, const-line values, tooltips, cursors, hit-test results or
 * counts of rendered red pixels. All pixel coordinates come from the layout described above
 * MakeChart, so a change to the size, data or legend position moves every expected coordinate.
 * Render, Count, Show, AddBars and Red are imported statically from TestUtil.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xunit;
using static Chart.Tests.TestUtil;

namespace Chart.Tests
{
  public class InteractivityTests
  {
    // A 400 x 300 control on a shown form holding three red bars (10, 20, 30), the legend at the
    // top right. Bar i spans about x = 70 + 100 i .. 140 + 100 i; the value axis maps 0 to y 263
    // and 30 to y 23, so the top of the middle bar (20) is at about y 103.
    static ChartControl MakeChart( Form form, params InteractivityOperation[] operations )
    {
      ChartControl control = new ChartControl( false );
      AddBars( control, Color.Red, 10, 20, 30 );
      // Operations are registered in the order given; with none given the chart has no
      // interactivity, which HitTestNamesTheElementUnderThePoint relies on.
      foreach( InteractivityOperation operation in operations )
        control.InteractivityOperations.Add( operation );
      Show( form, control );
      return control;
    }

    static MouseEventArgs At( MouseButtons button, int x, int y )
    {
      // Click count and wheel delta are both zero; only the button and the position vary between
      // calls.
      return new MouseEventArgs( button, 0, x, y, 0 );
    }

    /// <summary>
    /// A press, one move to the integer midpoint and a release, so that operations reacting to
    /// movement see one intermediate event; for example, 100,100 to 140,120 passes through 120,110.
    /// </summary>
    static void Drag( ChartControl control, MouseButtons button, int x1, int y1, int x2, int y2 )
    {
      control.OnMouseDownFCC( At( button, x1, y1 ) );
      control.OnMouseMoveFCC( At( button, ( x1 + x2 ) / 2, ( y1 + y2 ) / 2 ) );
      control.OnMouseUpFCC( At( button, x2, y2 ) );
    }

    // Red pixels of the chart rendered at the control's size, and the leftmost red column.
    static int RedPixels( ChartControl control, out int nFirstColumn )
    {
      using( Bitmap bitmap = Render( control ) )
      {
        nFirstColumn = 0;
        while( Count( bitmap, new Rectangle( nFirstColumn, 0, 1, 300 ), Red ) == 0 ) nFirstColumn++;
        return Count( bitmap, Red );
      }
    }

    [Fact]
    public void TrackballDragRotatesTheViewAndRaisesViewChange()
    {
      using( Form form = new Form() )
      {
        ChartControl control = MakeChart( form, new TrackballDragOperation() );
        int nViewChanges = 0;
        control.ViewChange += delegate { nViewChanges++; };
        // A left drag of 40 px right and 20 px down; the asserts expect rotation to stay 0,
        // elevation to become 25, and two ViewChange events over the press, move and release.
        Drag( control, MouseButtons.Left, 100, 100, 140, 120 );
        Assert.Equal( 0, control.Charts[ 0 ].View.Rotation, 3 );
        Assert.Equal( 25, control.Charts[ 0 ].View.Elevation, 3 );
        Assert.Equal( 2, nViewChanges );

        // A drag with another button, or a move after the release, leaves the view alone.
        Drag( control, MouseButtons.Right, 100, 100, 200, 200 );
        control.OnMouseMoveFCC( At( MouseButtons.None, 300, 300 ) );
        Assert.Equal( 0, control.Charts[ 0 ].View.Rotation, 3 );
      }
    }

    [Fact]
    public void ZoomDragUpEnlargesTheChartAndOffsetDragMovesIt()
    {
      using( Form form = new Form() )
      {
        ChartControl control = MakeChart( form, new ZoomDragOperation() );
        int nFirst, nZoomedFirst, nMovedFirst;
        int nRed = RedPixels( control, out nFirst );
        // Dragging 50 px upward zooms in; the asserts expect zoom above 160, at least 1.5 times
        // the red area, and the first bar's edge moving left.
        Drag( control, MouseButtons.Left, 200, 200, 200, 150 );
        Assert.True( control.Charts[ 0 ].View.Zoom > 160 );
        Assert.True( RedPixels( control, out nZoomedFirst ) > nRed * 3 / 2 );
        Assert.True( nZoomedFirst < nFirst );

        // Zoom goes back to 100 so that the offset below is measured against the unzoomed edge
        // nFirst.
        control.Charts[ 0 ].View.Zoom = 100;
        // Clearing the operations keeps the zoom drag from also acting on the next drag.
        control.InteractivityOperations.Clear();
        control.InteractivityOperations.Add( new OffsetDragOperation() );
        Drag( control, MouseButtons.Left, 200, 200, 240, 210 );
        RedPixels( control, out nMovedFirst );
        // A drag of 40 px right must move the first red column by 40, give or take one pixel; the
        // 10 px vertical part does not change the column.
        Assert.InRange( nMovedFirst - nFirst, 39, 41 );
      }
    }

    [Fact]
    public void DataZoomPagesTheAxesToTheRectangleAndAReverseDragResetsThem()
    {
      using( Form form = new Form() )
      {
        DataZoomTool tool = new DataZoomTool();
        ChartControl control = MakeChart( form, tool );
        Axis horz = control.Charts[ 0 ].Axis( StandardAxis.PrimaryX );
        Axis vert = control.Charts[ 0 ].Axis( StandardAxis.MainVertical );

        // The preview: while dragging, the control paints the zoom-in rectangle over the chart.
        control.OnMouseDownFCC( At( MouseButtons.Left, 60, 63 ) );
        control.OnMouseMoveFCC( At( MouseButtons.Left, 250, 183 ) );
        using( Bitmap bitmap = new Bitmap( 400, 300 ) )
        {
          control.DrawToBitmap( bitmap, new Rectangle( 0, 0, 400, 300 ) );
          Color inside = bitmap.GetPixel( 180, 90 );
          // The point 180,90 is inside the dragged rectangle and just above the middle bar's top
          // at y 103, so a clearly bluish pixel there comes from the preview overlay.
          Assert.True( inside.B > inside.R + 20, inside.ToString() );
        }
        control.OnMouseUpFCC( At( MouseButtons.Left, 250, 183 ) );

        Assert.Equal( RulerPagingMode.FixedPageSize, horz.Ruler.PagingMode );
        Assert.Equal( RulerPagingMode.FixedPageSize, vert.Ruler.PagingMode );
        // With 30 units over 240 px (8 px per unit), y 183 maps to (263 - 183) / 8 = 10 and y 63
        // maps to 200 / 8 = 25, so the page is expected to start near 10 and span about 15.
        Assert.InRange( vert.Ruler.CurrentPageBeginValue, 9, 11 );
        Assert.InRange( vert.Ruler.PageSize, 14, 16 );

        // Dragging from bottom right back to top left is the reverse direction, which returns both
        // rulers to unpaged mode.
        Drag( control, MouseButtons.Left, 250, 183, 60, 63 );
        Assert.Equal( RulerPagingMode.None, horz.Ruler.PagingMode );
        Assert.Equal( RulerPagingMode.None, vert.Ruler.PagingMode );

        // Escape cancels a drag in progress: the release then zooms nothing.
        control.OnMouseDownFCC( At( MouseButtons.Left, 60, 63 ) );
        control.OnMouseMoveFCC( At( MouseButtons.Left, 250, 183 ) );
        // The first Escape is consumed because a drag is active; the second returns false because
        // nothing is left to cancel.
        Assert.True( control.m_BaseControl.ProcessDialogKey( Keys.Escape ) );
        Assert.False( control.m_BaseControl.ProcessDialogKey( Keys.Escape ) );
        control.OnMouseUpFCC( At( MouseButtons.Left, 250, 183 ) );
        Assert.Equal( RulerPagingMode.None, vert.Ruler.PagingMode );
      }
    }

    [Fact]
    public void DataCursorMovesItsConstLinesAndRaisesTheAxisValues()
    {
      using( Form form = new Form() )
      {
        DataCursorTool tool = new DataCursorTool();
        ChartControl control = MakeChart( form, tool );
        AxisConstLine vertLine = control.Charts[ 0 ].Axis( StandardAxis.MainVertical ).ConstLines.Add();
        control.Charts[ 0 ].Axis( StandardAxis.PrimaryX ).ConstLines.Add();
        // Index 0 refers to the single const line just added on each axis.
        tool.HorizontalAxisConstLineIndex = 0;
        tool.VerticalAxisConstLineIndex = 0;
        DataCusorToolEventArgs args = null;
        tool.DataCursorChange += delegate( object sender, EventArgs e ) { args = (DataCusorToolEventArgs) e; };

        // A plain move is enough in the default mode; y 103 maps to (263 - 103) / 8 = 20, the top
        // of the middle bar.
        control.OnMouseMoveFCC( At( MouseButtons.None, 205, 103 ) );
        Assert.InRange( args.VerticalAxisValue, 19.5, 20.5 );
        // The vertical axis's const line takes exactly the value reported in the event.
        Assert.Equal( args.VerticalAxisValue, vertLine.Value );
        Assert.Equal( args.HorizontalAxisValue, control.Charts[ 0 ].Axis( StandardAxis.PrimaryX ).ConstLines[ 0 ].Value );

        // In drag mode a move without the button does nothing; a drag moves the line.
        tool.DataCursorMode = DataCursorMode.MouseDrag;
        // At y 183 the value would be 10, so an unchanged value near 20 shows the buttonless move
        // was ignored.
        control.OnMouseMoveFCC( At( MouseButtons.None, 205, 183 ) );
        Assert.InRange( vertLine.Value, 19.5, 20.5 );
        Drag( control, MouseButtons.Left, 205, 103, 205, 183 );
        // The drag ends at y 183, which maps to 10.
        Assert.InRange( vertLine.Value, 9.5, 10.5 );
      }
    }

    [Fact]
    public void EscapeDuringADataCursorDragPutsTheLinesBackWhereTheyWereBeforeThePress()
    {
      using( Form form = new Form() )
      {
        DataCursorTool tool = new DataCursorTool();
        tool.DataCursorMode = DataCursorMode.MouseDrag;
        ChartControl control = MakeChart( form, tool );
        AxisConstLine vertLine = control.Charts[ 0 ].Axis( StandardAxis.MainVertical ).ConstLines.Add();
        // A value of 5 differs from the 20 under the press point, so the assert after Escape can
        // tell the value before the press from the value at the press.
        vertLine.Value = 5;
        tool.VerticalAxisConstLineIndex = 0;

        control.OnMouseDownFCC( At( MouseButtons.Left, 205, 103 ) );
        control.OnMouseMoveFCC( At( MouseButtons.Left, 205, 183 ) );
        Assert.InRange( vertLine.Value, 9.5, 10.5 );
        Assert.True( control.m_BaseControl.ProcessDialogKey( Keys.Escape ) );
        // Escape restores exactly 5, not the roughly 10 set by the move.
        Assert.Equal( 5, vertLine.Value );
      }
    }

    [Fact]
    public void DataPanShiftsTheFixedPageWithinTheScale()
    {
      using( Form form = new Form() )
      {
        ChartControl control = MakeChart( form, new DataPanTool() );
        AxisRuler ruler = control.Charts[ 0 ].Axis( StandardAxis.MainVertical ).Ruler;
        ruler.PagingMode = RulerPagingMode.FixedPageSize;
        ruler.PageSize = 10;
        // The page shows 10..20 over the 240 px plot height, which is 24 px per unit.
        ruler.CurrentPageBeginValue = 10;
        control.Refresh();

        // The content follows the mouse: 60 of the 240 pixels down show a quarter page higher.
        Drag( control, MouseButtons.Right, 200, 100, 200, 160 );
        // 60 px down is 60 / 24 = 2.5 units, so the page begin goes from 10 to 12.5.
        Assert.Equal( 12.5, ruler.CurrentPageBeginValue, 3 );
        // Each 260 px upward drag would shift the page about 10.8 units down; after two drags the
        // assert expects the begin to stop at 0, the low end of the scale.
        Drag( control, MouseButtons.Right, 200, 280, 200, 20 );
        Drag( control, MouseButtons.Right, 200, 280, 200, 20 );
        Assert.Equal( 0, ruler.CurrentPageBeginValue, 3 );
      }
    }

    [Fact]
    public void TooltipsAndCursorsFollowTheElementUnderTheMouse()
    {
      using( Form form = new Form() )
      {
        TooltipInteractivityOperation tooltips = new TooltipInteractivityOperation();
        ChartControl control = MakeChart( form, tooltips, new CursorChangeInteractivityOperation() );
        Series bar = (Series) control.Charts[ 0 ].Series[ 0 ];
        bar.Interactivity.TooltipFormat = "<value>";
        bar.Interactivity.DefaultCursor = CursorType.Hand;
        // The back wall has a fixed tooltip and no cursor set, in contrast with the bar's
        // value-format tooltip and hand cursor.
        control.Charts[ 0 ].Wall( ChartWallType.Back ).Interactivity.Tooltip = "wall";

        // The point 205,200 lies inside the middle bar (x about 170..240, y 103..263), whose value
        // is 20.
        control.OnMouseMoveFCC( At( MouseButtons.None, 205, 200 ) );
        // Only the first two characters are compared.
        Assert.Equal( "20", tooltips.m_ToolTip.GetToolTip( control ).Substring( 0, 2 ) );
        Assert.Equal( Cursors.Hand, control.Cursor );

        // The point 160,60 falls in the gap between the first two bars and above all of them, so
        // only the wall is under it.
        control.OnMouseMoveFCC( At( MouseButtons.None, 160, 60 ) );
        Assert.Equal( "wall", tooltips.m_ToolTip.GetToolTip( control ) );
        Assert.Equal( Cursors.Default, control.Cursor );
      }
    }

    [Fact]
    public void PerPointTooltipsAndCursorsComeFromTheirLists()
    {
      using( Form form = new Form() )
      {
        TooltipInteractivityOperation tooltips = new TooltipInteractivityOperation();
        ChartControl control = MakeChart( form, tooltips, new CursorChangeInteractivityOperation() );
        SeriesInteractivity interactivity = ( (Series) control.Charts[ 0 ].Series[ 0 ] ).Interactivity;
        interactivity.TooltipMode = SeriesTooltipMode.DataPoints;
        interactivity.Tooltips.Add( "first" );
        interactivity.Tooltips.Add( "second" );
        interactivity.CursorMode = SeriesCursorMode.DataPoints;
        interactivity.Cursors.Add( CursorType.Cross );
        interactivity.Cursors.Add( CursorType.Hand );

        // The middle bar is data point 1, so it takes the second entry of each list.
        control.OnMouseMoveFCC( At( MouseButtons.None, 205, 200 ) );
        Assert.Equal( "second", tooltips.m_ToolTip.GetToolTip( control ) );
        Assert.Equal( Cursors.Hand, control.Cursor );
      }
    }

    [Fact]
    public void HitTestNamesTheElementUnderThePoint()
    {
      using( Form form = new Form() )
      {
        ChartControl control = MakeChart( form );
        HitTestResult bar = control.HitTest( 205, 200 );
        Assert.Equal( ChartElement.SeriesArea, bar.ChartElement );
        Assert.Same( control.Charts[ 0 ].Series[ 0 ], bar.Object );
        // The middle bar is reported with the index triple { 0, 0, 1 }.
        Assert.Equal( new int[] { 0, 0, 1 }, bar.Indices );

        Assert.Equal( ChartElement.ChartWall, control.HitTest( 160, 60 ).ChartElement );
        // The point 53,150 is just left of the plot's left edge at about 70, where the vertical
        // axis is drawn.
        Assert.Same( control.Charts[ 0 ].Axis( StandardAxis.MainVertical ), control.HitTest( 53, 150 ).Object );
        Assert.Equal( ChartElement.LegendDataItem, control.HitTest( 382, 16 ).ChartElement );
        // The corner 5,5 is over no chart element, so the result carries the zero value of
        // ChartElement.
        Assert.Equal( (ChartElement) 0, control.HitTest( 5, 5 ).ChartElement );
      }
    }

    [Fact]
    public void PaintingRaisesBeforePaintThenAfterPaint()
    {
      using( Form form = new Form() )
      {
        ChartControl control = MakeChart( form );
        string sEvents = "";
        control.Charts[ 0 ].BeforePaint += delegate { sEvents += "B"; };
        control.Charts[ 0 ].AfterPaint += delegate { sEvents += "A"; };
        // Refresh paints at once, so both handlers have run by the assert, once each and in this
        // order.
        control.Refresh();
        Assert.Equal( "BA", sEvents );
      }
    }
  }
}
