using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xunit;

// Windows Forms under Mono is not safe across threads: the test classes run one after another.
[assembly: CollectionBehavior( DisableTestParallelization = true )]
[assembly: Chart.Tests.FinalizeBetweenTests]

namespace Chart.Tests
{
  // libgdiplus is not safe against fonts freed on the finalizer thread while texts are drawn, and
  // Mono's tooltips, grids and property grids leave fonts to it: what the tests before left is
  // finalized before each test, while no text is drawn.
  [AttributeUsage( AttributeTargets.Assembly )]
  public class FinalizeBetweenTestsAttribute : Xunit.Sdk.BeforeAfterTestAttribute
  {
    public override void Before( MethodInfo methodUnderTest )
    {
      GC.Collect();
      GC.WaitForPendingFinalizers();
    }
  }

  public class ResourceTests
  {
    [Fact]
    public void EveryFormAndControlFindsItsResources()
    {
      // The toolbar shows a message box for a missing image, so its strip is checked before it is built.
      ResourceManager toolbarImages = new ResourceManager( "Xceed.Chart.ImagesToolbar", typeof( ChartToolbarControl ).Assembly );
      foreach( string name in Enum.GetNames( typeof( ChartToolbarButtons ) ) )
        if( name != "Separator" )
          Assert.Equal( 16, ( (Icon)toolbarImages.GetObject( "S" + name ) ).Width );

      using( ChartControl chart = new ChartControl( false ) )
      {
        // A missing .resources throws here; a missing name leaves an empty image list or the default icon.
        Control[] controls = { new ChartToolbarControl(), new ChartGridControl(), new AddAxisForm(), new AddInteractivityOperationForm(),
          new AddSeriesForm(), new ChartControlEditor(), new DataBindingWizardForm(), new DataSeriesSubsetUserControl(),
          new ExcelDataWizard(), new ImageExportDialog( new ImageExport( chart.m_BaseControl ), chart.m_BaseControl ), new SelectDataAdapterForm(),
          new SeriesBaseUserControl() };
        foreach( Control control in controls )
        {
          foreach( FieldInfo field in control.GetType().GetFields( BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
            if( field.FieldType == typeof( ImageList ) )
            {
              ImageList list = (ImageList)field.GetValue( control );
              Assert.True( list.Images.Count > 0, control.GetType().Name + "." + field.Name );
              foreach( Image image in list.Images )
                Assert.Equal( 0, ( (Bitmap)image ).GetPixel( 8, 8 ).A ); // blank placeholders
            }
          if( control is Form )
            using( Bitmap icon = ( (Form)control ).Icon.ToBitmap() )
              Assert.Equal( 0, icon.GetPixel( 8, 8 ).A ); // the blank placeholder, not the default icon
          control.Dispose();
        }
      }
    }
  }
}
