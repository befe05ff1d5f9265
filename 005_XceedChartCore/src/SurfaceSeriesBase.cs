/*
 * Draws a surface series as palette-coloured triangles and frame lines through the OpenGL scene,
 * and refuses to render on the GDI device. Each render pass starts with InitRenderCache, which
 * picks the automatic or custom palette as the active one and copies it and the fill alpha into
 * the shared ZoneTriangle. The colour pass then rebuilds the automatic palette, either from the
 * vertical axis major ticks or from the data range, and draws opaque fills at once. Translucent
 * fills wait for the alpha pass. Subclasses supply the geometry through abstract template methods,
 * and these call back into the zone helpers here to split triangles and lines along the palette
 * isolines.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Base class for all surface series.
  /// </summary>
  [ Serializable, ClassInterface( ClassInterfaceType.AutoDual ) ]
  public abstract class SurfaceSeriesBase : SeriesBase, IDataUserControl
  {
		#region Static Fields (1) 

    /// <summary>
    /// A fixed cycle of eight colours for the automatic palette, picked as index i % 8, so a ninth
    /// entry reuses Red and a tenth reuses Orange.
    /// </summary>
    [ NonSerialized ]
    internal static Color [] m_arrPalColors = new Color []
        {
				Color.Red,
				Color.Orange,
				Color.Yellow,
				Color.LightGreen,
				Color.LimeGreen,
				Color.CornflowerBlue,
				Color.MediumSlateBlue,
				Color.Purple
        };

		#endregion Static Fields 

		#region Fields (22) 

    #region Protected Fields (14) 

    /// <summary>
    /// Chooses which palette InitRenderCache makes active: m_AutoPalette when true, m_CustomPalette
    /// when false.
    /// </summary>
    protected bool m_bAutomaticPalette = true;
    protected bool m_bDrawFlat;
    protected bool m_bPaletteFrame;
    protected bool m_bSmoothPalette;
    protected bool m_bSyncPaletteWithAxisScale = true;
    protected Palette m_CustomPalette;
    /// <summary>
    /// Read only by CalcFlatElevation in CustomValue mode, where it is mapped to an axis
    /// coordinate.
    /// </summary>
    protected double m_dPositionValue;
    protected FillEffect m_FillEffect = new FillEffect();
    protected SurfaceFillStyle m_FillStyle = SurfaceFillStyle.Zone;
    protected LineProperties m_FrameLine = new LineProperties();
    protected SurfaceFrameStyle m_FrameStyle = SurfaceFrameStyle.Contour;
    /// <summary>
    /// Number of zones in the unsynced automatic palette; BuildAutoPalette adds one more entry than
    /// this to bound them.
    /// </summary>
    protected int m_nPaletteSteps = 3;
    protected SurfacePositionMode m_PositionMode;
    protected ValueFormatting m_ValueFormat = new ValueFormatting();

    #endregion Protected Fields 

    #region Internal Fields (8) 

    /// <summary>
    /// Not serialized, so CreateNonSerializedObjects recreates it, and BuildAutoPalette refills it
    /// on every colour pass.
    /// </summary>
    [ NonSerialized ]
    [ ChildField ]
    internal Palette m_AutoPalette;

    /// <summary>
    /// Bounds of the unsynced automatic palette; the constructor sets both to zero, which
    /// BuildAutoPalette handles with its 0.01 increment.
    /// </summary>
    [ NonSerialized ]
    internal double m_dDataMaxY;

    [ NonSerialized ]
    internal double m_dDataMinY;

    /// <summary>
    /// Vertical coordinate of the flattened surface, computed by CalcFlatElevation only when
    /// m_bDrawFlat is set.
    /// </summary>
    [ NonSerialized ]
    internal float m_fFlatElevation;

    /// <summary>
    /// Fill opacity from 0 to 1; only an exact 1.0 takes the opaque colour-pass path in Render.
    /// </summary>
    [ NonSerialized ]
    internal float m_fPaletteAlpha;

    /// <summary>
    /// The active palette; it is null until InitRenderCache runs, so BuildAutoPalette and the zone
    /// helpers must not be called before it.
    /// </summary>
    [ NonSerialized ]
    internal Palette m_Palette;

    /// <summary>
    /// Set in Render before each drawing call: front-right to back-left for opaque fills, the
    /// reverse for lines and translucent fills.
    /// </summary>
    [ NonSerialized ]
    internal RenderOrder m_RenderOrder;

    /// <summary>
    /// Shared helper that splits triangles and segments by isolines; it holds the active palette
    /// and alpha, which InitRenderCache assigns.
    /// </summary>
    [ NonSerialized ]
    [ ChildField ]
    internal ZoneTriangle m_ZoneTriangle;

    #endregion Internal Fields 

		#endregion Fields 

		#region Constructors (1) 

    /// <summary>
    /// Initializes a new instance of the <b>SurfaceSeriesBase</b> class.
    /// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
    public SurfaceSeriesBase( )
    {
      m_Interactivity = new SurfaceSeriesInteractivity( );
      // These zone tokens are filled in by the interval branch of PopulateLegendSeriesCustom.
      m_Legend.m_sFormat = "<zone_begin> - <zone_end>";

      // The default custom palette has two entries, 0 Red and 100 Blue, which gives one zone.
      m_CustomPalette = new Palette( );

      m_CustomPalette.Add( 0.0, Color.Red );
      m_CustomPalette.Add( 100.0, Color.Blue );

      // Stays null until InitRenderCache picks a palette.
      m_Palette = null;
      m_fPaletteAlpha = 1.0f;
      m_RenderOrder = RenderOrder.FrontRight2BackLeft;

      m_dDataMinY = 0.0;
      m_dDataMaxY = 0.0;
    }

		#endregion Constructors 

		#region Methods


    #region Public Methods (2) 


    /// <summary>
    /// Rebuilds the helpers marked NonSerialized, for example after deserialization, and creates
    /// each one only when it is null.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void CreateNonSerializedObjects( )
    {
      base.CreateNonSerializedObjects( );

      if ( m_ZoneTriangle == null )
        m_ZoneTriangle = new ZoneTriangle( );


      if ( m_AutoPalette == null )
        m_AutoPalette = new Palette( );
    }

    /// <summary>
    /// Returns a data-editing control bound to the given grid and to this series.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public UserControl GetUserControl( DataSeriesGrid grid )
    {
      return new SurfaceDataUserControl(grid, this);
    }

    #endregion Public Methods 
    #region Internal Methods 

    /// <summary>
    /// Has an effect only in automatic mode, and needs m_Palette to be m_AutoPalette already, so
    /// Render calls InitRenderCache first. Unsynced example: min 0, max 30 and 3 steps give an
    /// increment of 10 and entries 0 Red, 10 Orange, 20 Yellow and 30 LightGreen.
    /// </summary>
    internal void BuildAutoPalette( )
    {
      if ( m_bAutomaticPalette )
      {
        m_Palette.Clear( );
        if ( m_bSyncPaletteWithAxisScale )
        {
					// One entry per displayed major tick, keyed by the tick value converted to
					// double.
					for (int i = 0; i < m_VerticalAxis.m_arrDisplayedMajorTicks.Count; i++)
					{
						double j = Xceed.Chart.Utilities.CommonFunctions.ToDouble((m_VerticalAxis.m_arrDisplayedMajorTicks[i]));

            Color c = m_arrPalColors[i % ( 8 )];
            m_Palette.Add( j, c );
          }
        }
        else
        {
          double dValue = 0.0;
          double increment = ( m_dDataMaxY - m_dDataMinY ) / m_nPaletteSteps;

					// When min equals max the increment would be zero, so 0.01 keeps the entries
					// distinct: min 5 with 3 steps gives 5, 5.01, 5.02 and 5.03.
					if( increment == 0 ) increment = 0.01;

          // The <= bound yields m_nPaletteSteps + 1 boundaries, which is m_nPaletteSteps zones.
          for ( int i = 0; i <= m_nPaletteSteps; ++i )
          {
            dValue = m_dDataMinY + increment * i;
            Color c = m_arrPalColors[i % ( 8 )];
            m_Palette.Add( dValue, c );
          }
        }
      }
    }

    /// <summary>
    /// Maps the position mode to a vertical coordinate; a mode not listed in the switch leaves the
    /// previous elevation in place.
    /// </summary>
    internal void CalcFlatElevation( )
    {
      switch ( m_PositionMode )
      {
        case SurfacePositionMode.AxisBegin:
          m_fFlatElevation = m_VerticalAxis.m_AxisRuler.m_fBegin;
          break;

        case SurfacePositionMode.AxisEnd:
          m_fFlatElevation = m_VerticalAxis.m_AxisRuler.m_fEnd;
          break;

        case SurfacePositionMode.CustomValue:
          m_fFlatElevation = m_VerticalAxis.GetValueCoordinate( m_dPositionValue );
          break;
      }

      // When the elevation lands exactly on the chart's beginning Y, it is raised by 0.2 so the
      // flat surface does not sit on that plane.
      if ( m_fFlatElevation == m_Chart.m_fBeginY )
        m_fFlatElevation += 0.2f;
    }

    /// <summary>
    /// Surface series draw only through the GL scene, so the GDI device reports them as not
    /// renderable.
    /// </summary>
    internal override bool CanRender( )
    {
			if( m_ChartControl.m_Settings.RenderDevice == RenderDevice.GDI )
			{
				return false;
			}

      return base.CanRender( );
    }

    internal virtual void InitRenderCache( SceneGL scene )
    {
      m_Palette = m_bAutomaticPalette ? m_AutoPalette : m_CustomPalette;
      // Converts the diffuse alpha byte to a fraction: 255 gives 1.0 and 128 gives about 0.502.
      m_fPaletteAlpha = m_FillEffect.Diffuse.A / 255.0f;
      m_ZoneTriangle.m_Palette = m_Palette;
      m_ZoneTriangle.m_fAlpha = m_fPaletteAlpha;

      if ( m_bDrawFlat )
      {
        CalcFlatElevation( );
      }
    }

    /// <summary>
    /// Adds one legend entry for the whole series, using the frame line and fill effect.
    /// </summary>
    internal override void PopulateLegendSeries( )
    {
      LegendDataItem ldi = new LegendDataItem( this.m_sName,
                                              GetLegendMarkShape( ),
                                              m_FrameLine,
                                              m_FillEffect );

      m_Chart.m_Legend.Data.Items.AddEx( ldi );
    }

    /// <summary>
    /// In smooth mode this adds one item per palette entry and replaces &lt;zone_value&gt;.
    /// Otherwise it adds one item per interval between neighbouring entries, coloured with the
    /// lower entry. The default custom palette gives a single red item whose text is formatted from
    /// the range 0 to 100. A palette with fewer than two entries gives no interval items.
    /// </summary>
    internal override void PopulateLegendSeriesCustom( )
    {
      LegendMarkShape markShape = GetLegendMarkShape( );
      // Every mark gets the same 1-pixel black outline.
      LineProperties markLineProps = new LineProperties( 1, Color.Black );

      TypedArrayList list = m_Chart.m_Legend.Data.Items;

      if ( m_bSmoothPalette )
      {
        for ( int i = 0; i < m_Palette.Count; ++i )
        {
          LegendDataItem ldi = new LegendDataItem( markShape );
          ldi.m_MarkLineProps = markLineProps;
          ldi.m_MarkFillEffect.SetSolidColor( m_Palette.ColorByIndex( i ) );
          String s = m_Legend.m_sFormat;
          double dValue = m_Palette.ValueByIndex( i );
          ReplaceFormatCommandValue( "<zone_value>", dValue, m_ValueFormat, ref s );
          ldi.Text = s;
          list.Add( ldi );
        }
      }
      else
      {
        int lim = m_Palette.Count - 1;
        for ( int i = 0; i < lim; ++i )
        {
          double dValue0 = m_Palette.ValueByIndex( i );
          double dValue1 = m_Palette.ValueByIndex( i + 1 );
          String s = m_Legend.m_sFormat;
          ReplaceFormatCommandValue( "<zone_begin>", dValue0, m_ValueFormat, ref s );
          ReplaceFormatCommandValue( "<zone_end>", dValue1, m_ValueFormat, ref s );
          LegendDataItem ldi = new LegendDataItem( markShape );
          ldi.Text = s;
          ldi.m_MarkLineProps = markLineProps ;
          ldi.m_MarkFillEffect.SetSolidColor( m_Palette.ColorByIndex( i ) );
          list.Add( ldi );
        }
      }
    }

    internal override void Render( SceneGL scene, RenderPass rm )
    {
      base.Render( scene, rm );
      // Pending vertex arrays are flushed before this series changes scene state.
      scene.FlushArrays( );

      // Selection rendering only needs the cache for picking polygons, so it skips the palette
      // build and the pass switch.
      if ( scene.RenderMode != DeviceRenderMode.Normal )
      {
        InitRenderCache( scene );
        RenderForSelection( scene );
        return;
      }

      switch ( rm )
      {
        default:
          break;

        case RenderPass.Color:
          InitRenderCache( scene );
          BuildAutoPalette( );
          // Only a fully opaque fill draws in the colour pass. Otherwise an alpha pass is
          // requested, and there polygons go back to front so that blending layers the farther
          // triangles first.
          if ( m_fPaletteAlpha == 1.0f )
          {
            m_RenderOrder = RenderOrder.FrontRight2BackLeft;
            RenderPolygons( scene );
          }
          else
          {
            scene.AlphaPassIsRequested = true;
          }
          break;

        case RenderPass.Lines:
          // Frame lines always draw back-left to front-right, whatever the fill alpha is.
          m_RenderOrder = RenderOrder.BackLeft2FrontRight;
          RenderLines( scene );
          break;

        case RenderPass.Alpha:
          if ( m_fPaletteAlpha != 1.0f )
          {
            m_RenderOrder = RenderOrder.BackLeft2FrontRight;
            RenderPolygons( scene );
          }
          break;
      }
    }

    /// <summary>
    /// Draws the picking polygons two-sided with no polygon offset, then restores both settings in
    /// reverse order and passes back the culling state that was saved.
    /// </summary>
    private void RenderForSelection( SceneGL scene )
    {
      if ( !HasNoSegments( ) )
      {
        bool bDisableCulling = scene.EnableTwoSidedRenderingNF( );
        scene.DisablePolygonOffsetNF( );

        RenderSelectionPolygons( scene );

        scene.EnablePolygonOffsetNF( );
        scene.DisableTwoSidedRenderingNF( bDisableCulling );
      }
    }

    #endregion Internal Methods 
    #region Private Methods (2) 

    /// <summary>
    /// Nothing is drawn without segments or with a frame line that cannot render. The None style
    /// draws nothing, Dots draws points, and any other style goes to the mesh and contour renderer.
    /// </summary>
    private void RenderLines( SceneGL scene )
    {
      if ( !HasNoSegments( ) && m_FrameLine.CanRender( ) )
      {
        scene.ActivateLineProperties( m_FrameLine );

        switch ( m_FrameStyle )
        {
          case SurfaceFrameStyle.None:
            break;

          case SurfaceFrameStyle.Dots:
            RenderFrameDots( scene );
            break;

          default:
            RenderFrameMeshContour( scene );
            break;
        }
      }
    }

    /// <summary>
    /// Sets up the fill state, lets the subclass emit triangles between Begin and End, and then
    /// undoes the state changes.
    /// </summary>
    private void RenderPolygons( SceneGL scene )
    {
      if ( m_FillStyle != SurfaceFillStyle.None && !HasNoSegments( ) )
      {
        scene.ActivateFillEffect( m_FillEffect );

        // The texture plane is set only when activating the fill effect left a texture bound.
        if ( scene.CurrentTexture != null )
          SetTexturePlane( scene );

        if ( m_FillStyle == SurfaceFillStyle.Zone )
        {
          // Colorizes the texture
          scene.EnableColorMaterialNF( );
        }

        bool bDisableCulling = scene.EnableTwoSidedRenderingNF( );
        // For wireframes: if required,
        // And frame style isn't point clouds
        // And frame lines are renderable...
        bool bPolygonOffsetDisabled =
          m_FrameStyle == SurfaceFrameStyle.None
          || !m_FrameLine.CanRender( );

        if ( bPolygonOffsetDisabled )
          scene.DisablePolygonOffsetNF( );
        else
          scene.PolygonOffsetNF( m_FrameLine.Width * 0.5f, 1.0f );

        // Opens a batch of 3-vertex primitives; the subclass filling methods emit their vertices
        // inside it.
        GLSurfacePolygon.Begin( scene, "SurfaceTriangle", 3 );
        switch ( m_FillStyle )
        {
          default:
          case SurfaceFillStyle.None:
            break;

          case SurfaceFillStyle.Zone:
            RenderZoneFilling( );
            break;

          case SurfaceFillStyle.Uniform:
            RenderUniformFilling( );
            break;
        }
        GLSurfacePolygon.End( );

        // Re-enables the offset only on the branch that disabled it above.
        if ( bPolygonOffsetDisabled )
          scene.EnablePolygonOffsetNF( );

        scene.DisableColorMaterialNF( );
        scene.DisableTwoSidedRenderingNF( bDisableCulling );
      }
    }

    #endregion Private Methods

    #region Internal Template Methods (11) 

    /// <summary>
    /// With a palette frame, the segment is cut into one piece per zone between neighbouring
    /// isolines, so n palette entries give n - 1 pieces. Smooth mode interpolates the colours;
    /// otherwise each piece takes the colour of its lower entry. Without a palette frame the two
    /// endpoints are emitted as they are, in the current colour.
    /// </summary>
    internal void RenderMeshLine( SurfacePoint p1, SurfacePoint p2 )
    {
      if ( m_bPaletteFrame )
      {
        int lim = m_Palette.Count - 1;
        if ( m_bSmoothPalette )
        {
          // Optimised smooth rendering
          for ( int i = 0; i < lim; ++i )
          {
            m_ZoneTriangle.SetIsolines( i, i + 1 );
            m_ZoneTriangle.RenderSplitLineSmooth( p1, p2 );
          }
        }
        else
        {
          // Opimised uniform rendering
          // Lines are colored uniformally
          for ( int i = 0; i < lim; ++i )
          {
            GLSurfacePolygon.Color( m_Palette.ColorByIndex( i ) );
            m_ZoneTriangle.SetIsolines( i, i + 1 );
            m_ZoneTriangle.RenderSplitLineExact( p1, p2 );
          }
        }
      }
      else
      {
        GLSurfacePolygon.Vertex( ref p1.m_vec );
        GLSurfacePolygon.Vertex( ref p2.m_vec );
      }
    }

    /// <summary>
    /// Works on the triangle the subclass has already loaded into m_ZoneTriangle. It emits the
    /// normal once, then one clipped polygon per zone: smooth-coloured or single-coloured,
    /// following m_bSmoothPalette.
    /// </summary>
    internal void RenderZoneFilledTriangle( )
    {
      int lim = m_Palette.Count - 1;
      m_ZoneTriangle.RenderNormal( );

      if ( m_bSmoothPalette )
      {
        for ( int i = 0; i < lim; ++i )
        {
          m_ZoneTriangle.SetIsolines( i, i + 1 );
          m_ZoneTriangle.RenderSmoothColorPolygon( );
        }
      }
      else
      {
        for ( int i = 0; i < lim; ++i )
        {
          m_ZoneTriangle.SetIsolines( i, i + 1 );
          m_ZoneTriangle.RenderSingleColorPolygon( );
        }
      }
    }

    /// <summary>
    /// Draws one isoline per palette entry rather than per zone, in that entry's colour when a
    /// palette frame is set and in the current colour otherwise.
    /// </summary>
    internal void RenderZoneFramedTriangle( )
    {
      if ( m_bPaletteFrame )
      {
        for ( int i = 0; i < m_Palette.Count; ++i )
        {
          GLSurfacePolygon.Color( m_Palette.ColorByIndex( i ) );
          m_ZoneTriangle.RenderIsoline( i );
        }
      }
      else
      {
        for ( int i = 0; i < m_Palette.Count; ++i )
        {
          m_ZoneTriangle.RenderIsoline( i );
        }
      }
    }

    /// <summary>
    /// Template methods the subclasses implement to supply cell counts, segment checks, frame,
    /// selection, filling and texture-plane geometry.
    /// </summary>
    internal abstract int GetCellCountX( );
    internal abstract bool HasNoSegments( );
    internal abstract void RenderFrameDots( SceneGL scene );
    internal abstract void RenderFrameMeshContour( SceneGL scene );
    internal abstract void RenderSelectionPolygons( SceneGL scene );
    internal abstract void RenderUniformFilling( );
    internal abstract void RenderZoneFilling( );
    internal abstract void SetTexturePlane( SceneGL scene );

		#endregion Internal Template Methods 


		#endregion Methods

		#region Properties (15) 

    #region Public Properties (15) 

    /// <summary>
    /// Switches between automatic and custom palette mode.
    /// </summary>
    [Category("Palette")]
    [Description("Switches between automatic and custom palette mode.")]
    [DefaultValue(true)]
    public bool AutomaticPalette
    {
      get
      {
        return m_bAutomaticPalette;
      }
      set
      {
        // Takes effect at the next InitRenderCache, when the active palette is chosen again.
        m_bAutomaticPalette = value;
      }
    }

    /// <summary>
    /// Draws the surface in flat mode (contour chart).
    /// </summary>
    [DefaultValue(false)]
    [Category("Contour Chart")]
    [Description("Draws the surface in flat mode (contour chart).")]
    public bool DrawFlat
    {
      get
      {
        return m_bDrawFlat;
      }

      set
      {
        m_bDrawFlat = value;
      }
    }

    /// <summary>
    /// Controls the fill effect applied to the surface.
    /// </summary>
    [Category("Appearance")]
    [Description("Controls the fill effect applied to the surface.")]
    public FillEffect FillEffect
    {
      get
      {
        return m_FillEffect;
      }

      set
      {
        m_FillEffect = value;
      }
    }

    /// <summary>
    /// Controls the way in which the surface is filled.
    /// </summary>
    [Category("Appearance")]
    [Description("Controls the way in which the surface is filled.")]
    [DefaultValue(SurfaceFillStyle.Zone)]
    public SurfaceFillStyle FillStyle
    {
      get
      {
        return m_FillStyle;
      }

      set
      {
				m_FillStyle = value;
      }
    }

    /// <summary>
    /// Controls the appearance of the surface frame lines and dots.
    /// </summary>
    [Category("Appearance")]
    [Description("Controls the appearance of the surface frame lines and dots.")]
    public LineProperties FrameLine
    {
      get
      {
        return m_FrameLine;
      }

      set
      {
        m_FrameLine = value;
      }
    }

    /// <summary>
    /// Controls the surface frame style.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(SurfaceFrameStyle.Contour)]
    [Description("Controls the surface frame style.")]
    public SurfaceFrameStyle FrameStyle
    {
      get
      {
        return m_FrameStyle;
      }

      set
      {
        m_FrameStyle = value;
      }
    }

    [Category("Interactivity")]
		[Description("")]
    public SurfaceSeriesInteractivity Interactivity
    {
      get
      {
        // The setter accepts only SurfaceSeriesInteractivity, so this cast holds for values set
        // through the property.
        return ( SurfaceSeriesInteractivity )m_Interactivity;
      }
      set
      {
        m_Interactivity = value;
      }
    }

    /// <summary>
    /// Gives access to the custom palette associated with the surface.
    /// </summary>
    [Category("Palette")]
    [Description("Gives access to the custom palette associated with the surface.")]
    public Palette Palette
    {
      get
      {
        // Exposes the custom palette only; while AutomaticPalette is true the generated palette is
        // used instead.
        return m_CustomPalette;
      }
      set
      {
        m_CustomPalette = value;
      }
    }

    /// <summary>
    /// When set to true the frame is displayed with the current palette colors.
    /// </summary>
    [Category("Appearance")]
    [Description("When set to true the frame is displayed with the current palette colors.")]
    [DefaultValue(false)]
    public bool PaletteFrame
    {
      get
      {
        return m_bPaletteFrame;
      }
      set
      {
        m_bPaletteFrame = value;
      }
    }

    [Category("Palette")]
    [Description("Controls the number of entries in the automatic palette.")]
    [DefaultValue(3)]
    public int PaletteSteps
    {
      get
      {
        return m_nPaletteSteps;
      }
      set
      {
				// Values below 1 are clamped to 1, so BuildAutoPalette always divides by at least
				// 1 and adds at least two entries.
				m_nPaletteSteps = Math.Max(1, value);
      }
    }

    /// <summary>
    /// Controls the vertical position of the surface. Used in flat mode only.
    /// </summary>
		[DefaultValue(Xceed.Chart.Core.SurfacePositionMode.AxisBegin)]
    [Category("Contour Chart")]
    [Description("Controls the vertical position of the surface. Used in flat mode only.")]
    public SurfacePositionMode PositionMode
    {
      get
      {
        return m_PositionMode;
      }

      set
      {
        // Read only by CalcFlatElevation, which runs only when DrawFlat is set.
        m_PositionMode = value;
      }
    }

    /// <summary>
    /// Specifies the value for the vertical position of the surface. Used in flat mode only.
    /// </summary>
    [Category("Contour Chart")]
    [Description("Specifies the value for the vertical position of the surface. Used in flat mode only.")]
    [DefaultValue(0.0)]
    public double PositionValue
    {
      get
      {
        return m_dPositionValue;
      }

      set
      {
        m_dPositionValue = value;
      }
    }

    /// <summary>
    /// When this property is enabled the zone colors gradate smoothly from one to another.
    /// </summary>
    [Category("Palette")]
    [Description("When this property is enabled the zone colors gradate smoothly from one to another.")]
    [DefaultValue(false)]
    public bool SmoothPalette
    {
      get
      {
        return m_bSmoothPalette;
      }
      set
      {
        m_bSmoothPalette = value;
      }
    }

    /// <summary>
    /// Synchronizes the automatic palette with the current scale of the vertical axis.
    /// </summary>
    [Category("Palette")]
    [Description("Synchronizes the automatic palette with the current scale of the vertical axis.")]
    [DefaultValue(true)]
    public bool SyncPaletteWithAxisScale
    {
      get
      {
        return m_bSyncPaletteWithAxisScale;
      }
      set
      {
        m_bSyncPaletteWithAxisScale = value;
      }
    }

    /// <summary>
    /// Gives access to the ValueFormatting object controlling the formatting of the elevation values.
    /// </summary>
    [Category("Formatting")]
    [Description("Gives access to the ValueFormatting object controlling the formatting of the elevation values.")]
    public ValueFormatting ValueFormatting
    {
      // Read-only; the legend zone labels are formatted through this object.
      get
      {
        return m_ValueFormat;
      }
    }

    #endregion Public Properties 

		#endregion Properties 
	}
}
