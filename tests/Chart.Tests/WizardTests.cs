/*
 * Drives the chart wizard through its five pages as a user would. RunWizard shows the wizard
 * modally and runs a test's steps from its Shown event, inside the dialog's message loop. A
 * failing step is captured, the dialog is aborted, and the error is rethrown once ShowDialog
 * returns. Controls on the pages are reached by field name through Find. The tests check that
 * Finish applies each page's choice, that Finish keeps what the pages cannot show, that the legend
 * page shows or hides the legend, and that Cancel discards every edit.
 */
using System;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using Xunit;
using static Chart.Tests.TestUtil;

namespace Chart.Tests
{
  public class WizardTests
  {
    // Shows the wizard modally and runs the steps once it is on screen, like a user would.
    private static DialogResult RunWizard( ChartControl control, Action<ChartWizard> steps )
    {
      ChartWizard wizard = control.Wizard;
      Exception error = null;
      // Shown fires once the form is on screen, so the steps act on a visible, fully built wizard.
      wizard.Shown += delegate
      {
        try { steps( wizard ); }
        catch( Exception e ) { error = e; wizard.DialogResult = DialogResult.Abort; }
      };
      DialogResult result = wizard.ShowDialog();
      if( error != null )
        throw new Exception( "wizard step failed", error );
      return result;
    }

    [Fact]
    public void FinishAppliesTheChoiceOfEachPage()
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        control.Charts[0].Series.Add( SeriesType.Bar );
        // The OpenGL device keeps the lights page enabled, so step 5 can be reached and applied.
        control.Settings.RenderDevice = RenderDevice.OpenGL;

        DialogResult result = RunWizard( control, wizard =>
        {
          Assert.Contains( "Axes (step 1 of 5)", wizard.Text );
          Assert.False( wizard.m_BackButton.Enabled );
          Find<TextBox>( wizard, "m_AxisTitle" ).Text = "Sales";
          // As the assertions after Finish show, format entry 0 becomes Currency and layout entry
          // 1 becomes 90° text.
          Find<ComboBox>( wizard, "m_FormatCombo" ).SelectedIndex = 0;
          Find<ComboBox>( wizard, "m_LabelLayoutCombo" ).SelectedIndex = 1;
          wizard.m_NextButton.PerformClick();

          Find<ListBox>( wizard, "m_BordersList" ).SelectedIndex = 3;
          wizard.m_NextButton.PerformClick();

          // The label text box edits the label selected in m_TitleCombo. The header is typed and
          // given backplane entry 2 (Ellipse) before switching to the second label, the footer.
          Find<TextBox>( wizard, "m_LabelText" ).Text = "Header";
          Find<ComboBox>( wizard, "m_BackplaneCombo" ).SelectedIndex = 2;
          Find<ComboBox>( wizard, "m_TitleCombo" ).SelectedIndex = 1;
          Find<TextBox>( wizard, "m_LabelText" ).Text = "Footer";
          wizard.m_NextButton.PerformClick();

          // Position entry 1 puts the legend at the bottom, and data mode entry 1 gives each
          // series a SeriesData legend.
          Find<ComboBox>( wizard, "m_PositionCombo" ).SelectedIndex = 1;
          Find<TextBox>( wizard, "m_HeaderEdit" ).Text = "Legend";
          Find<ComboBox>( wizard, "m_DataModeCombo" ).SelectedIndex = 1;
          wizard.m_NextButton.PerformClick();

          Assert.Contains( "Lights (step 5 of 5)", wizard.Text );
          // The first light of a new chart sits at the top left.
          Assert.Equal( "Soft Top Left", Find<ListBox>( wizard, "m_LightsList" ).Text );
          // Next is disabled on the last page; Back then Next shows that moving between pages
          // keeps working.
          Assert.False( wizard.m_NextButton.Enabled );
          wizard.m_BackButton.PerformClick();
          Assert.Contains( "Legend (step 4 of 5)", wizard.Text );
          wizard.m_NextButton.PerformClick();
          // Lights entry 8 results in two light sources after Finish.
          Find<ListBox>( wizard, "m_LightsList" ).SelectedIndex = 8;
          wizard.m_FinishButton.PerformClick();
        } );

        Assert.Equal( DialogResult.OK, result );
        Xceed.Chart.Core.Chart chart = control.Charts[0];
        Axis axis = chart.Axis( StandardAxis.PrimaryY );
        Assert.Equal( "Sales", axis.Title );
        Assert.Equal( ValueFormat.Currency, axis.ValueFormatting.Format );
        Assert.Equal( 90f, axis.Text.Orientation );

        Assert.Equal( FrameType.Standard, control.Background.FrameType );
        Assert.Equal( PredefinedStandardFrame.Raised, control.Background.StandardFrame.m_Style );

        Assert.Equal( 2, control.Labels.Count );
        ChartLabel header = (ChartLabel)control.Labels[0], footer = (ChartLabel)control.Labels[1];
        Assert.Equal( "Header", header.m_sText );
        Assert.Equal( BackplaneStyle.Ellipse, header.TextProps.Backplane.Style );
        Assert.Equal( "Footer", footer.m_sText );
        Assert.Equal( VertAlign.Bottom, footer.TextProps.VertAlign );

        Legend legend = control.Legends[0];
        Assert.Equal( VertAlign.Bottom, legend.VertAlign );
        Assert.Equal( "Legend", legend.Header.Text );
        Assert.Equal( SeriesLegendMode.SeriesData, chart.Series[0].Legend.Mode );

        Assert.Equal( 2, chart.LightModel.LightSources.Count );
      }
    }

    [Fact]
    public void FinishAppliesPagesLeftAsShownButNotTheDisabledLightsPage()
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        control.Charts[0].Series.Add( SeriesType.Bar );
        // Each value set here is something a page either cannot show or would change, so the test
        // can tell which ones Finish keeps.
        control.Legends[0].Mode = LegendMode.None;
        control.Background.FrameType = FrameType.None;
        control.Legends[0].Header.Text = "Keys";
        control.Charts[0].Axis( StandardAxis.PrimaryX ).SetPredefinedTextLayout( PredefinedTextLayout.Staggered2 );
        control.Charts[0].Axis( StandardAxis.PrimaryY ).ValueFormatting.Format = ValueFormat.ShortDate;

        // Finish is pressed on the first page, without any edits.
        RunWizard( control, wizard => wizard.m_FinishButton.PerformClick() );

        // What the pages cannot show is kept: the legend header, the staggered labels and the unlisted format.
        Assert.Equal( "Keys", control.Legends[0].Header.Text );
        Assert.True( control.Charts[0].Axis( StandardAxis.PrimaryX ).m_bStaggerTexts );
        Assert.Equal( ValueFormat.ShortDate, control.Charts[0].Axis( StandardAxis.PrimaryY ).ValueFormatting.Format );
        // The legend and border pages apply the choices they display even when untouched, so the
        // hidden legend and the missing frame are replaced.
        Assert.Equal( LegendMode.Normal, control.Legends[0].Mode );
        Assert.Equal( FrameType.Standard, control.Background.FrameType );
        Assert.Equal( PredefinedStandardFrame.SingleFixed, control.Background.StandardFrame.m_Style );
        // Without OpenGL the lights page is disabled: its guessed scheme must not replace the lights.
        Assert.True( control.Charts[0].LightModel.LightSources[0].Position.x < 0 );
      }
    }

    [Fact]
    public void TheLegendPageShowsOrHidesTheLegend()
    {
      // Each case uses a new control, so the hidden and shown runs do not affect each other.
      foreach( bool bShow in new bool[] { false, true } )
        using( ChartControl control = new ChartControl( false ) )
        {
          AddBars( control, System.Drawing.Color.Red, 10 );
          AddBars( control, System.Drawing.Color.Blue, 20 );
          // A yellow legend backplane lets the legend's presence be measured by counting yellow
          // pixels (R > 200, G > 200, B < 60); more than 100 counts as shown.
          control.Legends[0].Backplane.FillEffect.SetSolidColor( System.Drawing.Color.Yellow );

          RunWizard( control, wizard =>
          {
            // Three Next clicks reach the legend page, step 4.
            wizard.m_NextButton.PerformClick();
            wizard.m_NextButton.PerformClick();
            wizard.m_NextButton.PerformClick();
            Find<CheckBox>( wizard, "m_ShowLegendCheck" ).Checked = bShow;
            wizard.m_FinishButton.PerformClick();
          } );
          using( System.Drawing.Bitmap bitmap = Render( control ) )
            Assert.Equal( bShow, Count( bitmap, c => c.R > 200 && c.G > 200 && c.B < 60 ) > 100 );
          // A shown legend lists one entry for each of the two series; a hidden one lists none.
          Assert.Equal( bShow ? 2 : 0, control.Legends[0].Data.Items.Count );
        }
    }

    [Fact]
    public void CancelLeavesTheChartAsItWas()
    {
      using( ChartControl control = new ChartControl( false ) )
      {
        control.Charts[0].Series.Add( SeriesType.Bar );
        control.Charts[0].Axis( StandardAxis.PrimaryY ).Title = "Before";
        control.Labels.AddHeader( "Title" );
        control.Background.FrameType = FrameType.None;
        control.Legends[0].Header.Text = "Keys";

        // One field is changed on each of the first four pages before cancelling.
        DialogResult result = RunWizard( control, wizard =>
        {
          Find<TextBox>( wizard, "m_AxisTitle" ).Text = "After";
          wizard.m_NextButton.PerformClick();
          Find<ListBox>( wizard, "m_BordersList" ).SelectedIndex = 3;
          wizard.m_NextButton.PerformClick();
          Find<TextBox>( wizard, "m_LabelText" ).Text = "Other";
          wizard.m_NextButton.PerformClick();
          Find<TextBox>( wizard, "m_HeaderEdit" ).Text = "Changed";
          wizard.m_CancelButton.PerformClick();
        } );

        // After Cancel, every checked value matches what was set before the wizard opened.
        Assert.Equal( DialogResult.Cancel, result );
        Assert.Equal( "Before", control.Charts[0].Axis( StandardAxis.PrimaryY ).Title );
        Assert.Equal( 1, control.Labels.Count );
        Assert.Equal( "Title", ((ChartLabel)control.Labels[0]).m_sText );
        Assert.Equal( FrameType.None, control.Background.FrameType );
        Assert.Equal( "Keys", control.Legends[0].Header.Text );
      }
    }
  }
}
