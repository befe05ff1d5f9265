/*
 * Tests saving and loading a chart control's state. NewFilledControl puts content into every part
 * of the state, a save method writes it, and a new control loads it. AssertLoaded then checks both
 * the content and that the loaded objects point back to the loading control, chart and series.
 * Because the streams are BinaryFormatter output, the tests also read them part by part, to check
 * the order and to build a shortened stream. Pixels compares renders before and after a round
 * trip, and the last test checks that cloning a chart or an axis gives deep copies linked to the
 * right owners.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using Xunit;

namespace Chart.Tests
{
  public class StateTests
  {
    /// <summary>A control holding a bar series, a header, a background colour, settings and a tool.</summary>
    private static ChartControl NewFilledControl()
    {
      ChartControl control = new ChartControl( false );
      BarSeries bar = (BarSeries)control.Charts[0].Series.Add( SeriesType.Bar );
      bar.Add( 10, "a" );
      bar.Add( 20, "b" );
      // The ShortDate format lets the value formatting be checked after load.
      bar.Values.ValueFormatting.Format = ValueFormat.ShortDate;
      control.Labels.AddHeader( "Sales" );
      control.Background.FillEffect.SetSolidColor( Color.Navy );
      control.Settings.JitteringSteps = 7;
      control.Settings.TransparentBackground = true;
      // The tooltip operation gives the seventh part some content.
      control.InteractivityOperations.Add( new TooltipInteractivityOperation() );
      return control;
    }

    /// <summary>Checks the content of NewFilledControl and that it is bound to the loading control.</summary>
    private static void AssertLoaded( ChartControl control )
    {
      Xceed.Chart.Core.Chart chart = control.Charts[0];
      BarSeries bar = (BarSeries)chart.Series[0];
      // The integer inputs are stored as doubles.
      Assert.Equal( new object[] { 10.0, 20.0 }, bar.Values.ToArray() );
      Assert.Equal( new object[] { "a", "b" }, bar.Labels.ToArray() );
      // The header's text is read from its internal field.
      Assert.Equal( "Sales", ( (ChartLabel)control.Labels[0] ).m_sText );
      Assert.Equal( Color.Navy.ToArgb(), control.Background.FillEffect.Color.ToArgb() );
      Assert.Equal( 7, control.Settings.JitteringSteps );
      Assert.True( control.Settings.TransparentBackground );
      Assert.IsType<TooltipInteractivityOperation>( control.InteractivityOperations[0] );

      // These back-references must point into the loading control, not be left unset or still tied
      // to the saving one.
      Assert.Same( control.m_BaseControl, chart.m_ChartControl );
      Assert.Same( chart, bar.m_Chart );
      Assert.Same( chart.Series, bar.m_SeriesCollection );
      Assert.Same( bar, bar.Values.GetParent() );
      // The formatting culture is usable again once loaded.
      Assert.Equal( DateTime.FromOADate( 10 ).ToString( "d" ), bar.Values.ValueFormatting.FormatValue( 10 ) );
    }

    [Fact]
    public void SaveToFileWritesTheSevenPartsInOrderAndLoadFromFileRestoresThem()
    {
      string sPath = Path.GetTempFileName();
      using( ChartControl control = NewFilledControl() )
        control.State.SaveToFile( sPath );

      using( FileStream stream = File.OpenRead( sPath ) )
      {
        BinaryFormatter formatter = new BinaryFormatter();
        // Charts, legends, labels, watermarks, background, settings and interactivity operations
        // are written in this order, one object each.
        Type[] arrTypes = { typeof( ChartCollection ), typeof( LegendCollection ), typeof( ChartLabelCollection ),
          typeof( WatermarkCollection ), typeof( Background ), typeof( Settings ), typeof( InteractivityOperationsCollection ) };
        foreach( Type type in arrTypes )
          Assert.IsType( type, formatter.Deserialize( stream ) );
        // Nothing may follow the seven objects.
        Assert.Equal( stream.Length, stream.Position );
      }

      using( ChartControl control = new ChartControl( false ) )
      {
        control.State.LoadFromFile( sPath );
        AssertLoaded( control );
      }
      File.Delete( sPath );
    }

    [Fact]
    public void LoadFromStreamRestoresAStateAndClearsToolsMissingFromIt()
    {
      MemoryStream stream = new MemoryStream();
      using( ChartControl control = NewFilledControl() )
        control.State.SaveToStream( stream );

      stream.Position = 0;
      using( ChartControl control = new ChartControl( false ) )
      {
        control.State.LoadFromStream( stream );
        AssertLoaded( control );
      }

      // A stream written before the interactivity operations were saved: it ends after the settings.
      stream.Position = 0;
      BinaryFormatter formatter = new BinaryFormatter();
      // Reading six objects stops the position right after the settings.
      for( int i = 0; i < 6; i++ )
        formatter.Deserialize( stream );
      // The first Position bytes form a stream that lacks the seventh part.
      MemoryStream oldStream = new MemoryStream( stream.ToArray(), 0, (int)stream.Position );

      using( ChartControl control = new ChartControl( false ) )
      {
        // An operation present before the load must be cleared when the stream has no operations
        // part.
        control.InteractivityOperations.Add( new ZoomDragOperation() );
        control.State.LoadFromStream( oldStream );
        // The other parts still load, including both values.
        Assert.Equal( 2, ( (Series)control.Charts[0].Series[0] ).Values.Count );
        Assert.Empty( control.InteractivityOperations );
      }

      // A stream holding a type that no state holds is refused before that object is made.
      MemoryStream otherStream = new MemoryStream();
      formatter.Serialize( otherStream, new System.Collections.Hashtable() );
      otherStream.Position = 0;
      using( ChartControl control = new ChartControl( false ) )
        Assert.Throws<SerializationException>( () => control.State.LoadFromStream( otherStream ) );
    }

    [Fact]
    public void ANewControlsSceneFollowsItsSettingsSoALoadedChartLooksTheSame()
    {
      MemoryStream stream = new MemoryStream();
      int[] arrBefore;
      using( ChartControl control = NewFilledControl() )
      {
        GraphicsDeviceBase scene = control.m_BaseControl.m_ChartControlScene;
        // A new control's scene starts with the antialiasing and portion-rendering flags from its
        // settings.
        Assert.Equal( control.Settings.EnableAntialiasing, scene.EnableAntialiasing );
        Assert.Equal( control.Settings.RenderLargeBitmapsOnPortions, scene.RenderLargeBitmapsOnPortions );
        arrBefore = Pixels( control );
        control.State.SaveToStream( stream );
      }

      stream.Position = 0;
      using( ChartControl control = new ChartControl( false ) )
      {
        control.State.LoadFromStream( stream );
        // Identical pixels show the loaded settings reach the new control's scene.
        Assert.Equal( arrBefore, Pixels( control ) );
      }
    }

    private static int[] Pixels( ChartControl control )
    {
      using( Bitmap bitmap = TestUtil.Render( control ) )
      {
        int[] arrPixels = new int[bitmap.Width * bitmap.Height];
        for( int i = 0; i < arrPixels.Length; i++ )
          arrPixels[i] = bitmap.GetPixel( i % bitmap.Width, i / bitmap.Width ).ToArgb();
        return arrPixels;
      }
    }

    [Fact]
    public void SaveStateToXmlGivesABinHexStateElementThatLoadsBack()
    {
      string sXml;
      using( ChartControl control = NewFilledControl() )
        sXml = control.State.SaveStateToXml();

      Assert.StartsWith( "<State>", sXml );
      Assert.EndsWith( "</State>", sXml );
      // Only uppercase hexadecimal digits may sit between the tags, with no whitespace or other
      // elements.
      Assert.Matches( "^<State>[0-9A-F]+</State>$", sXml );

      using( ChartControl control = new ChartControl( false ) )
      {
        control.State.LoadStateFromXml( sXml );
        AssertLoaded( control );
      }
    }

    [Fact]
    public void ClonesOfChartsAndAxesAreDeepAndBoundToTheOriginalsOwner()
    {
      using( ChartControl control = NewFilledControl() )
      {
        Xceed.Chart.Core.Chart chart = control.Charts[0];
        Xceed.Chart.Core.Chart clone = (Xceed.Chart.Core.Chart)chart.Clone();
        BarSeries bar = (BarSeries)clone.Series[0];

        // Changing the clone's value leaves the original's 10, so the series data was copied.
        bar.Values[0] = 99;
        Assert.Equal( 10.0, ( (BarSeries)chart.Series[0] ).Values[0] );
        // The cloned series is linked to the clone, while the clone still belongs to the original
        // control and its chart collection.
        Assert.Same( clone, bar.m_Chart );
        Assert.Same( clone.Series, bar.m_SeriesCollection );
        Assert.Same( bar, bar.Values.GetParent() );
        Assert.Same( control.m_BaseControl, clone.m_ChartControl );
        Assert.Same( control.Charts, clone.m_ChartCollection );

        Axis axis = chart.Axis( StandardAxis.PrimaryY );
        Axis axisClone = (Axis)axis.Clone();
        // The axis clone gets its own scale, which its NumericScale returns, but keeps the
        // original chart as its owner.
        Assert.NotSame( axis.m_Scale, axisClone.m_Scale );
        Assert.Same( axisClone.NumericScale, axisClone.m_Scale );
        Assert.Same( chart, axisClone.m_Chart );
      }
    }
  }
}
