/*
 * Places an axis that runs along y inside the chart box and draws its ticks, constant lines and
 * volumetric body, both in the GL (3D) scene and in the GDI (2D) scene.
 * CalculateCenterAndDimensions has to run before anything that reads m_CenterVector or
 * m_DimensionsVector: the begin and end vectors, text origins, ticks and the volumetric body.
 * IsOnRightSide is worked out from the predefined position, and it sets which way outer ticks,
 * staggered texts and the position offset point. For constant lines, GetConstLine works out a y
 * value and an x range; the 3D code then draws each one as a line on the back wall or as a flat
 * plane through the chart's depth. Active sync positions on the horizontal or depth axes override
 * the predefined x and z.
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
  /// An axis running along y, from the chart's BeginY to EndY unless the ruler percentages narrow
  /// it. It stands at the front left, front right or back right edge of the chart box.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class VerticalAxis : Axis
  {
    #region Constructors

    [EditorBrowsable( EditorBrowsableState.Never )]
    public VerticalAxis()
    {
      // By default the scale is numeric and the axis sits at the front left edge. IsOnRightSide
      // treats that edge as the left side, so outer ticks and texts point toward negative x.
      ScaleMode = AxisScaleMode.Numeric;
      m_AxisOrientation = AxisOrientation.Vertical;
      m_PredefinedPos = AxisPredefinedPosition.FrontLeft;

      // Sync positions on the two horizontal axes and on the depth axis, so the axis can be
      // pinned to a value on any of them.
      m_arrAxisPositions.Add( new AxisPosition( ( int )StandardAxis.MainHorizontal, 0, false ) );
      m_arrAxisPositions.Add( new AxisPosition( ( int )StandardAxis.SecondaryHorizontal, 0, false ) );
      m_arrAxisPositions.Add( new AxisPosition( ( int )StandardAxis.MainDepth, 0, false ) );
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// The list is cleared before the walls are added, so calling this again does not leave
    /// duplicate entries.
    /// </summary>
    public override void CreateNonSerializedObjects()
    {
      base.CreateNonSerializedObjects();

      // A vertical axis can draw grid lines on the left, back, right and front walls.
      m_arrAllowedWalls.Clear();
      m_arrAllowedWalls.Add( ChartWallType.Left );
      m_arrAllowedWalls.Add( ChartWallType.Back );
      m_arrAllowedWalls.Add( ChartWallType.Right );
      m_arrAllowedWalls.Add( ChartWallType.Front );
    }

    #endregion

    #region Internal Methods

    internal override void CalculateCenterAndDimensions()
    {
      // At 0 percent the axis starts at the outer bottom edge (below the floor); at 100 percent it
      // ends at the top of the chart.
      float fBegin = m_AxisRuler.m_nPositionStartPercent == 0 ? m_Chart.m_fOuterBeginY : m_AxisRuler.m_fBegin;
      float fEnd = m_AxisRuler.m_nPositionEndPercent == 100 ? m_Chart.m_fEndY : m_AxisRuler.m_fEnd;

      m_DimensionsVector.x = m_fWidth;
      // Worked example: with ruler begin 20, end 80 and neither percentage at 0 or 100, the length
      // is 60 and the center y is 20 + 30 = 50.
      m_DimensionsVector.y = fEnd - fBegin;
      m_DimensionsVector.z = m_fWidth;

      m_CenterVector.y = fBegin + m_DimensionsVector.y / 2;

      // A predefined position with no case here leaves x and z at the values they already had.
      switch( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          m_CenterVector.x = m_Chart.m_fOuterBeginX;
          m_CenterVector.z = m_Chart.m_fOuterBeginZ;
          break;

        case AxisPredefinedPosition.FrontRight:
          m_CenterVector.x = m_Chart.m_fOuterEndX;
          m_CenterVector.z = m_Chart.m_fOuterBeginZ;
          break;

        case AxisPredefinedPosition.BackRight:
          m_CenterVector.x = m_Chart.m_fOuterEndX;
          m_CenterVector.z = m_Chart.m_fOuterEndZ;
          break;
      }

      // An active sync position overrides the predefined one; the value is clamped so the axis
      // stays on the chart.
      AxisPosition pos = m_arrAxisPositions.GetActiveXAxis();
      if( pos != null )
        m_CenterVector.x = GetSyncCoordinate( pos );

      pos = m_arrAxisPositions.GetActiveZAxis();
      if( pos != null )
        m_CenterVector.z = GetSyncCoordinate( pos );

      // The offset moves the axis away from the chart, after any sync.
      m_CenterVector.x += IsOnRightSide() ? m_fPositionOffset : -m_fPositionOffset;
    }

    /// <summary>
    /// The begin point is the center moved down by half the length. With center y 50 and length 60,
    /// it is at y 20; GetEndVector gives y 80 in the same way.
    /// </summary>
    internal override Vector GetBeginVector()
    {
      Vector vecBegin = m_CenterVector;
      vecBegin.y -= m_DimensionsVector.y / 2;
      return vecBegin;
    }

    internal override Vector GetEndVector()
    {
      Vector vecEnd = m_CenterVector;
      vecEnd.y += m_DimensionsVector.y / 2;
      return vecEnd;
    }

    /// <summary>
    /// Texts stand beside the axis, on the side away from the chart; staggered texts cycle
    /// through m_nStaggerLevels columns.
    /// </summary>
    internal override bool GetTextOrigin( ref Vector vecOrigin, int nIndex, double dValue, float fOffset )
    {
      // The sign is +1 on the right side and -1 on the left, so staggered columns always move away
      // from the chart. fOffset, by contrast, is added to x as it is given.
      float fSign = IsOnRightSide() ? 1 : -1;

      vecOrigin.y = GetValueCoordinate( dValue );
      vecOrigin.z = m_CenterVector.z;
      vecOrigin.x = m_CenterVector.x + fOffset;

      // A value that maps outside the ruler returns false, so no text is placed for it.
      if( !IsCoordinateInRuler( vecOrigin.y ) )
        return false;

      // Worked example: with 3 stagger levels, index 4 gives 4 % 3 = 1, so the text moves one
      // stagger offset outward; indexes 0, 3 and 6 stay in the first column.
      if( m_bStaggerTexts && m_nStaggerLevels > 0 )
        vecOrigin.x += fSign * m_fStaggerOffset * ( nIndex % m_nStaggerLevels );

      return true;
    }

    /// <summary>
    /// In 2D every constant line is drawn as a horizontal line at its y, from fBegin to fEnd,
    /// whatever its style. The fill effect is cleared first so that only the line properties apply.
    /// </summary>
    internal override void RenderConstLines2D( SceneGDI scene )
    {
      scene.ActivateFillEffect( null );

      for( int i = 0; i < m_AxisConstlines.Count; i++ )
      {
        AxisConstLine cl = ( AxisConstLine )m_AxisConstlines[ i ];

        float fY, fBegin, fEnd;

        if( !cl.m_LineProps.CanRender() || !GetConstLine( cl, out fY, out fBegin, out fEnd ) )
          continue;

        scene.ActivateLineProperties( cl.m_LineProps, 0 );
        scene.Line.v1 = scene.ModelScaleNR( fBegin, fY );
        scene.Line.v2 = scene.ModelScaleNR( fEnd, fY );
        scene.Line.Render();
      }
    }

    internal override void RenderMajorTicks2D( SceneGDI scene )
    {
      // On the left side inner ticks get +1, pointing toward the chart, and outer ticks get the
      // opposite sign. Worked example: inner length 5 gives +5 and outer length 3 gives -3. A
      // length of zero or less draws nothing.
      float fInner = IsOnRightSide() ? -1 : 1;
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
        // Minor ticks are drawn only on the outer side, to the right for right-side axes and to
        // the left otherwise.
        float fOuter = IsOnRightSide() ? 1 : -1;
        RenderTicks2D( scene, m_Scale.m_arrMinorTicks, m_MinorTickLineProps, fOuter * m_fMinorTickLength );
      }
    }

    internal override void RenderVolumetricAxis2D( SceneGDI scene, ShapeBase shape )
    {
      Vector vecBegin = GetBeginVector();
      float fHalf = m_fWidth / 2;

      // The rectangle is m_fWidth wide, centered on the axis x, and runs from the begin y up by
      // the axis length.
      shape.m_Rect = scene.MapNormRectPoints( vecBegin.x - fHalf, vecBegin.y, vecBegin.x + fHalf, vecBegin.y + m_DimensionsVector.y );
      shape.Render();
    }

    #endregion

    #region Protected Methods

    protected override void RenderConstLinesBorders( SceneGL scene )
    {
      for( int i = 0; i < m_AxisConstlines.Count; i++ )
      {
        AxisConstLine cl = ( AxisConstLine )m_AxisConstlines[ i ];

        float fY, fBegin, fEnd;

        if( !cl.m_LineProps.CanRender() || !GetConstLine( cl, out fY, out fBegin, out fEnd ) )
          continue;

        scene.ActivateLineProperties( cl.m_LineProps );

        // Line-style constant lines are drawn on the back wall. Every other style is outlined as a
        // plane that spans the chart's depth.
        if( cl.Style == ConstLineStyle.Line )
        {
          // A line lies on the back wall.
          scene.Line.v1.SetXYZ( fBegin, fY, m_Chart.m_fEndZ );
          scene.Line.v2.SetXYZ( fEnd, fY, m_Chart.m_fEndZ );
          scene.Line.RenderBorder();
        }
        else
        {
          SetConstLinePlane( scene.Quad2S, fBegin, fEnd, fY );
          scene.Quad2S.RenderBorder();
        }
      }
    }

    protected override void RenderConstLinesPolygons( SceneGL scene )
    {
      for( int i = 0; i < m_AxisConstlines.Count; i++ )
      {
        AxisConstLine cl = ( AxisConstLine )m_AxisConstlines[ i ];

        float fY, fBegin, fEnd;

        // Only styles other than Line are filled. A line whose fill effect the scene cannot draw
        // is skipped here, but RenderConstLinesBorders still draws its outline.
        if( cl.Style == ConstLineStyle.Line || !scene.CanRenderFE( cl.m_FillEffect ) || !GetConstLine( cl, out fY, out fBegin, out fEnd ) )
          continue;

        scene.ActivateFillEffect( cl.m_FillEffect );
        scene.ActivateOffsetNF( cl.m_LineProps );
        SetConstLinePlane( scene.Quad2S, fBegin, fEnd, fY );
        scene.Quad2S.Render();
      }
    }

    protected override void RenderMajorTicks( SceneGL scene )
    {
      // Same sign rule as RenderMajorTicks2D: on the left side inner ticks point toward +x and
      // outer ticks toward -x.
      float fInner = IsOnRightSide() ? -1 : 1;

      if( m_InnerTickLineProps.CanRender() && m_fInnerTickLength > 0 )
        RenderTicks( scene, m_Scale.m_arrMajorTicks, m_InnerTickLineProps, fInner * m_fInnerTickLength );

      if( m_OuterTickLineProps.CanRender() && m_fOuterTickLength > 0 )
        RenderTicks( scene, m_Scale.m_arrMajorTicks, m_OuterTickLineProps, -fInner * m_fOuterTickLength );
    }

    protected override void RenderMinorTicks( SceneGL scene )
    {
      if( CanRenderMinorTicks() )
      {
        float fOuter = IsOnRightSide() ? 1 : -1;
        RenderTicks( scene, m_Scale.m_arrMinorTicks, m_MinorTickLineProps, fOuter * m_fMinorTickLength );
      }
    }

    protected override void RenderVolumetricAxis( SceneGL scene, GLAxisParallelPrimitive prim, bool bBorders )
    {
      // The 3D body uses the computed center and dimensions directly. bBorders chooses between
      // drawing the outline and drawing the filled body.
      prim.Center = m_CenterVector;
      prim.Dimensions = m_DimensionsVector;

      if( bBorders )
        prim.RenderBorder();
      else
        prim.Render();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// The y of a constant line and its x range: false when its value is off the scale or the
    /// ruler. The range is the chart width, or the begin and end values
    /// on a horizontal axis when enabled.
    /// </summary>
    private bool GetConstLine( AxisConstLine cl, out float fY, out float fBegin, out float fEnd )
    {
      // The y value and the default range, the chart's full x span, are assigned before the
      // checks, so the out values are set even when this returns false.
      fY = GetValueCoordinate( cl.m_dValue );
      fBegin = m_Chart.m_fBeginX;
      fEnd = m_Chart.m_fEndX;

      if( !IsValueInScale( cl.m_dValue ) || !IsCoordinateInRuler( fY ) )
        return false;

      if( cl.m_bEnableBeginEnd )
      {
        Axis axisX = m_Chart.Axis( cl.m_BeginEndAxisId );

        // If the chosen axis is not horizontal, the line keeps the chart's full width.
        if( axisX is HorizontalAxis )
        {
          double dValue = cl.m_dBeginValue;
          // The begin and end values are first clamped to the horizontal axis' scale and then, as
          // coordinates, to its ruler, so the line never reaches past that axis.
          axisX.ClampToScale( ref dValue );
          fBegin = axisX.GetValueCoordinate( dValue );

          dValue = cl.m_dEndValue;
          axisX.ClampToScale( ref dValue );
          fEnd = axisX.GetValueCoordinate( dValue );

          axisX.ClampToRuler( ref fBegin );
          axisX.ClampToRuler( ref fEnd );
        }
      }

      return true;
    }

    private float GetSyncCoordinate( AxisPosition pos )
    {
      Axis axis = m_Chart.Axis( pos.m_SyncAxisId );
      double dValue = pos.m_dValue;

      // The sync value is clamped to the other axis' scale before it is converted, so an
      // out-of-range value puts the axis at the nearest end of the scale.
      axis.ClampToScale( ref dValue );
      return axis.GetValueCoordinate( dValue );
    }

    /// <summary>
    /// Axes on the right of the chart point their outer ticks and texts to the right.
    /// </summary>
    private bool IsOnRightSide()
    {
      return m_PredefinedPos == AxisPredefinedPosition.FrontRight || m_PredefinedPos == AxisPredefinedPosition.BackRight;
    }

    private void RenderTicks( SceneGL scene, TypedArrayList ticks, LineProperties lineProps, float fLength )
    {
      // On a non-integrated axis, ticks start at the face of the axis body, half its width from
      // the center in the direction of the tick. Worked example: center x 0, width 4, length -3
      // gives a start at -2 and an end at -5.
      float fOffset = m_AxisStyle == AxisStyle.Integrated ? 0 : m_fWidth / 2;
      float fStart = m_CenterVector.x + ( fLength > 0 ? fOffset : -fOffset );

      scene.ActivateLineProperties( lineProps );

      for( int i = 0; i < ticks.Count; i++ )
      {
        // Ticks whose coordinate falls outside the ruler are skipped, so paged or narrowed rulers
        // show only their own ticks.
        float fY = GetValueCoordinate( CommonFunctions.ToDouble( ticks[ i ] ) );

        if( !IsCoordinateInRuler( fY ) )
          continue;

        scene.Line.v1.SetXYZ( fStart, fY, m_CenterVector.z );
        scene.Line.v2.SetXYZ( fStart + fLength, fY, m_CenterVector.z );
        scene.Line.RenderBorderOverlap();
      }
    }

    private void RenderTicks2D( SceneGDI scene, TypedArrayList ticks, LineProperties lineProps, float fLength )
    {
      float fOffset = m_AxisStyle == AxisStyle.Integrated ? 0 : m_fWidth / 2;
      float fStart = m_CenterVector.x + ( fLength > 0 ? fOffset : -fOffset );

      scene.ActivateLineProperties( lineProps, 0 );

      for( int i = 0; i < ticks.Count; i++ )
      {
        float fY = GetValueCoordinate( CommonFunctions.ToDouble( ticks[ i ] ) );

        if( !IsCoordinateInRuler( fY ) )
          continue;

        scene.Line.v1 = scene.ModelScaleNR( fStart, fY );
        scene.Line.v2 = scene.ModelScaleNR( fStart + fLength, fY );
        scene.Line.Render();
      }
    }

    private void SetConstLinePlane( GL2SidedQuad quad, float fBegin, float fEnd, float fY )
    {
      // The four corners go around a rectangle at height fY, running from fBegin to fEnd in x and
      // from the chart's front (BeginZ) to its back (EndZ) in depth.
      quad.v1.SetXYZ( fBegin, fY, m_Chart.m_fBeginZ );
      quad.v2.SetXYZ( fEnd, fY, m_Chart.m_fBeginZ );
      quad.v3.SetXYZ( fEnd, fY, m_Chart.m_fEndZ );
      quad.v4.SetXYZ( fBegin, fY, m_Chart.m_fEndZ );
    }

    #endregion
  }
}
