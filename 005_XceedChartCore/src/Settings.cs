/*
 * Stores the chart's rendering options and, once attached to a control, copies each change onto
 * that control's scene. Most option setters write the field and then forward the value to the
 * scene if a control is linked. Changes to RenderDevice, RenderSurface and TransparentBackground
 * go through ChangeRenderSurface instead, which reinitializes the device and then copies all
 * scene-backed options again through SyncDeviceWithSettings. The options are serialized under
 * short string keys, while the control and parent links are not serialized. UpdateBackpointers
 * must run before anything that reaches the scene: SyncDeviceWithSettings, Clear and the two
 * factor setters use the control without a null check.
 */
using System;
using System.ComponentModel;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;
using System.Data;
using System.Runtime.Serialization;
using System.Drawing.Design;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Holds all rendering related settings for the chart control
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
  [Editor( typeof( ObjectEditor ), typeof( UITypeEditor ) )]
  public class Settings : ISerializable, ICloneable, IRebindable
  {
    protected bool m_bCacheSelectionRendering;
    protected bool m_bDoublePassBlending;
    protected bool m_bEnableAntialiasing;
    protected bool m_bEnableJittering;
    protected bool m_bRenderLargeBitmapsOnPortions;
    protected bool m_bTransparentBackground;
    /// <summary>
    /// Link to the owning control, resolved from the parent in UpdateBackpointers; it stays null
    /// after construction or deserialization until then, which is why most setters test it before
    /// touching the scene.
    /// </summary>
    [NonSerialized]
    protected ChartControlBase m_Control;
    protected float m_fJitteringDeviation;
    protected float m_fScale2DObjects;
    /// <summary>
    /// Held in 1..16 only when written through JitteringSteps; the deserialization constructor and
    /// SetDefaultValues assign it directly.
    /// </summary>
    protected int m_nJitteringSteps;
    protected RenderDevice m_nRenderDevice;
    protected TargetRenderSurface m_nRenderSurface;
    /// <summary>
    /// Parent set by SetParent or UpdateBackpointers and cleared by ClearBackpointers; it is not
    /// serialized, so it has to be reattached after deserialization.
    /// </summary>
    [NonSerialized]
    protected IRebindableParent m_Parent;

    /// <summary>
    /// Constructor
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public Settings()
    {
      // Device and surface are set here rather than in SetDefaultValues, so Clear leaves the
      // current device and surface as they are.
      m_nRenderDevice = RenderDevice.Default;
      m_nRenderSurface = TargetRenderSurface.Default;
      SetDefaultValues( );
    }

    /// <summary>
    /// Constructor for deserialization
    /// </summary>
    public Settings( SerializationInfo info, StreamingContext context )
    {
      // Keys must match those written in GetObjectData; reading a key that was never written
      // throws, so a new field needs both sides changed together.
      m_nRenderSurface = (TargetRenderSurface)info.GetValue( "rsf", typeof( TargetRenderSurface ) );
      m_nRenderDevice = (RenderDevice)info.GetValue( "rdv", typeof( RenderDevice ) );
      m_bDoublePassBlending = info.GetBoolean( "dpb" );
      m_fScale2DObjects = info.GetSingle( "s2o" );
      m_bEnableJittering = info.GetBoolean( "ejt" );
      m_nJitteringSteps = info.GetInt32( "jts" );
      m_fJitteringDeviation = info.GetSingle( "jtd" );
      m_bEnableAntialiasing = info.GetBoolean( "eaa" );
      m_bCacheSelectionRendering = info.GetBoolean( "csr" );
      m_bRenderLargeBitmapsOnPortions = info.GetBoolean( "lbp" );
      m_bTransparentBackground = info.GetBoolean( "tbg" );
    }

    /// <summary>
    /// Available at request
    /// </summary>
    internal void ChangeRenderSurface( bool bChangeDevice )
    {
      // With no attached control, the new device or surface stays in the field only and nothing is
      // reinitialized.
      if( m_Control != null )
      {
        if( bChangeDevice )
        {
          //The render device being changed means that we need to recreate the device, and the scene with it
          m_Control.RecreateDevice();
          // After the device and scene are rebuilt, backpointers are rebound starting from the
          // control so the new objects reference it.
          m_Control.UpdateBackpointers( m_Control );
        }

        // The device is initialized against the outer control only when that is a Windows Forms
        // Control; for any other host this step is skipped.
        if( m_Control.m_OuterControl is System.Windows.Forms.Control )
        {
          m_Control.InitDevice( (System.Windows.Forms.Control)m_Control.m_OuterControl );
        }

        // Copies the stored options onto the control's current scene, which may be the one just
        // recreated, and then redraws. The call goes through the control's Settings instance, not
        // necessarily this object.
        m_Control.Settings.SyncDeviceWithSettings( );
        m_Control.Refresh( );
      }
    }

    /// <summary>
    /// Resets the options to their defaults and pushes them to the scene. It needs an attached
    /// control, because SyncDeviceWithSettings dereferences m_Control.
    /// </summary>
    internal void Clear( )
    {
      SetDefaultValues( );
      SyncDeviceWithSettings( );
    }

    /// <summary>
    /// Available at request
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void ClearBackpointers( )
    {
      // Only the parent link is cleared here; m_Control keeps its value until the next
      // UpdateBackpointers.
      m_Parent = null;

      ReflectorReplicator hArchie = new ReflectorReplicator();
      hArchie.ClearBackpointers( this );
    }

    /// <summary>
    /// Clones the object
    /// </summary>
    public object Clone()
    {
      // The copy is produced by ReflectorReplicator.Replicate and cast to Settings before it is
      // returned as object, so the cast fails if the replicator returns another type.
      ReflectorReplicator hArchie = new ReflectorReplicator();
      return( (Settings)( hArchie.Replicate( this ) ) );
    }

    /// <summary>
    /// Available at request
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void CreateNonSerializedObjects( )
    {
      ReflectorReplicator hArchie = new ReflectorReplicator();
      hArchie.CreateNonSerializedObjects( this );
    }

    /// <summary>
    /// Method required by ISerializable interface
    /// </summary>
    public void GetObjectData( SerializationInfo info, StreamingContext context )
    {
      // Each key here has to match the key read in the deserialization constructor; the control
      // and parent links are not written.
      info.AddValue( "rsf", m_nRenderSurface );
      info.AddValue( "rdv", m_nRenderDevice );
      info.AddValue( "dpb", m_bDoublePassBlending );
      info.AddValue( "s2o", m_fScale2DObjects );
      info.AddValue( "ejt", m_bEnableJittering );
      info.AddValue( "jts", m_nJitteringSteps );
      info.AddValue( "jtd", m_fJitteringDeviation );
      info.AddValue( "eaa", m_bEnableAntialiasing );
      info.AddValue( "csr", m_bCacheSelectionRendering );
      info.AddValue( "lbp", m_bRenderLargeBitmapsOnPortions );
      info.AddValue( "tbg", m_bTransparentBackground );
    }

    /// <summary>
    /// Available at request
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual IRebindableParent GetParent( )
    {
      return m_Parent;
    }

    /// <summary>
    /// TransparentBackground, RenderDevice and RenderSurface are not reset here. For example, 2
    /// jittering steps with a deviation of 1.0 falls inside the 1..16 range that the setter
    /// enforces.
    /// </summary>
    internal void SetDefaultValues( )
    {
      m_bDoublePassBlending = false;
      m_fScale2DObjects = 1.0f;
      m_bEnableJittering = false;
      m_nJitteringSteps = 2;
      m_fJitteringDeviation = 1.0f;
      m_bEnableAntialiasing = true;
      m_bCacheSelectionRendering = true;
      m_bRenderLargeBitmapsOnPortions = true;
    }

    /// <summary>
    /// Available at request
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void SetParent( IRebindableParent parent )
    {
      m_Parent = parent;
    }

    /// <summary>
    /// Copies the eight scene-backed options field by field. DoublePassBlending and RenderDevice
    /// are not among them, and m_Control must be non-null.
    /// </summary>
    internal void SyncDeviceWithSettings()
    {
      var hChartScene = m_Control.m_ChartControlScene;

      hChartScene.Scale2DObjects = m_fScale2DObjects;
      hChartScene.EnableJittering = m_bEnableJittering;
      hChartScene.JitteringDeviation = m_fJitteringDeviation;
      hChartScene.JitteringSteps = m_nJitteringSteps;
      hChartScene.EnableAntialiasing = m_bEnableAntialiasing;
      hChartScene.CacheSelectionRendering = m_bCacheSelectionRendering;
      hChartScene.RenderLargeBitmapsOnPortions = m_bRenderLargeBitmapsOnPortions;
      hChartScene.TransparentBackground = m_bTransparentBackground;
    }

    /// <summary>
    /// Available at request
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void UpdateBackpointers( IRebindableParent parent )
    {
      m_Parent = parent;
      // The control is obtained from the parent through ConvertTo, so any rebinding parent has to
      // be able to produce a ChartControlBase.
      m_Control = (ChartControlBase)m_Parent.ConvertTo( typeof( ChartControlBase ) );

      ReflectorReplicator hArchie = new ReflectorReplicator();
      hArchie.UpdateBackpointers( this, parent );
    }

    /// <summary>
    /// Indicates whether the control caches the internal image map
    /// </summary>
    [DefaultValue( true )]
    [Category( "General" )]
    [Description( "Whether or not to cache the internal image map created by the control." )]
    public bool CacheSelectionRendering
    {
      get
      {
        return m_bCacheSelectionRendering;
      }
      set
      {
        m_bCacheSelectionRendering = value;
        // Same pattern as the other simple options: keep the value for serialization, and apply it
        // at once only when a scene is reachable.
        if( m_Control != null )
        {
          m_Control.m_ChartControlScene.CacheSelectionRendering = value;
        }
      }
    }

    /// <summary>
    /// Write-only, and it goes straight into the scene field without being stored or serialized
    /// here, so the value has to be set again after the scene is recreated. It requires an attached
    /// control.
    /// </summary>
    public int DestinationFactor
    {
      set 
      {
        m_Control.m_ChartControlScene.m_nDestinationFactor = value;
      }
    }

    /// <summary>
    /// Whether or not to render antialiased lines in transparent polygons in a single pass
    /// </summary>
    [DefaultValue( false )]
    [Category( "General" )]
    [Description( "Whether or not to render antialiased lines in transparent polygons in a single pass." )]
    public bool DoublePassBlending
    {
      get
      {
        return m_bDoublePassBlending;
      }
      set
      {
        // Only stored and serialized; this setter does not forward the value to the scene.
        m_bDoublePassBlending = value;
      }
    }

    /// <summary>
    /// Enables antialising for the scene.
    /// </summary>
    [DefaultValue( true )]
    [Category( "General" )]
    [Description( "Enables the antialising feature of the control." )]
    public bool EnableAntialiasing
    {
      get
      {
        return m_bEnableAntialiasing;
      }
      set
      {
        m_bEnableAntialiasing = value;
        if( m_Control != null )
        {
          m_Control.m_ChartControlScene.EnableAntialiasing = value;
        }
      }
    }

    /// <summary>
    /// Enables jittering for the scene.
    /// </summary>
    [DefaultValue( false )]
    [Category( "General" )]
    [Description( "Enable the jittering (full scene antialiasing) feature of the control." )]
    public bool EnableJittering
    {
      get
      {
        return m_bEnableJittering;
      }
      set
      {
        m_bEnableJittering = value;
        if( m_Control != null )
        {
          m_Control.m_ChartControlScene.EnableJittering = value;
        }
      }
    }

    /// <summary>
    /// The maximum deviation of the jittering samples from the original image in pixels
    /// </summary>
    [DefaultValue( 1.0f )]
    [Category( "General" )]
    [Description( "The maximum deviation of the jittering samples from the original image in pixels. " )]
    public float JitteringDeviation
    {
      get
      {
        return m_fJitteringDeviation;
      }
      set
      {
        m_fJitteringDeviation = value;
        if( m_Control != null )
        {
          m_Control.m_ChartControlScene.JitteringDeviation = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the number of image samples taken to create a jittered image. Bigger values = better quality and slower speed.
    /// </summary>
    [DefaultValue( 2 )]
    [Category( "General" )]
    [Description( "The number of image samples rendered by the control to produce a jittered image." )]
    public int JitteringSteps
    {
      get
      {
        return m_nJitteringSteps;
      }
      set
      {
        m_nJitteringSteps = value;

        //Ensure consistent values
        if( m_nJitteringSteps < 1 )
          m_nJitteringSteps = 1;
        if( m_nJitteringSteps > 16 )
          m_nJitteringSteps = 16;

        // The clamped value is forwarded, not the raw input. For example, 0 becomes 1, 20 becomes
        // 16, and 8 stays 8.
        if( m_Control != null )
        {
          m_Control.m_ChartControlScene.JitteringSteps = m_nJitteringSteps;
        }
      }
    }

    /// <summary>
    /// Specifies the rendering device being used
    /// </summary>
    [DefaultValue( RenderDevice.Default )]
    [Category( "General" )]
    [Description( "Controls the device used for rendering (GDI+ / OpenGL)." )]
    public RenderDevice RenderDevice
    {
      get
      {
        return m_nRenderDevice;
      }
      set
      {

        // Assigning the current value does nothing. A real change rebuilds the device and scene
        // through ChangeRenderSurface(true).
        if( m_nRenderDevice != value )
        {
          m_nRenderDevice = value;
          ChangeRenderSurface( true );
        }
      }
    }

    [DefaultValue( true )]
    [Category( "General" )]
    [Description( "Instructs the control to render large bitmaps on smaller chunks in order to minimize the memory footprint of the control." )]
    public bool RenderLargeBitmapsOnPortions
    {
      get
      {
        return m_bRenderLargeBitmapsOnPortions;
      }
      set
      {
        m_bRenderLargeBitmapsOnPortions = value;
        if( m_Control != null )
        {
          m_Control.m_ChartControlScene.RenderLargeBitmapsOnPortions = value;
        }
      }
    }

    /// <summary>
    /// Focus rendering on a bitmap or on a double buffered window
    /// </summary>
    [Category( "General" )]
    [DefaultValue( TargetRenderSurface.Default )]
    [Description( "Whether or not to render the chart to a bitmap or use a double buffer window." )]
    public TargetRenderSurface RenderSurface
    {
      get
      {
        return m_nRenderSurface;
      }
      set
      {
        // A change reinitializes the device for the new surface without recreating it, then
        // resynchronizes the scene.
        if( m_nRenderSurface != value )
        {
          m_nRenderSurface = value;
          ChangeRenderSurface( false );
        }
      }
    }

    /// <summary>
    /// Sets an additional scale to the 2D objects of the chart
    /// </summary>
    [Category( "General" )]
    [DefaultValue( 1.0f )]
    [Description( "An additional scale to the 2D objects of the chart." )]
    public float Scale2DObjects
    {
      get
      {
        return m_fScale2DObjects;
      }
      set
      {
        m_fScale2DObjects = value;
        // No range check is made; the scale is stored and forwarded exactly as given.
        if( m_Control != null )
        {
          m_Control.m_ChartControlScene.Scale2DObjects = value;
        }
      }
    }

    /// <summary>
    /// Like DestinationFactor, this writes only to the scene field and requires an attached
    /// control.
    /// </summary>
    public int SourceFactor
    {
      set 
      {
        m_Control.m_ChartControlScene.m_nSourceFactor = value; 
      }
    }

    /// <summary>
    ///  Indicates whether the control background should be transparent
    /// </summary>
    [Category( "General" )]
    [Description( "Controls the opacity of the background." )]
    public bool TransparentBackground
    {
      get
      {
        return m_bTransparentBackground;
      }
      set
      {
        // The scene's transparency flag is not set directly. It reaches the scene through the
        // reinitialization and resync in ChangeRenderSurface(false), and only when the value
        // actually changes.
        if( m_bTransparentBackground != value )
        {
          m_bTransparentBackground = value;
          ChangeRenderSurface( false );
        }
      }
    }
  }
}
