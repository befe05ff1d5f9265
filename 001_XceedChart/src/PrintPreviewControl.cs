using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Xceed.Chart
{
  /// <summary>
  /// The live page preview of the print manager dialog.
  /// </summary>
  public class PrintPreviewControl : Control
  {
    /// <summary>
    /// Shows the page of the document with the chart bitmap (null: the page alone).
    /// </summary>
    public void SetPrintInfo( PrintDocument printDocument, Bitmap chartBitmap )
    {
      throw new NotImplementedException();
    }
  }
}
