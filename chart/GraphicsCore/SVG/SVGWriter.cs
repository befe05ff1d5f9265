using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Security;
using System.Text;

namespace Xceed.Chart.GraphicsCore.SVG
{
  /// <summary>
  /// Collects what a device draws as SVG elements and writes them out as a document.
  /// </summary>
  public class SVGWriter
  {
    #region Methods

    /// <summary>
    /// Adds a path, in the device coordinates of the transform. An empty fill or stroke colour
    /// draws no fill or no outline.
    /// </summary>
    public void AddPath( GraphicsPath path, Matrix transform, Color fill, Color stroke, float fStrokeWidth )
    {
      string sPaint = Paint( "fill", fill ) + " " + Paint( "stroke", stroke );

      if( !stroke.IsEmpty )
      {
        sPaint += " stroke-width=\"" + Number( fStrokeWidth ) + "\"";
      }

      AppendPath( path, transform, sPaint );
    }

    /// <summary>
    /// Adds a path filled with a linear gradient from the begin to the end colour over the
    /// bounds (device coordinates of the transform), in the direction of the mode.
    /// </summary>
    public void AddGradientPath( GraphicsPath path, Matrix transform, RectangleF bounds, LinearGradientMode mode, Color begin, Color end )
    {
      PointF[] arrEnds = new PointF[] { new PointF( bounds.Left, bounds.Top ), new PointF( bounds.Right, bounds.Top ) };

      if( mode == LinearGradientMode.Vertical )
        arrEnds[ 1 ] = new PointF( bounds.Left, bounds.Bottom );
      else if( mode == LinearGradientMode.ForwardDiagonal )
        arrEnds[ 1 ] = new PointF( bounds.Right, bounds.Bottom );
      else if( mode == LinearGradientMode.BackwardDiagonal )
        arrEnds = new PointF[] { new PointF( bounds.Right, bounds.Top ), new PointF( bounds.Left, bounds.Bottom ) };

      transform.TransformPoints( arrEnds );
      m_nGradients++;

      m_sbElements.Append( "<linearGradient id=\"g" ).Append( m_nGradients ).Append( "\" gradientUnits=\"userSpaceOnUse\" x1=\"" );
      m_sbElements.Append( Number( arrEnds[ 0 ].X ) ).Append( "\" y1=\"" ).Append( Number( arrEnds[ 0 ].Y ) ).Append( "\" x2=\"" );
      m_sbElements.Append( Number( arrEnds[ 1 ].X ) ).Append( "\" y2=\"" ).Append( Number( arrEnds[ 1 ].Y ) ).Append( "\">" );
      m_sbElements.Append( "<stop offset=\"0\" " ).Append( Paint( "stop-color", begin ) ).Append( "/>" );
      m_sbElements.Append( "<stop offset=\"1\" " ).Append( Paint( "stop-color", end ) ).Append( "/></linearGradient>\n" );

      AppendPath( path, transform, "fill=\"url(#g" + m_nGradients + ")\" stroke=\"none\"" );
    }

    private void AppendPath( GraphicsPath path, Matrix transform, string sPaint )
    {
      if( path.PointCount == 0 )
      {
        return;
      }

      using( GraphicsPath devicePath = (GraphicsPath) path.Clone() )
      {
        devicePath.Transform( transform );

        PointF[] arrPoints = devicePath.PathPoints;
        byte[] arrTypes = devicePath.PathTypes;
        StringBuilder sbData = new StringBuilder();
        int nBezierPoints = 0;

        for( int i = 0; i < arrPoints.Length; i++ )
        {
          int nType = arrTypes[ i ] & 7;

          if( nType == 0 )
          {
            sbData.Append( 'M' );
          }
          else if( nType == 1 )
          {
            sbData.Append( 'L' );
          }
          else if( nBezierPoints % 3 == 0 )
          {
            // Bezier points come in threes: two control points and the end point.
            sbData.Append( 'C' );
          }

          nBezierPoints = ( nType == 3 ) ? nBezierPoints + 1 : 0;

          sbData.Append( Number( arrPoints[ i ].X ) ).Append( ' ' ).Append( Number( arrPoints[ i ].Y ) ).Append( ' ' );

          if( ( arrTypes[ i ] & 0x80 ) != 0 )
          {
            sbData.Append( "Z " );
          }
        }

        m_sbElements.Append( "<path d=\"" ).Append( sbData.ToString().TrimEnd() ).Append( "\" " ).Append( sPaint ).Append( "/>\n" );
      }
    }

    /// <summary>
    /// Adds a text whose layout box has its top left corner at the point (device coordinates of
    /// the transform).
    /// </summary>
    public void AddText( string sText, Font font, Color color, PointF ptTopLeft, Matrix transform )
    {
      PointF[] arrPoint = new PointF[] { new PointF( ptTopLeft.X, ptTopLeft.Y + font.Size ) };
      transform.TransformPoints( arrPoint );

      m_sbElements.Append( "<text x=\"" ).Append( Number( arrPoint[ 0 ].X ) ).Append( "\" y=\"" ).Append( Number( arrPoint[ 0 ].Y ) );
      m_sbElements.Append( "\" font-family=\"" ).Append( SecurityElement.Escape( font.Name ) );
      m_sbElements.Append( "\" font-size=\"" ).Append( Number( font.SizeInPoints * 96 / 72 ) ).Append( "\" " );
      m_sbElements.Append( Paint( "fill", color ) ).Append( '>' );
      m_sbElements.Append( SecurityElement.Escape( sText ) ).Append( "</text>\n" );
    }

    /// <summary>
    /// Returns the document of the given size holding the elements added.
    /// </summary>
    public string GetDocument( Size dimensions )
    {
      return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
        "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"" + dimensions.Width + "\" height=\"" + dimensions.Height +
        "\" viewBox=\"0 0 " + dimensions.Width + " " + dimensions.Height + "\">\n" +
        m_sbElements.ToString() + "</svg>\n";
    }

    private static string Paint( string sAttribute, Color color )
    {
      if( color.IsEmpty || color.A == 0 )
      {
        return sAttribute + "=\"none\"";
      }

      string sPaint = sAttribute + "=\"#" + color.R.ToString( "x2" ) + color.G.ToString( "x2" ) + color.B.ToString( "x2" ) + "\"";

      if( color.A != 255 )
      {
        sPaint += " " + sAttribute + "-opacity=\"" + Number( color.A / 255f ) + "\"";
      }

      return sPaint;
    }

    private static string Number( float f )
    {
      return Math.Round( f, 2 ).ToString( CultureInfo.InvariantCulture );
    }

    #endregion

    #region Fields

    private StringBuilder m_sbElements = new StringBuilder();
    private int m_nGradients;

    #endregion
  }
}
