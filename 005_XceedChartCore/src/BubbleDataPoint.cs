/*
 * Represents one point of a bubble series, built on the XY scatter point. It stretches the point
 * vertically by its bubble size and moves it in depth according to how its size ranks among the
 * series' sizes. A point counts as empty when its value, its size or a required X value is DBNull.
 * Its appearance comes from the series-level bubble fill and border when the series appearance
 * mode asks for that.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Xml.Serialization;

using Xceed.Chart.Standard;
using Xceed.Chart.UIControls;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Utilities;


namespace Xceed.Chart.Core
{
  [ EditorBrowsable( EditorBrowsableState.Never ) ]
  [ ClassInterface( ClassInterfaceType.AutoDual ) ]
  internal class BubbleDataPoint : XYScatterDataPoint
  {
    [ NonSerialized() ]
    protected BubbleSeries  m_BubbleSeries;

    public override void CalculateYDimCoordinates()
    {
      base.CalculateYDimCoordinates();
      // Half the bubble size is added on each side of the Y range. On an inverted axis the signs
      // are reversed so the range still grows outward.
      float halfBubbleSize = GetBubbleSize() * 0.5f;
      if( m_BubbleSeries.m_VerticalAxis.m_AxisRuler.m_bInverted )
      {
        m_fYEnd -= halfBubbleSize;
        m_fYBegin += halfBubbleSize;
      }
      else
      {
        m_fYEnd += halfBubbleSize;
        m_fYBegin -= halfBubbleSize;
      }
    }

    public override void CalculateZDimCoordinates()
    {
      base.CalculateZDimCoordinates();
      double dMyVal = CommonFunctions.ToDouble( m_BubbleSeries.Sizes.GetValueForIndex( m_nIndex ) );
      // Points with equal sizes get distinct ranks: a tie that comes earlier in the series gets a
      // lower rank. DBNull sizes of other points are skipped.
      int nNumLess = 0, nNumEqual = 0, nNumBeforeEqual = 0;
      for( int i = 0; i < m_BubbleSeries.Sizes.Count; ++i )
      {
        if( i != m_nIndex )
        {
          object val = m_BubbleSeries.Sizes.GetValueForIndex( i );
          if( val != DBNull.Value )
          {
            if( CommonFunctions.ToDouble( val ) < dMyVal )
            {
              ++nNumLess;
            }
            if( CommonFunctions.ToDouble( val ) == dMyVal )
            {
              ++nNumEqual;
              if( i < m_nIndex )
              {
                ++nNumBeforeEqual;
              }
            }
          }
        }
      }
      int nMyOrdinalRank = nNumLess + nNumEqual - nNumBeforeEqual;
      // A larger rank gives a smaller Z. For sizes [3, 1, 3], index 0 has rank 2 and Z = center -
      // 0.5, index 2 has rank 1 and Z = center, and index 1 has rank 0 and Z = center + 0.5. Count
      // / 2 is integer division.
      m_fZBegin = m_fZEnd = GetZCenter() + ( m_BubbleSeries.Sizes.Count / 2 - nMyOrdinalRank ) * 0.5f;
    }

    internal override bool CanProduceValidValues()
    {
      if( !base.CanProduceValidValues() )
      {
        return false;
      }
      if( m_BubbleSeries.Sizes.GetValueForIndex( m_nIndex ) == DBNull.Value )
      {
        return false;
      }
      return true;
    }

    internal override void CheckForEmptyDP()
    {
      m_bIsEmptyDP = m_Values[ m_nIndex ] == DBNull.Value || m_BubbleSeries.Sizes[ m_nIndex ] == DBNull.Value || ( m_XYScatterSeries.m_bUseXValues && m_XValues[ m_nIndex ] == DBNull.Value );
    }

    public override void DetermineFillAppearance()
    {
      if( m_BubbleSeries.m_Appearance.m_FillMode == AppearanceFillMode.Series )
      {
        m_FillEffect = m_BubbleSeries.m_BubbleFillEffect;
      }
      else
      {
        base.DetermineFillAppearance();
      }
    }

    public override void DetermineLineAppearance()
    {
      if( m_BubbleSeries.m_Appearance.m_LineMode == AppearanceLineMode.Series )
      {
        m_LineProps = m_BubbleSeries.m_BubbleBorder;
      }
      else
      {
        base.DetermineLineAppearance();
      }
    }

    public float GetBubbleSize()
    {
      // A scale of 0 gives every bubble the maximum size.
      if( m_BubbleSeries.m_dBubbleScale == 0.0d )
      {
        return m_BubbleSeries.m_fRealMaxSize;
      }
      double dMyVal = CommonFunctions.ToDouble( m_BubbleSeries.m_Sizes.GetValueForIndex( m_nIndex ) );
      // Maps the size linearly. For example, a real minimum of 10, a virtual minimum of 2, a scale
      // of 5 and a value of 4 give 10 + 2 * 5 = 20.
      return m_BubbleSeries.m_fRealMinSize + ( float )( ( dMyVal - m_BubbleSeries.m_dVirtMinSize ) * m_BubbleSeries.m_dBubbleScale );
    }

    public override void UpdateBackpointers( IRebindableParent parent )
    {
      base.UpdateBackpointers( parent );
      // The typed series reference is cached here after base sets m_Series. The other members read
      // it, so this call must come first.
      m_BubbleSeries = ( BubbleSeries )m_Series;
    }
  }
}
