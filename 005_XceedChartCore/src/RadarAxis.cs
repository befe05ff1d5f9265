using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// The axis of a radar chart: one spoke per category, starting at the top and going clockwise;
  /// values run from the center out to the ellipse filling the chart.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class RadarAxis : VerticalAxis
  {
    #region Fields

    internal float m_fCenterElevation;
    internal float m_fXRadius;
    internal float m_fYRadius;

    [NonSerialized]
    internal int m_nCategoryCount;

    #endregion

    #region Constructors

    [EditorBrowsable( EditorBrowsableState.Never )]
    public RadarAxis()
    {
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// The radii are half the chart's width and height; the category count is the largest
    /// category count among the radar series.
    /// </summary>
    internal void CalculateRadarParameters()
    {
      m_fXRadius = m_Chart.Width / 2f;
      m_fYRadius = m_Chart.Height / 2f;

      m_nCategoryCount = 0;

      SeriesCollection series = m_Chart.Series;

      for( int id = series.GetFirstFromType( SeriesType.Radar ); id != -1; id = series.GetNextFromType( SeriesType.Radar, id ) )
      {
        m_nCategoryCount = Math.Max( m_nCategoryCount, series[ id ].GetCategoriesCount() );
      }
    }

    internal override void CalculateCenterAndDimensions()
    {
      m_CenterVector.SetXYZ( 0, m_fYRadius / 2, m_fCenterElevation );
      m_DimensionsVector.SetXYZ( m_fWidth, m_fYRadius, m_fWidth );
    }

    internal override Vector GetEndVector()
    {
      return new Vector( 0, m_fYRadius, m_fCenterElevation );
    }

    /// <summary>
    /// The angle of a category's spoke in degrees: 90 (the top) for the first, then clockwise.
    /// </summary>
    internal double GetCategoryAngle( int nCategory )
    {
      if( m_nCategoryCount == 0 )
        return 90.0;

      return 90.0 - 360.0 * nCategory / m_nCategoryCount;
    }

    /// <summary>
    /// The end of a category's spoke on the outer ellipse, pushed out by fRadiusExtra.
    /// </summary>
    internal Vector GetRadianEndVector( int nCategory, float fRadiusExtra )
    {
      double dRad = GetCategoryAngle( nCategory ) * Math.PI / 180.0;

      return new Vector( ( float )( ( m_fXRadius + fRadiusExtra ) * Math.Cos( dRad ) ),
        ( float )( ( m_fYRadius + fRadiusExtra ) * Math.Sin( dRad ) ),
        0 );
    }

    /// <summary>
    /// The ruler runs from the center (0) to the Y radius.
    /// </summary>
    internal override float GetValueCoordinate( double dValue )
    {
      m_AxisRuler.m_fBegin = 0;
      m_AxisRuler.m_fEnd = m_fYRadius;
      m_AxisRuler.CalculateTransformation();

      return m_AxisRuler.GetValueCoordinate( dValue );
    }

    /// <summary>
    /// The point of a value on a category's spoke.
    /// </summary>
    internal Vector GetValueVector( double dValue, int nCategory )
    {
      float fFactor = m_fYRadius == 0 ? 0 : GetValueCoordinate( dValue ) / m_fYRadius;
      Vector vecEnd = GetRadianEndVector( nCategory, 0 );

      return new Vector( vecEnd.x * fFactor, vecEnd.y * fFactor, 0 );
    }

    internal override bool IsSpecialAxis()
    {
      return true;
    }

    internal override void Render( SceneGL scene, RenderPass rp )
    {
      base.Render( scene, rp );

      if( rp != RenderPass.LinePass || m_nCategoryCount == 0 || !m_MajorLineProps.CanRender() )
        return;

      scene.ActivateLineProperties( m_MajorLineProps );

      GLLineArray lines = scene.LineArray;

      for( int i = 0; i < m_nCategoryCount; i++ )
      {
        Vector vecEnd = GetRadianEndVector( i, 0 );
        lines.AddLine( 0, vecEnd.x, 0, vecEnd.y, m_fCenterElevation, 0 );

        for( int t = 0; t < m_arrDisplayedMajorTicks.Count; t++ )
        {
          double dValue = CommonFunctions.ToDouble( m_arrDisplayedMajorTicks[ t ] );
          Vector v1 = GetValueVector( dValue, i );
          Vector v2 = GetValueVector( dValue, ( i + 1 ) % m_nCategoryCount );
          lines.AddLine( v1.x, v2.x, v1.y, v2.y, 0, 0 );
        }
      }

      lines.RenderBorder();
    }

    /// <summary>
    /// The spokes and, at each major tick, the polygon joining the spokes; then the axis itself.
    /// </summary>
    internal override void Render2D( SceneGDI scene, RenderPass rp )
    {
      if( rp != RenderPass.TextPass && m_bVisible && m_nCategoryCount > 0 && m_MajorLineProps.CanRender() )
      {
        scene.ActivateFillEffect( null );
        scene.ActivateLineProperties( m_MajorLineProps, 0 );

        for( int i = 0; i < m_nCategoryCount; i++ )
        {
          Vector vecEnd = GetRadianEndVector( i, 0 );
          scene.Line.v1 = scene.ModelScaleNR( 0, 0 );
          scene.Line.v2 = scene.ModelScaleNR( vecEnd.x, vecEnd.y );
          scene.Line.Render();

          for( int t = 0; t < m_arrDisplayedMajorTicks.Count; t++ )
          {
            double dValue = CommonFunctions.ToDouble( m_arrDisplayedMajorTicks[ t ] );
            Vector v1 = GetValueVector( dValue, i );
            Vector v2 = GetValueVector( dValue, ( i + 1 ) % m_nCategoryCount );
            scene.Line.v1 = scene.ModelScaleNR( v1.x, v1.y );
            scene.Line.v2 = scene.ModelScaleNR( v2.x, v2.y );
            scene.Line.Render();
          }
        }
      }

      base.Render2D( scene, rp );
    }

    #endregion
  }
}
