/*
 * Base class for an axis scale. It holds the working range (m_dMin, m_dMax), the major and minor
 * tick calculators and the tick lists it shares with its axis. The calculation, inflation and
 * text-rendering hooks are empty here and are overridden by derived scales. UpdateBackpointers
 * binds m_Axis and points both tick lists at the axis's displayed tick lists. It also gives those
 * lists to the calculators, so it must run before any tick calculation. Clone copies the whole
 * object through ReflectorReplicator and rebinds the copy to the same parent.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  [Serializable]
  [System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
  public class AxisScale : ICloneable, IRebindable
  {
    /// <summary>
    /// Not serialized. UpdateBackpointers assigns it the axis's displayed major tick list itself,
    /// so ticks written here are the ones the axis shows.
    /// </summary>
    [NonSerialized]
    internal TypedArrayList m_arrMajorTicks;
    [NonSerialized]
    internal TypedArrayList m_arrMinorTicks;

    internal bool m_bAutoLabels = true;
    [NonSerialized]
    internal Axis m_Axis;
    [NonSerialized]
    [ChildField]
    internal AxisMajorTickCalculator m_MajorTickCalc;
    [NonSerialized]
    [ChildField]
    internal AxisMinorTickCalculator m_MinorTickCalc;
    [NonSerialized]
    internal IRebindableParent m_Parent;
    /// <summary>
    /// Working range of the scale. It is not serialized and is rebuilt by the derived scale's
    /// CalculateMinMax.
    /// </summary>
    [NonSerialized]
    internal double m_dMax;
    [NonSerialized]
    internal double m_dMin;
    [NonSerialized]
    internal bool m_bValidScale;
    /// <summary>
    /// When set to false labels are extracted from the Labels collection of the axis. When set to 
    /// true labels are automatically generated from this axis scale (if it is the active one)
    /// </summary>
    [Category( "Axis Texts" )]
    [DefaultValue( true )]
    [Description( "When set to false labels are extracted from the Labels collection of the axis. When set to true labels are automatically generated from this axis scale (if it is the active one)" )]
    public bool AutoLabels
    {
      get
      {
        return m_bAutoLabels;
      }
      set
      {
        m_bAutoLabels = value;
      }
    }
    /// <summary>
    /// Controls the count of the automatic minor ticks between two major ticks
    /// </summary>
    [Category( "Ticks" )]
    [DefaultValue( 0 )]
    [Description( "Controls the count of the automatic minor ticks between two major ticks" )]
    public int MinorTickCount
    {
      get
      {
        return m_nMinorTickCount;
      }
      set
      {
        m_nMinorTickCount = value;
      }
    }
    /// <summary>
    /// Defaults to 0. The date/time scale passes it to the minor tick calculator as its density.
    /// </summary>
    internal int m_nMinorTickCount;

    [EditorBrowsable( EditorBrowsableState.Never )]
    public AxisScale()
    {
      // Each calculator is created only when its field is null, so a later call to
      // CreateNonSerializedObjects keeps existing calculators.
      CreateNonSerializedObjects();
    }

    internal virtual void CalculateMajorTicks()
    {
    }

    internal virtual void CalculateMinMax()
    {
    }

    internal virtual void CalculateMinorTicks()
    {
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void ClearBackpointers()
    {
      new ReflectorReplicator().ClearBackpointers( this );
    }

    public object Clone()
    {
      ReflectorReplicator replicator = new ReflectorReplicator();
      // The copy is rebound to this scale's parent only when one is set. Otherwise the clone is
      // returned unbound, and its tick lists stay unassigned until UpdateBackpointers is called on
      // it.
      AxisScale axisScale = (AxisScale)replicator.Replicate( this );
      if( m_Parent != null )
        axisScale.UpdateBackpointers( m_Parent );
      return axisScale;
    }

    internal virtual void ConvertMinMax()
    {
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void CreateNonSerializedObjects()
    {
      if( m_MajorTickCalc == null )
        m_MajorTickCalc = new AxisMajorTickCalculator();
      if( m_MinorTickCalc == null )
        m_MinorTickCalc = new AxisMinorTickCalculator();
    }

    /// <summary>
    /// Resets infInfo, then asks every series attached to this axis for its inflate margins and
    /// accumulates them. One temp object is reused for each series. With no attached series,
    /// infInfo stays in its reset state.
    /// </summary>
    internal void GetInflateInfo( ref InflateInfo infInfo )
    {
      infInfo.Reset();
      TypedArrayList arrSeries = new TypedArrayList( typeof( int ) );
      m_Axis.m_Chart.Axes.GetAllSeriesForAxis( m_Axis.m_nAxisId, ref arrSeries );
      InflateInfo temp = new InflateInfo();
      for( int i = 0; i < arrSeries.Count; i++ )
      {
        m_Axis.m_Chart.Series[( int )arrSeries[ i ]].GetInflateMinMax( m_Axis, temp );
        infInfo.AccumulateMinMax( temp );
      }
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual IRebindableParent GetParent()
    {
      return m_Parent;
    }

    internal virtual double GetTotal()
    {
      // The span is absolute, so the order of the bounds does not matter: min 10 and max 4 give 6.
      return Math.Abs( m_dMax - m_dMin );
    }

    internal virtual void InflateWithSeries()
    {
    }

    internal virtual void RenderTexts( SceneGL scene )
    {
    }

    internal virtual void RenderTexts2D( SceneGDI scene )
    {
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
      m_Axis = (Axis)( m_Parent.ConvertTo( typeof( Axis ) ) );
      new ReflectorReplicator().UpdateBackpointers( this, m_Parent );
      // The scale is marked valid once it is bound to an axis.
      m_bValidScale = true;

      // The tick lists must be assigned before the calculators receive them. The minor calculator
      // gets the major list as its master so that minor ticks are placed relative to the major
      // ones.
      m_arrMajorTicks = m_Axis.m_arrDisplayedMajorTicks;
      m_arrMinorTicks = m_Axis.m_arrDisplayedMinorTicks;
      m_MajorTickCalc.SetTickArray( m_arrMajorTicks );
      m_MinorTickCalc.SetMasterTickArray( m_arrMajorTicks );
      m_MinorTickCalc.SetTickArray( m_arrMinorTicks );
    }
  }
}
