/*
 * Maps values on an axis scale to drawing coordinates and back. CalculateSize sets the ruler's
 * begin and end coordinates from the chart's plot area, the axis orientation and the user's start
 * and end percents. CalculateTransformation then derives a scale factor and a scale start from the
 * axis scale and the paging settings. After both have run, GetValueCoordinate and
 * CoordinateToValue convert in either direction, with inversion and logarithmic scales applied.
 * Fields marked NonSerialized are layout results or back-references and are recomputed or rebound
 * rather than persisted.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[ClassInterface( ClassInterfaceType.AutoDual )
	,Serializable]
	public class AxisRuler : System.ICloneable , IRebindable
	{
		#region Members (20)

		internal bool m_bInverted = false;
		internal double m_dCurrentPageBegin = 0;
		internal double m_dPageSize = 10;
		internal int m_nPageCount = 5;
		internal RulerCurrentPageMode m_CurrentPageMode;
		internal int m_nCurrentPageIndex = 0;
		internal RulerPagingMode m_PagingMode;
		/// <summary>
		/// These are the user percents, clamped to 0 to 100 by the properties.
		/// m_nPositionStartPercent and m_nPositionEndPercent hold the same values put in order.
		/// </summary>
		internal int m_nUserPositionEndPercent = 100;
		internal int m_nUserPositionStartPercent = 0;
		[NonSerialized]
		private Axis m_Axis;
		[NonSerialized]
		internal double m_dMax;
		[NonSerialized]
		internal double m_dMin;
		[NonSerialized]
		internal double m_dScaleBegin;
		/// <summary>
		/// This is the number of coordinate units per scale unit. It is written by
		/// CalculateTransformation and read by both conversion directions.
		/// </summary>
		[NonSerialized]
		internal double m_dScaleFactor;
		[NonSerialized]
		internal double m_dTotal;
		[NonSerialized]
		internal float m_fBegin;
		[NonSerialized]
		internal float m_fEnd;
		[NonSerialized]
		internal int m_nPositionEndPercent = 100;
		[NonSerialized]
		internal int m_nPositionStartPercent = 0;
		[NonSerialized]
		internal IRebindableParent m_Parent;

		#endregion


		#region Interface Implementation

		#region ICloneable methods

        #region Public Methods (1) 

        /// <summary>
        /// The copy is rebound to the same parent only when this ruler has one; otherwise it is
        /// left unbound.
        /// </summary>
        public object Clone( )
        {
            ReflectorReplicator replicator = new ReflectorReplicator( );
            AxisRuler ruler = ( AxisRuler ) replicator.Replicate( this );
            if( m_Parent != null )
                ruler.UpdateBackpointers( m_Parent );
            return ruler;
        }

        #endregion Public Methods 

		#endregion // ICloneable methods
		
		#region IRebindable methods

        #region Public Methods (5) 

        /// <summary>
        /// Clears this ruler's own links, then passes the same request to ReflectorReplicator for
        /// this instance.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ClearBackpointers( )
        {
            m_Parent = null;
            m_Axis = null;
            new ReflectorReplicator( ).ClearBackpointers( this );
        }

        [EditorBrowsable( EditorBrowsableState.Never )]
        public void CreateNonSerializedObjects( )
        {
            new ReflectorReplicator( ).CreateNonSerializedObjects( this );
        }

        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual IRebindableParent GetParent( )
        {
            return m_Parent;
        }

        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void SetParent( IRebindableParent parent )
        {
            m_Parent = parent;
        }

        [EditorBrowsable( EditorBrowsableState.Never )]
        public void UpdateBackpointers( IRebindableParent parent )
        {
            m_Parent = parent;
            // The owning Axis is obtained by asking the parent to convert itself. Axis-dependent
            // methods such as CalculateSize require this call first.
            m_Axis = ( Axis ) m_Parent.ConvertTo( typeof( Axis ) );
            new ReflectorReplicator( ).UpdateBackpointers( this, parent );
        }

        #endregion Public Methods 

		#endregion // IRebindable methods

		#endregion // Interface Implementation

		#region Methods (9)

		/// <summary>
		/// If the user percents are reversed, they are swapped so the start percent never exceeds
		/// the end. Example for a horizontal axis with chart width 400, m_fBeginX 0, m_fEndX 400,
		/// start 25 and end 75: m_fBegin = 0 + 25*400/100 = 100 and m_fEnd = 400 - 25*400/100 =
		/// 300.
		/// </summary>
		internal void CalculateSize( )
		{
			Chart chart = m_Axis.m_Chart;

			if( m_nUserPositionStartPercent <= m_nUserPositionEndPercent )
			{
				m_nPositionStartPercent = m_nUserPositionStartPercent;
				m_nPositionEndPercent = m_nUserPositionEndPercent;
			}
			else
			{
				m_nPositionStartPercent = m_nUserPositionEndPercent;
				m_nPositionEndPercent = m_nUserPositionStartPercent;
			}

            float fLength;
            float fBegin;
            float fEnd;

			switch( m_Axis.m_AxisOrientation )
			{
				case AxisOrientation.Vertical:
                    // Axis id 6 is read as a PolarAxis and id 5 as a RadarAxis. Their span runs
                    // from 0 to their Y radius instead of across the chart height.
                    if( m_Axis.m_nAxisId == 6 )
                    {
                        fLength = ( ( PolarAxis ) m_Axis ).m_fYRadius;
						fBegin = 0;
						fEnd = fLength;
					}
					else if( m_Axis.m_nAxisId == 5 )
					{
                        fLength = ( ( RadarAxis ) m_Axis ).m_fYRadius;
                        fBegin = 0;
                        fEnd = fLength;
                    }
					else
					{
						fLength = chart.Height;
						fBegin = chart.m_fBeginY;
						fEnd = chart.m_fEndY;
					}
					break;
				case AxisOrientation.Horizontal:
					fLength = chart.Width;
					m_fBegin = chart.m_fBeginX + ( ( m_nPositionStartPercent ) * fLength )/100;
					m_fEnd = chart.m_fEndX - ( ( ( 100 - m_nPositionEndPercent ) ) * fLength )/100;
					return;
				case AxisOrientation.Depth:
					fLength = chart.Depth;
					// For depth, the start percent is subtracted from m_fBeginZ and the end
					// remainder is added to m_fEndZ, the opposite signs of the other orientations.
					m_fBegin = chart.m_fBeginZ - ( ( m_nPositionStartPercent ) * fLength ) / 100;
					m_fEnd = chart.m_fEndZ + ( ( ( 100 - m_nPositionEndPercent ) ) * fLength )/100;
					return;
				default:
					return;
			}

			// Reached only for vertical axes; the other orientations return after setting the ends
			// themselves.
			m_fBegin = fBegin + ( ( m_nPositionStartPercent ) * fLength )/100;
			m_fEnd = fEnd - ( ( ( 100 - m_nPositionEndPercent ) ) * fLength )/100;
		}

		/// <summary>
		/// Uses the ruler ends from CalculateSize, so that must run first. Example with a span of
		/// 100 to 300 and a scale total of 50: NoPaging gives a factor of 200/50 = 4, and
		/// FixedPageCount with 5 pages gives a factor of 20 and a page size of 10. With index mode,
		/// page index 2 and a minimum of 0, the scale starts at 20. That start is clamped to
		/// between 0 and the maximum minus the page size.
		/// </summary>
		internal void CalculateTransformation( )
		{
			m_dTotal = m_Axis.m_Scale.GetTotal( );
			m_dMin = m_Axis.m_Scale.m_dMin;
			m_dMax = m_Axis.m_Scale.m_dMax;
			if( m_PagingMode == RulerPagingMode.NoPaging )
			{
				m_dScaleFactor = ( m_fEnd - m_fBegin ) / m_dTotal;
				m_dScaleBegin = m_dMin;
				return;
			}

			double dPageSize = 0;
			
			if( m_PagingMode == RulerPagingMode.FixedPageCount )
			{
				m_dScaleFactor = ( ( m_fEnd - m_fBegin) * m_nPageCount ) / m_dTotal;
				dPageSize = m_dTotal / m_nPageCount;
			}
			else
			{
				// The fixed page size is clamped to between 0 and the scale total before the span
				// is divided by it.
				dPageSize = m_dPageSize;
				CommonFunctions.ClampValueDouble( 0, m_dTotal, ref dPageSize );
				m_dScaleFactor = ( m_fEnd - m_fBegin ) / dPageSize;
			}

			if( m_CurrentPageMode == RulerCurrentPageMode.BeginValue )
			{
				m_dScaleBegin = m_dCurrentPageBegin;
				CommonFunctions.ClampValueDouble( m_dMin, m_dMax - dPageSize, ref m_dScaleBegin );
			}
			else
			{
				m_dScaleBegin = m_dMin + ( dPageSize * m_nCurrentPageIndex );
				CommonFunctions.ClampValueDouble( m_dMin, m_dMax - dPageSize, ref m_dScaleBegin );
			}
		}

		internal void Clamp( ref float fCoord )
		{
			if( m_fBegin < m_fEnd )
				CommonFunctions.ClampValueFloat( m_fBegin, m_fEnd, ref fCoord );
			else
				CommonFunctions.ClampValueFloat( m_fEnd, m_fBegin, ref fCoord );
		}

		/// <summary>
		/// Keeps a value inside the scale range, or inside the current page when paging is on. The
		/// page is rebuilt from the scale here instead of using the cached fields, so it works
		/// without CalculateTransformation.
		/// </summary>
		internal void ClampValueToRuler( ref double dValue )
		{
			double dMin = m_Axis.m_Scale.m_dMin;
			double dMax = m_Axis.m_Scale.m_dMax;

			if( m_PagingMode == RulerPagingMode.NoPaging )
			{
				CommonFunctions.ClampValueDouble( dMin, dMax, ref dValue );
				return;
			}

			double dPageSize = 0;
			double dBegin, dEnd;
			double dTotal = m_Axis.m_Scale.GetTotal( );

			if( m_PagingMode == RulerPagingMode.FixedPageCount )
				dPageSize = dTotal / m_nPageCount;
			else
			{
				dPageSize = m_dPageSize;
				CommonFunctions.ClampValueDouble( 0, dTotal, ref dPageSize );
			}

			if( m_CurrentPageMode == RulerCurrentPageMode.BeginValue )
			{
				dBegin = m_dCurrentPageBegin;
				CommonFunctions.ClampValueDouble( dMin, dMax - dPageSize, ref dBegin );
			}
			else
			{
				dBegin = dMin + ( dPageSize * m_nCurrentPageIndex );
				CommonFunctions.ClampValueDouble( dMin, dMax - dPageSize, ref dBegin  );
			}
			dEnd = dBegin + dPageSize;
			CommonFunctions.ClampValueDouble( dBegin, dEnd, ref dValue );
		}

		/// <summary>
		/// Inverts the value-to-coordinate mapping. An invalid scale, a zero total or a zero factor
		/// yields 0. An inverted ruler measures from its end coordinate.
		/// </summary>
		public double CoordinateToValue( float fCoord )
		{
			float dBegin = m_fBegin;
			float dEnd = m_fEnd;

			if( m_Axis.m_Scale.m_bValidScale == false )
				return 0;
			if( m_dTotal == 0 )
				return 0;
			if( m_dScaleFactor == 0 )
				return 0;
			double dResult;
			if( m_bInverted )
				dResult = m_dScaleBegin - ( fCoord - dEnd ) / m_dScaleFactor;
			else
				dResult = m_dScaleBegin + ( fCoord - dBegin ) / m_dScaleFactor;
			
			if( m_Axis.ScaleMode == AxisScaleMode.Logarithmic )
			{
				double dLogarithmBase = m_Axis.LogarithmicScale.m_dLogarithmBase;
				// Computes 10 to the power of (result times log10 of the base), which equals the
				// base raised to the result and maps log-space back to an axis value.
				dResult = Math.Pow( 10, dResult * Math.Log10( dLogarithmBase ) );
			}

			return dResult;
		}

		/// <summary>
		/// An invalid scale, a zero total, or a non-positive value on a logarithmic axis all map to
		/// the ruler's start: fBegin normally, or fEnd when inverted. Example with the factor 4 and
		/// the scale start 0 from above: the value 10 maps to 100 + 40 = 140.
		/// </summary>
		private float ValueToCoordinate( double dValue, float fBegin, float fEnd )
		{
			if( m_Axis.m_Scale.m_bValidScale == false )
			{
				if( !m_bInverted )
					return fBegin;
				return fEnd;
			}

			if( m_dTotal == 0 )
			{
				if( !m_bInverted )
					return fBegin;
				return fEnd;
			}
			
			if( m_Axis.ScaleMode == AxisScaleMode.Logarithmic )
			{
				if( dValue <= 0 )
				{
					if( !m_bInverted )
						return fBegin;
					return fEnd;
				}
				dValue = CommonFunctions.Logarithm( m_Axis.LogarithmicScale.m_dLogarithmBase, dValue );
			}

			if( m_bInverted )
				return fEnd - ( float ) ( m_dScaleFactor * ( dValue - m_dScaleBegin ) );
			return fBegin + ( float ) ( m_dScaleFactor * ( dValue - m_dScaleBegin ) );
		}

		/// <summary>
		/// Abs keeps the size positive when the begin coordinate is greater than the end.
		/// </summary>
		internal float GetSize( )
		{
			return Math.Abs( ( float ) ( m_fEnd - m_fBegin ) );
		}

		internal float GetValueCoordinate( double dValue )
		{
			return ValueToCoordinate( dValue , m_fBegin, m_fEnd );
		}
		
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AxisRuler() 
        {
           CreateNonSerializedObjects();
        }

		#endregion

        #region Public Properties (9) 

        [Category( "Paging" )
        ,Description( "Specifies the begin value of the current page when the CurrentPageMode property is set to BeginValue" )
        ,DefaultValue( 0.0 )]
        public double CurrentPageBeginValue
        {
            get
            {
                return m_dCurrentPageBegin;
            }
            set
            {
                m_dCurrentPageBegin = value;
            }
        }

		[Category( "Paging" )]
		[Description( "Specifies the index the current page when the CurrentPageMode property is set to Index" )]
		[DefaultValue( 0 )]
		public int CurrentPageIndex
		{
			get
			{
				return m_nCurrentPageIndex;
			}
			// Setting an index also switches the page mode to Index, so the index takes effect.
			set
			{
				m_nCurrentPageIndex = value;
				m_CurrentPageMode = RulerCurrentPageMode.Index;
			}
		}

		[Category( "Paging" )
		,Description( "Specifies the mode of the current page displayed by the axis" )
		,DefaultValue( 0 )]
		public RulerCurrentPageMode CurrentPageMode
		{
			get
			{
				return m_CurrentPageMode;
			}
			set
			{
				m_CurrentPageMode = value;
			}
		}

		[Category( "General" ),
		Description( "When set to true the axis ruler is displayed in inverted manner" ),
		DefaultValue( false )]
		public bool Inverted
		{
			get
			{
				return m_bInverted;
			}
			set
			{
				m_bInverted = value;
			}
		}
		
        [Category( "Paging" )
        ,Description( "Specifies the number of axis pages when the PagingMode is set FixedPageCount" )
        ,DefaultValue( 5 )]
        public int PageCount
        {
            get
            {
                return m_nPageCount;
            }
            set
            {
                m_nPageCount = value;
            }
        }

        [Category( "Paging" )
        ,Description( "Specifies the size of axis pages when the PagingMode is FixedPageSize" )
        ,DefaultValue( 10.0 )]
        public double PageSize
        {
            get
            {
                return m_dPageSize;
            }
            set
            {
                m_dPageSize = value;
            }
        }

		[Category( "Paging" )
		,Description( "Controls the paging mode of the axis" )
		,DefaultValue( 0 )]
		public RulerPagingMode PagingMode
		{
			get
			{
				return m_PagingMode;
			}
			set
			{
				m_PagingMode = value;
			}
		}
		
		[Category( "Position" ),
		Description( "Specifies the end of the axis ruler in percents of the axis length" ),
		DefaultValue( 100 )]
		public int PositionEndPercent
		{
			get
			{
				return m_nUserPositionEndPercent;
			}
			// Values outside 0 to 100 are clamped, not rejected.
			set
			{
				if( value < 0 )
					m_nUserPositionEndPercent = 0;
				else if( value > 100 )
					m_nUserPositionEndPercent = 100;
				else 
					m_nUserPositionEndPercent = value;
			}
		}

		[Category( "Position" ),
		Description( "Specifies the start of the axis ruler in percents of the axis length" ),
		DefaultValue( 0 )]
		public int PositionStartPercent
		{
			get
			{
				return m_nUserPositionStartPercent;
			}
			set
			{
				if( value < 0 )
					m_nUserPositionStartPercent = 0;
				else if( value > 100 )
					m_nUserPositionStartPercent = 100;
				else 
					m_nUserPositionStartPercent = value;
			}
		}
		
		#endregion
	}
}
