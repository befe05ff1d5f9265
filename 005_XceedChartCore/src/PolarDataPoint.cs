/*
 * Positions one data point of a polar series, reading its value and its angle from two parallel
 * data series at the same index. Calculate turns the pair into an x/y point through the polar
 * axis, adds the axis begin angle, and lifts the point in z for markers and the series offset.
 * UpdateBackpointers must run first to restore the non-serialized series references.
 */
using Xceed.Chart.GraphicsCore;
using System;
using System.ComponentModel;
using Xceed.Chart.Utilities;
namespace Xceed.Chart.Core
{
  [EditorBrowsable( EditorBrowsableState.Never )]
  internal class PolarDataPoint : DataPoint
  {
    [NonSerialized]
    protected DataSeries m_Angles;
    internal double m_dCurAngle;

    [NonSerialized]
    protected PolarSeries m_PolarSeries;

    public override void Calculate()
    {
      m_dCurValue = CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex) );
      m_dCurAngle = CommonFunctions.ToDouble( m_Angles.GetValueForIndex( m_nIndex ));

      PolarAxis axis = (PolarAxis)m_PolarSeries.m_Chart.Axes.GetAxis( AxisType.PolarAxis );

      // The begin and end coordinates are equal, so the point has no extent in x or y.
      Vector vect = axis.GetValueVector( m_dCurValue, m_dCurAngle + axis.m_fBeginAngle);

      m_fXBegin = vect.x;
      m_fXEnd   = vect.x;
      m_fYBegin = vect.y;
      m_fYEnd   = vect.y;

      // GetValueVector returns z = 0; with visible markers of fixed depth 10, z becomes 5 + 1 = 6,
      // before the series offset is added.
      if( m_PolarSeries.Markers.Visible )
      {
        if( !m_PolarSeries.Markers.m_bAutoDepth )
          vect.z = m_PolarSeries.Markers.Depth / 2;

        vect.z += 1;
      }
      float zOffset = m_PolarSeries.GetPolarSeriesZOffset();
      m_fZBegin = vect.z + zOffset;
      m_fZEnd   = vect.z + zOffset;
      DetermineInteractivity();
    }

    /// <summary>
    /// A point is valid only if the base checks pass and its angle is not DBNull.
    /// </summary>
    internal override bool CanProduceValidValues()
    {
      if( !base.CanProduceValidValues( ))
        return false;

      if( m_Angles.GetValueForIndex( m_nIndex ) == System.DBNull.Value )
        return false;

      return true;
    }

    internal override bool CanRenderDataLabel()
    {
      return true;
    }

    /// <summary>
    /// A point counts as empty when either its value or its angle is DBNull.
    /// </summary>
    internal override void CheckForEmptyDP()
    {
      m_bIsEmptyDP = m_Values[ m_nIndex ] == System.DBNull.Value || m_Angles[ m_nIndex ] == System.DBNull.Value;
	  }

    /// <summary>
    /// In Series fill mode every point shares the polar series' fill effect instead of the base
    /// choice.
    /// </summary>
    public override void DetermineFillAppearance()
    {
      if( m_Series.m_Appearance.m_FillMode ==  AppearanceFillMode.Series )
      {
        m_FillEffect = m_PolarSeries.m_PolarFillEffect;
        return;
      }

      base.DetermineFillAppearance();
    }

    public override void DetermineLineAppearance()
    {
      if( m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series )
      {
        m_LineProps = m_PolarSeries.m_PolarBorder;
        return;
      }

      base.DetermineLineAppearance();
    }

    /// <summary>
    /// Re-caches the typed series and its angle data, which are not serialized and stay null until
    /// this runs.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void UpdateBackpointers( IRebindableParent parent)
    {
      base.UpdateBackpointers( parent );
      m_PolarSeries = (PolarSeries)m_Series;
      m_Angles      = m_PolarSeries.m_Angles;
    }
  }
}
