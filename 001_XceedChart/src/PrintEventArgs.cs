using System;
using System.Drawing.Printing;

namespace Xceed.Chart
{
  /// <summary>
  /// Arguments of PrintManager.PrepareDocument: the document about to be printed.
  /// </summary>
  public class PrintEventArgs : EventArgs
  {
    #region Fields

    private PrintDocument m_PrintDocument;

    #endregion

    #region Constructors

    public PrintEventArgs( PrintDocument printDocument )
    {
      m_PrintDocument = printDocument;
    }

    #endregion

    #region Properties

    /// <summary>
    /// The document that the print manager prepared; handlers may change its settings.
    /// </summary>
    public PrintDocument PrintDocument
    {
      get { return m_PrintDocument; }
    }

    #endregion
  }
}
