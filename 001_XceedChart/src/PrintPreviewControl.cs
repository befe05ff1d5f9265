using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Xceed.Chart
{
  /// <summary>
  /// The live page preview of the print manager dialog.
  /// </summary>
  public class PrintPreviewControl : Control
  {
    #region Fields

    private Size m_PageSize;
    private Margins m_Margins;
    private Bitmap m_ChartBitmap;

    #endregion

    #region Constructors

    public PrintPreviewControl()
    {
      SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true );
    }

    #endregion

    #region Methods

    /// <summary>
    /// Shows the page of the document with the chart bitmap (null: the page alone). The control
    /// keeps the bitmap and disposes it when it is replaced.
    /// </summary>
    public void SetPrintInfo( PrintDocument printDocument, Bitmap chartBitmap )
    {
      PageSettings pageSettings = printDocument.DefaultPageSettings;
      PaperSize paperSize = pageSettings.PaperSize;

      // Paper sizes and margins are in hundredths of an inch; in landscape the paper lies on its side.
      if( pageSettings.Landscape )
        m_PageSize = new Size( paperSize.Height, paperSize.Width );
      else
        m_PageSize = new Size( paperSize.Width, paperSize.Height );

      m_Margins = pageSettings.Margins;

      if( m_ChartBitmap != null )
        m_ChartBitmap.Dispose();

      m_ChartBitmap = chartBitmap;

      Invalidate();
    }

    /// <summary>
    /// Draws the page scaled to fit the control, its margin bounds, and the chart bitmap stretched
    /// over the margin bounds as PrintManager.OnPrintPage prints it.
    /// </summary>
    protected override void OnPaint( PaintEventArgs e )
    {
      Graphics graphics = e.Graphics;

      graphics.Clear( SystemColors.AppWorkspace );

      if( m_Margins == null || m_PageSize.Width <= 0 || m_PageSize.Height <= 0 )
        return;

      float fScale = Math.Min( (Width - 10f) / m_PageSize.Width, (Height - 10f) / m_PageSize.Height );
      float fPageWidth = m_PageSize.Width * fScale;
      float fPageHeight = m_PageSize.Height * fScale;
      float fPageLeft = (Width - fPageWidth) / 2;
      float fPageTop = (Height - fPageHeight) / 2;

      graphics.FillRectangle( Brushes.White, fPageLeft, fPageTop, fPageWidth, fPageHeight );
      graphics.DrawRectangle( Pens.Black, fPageLeft, fPageTop, fPageWidth, fPageHeight );

      RectangleF marginBounds = new RectangleF( fPageLeft + m_Margins.Left * fScale,
                                                fPageTop + m_Margins.Top * fScale,
                                                (m_PageSize.Width - m_Margins.Left - m_Margins.Right) * fScale,
                                                (m_PageSize.Height - m_Margins.Top - m_Margins.Bottom) * fScale );

      if( marginBounds.Width <= 0 || marginBounds.Height <= 0 )
        return;

      if( m_ChartBitmap != null )
      {
        graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
        graphics.DrawImage( m_ChartBitmap, marginBounds );
      }
      else
      {
        using( Pen pen = new Pen( Color.Gray ) )
        {
          pen.DashStyle = DashStyle.Dash;
          graphics.DrawRectangle( pen, marginBounds.X, marginBounds.Y, marginBounds.Width, marginBounds.Height );
        }
      }
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing && m_ChartBitmap != null )
      {
        m_ChartBitmap.Dispose();
        m_ChartBitmap = null;
      }

      base.Dispose( disposing );
    }

    #endregion
  }
}
