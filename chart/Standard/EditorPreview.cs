using System;
using System.Windows.Forms;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Preview area of an appearance editor, drawn through its own device (GDI+ until the editor
  /// hands it another).
  /// </summary>
  public class EditorPreview : Panel
  {
    #region Fields

    internal GraphicsDeviceBase m_Device = new PreviewSceneGDI();

    /// <summary>The object of the page: a background, a view or a light model.</summary>
    internal object m_Object;

    #endregion

    #region Methods

    /// <summary>
    /// Kind of device the preview draws through.
    /// </summary>
    public RenderDevice GetDeviceType()
    {
      return ( m_Device is Xceed.Chart.GraphicsGL.GLPreviewScene ) ? RenderDevice.OpenGL : RenderDevice.GDI;
    }

    /// <summary>
    /// Paints the page's object through the device, over the panel: a background draws its fill
    /// and frame; on the OpenGL device a view sets up the camera and a light model its lights
    /// (neither draws anything of its own on GDI+).
    /// </summary>
    protected override void OnPaint( PaintEventArgs e )
    {
      base.OnPaint( e );

      GraphicsDeviceGDI deviceGDI = m_Device as GraphicsDeviceGDI;
      GLDevice deviceGL = m_Device as GLDevice;
      Background background = m_Object as Background;

      m_Device.m_RenderSurface = new RenderSurface( ClientSize );

      if( deviceGDI != null )
      {
        deviceGDI.m_Graphics = e.Graphics;
      }

      try
      {
        if( background != null )
        {
          background.Render( m_Device );
          background.RenderFrameForeground( m_Device );
        }
        else if( deviceGL != null && m_Object is View )
        {
          deviceGL.Camera.Activate( (View)m_Object, true, true );
        }
        else if( deviceGL != null && m_Object is LightModel )
        {
          deviceGL.ActivateLightModel( (LightModel)m_Object );
        }
      }
      finally
      {
        if( deviceGDI != null )
        {
          deviceGDI.m_Graphics = null;
        }
      }
    }

    #endregion
  }
}
