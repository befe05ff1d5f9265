/*
 * Checks that each series type draws shapes whose sizes and positions follow its data, by
 * measuring rendered bitmaps and by reading label text in SVG. NewChart gives a chart with no
 * legend and no antialiasing, Add attaches a series of a given type with values and one fill
 * colour, and Render draws it into a fresh 400 by 300 ARGB bitmap. Count, Boxes and the colour
 * predicates turn pixels into counts and bounding boxes, whose ratios Near compares within pixel
 * tolerances. Labels are found in the SVG by the formatted text between tags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xunit;

namespace Chart.Tests
{
  public class SeriesTests
  {
    /// <summary>
    /// With the legend disabled its mark never enters a pixel count or a box.
    /// </summary>
    internal static ChartControl NewChart()
    {
      ChartControl control = new ChartControl( false );
      control.Legends[ 0 ].Mode = LegendMode.Disabled;
      control.Settings.EnableAntialiasing = false; // crisp edges to measure
      return control;
    }

    // A series of the type with the values, without data labels, filled in the colour.
    internal static T Add<T>( ChartControl control, SeriesType type, Color color, params double[] values ) where T : Series
    {
      // The cast throws InvalidCastException if the series created for type is not a T; values are
      // appended in order, one per category.
      T series = (T) control.Charts[ 0 ].Series.Add( type );
      foreach( double d in values ) series.Add( d );
      // Data labels are off so their text adds no pixels; tests that check labels turn them on
      // again.
      series.DataLabels.Mode = DataLabelsMode.None;
      series.Appearance.DefaultFillEffect = new FillEffect( color );
      return series;
    }

    internal static Bitmap Render( ChartControl control )
    {
      // A new bitmap each call, which the caller disposes.
      Bitmap bitmap = new Bitmap( 400, 300, PixelFormat.Format32bppArgb );
      control.ImageExport.RenderToBitmap( bitmap );
      return bitmap;
    }

    internal static bool Red( Color c ) { return c.R > 200 && c.G < 60 && c.B < 60; }
    internal static bool Blue( Color c ) { return c.B > 200 && c.R < 60 && c.G < 60; }
    internal static bool Dark( Color c ) { return c.R < 80 && c.G < 80 && c.B < 80; }

    /// <summary>
    /// Counts the pixels of rc passing test, read one by one; rc must lie inside the bitmap, or
    /// GetPixel throws.
    /// </summary>
    internal static int Count( Bitmap bitmap, Rectangle rc, Func<Color, bool> test )
    {
      int n = 0;
      for( int x = rc.Left; x < rc.Right; x++ )
        for( int y = rc.Top; y < rc.Bottom; y++ )
          if( test( bitmap.GetPixel( x, y ) ) ) n++;
      return n;
    }

    // The bounding boxes of the runs of columns holding matching pixels (gaps of up to three
    // columns, as at a smoothed tip, stay inside a run).
    internal static List<Rectangle> Boxes( Bitmap bitmap, Func<Color, bool> test )
    {
      List<Rectangle> boxes = new List<Rectangle>();
      Rectangle box = Rectangle.Empty;
      // x runs one past the last column, so the box still open at the right edge is added.
      for( int x = 0; x <= bitmap.Width; x++ )
      {
        int nTop = -1, nBottom = -1;
        // At x equal to Width this loop does not run, so nTop stays -1 and the closing branch
        // below adds the last box.
        for( int y = 0; x < bitmap.Width && y < bitmap.Height; y++ )
          if( test( bitmap.GetPixel( x, y ) ) ) { if( nTop < 0 ) nTop = y; nBottom = y; }
        if( nTop >= 0 )
          box = box.IsEmpty ? new Rectangle( x, nTop, 1, nBottom - nTop + 1 ) : Rectangle.Union( box, new Rectangle( x, nTop, 1, nBottom - nTop + 1 ) );
        else if( !box.IsEmpty && x - box.Right > 3 || x == bitmap.Width ) { if( !box.IsEmpty ) boxes.Add( box ); box = Rectangle.Empty; }
      }
      return boxes;
    }

    static void Near( double dExpected, double dActual, double dTolerance )
    {
      // The tolerance is absolute, in the same units as the values; on failure the message shows
      // both.
      Assert.True( Math.Abs( dExpected - dActual ) <= dTolerance, "expected " + dExpected + ", got " + dActual );
    }

    [Fact]
    public void BarsRiseWithTheirValuesStackAndCarryTheirLabelsAbove()
    {
      using( ChartControl control = NewChart() )
      {
        BarSeries bars = Add<BarSeries>( control, SeriesType.Bar, Color.Red, 10, 20 );
        // The blue series is stacked, so its bars sit on the red ones.
        Add<BarSeries>( control, SeriesType.Bar, Color.Blue, 10, 10 ).MultiBarMode = MultiBarMode.Stacked;
        using( Bitmap bitmap = Render( control ) )
        {
          List<Rectangle> red = Boxes( bitmap, Red ), blue = Boxes( bitmap, Blue );
          Assert.Equal( 2, red.Count );
          // 20 is twice 10, so the second red bar must be twice the first's height, within 2
          // pixels.
          Near( 2 * red[ 0 ].Height, red[ 1 ].Height, 2 );
          // Each blue bar is also 10, so it matches the first red bar's height.
          Near( red[ 0 ].Height, blue[ 0 ].Height, 2 );
          // 10 + 10 reaches as high as 20.
          Near( red[ 1 ].Top, blue[ 0 ].Top, 1 );
        }

        bars.DataLabels.Mode = DataLabelsMode.Every;
        // Each red bar needs over 20 dark pixels in the 20 rows above its top, where its label is
        // drawn.
        using( Bitmap bitmap = Render( control ) )
          foreach( Rectangle box in Boxes( bitmap, Red ) )
            Assert.True( Count( bitmap, new Rectangle( box.Left, box.Top - 20, box.Width, 20 ), Dark ) > 20 );
      }

      using( ChartControl control = NewChart() )
      {
        // A percent label gives the bar's share of its series' total.
        BarSeries bars = Add<BarSeries>( control, SeriesType.Bar, Color.Red, 10, 30 );
        bars.DataLabels.Mode = DataLabelsMode.Every;
        bars.DataLabels.Format = "<percent>";
        // 10 and 30 of a total of 40 are 0.25 and 0.75; the expected strings come from the series'
        // own formatter, so the test does not depend on its number format.
        string sSvg = control.ImageExport.RenderSVGDocument( new Size( 400, 300 ), new Xceed.Chart.GraphicsCore.SVG.SVGRenderSettings() );
        Assert.Contains( ">" + bars.PercentValueFormatting.FormatValue( 0.25 ) + "<", sSvg );
        Assert.Contains( ">" + bars.PercentValueFormatting.FormatValue( 0.75 ) + "<", sSvg );
      }

      using( ChartControl control = NewChart() )
      {
        // A zero adds to the positive running sum and an empty value adds nothing.
        BarSeries bars = Add<BarSeries>( control, SeriesType.Bar, Color.Red, 3, 0 );
        // DBNull adds an empty value between the 0 and the 5.
        bars.Values.Add( DBNull.Value );
        bars.Add( 5 );
        bars.DataLabels.Mode = DataLabelsMode.Every;
        bars.DataLabels.Format = "c<cumulative>";
        string sSvg = control.ImageExport.RenderSVGDocument( new Size( 400, 300 ), new Xceed.Chart.GraphicsCore.SVG.SVGRenderSettings() );
        // Values 3, 0, empty and 5: splitting on the c3 label gives one more piece than there are
        // matches, and exactly two matches mean the 3 and the 0 show it but the empty value does
        // not; 3 + 5 gives c8.
        Assert.Equal( 2, sSvg.Split( new string[] { ">c" + bars.CumulativeValueFormat.FormatValue( 3 ) + "<" }, StringSplitOptions.None ).Length - 1 );
        Assert.Contains( ">c" + bars.CumulativeValueFormat.FormatValue( 8 ) + "<", sSvg );
      }

      using( ChartControl control = NewChart() )
      {
        // Zero totals, of a series and of stacked bars and lines, give percents of 0.
        BarSeries bars = Add<BarSeries>( control, SeriesType.Bar, Color.Red, 0, 0 );
        BarSeries stackedBars = Add<BarSeries>( control, SeriesType.Bar, Color.Blue, 0, 0 );
        Add<BarSeries>( control, SeriesType.Bar, Color.Blue, 0, 0 ).MultiBarMode = MultiBarMode.Stacked;
        LineSeries lines = Add<LineSeries>( control, SeriesType.Line, Color.Red, 0, 0 );
        Add<LineSeries>( control, SeriesType.Line, Color.Blue, 0, 0 ).MultiLineMode = MultiLineMode.Stacked;
        // The labelled series are a plain bar series, a bar series with a stacked one on it, and a
        // line series with a stacked one; the prefixes 0, 1 and 2 tell their labels apart.
        Series[] labelled = { bars, stackedBars, lines };
        for( int i = 0; i < labelled.Length; i++ )
        {
          labelled[ i ].DataLabels.Mode = DataLabelsMode.Every;
          labelled[ i ].DataLabels.Format = i + "<percent>";
        }
        string sSvg = control.ImageExport.RenderSVGDocument( new Size( 400, 300 ), new Xceed.Chart.GraphicsCore.SVG.SVGRenderSettings() );
        for( int i = 0; i < labelled.Length; i++ )
          Assert.Contains( ">" + i + labelled[ i ].PercentValueFormatting.FormatValue( 0 ) + "<", sSvg );
      }
    }

    [Fact]
    public void AreaLineAndHighLowFollowTheirValues()
    {
      using( ChartControl control = NewChart() )
      {
        // From its lowest value the area grows to half and full height: the second half holds
        // three times the first.
        Add<AreaSeries>( control, SeriesType.Area, Color.Red, 10, 20, 30 );
        using( Bitmap bitmap = Render( control ) )
        {
          Rectangle box = Boxes( bitmap, Red )[ 0 ];
          int nLeft = Count( bitmap, new Rectangle( box.Left, 0, box.Width / 2, 300 ), Red );
          int nRight = Count( bitmap, new Rectangle( box.Left + box.Width / 2, 0, box.Width / 2, 300 ), Red );
          // The red counts of the two column halves must have a ratio of 3 within 0.3.
          Near( 3, (double) nRight / nLeft, 0.3 );
        }
      }

      using( ChartControl control = NewChart() )
      {
        // An empty value breaks the line.
        LineSeries line = Add<LineSeries>( control, SeriesType.Line, Color.Red, 10 );
        // A 2 pixel line gives each column enough red to be found.
        line.Appearance.DefaultLineProps = new LineProperties( 2, Color.Red );
        line.Values.Add( DBNull.Value );
        line.Add( 20 );
        line.Add( 30 );
        // A single box means all the red lies in one stretch of columns.
        using( Bitmap bitmap = Render( control ) )
          Assert.Single( Boxes( bitmap, Red ) );
      }

      using( ChartControl control = NewChart() )
      {
        // Highs 30 and 30 over lows 10 and 20: the band narrows to half its height.
        HighLowSeries highLow = Add<HighLowSeries>( control, SeriesType.HighLow, Color.Red, 30, 30 );
        // The low values live in their own data series, reached with the LowValues mask; the first
        // series returned is filled here.
        DataSeries lows = (DataSeries) highLow.GetDataSeries( DataSeriesMask.LowValues, DataSeriesMask.None, false )[ 0 ];
        lows.Add( 10.0 );
        lows.Add( 20.0 );
        using( Bitmap bitmap = Render( control ) )
        {
          Rectangle box = Boxes( bitmap, Red )[ 0 ];
          // Single columns two in from each edge avoid the box's boundary pixels; band heights 30
          // - 10 = 20 and 30 - 20 = 10 give a ratio of 2.
          int nLeft = Count( bitmap, new Rectangle( box.Left + 2, 0, 1, 300 ), Red );
          int nRight = Count( bitmap, new Rectangle( box.Right - 3, 0, 1, 300 ), Red );
          Near( 2, (double) nLeft / nRight, 0.1 );
        }
      }
    }

    [Fact]
    public void PieSlicesTakeTheirShareAndThePieDrawsAlone()
    {
      using( ChartControl control = NewChart() )
      {
        // A lime bar series is added before the pie, yet no lime may appear in the picture.
        Add<BarSeries>( control, SeriesType.Bar, Color.Lime, 10, 20 );
        PieSeries pie = Add<PieSeries>( control, SeriesType.Pie, Color.Red, 10, 30 );
        // One fill per slice in order: red for 10 and blue for 30, so the blue area must be 3
        // times the red.
        pie.Appearance.FillEffects.Add( new FillEffect( Color.Red ) );
        pie.Appearance.FillEffects.Add( new FillEffect( Color.Blue ) );
        using( Bitmap bitmap = Render( control ) )
        {
          Rectangle rc = new Rectangle( 0, 0, 400, 300 );
          Near( 3, (double) Count( bitmap, rc, Blue ) / Count( bitmap, rc, Red ), 0.1 );
          Assert.Equal( 0, Count( bitmap, rc, c => c.G > 200 && c.R < 60 && c.B < 60 ) );
          // Labels need no axes.
          pie.DataLabels.Mode = DataLabelsMode.Every;
          // The first bitmap is still held, so both renders can be compared: labels must add more
          // than 100 dark pixels.
          using( Bitmap labelled = Render( control ) )
            Assert.True( Count( labelled, rc, Dark ) > Count( bitmap, rc, Dark ) + 100 );
        }
      }
    }

    [Fact]
    public void StockFloatBarBubbleAndShapeTakeTheirSizesFromTheData()
    {
      using( ChartControl control = NewChart() )
      {
        StockSeries stock = Add<StockSeries>( control, SeriesType.Stock, Color.Red );
        // The two stocks differ only in their last value, 20 against 30, and the second body must
        // be twice the first's height.
        stock.AddStock( 10, 40, 5, 20 );
        stock.AddStock( 10, 40, 5, 30 );
        using( Bitmap bitmap = Render( control ) )
        {
          List<Rectangle> bodies = Boxes( bitmap, Red );
          Near( 2 * bodies[ 0 ].Height, bodies[ 1 ].Height, 2 );
          // A candle is CandleWidth wide, far narrower than its category.
          Assert.True( bodies[ 0 ].Width * 4 < bodies[ 1 ].Left - bodies[ 0 ].Left );
        }
      }

      using( ChartControl control = NewChart() )
      {
        FloatBarSeries floatBar = Add<FloatBarSeries>( control, SeriesType.FloatBar, Color.Red );
        // Float bars 10 to 20 and 20 to 40 have heights 10 and 20, and the second starts where the
        // first ends, so the first's top is level with the second's bottom.
        floatBar.AddFloatBar( 10, 20 );
        floatBar.AddFloatBar( 20, 40 );
        using( Bitmap bitmap = Render( control ) )
        {
          List<Rectangle> bars = Boxes( bitmap, Red );
          Near( 2 * bars[ 0 ].Height, bars[ 1 ].Height, 2 );
          Near( bars[ 0 ].Top, bars[ 1 ].Bottom, 1 );
        }

        // A rising float bar carries its label above its end, clear of its border.
        floatBar.DataLabels.Mode = DataLabelsMode.Every;
        // The 18 rows checked end two rows above each bar's top, so border pixels are not taken
        // for label text.
        using( Bitmap bitmap = Render( control ) )
          foreach( Rectangle box in Boxes( bitmap, Red ) )
            Assert.True( Count( bitmap, new Rectangle( box.Left, box.Top - 20, box.Width, 18 ), Dark ) > 20 );
      }

      using( ChartControl control = NewChart() )
      {
        BubbleSeries bubbles = Add<BubbleSeries>( control, SeriesType.Bubble, Color.Red );
        // Sizes 1 and 3 are the smallest and largest, so the circles map to MinSize 5 and MaxSize
        // 10 and the second must be twice as wide within 4 pixels.
        bubbles.MinSize = 5;
        bubbles.MaxSize = 10;
        bubbles.AddBubble( 10, 0, 1 );
        bubbles.AddBubble( 20, 0, 3 );
        using( Bitmap bitmap = Render( control ) )
        {
          List<Rectangle> circles = Boxes( bitmap, Red );
          Near( 2 * circles[ 0 ].Width, circles[ 1 ].Width, 4 );
        }
      }

      using( ChartControl control = NewChart() )
      {
        ShapeSeries shapes = Add<ShapeSeries>( control, SeriesType.Shape, Color.Red );
        shapes.AddShape( 10, 0, 0, 0.5, 4, 1 );
        // Only the fifth argument differs, 4 against 8, and the second shape must be twice as
        // tall.
        shapes.AddShape( 20, 1, 0, 0.5, 8, 1 );
        using( Bitmap bitmap = Render( control ) )
        {
          List<Rectangle> boxes = Boxes( bitmap, Red );
          Near( 2 * boxes[ 0 ].Height, boxes[ 1 ].Height, 2 );
        }
      }
    }

    [Fact]
    public void XYScatterPointsStandAtTheirXValues()
    {
      using( ChartControl control = NewChart() )
      {
        PointSeries points = Add<PointSeries>( control, SeriesType.Point, Color.Red );
        // All points have value 10 and the loop variable as X: 0, 10, 20, 40 and 50.
        points.UseXValues = true;
        foreach( double x in new double[] { 0, 10, 20, 40, 50 } )
          points.AddXY( 10, x );
        // A numeric X scale places points by their X values rather than by their order.
        control.Charts[ 0 ].Axis( StandardAxis.PrimaryX ).ScaleMode = AxisScaleMode.Numeric;
        using( Bitmap bitmap = Render( control ) )
        {
          List<Rectangle> marks = Boxes( bitmap, Red );
          Assert.Equal( 5, marks.Count );
          // X steps of 10 and then 20: the third-to-fourth gap must be twice the second-to-third.
          Near( 2 * ( marks[ 2 ].Left - marks[ 1 ].Left ), marks[ 3 ].Left - marks[ 2 ].Left, 2 );
        }
      }
    }

    [Fact]
    public void RadarAndPolarPlaceValuesByRadiusOnTheirWalls()
    {
      using( ChartControl control = NewChart() )
      {
        // Spokes up, right, down and left: the full values reach the yellow wall's sides (covering
        // its tips), the half values up and down half way to its top and bottom.
        RadarSeries radar = Add<RadarSeries>( control, SeriesType.Radar, Color.Red, 10, 20, 10, 20 );
        radar.Style = RadarStyle.FilledArea;
        // AutoMin off so the radius starts at zero; values 10 and 20 then reach half and all of
        // the radius.
        control.Charts[ 0 ].Axis( StandardAxis.MainRadar ).NumericScale.AutoMin = false;
        control.Charts[ 0 ].Wall( ChartWallType.Radar ).FillEffect.SetSolidColor( Color.Yellow );
        using( Bitmap bitmap = Render( control ) )
        {
          Rectangle box = Boxes( bitmap, Red )[ 0 ];
          Rectangle wall = Boxes( bitmap, c => c.R > 200 && c.G > 200 && c.B < 60 )[ 0 ];
          // The full values on the left and right spokes make the red shape at least nine tenths
          // of the wall's width.
          Assert.True( box.Width > 0.9 * wall.Width );
          Near( wall.Height, 2 * box.Height, 3 );
        }
      }

      using( ChartControl control = NewChart() )
      {
        // Angles 0, 90, 180 and 270 degrees.
        PolarSeries polar = Add<PolarSeries>( control, SeriesType.Polar, Color.Red, 20, 10, 20, 10 );
        polar.Appearance.DefaultLineProps = new LineProperties( 2, Color.Red );
        // The angles go into the X values data series, one per value in order.
        DataSeries angles = (DataSeries) polar.GetDataSeries( DataSeriesMask.XValues, DataSeriesMask.None, false )[ 0 ];
        foreach( double dAngle in new double[] { 0, 90, 180, 270 } )
          angles.Add( dAngle );
        control.Charts[ 0 ].Axis( StandardAxis.MainPolar ).NumericScale.AutoMin = false;
        control.Charts[ 0 ].Wall( ChartWallType.Polar ).FillEffect.SetSolidColor( Color.Yellow );
        using( Bitmap bitmap = Render( control ) )
        {
          Rectangle box = Boxes( bitmap, Red )[ 0 ];
          Rectangle wall = Boxes( bitmap, c => c.R > 200 && c.G > 200 && c.B < 60 )[ 0 ];
          // Radii 20 at 0 and 180 degrees span the wall's width, while radii 10 at 90 and 270 span
          // half its height.
          Near( wall.Width, box.Width, 3 );
          Near( wall.Height, 2 * box.Height, 3 );
        }
      }
    }

    [Fact]
    public void BarsAndPiesInSeriesFillModeDrawInTheirOwnFillAndBorder()
    {
      using( ChartControl control = NewChart() )
      {
        BarSeries bars = Add<BarSeries>( control, SeriesType.Bar, Color.Blue, 10, 20 );
        // With series fill and line modes, the series-wide BarFillEffect and BarBorder replace the
        // blue per-value fill, so no blue may appear.
        bars.Appearance.FillMode = AppearanceFillMode.Series;
        bars.Appearance.LineMode = AppearanceLineMode.Series;
        bars.BarFillEffect.SetSolidColor( Color.Red );
        bars.BarBorder = new LineProperties( 3, Color.Lime );
        using( Bitmap bitmap = Render( control ) )
        {
          Assert.Equal( 2, Boxes( bitmap, Red ).Count );
          Assert.Equal( 0, Count( bitmap, new Rectangle( 0, 0, 400, 300 ), Blue ) );
          // The 3 pixel lime border must show as over 100 green pixels.
          Assert.True( Count( bitmap, new Rectangle( 0, 0, 400, 300 ), c => c.G > 200 && c.R < 60 && c.B < 60 ) > 100 );
        }
      }

      using( ChartControl control = NewChart() )
      {
        PieSeries pie = Add<PieSeries>( control, SeriesType.Pie, Color.Blue, 10, 20 );
        pie.Appearance.FillMode = AppearanceFillMode.Series;
        // With the series fill mode, the red PieFillEffect covers every slice and the blue
        // per-value fill is not used.
        pie.PieFillEffect.SetSolidColor( Color.Red );
        using( Bitmap bitmap = Render( control ) )
        {
          Assert.True( Count( bitmap, new Rectangle( 0, 0, 400, 300 ), Red ) > 5000 );
          Assert.Equal( 0, Count( bitmap, new Rectangle( 0, 0, 400, 300 ), Blue ) );
        }
      }
    }

    [Fact]
    public void AddXYKeepsItsLinePropertiesForThePoint()
    {
      using( ChartControl control = NewChart() )
      {
        LineSeries line = (LineSeries) control.Charts[ 0 ].Series.Add( SeriesType.Line );
        line.DataLabels.Mode = DataLabelsMode.None;
        line.UseXValues = true;
        line.AddXY( 10, 1, "a", new FillEffect( Color.Blue ), new LineProperties( 3, Color.Red ) );
        line.AddXY( 20, 2, "b", new FillEffect( Color.Blue ), new LineProperties( 3, Color.Red ) );
        // Each AddXY with its own fill and line adds one entry to Values, LineProperties and
        // FillEffects, so all three counts are 2.
        Assert.Equal( 2, line.Values.Count );
        Assert.Equal( 2, line.Appearance.LineProperties.Count );
        Assert.Equal( 2, line.Appearance.FillEffects.Count );
        using( Bitmap bitmap = Render( control ) )
          Assert.True( Count( bitmap, new Rectangle( 0, 0, 400, 300 ), Red ) > 200 );
      }
    }

    [Fact]
    public void SurfacesAreSkippedUnderGdi()
    {
      using( ChartControl control = NewChart() )
      {
        GridSurfaceSeries surface = (GridSurfaceSeries) control.Charts[ 0 ].Series.Add( SeriesType.GridSurface );
        surface.Data.SetGridSize( 2, 2 );
        surface.Data.SetValue( 1, 1, 10.0 );
        // A 2 by 2 grid with one raised value is drawn through the default device here, and the
        // picture must contain no red.
        using( Bitmap bitmap = Render( control ) )
          Assert.Equal( 0, Count( bitmap, new Rectangle( 0, 0, 400, 300 ), Red ) );
      }
    }
  }
}
