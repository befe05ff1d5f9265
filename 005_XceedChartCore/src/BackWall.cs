using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Back face of the 3D wall box, drawn at the chart's EndZ plane; with a width it reaches back to
  /// OuterEndZ. In 2D it is the plot area's background.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class BackWall : VerticalWall
  {
    #region Constructors

    [EditorBrowsable( EditorBrowsableState.Never )]
    public BackWall()
    {
      m_Type = ChartWallType.Back;
    }

    #endregion

    #region Internal Methods

    internal override void RenderLines( SceneGL scene, ref WallsRenderInfo w )
    {
      RenderWallBorders( scene );
      RenderHorizontalGridLines( scene, ref w, true );
      RenderHorizontalGridLines( scene, ref w, false );
      RenderVerticalGridLines( scene, ref w, true );
      RenderVerticalGridLines( scene, ref w, false );
    }

    internal override void RenderPolygons( SceneGL scene, RenderPass rm )
    {
      if( !m_bVisible )
        return;

      RenderWallBody( scene );
      RenderHorizontalStripes( scene );
      RenderVerticalStripes( scene );
    }

    /// <summary>
    /// Fills the plot rectangle with the wall's fill effect and draws its border.
    /// </summary>
    internal void Render2D( SceneGDI scene )
    {
      if( !m_bVisible )
        return;

      scene.SetEventSink( m_Interactivity, 0 );
      scene.ActivateFillEffect( m_FillEffect );
      scene.ActivateLineProperties( m_Border, 0 );
      scene.Rectangle.m_Rect = GetPlotRect( scene );
      scene.Rectangle.Render();

      // The stripes and grid lines of the axes shown on the back wall go over its fill.
      foreach( Axis axis in m_Chart.m_Axes )
      {
        if( axis.m_AxisOrientation != AxisOrientation.Depth && !axis.IsSpecialAxis() )
          RenderStripes2D( scene, axis );
      }

      foreach( Axis axis in m_Chart.m_Axes )
      {
        if( axis.m_AxisOrientation != AxisOrientation.Depth && !axis.IsSpecialAxis() )
        {
          RenderGridLines2D( scene, axis, true );
          RenderGridLines2D( scene, axis, false );
        }
      }
    }

    /// <summary>
    /// Draws the shadow of the plot rectangle, before the wall itself.
    /// </summary>
    internal void RenderShadow2D( SceneGDI scene )
    {
      if( !m_bVisible )
        return;

      scene.ActivateShadow( m_Shadow );
      scene.Rectangle.m_Rect = GetPlotRect( scene );
      scene.Rectangle.RenderShadow();
      scene.ActivateShadow( ( ShadowBase )null );
    }

    #endregion

    #region Private Methods

    private RectangleF GetPlotRect( SceneGDI scene )
    {
      return scene.MapNormRectPoints( m_Chart.m_fBeginX, m_Chart.m_fBeginY, m_Chart.m_fEndX, m_Chart.m_fEndY );
    }

    /// <summary>
    /// Grid lines across the plot rectangle: horizontal for vertical axes, vertical for
    /// horizontal axes.
    /// </summary>
    private void RenderGridLines2D( SceneGDI scene, Axis axis, bool bMajor )
    {
      TypedArrayList ticks;
      LineProperties lineProps;

      if( !GetGridLines( axis, bMajor, out ticks, out lineProps ) )
        return;

      bool bVertical = axis.m_AxisOrientation == AxisOrientation.Vertical;

      scene.SetEventSink( axis.m_Interactivity, 0 );
      scene.ActivateLineProperties( lineProps, 0 );

      for( int i = 0; i < ticks.Count; i++ )
      {
        float fValue = axis.GetValueCoordinate( CommonFunctions.ToDouble( ticks[ i ] ) );

        if( !axis.IsCoordinateInRuler( fValue ) )
          continue;

        if( bVertical )
        {
          scene.Line.v1 = scene.ModelScaleNR( m_Chart.m_fBeginX, fValue );
          scene.Line.v2 = scene.ModelScaleNR( m_Chart.m_fEndX, fValue );
        }
        else
        {
          scene.Line.v1 = scene.ModelScaleNR( fValue, m_Chart.m_fBeginY );
          scene.Line.v2 = scene.ModelScaleNR( fValue, m_Chart.m_fEndY );
        }

        scene.Line.Render();
      }
    }

    /// <summary>
    /// Stripes across the plot rectangle between two values of the axis.
    /// </summary>
    private void RenderStripes2D( SceneGDI scene, Axis axis )
    {
      bool bVertical = axis.m_AxisOrientation == AxisOrientation.Vertical;

      foreach( AxisStripe stripe in axis.m_AxisStripes )
      {
        if( !stripe.GetShowAtWall( ChartWallType.Back ) )
          continue;

        float v1, v2;
        axis.GetStriplineCoordinates( stripe, out v1, out v2 );

        scene.SetEventSink( stripe.m_Interactivity, 0 );
        scene.ActivateFillEffect( stripe.m_FillEffect );
        scene.ActivateLineProperties( null, 0 );

        if( bVertical )
          scene.Rectangle.m_Rect = scene.MapNormRectPoints( m_Chart.m_fBeginX, Math.Min( v1, v2 ), m_Chart.m_fEndX, Math.Max( v1, v2 ) );
        else
          scene.Rectangle.m_Rect = scene.MapNormRectPoints( Math.Min( v1, v2 ), m_Chart.m_fBeginY, Math.Max( v1, v2 ), m_Chart.m_fEndY );

        scene.Rectangle.Render();
      }
    }

    private void RenderWallBody( SceneGL scene )
    {
      if( !scene.CanRenderFE( m_FillEffect ) )
        return;

      scene.ActivateFillEffect( m_FillEffect );
      scene.PolygonOffsetNF( fWallsPOFactor, fWallsPOUnits );
      scene.SetEventSink( m_Interactivity, 0 );
      SetFrontBackTextureFace( scene );

      GLQuad quad = scene.Quad;
      float fBeginX = m_Chart.m_fBeginX;
      float fEndX = m_Chart.m_fEndX;
      float fBeginY = m_Chart.m_fOuterBeginY;
      float fEndY = m_Chart.m_fEndY;
      float fInnerZ = m_Chart.m_fEndZ;
      float fOuterZ = m_Chart.m_fOuterEndZ;

      // The inner face, seen from the front.
      quad.v1.SetXYZ( fBeginX, fBeginY, fInnerZ );
      quad.v2.SetXYZ( fEndX, fBeginY, fInnerZ );
      quad.v3.SetXYZ( fEndX, fEndY, fInnerZ );
      quad.v4.SetXYZ( fBeginX, fEndY, fInnerZ );
      quad.Render();

      // The outer face exists when the wall has a width or hides what is behind it.
      if( ( m_fWidth > 0 ) || !m_FillEffect.IsTransparent() )
      {
        quad.v1.SetXYZ( fEndX, fBeginY, fOuterZ );
        quad.v2.SetXYZ( fBeginX, fBeginY, fOuterZ );
        quad.v3.SetXYZ( fBeginX, fEndY, fOuterZ );
        quad.v4.SetXYZ( fEndX, fEndY, fOuterZ );
        quad.Render();
      }

      if( m_fWidth > 0 )
      {
        // The top edge face of the wall's thickness.
        SetTopBottomTextureFace( scene );
        quad.v1.SetXYZ( fBeginX, fEndY, fInnerZ );
        quad.v2.SetXYZ( fEndX, fEndY, fInnerZ );
        quad.v3.SetXYZ( fEndX, fEndY, fOuterZ );
        quad.v4.SetXYZ( fBeginX, fEndY, fOuterZ );
        quad.Render();
      }
    }

    private void RenderWallBorders( SceneGL scene )
    {
      if( !m_bVisible || !m_Border.CanRender() )
        return;

      scene.ActivateLineProperties( m_Border );
      scene.SetEventSink( m_Interactivity, 0 );

      GLLineArray lines = scene.LineArray;
      float fBeginX = m_Chart.m_fBeginX;
      float fEndX = m_Chart.m_fEndX;
      float fBeginY = m_Chart.m_fBeginY;
      float fEndY = m_Chart.m_fEndY;
      float fZ = m_Chart.m_fEndZ;

      // The edges of the inner face.
      lines.AddLine( fBeginX, fEndX, fBeginY, fBeginY, fZ, fZ );
      lines.AddLine( fBeginX, fEndX, fEndY, fEndY, fZ, fZ );
      lines.AddLine( fBeginX, fBeginX, fBeginY, fEndY, fZ, fZ );
      lines.AddLine( fEndX, fEndX, fBeginY, fEndY, fZ, fZ );
      lines.RenderBorder();
    }

    #endregion
  }
}
