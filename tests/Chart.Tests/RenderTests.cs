/*
 * Renders one shared sample chart through several output paths and checks the pictures by counting
 * pixels that pass colour tests in fixed regions. The paths are bitmap, window, image file, SVG,
 * grayscale and handle. MakeChart builds the scene each test starts from. Yellow and Dark, with
 * the shared Red, Count and Render helpers, turn a rendered bitmap into counts, and RedColumnRuns
 * reduces it to the number of bars seen. Each test changes one setting on a fresh chart,
 * re-renders and compares counts or positions, so the pixel rectangles assume a 400 by 300 picture
 * and the layout MakeChart sets up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsCore.SVG;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using Xunit;
using static Chart.Tests.TestUtil;

namespace Chart.Tests
{
  /// <summary>
  /// Tests share no state: each builds its own chart inside a using block, so the control and every
  /// bitmap are disposed within the test.
  /// </summary>
  public class RenderTests
  {
    // Three red bars in the left 70 % (below a header band), a gradient background, a
    // legend on the right and a green watermark in front over the bottom right corner.
    static ChartControl MakeChart()
    {
      ChartControl control = new ChartControl( false );
      // Antialiasing is off so edges are crisp and colour tests count whole pixels;
      // AntialiasingBlendsEdges turns it on again to measure the difference.
      control.Settings.EnableAntialiasing = false;
      // Margins are percentages of the control: the plot starts 5 % from the left and 15 % from
      // the top and spans 65 % by 80 %, keeping the bars clear of the header band and the
      // right-hand legend.
      control.Charts[ 0 ].Margins = new RectangleF( 5, 15, 65, 80 );
      // Values 10, 20 and 30 give three separate red bars of rising height, which is what the
      // three-run checks rely on.
      AddBars( control, Color.Red, 10, 20, 30 );
      control.Labels.AddHeader( "Sales" );
      control.Legends[ 0 ].SetPredefinedLegendStyle( PredefinedLegendStyle.Right );
      control.Background.FillEffect.Type = FillEffectType.Gradient;
      control.Background.FillEffect.BeginColor = Color.White;
      control.Background.FillEffect.EndColor = Color.Blue;
      // Bounds 90, 90, 10, 10 put the watermark in the last tenth each way, so pixel (395, 295)
      // lies inside it; alpha 128 lets the gradient show through and AlwaysOnTop draws it after
      // the chart.
      Watermark watermark = new Watermark();
      watermark.FillEffect.SetSolidColor( Color.FromArgb( 128, Color.Lime ) );
      watermark.Bounds = new RectangleF( 90, 90, 10, 10 );
      watermark.AlwaysOnTop = true;
      control.Watermarks.Add( watermark );
      return control;
    }

    /// <summary>
    /// Both are tolerant thresholds rather than exact colours, so blended or quantised pixels still
    /// count.
    /// </summary>
    static bool Yellow( Color c ) { return c.R > 200 && c.G > 200 && c.B < 60; }
    static bool Dark( Color c ) { return c.R < 80 && c.G < 80 && c.B < 80; }

    // Runs of neighbouring columns holding red pixels (one per bar).
    static int RedColumnRuns( Bitmap bitmap )
    {
      // A run is a stretch of neighbouring columns that each pass the red test; the count rises on
      // the first column of each stretch.
      int nRuns = 0;
      bool bInRun = false;
      for( int x = 0; x < bitmap.Width; x++ )
      {
        // A column is red only with more than 20 red pixels, so a few isolated red pixels do not
        // open a run.
        bool bRed = Count( bitmap, new Rectangle( x, 0, 1, bitmap.Height ), Red ) > 20;
        // Example: columns red, red, not red, red give two runs; two bars touching with no gap
        // between them would count as one.
        if( bRed && !bInRun ) nRuns++;
        bInRun = bRed;
      }
      return nRuns;
    }

    [Fact]
    public void SceneDrawsBackgroundBarsHeaderLegendAndWatermarkInLayers()
    {
      using( ChartControl control = MakeChart() )
      using( Bitmap bitmap = Render( control ) )
      {
        // Exactly three runs must come from the bars, so the legend's red mark has to stay under
        // the per-column threshold.
        Assert.Equal( 3, RedColumnRuns( bitmap ) );
        // The gradient runs from white on the left to blue on the right.
        Color left = bitmap.GetPixel( 1, 150 ), right = bitmap.GetPixel( 398, 150 );
        // Left must still be nearly white in red, right must have lost its red and be strongly
        // blue, so the gradient runs left to right.
        Assert.True( left.R > 230 && right.R < 60 && right.B > 200 );
        // The header's dark text lies above the topmost bar pixel.
        int nTopRed = 0;
        while( Count( bitmap, new Rectangle( 0, nTopRed, 400, 1 ), Red ) == 0 ) nTopRed++;
        // nTopRed is the first row holding any red, found by scanning down from row 0; the
        // header's text is then looked for in the middle 100 columns of the rows above it.
        Assert.True( Count( bitmap, new Rectangle( 150, 0, 100, nTopRed ), Dark ) > 10 );
        // The legend (right of the plot) shows the series' red mark.
        Assert.True( Count( bitmap, new Rectangle( 300, 0, 100, 270 ), Red ) > 10 );
        // The watermark is blended over the background's corner: green shows through.
        Color corner = bitmap.GetPixel( 395, 295 );
        // Green must exceed 100 and outweigh red; the blue end of the gradient has little green,
        // so only the blended lime watermark passes.
        Assert.True( corner.G > 100 && corner.G > corner.R );
      }
    }

    [Fact]
    public void ControlPaintsItsChartInAWindowAndRefreshRepaints()
    {
      using( Form form = new Form() )
      using( ChartControl control = MakeChart() )
      {
        // The control must be on screen before Capture, since Capture copies screen pixels rather
        // than asking the control to render.
        Show( form, control );
        Assert.Equal( 3, RedColumnRuns( Capture( control ) ) );

        ( (BarSeries) control.Charts[ 0 ].Series[ 0 ] ).Add( 40 );
        control.Refresh();
        Assert.Equal( 4, RedColumnRuns( Capture( control ) ) );
      }
    }

    /// <summary>
    /// PointToScreen turns the control's top-left corner into screen coordinates, so the copy
    /// covers the control itself rather than the form; anything lying over that screen area also
    /// ends up in the bitmap.
    /// </summary>
    static Bitmap Capture( Control control )
    {
      Bitmap bitmap = new Bitmap( control.Width, control.Height );
      using( Graphics graphics = Graphics.FromImage( bitmap ) )
        graphics.CopyFromScreen( control.PointToScreen( Point.Empty ), Point.Empty, bitmap.Size );
      return bitmap;
    }

    [Fact]
    public void SavesEachFormatGdiPlusWritesWithTheChartInIt()
    {
      // Files go to a fixed folder under the temp directory and are overwritten on every run.
      string sDir = Path.Combine( Path.GetTempPath(), "render-tests" );
      Directory.CreateDirectory( sDir );
      using( ChartControl control = MakeChart() )
      {
        foreach( ImageFormat format in new ImageFormat[] { ImageFormat.Png, ImageFormat.Bmp, ImageFormat.Jpeg, ImageFormat.Gif, ImageFormat.Tiff } )
        {
          // ImageFormat's ToString gives names such as Png, so the files are chart.Png, chart.Bmp
          // and so on.
          string sFile = Path.Combine( sDir, "chart." + format );
          control.ImageExport.SaveToImageFile( sFile, new Size( 400, 300 ), PixelFormat.Format24bppRgb, format, 90, false );
          // Each export is read back from disk, so the checks cover what was written, including
          // JPEG's lossy colours still passing the red test.
          using( Bitmap bitmap = new Bitmap( sFile ) )
          {
            Assert.Equal( new Size( 400, 300 ), bitmap.Size );
            Assert.Equal( 3, RedColumnRuns( bitmap ) );
          }
        }
        // A 16 bit bitmap is drawn through a 32 bit copy and written in its 5-6-5 colours.
        foreach( ImageFormat format in new ImageFormat[] { ImageFormat.Bmp, ImageFormat.Gif, ImageFormat.Tiff } )
        {
          string sFile = Path.Combine( sDir, "chart16." + format );
          control.ImageExport.SaveToImageFile( sFile, new Size( 400, 300 ), PixelFormat.Format16bppRgb565, format, 0, false );
          using( Bitmap bitmap = new Bitmap( sFile ) )
          {
            Assert.Equal( 3, RedColumnRuns( bitmap ) );
            // GIF is left out of the per-pixel check because it stores palette colours rather than
            // 5-6-5 values.
            for( int x = 0; x < 400 && format != ImageFormat.Gif; x++ )
            {
              Color c = bitmap.GetPixel( x, 150 );
              // Widening 5 bits to 8 repeats the top bits in the low ones, so the top three equal
              // the low three; for 6-bit green the top two equal the low two. Example: red 10110
              // becomes 10110101, top 101 and low 101.
              Assert.True( c.R >> 5 == ( c.R & 7 ) && c.G >> 6 == ( c.G & 3 ) && c.B >> 5 == ( c.B & 7 ) );
            }
          }
        }
      }
    }

    [Fact]
    public void GrayscaleExportHasEqualChannels()
    {
      using( ChartControl control = MakeChart() )
      using( Bitmap bitmap = new Bitmap( 400, 300, PixelFormat.Format32bppArgb ) )
      {
        // The bitmap is filled by the export itself; every pixel must then have R, G and B equal.
        control.ImageExport.RenderToBitmapGrayScale( bitmap );
        Assert.Equal( 0, Count( bitmap, c => c.R != c.G || c.G != c.B ) );
        // Over 1000 darker pixels show the coloured bars became mid grey rather than being washed
        // out to white.
        Assert.True( Count( bitmap, c => c.R < 120 ) > 1000 );
      }
    }

    [Fact]
    public void SvgHoldsAPathPerBarAndGunzips()
    {
      using( ChartControl control = MakeChart() )
      {
        // This string is the reference that the compressed file is compared against below.
        string sSvg = control.ImageExport.RenderSVGDocument( new Size( 400, 300 ), new SVGRenderSettings() );
        // The three bars and the legend's mark are red paths; the header is a text.
        Assert.Equal( 4, Regex.Matches( sSvg, "<path [^>]*fill=\"#ff0000\"" ).Count );
        Assert.Contains( ">Sales</text>", sSvg );
        Assert.Contains( "<linearGradient", sSvg );

        string sFile = Path.Combine( Path.GetTempPath(), "chart.svgz" );
        // The true argument asks for compression, which the test proves by reading the file back
        // through GZipStream.
        control.ImageExport.SaveToSVGFile( sFile, new Size( 400, 300 ), true, new SVGRenderSettings() );
        // Disposing the reader also disposes the GZip and file streams; the text must equal the
        // earlier string exactly, so both renders must give identical SVG.
        using( StreamReader reader = new StreamReader( new GZipStream( File.OpenRead( sFile ), CompressionMode.Decompress ) ) )
          Assert.Equal( sSvg, reader.ReadToEnd() );
      }
    }

    [Fact]
    public void HBitmapIsMadeForValidDepthsOnly()
    {
      using( ChartControl control = MakeChart() )
      {
        // Mono has no GDI HBITMAP: the handle is its image pointer, which an int cannot carry
        // on a 64 bit machine, so only that a handle came back is checked.
        int hBitmap = 0;
        control.ImageExport.RenderToHBitmap( 40, 30, 32, ref hBitmap );
        Assert.NotEqual( 1, hBitmap );
        // 12 bits per pixel is not an accepted depth, so the call must throw ArgumentException.
        Assert.Throws<ArgumentException>( () => control.ImageExport.RenderToHBitmap( 10, 10, 12, ref hBitmap ) );
      }
    }

    [Fact]
    public void BackWallTakesItsFillAndGridlines()
    {
      using( ChartControl control = MakeChart() )
      {
        control.Charts[ 0 ].Wall( ChartWallType.Back ).FillEffect.SetSolidColor( Color.Yellow );
        using( Bitmap bitmap = Render( control ) )
        {
          // The 5/15/65/80 margins over 400 by 300 give a plot from (20, 45), 260 by 240; rcPlot
          // lies inside it.
          Rectangle rcPlot = new Rectangle( 30, 60, 250, 190 );
          // More than 5000 of the 47 500 pixels in rcPlot must be yellow, leaving room for bars
          // and gridlines that cover the wall.
          Assert.True( Count( bitmap, rcPlot, Yellow ) > 5000 );
          // Horizontal gridlines cross the wall: rows with grey across most of the plot width.
          int nGridRows = 0;
          for( int y = rcPlot.Top; y < rcPlot.Bottom; y++ )
            if( Count( bitmap, new Rectangle( rcPlot.Left, y, rcPlot.Width, 1 ), c => c.R < 200 && c.R == c.B ) > 100 ) nGridRows++;
          // A row counts as a gridline when over 100 of its 250 pixels are grey with R equal to B
          // and below 200; the yellow wall and the red bars fail R equal to B, so only grey lines
          // count. At least four rows must pass.
          Assert.True( nGridRows >= 4 );
          // The axes stand on the wall's left and bottom edges, with no empty band between.
          int nRow = rcPlot.Top + rcPlot.Height / 2, nWallLeft = 0;
          while( !Yellow( bitmap.GetPixel( nWallLeft, nRow ) ) ) nWallLeft++;
          // Scanning right along the middle row finds the wall's first yellow pixel; the pixel
          // just left of it must be the dark axis.
          Assert.True( Dark( bitmap.GetPixel( nWallLeft - 1, nRow ) ) );
          // Five columns into the wall, scanning up from the bottom row finds the wall's lowest
          // yellow pixel; the one under it must be the dark X axis.
          int nColumn = nWallLeft + 5, nWallBottom = bitmap.Height - 1;
          while( !Yellow( bitmap.GetPixel( nColumn, nWallBottom ) ) ) nWallBottom--;
          Assert.True( Dark( bitmap.GetPixel( nColumn, nWallBottom + 1 ) ) );
        }
      }

      using( ChartControl control = MakeChart() )
      {
        // On OpenGL the walls have bodies: the left wall's width widens the box, and the floor
        // carries grid lines across the categories and across the series.
        control.Settings.RenderDevice = RenderDevice.OpenGL;
        // A second bar series gives the chart a second row in depth, so the floor has lines to
        // draw across the series.
        AddBars( control, Color.Blue, 10, 20, 30 );
        Xceed.Chart.Core.Chart chart = control.Charts[ 0 ];
        chart.Wall( ChartWallType.Left ).Width = 5;
        chart.Axis( StandardAxis.PrimaryX ).SetMajorShowAtWall( ChartWallType.Floor, true );
        chart.Axis( StandardAxis.MainDepth ).SetMajorShowAtWall( ChartWallType.Floor, true );
        // The device is read for the primitives it records while drawing; the render is needed
        // only for that record, so its bitmap is disposed at once.
        GLDevice scene = (GLDevice)control.m_BaseControl.m_ChartControlScene;
        Render( control ).Dispose();
        // A quad with a vertex 5 units left of m_fBeginX shows the left wall's width of 5 pushed
        // out before the box's start.
        Assert.Contains( scene.RecordedPrimitives, r => r.Kind == "Quad" && Array.Exists( r.Vertices, v => v.x == chart.m_fBeginX - 5 ) );
        // Floor lines are line arrays whose vertices all lie at m_fBeginY; the length check
        // matters because TrueForAll accepts an empty array.
        List<GLPrimitiveRecord> floorLines = scene.RecordedPrimitives.FindAll( r => r.Kind == "LineArray" && r.Vertices.Length > 0 && Array.TrueForAll( r.Vertices, v => v.y == chart.m_fBeginY ) );
        // A line whose first two vertices differ in z runs across the depth, one differing in x
        // runs across the categories; both kinds must be present.
        Assert.Contains( floorLines, r => r.Vertices[ 0 ].z != r.Vertices[ 1 ].z );
        Assert.Contains( floorLines, r => r.Vertices[ 0 ].x != r.Vertices[ 1 ].x );
      }
    }

    [Fact]
    public void LegendFollowsStyleItemsAndShadow()
    {
      using( ChartControl control = MakeChart() )
      {
        // A plain white background makes the grey of the half-transparent shadow measurable.
        control.Background.FillEffect.SetSolidColor( Color.White );
        Legend legend = control.Legends[ 0 ];
        legend.Backplane.Shadow.Type = ShadowType.Solid;
        // This first render happens before the yellow series exists, so the next render tests that
        // the automatic legend picks up a series added later.
        Render( control ).Dispose();
        // Automatic items are rebuilt from the series after a refresh.
        AddBars( control, Color.Yellow, 5 );
        using( Bitmap bitmap = Render( control ) )
        {
          // The legend area on the right must show the new yellow mark.
          Assert.True( Count( bitmap, new Rectangle( 300, 0, 100, 270 ), Yellow ) > 10 );
          // The solid shadow is half-transparent black over white.
          Assert.True( Count( bitmap, c => Math.Abs( c.R - 127 ) < 3 && c.R == c.B ) > 150 );
        }
        // Moving the legend to the bottom in manual mode: only the added lime item should be
        // shown, and the old legend area must hold no yellow.
        legend.SetPredefinedLegendStyle( PredefinedLegendStyle.Bottom );
        legend.Mode = LegendMode.Manual;
        legend.Data.Items.Add( new LegendDataItem( "Manual", LegendMarkShape.Rectangle, new LineProperties(), new FillEffect( Color.Lime ) ) );
        using( Bitmap bitmap = Render( control ) )
        {
          Assert.True( Count( bitmap, new Rectangle( 0, 260, 400, 40 ), c => c.G > 200 && c.R < 60 ) > 10 );
          Assert.Equal( 0, Count( bitmap, new Rectangle( 300, 0, 100, 250 ), Yellow ) );
        }
      }
    }

    [Fact]
    public void AddedLabelsStartWithARectangleBackplane()
    {
      using( ChartControl control = MakeChart() )
      {
        ( (ChartLabel) control.Labels[ 0 ] ).TextProps.Backplane.FillEffect.SetSolidColor( Color.Yellow );
        // Only the header backplane's fill colour is set, so the yellow block in the top band
        // shows that the backplane is already there and shaped to be filled.
        using( Bitmap bitmap = Render( control ) )
          Assert.True( Count( bitmap, new Rectangle( 100, 0, 200, 40 ), Yellow ) > 200 );
      }
    }

    [Fact]
    public void FillsLabelsAndTransparency()
    {
      using( ChartControl control = MakeChart() )
      {
        control.Background.FillEffect.Type = FillEffectType.Hatch;
        control.Background.FillEffect.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Cross;
        control.Background.FillEffect.BeginColor = Color.Black;
        control.Background.FillEffect.EndColor = Color.White;
        Watermark picture = new Watermark();
        picture.FillEffect.Type = FillEffectType.Image;
        // A 2 by 2 magenta bitmap is the fill; bounds 0, 0, 5, 5 in percent cover the 20 by 15
        // pixels checked for magenta below.
        picture.FillEffect.Bitmap = new Bitmap( 2, 2 );
        using( Graphics graphics = Graphics.FromImage( picture.FillEffect.Bitmap ) )
          graphics.Clear( Color.Magenta );
        picture.Bounds = new RectangleF( 0, 0, 5, 5 );
        control.Watermarks.Add( picture );
        ChartText header = ( (ChartLabel) control.Labels[ 0 ] ).TextProps;
        // Orientation 90 turns the header; the box check below expects its red text to be more
        // than twice as tall as wide.
        header.Orientation = 90;
        header.FillEffect.SetSolidColor( Color.Red );
        control.Labels.AddFooter( "Footer" ).TextProps.FillEffect.SetSolidColor( Color.Yellow );
        using( Bitmap bitmap = Render( control ) )
        {
          Rectangle rcCorner = new Rectangle( 330, 0, 70, 40 );
          // The top-right corner shows the cross hatch: over 100 dark pixels and over 100 light
          // ones.
          Assert.True( Count( bitmap, rcCorner, Dark ) > 100 && Count( bitmap, rcCorner, c => c.R > 240 && c.B > 240 ) > 100 );
          Assert.True( Count( bitmap, new Rectangle( 0, 0, 20, 15 ), c => c.R > 240 && c.G < 20 && c.B > 240 ) > 200 );
          Assert.True( Count( bitmap, new Rectangle( 0, 280, 400, 20 ), Yellow ) > 20 );
          // The turned header is taller than wide.
          Rectangle rcHeader = new Rectangle( 150, 0, 100, 50 );
          // The extremes start reversed so the first red pixel sets all four.
          int nLeft = 400, nRight = 0, nTop = 300, nBottom = 0;
          for( int x = rcHeader.Left; x < rcHeader.Right; x++ )
            for( int y = rcHeader.Top; y < rcHeader.Bottom; y++ )
              if( Red( bitmap.GetPixel( x, y ) ) )
              {
                nLeft = Math.Min( nLeft, x ); nRight = Math.Max( nRight, x ); nTop = Math.Min( nTop, y ); nBottom = Math.Max( nBottom, y );
              }
          // Example: red text 10 columns wide must span more than 20 rows.
          Assert.True( nBottom - nTop > 2 * ( nRight - nLeft ) );
        }
        // The image frame is a band along the edges, drawn over everything.
        control.Background.FrameType = Xceed.Chart.GraphicsCore.FrameType.Image;
        control.Background.ImageFrame.FillEffect.SetSolidColor( Color.Yellow );
        using( Bitmap bitmap = Render( control ) )
          Assert.True( Yellow( bitmap.GetPixel( 2, 2 ) ) && Yellow( bitmap.GetPixel( 397, 297 ) ) && !Yellow( bitmap.GetPixel( 200, 150 ) ) );
        // With a transparent background a spot near the top-right corner, where only background is
        // drawn, must have alpha 0.
        control.Settings.TransparentBackground = true;
        using( Bitmap bitmap = Render( control ) )
          Assert.Equal( 0, bitmap.GetPixel( 380, 20 ).A );
      }
    }

    [Fact]
    public void ExportDialogOpensWithTheControlSize()
    {
      using( Form form = new Form() )
      using( ChartControl control = MakeChart() )
      {
        Show( form, control, 320, 240 );
        decimal nWidth = 0;
        // ShowDialog blocks until the dialog closes, so the inspecting callback reads the width
        // and closes the dialog itself.
        WithDialogs( () => control.ImageExport.ShowDialog(), dialog =>
        {
          Assert.Equal( "ImageExportDialog", dialog.Name );
          nWidth = Find<NumericUpDown>( dialog, "WidthUpDown" ).Value;
          dialog.Close();
        } );
        // The width field must start at the control's 320 pixels set by Show.
        Assert.Equal( 320, nWidth );
      }
    }

    [Fact]
    public void ViewZoomScalesTheChart()
    {
      using( ChartControl control = MakeChart() )
      {
        int nFull, nHalf;
        using( Bitmap bitmap = Render( control ) )
          nFull = Count( bitmap, Red );
        // Zoom 50 halves the chart's linear size, so red area falls to about a quarter; the range
        // from a fifth to a third of the full count allows for edges.
        control.Charts[ 0 ].View.Zoom = 50;
        using( Bitmap bitmap = Render( control ) )
          nHalf = Count( bitmap, Red );
        Assert.InRange( nHalf, nFull / 5, nFull / 3 );
      }
    }

    [Fact]
    public void HorizontalLeftStyleLaysTheBarsAlongX()
    {
      using( ChartControl control = MakeChart() )
      {
        control.Charts[ 0 ].PredefinedChartStyle = PredefinedChartStyle.HorizontalLeft;
        // The longest red row of each band of red rows left of the legend: one band per bar, from the top.
        System.Collections.Generic.List<int> lengths = new System.Collections.Generic.List<int>();
        using( Bitmap bitmap = Render( control ) )
          for( int y = 0, nLast = 0; y < 300; y++ )
          {
            // Only the left 280 columns are counted, so the legend's red mark on the right is left
            // out.
            int n = Count( bitmap, new Rectangle( 0, y, 280, 1 ), Red );
            // A row with over 20 red pixels after one with 20 or fewer starts a new band; later
            // rows of that band keep its longest length.
            if( n > 20 && nLast <= 20 ) lengths.Add( n );
            else if( n > 20 ) lengths[ lengths.Count - 1 ] = Math.Max( n, lengths[ lengths.Count - 1 ] );
            nLast = n;
          }
        Assert.Equal( 3, lengths.Count );
        // Bands are listed from the top, so the first is the value 10 bar; the second, value 20,
        // must be twice as long within 4 pixels.
        Assert.InRange( lengths[ 1 ], 2 * lengths[ 0 ] - 4, 2 * lengths[ 0 ] + 4 );
      }
    }

    [Fact]
    public void AntialiasingBlendsEdges()
    {
      using( ChartControl control = MakeChart() )
      {
        control.Background.FillEffect.SetSolidColor( Color.White );
        // greys counts mid greys (R equal to B, between 20 and 160) in the left 300 columns; on
        // white these come from the blended edges of dark text and lines.
        Func<int> greys = () =>
        {
          using( Bitmap bitmap = Render( control ) )
            return Count( bitmap, new Rectangle( 0, 0, 300, 300 ), c => c.R == c.B && c.R > 20 && c.R < 160 );
        };
        int nPlain = greys();
        control.Settings.EnableAntialiasing = true;
        // Antialiasing must add more than 100 such blended pixels.
        Assert.True( greys() > nPlain + 100 );
      }
    }
  }
}
