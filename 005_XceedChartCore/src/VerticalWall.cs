using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Base of the upright walls (left, back, right, front): draws the grid lines and stripes of the
  /// axes shown on the wall.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public abstract class VerticalWall : ChartWall
  {
    #region Constructors

    [EditorBrowsable( EditorBrowsableState.Never )]
    public VerticalWall()
    {
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Lines at the values of the vertical axes shown on this wall, running across the wall.
    /// </summary>
    protected void RenderHorizontalGridLines( SceneGL scene, ref WallsRenderInfo w, bool bMajor )
    {
      foreach( Axis axis in m_Chart.m_Axes )
      {
        if( axis.m_AxisOrientation == AxisOrientation.Vertical && !axis.IsSpecialAxis() )
        {
          RenderGridLines( scene, axis, bMajor, true );
        }
      }
    }

    /// <summary>
    /// Lines at the values of the horizontal axes (back and front walls) or of the depth axis
    /// (left and right walls) shown on this wall, running up the wall.
    /// </summary>
    protected void RenderVerticalGridLines( SceneGL scene, ref WallsRenderInfo w, bool bMajor )
    {
      AxisOrientation orientation = IsSideWall() ? AxisOrientation.Depth : AxisOrientation.Horizontal;

      foreach( Axis axis in m_Chart.m_Axes )
      {
        if( axis.m_AxisOrientation == orientation && !axis.IsSpecialAxis() )
        {
          RenderGridLines( scene, axis, bMajor, false );
        }
      }
    }

    /// <summary>
    /// Stripes of the vertical axes shown on this wall.
    /// </summary>
    protected void RenderHorizontalStripes( SceneGL scene )
    {
      foreach( Axis axis in m_Chart.m_Axes )
      {
        if( axis.m_AxisOrientation == AxisOrientation.Vertical && !axis.IsSpecialAxis() )
        {
          RenderStripes( scene, axis, true );
        }
      }
    }

    /// <summary>
    /// Stripes of the horizontal axes (back and front walls) or of the depth axis (left and right
    /// walls) shown on this wall.
    /// </summary>
    protected void RenderVerticalStripes( SceneGL scene )
    {
      AxisOrientation orientation = IsSideWall() ? AxisOrientation.Depth : AxisOrientation.Horizontal;

      foreach( Axis axis in m_Chart.m_Axes )
      {
        if( axis.m_AxisOrientation == orientation && !axis.IsSpecialAxis() )
        {
          RenderStripes( scene, axis, false );
        }
      }
    }

    /// <summary>
    /// The ticks and line properties of the axis' major (or minor) grid lines; false when they are
    /// not shown on this wall.
    /// </summary>
    protected bool GetGridLines( Axis axis, bool bMajor, out TypedArrayList ticks, out LineProperties lineProps )
    {
      ticks = bMajor ? axis.m_Scale.m_arrMajorTicks : axis.m_Scale.m_arrMinorTicks;
      lineProps = bMajor ? axis.m_MajorLineProps : axis.m_MinorLineProps;

      return ( bMajor ? axis.GetMajorShowAtWall( m_Type ) : axis.GetMinorShowAtWall( m_Type ) ) && lineProps.CanRender();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Left and right walls lie in a YZ plane; back and front walls in an XY plane.
    /// </summary>
    private bool IsSideWall()
    {
      return m_Type == ChartWallType.Left || m_Type == ChartWallType.Right;
    }

    /// <summary>
    /// The coordinate of the wall's inner face along its normal.
    /// </summary>
    private float GetInnerPlane()
    {
      switch( m_Type )
      {
        case ChartWallType.Left: return m_Chart.m_fBeginX;
        case ChartWallType.Right: return m_Chart.m_fEndX;
        case ChartWallType.Front: return m_Chart.m_fBeginZ;
        default: return m_Chart.m_fEndZ;
      }
    }

    private void RenderGridLines( SceneGL scene, Axis axis, bool bMajor, bool bHorizontal )
    {
      TypedArrayList ticks;
      LineProperties lineProps;

      if( !GetGridLines( axis, bMajor, out ticks, out lineProps ) )
        return;

      scene.ActivateLineProperties( lineProps );
      scene.SetEventSink( axis.m_Interactivity, 0 );

      GLLineArray lines = scene.LineArray;
      float fPlane = GetInnerPlane();
      bool bSide = IsSideWall();

      for( int i = 0; i < ticks.Count; i++ )
      {
        float fValue = axis.GetValueCoordinate( CommonFunctions.ToDouble( ticks[ i ] ) );

        if( !axis.IsCoordinateInRuler( fValue ) )
          continue;

        if( bHorizontal )
        {
          // y is fixed; the line runs along z on side walls and along x on the others.
          if( bSide )
            lines.AddLine( fPlane, fPlane, fValue, fValue, m_Chart.m_fBeginZ, m_Chart.m_fEndZ );
          else
            lines.AddLine( m_Chart.m_fBeginX, m_Chart.m_fEndX, fValue, fValue, fPlane, fPlane );
        }
        else
        {
          // z (side walls) or x (other walls) is fixed; the line runs up the wall.
          if( bSide )
            lines.AddLine( fPlane, fPlane, m_Chart.m_fBeginY, m_Chart.m_fEndY, fValue, fValue );
          else
            lines.AddLine( fValue, fValue, m_Chart.m_fBeginY, m_Chart.m_fEndY, fPlane, fPlane );
        }
      }

      lines.RenderBorder();
    }

    private void RenderStripes( SceneGL scene, Axis axis, bool bHorizontal )
    {
      StripeBar bar = new StripeBar();
      bool bSide = IsSideWall();

      // Stripes lie a little in front of the wall face so they do not fight with it in depth.
      scene.PolygonOffsetNF( fStripesPOFactor1, fStripesPOUnits1 );

      // The bar fills the wall's thickness, just outside the plot box: below the begin plane for
      // the left and back walls, above the end plane for the right and front walls.
      float fHalf = m_fWidth / 2;
      float fCenter = ( m_Type == ChartWallType.Left || m_Type == ChartWallType.Back )
        ? GetInnerPlane() - fHalf
        : GetInnerPlane() + fHalf;

      if( bSide )
      {
        bar.Center.x = fCenter;
        bar.Dimensions.x = m_fWidth;
        bar.SkipLeftRight();
      }
      else
      {
        bar.Center.z = fCenter;
        bar.Dimensions.z = m_fWidth;
        bar.SkipFrontBack();
      }

      foreach( AxisStripe stripe in axis.m_AxisStripes )
      {
        if( !stripe.GetShowAtWall( m_Type ) || !scene.CanRenderFE( stripe.m_FillEffect ) )
          continue;

        float v1, v2;
        axis.GetStriplineCoordinates( stripe, out v1, out v2 );

        if( bHorizontal )
        {
          bar.Center.y = ( v1 + v2 ) / 2;
          bar.Dimensions.y = Math.Abs( v2 - v1 );

          if( bSide )
          {
            bar.Center.z = ( m_Chart.m_fBeginZ + m_Chart.m_fEndZ ) / 2;
            bar.Dimensions.z = m_Chart.m_fDepth;
          }
          else
          {
            bar.Center.x = ( m_Chart.m_fBeginX + m_Chart.m_fEndX ) / 2;
            bar.Dimensions.x = m_Chart.m_fWidth;
          }
        }
        else
        {
          bar.Center.y = ( m_Chart.m_fBeginY + m_Chart.m_fEndY ) / 2;
          bar.Dimensions.y = m_Chart.m_fHeight;

          if( bSide )
          {
            bar.Center.z = ( v1 + v2 ) / 2;
            bar.Dimensions.z = Math.Abs( v2 - v1 );
          }
          else
          {
            bar.Center.x = ( v1 + v2 ) / 2;
            bar.Dimensions.x = Math.Abs( v2 - v1 );
          }
        }

        scene.SetEventSink( stripe.m_Interactivity, 0 );
        scene.ActivateFillEffect( stripe.m_FillEffect );
        bar.Render( scene );
      }
    }

    #endregion
  }
}
