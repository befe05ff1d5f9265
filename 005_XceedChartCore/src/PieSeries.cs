/*
 * Defines a pie chart series that stores each slice's value, its detachment and an optional label,
 * fill and border, and draws the slices through either a 3D scene or a 2D scene. Before each
 * render, BeforeRender or BeforeRender2D computes the radius, the depth and the absolute-value
 * total, and stops drawing when there are no values or the total is zero. The 3D path also caches
 * one segment primitive for the chosen PieStyle, and RenderDataPoint then reuses that primitive
 * for every slice. Slice geometry, arrow points and text points come from the PieDataPoint held in
 * m_CurDataPoint.
 */
namespace Xceed.Chart.Core
{
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using System.Drawing;
  using Xceed.Chart.Utilities;
  using Xceed.Chart.Graphics2D;
  using Xceed.Chart.Graphics2D.Shapes;
  using Xceed.Chart.GraphicsGL;
  using Xceed.Chart.GraphicsCore;
  using Xceed.Chart.Standard;

  [ClassInterface( ClassInterfaceType.AutoDual )]
  [Serializable]
  public class PieSeries : Series
  {
    /// <summary>
    /// Per-series geometry and label settings; the angle and edge fields are only changed through
    /// their clamping property setters.
    /// </summary>
    internal PieStyle                 m_PieStyle      = PieStyle.Pie;
    internal LineProperties           m_PieBorder; 
    internal PieLabelMode             m_LabelMode     = PieLabelMode.Rim;
    internal bool                     m_bClockwiseDirection;
    internal int                      m_nBeginAngle   = 0;
    internal int                      m_nPieEdgePercent = 25;
    internal int                      m_nTotalAngle   = 360;
    internal FillEffect               m_PieFillEffect = new FillEffect();
    /// <summary>
    /// Detachments run parallel to m_Values: each AddPie overload appends one entry to both, so
    /// index i in one matches index i in the other.
    /// </summary>
    internal DataSeries               m_Detachments   = new DataSeries( DataSeriesType.Double, "Pie Detachments", DataSeriesMask.PieDetachments );
    /// <summary>
    /// Largest horizontal detachment found by CalculateMaxXDetachment; it is recomputed before
    /// every render and only becomes non-zero in Spider label mode.
    /// </summary>
    [NonSerialized]
    internal double                   m_dMaxXDetachment;      

    /// <summary>
    /// Radius and depth are half the chart's width and depth, recomputed in BeforeRender and
    /// BeforeRender2D before any slice or torus radius uses them.
    /// </summary>
    [NonSerialized]
    internal float                    m_fRadius;
    [NonSerialized]
    internal float                    m_fDepth;

    [EditorBrowsable( EditorBrowsableState.Never )]
    public PieSeries()
    {
      // A new series starts with a solid red series-wide fill and a default border.
      m_PieFillEffect.SetSolidColor( Color.Red );
      m_PieBorder = new LineProperties();
    }

    public void AddPie(
      double value, 
      double detachment
      )
    {
      m_Values.Add( value );
      m_Detachments.Add( detachment );
    }

    public void AddPie(
      double value, 
      double detachment, 
      string label 
      )
    {
      m_Values.Add( value );
      m_Detachments.Add( detachment );
      m_Labels.Add( label );
    }

    public void AddPie(
      double value, 
      double detachment, 
      string label,
      FillEffect pieFE
      )
    {
      // The value, detachment and label lists each grow by one, keeping their indices aligned.
      m_Values.Add( value );
      m_Detachments.Add( detachment );
      m_Labels.Add( label );

      // Fill effects are only appended when one is given, so the per-slice fill list can end up
      // shorter than the value list.
      if ( pieFE != null )
      {
        // The fill effect's back pointers are pointed at this chart control before it joins the
        // appearance list.
        pieFE.UpdateBackpointers( m_ChartControl );
        this.Appearance.m_FillEffects.Add( pieFE );
      }
    }

    public void AddPie(
      double value, 
      double detachment, 
      string label,
      FillEffect pieFE,
      LineProperties pieBorder
      )
    {
      m_Values.Add( value );
      m_Detachments.Add( detachment );
      m_Labels.Add( label );

      if ( pieFE != null )
      {
        pieFE.UpdateBackpointers( m_ChartControl );
        this.Appearance.m_FillEffects.Add( pieFE );
      }

      // A null border adds nothing, so, as with fills, the border list length can differ from the
      // value count.
      if ( pieBorder != null )
        this.Appearance.m_LineProperties.Add( pieBorder );
    }

    [DefaultValue( false ),
    Category( "Options" ),
    Description( "Controls the direction in which pie segments expand." )]
    public bool ClockwiseDirection
    {
      get
      {
        return( m_bClockwiseDirection );
      }

      set
      {
        m_bClockwiseDirection = value;
      }
    }

    [DefaultValue( 360 ),
    Category( "Options" ),
    Description( "Controls the total angle displayed as a pie." )]
    public int TotalAngle
    {
      get
      {
        return( m_nTotalAngle );
      }

      set
      {
        // The value goes through ClampValueInt with bounds 0 and 360 before it is stored.
        int nValue = value;        
        CommonFunctions.ClampValueInt( 0, 360, ref nValue );
        m_nTotalAngle = nValue;
      }
    }

    [DefaultValue( 0 ),
    Category( "Options" ),
    Description( "Controls the begin angle of the pie segments." )]
    public int BeginAngle
    {
      get
      {
        return( m_nBeginAngle );
      }

      set
      {
        int nValue = value;        
        CommonFunctions.ClampValueInt( 0, 360, ref nValue );
        m_nBeginAngle = nValue;
      }
    }


    [DefaultValue( PieStyle.Pie ),
    Category( "Options" ),
    Description( "Controls the shape of the pie segments." )]
    public PieStyle PieStyle
    {
      get
      {
        return( m_PieStyle );
      }

      set
      {
        m_PieStyle = value;
      }
    }

    [DefaultValue( PieLabelMode.Rim ),
    Category( "Options" ),
    Description( "Controls the pie label mode." )]
    public PieLabelMode LabelMode
    {
      get
      {
        return( m_LabelMode );
      }
      
      set
      {
        m_LabelMode = value;
      }
    }

    [DefaultValue( 25 ),
    Category( "Options" ),
    Description( "Controls the edge percent for smooth edge pie." )]
    public int PieEdgePercent
    {
      get
      {
        return( m_nPieEdgePercent );
      }

      set
      {
        // Out-of-range values are pinned rather than rejected: -5 stores 0 and 80 stores 50.
        if (value < 0 )
        {
          m_nPieEdgePercent = 0;
          return;
        }
        if (value > 50)
        {
          m_nPieEdgePercent = 50;
          return;
        }
        this.m_nPieEdgePercent = value;
      }
    }


    [Category("Series Appearance")]    
    [Description( "Controls the fill effect applied on the pies." ) ]
    public FillEffect PieFillEffect
    {
      get
      {
        return m_PieFillEffect;
      }
      
      set
      {
        m_PieFillEffect = value;
      }
    }

    [Category("Series Appearance")]
    [Description( "Controls the appearance of the pies borders." ) ]
    public LineProperties PieBorder
    {
      get
      {
        return( m_PieBorder );
      }
      
      set
      {
        m_PieBorder = value;
      }
    }

    #region Databinding-related

    [Category("Data Series")]
    [Description("Gives you access to the data Series holding the detachments of the pies..")]
    public DataSeries Detachments
    {
      get
      {
        return m_Detachments;
      }
      
      set
      {
        // After the series is replaced, the reflector walk re-points every back reference in this
        // series at this series, so the new data series is linked to it.
        DataSeries.ReplaceDataSeries( this, ref m_Detachments, value );
        ReflectorReplicator replicator = new ReflectorReplicator( );
        replicator.UpdateBackpointers( this, this );
      }    
    }


    #endregion

    #region Serie-Rendering-related

    internal override bool BeforeRender( SceneGL scene )
    {
      // The base preparation runs first, and then two guards return false: one when there are no
      // values and one when the values sum to zero.
      base.BeforeRender( scene );

      if ( m_Values.Count == 0 ) 
        return( false );

      m_fRadius = m_Chart.Width / 2.0f;
      m_fDepth  = m_Chart.Depth / 2.0f;

      DataSeriesSubset subset = new DataSeriesSubset();
      subset.AddRange( 0, m_Values.Count - 1 );
      // The total is the "ABSSUM" evaluation over indices 0 to Count-1; for values {0, 0} it is 0
      // and the series is not drawn.
      m_dTotal = m_Values.Evaluate( "ABSSUM", subset );
      
      if ( m_dTotal == 0.0d ) 
        return( false );

      // This must run after m_fRadius is set and after the total is known, because each slice
      // calculation it triggers depends on both.
      CalculateMaxXDetachment();

      // The chosen primitive is cached on the scene, and RenderDataPoint reads it for each slice,
      // so BeforeRender must run before any slice is drawn.
      switch ( m_PieStyle )
      {
        case PieStyle.Pie:

               scene.Pie.m_fRadius = m_fRadius;
               scene.Pie.m_fDepth = m_fDepth;               
               scene.m_CacheSegmentPrim = scene.Pie;


        break;
        case PieStyle.Torus:

               // Torus radii are derived from the current radius and depth; see GetTorusRadius2
               // for the numbers.
               scene.TorusSegment.m_fRadius1 = this.GetTorusRadius1();
               scene.TorusSegment.m_fRadius2 = this.GetTorusRadius2();               
               scene.m_CacheSegmentPrim = scene.TorusSegment;

        break;
        case PieStyle.SmoothEdgePie:
               scene.SmoothEdgePie.m_fRadius = m_fRadius;
               scene.SmoothEdgePie.m_fDepth = m_fDepth;
               scene.SmoothEdgePie.EdgePercent = m_nPieEdgePercent;
               scene.m_CacheSegmentPrim = scene.SmoothEdgePie;

        break;
      }

      return( true );
    }

    internal override bool BeforeRender2D( SceneGDI scene )
    {
      if ( m_Values.Count == 0 ) 
        return( false );

      m_fRadius = m_Chart.Width / 2.0f;
      m_fDepth  = m_Chart.Depth / 2.0f;

      DataSeriesSubset subset = new DataSeriesSubset();
      subset.AddRange( 0, m_Values.Count - 1 );
      m_dTotal = m_Values.Evaluate( "ABSSUM", subset );
      
      if ( m_dTotal == 0.0d ) 
        return( false );

      CalculateMaxXDetachment();

      return( true );
    }

    internal override void RenderDataPoint( SceneGL scene )
    {
      // m_CurDataPoint is expected to be a PieDataPoint, which CreateNonSerializedObjects
      // provides.
      PieDataPoint dp = (PieDataPoint) m_CurDataPoint;

      SegmentPrimGL seg = scene.m_CacheSegmentPrim;

      seg.Center = dp.m_vecCenter;

      // Slice angles are stored in degrees and converted to radians here: 90 becomes about 1.5708.
      seg.SetAngles( 
        (float) ( dp.m_fBeginAngle * Math.PI / 180.0d ), 
        (float) ( dp.m_fEndAngle * Math.PI / 180.0d ) );

      // Plain pies draw with both fill and border in a single primitive call and skip the pass
      // check.
      if ( m_PieStyle == PieStyle.Pie )
      {
        scene.RenderPrimitive( scene.m_CacheSegmentPrim, m_CurDataPoint.m_FillEffect, m_CurDataPoint.m_LineProps);
        return;
      }

      // Torus and smooth-edge slices draw only in the opaque and shadow passes, with their fill
      // and a zero polygon offset and with no border.
      switch( m_RenderPass )
      {
        case RenderPass.OPAQUE_P:
        case RenderPass.SHADOW_P:
          scene.ActivateFillEffect( m_CurDataPoint.m_FillEffect );
          scene.PolygonOffsetNF( 0.0f, 0.0f );
          scene.m_CacheSegmentPrim.Render();
          break;
      }
    }

    internal override void RenderDataLabel( SceneGL scene, DataPoint dataPoint )
    {
      if ( m_DataLabels.MustDrawAtIndex( dataPoint.m_nIndex ) )
      {
        dataPoint.Calculate();

        string strText = GetFormattedString( dataPoint.m_nIndex, m_DataLabels.m_sFormat );

        if ( strText.Length > 0 )
        {
          PieDataPoint pdata = (PieDataPoint) dataPoint;
          // The label text object is shared by every slice, so its alignment is overridden for
          // this slice only and restored afterwards.
          HorzAlign origAlign = m_DataLabels.m_Text.HorzAlign;
          m_DataLabels.m_Text.HorzAlign = this.GetDataLabelHorzAlign( pdata );

          m_DataLabels.m_Text.Render( scene,
            m_Chart.m_View,
            pdata.GetTextPoint(),
            strText );

          m_DataLabels.m_Text.HorzAlign = origAlign;
        }
      }
    }

    internal override void RenderDataLabelArrow( SceneGL scene, DataPoint dataPoint ) {

      PieDataPoint data = (PieDataPoint) dataPoint;

      switch( m_LabelMode )
      {
        case PieLabelMode.Center:
        break;

        // Rim mode draws the arrow from its begin point to its end point, then a second segment
        // from the text point back to that same end point, because v2 is left unchanged.
        case PieLabelMode.Rim:
          scene.ActivateLineProperties( m_DataLabels.m_ArrowLine );
          scene.Line.v1 = data.GetArrowBeginPoint();
          scene.Line.v2 = data.GetArrowEndPoint();
          scene.Line.RenderBorder();

          scene.Line.v1 = data.GetTextPoint();
          scene.Line.RenderBorder();
        break;

        // Spider mode draws three segments: begin to end, spider point to end, and spider point to
        // text point, because each step only replaces one endpoint.
        case PieLabelMode.Spider:
          scene.ActivateLineProperties( m_DataLabels.m_ArrowLine );
          scene.Line.v1 = data.GetArrowBeginPoint();
          scene.Line.v2 = data.GetArrowEndPoint();
          scene.Line.RenderBorder();

          scene.Line.v1 = data.GetSpiderPoint();
          scene.Line.RenderBorder();

          scene.Line.v2 = data.GetTextPoint();
          scene.Line.RenderBorder();
        break;
      }
    }
    #endregion

    #region 2D-rendering methods

    internal override void RenderDataPoint2D(
      SceneGDI scene,
      RenderPass rp
      )
    {
      PieDataPoint dp = (PieDataPoint) m_CurDataPoint;
      ShapeBase shape = null;
      float fBeginAngle;
      float fEndAngle;
      SizeF size;

      switch ( m_PieStyle )
      {
        case PieStyle.Pie:
        // In 2D a smooth-edge pie is drawn as an ordinary pie shape.
        case PieStyle.SmoothEdgePie:
          // Angles are negated and swapped so that begin stays below end: a slice spanning 30..90
          // becomes -90..-30.
          fBeginAngle = -dp.m_fEndAngle;
          fEndAngle = -dp.m_fBeginAngle;
          CalculateViewAngles2D( scene, ref fBeginAngle, ref fEndAngle );
          scene.Pie.SetAngles( fBeginAngle, fEndAngle );
          shape = scene.Pie;
        break;

        case PieStyle.Torus:
          // The ring's hole uses the torus tube radius, scaled separately on each axis into scene
          // units.
          float fInnerRadius = this.GetTorusRadius2();
          size = scene.ModelScaleSizeNR( fInnerRadius, fInnerRadius );
          scene.RingSegment.m_fInnerRadiusX = size.Width;
          scene.RingSegment.m_fInnerRadiusY = size.Height;

          fBeginAngle = -dp.m_fEndAngle;
          fEndAngle = -dp.m_fBeginAngle;
          CalculateViewAngles2D( scene, ref fBeginAngle, ref fEndAngle );
          scene.RingSegment.SetAngles( fBeginAngle, fEndAngle );
          shape = scene.RingSegment;
        break;

        default:
          return;
      }

      // The bounding square is centred on the slice centre; its top uses +radius because the model
      // y value grows upward, so the top edge has the larger y.
      float fLeft = scene.ModelScaleXNR( dp.m_vecCenter.x - m_fRadius );
      float fTop = scene.ModelScaleYNR( dp.m_vecCenter.y + m_fRadius );
      size = scene.ModelScaleSizeNR( m_fRadius * 2.0f, m_fRadius * 2.0f );

      shape.m_Rect.X = fLeft;
      shape.m_Rect.Y = fTop;
      shape.m_Rect.Width = size.Width;
      shape.m_Rect.Height = size.Height;

      // The shadow pass draws only the shadow and returns before any fill or line is activated.
      if ( rp == RenderPass.SHADOW_P )
      {
        shape.RenderShadow();
        return;
      }

      scene.ActivateFillEffect( m_CurDataPoint.m_FillEffect );
      scene.ActivateLineProperties( m_CurDataPoint.m_LineProps, 0 );
      shape.Render();
    }

    internal override void RenderDataLabelArrow2D(
      SceneGDI scene, 
      DataPoint dataPoint
      )
    {

      PieDataPoint data = (PieDataPoint)dataPoint;

      switch( m_LabelMode )
      {
        // Center mode and any unlisted mode draw no arrow in 2D.
        default:
        break;

        case PieLabelMode.Rim:

          // The same segment sequence as the 3D arrows is drawn, with every model point first
          // mapped into scene coordinates.
          scene.ActivateLineProperties( m_DataLabels.m_ArrowLine, 0 );
          scene.Line.v1 = scene.ModelScale( data.GetArrowBeginPoint() );
          scene.Line.v2 = scene.ModelScale( data.GetArrowEndPoint() );
          scene.Line.Render();

          scene.Line.v1 = scene.ModelScale( data.GetTextPoint() );
          scene.Line.Render();
        break;

        case PieLabelMode.Spider:

          scene.ActivateLineProperties( m_DataLabels.m_ArrowLine, 0 );
          scene.Line.v1 = scene.ModelScale( data.GetArrowBeginPoint() );
          scene.Line.v2 = scene.ModelScale( data.GetArrowEndPoint() );
          scene.Line.Render();

          scene.Line.v1 = scene.ModelScale( data.GetSpiderPoint() );
          scene.Line.Render();

          scene.Line.v2 = scene.ModelScale( data.GetTextPoint() );
          scene.Line.Render();
        break;
      }
    }

    internal override void RenderDataLabel2D( 
      SceneGDI scene, 
      DataPoint dataPoint
      )
    {
      if ( m_DataLabels.MustDrawAtIndex( dataPoint.m_nIndex ) )
      {
        dataPoint.Calculate();

        string strText = GetFormattedString( dataPoint.m_nIndex, m_DataLabels.m_sFormat );

        if ( strText.Length > 0)
        {
          PieDataPoint pdata = (PieDataPoint) dataPoint;          
          HorzAlign origAlign = m_DataLabels.m_Text.HorzAlign;
          Vector v = pdata.GetTextPoint();
          m_DataLabels.m_Text.HorzAlign = this.GetDataLabelHorzAlign(pdata);

          // Only the x and y of the text point are projected through the chart view to find the 2D
          // label position.
          m_DataLabels.m_Text.Render2D( scene, 
            m_Chart.m_View.Project( v.x, v.y ),
            strText );

          m_DataLabels.m_Text.HorzAlign = origAlign;
        }
      }
    }

    #endregion

    #region Pie-related

    internal float GetTorusRadius2()
    {
      // The tube radius is half the smaller of radius and depth: with radius 50 and depth 20 it is
      // 10.
      if ( m_fRadius < m_fDepth )
        return( m_fRadius / 2.0f );

      return( m_fDepth / 2.0f );

    }

    internal float GetTorusRadius1()
    {
      // The ring's centre radius is the radius minus the tube radius, 50 - 10 = 40 in the example
      // above, so the tube's outer edge reaches the full radius.
      return( m_fRadius - this.GetTorusRadius2() );
    }

    #endregion

    #region Virtual member implementation

    internal override void PopulateLegendSeries()
    {
      // A single legend entry stands for the whole series and uses the series-wide border and fill
      // rather than the per-slice ones.
      LegendDataItem item = new LegendDataItem(
        m_sName,
        this.GetLegendMarkShape(),
        m_PieBorder,
        m_PieFillEffect );

      m_Chart.m_Legend.Data.Items.AddEx( item );
    }

    internal override LegendMarkShape GetLegendMarkShape()
    {
      return( LegendMarkShape.Rectangle );
    }

    internal override SeriesType GetSeriesType()
    {
      return( SeriesType.Pie );
    }

    internal override string GetSeriesTypeStr()
    {
      return( "Pie" );
    }

    internal override SeriesTolerance GetSeriesTolerance()
    {
      return( SeriesTolerance.None );
    }


    public override DataSeriesCollection GetDataSeries( 
      DataSeriesMask included, 
      DataSeriesMask excluded,
      bool forceAlign )
    {
      DataSeriesCollection colSeries = base.GetDataSeries( included, excluded, forceAlign );

      // Detachments join the collection only when the include and exclude masks allow the
      // PieDetachments mask.
      if ( this.IsDataSeriesIncluded( included, excluded, DataSeriesMask.PieDetachments ) )
        colSeries.Add( this.Detachments );

      // Alignment happens only when forceAlign is true and the collection is not already aligned.
      if ( ! colSeries.IsAligned() )
      {
        // if forceAlign is false, the collection will be returned unaligned. 
        if ( forceAlign )
          colSeries.Align();
      }
      
      return( colSeries );
    }

    internal override void SetDataSeries( DataSeriesCollection col )
    {     
      base.SetDataSeries( col );

      // Each incoming series with the PieDetachments mask goes through the Detachments setter, so
      // its back pointers are refreshed; if several match, the last one is kept.
      foreach ( DataSeries ds in col )
      {
        if ( ds.m_DataSeriesMask == DataSeriesMask.PieDetachments )
        {
          this.Detachments = ds;
        }
      }
    }

    internal override string GetFormattedString( 
      int index, 
      string sFormatString )
    {      
      if ( sFormatString == null )
        // a null format would cause the renderer to render nothing
        return( "" );
      
      string sFormatCopy = sFormatString;

      // The "<detachment>" placeholder is replaced with this index's detachment value on a copy of
      // the format, and the base class then fills in the remaining commands.
      string sReplace = "<detachment>";

      this.ReplaceFormatCommandSeries( 
        sReplace, 
        m_Detachments, 
        index, 
        ref sFormatCopy );

      return( base.GetFormattedString( index, sFormatCopy ) );
    }
    #endregion

    #region Misc

    internal void CalculateMaxXDetachment()
    {
      // Starting from 0 means the result is never negative and stays 0 in every mode other than
      // Spider.
      m_dMaxXDetachment = 0;
      if ( m_LabelMode == PieLabelMode.Spider )
      {
        int nCategoriesCount = this.GetCategoriesCount();

        for( int i = 0; i < nCategoriesCount; ++i)
        {
          // The shared m_CurDataPoint is reused for the scan, so after the loop it holds the last
          // category's index and calculated state.
          m_CurDataPoint.m_nIndex = i;
          m_CurDataPoint.Calculate();

          double dDetachX = ((PieDataPoint)m_CurDataPoint).GetDetachmentAbsX();

          if ( dDetachX > m_dMaxXDetachment )
            m_dMaxXDetachment = dDetachX;
        }
      }
    }

    private void CalculateViewAngles2D( SceneGDI scene, ref float fBeginAngle, ref float fEndAngle )
    {
      // With equal axis scales the angles are left untouched. Otherwise each angle's point on the
      // circle is scaled and its angle is re-measured: with X scale 2 and Y scale 1, 45 degrees
      // gives atan2(0.707r, 1.414r), about 26.57 degrees.
      if ( scene.m_fModelScaleX != scene.m_fModelScaleY )
      {
        // Calculate the corresponding angle at the begin of the pie once transformed.

        float fAngle = CommonFunctions.Degree2Rad( fBeginAngle );
        float x = scene.m_fModelScaleX * ( m_fRadius * (float) Math.Cos( (double) fAngle ) );
        float y = scene.m_fModelScaleY * ( m_fRadius * (float) Math.Sin( (double) fAngle ) );
        fBeginAngle = (float)Math.Atan2( (double)y, (double)x );

        // Calculate the corresponding angle at the end of the pie once transformed.

        fAngle = CommonFunctions.Degree2Rad( fEndAngle );
        x = scene.m_fModelScaleX * ( m_fRadius * (float) Math.Cos( (double) fAngle ) );
        y = scene.m_fModelScaleY * ( m_fRadius * (float) Math.Sin( (double) fAngle ) );
        fEndAngle = (float)Math.Atan2( (double)y, (double)x );

        // Atan2 returns values in the range -pi to pi, so a span that crosses 180 degrees can come
        // back reversed: 170..190 gives an end of -170, which is corrected to 190.
        if ( fEndAngle < fBeginAngle )
          fEndAngle += 2 * (float) Math.PI;

        // Convert the Radians to Degrees.

        fBeginAngle = CommonFunctions.Rad2Degree( fBeginAngle );
        fEndAngle = CommonFunctions.Rad2Degree( fEndAngle );
      }
    }
    #endregion

    #region ISerializable-related - Not available at the moment

    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void CreateNonSerializedObjects()
    {
      base.CreateNonSerializedObjects();

      // The render paths cast m_CurDataPoint to PieDataPoint, so one is created here whenever none
      // exists.
      if ( m_CurDataPoint == null )
        m_CurDataPoint = new PieDataPoint();
    }

    #endregion


    internal Xceed.Chart.GraphicsCore.HorzAlign GetDataLabelHorzAlign(
      PieDataPoint data )
    {

      // Center labels are centred. Otherwise a middle angle above 90 and up to 270, such as 180,
      // aligns Near, while 45 or exactly 90 aligns Far.
      if( m_LabelMode == PieLabelMode.Center )
        return( HorzAlign.Center );

      if( data.m_fMiddleAngle > 90 && data.m_fMiddleAngle <= 270 )
        return( HorzAlign.Near );

      return( HorzAlign.Far );
    }
  }
}
