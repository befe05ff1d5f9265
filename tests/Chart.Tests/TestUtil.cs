using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xunit;

namespace Chart.Tests
{
  // What the chart tests share: charts of coloured bars, the pixels they render, and the windows and dialogs a user sees.
  static class TestUtil
  {
    // Adds a bar series of the values, filled with the colour, to the control's first chart.
    public static BarSeries AddBars( ChartControl control, Color color, params double[] values )
    {
      BarSeries bar = (BarSeries)control.Charts[0].Series.Add( SeriesType.Bar );
      foreach( double value in values )
        bar.Add( value );
      bar.BarFillEffect.SetSolidColor( color );
      return bar;
    }

    public static Bitmap Render( ChartControl control, int nWidth = 400, int nHeight = 300 )
    {
      Bitmap bitmap = new Bitmap( nWidth, nHeight, PixelFormat.Format32bppArgb );
      control.ImageExport.RenderToBitmap( bitmap );
      return bitmap;
    }

    public static bool Red( Color c ) { return c.R > 200 && c.G < 60 && c.B < 60; }

    // Pixels in the rectangle (or the whole bitmap) matching the test.
    public static int Count( Bitmap bitmap, Rectangle rc, Func<Color, bool> test )
    {
      int n = 0;
      for( int x = rc.Left; x < rc.Right; x++ )
        for( int y = rc.Top; y < rc.Bottom; y++ )
          if( test( bitmap.GetPixel( x, y ) ) ) n++;
      return n;
    }

    public static int Count( Bitmap bitmap, Func<Color, bool> test )
    {
      return Count( bitmap, new Rectangle( Point.Empty, bitmap.Size ), test );
    }

    // Shows the control filling a window of the given client size.
    public static void Show( Form form, Control control, int nWidth = 400, int nHeight = 300 )
    {
      form.ClientSize = new Size( nWidth, nHeight );
      control.Dock = DockStyle.Fill;
      form.Controls.Add( control );
      form.Show();
      Application.DoEvents();
    }

    public static T Find<T>( Control parent, string sName ) where T : Control
    {
      return (T)parent.Controls.Find( sName, true )[0];
    }

    // Runs each step on the next modal dialog that shows (nested dialogs included), as a user would.
    public static void WithDialogs( Action run, params Action<Form>[] steps )
    {
      int nNext = 0;
      HashSet<Form> shown = new HashSet<Form>();
      EventHandler idle = ( sender, e ) =>
      {
        Form top = Application.OpenForms.Cast<Form>().LastOrDefault( form => form.Modal && form.Visible );
        if( top != null && nNext < steps.Length && shown.Add( top ) )
          steps[nNext++]( top );
      };
      Application.Idle += idle;
      try
      {
        run();
      }
      finally
      {
        Application.Idle -= idle;
      }
      Assert.Equal( steps.Length, nNext );
    }
  }
}
