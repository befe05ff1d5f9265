// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
using System;
using System.Drawing;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// One primitive handed to the stand-in device: its kind, vertices and colour.
  /// </summary>
  public class GLPrimitiveRecord
  {
    #region Fields

    private string m_sKind;
    private bool m_bBorder;
    private Vector[] m_arrVertices;
    private Color m_Color;
    private string m_sText;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a record.
    /// </summary>
    public GLPrimitiveRecord(string sKind, bool bBorder, Vector[] arrVertices, Color color, string sText = null)
    {
      m_sText = sText;
      m_sKind = sKind;
      m_bBorder = bBorder;
      m_arrVertices = arrVertices;
      m_Color = color;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Kind of primitive, e.g. "Bar", "Line", "Quad".
    /// </summary>
    public string Kind
    {
      get { return m_sKind; }
    }

    /// <summary>
    /// True for a border (outline) call, false for a fill call.
    /// </summary>
    public bool Border
    {
      get { return m_bBorder; }
    }

    /// <summary>
    /// Vertices handed with the call (for box-like primitives: centre and dimensions).
    /// </summary>
    public Vector[] Vertices
    {
      get { return m_arrVertices; }
    }

    /// <summary>
    /// The text of a "Text" record; null for other kinds.
    /// </summary>
    public string Text
    {
      get { return m_sText; }
    }

    /// <summary>
    /// Fill colour (fill calls) or line colour (border calls) active at the call.
    /// </summary>
    public Color Color
    {
      get { return m_Color; }
    }

    #endregion
  }
}
