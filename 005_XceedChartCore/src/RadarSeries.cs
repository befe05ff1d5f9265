/*
 * Draws a data series as a radar (spider) chart, either as a line through the spoke points or as a
 * filled area, in both the OpenGL (SceneGL) and GDI+ (SceneGDI) paths. The base series walks the
 * data points and calls RenderSegment or RenderLoopSegment for each pair of adjacent points,
 * passing the current and next point through the shared m_CurDataPoint and m_NextDataPoint fields.
 * Each segment call draws the fill triangle from the centre plus the connecting line.
 * PrepareForRender must run first so the series is bound to the radar axis. The legend entry
 * depends on the style and on whether markers are visible.
 */
namespace Xceed.Chart.Core
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Runtime.InteropServices;

  using Xceed.Chart.GraphicsCore;
  using Xceed.Chart.GraphicsGL;
  using Xceed.Chart.Standard;

  [ Serializable()  ]
  [ ClassInterface( ClassInterfaceType.AutoDual )]
  public class RadarSeries : Xceed.Chart.Core.Series
  {
    // ---- Constructor ----
    [ EditorBrowsable( EditorBrowsableState.Never ) ]
    public RadarSeries()
      : base()
    {
      // Defaults are a solid red fill and the line style. The axis lists are cleared so the series
      // is tied to no ordinary horizontal axis and to a single vertical axis id.
      m_RadarFillEffect.SetSolidColor( Color.Red );
      m_Style = RadarStyle.Line;
      m_arrHorizontalAxes.Clear();
      m_arrVerticalAxes.Clear();
      m_arrVerticalAxes.Add( 6 );
    }

    // ---- Internal Methods ---- 

    internal override bool BeforeRender2D( SceneGDI scene )
    {
      if( this.m_Style == RadarStyle.FilledArea )
      {
        scene.Polygon.m_Rect = scene.MapNormRectPoints(
          m_Chart.m_fBeginX,
          m_Chart.m_fBeginY,
          m_Chart.m_fEndX,
          m_Chart.m_fEndY );
      }

      return base.BeforeRender2D( scene );
    }
    
    [ EditorBrowsable( EditorBrowsableState.Never ) ]
    public override void CreateNonSerializedObjects()
    {
      // The three working points and the segment are recreated only when null, such as after
      // deserialization. Existing objects are kept.
      base.CreateNonSerializedObjects();

      if( m_PrevDataPoint == null )
      {
        m_PrevDataPoint = (DataPoint) new RadarDataPoint();
      }

      if( m_CurDataPoint == null )
      {
        m_CurDataPoint = (DataPoint) new RadarDataPoint();
      }

      if( m_NextDataPoint == null )
      {
        m_NextDataPoint = (DataPoint) new RadarDataPoint();
      }

      if( m_Segment == null )
      {
        m_Segment = new Segment();
      }
    }

    //
    // ---- Overridden BaseSeries Methods ----
    //
    public override void DisplayOnAxis( int axisId, bool display )
    {
      // Every call throws, whatever the arguments, so a radar series can't be moved to another
      // axis.
      throw new Exception( "The radar series are always displayed on the one and only radar axis" );
    }
    
    internal override void GetEqualMinMaxInflate( ref double rMin, ref double rMax )
    {
      // Widens a zero-width range by one unit on each side. For example, min = max = 5 becomes
      // 4..6, so the axis still has a span.
      rMin -= 1;
      rMax += 1;
    }

    internal override void GetInflateMinMax( Axis axis, InflateInfo info )
    {
      // When margin inflation is off, info is left untouched (not reset).
      if( m_bInflateMargins == true )
      {
        info.Reset();

        if( m_Markers.m_bVisible == true )
        {
          info.InflateWithSizeWidth( axis, m_Markers.m_fWidth );
          info.InflateWithSizeHeight( axis, m_Markers.m_fHeight );

          // Depth is inflated only for a fixed marker depth. An auto depth adds nothing here.
          if( m_Markers.AutoDepth == false )
          {
            info.InflateWithSizeDepth( axis, m_Markers.m_fDepth );
          }
        }
      }
    }

    internal override void GetLegendLineInfo( out Xceed.Chart.Standard.LineProperties lp )
    {
      // The line style or visible markers take the current point's line properties. The filled
      // style without markers falls back to the base behaviour.
      if( ( m_Style == RadarStyle.Line ) || ( m_Markers.m_bVisible == true ) )
      {
        lp = m_CurDataPoint.m_LineProps;
      }
      else
      {
        base.GetLegendLineInfo( out lp );
      }
    }

    internal override LegendMarkShape GetLegendMarkShape()
    {
      // Visible markers take priority over the style. A filled area without markers shows a
      // rectangle, and a plain line without markers shows no mark.
      if( m_Markers.m_bVisible == true )
      {
        LegendMarkShape shape = SeriesBase.GetShapeFromPointStyle( m_Markers.m_Style );
        return shape;
      }

      if( m_Style == RadarStyle.FilledArea )
      {
        return LegendMarkShape.Rectangle;
      }

      return LegendMarkShape.None;
    }

    /// <summary>
    /// Returns this series' zero-based position among radar series in collection order, found by
    /// reference equality. It returns -1 if the series is not in the collection. For example, the
    /// third radar series returns 2.
    /// </summary>
    internal int GetRadarSeriesIndex()
    {
      int count = 0;
      int id = m_SeriesCollection.GetFirstFromType( SeriesType.Radar );

      while( id != -1 )
      {
        RadarSeries series = (RadarSeries) m_SeriesCollection[ id ];

        if( series == this )
        {
          return count;
        }

        id = m_SeriesCollection.GetNextFromType( SeriesType.Radar, id );
        count++;
      }

      return -1;
    }

    /// <summary>
    /// Example: visible markers with fixed depth 4 give 2, plus 0.5 spacing, plus index 2 × 0.5,
    /// which is 3.5. Each later radar series therefore sits half a unit higher, so the fills don't
    /// share one plane.
    /// </summary>
    internal float GetRadarSeriesZOffset()
    {
      float markerDepthOffset = 0;

      if( m_Markers.m_bVisible == true )
      {
        if( !this.Markers.m_bAutoDepth )
        { 
          markerDepthOffset = this.Markers.Depth / 2;
        }
      }

      // add some spacing
      markerDepthOffset += 0.5f;

      return markerDepthOffset + ( GetRadarSeriesIndex() * 0.5f );
    }

    internal override SeriesTolerance GetSeriesTolerance()
    {
      return SeriesTolerance.SelfAlike;
    }

    internal override SeriesType GetSeriesType()
    {
      return SeriesType.Radar;
    }

    internal override string GetSeriesTypeStr()
    {
      return "Radar";
    }

    internal override bool HasLegendLine()
    {
      return( m_Style == RadarStyle.Line );
    }

    public override bool IsDisplayedOnAxis( int axisId )
    {
      return axisId == 5;
    }

    internal override void PopulateLegendSeries()
    {
      LegendDataItem item = new LegendDataItem( this.GetLegendMarkShape() );

      item.Text = m_sName;

      if( m_Markers.m_bVisible == true )
      {
        item.m_LineProps = m_RadarBorder;
        item.m_MarkLineProps = m_Markers.Border;
        item.m_MarkFillEffect = m_Markers.FillEffect;
      }
      else
      {
        switch( this.m_Style )
        {
          case RadarStyle.Line:
            item.m_LineProps = m_RadarBorder;
            break;

          case RadarStyle.FilledArea:
            item.m_MarkLineProps = m_RadarBorder;
            item.m_MarkFillEffect = m_RadarFillEffect;
            break;
        }
      }

      m_Chart.m_Legend.Data.Items.AddEx( item );
    }

    internal override void PrepareForRender()
    {
      // Only the radar axis is used for scaling. The horizontal and depth axes are cleared so no
      // code path scales against them.
      m_VerticalAxis = (VerticalAxis) m_Chart.Axis( StandardAxis.Radar );
      m_HorizontalAxis = null;
      m_DepthAxis = null;
    }

    internal override void Render( SceneGL scene, RenderPass rp )
    {
      this.RenderDataPointsAndSegments( scene, rp );
    }

    internal override void Render2D( SceneGDI scene, RenderPass rp )
    {
      this.RenderDataPointsAndSegments2D( scene, rp );
    }
    
    internal override void RenderLoopSegment( SceneGL scene )
    {
      this.RenderRadarLineSegment( scene );
      this.RenderRadarPolygonSegment( scene );
    }

    internal override void RenderLoopSegment2D( SceneGDI scene, RenderPass rp )
    {
      // In 2D the fill is drawn before the line, so the line stays visible on top of the area.
      this.RenderRadarPolygonSegment2D( scene, rp );
      this.RenderRadarLineSegment2D( scene, rp );
    }

    protected void RenderRadarLineSegment( SceneGL scene )
    {
      // The pass is read from the m_RenderPass field, not from a parameter. Lines are drawn only
      // in the first pass, and polygons only in the other passes.
      if( m_RenderPass == RenderPass.FirstPass )
      {
        if( m_Segment.m_LineProps.CanRender() )
        {
          // A point the size of the line width is drawn at the current vertex, which rounds the
          // joint between consecutive segments.
          m_CurDataPoint.GetCenter( ref scene.Point.v );
          scene.Point.PointSize = (float) m_CurDataPoint.m_LineProps.Width;
          scene.Point.RenderBorder();

          m_CurDataPoint.GetCenter( ref scene.Line.v1 );
          m_NextDataPoint.GetCenter( ref scene.Line.v2 );

          scene.ActivateLineProperties( m_Segment.m_LineProps );
          scene.Line.RenderBorder();
        }
      }
    }

    protected void RenderRadarLineSegment2D( SceneGDI scene, RenderPass rp )
    {
      if( m_Segment.m_LineProps.CanRender() )
      {
        scene.Line.v1.X = scene.ModelScaleXNR( m_CurDataPoint.GetXCenter() );
        scene.Line.v1.Y = scene.ModelScaleYNR( m_CurDataPoint.GetYCenter() );

        scene.Line.v2.X = scene.ModelScaleXNR( m_NextDataPoint.GetXCenter() );
        scene.Line.v2.Y = scene.ModelScaleYNR( m_NextDataPoint.GetYCenter() );

        // The second pass draws only the shadow of the line. Any other pass draws the line itself
        // with no fill active.
        if( rp == RenderPass.SecondPass )
        {
          scene.Line.RenderShadow( m_Segment.m_LineProps );
        }
        else
        {
          scene.ActivateFillEffect( null );
          scene.ActivateLineProperties( m_Segment.m_LineProps, 0 );
          scene.Line.Render();
        }
      }
    }

    protected void RenderRadarPolygonSegment( SceneGL scene )
    {
      if( ( m_RenderPass != RenderPass.FirstPass ) && ( m_Style == RadarStyle.FilledArea ) )
      {
        // The fan triangle runs from the centre raised by the series z offset, to the next point,
        // to the current point. Keep this vertex order if the winding matters to the renderer.
        m_CurDataPoint.GetCenter( ref scene.Triangle.v3 );
        m_NextDataPoint.GetCenter( ref scene.Triangle.v2 );
        RadarAxis axis = (RadarAxis) m_Chart.Axis( StandardAxis.Radar );
        scene.Triangle.v1.SetXYZ( 0, 0, axis.m_fCenterElevation + GetRadarSeriesZOffset() );
        scene.RenderPrimitive( scene.Triangle, m_Segment.m_FillEffect, m_Segment.m_LineProps );
      }
    }

    protected void RenderRadarPolygonSegment2D( SceneGDI scene, RenderPass rp )
    {
      if( m_Style == RadarStyle.FilledArea )
      {
        float x0 = scene.ModelScaleX( m_CurDataPoint.GetXCenter() );
        float y0 = scene.ModelScaleY( m_CurDataPoint.GetYCenter() );
        float x1 = scene.ModelScaleX( m_NextDataPoint.GetXCenter() );
        float y1 = scene.ModelScaleY( m_NextDataPoint.GetYCenter() );
        
        // The 2D fill triangle is built from the origin and the two scaled point centres.
        scene.Polygon.m_arrPoints = new PointF[] 
        {
          new PointF( 0f, 0f ),
          new PointF( x0, y0 ),
          new PointF( x1, y1 )
        };

        if( rp == RenderPass.SecondPass )
        {
          // In the shadow pass, the bounding rectangle must come from these points before
          // RenderShadow.
          scene.Polygon.SetRectFromPoints();
          scene.Polygon.RenderShadow();
        }
        else
        {
          scene.ActivateFillEffect( m_Segment.m_FillEffect );
          // The fill is drawn without a border, and the border comes from
          // RenderRadarLineSegment2D.
          scene.ActivateLineProperties( null, 0 );

          SmoothingMode oldMode = scene.SmoothingMode;

          // When filling an area in GDI, the area becomes off by one
          // because of the antialiasing. For example, for a rectangle 
          // defined by (x0,y0) as the upper left coordinate and (x1,y1)
          // as the lower right coordinate using smoothing,
          // the internal area that will have the fill effect will then be 
          // defined as the upper left coordinate being (x0 + 1, y0 + 1) 
          // and the lower right coordinate will be (x1 - 1, y1 - 1).
          // However, if we disable antialiasing, this won't be the case
          // and the area filled with an effect will be defined exaclty by
          // the coordinates.
          scene.SmoothingMode = SmoothingMode.None;

          scene.Polygon.Render();
          // The caller's smoothing mode is restored, so later drawing keeps its antialiasing
          // setting.
          scene.SmoothingMode = oldMode;
        }
      }
    }

    internal override void RenderSegment( SceneGL scene )
    {
      // Same order as RenderLoopSegment, so the closing segment back to the first point looks like
      // every other segment.
      this.RenderRadarLineSegment( scene );
      this.RenderRadarPolygonSegment( scene );
    }

    internal override void RenderSegment2D( SceneGDI scene, RenderPass rp )
    {
      this.RenderRadarPolygonSegment2D( scene, rp );
      this.RenderRadarLineSegment2D( scene, rp );
    }

    //
    // ---- Properties ----
    //

    [ Description("line properties applied on the radar line.") ]
    [ Category( "Series Appearance" ) ]
    public Xceed.Chart.Standard.LineProperties RadarBorder
    {
      get { return( m_RadarBorder ); }
      set { m_RadarBorder = value; }
    }

    [ Description("Fill Effect controlling the filling of the radar area.") ]
    [ Category( "Series Appearance" ) ]
    public Xceed.Chart.Standard.FillEffect RadarFillEffect
    {
      get { return( m_RadarFillEffect ); }
      set { m_RadarFillEffect = value; }
    }

    [ Description("Controls the radar style.") ]
    [ Category( "Options" ) ]
    [ DefaultValue( RadarStyle.Line ) ]
    public RadarStyle Style
    {
      get { return( m_Style ); }
      set { m_Style = value; }
    }

    //
    // ---- Members ----
    //
    internal RadarStyle m_Style;
    /// <summary>
    /// Created at field initialization, so both properties are non-null on a new instance unless a
    /// null is assigned through the setters.
    /// </summary>
    internal LineProperties m_RadarBorder = new LineProperties();
    internal FillEffect m_RadarFillEffect = new FillEffect();
  }
}
