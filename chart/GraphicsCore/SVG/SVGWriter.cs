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

        m_sbElements.Append( "<path d=\"" ).Append( sbData.ToString().TrimEnd() ).Append( "\" " );
        m_sbElements.Append( Paint( "fill", fill ) ).Append( ' ' ).Append( Paint( "stroke", stroke ) );

        if( !stroke.IsEmpty )
        {
          m_sbElements.Append( " stroke-width=\"" ).Append( Number( fStrokeWidth ) ).Append( '"' );
        }

        m_sbElements.Append( "/>\n" );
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

    #endregion
  }
}
