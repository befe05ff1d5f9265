/*
 * Checks the chart's axes by what they actually draw. Each test builds a chart through the
 * SeriesTests helpers and changes an axis, ruler or scale. It then reads either the text positions
 * in an SVG export or the pixel boxes in a rendered bitmap. Texts turns the SVG into a map from
 * text to position so label spacing and sides can be compared. Near compares measurements within a
 * tolerance, because rendered positions land on whole pixels. Most assertions compare distances
 * between drawn elements rather than absolute coordinates, so they do not depend on the layout's
 * margins.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore.SVG;
using Xceed.Chart.Utilities;
using Xunit;

namespace Chart.Tests
{
  public class AxisTests
  {
    // The texts of the chart's SVG document and where each (last) one stands.
    static Dictionary<string, PointF> Texts( ChartControl control )
    {
      // Keys are the drawn strings, so when the same text is drawn twice the later match
      // overwrites the earlier position.
      Dictionary<string, PointF> texts = new Dictionary<string, PointF>();
      // The 400 by 300 size fixes the coordinate space that thresholds such as an X beyond 300 for
      // the right side are written against.
      string sSvg = control.ImageExport.RenderSVGDocument( new Size( 400, 300 ), new SVGRenderSettings() );
      // Only text elements whose x and y are the first two attributes and whose content holds no
      // markup are captured; the coordinates are parsed with the invariant culture so a comma
      // decimal separator cannot break them.
      foreach( Match m in Regex.Matches( sSvg, "<text x=\"([-0-9.]+)\" y=\"([-0-9.]+)\"[^>]*>([^<]*)</text>" ) )
        texts[ m.Groups[ 3 ].Value ] = new PointF( float.Parse( m.Groups[ 1 ].Value, CultureInfo.InvariantCulture ), float.Parse( m.Groups[ 2 ].Value, CultureInfo.InvariantCulture ) );
      return texts;
    }

    static void Near( double dExpected, double dActual, double dTolerance )
    {
      // The bound is inclusive: expected 20 and actual 21 pass with a tolerance of 1.
      Assert.True( Math.Abs( dExpected - dActual ) <= dTolerance, "expected " + dExpected + ", got " + dActual );
    }

    /// <summary>
    /// Labels 10, 20 and 30 are value ticks on the vertical axis while 1, 2 and 3 are the bar
    /// categories along X, so one export is read for both axes.
    /// </summary>
    [Fact]
    public void EachScaleLabelsItsAxisWithItsValues()
    {
      using( ChartControl control = SeriesTests.NewChart() )
      {
        BarSeries bars = SeriesTests.Add<BarSeries>( control, SeriesType.Bar, Color.Red, 10, 20, 30, 40 );
        Dictionary<string, PointF> texts = Texts( control );
        // Numeric: 10, 20 and 30 up the axis evenly; dimension: one label per bar along it.
        Near( texts[ "10" ].Y - texts[ "20" ].Y, texts[ "20" ].Y - texts[ "30" ].Y, 0.5 );
        // SVG y grows downward, so a larger value standing higher has the smaller Y.
        Assert.True( texts[ "20" ].Y < texts[ "10" ].Y );
        Near( texts[ "2" ].X - texts[ "1" ].X, texts[ "3" ].X - texts[ "2" ].X, 1 );
        Assert.True( texts[ "1" ].X < texts[ "2" ].X );

        // Logarithmic, a tick per decade: 10 and 100 stand one decade apart, as 100 and 1000 do.
        bars.UseOrigin = false;
        // With the origin off, the comment below expects the bar of the lowest value to have no
        // height, which the Boxes count relies on.
        bars.Values.Clear();
        bars.Add( 10 );
        bars.Add( 100 );
        bars.Add( 1000 );
        Axis axis = control.Charts[ 0 ].Axis( StandardAxis.PrimaryY );
        axis.ScaleMode = AxisScaleMode.Logarithmic;
        axis.LogarithmicScale.MajorTickMode = MajorTickModeLogarithmic.PowCustomStep;
        // The export is taken only after both the scale mode and the tick mode are set, so the
        // labels follow the logarithmic layout.
        texts = Texts( control );
        Near( texts[ "10" ].Y - texts[ "100" ].Y, texts[ "100" ].Y - texts[ "1000" ].Y, 0.5 );
        Assert.True( texts[ "100" ].Y < texts[ "10" ].Y );
        using( Bitmap bitmap = SeriesTests.Render( control ) )
        {
          // The bar of 10 has no height; those of 100 and 1000 rise one and two decades.
          List<Rectangle> red = SeriesTests.Boxes( bitmap, SeriesTests.Red );
          // Boxes finds only the two bars with height: red[0] is the bar of 100, one decade high
          // (h), and red[1] the bar of 1000, two decades (about 2h); 2 pixels absorb rounding.
          Near( 2 * red[ 0 ].Height, red[ 1 ].Height, 2 );
        }
      }

      using( ChartControl control = SeriesTests.NewChart() )
      {
        // Date-time: values two weeks apart label the X axis with dates, five days apart.
        LineSeries line = SeriesTests.Add<LineSeries>( control, SeriesType.Line, Color.Red );
        line.UseXValues = true;
        DateTime first = new DateTime( 2020, 1, 1 );
        // Y is the index and X the day, 0, 14 and 28 days after the first date, stored as OLE
        // automation dates for the date-time scale.
        for( int i = 0; i < 3; i++ )
          line.AddXY( i, first.AddDays( 14 * i ).ToOADate() );
        Axis axis = control.Charts[ 0 ].Axis( StandardAxis.PrimaryX );
        axis.ScaleMode = AxisScaleMode.DateTime;
        axis.ValueFormatting.Format = ValueFormat.ShortDate;
        Dictionary<string, PointF> texts = Texts( control );
        // Labels are looked up by the current culture's short date text, the format ShortDate asks
        // the axis to produce.
        float x0 = texts[ first.ToShortDateString() ].X, x5 = texts[ first.AddDays( 5 ).ToShortDateString() ].X;
        // Day 25 lies five steps of five days from day 0, so its distance from the first label
        // must be five times that of the day 5 label.
        Near( 5 * ( x5 - x0 ), texts[ first.AddDays( 25 ).ToShortDateString() ].X - x0, 2 );
        Assert.True( x5 > x0 );

        // A month step that never reaches the end draws no month ticks.
        axis.DateTimeScale.MajorTickMode = MajorTickModeDateTime.Months;
        // The assertion checks only that no label appears for the month before the first date when
        // the step is negative.
        axis.DateTimeScale.MonthsStep = -1;
        Assert.DoesNotContain( first.AddMonths( -1 ).ToShortDateString(), Texts( control ).Keys );
      }
    }

    /// <summary>
    /// Axis positions are found as the column and row with the most dark pixels; thin strips just
    /// outside each axis may then hold only a few dark tick pixels.
    /// </summary>
    [Fact]
    public void TextsStandOutsideTheAxes()
    {
      using( ChartControl control = SeriesTests.NewChart() )
      {
        SeriesTests.Add<BarSeries>( control, SeriesType.Bar, Color.Red, 10, 20, 30 );
        using( Bitmap bitmap = SeriesTests.Render( control ) )
        {
          // The axes are the longest dark lines; beside them, away from the plot, only the short
          // outer ticks are dark (texts centred on an axis would cross it).
          int nAxisX = 0, nAxisY = 0, nMost = 0;
          for( int x = 0; x < 100; x++ )
          {
            // Only the left 100 columns are scanned, where the vertical axis stands; nAxisX is
            // that axis' x coordinate.
            int n = SeriesTests.Count( bitmap, new Rectangle( x, 0, 1, 300 ), SeriesTests.Dark );
            if( n > nMost ) { nMost = n; nAxisX = x; }
          }
          nMost = 0;
          // Rows 200 to 299 of the 300 pixel bitmap hold the horizontal axis; nAxisY is its row.
          for( int y = 200; y < 300; y++ )
          {
            int n = SeriesTests.Count( bitmap, new Rectangle( 0, y, 400, 1 ), SeriesTests.Dark );
            if( n > nMost ) { nMost = n; nAxisY = y; }
          }
          // The strip left of the vertical axis stops two rows above the horizontal axis so that
          // axis line is not counted.
          Assert.True( SeriesTests.Count( bitmap, new Rectangle( nAxisX - 2, 0, 2, nAxisY - 2 ), SeriesTests.Dark ) <= 2 * 7 );
          // The strip below the horizontal axis starts two columns right of the vertical axis for
          // the same reason.
          Assert.True( SeriesTests.Count( bitmap, new Rectangle( nAxisX + 2, nAxisY + 1, 400 - nAxisX - 2, 2 ), SeriesTests.Dark ) <= 2 * 4 );
        }
      }

      using( ChartControl control = SeriesTests.NewChart() )
      {
        // Laid to the left, descending texts stand outside the axes as ascending ones do: no more
        // dark falls on the bars.
        SeriesTests.Add<BarSeries>( control, SeriesType.Bar, Color.Red, 10, 20, 30 );
        control.Charts[ 0 ].PredefinedChartStyle = PredefinedChartStyle.HorizontalLeft;
        // Applies one text layout to every axis, renders, and counts dark pixels inside the first
        // red bar; text crossing into the plot would raise the count.
        Func<PredefinedTextLayout, int> darkOnBars = layout =>
        {
          foreach( Axis axis in control.Charts[ 0 ].Axes )
            axis.SetPredefinedTextLayout( layout );
          using( Bitmap bitmap = SeriesTests.Render( control ) )
            return SeriesTests.Count( bitmap, SeriesTests.Boxes( bitmap, SeriesTests.Red )[ 0 ], SeriesTests.Dark );
        };
        // Equal counts mean descending texts land on the same outer side as ascending ones.
        Assert.Equal( darkOnBars( PredefinedTextLayout.TiltedAscending ), darkOnBars( PredefinedTextLayout.TiltedDescending ) );
      }
    }

    /// <summary>
    /// Red values 10 to 30 stay on the primary Y axis while blue values 100 to 300 move to a custom
    /// axis; each axis fits its own series, so bars ten times larger draw at the same height.
    /// </summary>
    [Fact]
    public void CustomAxisScalesItsSeriesAndADepthOneIsRefused()
    {
      using( ChartControl control = SeriesTests.NewChart() )
      {
        SeriesTests.Add<BarSeries>( control, SeriesType.Bar, Color.Red, 10, 20, 30 );
        BarSeries blue = SeriesTests.Add<BarSeries>( control, SeriesType.Bar, Color.Blue, 100, 200, 300 );
        blue.MultiBarMode = MultiBarMode.Clustered;
        Axis axis = control.Charts[ 0 ].Axes.AddCustomAxis( AxisOrientation.Vertical, AxisPredefinedPosition.FrontRight );
        // The blue series leaves the primary axis first, otherwise the primary scale would also
        // have to fit 300 and the red bars would shrink.
        blue.DisplayOnAxis( StandardAxis.PrimaryY, false );
        blue.DisplayOnAxis( axis.AxisId, true );
        using( Bitmap bitmap = SeriesTests.Render( control ) )
        {
          List<Rectangle> red = SeriesTests.Boxes( bitmap, SeriesTests.Red ), blues = SeriesTests.Boxes( bitmap, SeriesTests.Blue );
          for( int i = 0; i < 3; i++ )
            Near( red[ i ].Height, blues[ i ].Height, 1 );
        }
        // The custom axis is labelled on the right.
        Assert.True( Texts( control )[ "300" ].X > 300 );
        // A custom axis must be vertical or horizontal; a depth orientation throws
        // ArgumentException.
        Assert.Throws<ArgumentException>( () => control.Charts[ 0 ].Axes.AddCustomAxis( AxisOrientation.Depth, AxisPredefinedPosition.FrontLeft ) );
      }
    }

    /// <summary>
    /// The bar of 30 spans the scale, so values map linearly onto its height.
    /// </summary>
    [Fact]
    public void ConstLinesStripesAndCustomLabelsStandAtTheirValues()
    {
      using( ChartControl control = SeriesTests.NewChart() )
      {
        SeriesTests.Add<BarSeries>( control, SeriesType.Bar, Color.Red, 30 );
        Axis axis = control.Charts[ 0 ].Axis( StandardAxis.PrimaryY );
        AxisConstLine constLine = axis.ConstLines.Add();
        constLine.Value = 15;
        constLine.LineProperties.Color = Color.Blue;
        axis.Stripes.Add( 20, 25 ).FillEffect.SetSolidColor( Color.Lime );
        AxisLabel label = axis.CustomLabels.Add();
        label.Text = "Target";
        label.Value = 15;
        label.Offset = 10;
        label.Angle = 180;
        using( Bitmap bitmap = SeriesTests.Render( control ) )
        {
          Rectangle bar = SeriesTests.Boxes( bitmap, SeriesTests.Red )[ 0 ];
          Rectangle line = SeriesTests.Boxes( bitmap, SeriesTests.Blue )[ 0 ];
          Rectangle stripe = SeriesTests.Boxes( bitmap, c => c.G > 200 && c.R < 60 && c.B < 60 )[ 0 ];
          // The const line at 15 sits 15/30 = 1/2 of the bar's height below its top.
          Near( bar.Top + bar.Height / 2.0, line.Top, 1.5 );
          Near( bar.Height / 6.0, stripe.Height, 2 );
          // The stripe from 20 to 25 is 5/30 = 1/6 of the bar high, and its top at 25 is (30 −
          // 25)/30 = 1/6 of the bar below the bar's top.
          Near( bar.Top + bar.Height / 6.0, stripe.Top, 2 );
        }
        // A value on the ruler keeps its model coordinate when clamped; one beyond the scale is
        // clamped to the ruler's end.
        Assert.Equal( axis.ConvertScaleToModelCoordinate( false, 5 ), axis.ConvertScaleToModelCoordinate( true, 5 ) );
        // Clamped, 60 converts to the same coordinate as 30 does unclamped, so 30 is the end of
        // the ruler here.
        Assert.Equal( axis.ConvertScaleToModelCoordinate( false, 30 ), axis.ConvertScaleToModelCoordinate( true, 60 ) );
        // The label stands left of the axis, at its value.
        Dictionary<string, PointF> texts = Texts( control );
        // The custom label at 15, with Offset 10 and Angle 180, must stand left of the 15 tick
        // label and at its height.
        Assert.True( texts[ "Target" ].X < texts[ "15" ].X );
        Near( texts[ "15" ].Y, texts[ "Target" ].Y, 1 );
      }
    }

    /// <summary>
    /// Over values 20 and 60 with two fixed pages, page index 1 is expected to show 30 up to 60 and
    /// not the lower page's 20.
    /// </summary>
    [Fact]
    public void APageIndexShowsThatPageOfTheScale()
    {
      using( ChartControl control = SeriesTests.NewChart() )
      {
        SeriesTests.Add<BarSeries>( control, SeriesType.Bar, Color.Red, 20, 60 );
        AxisRuler ruler = control.Charts[ 0 ].Axis( StandardAxis.PrimaryY ).Ruler;
        ruler.PagingMode = RulerPagingMode.FixedPageCount;
        ruler.PageCount = 2;
        ruler.CurrentPageIndex = 1;
        Dictionary<string, PointF> texts = Texts( control );
        Assert.Contains( "30", texts.Keys );
        Assert.Contains( "60", texts.Keys );
        Assert.DoesNotContain( "20", texts.Keys );
      }
    }

    [Fact]
    public void InvertedRulerHangsBarsFromTheTop()
    {
      using( ChartControl control = SeriesTests.NewChart() )
      {
        SeriesTests.Add<BarSeries>( control, SeriesType.Bar, Color.Red, 10, 20 );
        // Inverting the ruler puts its start at the top, so both bars hang from one edge and the
        // larger value reaches lower.
        control.Charts[ 0 ].Axis( StandardAxis.PrimaryY ).Ruler.Inverted = true;
        using( Bitmap bitmap = SeriesTests.Render( control ) )
        {
          List<Rectangle> bars = SeriesTests.Boxes( bitmap, SeriesTests.Red );
          Assert.Equal( bars[ 0 ].Top, bars[ 1 ].Top );
          Assert.True( bars[ 1 ].Bottom > bars[ 0 ].Bottom );
        }
      }
    }
  }
}
