using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// A pie slice: its angles (in degrees), its center moved out by its detachment, and the points
  /// its data label and label arrow are drawn at.
  /// </summary>
  [ClassInterface( ClassInterfaceType.AutoDual )]
  [EditorBrowsable( EditorBrowsableState.Never )]
  internal class PieDataPoint : DataPoint
  {
    #region Fields

    internal float m_fBeginAngle;
    internal float m_fEndAngle;
    internal float m_fMiddleAngle;
    internal Vector m_vecCenter;

    [NonSerialized]
    protected PieSeries m_PieSeries;

    #endregion

    #region Public Methods

    /// <summary>
    /// Slices follow each other from the begin angle, counter-clockwise unless the series is
    /// clockwise; each takes its share of the total angle by absolute value. The middle angle is
    /// kept within 0..360.
    /// </summary>
    public override void Calculate()
    {
      PieSeries pie = m_PieSeries;

      m_dCurValue = Math.Abs( CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) ) );

      double dBefore = 0;
      for( int i = 0; i < m_nIndex; i++ )
        dBefore += Math.Abs( CommonFunctions.ToDouble( m_Values.GetValueForIndex( i ) ) );

      double dScale = pie.m_dTotal == 0 ? 0 : pie.m_nTotalAngle / pie.m_dTotal;
      double dFrom = dBefore * dScale;
      double dTo = ( dBefore + m_dCurValue ) * dScale;

      if( pie.m_bClockwiseDirection )
      {
        m_fBeginAngle = ( float )( pie.m_nBeginAngle - dTo );
        m_fEndAngle = ( float )( pie.m_nBeginAngle - dFrom );
      }
      else
      {
        m_fBeginAngle = ( float )( pie.m_nBeginAngle + dFrom );
        m_fEndAngle = ( float )( pie.m_nBeginAngle + dTo );
      }

      m_fMiddleAngle = ( m_fBeginAngle + m_fEndAngle ) / 2;
      m_fMiddleAngle = m_fMiddleAngle % 360;
      if( m_fMiddleAngle < 0 )
        m_fMiddleAngle += 360;

      // Detachments may be fewer than the values; a missing or empty one counts as 0.
      object detachment = m_nIndex < pie.m_Detachments.Count ? pie.m_Detachments.GetValueForIndex( m_nIndex ) : DBNull.Value;
      float fDetachment = detachment == DBNull.Value ? 0 : ( float )CommonFunctions.ToDouble( detachment );

      m_vecCenter = GetPointAtMiddleAngle( new Vector( 0, 0, 0 ), fDetachment );

      m_fXBegin = m_fXEnd = m_vecCenter.x;
      m_fYBegin = m_fYEnd = m_vecCenter.y;
      m_fZBegin = m_fZEnd = 0;

      DetermineInteractivity();
    }

    /// <summary>
    /// The arrow starts on the slice's rim, at its middle angle.
    /// </summary>
    public Vector GetArrowBeginPoint()
    {
      return GetPointAtMiddleAngle( m_vecCenter, m_PieSeries.m_fRadius );
    }

    /// <summary>
    /// The arrow ends ArrowLength beyond the rim.
    /// </summary>
    public Vector GetArrowEndPoint()
    {
      return GetPointAtMiddleAngle( m_vecCenter, m_PieSeries.m_fRadius + m_PieSeries.m_DataLabels.m_fArrowLength );
    }

    /// <summary>
    /// How far the slice is moved out along x by its detachment.
    /// </summary>
    public double GetDetachmentAbsX()
    {
      return Math.Abs( m_vecCenter.x );
    }

    /// <summary>
    /// Spider labels line up in two columns beside the pie: the spider point is at the height of
    /// the arrow end, beyond the largest detachment.
    /// </summary>
    public Vector GetSpiderPoint()
    {
      Vector vecEnd = GetArrowEndPoint();
      float fX = ( float )( m_PieSeries.m_fRadius + m_PieSeries.m_dMaxXDetachment + m_PieSeries.m_DataLabels.m_fArrowLength );

      return new Vector( GetSideSign() * fX, vecEnd.y, vecEnd.z );
    }

    /// <summary>
    /// Center labels sit halfway out on the slice; rim and spider labels after a short horizontal
    /// pointer past the arrow end (or the spider point).
    /// </summary>
    public Vector GetTextPoint()
    {
      if( m_PieSeries.m_LabelMode == PieLabelMode.Center )
        return GetPointAtMiddleAngle( m_vecCenter, m_PieSeries.m_fRadius / 2 );

      Vector vecText = m_PieSeries.m_LabelMode == PieLabelMode.Spider ? GetSpiderPoint() : GetArrowEndPoint();
      vecText.x += GetSideSign() * m_PieSeries.m_DataLabels.m_fArrowPointerLength;
      return vecText;
    }

    public override void DetermineFillAppearance()
    {
      if( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series )
        m_FillEffect = m_PieSeries.m_PieFillEffect;
      else
        base.DetermineFillAppearance();
    }

    public override void DetermineLineAppearance()
    {
      if( m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series )
        m_LineProps = m_PieSeries.m_PieBorder;
      else
        base.DetermineLineAppearance();
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void UpdateBackpointers( IRebindableParent parent )
    {
      base.UpdateBackpointers( parent );
      m_PieSeries = ( PieSeries )m_Series;
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// A pie has no axes whose rulers could hide a label.
    /// </summary>
    internal override bool CanRenderDataLabel()
    {
      return true;
    }

    #endregion

    #region Private Methods

    private Vector GetPointAtMiddleAngle( Vector vecFrom, float fDistance )
    {
      double dRad = m_fMiddleAngle * Math.PI / 180.0;

      return new Vector( vecFrom.x + ( float )( fDistance * Math.Cos( dRad ) ),
        vecFrom.y + ( float )( fDistance * Math.Sin( dRad ) ),
        vecFrom.z );
    }

    /// <summary>
    /// -1 for slices on the left half (middle angle in (90, 270]), 1 otherwise.
    /// </summary>
    private float GetSideSign()
    {
      return ( m_fMiddleAngle > 90 && m_fMiddleAngle <= 270 ) ? -1 : 1;
    }

    #endregion
  }
}
