using Xceed.Chart;
using Xceed.Chart.Core;
using Xunit;

namespace Chart.Tests
{
  public class SmokeTests
  {
    [Fact]
    public void NewControlHoldsOneChartWithABarSeries()
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        Assert.Equal( 1, control.Charts.Count );
        BarSeries bar = (BarSeries)control.Charts[0].Series.Add( SeriesType.Bar );
        bar.Add( 10 );
        bar.Add( 20 );
        Assert.Equal( 2, bar.Values.Count );
      }
    }
  }
}
