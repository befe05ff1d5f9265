/*
 * Holds one data point: its index, its value, the 3D box it covers in chart coordinates (begin and
 * end on X, Y and Z), and its fill, line, cursor and tooltip. UpdateBackpointers must run first,
 * because it sets the parent, the series and the value list that the other methods read. Calculate
 * reads the value, takes X from the horizontal axis category slot, Y from the vertical axis value
 * coordinate and Z from the series' slot on the depth axis, and then sets orientation and
 * interactivity. Subclasses override these steps one by one. Label anchors are derived from the
 * box and from the orientation as displayed.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal class DataPoint : IRebindable
  {
    #region Private Members

    /// <summary>
    /// Used to index the series' values and appearance, so it must be set to a valid index before
    /// any calculation.
    /// </summary>
    public int m_nIndex = -1;
    public bool m_bIsEmptyDP;

    public FillEffect m_FillEffect;
    public LineProperties m_LineProps;

    public float m_fXBegin;
    public float m_fXEnd;
    public float m_fYBegin;
    public float m_fYEnd;
    public float m_fZBegin;
    public float m_fZEnd;

    /// <summary>
    /// Set by Calculate. Subclasses read it when placing, stacking and orienting the point.
    /// </summary>
    protected double m_dCurValue;

    public CursorType m_Cursor;
    public string m_sTooltip;

    public VerticalOrientation m_VertOrientation;

    protected IRebindableParent m_Parent;
    protected Series m_Series;
    protected DataSeries m_Values;

    #endregion

    #region Public Methods

    public virtual void Calculate()
    {
      m_dCurValue = CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) );

      CalculateXDimCoordinates();
      CalculateYDimCoordinates();
      CalculateZDimCoordinates();
      DetermineVertOrientation();
      DetermineInteractivity();
    }


    public virtual void CalculateForAppearance()
    {
    }


    public virtual void CalculateXDimCoordinates()
    {
      m_Series.m_HorizontalAxis.GetCategoryBeginEnd( m_nIndex, ref m_fXBegin, ref m_fXEnd );
    }


    public virtual void CalculateYDimCoordinates()
    {
      // The base point has zero height: begin and end are the same coordinate.
      m_fYEnd = m_fYBegin =
        m_Series.m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) ) );
    }


    public virtual void CalculateZDimCoordinates()
    {
      m_Series.m_DepthAxis.GetSeriesBeginEnd( m_Series.GetSeriesIndex(),ref m_fZBegin, ref m_fZEnd );
    }


    internal virtual bool CanProduceValidValues()
    {
      return !( m_Values.GetValueForIndex( m_nIndex ) == DBNull.Value );
    }


    internal virtual bool CanRenderDataLabel()
    {
      Vector begingVector = GetLabelBeginVector();

      // The vertical ruler is only checked when paging is on. The horizontal and depth rulers are
      // always checked.
      if( m_Series.m_VerticalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.NoPaging &&
        !m_Series.m_VerticalAxis.IsCoordinateInRuler( begingVector.y ) )
      {
        return false;
      }

      if( !m_Series.m_HorizontalAxis.IsCoordinateInRuler( begingVector.x ) )
        return false;

      if( !m_Series.m_DepthAxis.IsCoordinateInRuler( begingVector.z ) )
        return false;

      return true;
    }


    public virtual bool CanRenderLines()
    {
      return m_LineProps.CanRender();
    }


    public virtual bool CanRenderPolygons( SceneGL scene )
    {
      return scene.CanRenderFE( m_FillEffect );
    }


    internal virtual void CheckForEmptyDP()
    {
      // The result is cached in m_bIsEmptyDP for DetermineAppearance to use. IsEmptyDP refreshes
      // the cache before returning it.
      m_bIsEmptyDP = ( m_Values[m_nIndex] == DBNull.Value );
    }


    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void ClearBackpointers()
    {
      m_Parent = null;
      m_Series = null;
      m_Values = null;
    }


    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void CreateNonSerializedObjects()
    {
    }


    public virtual void DetermineAppearance()
    {
      // For an empty point, DifferentAppearance uses the series' empty-point fill and line, and
      // Normal treats the point like any other. Any other mode leaves the previous fill and line
      // as they were.
      if( m_bIsEmptyDP )
      {
        switch( m_Series.m_EDPAppearance.m_Mode )
        {
          case EmptyDataPointsAppearanceMode.DifferentAppearance:
            m_FillEffect = m_Series.m_EDPAppearance.m_FillEffect;
            m_LineProps = m_Series.m_EDPAppearance.m_LineProps;
            break;
          case EmptyDataPointsAppearanceMode.Normal:
            DetermineFillAppearance();
            DetermineLineAppearance();
            break;
        }
      }
      else
      {
        DetermineFillAppearance();
        DetermineLineAppearance();
      }
    }


    public virtual void DetermineFillAppearance()
    {
      switch( m_Series.m_Appearance.m_FillMode )
      {
        case AppearanceFillMode.Series:
          // Series mode leaves the fill null here. Subclasses such as the area point put the
          // series' own fill in its place.
          m_FillEffect = null;
          break;
        case AppearanceFillMode.DataPoints:
        case AppearanceFillMode.Predefined:
          m_FillEffect = (FillEffect)m_Series.m_Appearance.GetFillEffectForIndex( m_nIndex );
          break;
      }
    }


    public virtual void DetermineInteractivity()
    {
      m_Cursor = (CursorType)( m_Series.Interactivity.GetCursorForIndex( m_nIndex ) );
      m_sTooltip = m_Series.Interactivity.GetTooltipForIndex( m_nIndex );
    }


    public virtual void DetermineLineAppearance()
    {
      switch( m_Series.m_Appearance.m_LineMode )
      {
        case AppearanceLineMode.Series:
          m_LineProps = null;
          break;
        case AppearanceLineMode.DataPoints:
        case AppearanceLineMode.Predefined:
          m_LineProps = m_Series.m_Appearance.GetLinePropsForIndex( m_nIndex );
          break;
      }
    }


    public virtual void DetermineVertOrientation()
    {
      m_VertOrientation = VerticalOrientation.Up;
    }


    public virtual float GetAbsXSize()
    {
      return Math.Abs( m_fXEnd - m_fXBegin );
    }


    public virtual float GetAbsYSize()
    {
      return Math.Abs( m_fYEnd - m_fYBegin );
    }


    public virtual float GetAbsZSize()
    {
      return Math.Abs( m_fZEnd - m_fZBegin );
    }


    public virtual void GetCenter( ref Vector vec )
    {
      vec.x = GetXCenter();
      vec.y = GetYCenter();
      vec.z = GetZCenter();
    }


    public virtual void GetDimensions( ref Vector vec )
    {
      vec.x = GetAbsXSize();
      vec.y = GetAbsYSize();
      vec.z = GetAbsZSize();
    }


    public virtual VerticalOrientation GetDisplayVertOrientation()
    {
      // An inverted vertical ruler flips the orientation. For example, Up is displayed as Down.
      if( !m_Series.m_VerticalAxis.m_AxisRuler.m_bInverted )
        return m_VertOrientation;
      else if( m_VertOrientation == VerticalOrientation.Up )
        return VerticalOrientation.Down;
      else
        return VerticalOrientation.Up;
    }


    /// <summary>
    /// The label anchor is centred on X and Z. On Y it sits at the middle for Center, at the begin
    /// for Negative, and at the end for every other alignment.
    /// </summary>
    public virtual Vector GetLabelBeginVector()
    {
      Vector vector = new Vector( 0.0f, 0.0f, 0.0f );

      vector.x = this.GetXCenter();
      vector.z = this.GetZCenter();

      switch( m_Series.m_DataLabels.m_VertAlign )
      {
        case VertAlign.Center:
          vector.y = this.GetYCenter();
          break;
        default:
          // Positive, and the text alignments (Top, Bottom, Base): at the value end.
          vector.y = m_fYEnd;
          break;
        case VertAlign.Negative:
          vector.y = m_fYBegin;
          break;
      }

      return vector;
    }


    /// <summary>
    /// For Negative the arrow runs the other way. With an arrow length of 5 and a begin of 10, an
    /// Up point ends at 5 and a flipped one ends at 15. Center gives a zero-length arrow.
    /// </summary>
    public virtual Vector GetLabelEndVector()
    {
      Vector vector = GetLabelBeginVector();

      switch( m_Series.m_DataLabels.m_VertAlign )
      {
        case VertAlign.Center:
          return vector;
        default:
          // Positive and the text alignments. For example, with an arrow length of 5 and Begin and
          // End equal to 10, an Up point ends at 15 and a flipped one ends at 5.
          if( GetDisplayVertOrientation() == VerticalOrientation.Up )
            vector.y += m_Series.m_DataLabels.m_fArrowLength;
          else
            vector.y -= m_Series.m_DataLabels.m_fArrowLength;
          return vector;
        case VertAlign.Negative:
          if( GetDisplayVertOrientation() == VerticalOrientation.Up )
            vector.y -= m_Series.m_DataLabels.m_fArrowLength;
          else
            vector.y += m_Series.m_DataLabels.m_fArrowLength;
          return vector;
      }
    }


    public virtual float GetMarkerDepth()
    {
      return GetAbsZSize();
    }


    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual IRebindableParent GetParent()
    {
      return m_Parent;
    }


    public virtual float GetXCenter()
    {
      return ( m_fXBegin + m_fXEnd ) / 2.0f;
    }


    public virtual float GetYCenter()
    {
      return ( m_fYBegin + m_fYEnd ) / 2.0f;
    }


    public virtual float GetZCenter()
    {
      return ( m_fZBegin + m_fZEnd ) / 2.0f;
    }


    internal bool IsEmptyDP()
    {
      CheckForEmptyDP();
      return m_bIsEmptyDP;
    }


    public bool IsFirst()
    {
      return ( m_nIndex == 0 );
    }


    public bool IsLast()
    {
      // The last point is the one whose index is one less than the series' category count.
      return ( m_nIndex == ( m_Series.m_nCategoriesCount - 1 ) );
    }


    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void SetParent( IRebindableParent parent )
    {
      m_Parent = parent;
    }


    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void UpdateBackpointers( IRebindableParent parent )
    {
      m_Parent = parent;
      // The series and its value list are cached here, and almost every other method depends on
      // them.
      m_Series = ( Series )m_Parent.ConvertTo( typeof( Series ) );
      m_Values = m_Series.Values;
    }
    #endregion

  }
}
