/*
 * Tests the GL render device through the primitive records its scene keeps. MakeGLChart builds a
 * chart switched to RenderDevice.GL. Render clears the scene's RecordedPrimitives, exports one 300
 * by 200 frame and returns the records, and the tests filter these by Kind with OfKind.
 * FillSurface gives a surface a known grid, so colours, heights and counts of triangles, lines and
 * dots can be worked out by hand. Other tests add data to every series type, check light schemes,
 * fills and texts, and switch the device back to GDI.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xunit;

namespace Chart.Tests
{
  public class OpenGLTests
  {
    /// <summary>
    /// The control is never shown, so it is drawn only through ImageExport.
    /// </summary>
    static ChartControl MakeGLChart()
    {
      ChartControl control = new ChartControl( false );
      control.Settings.RenderDevice = RenderDevice.GL;
      return control;
    }

    /// <summary>
    /// Renders the control to a bitmap on its GL scene and returns the primitives of that frame.
    /// </summary>
    static List<GLPrimitiveRecord> Render( ChartControl control )
    {
      // Reaches the internal scene; the cast holds because RenderDevice was set to GL.
      GLDevice scene = (GLDevice)control.m_BaseControl.m_ChartControlScene;
      // Clearing first makes the returned records cover only this frame.
      scene.RecordedPrimitives.Clear();
      using( Bitmap bitmap = new Bitmap( 300, 200 ) )
        control.ImageExport.RenderToBitmap( bitmap );
      return scene.RecordedPrimitives;
    }

    /// <summary>
    /// Gives the surface a 3 by 2 grid with the elevations 0, 9 and 100 along X in both rows.
    /// </summary>
    static GridSurfaceSeries FillSurface( SeriesBase series )
    {
      GridSurfaceSeries surface = (GridSurfaceSeries)series;
      // 3 by 2 nodes make 2 cells along X and 1 along Z: the left cell spans heights 0 to 9, the
      // right one 9 to 100, the same in both rows.
      surface.Data.SetGridSize( 3, 2 );
      for( int z = 0; z < 2; z++ )
      {
        surface.Data.SetValue( 0, z, 0.0 );
        surface.Data.SetValue( 1, z, 9.0 );
        surface.Data.SetValue( 2, z, 100.0 );
      }
      return surface;
    }

    static List<GLPrimitiveRecord> OfKind( List<GLPrimitiveRecord> records, string sKind )
    {
      // FindAll builds a new list, so a filtered list survives the Clear of a later Render.
      return records.FindAll( r => r.Kind == sKind );
    }

    [Fact]
    public void GridSurfaceHandsTwoTrianglesPerCellColouredByTheZoneOfTheirHeight()
    {
      using( ChartControl control = MakeGLChart() )
      {
        GridSurfaceSeries surface = FillSurface( control.Charts[0].Series.Add( SeriesType.GridSurface ) );
        surface.AutomaticPalette = false;
        surface.Palette.Clear();
        surface.Palette.Add( 0, Color.Red );
        surface.Palette.Add( 10, Color.Green );
        // Zones start at 0 red, 10 green and 100 blue. Left-cell triangles never exceed 9, so they
        // are red. Right-cell triangles average 69.7 and 39.3, which lie between 10 and 100, so
        // they are green; none reaches blue.
        surface.Palette.Add( 100, Color.Blue );

        List<GLPrimitiveRecord> records = Render( control );
        List<GLPrimitiveRecord> triangles = OfKind( records, "SurfaceTriangle" );
        // 2 cells with 2 triangles each give 4.
        Assert.Equal( 4, triangles.Count );
        // Vertex 1 of the first red triangle is taken as the X of the middle node column, which
        // relies on the order in which vertices are recorded.
        float fMiddleX = triangles.Find( t => t.Color == Color.Red ).Vertices[1].x;
        foreach( GLPrimitiveRecord triangle in triangles )
        {
          // A triangle with every vertex at or left of that X belongs to the left cell.
          bool bLeftCell = Array.TrueForAll( triangle.Vertices, v => v.x <= fMiddleX );
          Assert.Equal( bLeftCell ? Color.Red : Color.Green, triangle.Color );
        }
        // The heights follow the data: the node of 100 is above that of 9, which is above that of 0.
        Vector[] vertices = triangles[0].Vertices;
        Assert.True( vertices[1].y > vertices[0].y && vertices[2].y > vertices[0].y );
        // Contour frame: the 7 edges of the two cells, in the frame line's colour.
        List<GLPrimitiveRecord> lines = OfKind( records, "SurfaceLine" );
        // Along X there are 2 edges in each of 2 rows, making 4, plus 3 edges along Z, one at each
        // X node, for 7 in all.
        Assert.Equal( 7, lines.Count );
        Assert.All( lines, l => Assert.Equal( surface.FrameLine.Color, l.Color ) );

        // A uniform fill ignores the palette, so all four triangles take the fill effect's colour.
        surface.FillStyle = SurfaceFillStyle.Uniform;
        surface.FillEffect.SetSolidColor( Color.Purple );
        triangles = OfKind( Render( control ), "SurfaceTriangle" );
        Assert.Equal( 4, triangles.Count );
        Assert.All( triangles, t => Assert.Equal( Color.Purple, t.Color ) );
      }
    }

    [Fact]
    public void FlatSurfaceTakesTheAutomaticPaletteOfItsDataAndShowsDots()
    {
      using( ChartControl control = MakeGLChart() )
      {
        GridSurfaceSeries surface = FillSurface( control.Charts[0].Series.Add( SeriesType.GridSurface ) );
        surface.DrawFlat = true;
        // With SyncPaletteWithAxisScale off, the automatic zones come from the data range rather
        // than the axis.
        surface.SyncPaletteWithAxisScale = false;
        surface.FrameStyle = SurfaceFrameStyle.Dots;

        List<GLPrimitiveRecord> records = Render( control );
        List<GLPrimitiveRecord> triangles = OfKind( records, "SurfaceTriangle" );
        // Three steps over the data range 0..100: zones from 0, 33.3 and 66.7. The left cell's
        // triangles (means 6 and 3) lie in the first; the right cell's (means 69.7 and 39.3) in
        // the third and the second.
        Assert.Equal( new Color[] { Color.Yellow, Color.Orange, Color.Red, Color.Red },
          triangles.ConvertAll( t => t.Color ).ToArray() );
        // Drawn flat, every vertex shares the first one's height.
        float fY = triangles[0].Vertices[0].y;
        Assert.All( triangles, t => Assert.All( t.Vertices, v => Assert.Equal( fY, v.y ) ) );
        // One dot for each of the 3 by 2 nodes; the Dots frame style draws no lines.
        Assert.Equal( 6, OfKind( records, "SurfaceDot" ).Count );
        Assert.Empty( OfKind( records, "SurfaceLine" ) );
      }
    }

    [Fact]
    public void EverySeriesTypeRendersOnTheGLScene()
    {
      foreach( SeriesType type in Enum.GetValues( typeof( SeriesType ) ) )
      {
        using( ChartControl control = MakeGLChart() )
        {
          SeriesBase series = control.Charts[0].Series.Add( type );
          // The record count with an empty series is the baseline that the data must raise.
          int nWithoutData = Render( control ).Count;
          // Types with their own add method get a point through it; the rest get two plain values.
          if( series is GridSurfaceSeries )
            FillSurface( series );
          else if( series is PieSeries )
            ( (PieSeries)series ).AddPie( 10, 0 );
          else if( series is BubbleSeries )
            ( (BubbleSeries)series ).AddBubble( 10, 1, 5 );
          else if( series is FloatBarSeries )
            ( (FloatBarSeries)series ).AddFloatBar( 5, 10 );
          else if( series is ShapeSeries )
            ( (ShapeSeries)series ).AddShape( 10, 1, 1, 2, 2, 2 );
          else if( series is StockSeries )
            ( (StockSeries)series ).AddStock( 10, 20, 5, 15 );
          else
          {
            ( (Series)series ).Add( 10 );
            ( (Series)series ).Add( 20 );
            // Series that expose low values also get 5 and 8 beneath the 10 and 20.
            foreach( DataSeries lowValues in series.GetDataSeries( DataSeriesMask.LowValues, DataSeriesMask.None, false ) )
            {
              lowValues.Add( 5.0 );
              lowValues.Add( 8.0 );
            }
          }

          // The type name in the message identifies a failing type.
          Assert.True( Render( control ).Count > nWithoutData, type.ToString() );
        }
      }

      using( ChartControl control = MakeGLChart() )
      {
        // On an inverted axis a rising float bar points down: its inverted pyramid turns over and
        // its edges swap ends.
        control.Charts[0].Axis( StandardAxis.PrimaryY ).Ruler.Inverted = true;
        FloatBarSeries floatBar = (FloatBarSeries)control.Charts[0].Series.Add( SeriesType.FloatBar );
        floatBar.AddFloatBar( 5, 10 );
        floatBar.BarStyle = BarStyle.InvertedPyramid;
        Assert.NotEmpty( OfKind( Render( control ), "Pyramid" ) );

        floatBar.BarStyle = BarStyle.CutEdgeBar;
        floatBar.HasBottomEdge = false;
        Render( control );
        // Asking for no bottom edge shows on the scene's edge bar as top off and bottom on.
        GLEdgeBar edgeBar = ( (GLDevice)control.m_BaseControl.m_ChartControlScene ).CutEdgeBar;
        Assert.False( edgeBar.m_bHasTopEdge );
        Assert.True( edgeBar.m_bHasBottomEdge );
      }

      using( ChartControl control = MakeGLChart() )
      {
        // A tube segment is moved to the middle of its two points and turned about Z onto the line between them.
        LineSeries line = (LineSeries)control.Charts[0].Series.Add( SeriesType.Line );
        line.Add( 10 );
        line.Add( 20 );
        line.Add( 40 );
        line.LineStyle = LineSeriesStyle.Tube;
        List<GLPrimitiveRecord> records = Render( control );
        // The record two places before the first cylinder holds its move, whose y is the mean of
        // the Y coordinates of 10 and 20, checked to 3 decimal places. The record just before it
        // is the rotation, whose vector has x zero and z non-zero.
        int nCylinder = records.FindIndex( r => r.Kind == "Cylinder" );
        Axis vertical = control.Charts[0].Axis( StandardAxis.PrimaryY );
        Assert.Equal( ( vertical.GetValueCoordinate( 10 ) + vertical.GetValueCoordinate( 20 ) ) / 2, records[nCylinder - 2].Vertices[0].y, 3 );
        Assert.Equal( "Rotation", records[nCylinder - 1].Kind );
        Assert.True( records[nCylinder - 1].Vertices[0].x == 0 && records[nCylinder - 1].Vertices[0].z != 0 );

        // A paged horizontal axis clips the series at both ends of its ruler, each plane facing the other.
        Axis horizontal = control.Charts[0].Axis( StandardAxis.PrimaryX );
        // Paging the axis makes the scene record two clip planes.
        horizontal.Ruler.PagingMode = RulerPagingMode.FixedPageCount;
        List<GLPrimitiveRecord> planes = OfKind( Render( control ), "ClipPlane" );
        AxisRuler ruler = horizontal.m_AxisRuler;
        // Vertex 0 holds each plane's X position and vertex 1 the X of its normal: +1 at the
        // ruler's begin and -1 at its end.
        Assert.Equal( new[] { ruler.m_fBegin, 1, ruler.m_fEnd, -1 }, new[] { planes[0].Vertices[0].x, planes[0].Vertices[1].x, planes[1].Vertices[0].x, planes[1].Vertices[1].x } );
      }
    }

    [Fact]
    public void PredefinedLightSchemesReachTheScene()
    {
      using( ChartControl control = MakeGLChart() )
      {
        control.Charts[0].LightModel.SetPredefinedScheme( LightScheme.NorthernLights );
        // The NorthernLights scheme gives two lights, and their colours must reach the scene
        // unchanged.
        List<GLPrimitiveRecord> lights = OfKind( Render( control ), "Light" );
        Assert.Equal( new Color[] { Color.FromArgb( 120, 200, 160 ), Color.FromArgb( 120, 140, 220 ) },
          lights.ConvertAll( l => l.Color ).ToArray() );

        control.Charts[0].LightModel.SetPredefinedScheme( LightScheme.None );
        // With the None scheme, no light records are made.
        Assert.Empty( OfKind( Render( control ), "Light" ) );
      }
    }

    [Fact]
    public void BackgroundWatermarksBackplanesAndTextsGoThroughTheDevice()
    {
      using( ChartControl control = MakeGLChart() )
      {
        BarSeries bar = (BarSeries)control.Charts[0].Series.Add( SeriesType.Bar );
        bar.Name = "Sales";
        bar.Add( 10 );
        bar.Add( 20 );
        control.Background.FillEffect.SetSolidColor( Color.Yellow );
        Watermark watermark = new Watermark();
        watermark.FillEffect.SetSolidColor( Color.Purple );
        control.Watermarks.Add( watermark );
        ChartText header = control.Labels.AddHeader( "Header" ).TextProps;
        header.Backplane.FillEffect.SetSolidColor( Color.Aqua );
        control.Legends[0].Backplane.FillEffect.SetSolidColor( Color.Lime );

        List<GLPrimitiveRecord> records = Render( control );
        foreach( Color color in new Color[] { Color.Yellow, Color.Purple, Color.Aqua, Color.Lime } )
          Assert.Contains( records, r => r.Color == color && !r.Border );
        // Header text, the series name and the value 20 as text must each be recorded.
        List<string> texts = OfKind( records, "Text" ).ConvertAll( r => r.Text );
        Assert.Contains( "Header", texts );
        Assert.Contains( "Sales", texts );
        Assert.Contains( "20", texts );
      }
    }

    [Fact]
    public void SwitchingTheDeviceTwiceLeavesAWorkingGDIExport()
    {
      using( Form form = new Form() )
      using( ChartControl control = new ChartControl( false ) )
      {
        form.Controls.Add( control );
        BarSeries bar = (BarSeries)control.Charts[0].Series.Add( SeriesType.Bar );
        bar.Add( 10 );
        bar.Add( 20 );
        bar.BarFillEffect.SetSolidColor( Color.Red );
        // The form is shown so that the control gets a window to paint.
        form.Show();

        // On GL the window's paint runs the GL scene.
        control.Settings.RenderDevice = RenderDevice.GL;
        control.Refresh();
        // Refresh invalidates the control and DoEvents runs the paint message, which draws with
        // the GL scene.
        Application.DoEvents();
        GLDevice scene = (GLDevice)control.m_BaseControl.m_ChartControlScene;
        Assert.Contains( scene.RecordedPrimitives, r => r.Kind == "Bar" && r.Color == Color.Red );
        control.Settings.RenderDevice = RenderDevice.GDI;

        using( Bitmap bitmap = new Bitmap( 300, 200 ) )
        {
          control.ImageExport.RenderToBitmap( bitmap );
          int nRed = 0;
          for( int y = 0; y < bitmap.Height; y++ )
            for( int x = 0; x < bitmap.Width; x++ )
              if( bitmap.GetPixel( x, y ).ToArgb() == Color.Red.ToArgb() )
                nRed++;
          // Counting exact red pixels shows the GDI export still draws the red bars after the
          // switch back.
          Assert.True( nRed > 100 );
        }
      }
    }
  }
}
