/*
 * Computes the position and appearance of one point of a line series. UpdateBackpointers caches
 * the owning line series, its line group and its Z values, and Calculate then reads the point's
 * value and fills in the X, Z and Y extents. Y depends on the group's stack mode and takes sums of
 * other lines in the same category from the shared StackGroup. Z comes either from the series' own
 * Z values or from the series band on the depth axis. The cached fields are not serialized, so
 * UpdateBackpointers has to run before any calculation.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;

using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.UIControls;
using Xceed.Chart.Utilities;


namespace Xceed.Chart.Core
{
#region LineDataPoint braces
#region LineDataPoint

[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
[ClassInterface( ClassInterfaceType.AutoDual )]
internal class LineDataPoint : XYScatterDataPoint
{
#region member variables
[NonSerialized]
protected LineGroup m_LineGroup = null;
[NonSerialized]
protected LineSeries m_LineSeries = null;
[NonSerialized]
protected DataSeries m_ZValues = null;
#endregion

#region Rebuilding
[EditorBrowsableAttribute( EditorBrowsableState.Never )]
public override void UpdateBackpointers ( IRebindableParent parent )
{
    base.UpdateBackpointers (parent);

    m_LineSeries = (LineSeries) m_Series;
    m_LineGroup = m_LineSeries.m_LineGroup;
    m_ZValues = m_LineSeries.m_ZValues;
}
#endregion

#region Calculation
public override void Calculate()
{
    // The Y calculation below reads m_dCurValue, so the value is fetched before any coordinate is
    // computed.
    m_dCurValue = CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) );
    CalculateXDimCoordinates();
    CalculateZDimCoordinates();
    CalculateYDimCoordinates();

    DetermineVertOrientation();
}

public override void CalculateYDimCoordinates()
{
    StackMode eLineGroupStackMode = m_LineGroup.m_StackGroup.m_StackMode;

    switch( eLineGroupStackMode )
    {
        case StackMode.None:
            // Unstacked lines map their own value, and begin and end get the same coordinate.
            m_fYEnd = m_fYBegin = m_LineSeries.m_VerticalAxis.GetValueCoordinate( m_dCurValue );
            break;
        case StackMode.Stack:
            CalculateYDimCoordinatesForStackedLine();
            break;
        case StackMode.StackPercent:
            CalculateYDimCoordinatesForStackedPercentLine();
            break;
    }
}

protected void CalculateYDimCoordinatesForStackedLine()
{
    double dSumPosUptoIndex = 0, dSumNegUptoIndex = 0;

    //get sum of pos/neg values for this category
    m_LineGroup.m_StackGroup.GetPosNegSumForCategoryUptoIndex( m_nIndex,
                                                   m_LineSeries.m_nLineIndexInGroup,
                                                   ref dSumPosUptoIndex,
                                                   ref dSumNegUptoIndex );

    // A non-negative value adds to the positive running sum and a negative one to the negative
    // sum; with running sums of 3 and -2 from the group, a value of 4 is placed at 7 and a value
    // of -1 at -3.
    if( m_dCurValue >= 0 )
    {
        dSumPosUptoIndex += m_dCurValue;
        m_fYEnd = m_fYBegin = m_Series.m_VerticalAxis.GetValueCoordinate( dSumPosUptoIndex );
    }
    else
    {
        dSumNegUptoIndex += m_dCurValue;
        m_fYEnd = m_fYBegin = m_Series.m_VerticalAxis.GetValueCoordinate( dSumNegUptoIndex );
    }

}

protected void CalculateYDimCoordinatesForStackedPercentLine()
{
    double dSumPosThisCategory = 0, dSumNegThisCategory = 0;
    double dSumAbsThisCategory = 0;
    double dSumPosUptoIndex = 0, dSumNegUptoIndex = 0;
    double dSumThisCategory = 0;

    StackGroup stackGroup = m_LineGroup.m_StackGroup;

    stackGroup.GetPosNegSumForCategory( m_nIndex,
                                            ref dSumPosThisCategory,
                                            ref dSumNegThisCategory );

    stackGroup.GetPosNegSumForCategoryUptoIndex( m_nIndex,
                                         m_LineSeries.m_nLineIndexInGroup,
                                         ref dSumPosUptoIndex,
                                         ref dSumNegUptoIndex );

    // The height is the share of the reported running sums plus this value within all absolute
    // values of the category: sums 2 and -3, a value of 5 and category totals 7 and -3 give
    // (2+3+5)/(7+3) = 1. The fraction goes to the axis as is, and an all-zero category maps to 0
    // instead of dividing by zero.
    dSumAbsThisCategory = Math.Abs( dSumPosThisCategory ) + Math.Abs( dSumNegThisCategory );

    dSumThisCategory = Math.Abs( dSumPosUptoIndex ) + Math.Abs( dSumNegUptoIndex ) + Math.Abs( m_dCurValue );

    m_fYEnd = m_fYBegin = m_LineSeries.m_VerticalAxis.GetValueCoordinate( dSumAbsThisCategory == 0 ? 0 : dSumThisCategory / dSumAbsThisCategory );
}

public override void CalculateZDimCoordinates()
{
    if( m_LineSeries.m_bUseZValues )
    {
        // A point past the end of the Z values falls back to coordinate 0.
        if( m_nIndex < m_ZValues.Count )
        {
            double dZValue  = CommonFunctions.ToDouble( m_ZValues.GetValueForIndex( m_nIndex ) );
            m_fZBegin = m_fZEnd = m_Series.m_DepthAxis.GetValueCoordinate( dZValue );
        }
        else
            m_fZBegin = m_fZEnd = 0;

        // The Z extent is widened by half the line width on each side, so a width of 4 moves begin
        // down by 2 and end up by 2.
        float fHalfLineWidth = m_LineSeries.m_fLineWidth / 2;
        m_fZBegin -= fHalfLineWidth;
        m_fZEnd += fHalfLineWidth;

        return;
    }

    //If no XZValues, get the values of the beginning and end of the Axis, that represents the band of this
    //series.
    m_Series.m_DepthAxis.GetSeriesBeginEnd( m_Series.GetSeriesIndex(), ref m_fZBegin, ref m_fZEnd );

    //Now shorten that band to represent the depth of the line.
    float fBandThickness = GetAbsZSize();
    // Example: a band thickness of 10 with a depth percent of 60 gives 10*40/100 = 4, and begin
    // and end then move apart by 2 each.
    float fNewBandThickness = fBandThickness * (100 - m_LineSeries.m_nDepthPercent)/100;

    m_fZBegin -= fNewBandThickness/2;
    m_fZEnd += fNewBandThickness/2;

}
#endregion

#region Appearance
public override void DetermineFillAppearance ()
{
    if( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series )
    {
        m_FillEffect = ((LineSeries) m_Series).m_LineFillEffect;
    }
    else
    {
        base.DetermineFillAppearance ();
    }
}

public override void DetermineLineAppearance()
{
    if( m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series )
    {
        m_LineProps = ((LineSeries)m_Series).m_LineBorder;
    }
    else
    {
        base.DetermineLineAppearance();
    }
}
#endregion

#region Misc
public override float GetMarkerDepth()
{
    LineSeries lineSeries = (LineSeries) m_Series;

    switch ( lineSeries.m_LineStyle )
    {
        case LineSeriesStyle.Line:
            return 0;

        case LineSeriesStyle.Tape:
        case LineSeriesStyle.Tube:
        case LineSeriesStyle.Ellipsoid:
            return lineSeries.GetLineDepth();
    }

    return 0;
}

internal override void CheckForEmptyDP()
{
    // The point counts as empty when its Y value is DBNull, or when X or Z values are in use and
    // the matching entry is DBNull.
    m_bIsEmptyDP =  m_Values[m_nIndex] == System.DBNull.Value
                    || 
                    ( 
                        m_XYScatterSeries.m_bUseXValues &&
                        m_XValues[m_nIndex] == System.DBNull.Value
                    )
                    || 
                    (
                        m_LineSeries.m_bUseZValues &&
                        m_ZValues[m_nIndex] == System.DBNull.Value
                    );
}

internal override bool CanProduceValidValues()
{
    return base.CanProduceValidValues()
            &&
            (
                !m_LineSeries.m_bUseZValues ||
                m_ZValues.GetValueForIndex( m_nIndex ) != DBNull.Value
            );
}

#endregion

}
#endregion
#endregion

}
