/*
 * Tests the chart control's print manager three ways: real printing through the machine's PDF
 * print queue, page bitmaps rendered in memory, and the print dialog driven as a user would. Every
 * test starts from RedBarChart and checks pixel colours with IsRed or TestUtil.Count. PrintedPage
 * handles the queue. It records the PDFs already in the output folder, runs the print action, and
 * polls until a new PDF exists and lpstat shows no pending job. It then checks the page count with
 * pdfinfo and rasterizes the first page with pdftoppm. Run starts these tools and fails the test
 * on any non-zero exit code.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xunit;
using static Chart.Tests.TestUtil;

namespace Chart.Tests
{
  // Prints to the machine's CUPS-PDF queue (.ci/printer.sh) and reads back the PDF it writes.
  public class PrintTests
  {
    /// <summary>
    /// Red bars of 60 and 90 on a blue background, 400 by 300. AutomaticQualityScale is turned off
    /// before QualityScale is set to 0.5, and the header test later overrides that value.
    /// </summary>
    static ChartControl RedBarChart()
    {
      ChartControl control = new ChartControl( false );
      control.Size = new Size( 400, 300 );
      control.Background.FillEffect.SetSolidColor( Color.Blue );
      AddBars( control, Color.Red, 60, 90 );
      control.PrintManager.AutomaticQualityScale = false;
      control.PrintManager.QualityScale = 0.5f;
      return control;
    }

    /// <summary>
    /// Looser than TestUtil.Red, which needs R above 200 and G and B below 60. A pixel such as
    /// (190, 80, 80) counts here but not there.
    /// </summary>
    static bool IsRed( Color c ) { return c.R > 180 && c.G < 90 && c.B < 90; }

    /// <summary>
    /// The output is read to the end before WaitForExit, because waiting first can stall once the
    /// child fills the redirected pipe.
    /// </summary>
    static string Run( string sFile, string sArguments )
    {
      ProcessStartInfo info = new ProcessStartInfo( sFile, sArguments ) { UseShellExecute = false, RedirectStandardOutput = true };
      using( Process process = Process.Start( info ) )
      {
        string sOutput = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.Equal( 0, process.ExitCode );
        return sOutput;
      }
    }

    // Runs print, waits for the queue to write its PDF ("Out" in cups-pdf.conf) of nPages pages and returns the first at 20 dpi.
    static Bitmap PrintedPage( Action print, int nPages )
    {
      // Takes the queue's output folder from the Out line of cups-pdf.conf and expands its ${HOME}
      // and ${USER} placeholders.
      string sOut = Regex.Match( File.ReadAllText( "/etc/cups/cups-pdf.conf" ), @"(?m)^Out\s+(\S+)" ).Groups[1].Value
        .Replace( "${HOME}", Environment.GetEnvironmentVariable( "HOME" ) ).Replace( "${USER}", Environment.UserName );
      Directory.CreateDirectory( sOut );
      // Records the existing PDFs first, so that only files written by this print are counted.
      string[] before = Directory.GetFiles( sOut, "*.pdf" );
      print();

      string[] printed = new string[0];
      // Polls every 100 ms for at most 600 rounds, about 60 s. It stops once a new PDF exists and
      // lpstat -o prints nothing, meaning no job is still being written.
      for( int i = 0; i < 600 && ( printed.Length == 0 || Run( "lpstat", "-o" ).Length != 0 ); i++ )
      {
        Thread.Sleep( 100 );
        printed = Directory.GetFiles( sOut, "*.pdf" ).Except( before ).ToArray();
      }
      Assert.Single( printed );
      // For nPages 2 this matches a line such as "Pages:          2" followed by a newline.
      Assert.Matches( @"Pages:\s+" + nPages + "\n", Run( "pdfinfo", "\"" + printed[0] + "\"" ) );

      string sPng = Path.GetTempFileName();
      // The -singlefile option renders only the first page and writes it to sPng plus ".png". At
      // 20 dpi, A5's 5.83 inch width gives about 117 pixels.
      Run( "pdftoppm", "-r 20 -png -singlefile \"" + printed[0] + "\" " + sPng );
      File.Delete( printed[0] );
      // The bitmap is built from the file's bytes in memory, so it does not hold the file that is
      // deleted next.
      Bitmap page = new Bitmap( new MemoryStream( File.ReadAllBytes( sPng + ".png" ) ) );
      File.Delete( sPng );
      File.Delete( sPng + ".png" );
      return page;
    }

    [Fact]
    public void PrintSendsTheChartInCopiesOnTheChosenPaperWithinTheMarginsToThePdfQueue()
    {
      using( ChartControl control = RedBarChart() )
      {
        PrintManager manager = control.PrintManager;
        ArrayList printers = new ArrayList(), paperSizes = new ArrayList();
        // The returned index must name the PDF queue, and the paper reported for it must be one of
        // the enumerated sizes.
        int nPrinter = manager.EnumerateInstalledPrinters( printers );
        Assert.Equal( "PDF", printers[nPrinter] );
        Assert.Contains( manager.EnumeratePaperSizes( nPrinter, paperSizes ).PaperName, paperSizes.Cast<string>() );
        Assert.Contains( "A5", paperSizes.Cast<string>() );

        manager.PrinterName = "PDF";
        manager.PaperSize = "A5";
        manager.Copies = 2;
        // Margins are in hundredths of an inch, so the left margin is 1 inch. At 20 dpi that is 20
        // pixels, and columns 0 to 18 must hold no dark pixel.
        manager.Margins = new Margins( 100, 50, 50, 50 );
        int nPrepared = 0, nPages = 0;
        // Counts PrepareDocument calls whose document already carries the A5 paper.
        manager.PrepareDocument += ( sender, e ) => nPrepared += ( (Xceed.Chart.PrintEventArgs)e ).PrintDocument.DefaultPageSettings.PaperSize.PaperName == "A5" ? 1 : 0;
        manager.BeforePrintPage += ( sender, e ) => nPages++;

        using( Bitmap page = PrintedPage( manager.Print, 2 ) )
        {
          Assert.InRange( page.Width, 116, 118 );  // A5 is 5.83 inches wide
          Assert.Equal( 0, Count( page, new Rectangle( 0, 0, 19, page.Height ), c => c.GetBrightness() < 0.9f ) );
          // More than a twentieth of the page must be red.
          Assert.True( Count( page, IsRed ) > page.Width * page.Height / 20 );
        }
        // The PDF has two pages for the two copies, yet the test expects one document preparation
        // and one page render.
        Assert.Equal( 1, nPrepared );
        Assert.Equal( 1, nPages );
      }
    }

    [Fact]
    public void PageBitmapsFollowOrientationGrayScaleAndBackgroundFrameAndLeaveTheChartAsItWas()
    {
      using( ChartControl control = RedBarChart() )
      {
        PrintManager manager = control.PrintManager;
        // Landscape must give a wide bitmap and grayscale must give R = G = B in every pixel.
        // Without the background frame, the corner stays white even though the chart's own
        // background is blue.
        manager.Landscape = true;
        manager.PrintGrayScale = true;
        using( PrintDocument document = manager.GetPrintDocument() )
        using( Bitmap bitmap = manager.RenderToBitmap( document ) )
        {
          Assert.True( bitmap.Width > bitmap.Height * 1.3 );
          Assert.Equal( 0, Count( bitmap, c => c.R != c.G || c.G != c.B ) );
          Assert.Equal( Color.White.ToArgb(), bitmap.GetPixel( 2, 2 ).ToArgb() );
        }
        // Rendering the page must not change the control's background.
        Assert.Equal( Color.Blue, control.Background.FillEffect.Color );

        manager.Landscape = false;
        manager.PrintGrayScale = false;
        // In portrait the bitmap is tall, and the background frame now puts the chart's blue in
        // the corner.
        manager.PrintBackgroundFrame = true;
        using( PrintDocument document = manager.GetPrintDocument() )
        using( Bitmap bitmap = manager.RenderToBitmap( document ) )
        {
          Assert.True( bitmap.Height > bitmap.Width * 1.3 );
          Assert.True( Count( bitmap, IsRed ) > 0 );
          Assert.Equal( Color.Blue.ToArgb(), bitmap.GetPixel( 2, 2 ).ToArgb() );
        }
      }
    }

    [Fact]
    public void PageBitmapsScaleTextsWithThePrintQualityAndTakeTheChosenPaper()
    {
      using( ChartControl control = RedBarChart() )
      using( Font font = new Font( "Arial", 30 ) )
      {
        PrintManager manager = control.PrintManager;
        // A 30 point yellow header. headerShare counts the rows in the top eighth of the page
        // bitmap that hold a yellow pixel and divides that count by the bitmap height.
        ChartText header = control.Labels.AddHeader( "Sales" ).TextProps;
        header.Font = font;
        header.FillEffect.SetSolidColor( Color.Yellow );
        // The share of the page bitmap's height that the header's rows take.
        Func<float, double> headerShare = fScale =>
        {
          manager.QualityScale = fScale;
          using( PrintDocument document = manager.GetPrintDocument() )
          using( Bitmap bitmap = manager.RenderToBitmap( document ) )
          {
            int nRows = 0;
            for( int y = 0; y < bitmap.Height / 8; y++ )
              if( Count( bitmap, new Rectangle( 0, y, bitmap.Width, 1 ), c => c.R > 200 && c.G > 200 && c.B < 60 ) > 0 ) nRows++;
            return (double)nRows / bitmap.Height;
          }
        };
        // At quality 3 and quality 1 the header takes the same share of the page, within 10
        // percent, so its text scales with the bitmap.
        Assert.InRange( headerShare( 3 ) / headerShare( 1 ), 0.9, 1.1 );

        // Envelope #10 is 4.125 by 9.5 inches, less the 1 inch margins.
        manager.PaperSize = "Envelope #10";
        using( PrintDocument document = manager.GetPrintDocument() )
        using( Bitmap bitmap = manager.RenderToBitmap( document ) )
          Assert.InRange( (double)bitmap.Width / bitmap.Height, 0.26, 0.3 );
      }
    }

    [Fact]
    public void DialogPreviewsThePageAndPrintsTheChart()
    {
      using( ChartControl control = RedBarChart() )
      {
        control.PrintManager.PrintBackgroundFrame = true;
        int nPreviewRed = 0;
        // Runs on the modal dialog. It checks the dialog's title and that the checkbox reflects
        // PrintBackgroundFrame, counts red pixels in a snapshot of the preview, then clicks Print
        // and closes the dialog.
        Action<Form> print = form =>
        {
          Assert.Equal( "Chart Print Manager", form.Text );
          Assert.True( Find<CheckBox>( form, "PrintBackgroundFrameCheckBox" ).Checked );
          Control preview = form.Controls["PrintPreviewControl"];
          using( Bitmap shot = new Bitmap( preview.Width, preview.Height ) )
          {
            preview.DrawToBitmap( shot, new Rectangle( Point.Empty, shot.Size ) );
            nPreviewRed = Count( shot, IsRed );
          }
          ( (Button)form.Controls["PrintButton"] ).PerformClick();
          form.Close();
        };

        // WithDialogs runs the step above once ShowDialog's window is shown, and the printed PDF
        // must have one page.
        using( Bitmap page = PrintedPage( () => WithDialogs( () => control.PrintManager.ShowDialog(), print ), 1 ) )
        {
          Assert.True( Count( page, IsRed ) > page.Width * page.Height / 20 );
          // The background frame the manager was set to print reaches the page.
          Assert.True( Count( page, c => c.B > 180 && c.R < 90 && c.G < 90 ) > page.Width * page.Height / 10 );
        }
        // The preview drawn in the dialog must already have shown the red bars.
        Assert.True( nPreviewRed > 1000 );
      }
    }
  }
}
