using System;
using System.ComponentModel;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// A data point of a radar series: its value is placed on the spoke of its category.
  /// </summary>
  [EditorBrowsable( EditorBrowsableState.Never )]
  internal class RadarDataPoint : DataPoint
  {
    [NonSerialized]
    protected RadarSeries m_RadarSeries;

    /// <summary>
    /// Turns the value at this index into the point on the spoke of category m_nIndex. Begin and
    /// end are the same point because a radar point has no extent.
    /// </summary>
    public override void Calculate()
    {
      m_dCurValue = CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) );

      RadarAxis axis = (RadarAxis)m_RadarSeries.m_Chart.Axes.GetAxis( (int)StandardAxis.RadarAxis );
      Vector vect = axis.GetValueVector( m_dCurValue, m_nIndex );

      m_fXBegin = vect.x;
      m_fXEnd   = vect.x;
      m_fYBegin = vect.y;
      m_fYEnd   = vect.y;
      m_fZBegin = vect.z;
      m_fZEnd   = vect.z;
      DetermineInteractivity();
    }

    internal override bool CanRenderDataLabel()
    {
      return true;
    }

    public override void DetermineFillAppearance()
    {
      if( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series )
      {
        m_FillEffect = m_RadarSeries.m_RadarFillEffect;
        return;
      }

      base.DetermineFillAppearance();
    }

    public override void DetermineLineAppearance()
    {
      if( m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series )
      {
        m_LineProps = m_RadarSeries.m_RadarBorder;
        return;
      }

      base.DetermineLineAppearance();
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void UpdateBackpointers( IRebindableParent parent )
    {
      base.UpdateBackpointers( parent );
      m_RadarSeries = (RadarSeries)m_Series;
    }
  }
}
