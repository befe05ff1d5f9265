/*
 * Draws a data series as a connected line in 2D and 3D charts. Beyond the inherited X/Y data, it
 * adds a Z-value data series, a line style (plain line, tape, tube or ellipsoid), a line border
 * and fill, a width and depth, and a multi-line mode that lets the series stack on or overlap
 * preceding line series. AddXYZ appends to the parallel data series, and
 * GetDataSeries/SetDataSeries expose and replace the Z series by its mask. PrepareForRender
 * rebuilds the LineGroup; its stack group then supplies the Y range and the total, percent and
 * cumulative label values. The segment renderers read the current and next data points from shared
 * fields, so those fields must be filled before each call.
 */
namespace Xceed.Chart.Core
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Design;
  using System.Runtime.InteropServices;
  using Xceed.Chart.GraphicsCore;
  using Xceed.Chart.GraphicsGL;
  using Xceed.Chart.Graphics2D;
  using Xceed.Chart.Graphics2D.Shapes;
  using Xceed.Chart.Standard;
  using Xceed.Chart.Utilities;

  /// <summary>
  /// Represents a collection of data point series displayed as line(s) in a Chart control.
  /// </summary>
  /// <example>This example creates two sample LineSeries objects and attaches it to an instance of
  /// a chart control named <b>chart</b>: <code>
  /// //Create a line series.
  /// LineSeries ls1 = new LineSeries();
  /// 
  /// //Add numeric values and labels to the line series.
  /// ls1.AddY( 5, "Samples 1" );
  /// // .. Add other values
  /// 
  /// // Create a second line series.
  /// LineSeries ls2 = new LineSeries();
  /// 
  /// //Add numeric values and labels to the line series.
  /// ls2.AddY( 2323, "Response time" );
  /// // .. Add other values
  /// 
  /// //Add both line series objects to a chart component: 
  /// chart.Series.Add( ls1 );
  /// chart.Series.Add( ls2 );
  /// 
  /// //Show the chart
  /// chart.Visible = true;
  /// </code></example>
  /// <seealso cref="Xceed.Chart.Core.SeriesBase">SeriesBase derived classes</seealso>
  [Serializable]
  [ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
  public class LineSeries : XYScatterSeries
  {
    [EditorBrowsable(EditorBrowsableState.Never)]
    public LineSeries()
    {
      LineStyle = LineSeriesStyle.Line;
      m_nDepthPercent = 50;
      m_fLineWidth = 1;
      m_MultiLineMode = MultiLineMode.Series;

      // The Z series carries the ZValues mask, which is how GetDataSeries includes it and
      // SetDataSeries recognises a replacement.
      m_ZValues = new DataSeries( DataSeriesType.Double, "Z Value", DataSeriesMask.ZValues );

      // This fill is used for tape, tube and ellipsoid segments. The plain Line style is drawn
      // with the border instead.
      m_LineFillEffect = new FillEffect();
      m_LineFillEffect.SetSolidColor( Color.Red );
      m_LineBorder = new LineProperties();
    }

    #region Public DOM

    /// <summary>
    /// The line group and data point fields are rebuilt after deserialization. Each null check
    /// keeps any object that already exists, so calling this twice does not discard state.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void CreateNonSerializedObjects()
    {
      base.CreateNonSerializedObjects();

      if( m_LineGroup == null )
        m_LineGroup = new LineGroup();

      if( m_PrevDataPoint == null )
        m_PrevDataPoint = new LineDataPoint();

      if( m_CurDataPoint == null )
        m_CurDataPoint = new LineDataPoint();

      if( m_NextDataPoint == null )
        m_NextDataPoint = new LineDataPoint();

      if( m_Segment == null )
        m_Segment = new Segment();
    }

    #endregion

    #region XYZ Data value addition

    /// <summary>
    /// adds a value consisting of 3 numbers
    /// </summary>
    public void AddXYZ( double y, double x, double z )
    {
      // Y, X and Z are appended in step so that a single index addresses all three. This overload
      // adds no label, so the label series can end up shorter than the values.
      m_Values.Add( y );
      m_XValues.Add( x );
      m_ZValues.Add( z );
    }

    /// <summary>
    /// adds a value consisting of 3 numbers and a label
    /// </summary>
    public void AddXYZ( double y, double x, double z, string label )
    {
      m_Values.Add( y );
      m_XValues.Add( x );
      m_ZValues.Add( z );
      m_Labels.Add( label );
    }

    /// <summary>
    /// adds a value consisting of three numbers, a label, and a FillEffect object
    /// </summary>
    public void AddXYZ( double y, double x, double z, string label, FillEffect pointFE )
    {
      m_Values.Add( y );
      m_XValues.Add( x );
      m_ZValues.Add( z );
      m_Labels.Add( label );
      // A null fill adds nothing, so FillEffects grows only on non-null calls and its count can
      // fall behind the value count.
      if( pointFE != null )
        m_Appearance.FillEffects.Add( pointFE );
    }

    /// <summary>
    /// adds a value and 4 attributes
    /// </summary>
    public void AddXYZ( double y, double x, double z, string label, FillEffect pointFE, LineProperties pointBorder )
    {
      m_Values.Add( y );
      m_XValues.Add( x );
      m_ZValues.Add( z );
      m_Labels.Add( label );
      if( pointFE != null )
        m_Appearance.FillEffects.Add( pointFE );
      if( pointBorder != null )
        m_Appearance.LineProperties.Add( pointBorder );
    }

    #endregion

    /// <summary>
    /// Allows you to control how the line series will be displayed is several line series are contigious
    /// </summary>
    [Category( "Options" ), Description( "Controls the multi line mode of the line series." ), DefaultValue( MultiLineMode.Series )]
    public MultiLineMode MultiLineMode
    {
      get
      {
        return m_MultiLineMode;
      }
      set
      {
        // Stacked and overlapped modes need an anchor: an earlier line series that is in Series
        // mode. The loop walks back past other non-Series lines until it finds one. For [Line A
        // (Series), Bar, Line B (Stacked), this], it steps from B to A and stops. If no anchor
        // exists it throws and leaves the mode unchanged. The series must already belong to a
        // collection. Setting Series mode skips the check.
        if( value == MultiLineMode.Overlaped || value == MultiLineMode.Stacked || value == MultiLineMode.StackedPercent )
        {
          int nIndex = m_SeriesCollection.GetIndexFromSeries( this );
          int nPrev = m_SeriesCollection.GetPrevFromType( SeriesType.Line, nIndex );
          while( nPrev != -1 )
          {
            LineSeries line = (LineSeries)m_SeriesCollection[nPrev];

            if( line.MultiLineMode == MultiLineMode.Series )
              break;

            nPrev = m_Chart.Series.GetPrevFromType( SeriesType.Line, nPrev );
          }
          if( nPrev == -1 )
            throw new Exception( "Preceding series of type LineSeries with MultiLineMode set to Series was not found in the series collection" );
        }
        m_MultiLineMode = value;
      }
    }

    /// <summary>
    /// Gives you access to a DataSeries object representing the z coordinates of the line points
    /// </summary>
    [Category( "Data Series" ), Description( "z values data series." )]
    public DataSeries ZValues
    {
      get
      {
        return m_ZValues;
      }
      set
      {
        // After the replacement, the back pointers are rebound to this series so that the new data
        // series refers to its new owner.
        DataSeries.ReplaceDataSeries( this, ref m_ZValues, value );
        new ReflectorReplicator().UpdateBackpointers( this, this );
      }
    }

    /// <summary>
    /// Gives you access to the LineProperites object that control the apearance of the segements when LineStyle is set to Line
    /// </summary>
    [Category( "Series Appearance" ), Description( "Controls the appearance of the line borders." )]
    public LineProperties LineBorder
    {
      get
      {
        return m_LineBorder;
      }
      set
      {
        m_LineBorder = value;
      }
    }

    /// <summary>
    /// Gives you access to the FillEffect object that control the apearance of the segments when LineStyle is different from Line
    /// </summary>
    [Category( "Series Appearance" ), Description( "Controls the fill effect applied on the lines." )]
    public FillEffect LineFillEffect
    {
      get
      {
        return m_LineFillEffect;
      }
      set
      {
        m_LineFillEffect = value;
      }
    }

    /// <summary>
    /// Controls the style of the line (standard line, tube, tape, ...)
    /// </summary>
    [Category( "Options" ), Description( "Controls the style of the lines." ), DefaultValue( LineSeriesStyle.Line )]
    public LineSeriesStyle LineStyle
    {
      get
      {
        return m_LineStyle;
      }
      set
      {
        m_LineStyle = value;
      }
    }

    /// <summary>
    /// Allows you to control the width of the line in case it is using LineStyle.Line
    /// </summary>
    [Category( "Options" ), Description( "Controls the width of the line in model units." ), DefaultValue( 1f )]
    public float LineWidth
    {
      get
      {
        return m_fLineWidth;
      }
      set
      {
        m_fLineWidth = value;
      }
    }

    /// <summary>
    /// Lets you control the depth of the line in percentage of the series (when the line is not simple)
    /// </summary>
    [Category( "Options" ), Description( "Controls the depth of the line in percents of the series depth when the LineStyle is set to Tape, Tube or Ellipsoid." ), DefaultValue( 50 )]
    public int DepthPercent
    {
      get
      {
        return m_nDepthPercent;
      }
      set
      {
        m_nDepthPercent = value;
      }
    }

    /// <summary>
    /// Allows you to control whether line segemnts should have different depth
    /// </summary>
    [Category( "Options" ), Description( "Specifies whether custom Z positions should be used." ), DefaultValue( false )]
    public bool UseZValues
    {
      get
      {
        return m_bUseZValues;
      }
      set
      {
        m_bUseZValues = value;
      }
    }

    #region Internal child access

    internal override int GetCategoriesCount()
    {
      int count = base.GetCategoriesCount();
      // With Z values in use, the category count is capped by the shortest series. For example, 10
      // X/Y values and 8 Z values give 8.
      if( m_bUseZValues == true )
        count = Math.Min( count, ZValues.Count );
      return count;
    }

    public override DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign )
    {
      DataSeriesCollection arrDataSeries = base.GetDataSeries( included, excluded, forceAlign );

      // Z values are added after the inherited series, so alignment (when forced) also covers
      // them.
      if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.ZValues ) == true )
        arrDataSeries.Add( ZValues );

      if( arrDataSeries.IsAligned() == false && forceAlign == true )
        arrDataSeries.Align();

      return arrDataSeries;
    }

    /// <summary>
    /// Depending on the MultiLineMode of the line series may artificially inflate the equal data values
    /// </summary>
    internal override void GetEqualMinMaxInflate( ref double rMin, ref double rMax )
    {
      // When min and max are equal, the range is widened so it is not zero-width. Series and
      // Overlaped turn 5..5 into 4..6. Stacked turns it into 5..6. Any other mode, such as
      // StackedPercent, is left unchanged.
      switch( m_MultiLineMode )
      {
        default:
          return;

        case MultiLineMode.Series:
        case MultiLineMode.Overlaped:
          rMin -= 1;
          rMax += 1;
          break;

        case MultiLineMode.Stacked:
          rMax += 1;
          break;
      }
    }

    internal override string GetFormattedString( int index, string sFormatString )
    {
      if( sFormatString == null )
        return "";

      StackGroup group = m_LineGroup.m_StackGroup;
      string sResult = sFormatString;

      // The total, percent and cumulative tokens are filled only when the stack group holds more
      // than one series. Otherwise they are left for the base formatter.
      if( group.m_arrSeries.Count > 1 )
      {
        double tmpMinSum = 0;
        double tmpMaxSum = 0;
        double dValue = CommonFunctions.ToDouble( m_Values.GetValueForIndex( index ) );

        group.GetPosNegSumForCategory( index, ref tmpMaxSum, ref tmpMinSum );
        // Only sums of the same sign are used. With category values 3, 5 and -2 and this value 5,
        // the baseline is 8 and the percent is 0.625.
        double dBaseline = dValue >= 0 ? tmpMaxSum : tmpMinSum;

        // A same-sign sum of zero gives a percent of 0.
        double dPercent = dBaseline == 0.0 ? 0.0 : dValue / dBaseline;

        group.GetPosNegSumForCategoryUptoIndex( index, m_nLineIndexInGroup, ref tmpMaxSum, ref tmpMinSum );

        // The cumulative value is the group's same-sign sum up to this line's index, plus this
        // value. A sum of 3 before this line and a value of 5 give 8.
        double dCumulative = dValue >= 0 ? tmpMaxSum : tmpMinSum;
        dCumulative += dValue;

        ReplaceFormatCommandValue( "<total>", dBaseline, m_TotalValueFormat, ref sResult );
        ReplaceFormatCommandValue( "<percent>", dPercent, m_PercentValueFormat, ref sResult );
        ReplaceFormatCommandValue( "<cumulative>", dCumulative, m_CumulativeValueFormat, ref sResult );

      }//if
      // The Z value token is replaced whatever the group size, before the base formatter handles
      // the remaining tokens.
      ReplaceFormatCommandSeries( "<zvalue>", m_ZValues, index, ref sResult );

      return base.GetFormattedString( index, sResult );
    }

    internal override void GetInflateMinMax( Axis axis, InflateInfo info )
    {
      if( m_bInflateMargins == false )
        return;

      // Margins are recomputed from scratch on each call, starting from a reset.
      info.Reset();

      if( m_Markers.m_bVisible == true )
      {
        info.InflateWithSizeWidth( axis, m_Markers.m_fWidth );
        info.InflateWithSizeHeight( axis, m_Markers.m_fHeight );
        // When AutoDepth is on, the marker depth comes from the series, so it does not inflate the
        // Z margin.
        if( m_Markers.AutoDepth == false )
          info.InflateWithSizeDepth( axis, m_Markers.m_fDepth );
      }

      if( m_LineStyle != LineSeriesStyle.Line )
      {
        // Thick styles need depth room. Without Z values the room is a percent of the series
        // depth; with Z values it is half the line width around each point.
        if( m_bUseZValues == false )
          info.InflateWithPercentDepth( axis, this, m_nDepthPercent );
        else
          info.InflateWithSizeDepth( axis, m_fLineWidth / 2f );
      }
    }

    internal override void GetLegendLineInfo( out LineProperties lp )
    {
      // Plain lines and marker-decorated series take the legend line from the current data point's
      // line properties.
      if( m_LineStyle == LineSeriesStyle.Line || m_Markers.Visible == true )
        lp = m_CurDataPoint.m_LineProps;
      else
        base.GetLegendLineInfo( out lp );
    }

    internal override LegendMarkShape GetLegendMarkShape()
    {
      // Markers take priority over the line style. A plain line without markers shows no legend
      // mark, and the thick styles show a rectangle.
      if( m_Markers.m_bVisible == true )
        return SeriesBase.GetShapeFromPointStyle( m_Markers.m_Style );
      else if( m_LineStyle == LineSeriesStyle.Line )
        return LegendMarkShape.None;
      else
        return LegendMarkShape.Rectangle;
    }

    internal float GetLineDepth()
    {
      // The tape, tube and ellipsoid segments use this depth as their thickness.
      return m_CurDataPoint.GetAbsZSize();
    }

    internal override object GetMaxValue( DimensionType DimType, int nAxisId )
    {
      // Y extents come from the stack group, so stacked lines report their stacked totals rather
      // than their own raw values.
      if( DimType == DimensionType.YDimension )
        return m_LineGroup.m_StackGroup.GetMaxValue();

      if( DimType == DimensionType.ZDimension )
      {
        // When Z values are off, the Z range collapses to 0.
        if( m_bUseZValues == true )
          return m_ZValues.GetMaxValueDbl();
        else
          return 0;
      }

      return base.GetMaxValue( DimType, nAxisId );
    }

    internal override object GetMinValue( DimensionType DimType, int nAxisId )
    {
      if( DimType == DimensionType.YDimension )
        return m_LineGroup.m_StackGroup.GetMinValue();

      if( DimType == DimensionType.ZDimension )
      {
        if( m_bUseZValues == true )
          return m_ZValues.GetMinValueDbl();
        else
          return 0;
      }

      return base.GetMinValue( DimType, nAxisId );
    }

    internal override int GetSeriesIndex()
    {
      // Stacked and overlapped lines reuse the index of the nearest earlier Series-mode line, so
      // they share its slot. For [Line A (Series), Line B (Stacked)], B returns A's index. If
      // there is no such line, the result is -1.
      if( m_MultiLineMode == MultiLineMode.Series )
        return base.GetSeriesIndex();

      int nIndex;
      for( nIndex = m_SeriesCollection.GetIndexFromSeries( this ) - 1; nIndex >= 0; nIndex-- )
      {
        SeriesBase series = m_SeriesCollection[nIndex];
        if( series.GetSeriesType() != SeriesType.Line )
          continue;

        LineSeries line = (LineSeries)series;

        if( line.MultiLineMode != MultiLineMode.Series )
          continue;

        return line.GetSeriesIndex();
      }

      return -1;
    }

    internal override int GetSeriesSpan()
    {
      // Only an anchoring Series-mode line with a visible group takes up a slot. Lines that share
      // another line's slot contribute 0.
      if( m_MultiLineMode != MultiLineMode.Series )
        return 0;

      if( m_LineGroup.IsGroupVisible() == false )
        return 0;

      return 1;
    }

    internal override SeriesType GetSeriesType()
    {
      return SeriesType.Line;
    }

    internal override string GetSeriesTypeStr()
    {
      return "Line";
    }

    internal override bool HasLegendLine()
    {
      return m_LineStyle == LineSeriesStyle.Line;
    }

    internal override void PopulateLegendSeries()
    {
      LegendDataItem item = new LegendDataItem();

      item.Text = m_sName;
      item.MarkShape = GetLegendMarkShape();

      // With markers, the legend mark shows the marker look and the line border is drawn through
      // it. Without markers, the mark uses the line's own border and fill.
      if( m_Markers.m_bVisible == true )
      {
        item.m_MarkLineProps = m_Markers.Border;
        item.m_MarkFillEffect = m_Markers.FillEffect;
        item.m_LineProps = m_LineBorder;
      }
      else
      {
        switch( m_LineStyle )
        {
          case LineSeriesStyle.Line:
            item.m_LineProps = m_LineBorder;
            break;

          case LineSeriesStyle.Tape:
          case LineSeriesStyle.Tube:
          case LineSeriesStyle.Ellipsoid:
            // A zero-width black line, used for the thick styles.
            item.m_LineProps = new LineProperties( 0, Color.Black );
            break;
        }
        item.m_MarkLineProps = m_LineBorder;
        item.m_MarkFillEffect = m_LineFillEffect;
      }

      m_Chart.m_Legend.Data.Items.AddEx( item );
    }

    internal override void PrepareForRender()
    {
      base.PrepareForRender();
      // This runs after the base preparation and sets m_nLineIndexInGroup, which
      // GetFormattedString uses for the cumulative sums.
      m_LineGroup.Rebuild( this, m_Chart.Series, ref m_nLineIndexInGroup );
    }

    internal override void Render2D( SceneGDI scene, RenderPass rp )
    {
      RenderDataPointsAndSegments2D( scene, rp );
    }

    internal override void Render( SceneGL scene, RenderPass rp )
    {
      RenderDataPointsAndSegments( scene, rp );
    }

    internal override void RenderDataPoint( SceneGL scene )
    {
      if( m_LineStyle != LineSeriesStyle.Line )
        return;

      // Joint points are drawn only for plain lines, and only in the opaque contour pass, so each
      // vertex is drawn once.
      if( m_RenderPass != RenderPass.OpaqueContours )
        return;

      if( m_CurDataPoint.m_LineProps.CanRender() == false )
        return;

      Color color = m_CurDataPoint.m_LineProps.Color;
      m_CurDataPoint.GetCenter( ref scene.Point.v );

      // The point size matches the line width so the vertex fills the corner between two segments.
      scene.Point.PointSize = (float)m_CurDataPoint.m_LineProps.Width;

      scene.Point.RenderBorder();
    }

    protected void RenderRotatedSegment2D( SceneGDI scene, ShapeBase shape, RenderPass rp )
    {
      // Both centers are converted to scene coordinates so that the length and angle are measured
      // in the space being drawn.
      float x1 = scene.ModelScaleXNR( m_CurDataPoint.GetXCenter() );
      float y1 = scene.ModelScaleYNR( m_CurDataPoint.GetYCenter() );
      float x2 = scene.ModelScaleXNR( m_NextDataPoint.GetXCenter() );
      float y2 = scene.ModelScaleYNR( m_NextDataPoint.GetYCenter() );

      float depth = scene.ModelMinScaleNR( GetLineDepth() );
      float length = (float)Math.Sqrt( Math.Pow( x1 - x2, 2 ) + Math.Pow( y1 - y2, 2 ) );
      float angle = (float)Math.Atan2( y2 - y1, x2 - x1 );

      // The shape is built upright: centred on x=0, depth wide, and running from y=0 to y=length.
      // The translate and rotate then place it. Points (0,0) and (10,0) give a length of 10 and an
      // angle of 0, so the -90 degree turn lays the 0..10 span along +x.
      shape.m_Rect = new RectangleF( -depth / 2, 0, depth, length );
      System.Drawing.Drawing2D.GraphicsState state = scene.BeginTransform();
      scene.TranslateTransform( x1, y1 );
      scene.RotateTransform( CommonFunctions.Rad2Degree( angle ) - 90 );

      // The shadow pass draws only the shadow; the fill and border are applied in the other
      // passes.
      if( rp == RenderPass.Shadows )
        shape.RenderShadow();
      else
      {
        scene.ActivateFillEffect( m_Segment.m_FillEffect );
        scene.ActivateLineProperties( m_Segment.m_LineProps, 0 );
        shape.Render();
      }

      // Restoring the saved state keeps the translate and rotate from affecting later drawing.
      scene.EndTransform( state );
    }

    internal override void RenderSegment2D( SceneGDI scene, RenderPass rp )
    {
      // In 2D, Tape is drawn as a flat line, and Tube and Ellipsoid become a rotated rectangle and
      // ellipse. Styles not listed draw nothing.
      switch( m_LineStyle )
      {
        default:
          return;

        case LineSeriesStyle.Tape:
        case LineSeriesStyle.Line:
          if( m_Segment.m_LineProps.CanRender() == false )
            return;

          scene.Line.v1 = scene.ModelScaleNR( m_CurDataPoint.GetXCenter(), m_CurDataPoint.GetYCenter() );
          scene.Line.v2 = scene.ModelScaleNR( m_NextDataPoint.GetXCenter(), m_NextDataPoint.GetYCenter() );

          if( rp != RenderPass.Shadows )
          {
            scene.ActivateLineProperties( m_Segment.m_LineProps, 0 );

            // Round caps make consecutive thick segments overlap smoothly at shared vertices
            // instead of leaving notched corners.
            if( m_Segment.m_LineProps.Width > 1 )
            {
              Pen pen = scene.m_ActivePen.PrimaryPen;
              pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
              pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            }

            scene.Line.Render();
          }
          else
            scene.Line.RenderShadow( m_Segment.m_LineProps );
          break;

        case LineSeriesStyle.Tube:
          RenderRotatedSegment2D( scene, scene.Rectangle, rp );
          break;

        case LineSeriesStyle.Ellipsoid:
          RenderRotatedSegment2D( scene, scene.Ellipse, rp );
          break;
      }
    }

    internal override void RenderSegment( SceneGL scene )
    {
      switch( m_LineStyle )
      {
        case LineSeriesStyle.Tape:
          {
            // Half the depth on each side of a point's Z center. A depth of 4 at z=10 spans z=8 to
            // z=12.
            float depth = GetLineDepth() / 2.0f;
            GL2SidedQuad quad = scene.Quad2S;
            float xCenter = m_CurDataPoint.GetXCenter();
            float zCenter = m_CurDataPoint.GetZCenter();
            float xNextCenter = m_NextDataPoint.GetXCenter();
            float zNextCenter = m_NextDataPoint.GetZCenter();

            // The quad joins the two points at their Y ends and spans the depth at each end, so
            // the tape can slope in Z when the points' Z centers differ.
            quad.v1.SetXYZ( xCenter, m_CurDataPoint.m_fYEnd, zCenter - depth );
            quad.v2.SetXYZ( xCenter, m_CurDataPoint.m_fYEnd, zCenter + depth );
            quad.v3.SetXYZ( xNextCenter, m_NextDataPoint.m_fYEnd, zNextCenter + depth );
            quad.v4.SetXYZ( xNextCenter, m_NextDataPoint.m_fYEnd, zNextCenter - depth );

            scene.RenderPrimitive( quad, m_Segment.m_FillEffect, m_Segment.m_LineProps );
          }
          break;

        case LineSeriesStyle.Line:
          // Plain lines are drawn only in the opaque contour pass; other passes do nothing for
          // this style.
          if( m_RenderPass != RenderPass.OpaqueContours )
            break;

          if( m_Segment.m_LineProps.CanRender() == false )
            break;

          m_CurDataPoint.GetCenter( ref scene.Line.v1 );
          m_NextDataPoint.GetCenter( ref scene.Line.v2 );
          scene.ActivateLineProperties( m_Segment.m_LineProps );
          scene.Line.RenderBorder();
          break;

        case LineSeriesStyle.Tube:
          {
            // The tube is a cylinder whose width and depth both equal the line depth, and whose
            // height is the distance between the two centers.
            float depth = GetLineDepth();
            Vector v1 = new Vector();
            Vector v2 = new Vector();
            Vector v3 = new Vector();
            m_CurDataPoint.GetCenter( ref v2 );
            m_NextDataPoint.GetCenter( ref v1 );
            v3.Subtract( ref v2, ref v1 );
            float height = v3.GetLength();

            scene.BeginTransform();
            // The upright segment is moved to the middle of its points and turned from Y onto the line between them.
            scene.SetTranslationNF( ( v1.x + v2.x ) / 2, ( v1.y + v2.y ) / 2, ( v1.z + v2.z ) / 2 );
            // The angle between the Y axis and the segment, turned about the axis (z, 0, -x),
            // which is perpendicular to both. A vertical segment (0, 5, 0) gives 0 degrees. A
            // segment along x, (5, 0, 0), gives 90 degrees about (0, 0, -5).
            scene.SetRotationNF( (float)( Math.Acos( v3.y / height ) * 180.0 / Math.PI ), v3.z, 0, -v3.x );
            // The cylinder is centred at the origin because the translation already places it
            // between the points.
            scene.Cylinder.Center.SetXYZ( 0, 0, 0 );
            scene.Cylinder.Dimensions.SetXYZ( depth, height, depth );
            scene.RenderPrimitive( scene.Cylinder, m_Segment.m_FillEffect, m_Segment.m_LineProps );
            scene.EndTransform();
          }
          break;

        case LineSeriesStyle.Ellipsoid:
          {
            float depth = GetLineDepth();
            Vector v1 = new Vector();
            Vector v2 = new Vector();
            Vector v3 = new Vector();
            m_CurDataPoint.GetCenter( ref v2 );
            m_NextDataPoint.GetCenter( ref v1 );
            v3.Subtract( ref v2, ref v1 );
            float height = v3.GetLength();

            scene.BeginTransform();
            // The upright segment is moved to the middle of its points and turned from Y onto the line between them.
            scene.SetTranslationNF( ( v1.x + v2.x ) / 2, ( v1.y + v2.y ) / 2, ( v1.z + v2.z ) / 2 );
            scene.SetRotationNF( (float)( Math.Acos( v3.y / height ) * 180.0 / Math.PI ), v3.z, 0, -v3.x );
            // This repeats the tube placement with a sphere stretched to depth by length by depth,
            // which produces an ellipsoid along the segment.
            scene.Sphere.Center.SetXYZ( 0, 0, 0 );
            scene.Sphere.Dimensions.SetXYZ( depth, height, depth );
            scene.RenderPrimitive( scene.Sphere, m_Segment.m_FillEffect, m_Segment.m_LineProps );
            scene.EndTransform();
          }
          break;
      }
    }

    internal override void SetDataSeries( DataSeriesCollection col )
    {
      base.SetDataSeries( col );

      foreach( DataSeries ds in col )
      {
        // The Z series is assigned through the property, so its back pointers are rebound to this
        // series.
        if( ds.m_DataSeriesMask == DataSeriesMask.ZValues )
          ZValues = ds;
      }
    }
    #endregion

    #region Data
    internal FillEffect m_LineFillEffect;
    internal LineProperties m_LineBorder;
    internal LineSeriesStyle m_LineStyle;
    internal float m_fLineWidth;
    internal int m_nDepthPercent;
    /// <summary>
    /// This flag controls whether the Z range, the category count and the depth margins use the Z
    /// series.
    /// </summary>
    internal bool m_bUseZValues;

    internal MultiLineMode m_MultiLineMode;

    /// <summary>
    /// The position within the stack group is reset by LineGroup.Rebuild on each PrepareForRender.
    /// </summary>
    [NonSerialized]
    internal int m_nLineIndexInGroup;
    /// <summary>
    /// The group is not serialized and is recreated in CreateNonSerializedObjects.
    /// </summary>
    [NonSerialized, ChildFieldAttribute]
    internal LineGroup m_LineGroup;
    internal DataSeries m_ZValues;
    #endregion
  }
}
