/*
 * Prints a chart by rendering it into a bitmap sized to the page's printable area and stretching
 * that bitmap into the page margins. Print builds a PrintDocument from the stored settings,
 * renders the bitmap through UpdateChartImage, raises PrepareDocument, then prints one page
 * through OnPrintPage and disposes the bitmap. RenderToBitmap briefly changes the chart's
 * Scale2DObjects and, unless the background frame is printed, its frame and fill, then restores
 * them. A separate, lazily created info PrintDocument serves the printer and paper enumeration
 * methods and is released by Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart
{
  /// <summary>
  /// Keeps print settings as plain fields, so they outlive any single PrintDocument; each print job
  /// builds its own document from them.
  /// </summary>
  [Editor(typeof(PrintManagerTypeEditor), typeof(UITypeEditor))]
  [ClassInterface(ClassInterfaceType.AutoDual)]  
  public class PrintManager : IDisposable
  {
    /// <summary>
    /// When true, the bitmap scale comes from the printer-to-screen resolution ratio and
    /// m_fQualityScale is ignored.
    /// </summary>
    protected bool m_bAutomaticQualityScale = true;
    protected bool m_bLandscape;
    protected bool m_bPrintBackgroundFrame;
    protected bool m_bPrintGrayScale;
    /// <summary>
    /// Holds the rendered chart only between UpdateChartImage and the end of Print, which disposes
    /// it and sets it to null.
    /// </summary>
    protected Bitmap m_ChartBitmap;
    internal ChartControl m_ChartControl;
    protected float m_fQualityScale = 1.0f;
    protected float m_fScale2DObjects = 1.0f;
    /// <summary>
    /// Created on first use and reused by every enumeration call, so the printer chosen by one call
    /// stays set for the next.
    /// </summary>
    protected PrintDocument m_InfoPrintDocument;
    /// <summary>
    /// Null means the printer's default margins; values are in hundredths of an inch.
    /// </summary>
    protected System.Drawing.Printing.Margins m_Margins;
    protected short m_nCopies = 1;
    /// <summary>
    /// Empty strings for paper size, source and printer name mean the printer defaults are kept.
    /// </summary>
    protected string m_sPaperSize = "";
    protected string m_sPaperSource = "";
    protected string m_sPrinterName = "";

    public event EventHandler BeforePrintPage;

    public event EventHandler PrepareDocument;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public PrintManager(ChartControl chartControl)
    {
      m_ChartControl = chartControl;
    }

    /// <summary>
    /// Converts the printable area from hundredths of an inch into printer pixels, then divides by
    /// the printer-to-screen ratio to get a screen-sized bitmap that is multiplied by the chosen
    /// scale.
    /// </summary>
    private PrintBitmapScaleInfo CalculateBitmapDimensions(PrintDocument printDocument, bool bAutomaticQualityScale, float fQualityScale)
    {
      PrintBitmapScaleInfo result = default(PrintBitmapScaleInfo);

      System.Drawing.Printing.Margins margins;

      if (m_Margins != null)
        margins = this.m_Margins;
      else
        margins = printDocument.DefaultPageSettings.Margins;

      float width;
      float height;

      float bitmapRatioX;
      float bitmapRatioY;

      // Screen DPI comes from the chart control's window, so the control needs a handle here.
      Graphics graphics = Graphics.FromHwnd(this.m_ChartControl.Handle);
      SizeF printerResolution = GetPrinterResolution(printDocument, new SizeF(graphics.DpiX, graphics.DpiY));
      System.Drawing.Printing.PaperSize paperSize = printDocument.DefaultPageSettings.PaperSize;

      // In landscape the paper's height becomes the printed width, so the paper axes and the
      // resolution axes are swapped.
      if (printDocument.DefaultPageSettings.Landscape)
      {
        width = (printerResolution.Height * (paperSize.Height - margins.Left - margins.Right)) / 100.0f;
        height = (printerResolution.Width * (paperSize.Width - margins.Top - margins.Bottom)) / 100.0f;

        bitmapRatioX = printerResolution.Height / graphics.DpiY;
        bitmapRatioY = printerResolution.Width / graphics.DpiX;
      }
      else
      {
        // Example: 850 x 1100 paper, margins of 100, 600 dpi printer: width = 600 * 650 / 100 =
        // 3900 pixels, height = 600 * 900 / 100 = 5400.
        width = (printerResolution.Width * (paperSize.Width - margins.Right - margins.Left)) / 100.0f;
        height = (printerResolution.Height * (paperSize.Height - margins.Bottom - margins.Top)) / 100.0f;

        bitmapRatioX = printerResolution.Width / graphics.DpiX;
        bitmapRatioY = printerResolution.Height / graphics.DpiY;
      }

      graphics.Dispose();

      // The automatic scale takes the larger axis ratio. With a 600 dpi printer and a 96 dpi
      // screen it is 6.25, so the bitmap matches the printer's pixel count.
      if (bAutomaticQualityScale)
      {
        if (bitmapRatioX > bitmapRatioY)
          result.Scale2DObjects = bitmapRatioX;
        else
          result.Scale2DObjects = bitmapRatioY;
      }
      else
        result.Scale2DObjects = fQualityScale;

      // Adding 0.5 before the cast rounds to the nearest pixel. Example: 3900 / 6.25 * 6.25 gives
      // 3900, while a manual scale of 1 gives 624.
      result.BitmapWidth = (int)((width / bitmapRatioX) * result.Scale2DObjects + 0.5f);
      result.BitmapHeight = (int)((height / bitmapRatioY) * result.Scale2DObjects + 0.5f);

      return result;
    }

    /// <summary>
    /// Copies the settings and deep-copies the margins. The info document and the rendered bitmap
    /// are not carried over, so the clone starts with neither.
    /// </summary>
    public PrintManager Clone()
    {
      PrintManager printManager = new PrintManager(this.m_ChartControl);

      printManager.m_sPrinterName = this.m_sPrinterName;
      printManager.m_nCopies = this.m_nCopies;
      printManager.m_bLandscape = this.m_bLandscape;
      printManager.m_sPaperSize = this.m_sPaperSize;
      printManager.m_sPaperSource = this.m_sPaperSource;
      printManager.m_fQualityScale = this.m_fQualityScale;
      printManager.m_fScale2DObjects = this.m_fScale2DObjects;
      printManager.m_bAutomaticQualityScale = this.m_bAutomaticQualityScale;
      printManager.m_bPrintGrayScale = this.m_bPrintGrayScale;
      printManager.m_bPrintBackgroundFrame = this.m_bPrintBackgroundFrame;
      printManager.m_ChartControl = this.m_ChartControl;

      if (this.m_Margins != null)
        printManager.m_Margins = (System.Drawing.Printing.Margins)(this.m_Margins.Clone());

      return printManager;
    }

    public void Dispose()
    {
      if (this.m_InfoPrintDocument != null)
      {
        this.m_InfoPrintDocument.Dispose();
        this.m_InfoPrintDocument = null;
      }
    }

    /// <summary>
    /// Fills the list with the installed printer names and returns the index of the stored printer,
    /// or of the info document's printer when no name is stored. Returns -1 if the name is not
    /// found; if a name repeats, the last match wins.
    /// </summary>
    public int EnumerateInstalledPrinters(System.Collections.ArrayList installedPrinters)
    {
      string printerName;
      PrintDocument printDocument = GetInfoPrintDocument();

      bool isDefaultPrinter = printDocument.PrinterSettings.IsDefaultPrinter;

      if (this.m_sPrinterName.Length != 0)
        printerName = this.m_sPrinterName;
      else
        printerName = printDocument.PrinterSettings.PrinterName;

      int printerIndex = -1;

      installedPrinters.Clear();

      foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
      {
        installedPrinters.Add(printer);

        if (printer == printerName)
          printerIndex = installedPrinters.Count - 1;
      }

      return printerIndex;
    }

    /// <summary>
    /// Points the shared info document at the printer at printerIndex, lists that printer's paper
    /// names, and returns its default paper size.
    /// </summary>
    public System.Drawing.Printing.PaperSize EnumeratePaperSizes(int printerIndex, System.Collections.ArrayList paperSizes)
    {
      PrintDocument printDocument = GetInfoPrintDocument();

      paperSizes.Clear();
      printDocument.PrinterSettings.PrinterName = System.Drawing.Printing.PrinterSettings.InstalledPrinters[printerIndex];

      foreach (System.Drawing.Printing.PaperSize paperSize in printDocument.PrinterSettings.PaperSizes)
        paperSizes.Add(paperSize.PaperName);

      return printDocument.DefaultPageSettings.PaperSize;
    }

    /// <summary>
    /// Works like EnumeratePaperSizes but for paper sources, and it also changes the info
    /// document's printer.
    /// </summary>
    public System.Drawing.Printing.PaperSource EnumeratePaperSources(int printerIndex, System.Collections.ArrayList paperSources)
    {
      PrintDocument printDocument = GetInfoPrintDocument();

      paperSources.Clear();
      printDocument.PrinterSettings.PrinterName = System.Drawing.Printing.PrinterSettings.InstalledPrinters[printerIndex];

      foreach (System.Drawing.Printing.PaperSource paperSources2 in printDocument.PrinterSettings.PaperSources)
        paperSources.Add(paperSources2.SourceName);

      return printDocument.DefaultPageSettings.PaperSource;
    }

    protected PrintDocument GetInfoPrintDocument()
    {
      if (this.m_InfoPrintDocument == null)
        this.m_InfoPrintDocument = new PrintDocument();

      return this.m_InfoPrintDocument;
    }

    /// <summary>
    /// The caller owns the returned document; Print disposes it through a using block.
    /// </summary>
    public PrintDocument GetPrintDocument()
    {
      PrintDocument result = new PrintDocument();

      if (this.m_sPrinterName.Length != 0)
        result.PrinterSettings.PrinterName = m_sPrinterName;

      result.PrinterSettings.Copies = m_nCopies;
      result.DefaultPageSettings.Landscape = this.m_bLandscape;

      if (this.m_Margins != null)
        result.DefaultPageSettings.Margins = this.m_Margins;

      // Paper size and source are matched by exact name, and the first match is taken. Without a
      // match the printer's default stays.
      if (this.m_sPaperSize.Length != 0)
      {
        for (int i = 0; i < result.PrinterSettings.PaperSizes.Count; i++)
        {
          if (this.m_sPaperSize == result.PrinterSettings.PaperSizes[i].PaperName)
          {
            result.DefaultPageSettings.PaperSize = result.PrinterSettings.PaperSizes[i];

            break;
          }
        }
      }

      if (this.m_sPaperSource.Length != 0)
      {
        for (int i = 0; i < result.PrinterSettings.PaperSources.Count; i++)
        {
          if (this.m_sPaperSource == result.PrinterSettings.PaperSources[i].SourceName)
          {
            result.DefaultPageSettings.PaperSource = result.PrinterSettings.PaperSources[i];
            break;
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Only a Custom resolution kind supplies real X and Y values. Other kinds, or a zero X, fall
    /// back to the screen resolution passed in.
    /// </summary>
    private SizeF GetPrinterResolution(PrintDocument printDocument, SizeF screenRes)
    {
      float printerResolutionX = 0;
      float printerResolutionY = 0;

      System.Drawing.Printing.PrinterResolution printerResolution = printDocument.PrinterSettings.DefaultPageSettings.PrinterResolution;

      if (printerResolution.Kind == System.Drawing.Printing.PrinterResolutionKind.Custom)
      {
        printerResolutionX = printerResolution.X;
        printerResolutionY = printerResolution.Y;
      }

      // A zero Y copies X, so a custom 600 x 0 resolution becomes 600 x 600.
      if (printerResolutionY == 0)
        printerResolutionY = printerResolutionX;

      if (printerResolutionX != 0 && printerResolutionY != 0)
        return new SizeF(printerResolutionX, printerResolutionY);
      else
        return screenRes;
    }

    /// <summary>
    /// Handlers receive the PrintPageEventArgs as plain EventArgs, with this manager as the sender.
    /// </summary>
    protected void OnBeforePrintPage(object sender, PrintPageEventArgs e)
    {
      if (BeforePrintPage != null)
        BeforePrintPage(this, e);
    }

    protected void OnPrepareDocument(PrintDocument printDocument)
    {
      if (PrepareDocument != null)
      {
        PrintEventArgs e = new PrintEventArgs(printDocument);

        PrepareDocument(this, e);
      }
    }

    /// <summary>
    /// Draws the same bitmap stretched over the margin bounds and always reports a single page. The
    /// page stays blank when rendering returned null or the bounds are empty.
    /// </summary>
    public void OnPrintPage(object sender, PrintPageEventArgs e)
    {
      System.Drawing.Rectangle marginBounds = e.MarginBounds;
      // Raised before drawing, so handlers can draw on e.Graphics before the chart is drawn on
      // top.
      OnBeforePrintPage(sender, e);

      if (marginBounds.Height > 0 && marginBounds.Width > 0)
        if (m_ChartBitmap != null)
          e.Graphics.DrawImage(this.m_ChartBitmap, marginBounds.Left, marginBounds.Top, marginBounds.Width, marginBounds.Height);

      e.HasMorePages = false;
    }

    public void Print()
    {
      using (PrintDocument printDocument = GetPrintDocument())
      {
        // The bitmap is rendered before PrepareDocument is raised, so page settings changed by its
        // handlers do not change the bitmap's size.
        UpdateChartImage(printDocument);

        OnPrepareDocument(printDocument);

        printDocument.PrintPage += new PrintPageEventHandler(OnPrintPage);
        try
        {
          printDocument.Print();
        }
        finally
        {
          // The finally block unhooks the handler and frees the bitmap even when printing throws.
          printDocument.PrintPage -= new PrintPageEventHandler(OnPrintPage);

          if (null != m_ChartBitmap)
          {
            m_ChartBitmap.Dispose();
            m_ChartBitmap = null;
          }
        }
      }
    }

    /// <summary>
    /// Assigns each fill property from pSrc to pDest. RenderToBitmap uses it to save the background
    /// fill and put it back.
    /// </summary>
    private void CopyFillEffect(FillEffect pSrc, FillEffect pDest)
    {
      pDest.AdvancedGradient = pSrc.AdvancedGradient;
      pDest.Ambient = pSrc.Ambient;
      pDest.BeginColor = pSrc.BeginColor;
      pDest.Bitmap = pSrc.Bitmap;
      pDest.Color = pSrc.Color;
      pDest.Diffuse = pSrc.Diffuse;
      pDest.Emissive = pSrc.Emissive;
      pDest.EndColor = pSrc.EndColor;
      pDest.GradientStyle = pSrc.GradientStyle;
      pDest.GradientVariant = pSrc.GradientVariant;
      pDest.HatchStyle = pSrc.HatchStyle;
      pDest.ImageFileName = pSrc.ImageFileName;
      pDest.ImageFiltersCollection = pSrc.ImageFiltersCollection;
      pDest.Mapping = pSrc.Mapping;
      pDest.Shininess = pSrc.Shininess;
      pDest.Specular = pSrc.Specular;
      pDest.Type = pSrc.Type;
    }

    /// <summary>
    /// Returns null when either computed dimension is zero; otherwise returns a 24-bit RGB bitmap
    /// that the caller must dispose.
    /// </summary>
    public Bitmap RenderToBitmap(PrintDocument printDocument)
    {
      FrameType backgroundFrameType = FrameType.None;
      FillEffect BackgroundFillEffect = new FillEffect();

      PrintBitmapScaleInfo scaleInfo = CalculateBitmapDimensions(printDocument, this.m_bAutomaticQualityScale, this.m_fQualityScale);

      if (scaleInfo.BitmapHeight == 0 || scaleInfo.BitmapWidth == 0)
        return null;

      Bitmap bitmap = new Bitmap(scaleInfo.BitmapWidth,
                                  scaleInfo.BitmapHeight,
                                  System.Drawing.Imaging.PixelFormat.Format24bppRgb);

      float m_2DScale = this.m_ChartControl.Settings.Scale2DObjects;

      // The chart's 2D scale becomes the computed scale times the user factor, for example 6.25 *
      // 1.0. The old value is saved just above and restored after rendering.
      this.m_ChartControl.Settings.Scale2DObjects = scaleInfo.Scale2DObjects * this.m_fScale2DObjects;

      // Without a printed background frame, the frame is removed and the fill becomes solid white
      // for this render. Both originals are saved first so they can be restored below.
      if (this.m_bPrintBackgroundFrame == false)
      {
        backgroundFrameType = this.m_ChartControl.Background.FrameType;
        this.m_ChartControl.Background.FrameType = FrameType.None;

        CopyFillEffect(this.m_ChartControl.Background.FillEffect, BackgroundFillEffect);
        this.m_ChartControl.Background.FillEffect.SetSolidColor(Color.White);
      }

      // Renders gray or color into the prepared bitmap, using the settings changed above.
      if (this.m_bPrintGrayScale)
        this.m_ChartControl.m_BaseControl.m_ChartControlScene.RenderToGrayBitmap((System.Drawing.Bitmap)bitmap);
      else
        this.m_ChartControl.m_BaseControl.m_ChartControlScene.RenderToBitmap((System.Drawing.Bitmap)bitmap);

      //Restore the background frame and fill specified by the user.
      if (this.m_bPrintBackgroundFrame == false)
      {
        this.m_ChartControl.Background.FrameType = backgroundFrameType;
        CopyFillEffect(BackgroundFillEffect, this.m_ChartControl.Background.FillEffect);
      }

      this.m_ChartControl.Settings.Scale2DObjects = m_2DScale;

      return bitmap;
    }

    /// <summary>
    /// Opens the print settings dialog for this manager and disposes it once it closes.
    /// </summary>
    public void ShowDialog()
    {
      using (PrintManagerDialog printManagerDialog = new PrintManagerDialog(this, this.m_ChartControl))
      {
        printManagerDialog.ShowDialog();
      }
    }

    /// <summary>
    /// Frees any earlier bitmap before replacing it. The new value may be null when the page has no
    /// printable area.
    /// </summary>
    public void UpdateChartImage(PrintDocument printDocument)
    {
      if (null != this.m_ChartBitmap)
        this.m_ChartBitmap.Dispose();

      this.m_ChartBitmap = RenderToBitmap(printDocument);
    }

    #region Properties

    /// <summary>
    /// Selects between the resolution-derived scale and QualityScale in CalculateBitmapDimensions.
    /// </summary>
    public bool AutomaticQualityScale
    {
      get { return this.m_bAutomaticQualityScale; }
      set { this.m_bAutomaticQualityScale = value; }
    }

    public short Copies
    {
      get { return this.m_nCopies; }
      set { this.m_nCopies = value; }
    }

    public bool Landscape
    {
      get { return this.m_bLandscape; }
      set { this.m_bLandscape = value; }
    }

    public System.Drawing.Printing.Margins Margins
    {
      get { return this.m_Margins; }
      set { this.m_Margins = value; }
    }

    /// <summary>
    /// Name matched against the printer's paper names when the print document is built.
    /// </summary>
    public string PaperSize
    {
      get { return this.m_sPaperSize; }
      set { this.m_sPaperSize = value; }
    }

    public string PaperSource
    {
      get { return this.m_sPaperSource; }
      set { this.m_sPaperSource = value; }
    }

    public bool PrintBackgroundFrame
    {
      get { return this.m_bPrintBackgroundFrame; }
      set { this.m_bPrintBackgroundFrame = value; }
    }

    public string PrinterName
    {
      get { return this.m_sPrinterName; }
      set { this.m_sPrinterName = value; }
    }

    public bool PrintGrayScale
    {
      get { return this.m_bPrintGrayScale; }
      set { this.m_bPrintGrayScale = value; }
    }

    /// <summary>
    /// Used as the bitmap scale only when AutomaticQualityScale is false.
    /// </summary>
    public float QualityScale
    {
      get { return this.m_fQualityScale; }
      set { this.m_fQualityScale = value; }
    }

    /// <summary>
    /// Multiplies the computed scale when setting the chart's Scale2DObjects during rendering; it
    /// does not change the bitmap's size.
    /// </summary>
    public float Scale2DObjects
    {
      get { return this.m_fScale2DObjects; }
      set { this.m_fScale2DObjects = value; }
    }

    #endregion Properties
  }
}
