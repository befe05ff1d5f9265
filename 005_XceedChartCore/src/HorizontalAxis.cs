/*
 * Works out where an axis running along x sits and how long it is, then draws its ticks, constant
 * lines and volumetric body in both the 3D GL scene and the 2D GDI scene.
 * CalculateCenterAndDimensions must run first: it fills m_CenterVector and m_DimensionsVector,
 * which the begin and end vectors, text origins, ticks and the volumetric body all read. Each 3D
 * renderer has a 2D twin that follows the same rules. Values are mapped to x through
 * GetValueCoordinate, anything outside the ruler is skipped, and IsOnTop flips which way ticks and
 * texts point. Both constant-line renderers get their x and y range from GetConstLine.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// An axis running along x, from the chart's BeginX to EndX unless the ruler percentages narrow
  /// it. It lies at the front bottom, front top or back top edge of the chart box.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class HorizontalAxis : Axis
  {
    #region Constructors

    /// <summary>
    /// Defaults to a front-bottom axis that scales by dimension. Three sync positions are added,
    /// each with value 0 and its flag false. CalculateCenterAndDimensions only uses the ones
    /// returned as active.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public HorizontalAxis()
    {
      ScaleMode = AxisScaleMode.Dimension;
      m_AxisOrientation = AxisOrientation.Horizontal;
      m_PredefinedPos = AxisPredefinedPosition.FrontBottom;

      // Sync positions on the two vertical axes and on the depth axis.
      m_arrAxisPositions.Add( new AxisPosition( ( int )StandardAxis.MainVertical, 0, false ) );
      m_arrAxisPositions.Add( new AxisPosition( ( int )StandardAxis.SecondaryVertical, 0, false ) );
      m_arrAxisPositions.Add( new AxisPosition( ( int )StandardAxis.MainDepth, 0, false ) );
    }

    #endregion

    #region Public Methods

    public override void CreateNonSerializedObjects()
    {
      // Clearing before adding keeps exactly three allowed walls however many times this runs, for
      // example again after deserialization.
      base.CreateNonSerializedObjects();

      // A horizontal axis can draw grid lines on the back, front and floor walls.
      m_arrAllowedWalls.Clear();
      m_arrAllowedWalls.Add( ChartWallType.Back );
      m_arrAllowedWalls.Add( ChartWallType.Front );
      m_arrAllowedWalls.Add( ChartWallType.Floor );
    }

    #endregion

    #region Internal Methods

    internal override void CalculateCenterAndDimensions()
    {
      // At 0 and 100 percent the axis reaches the outer edges (over the side walls).
      float fBegin = m_AxisRuler.m_nPositionStartPercent == 0 ? m_Chart.m_fOuterBeginX : m_AxisRuler.m_fBegin;
      float fEnd = m_AxisRuler.m_nPositionEndPercent == 100 ? m_Chart.m_fOuterEndX : m_AxisRuler.m_fEnd;

      // Example: fBegin -5 and fEnd 40 give a length of 45 and a center x of 17.5. The y and z
      // extents both equal the axis width, so the axis is a square bar.
      m_DimensionsVector.x = fEnd - fBegin;
      m_DimensionsVector.y = m_fWidth;
      m_DimensionsVector.z = m_fWidth;

      m_CenterVector.x = fBegin + m_DimensionsVector.x / 2;

      // Bottom axes sit on the outer begin Y, while top axes sit on the inner m_fEndY. A position
      // not listed here leaves y and z unchanged by this switch.
      switch( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontBottom:
          m_CenterVector.y = m_Chart.m_fOuterBeginY;
          m_CenterVector.z = m_Chart.m_fOuterBeginZ;
          break;

        case AxisPredefinedPosition.FrontTop:
          m_CenterVector.y = m_Chart.m_fEndY;
          m_CenterVector.z = m_Chart.m_fOuterBeginZ;
          break;

        case AxisPredefinedPosition.BackTop:
          m_CenterVector.y = m_Chart.m_fEndY;
          m_CenterVector.z = m_Chart.m_fOuterEndZ;
          break;
      }

      // An active sync position overrides the predefined one; the value is clamped so the axis
      // stays on the chart.
      AxisPosition pos = m_arrAxisPositions.GetActiveYAxis();
      if( pos != null )
        m_CenterVector.y = GetSyncCoordinate( pos );

      pos = m_arrAxisPositions.GetActiveZAxis();
      if( pos != null )
        m_CenterVector.z = GetSyncCoordinate( pos );

      // The offset moves the axis away from the chart, after any sync.
      m_CenterVector.y += IsOnTop() ? m_fPositionOffset : -m_fPositionOffset;
    }

    /// <summary>
    /// Gives the x slot of category nIndex: half a unit on either side of its index, with begin
    /// the smaller x. An empty scale falls back to the whole chart width.
    /// </summary>
    internal void GetCategoryBeginEnd( int nIndex, ref float fXBegin, ref float fXEnd )
    {
      if( m_Scale.GetTotal() == 0.0 )
      {
        fXBegin = m_Chart.m_fBeginX;
        fXEnd = m_Chart.m_fEndX;
      }
      else
      {
        // Example: index 2 spans the values 1.5 to 2.5, so each category gets one unit of scale
        // centered on its index.
        fXBegin = GetValueCoordinate( nIndex - 0.5 );
        fXEnd = GetValueCoordinate( nIndex + 0.5 );
      }

      // If the scale maps the lower value to the larger x, swapping restores begin <= end, so
      // callers can always rely on that order.
      if( fXBegin > fXEnd )
      {
        float fTemp = fXBegin;
        fXBegin = fXEnd;
        fXEnd = fTemp;
      }
    }

    internal override Vector GetBeginVector()
    {
      // The begin and end points are the two ends of the axis center line along x. They keep the
      // center's y and z, and they are only meaningful after CalculateCenterAndDimensions.
      Vector vecBegin = m_CenterVector;
      vecBegin.x -= m_DimensionsVector.x / 2;
      return vecBegin;
    }

    internal override Vector GetEndVector()
    {
      Vector vecEnd = m_CenterVector;
      vecEnd.x += m_DimensionsVector.x / 2;
      return vecEnd;
    }

    /// <summary>
    /// Texts stand below (or above, at the top) the axis; staggered texts cycle through
    /// m_nStaggerLevels rows.
    /// </summary>
    internal override bool GetTextOrigin( ref Vector vecOrigin, int nIndex, double dValue, float fOffset )
    {
      float fSign = IsOnTop() ? 1 : -1;

      vecOrigin.x = GetValueCoordinate( dValue );
      vecOrigin.z = m_CenterVector.z;
      vecOrigin.y = m_CenterVector.y + fOffset;

      // A value whose x falls outside the ruler gets no text. The false return tells the caller to
      // skip it.
      if( !IsCoordinateInRuler( vecOrigin.x ) )
        return false;

      // Example: with 3 levels, texts 0, 1, 2, 3 are shifted by 0, 1, 2 and 0 stagger offsets,
      // away from the chart. Requiring levels > 0 avoids a modulo by zero.
      if( m_bStaggerTexts && m_nStaggerLevels > 0 )
        vecOrigin.y += fSign * m_fStaggerOffset * ( nIndex % m_nStaggerLevels );

      return true;
    }

    internal override void RenderConstLines2D( SceneGDI scene )
    {
      scene.ActivateFillEffect( null );

      // In 2D every renderable constant line is drawn as a vertical segment at fX, whatever its
      // style; only the 3D renderers tell lines from planes.
      for( int i = 0; i < m_AxisConstlines.Count; i++ )
      {
        AxisConstLine cl = ( AxisConstLine )m_AxisConstlines[ i ];

        float fX, fBegin, fEnd;

        if( !cl.m_LineProps.CanRender() || !GetConstLine( cl, out fX, out fBegin, out fEnd ) )
          continue;

        scene.ActivateLineProperties( cl.m_LineProps, 0 );
        scene.Line.v1 = scene.ModelScaleNR( fX, fBegin );
        scene.Line.v2 = scene.ModelScaleNR( fX, fEnd );
        scene.Line.Render();
      }
    }

    internal override void RenderMajorTicks2D( SceneGDI scene )
    {
      // On a bottom axis, inner ticks get a positive length (up into the chart) and outer ticks a
      // negative one. Example: inner length 3 and outer length 2 give +3 and -2; on a top axis
      // both signs flip.
      float fInner = IsOnTop() ? -1 : 1;
      TypedArrayList ticks = m_Scale.m_arrMajorTicks;

      if( m_InnerTickLineProps.CanRender() && m_fInnerTickLength > 0 )
        RenderTicks2D( scene, ticks, m_InnerTickLineProps, fInner * m_fInnerTickLength );

      if( m_OuterTickLineProps.CanRender() && m_fOuterTickLength > 0 )
        RenderTicks2D( scene, ticks, m_OuterTickLineProps, -fInner * m_fOuterTickLength );
    }

    internal override void RenderMinorTicks2D( SceneGDI scene )
    {
      if( CanRenderMinorTicks() )
      {
        // Minor ticks are drawn only on the outer side, away from the chart.
        float fOuter = IsOnTop() ? 1 : -1;
        RenderTicks2D( scene, m_Scale.m_arrMinorTicks, m_MinorTickLineProps, fOuter * m_fMinorTickLength );
      }
    }

    internal override void RenderVolumetricAxis2D( SceneGDI scene, ShapeBase shape )
    {
      Vector vecBegin = GetBeginVector();
      float fHalf = m_fWidth / 2;

      // The rectangle runs along the full axis length and spans the axis width centered on its y.
      shape.m_Rect = scene.MapNormRectPoints( vecBegin.x, vecBegin.y - fHalf, vecBegin.x + m_DimensionsVector.x, vecBegin.y + fHalf );
      shape.Render();
    }

    #endregion

    #region Protected Methods

    protected override void RenderConstLinesBorders( SceneGL scene )
    {
      for( int i = 0; i < m_AxisConstlines.Count; i++ )
      {
        AxisConstLine cl = ( AxisConstLine )m_AxisConstlines[ i ];

        float fX, fBegin, fEnd;

        if( !cl.m_LineProps.CanRender() || !GetConstLine( cl, out fX, out fBegin, out fEnd ) )
          continue;

        scene.ActivateLineProperties( cl.m_LineProps );

        // Styles other than Line are planes through the chart depth, so their border is the quad's
        // outline.
        if( cl.Style == ConstLineStyle.Line )
        {
          // A line lies on the back wall.
          scene.Line.v1.SetXYZ( fX, fBegin, m_Chart.m_fEndZ );
          scene.Line.v2.SetXYZ( fX, fEnd, m_Chart.m_fEndZ );
          scene.Line.RenderBorder();
        }
        else
        {
          SetConstLinePlane( scene.Quad2S, fBegin, fEnd, fX );
          scene.Quad2S.RenderBorder();
        }
      }
    }

    protected override void RenderConstLinesPolygons( SceneGL scene )
    {
      for( int i = 0; i < m_AxisConstlines.Count; i++ )
      {
        AxisConstLine cl = ( AxisConstLine )m_AxisConstlines[ i ];

        float fX, fBegin, fEnd;

        // Only plane styles with a fill the scene can render get a polygon; Line-style constant
        // lines are drawn only by RenderConstLinesBorders.
        if( cl.Style == ConstLineStyle.Line || !scene.CanRenderFE( cl.m_FillEffect ) || !GetConstLine( cl, out fX, out fBegin, out fEnd ) )
          continue;

        scene.ActivateFillEffect( cl.m_FillEffect );
        scene.ActivateOffsetNF( cl.m_LineProps );
        SetConstLinePlane( scene.Quad2S, fBegin, fEnd, fX );
        scene.Quad2S.Render();
      }
    }

    protected override void RenderMajorTicks( SceneGL scene )
    {
      float fInner = IsOnTop() ? -1 : 1;

      if( m_InnerTickLineProps.CanRender() && m_fInnerTickLength > 0 )
        RenderTicks( scene, m_Scale.m_arrMajorTicks, m_InnerTickLineProps, fInner * m_fInnerTickLength );

      if( m_OuterTickLineProps.CanRender() && m_fOuterTickLength > 0 )
        RenderTicks( scene, m_Scale.m_arrMajorTicks, m_OuterTickLineProps, -fInner * m_fOuterTickLength );
    }

    protected override void RenderMinorTicks( SceneGL scene )
    {
      if( CanRenderMinorTicks() )
      {
        float fOuter = IsOnTop() ? 1 : -1;
        RenderTicks( scene, m_Scale.m_arrMinorTicks, m_MinorTickLineProps, fOuter * m_fMinorTickLength );
      }
    }

    protected override void RenderVolumetricAxis( SceneGL scene, GLAxisParallelPrimitive prim, bool bBorders )
    {
      // The primitive stands along y; a 90 degree turn about z lays it along x.
      prim.Center.SetXYZ( 0, 0, 0 );
      // The x and y extents are swapped because the rotation below turns the primitive's y into x.
      // Example: length 45 and width 2 build a 2 by 45 by 2 box that ends up 45 long along x.
      prim.Dimensions.SetXYZ( m_DimensionsVector.y, m_DimensionsVector.x, m_DimensionsVector.z );

      scene.BeginTransform();
      scene.SetTranslationNF( m_CenterVector.x, m_CenterVector.y, m_CenterVector.z );
      // Translation is set before rotation, so the primitive turns about the axis center and not
      // about the origin.
      scene.SetRotationNF( 90f, 0, 0, 1 );

      if( bBorders )
        prim.RenderBorder();
      else
        prim.Render();

      scene.EndTransform();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// The x of a constant line and its y range: false when its value is off the scale or the
    /// ruler. The range is the chart height, or the begin and end values
    /// on a vertical axis when enabled.
    /// </summary>
    private bool GetConstLine( AxisConstLine cl, out float fX, out float fBegin, out float fEnd )
    {
      // fX and the default range are set before the checks, because out parameters must be
      // assigned on every return.
      fX = GetValueCoordinate( cl.m_dValue );
      fBegin = m_Chart.m_fBeginY;
      fEnd = m_Chart.m_fEndY;

      if( !IsValueInScale( cl.m_dValue ) || !IsCoordinateInRuler( fX ) )
        return false;

      if( cl.m_bEnableBeginEnd )
      {
        // The begin and end values are clamped into the vertical axis scale and then into its
        // ruler, so the line cannot extend past that axis's visible range. If the id does not name
        // a vertical axis, the full chart height is kept.
        Axis axisY = m_Chart.Axis( cl.m_BeginEndAxisId );

        if( axisY is VerticalAxis )
        {
          double dValue = cl.m_dBeginValue;
          axisY.ClampToScale( ref dValue );
          fBegin = axisY.GetValueCoordinate( dValue );

          dValue = cl.m_dEndValue;
          axisY.ClampToScale( ref dValue );
          fEnd = axisY.GetValueCoordinate( dValue );

          axisY.ClampToRuler( ref fBegin );
          axisY.ClampToRuler( ref fEnd );
        }
      }

      return true;
    }

    private float GetSyncCoordinate( AxisPosition pos )
    {
      Axis axis = m_Chart.Axis( pos.m_SyncAxisId );
      double dValue = pos.m_dValue;

      // Clamping into the synced axis scale keeps the position on that axis's range. Example: a
      // value of 120 on a 0..100 scale is placed at 100.
      axis.ClampToScale( ref dValue );
      return axis.GetValueCoordinate( dValue );
    }

    /// <summary>
    /// Axes at the top of the chart point their outer ticks and texts upwards.
    /// </summary>
    private bool IsOnTop()
    {
      return m_PredefinedPos == AxisPredefinedPosition.FrontTop || m_PredefinedPos == AxisPredefinedPosition.BackTop;
    }

    private void RenderTicks( SceneGL scene, TypedArrayList ticks, LineProperties lineProps, float fLength )
    {
      // Integrated ticks start on the center line; otherwise they start at the edge of the axis
      // bar on the side they point to. Example: width 2 and length +3 run from center+1 to
      // center+4.
      float fOffset = m_AxisStyle == AxisStyle.Integrated ? 0 : m_fWidth / 2;
      float fStart = m_CenterVector.y + ( fLength > 0 ? fOffset : -fOffset );

      scene.ActivateLineProperties( lineProps );

      for( int i = 0; i < ticks.Count; i++ )
      {
        // Tick values are stored as objects and converted to double before mapping.
        float fX = GetValueCoordinate( CommonFunctions.ToDouble( ticks[ i ] ) );

        if( !IsCoordinateInRuler( fX ) )
          continue;

        scene.Line.v1.SetXYZ( fX, fStart, m_CenterVector.z );
        scene.Line.v2.SetXYZ( fX, fStart + fLength, m_CenterVector.z );
        scene.Line.RenderBorderOverlap();
      }
    }

    private void RenderTicks2D( SceneGDI scene, TypedArrayList ticks, LineProperties lineProps, float fLength )
    {
      float fOffset = m_AxisStyle == AxisStyle.Integrated ? 0 : m_fWidth / 2;
      float fStart = m_CenterVector.y + ( fLength > 0 ? fOffset : -fOffset );

      scene.ActivateLineProperties( lineProps, 0 );

      for( int i = 0; i < ticks.Count; i++ )
      {
        float fX = GetValueCoordinate( CommonFunctions.ToDouble( ticks[ i ] ) );

        if( !IsCoordinateInRuler( fX ) )
          continue;

        scene.Line.v1 = scene.ModelScaleNR( fX, fStart );
        scene.Line.v2 = scene.ModelScaleNR( fX, fStart + fLength );
        scene.Line.Render();
      }
    }

    /// <summary>
    /// The quad stands at fX, spans fBegin..fEnd in y and runs through the whole chart depth from
    /// BeginZ to EndZ. Its vertices go around the rectangle in order.
    /// </summary>
    private void SetConstLinePlane( GL2SidedQuad quad, float fBegin, float fEnd, float fX )
    {
      quad.v1.SetXYZ( fX, fBegin, m_Chart.m_fBeginZ );
      quad.v2.SetXYZ( fX, fEnd, m_Chart.m_fBeginZ );
      quad.v3.SetXYZ( fX, fEnd, m_Chart.m_fEndZ );
      quad.v4.SetXYZ( fX, fBegin, m_Chart.m_fEndZ );
    }

    #endregion
  }
}
