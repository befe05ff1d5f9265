using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xceed.Chart.Graphics2D.Shapes
{
  /// <summary>
  /// A bar whose top and/or bottom corners are cut off, or rounded for a smooth edge bar.
  /// </summary>
  public class CutEdgeBar : ShapeBase
  {
    /// <summary>
    /// Creates a bar with cut (or, when smooth, rounded) edges.
    /// </summary>
    public CutEdgeBar( GraphicsDeviceGDI device, bool bSmooth ) : base( device )
    {
      m_bSmooth = bSmooth;
    }

    /// <summary>
    /// The bar outline; the edge size is m_fEdgePercent percent of half the bar width, limited by
    /// the bar height.
    /// </summary>
    protected override GraphicsPath CreatePath()
    {
      RectangleF rc = m_Rect;
      int nEdges = ( m_bHasTopEdge ? 1 : 0 ) + ( m_bHasBottomEdge ? 1 : 0 );
      float e = rc.Width * m_fEdgePercent / 200.0f;

      if( nEdges > 0 )
      {
        e = Math.Min( e, rc.Height / nEdges );
      }

      GraphicsPath path = new GraphicsPath();

      if( nEdges == 0 || e <= 0 )
      {
        path.AddRectangle( rc );
        return path;
      }

      float fTop = m_bHasTopEdge ? e : 0;
      float fBottom = m_bHasBottomEdge ? e : 0;

      if( m_bSmooth )
      {
        AddCorner( path, rc.Right - 2 * fTop, rc.Top, fTop, 270 );
        AddCorner( path, rc.Right - 2 * fBottom, rc.Bottom - 2 * fBottom, fBottom, 0 );
        AddCorner( path, rc.Left, rc.Bottom - 2 * fBottom, fBottom, 90 );
        AddCorner( path, rc.Left, rc.Top, fTop, 180 );
        path.CloseFigure();
        return path;
      }

      path.AddPolygon( new PointF[]
        {
          new PointF( rc.Left + fTop, rc.Top ),
          new PointF( rc.Right - fTop, rc.Top ),
          new PointF( rc.Right, rc.Top + fTop ),
          new PointF( rc.Right, rc.Bottom - fBottom ),
          new PointF( rc.Right - fBottom, rc.Bottom ),
          new PointF( rc.Left + fBottom, rc.Bottom ),
          new PointF( rc.Left, rc.Bottom - fBottom ),
          new PointF( rc.Left, rc.Top + fTop )
        } );
      return path;
    }

    /// <summary>
    /// Adds a quarter circle of radius e whose bounding square starts at x,y (a plain corner
    /// point at x,y when e is 0).
    /// </summary>
    private static void AddCorner( GraphicsPath path, float x, float y, float e, float fStartAngle )
    {
      if( e > 0 )
      {
        path.AddArc( x, y, 2 * e, 2 * e, fStartAngle, 90 );
      }
      else
      {
        path.AddLine( x, y, x, y );
      }
    }

    #region Fields

    /// <summary>True when the top corners are cut.</summary>
    public bool m_bHasTopEdge;

    /// <summary>True when the bottom corners are cut.</summary>
    public bool m_bHasBottomEdge;

    /// <summary>The edge size in percent of half the bar width.</summary>
    public float m_fEdgePercent;

    /// <summary>True for rounded edges instead of straight cuts.</summary>
    private bool m_bSmooth;

    #endregion
  }
}
