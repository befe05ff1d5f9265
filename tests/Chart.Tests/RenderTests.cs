using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xunit;

namespace Chart.Tests
{
  public class RenderTests
  {
    static ChartControl MakeChart()
    {
      ChartControl control = new ChartControl( false );
      BarSeries bar = (BarSeries) control.Charts[ 0 ].Series.Add( SeriesType.Bar );
      bar.Add( 10 );
      bar.Add( 20 );
      bar.Add( 30 );
      bar.BarFillEffect.SetSolidColor( Color.Red );
      control.Labels.AddHeader( "Sales" );
      control.Background.FillEffect.Type = FillEffectType.Gradient;
      control.Background.FillEffect.BeginColor = Color.White;
      control.Background.FillEffect.EndColor = Color.LightBlue;
      Watermark watermark = new Watermark();
      watermark.FillEffect.SetSolidColor( Color.FromArgb( 80, Color.Green ) );
      watermark.Bounds = new RectangleF( 80, 80, 20, 20 );
      watermark.AlwaysOnTop = true;
      control.Watermarks.Add( watermark );
      return control;
    }

    [Fact]
    public void ExportsPng()
    {
      using( ChartControl control = MakeChart() )
      {
        control.ImageExport.SaveToImageFile( "/tmp/render-out/chart.png", new Size( 400, 300 ), PixelFormat.Format32bppArgb, ImageFormat.Png, 100, false );
      }
    }
  }
}
