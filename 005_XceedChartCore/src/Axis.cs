/*
 * Models one chart axis. It owns four scale objects (dimension, numeric, logarithmic and
 * date-time) and keeps m_Scale pointed at the one that matches the scale mode. It also holds a
 * ruler that maps scale values to model coordinates, plus text and title styling, gridline wall
 * lists, custom labels, stripes and constant lines. Before drawing, PrepareForRender computes the
 * axis geometry and then the scale and ruler in a fixed order; each call of Render or Render2D
 * then draws the part that belongs to one render pass. Backpointers to the chart, control and axis
 * collection are filled by UpdateBackpointers and must be set before any method that reads
 * m_Chart. The predefined position and the chart style together choose the label and title
 * alignments through the Init tables.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Abstract base for axes. Geometry (begin and end vectors, center, text origins) and the tick,
	/// constant-line and custom-label rendering are virtual hooks that do nothing or return empty
	/// results here. The base supplies coordinate conversion, clamping, wall gridline settings,
	/// axis positioning and text layout. The AutoDual attribute exposes the public members to COM
	/// through a dual interface, and AxisConverter is the design-time TypeConverter.
	/// </summary>
	[ Serializable ]
	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	[ TypeConverter( typeof( AxisConverter ) ) ]
	public abstract class Axis : ICloneable, IInteractivityCallback, IUserControlSupport, IRebindable, IRebindableParent
	{
		/// <summary>
		/// Walls on which this axis may show gridlines; SetMajorShowAtWall and SetMinorShowAtWall
		/// reject any wall that is not in this list. It is not serialized, so
		/// CreateNonSerializedObjects creates it empty when it is null.
		/// </summary>
		[ NonSerialized, ChildField ]
		internal TypedArrayList m_arrAllowedWalls;
		/// <summary>
		/// List of doubles, not serialized; CreateNonSerializedObjects creates it empty when it is
		/// null.
		/// </summary>
		[ NonSerialized ]
		internal TypedArrayList m_arrDisplayedMajorTicks;
		/// <summary>
		/// List of doubles, not serialized; CreateNonSerializedObjects creates it empty when it is
		/// null.
		/// </summary>
		[ NonSerialized ]
		internal TypedArrayList m_arrDisplayedMinorTicks;
		/// <summary>
		/// Owning collection. LastIndexOf on it gives the axis index written by GetEventDescription
		/// and GetObjectDescription; it is resolved in UpdateBackpointers and cleared in
		/// ClearBackpointers.
		/// </summary>
		[ NonSerialized ]
		internal AxisCollection m_AxisCollection;
		/// <summary>
		/// Vertical, Horizontal or Depth. It decides which predefined positions the
		/// PredefinedPosition setter accepts and which active position PositionAxis looks up. It
		/// also reverses the bounds test in IsCoordinateInRuler for Depth.
		/// </summary>
		internal AxisOrientation m_AxisOrientation;
		/// <summary>
		/// The four scale objects live for the whole life of the axis; switching the mode only
		/// re-points m_Scale at one of them, so each keeps its own settings.
		/// </summary>
		protected AxisScaleDateTime m_AxisScaleDateTime;
		protected AxisScaleDimension m_AxisScaleDimension;
		protected AxisScaleLogarithmic m_AxisScaleLogarithmic;
		/// <summary>
		/// Selects which of the four scale objects GetScaleFromMode returns; any value outside the
		/// four listed modes yields a null m_Scale.
		/// </summary>
		protected AxisScaleMode m_AxisScaleMode;
		protected AxisScaleNumeric m_AxisScaleNumeric;
		/// <summary>
		/// Line draws a segment along the axis; Bar and Tube draw a volumetric body through the
		/// RenderVolumetricAxis hooks and use m_FillEffect.
		/// </summary>
		internal AxisStyle m_AxisStyle;
		internal bool m_bStaggerTexts;
		/// <summary>
		/// When false, Render and Render2D return at once and nothing of the axis is drawn.
		/// </summary>
		internal bool m_bVisible;
		[ NonSerialized ]
		internal Vector m_CenterVector;
		[ NonSerialized ]
		internal Chart m_Chart;
		[ NonSerialized ]
		internal ChartControlBase m_ChartControl;
		[ NonSerialized ]
		internal Vector m_DimensionsVector;
		/// <summary>
		/// Length of the major ticks on the inner and outer sides and of the minor ticks; a minor
		/// length of zero or less turns minor ticks off through CanRenderMinorTicks.
		/// </summary>
		internal float m_fInnerTickLength;
		internal float m_fMinorTickLength;
		internal float m_fOuterTickLength;
		/// <summary>
		/// Offset of the axis from the position the chart would otherwise give it (default 0).
		/// </summary>
		internal float m_fPositionOffset;
		/// <summary>
		/// Staggered labels are spread over m_nStaggerLevels rows separated by this offset;
		/// InternalSetTextLayout resets it to 3.75 for both staggered layouts.
		/// </summary>
		internal float m_fStaggerOffset;
		internal float m_fWidth;
		/// <summary>
		/// Identifier of the axis. GetName maps 0 through 6 to the standard axes, and
		/// GetDirectSeries keeps only series displayed on this id.
		/// </summary>
		internal int m_nAxisId;
		internal int m_nStaggerLevels;
		[ NonSerialized ]
		internal IRebindableParent m_Parent;
		/// <summary>
		/// One of the FrontLeft/FrontRight/BackRight, FrontBottom/FrontTop/BackTop or
		/// BottomRight/TopRight/TopLeft groups, depending on orientation. It is the key for every
		/// text and title alignment table.
		/// </summary>
		internal AxisPredefinedPosition m_PredefinedPos;
		[ NonSerialized ]
		internal RenderPass m_RenderPass;
		[ NonSerialized, ChildField ]
		internal AxisScale m_Scale;
		/// <summary>
		/// Axis title; an empty string skips title rendering in both render paths.
		/// </summary>
		internal string m_sTitle;
		/// <summary>
		/// Entries that tie this axis to values on other axes; PositionAxis adds, updates, disables
		/// or removes them.
		/// </summary>
		internal AxisPositionCollection m_arrAxisPositions = new AxisPositionCollection();
		/// <summary>
		/// Walls on which major gridlines are shown. Each wall appears at most once because
		/// SetMajorShowAtWall checks for it before adding.
		/// </summary>
		internal TypedArrayList m_arrMajorLineWalls = new TypedArrayList( typeof( ChartWallType ) );
		/// <summary>
		/// Replaced in the constructor by a list named "Manual Axis Labels"; the Labels property
		/// gets and sets whichever list is stored here.
		/// </summary>
		internal TypedArrayList m_arrManualLabels = new TypedArrayList( "Custom Axis Labels", typeof( string ) );
		/// <summary>
		/// Values used for ticks when a scale is in manual tick mode, exposed through MajorTicks
		/// and MinorTicks.
		/// </summary>
		internal TypedArrayList m_arrManualMajorTicks = new TypedArrayList( "Manual Major Ticks", typeof( double ) );
		internal TypedArrayList m_arrManualMinorTicks = new TypedArrayList( "Manual Minor Ticks", typeof( double ) );
		/// <summary>
		/// Walls on which minor gridlines are shown, kept unique by SetMinorShowAtWall.
		/// </summary>
		internal TypedArrayList m_arrMinorLineWalls = new TypedArrayList( typeof( ChartWallType ) );
		internal AxisConstLineCollection m_AxisConstlines = new AxisConstLineCollection();
		internal AxisLabelCollection m_AxisCustomLabels = new AxisLabelCollection();
		/// <summary>
		/// Maps scale values to model coordinates and back; CalculateScaleAndRuler sizes it and
		/// computes its transformation.
		/// </summary>
		internal AxisRuler m_AxisRuler = new AxisRuler();
		internal AxisStripeCollection m_AxisStripes = new AxisStripeCollection();
		internal LineProperties m_Border = new LineProperties();
		internal FillEffect m_FillEffect = new FillEffect();
		internal LineProperties m_InnerTickLineProps = new LineProperties();
		/// <summary>
		/// Installed as the scene's event sink at the start of each Render and Render2D call, so
		/// what is drawn for the axis is tied to this object.
		/// </summary>
		internal Interactivity m_Interactivity = new Interactivity();
		internal LineProperties m_MajorLineProps = new LineProperties();
		internal LineProperties m_MinorLineProps = new LineProperties();
		internal LineProperties m_MinorTickLineProps = new LineProperties();
		internal LineProperties m_OuterTickLineProps = new LineProperties();
		/// <summary>
		/// Style for the tick labels. InternalSetTextLayout sets its orientation, and the Init
		/// tables set its alignments.
		/// </summary>
		internal ChartText m_Text = new ChartText();
		/// <summary>
		/// Style for the title, whose alignment, orientation and offset come from the InitTitlesFor
		/// tables.
		/// </summary>
		internal ChartText m_TitleText = new ChartText();
		internal ValueFormatting m_ValueFormat = new ValueFormatting();

		/// <summary>
		/// Builds the four scale objects before CreateNonSerializedObjects runs, because that
		/// method ends by selecting m_Scale from them. At that point m_AxisScaleMode still holds
		/// its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public Axis()
		{
			// Replaces the list built by the field initializer, so the Labels property starts with
			// this list.
			m_arrManualLabels = new TypedArrayList( "Manual Axis Labels", typeof( string ) );
			m_AxisScaleDimension = new AxisScaleDimension();
			m_AxisScaleNumeric = new AxisScaleNumeric();
			m_AxisScaleLogarithmic = new AxisScaleLogarithmic();
			m_AxisScaleDateTime = new AxisScaleDateTime();
			CreateNonSerializedObjects();
		}

		/// <summary>
		/// Hook that runs first in PrepareForRender; the base does nothing, and so leaves
		/// m_CenterVector and m_DimensionsVector as they are.
		/// </summary>
		internal virtual void CalculateCenterAndDimensions()
		{
		}

		/// <summary>
		/// Fixed order: size the ruler, compute and convert the scale range, build the ruler
		/// transformation, inflate the range for series, compute major and then minor ticks, and
		/// rebuild the transformation. The second transformation makes the mapping used for drawing
		/// reflect the range the inflate and tick steps leave behind. m_Scale must be non-null
		/// here.
		/// </summary>
		internal virtual void CalculateScaleAndRuler()
		{
			m_AxisRuler.CalculateSize();
			m_Scale.CalculateMinMax();
			m_Scale.ConvertMinMax();
			m_AxisRuler.CalculateTransformation();
			m_Scale.InflateWithSeries();
			m_Scale.CalculateMajorTicks();
			m_Scale.CalculateMinorTicks();
			m_AxisRuler.CalculateTransformation();
		}

		/// <summary>
		/// True when this axis is itself of the requested type, otherwise asks the parent. When the
		/// type test fails, a parent must be set, because GetParent is dereferenced.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual bool CanConvertTo( Type parentType )
		{
			return parentType.IsInstanceOfType( this ) || GetParent().CanConvertTo( parentType );
		}

		/// <summary>
		/// Minor ticks are drawn only when all three hold: a positive length, at least one computed
		/// minor tick, and renderable line properties.
		/// </summary>
		protected bool CanRenderMinorTicks()
		{
			return ( m_fMinorTickLength > 0f ) && ( m_Scale.m_arrMinorTicks.Count > 0 ) && m_MinorTickLineProps.CanRender();
		}

		/// <summary>
		/// Clamps a model coordinate into the ruler's range.
		/// </summary>
		internal void ClampToRuler( ref float rValue )
		{
			m_AxisRuler.Clamp( ref rValue );
		}

		/// <summary>
		/// Clamps a value into the current scale range. In logarithmic mode the range is held as
		/// exponents, so the value's logarithm is compared and the bound is raised back to the
		/// base. Example with base 10, min 0, max 3: 5000 has log about 3.7 and becomes 10^3 =
		/// 1000; 0.5 has log about -0.3 and becomes 10^0 = 1. In other modes 120 on a 0..100 scale
		/// becomes 100.
		/// </summary>
		internal void ClampToScale( ref double rValue )
		{
			if ( ScaleMode == AxisScaleMode.Logarithmic )
			{
				if ( CommonFunctions.Logarithm( LogarithmicScale.m_dLogarithmBase, rValue ) < m_Scale.m_dMin )
				{
					rValue = Math.Pow( LogarithmicScale.m_dLogarithmBase, m_Scale.m_dMin );
					return;
				}

				if ( CommonFunctions.Logarithm( LogarithmicScale.m_dLogarithmBase, rValue ) > m_Scale.m_dMax )
				{
					rValue = Math.Pow( LogarithmicScale.m_dLogarithmBase, m_Scale.m_dMax );
					return;
				}
			}
			else
			{
				if ( rValue < m_Scale.m_dMin )
				{
					rValue = m_Scale.m_dMin;
					return;
				}

				if ( rValue > m_Scale.m_dMax )
				{
					rValue = m_Scale.m_dMax;
				}
			}
		}

		/// <summary>
		/// Drops the links to parent, chart, control and collection, then lets the replicator clear
		/// the backpointers of child objects.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void ClearBackpointers()
		{
			m_Parent = null;
			m_Chart = null;
			m_ChartControl = null;
			m_AxisCollection = null;
			new ReflectorReplicator().ClearBackpointers( this );
		}

		/// <summary>
		/// Deep copy through the replicator. The clone is rebound to the same parent so that its
		/// chart, control and collection links resolve. Then m_Scale is re-selected so it refers to
		/// the clone's own scale object for its mode rather than whatever the replicator left in
		/// that field.
		/// </summary>
		public object Clone()
		{
			ReflectorReplicator refl = new ReflectorReplicator();
			Axis clone = ( Axis ) refl.Replicate( this );

			if( m_Parent != null )
				clone.UpdateBackpointers( m_Parent );
			clone.m_Scale = clone.GetScaleFromMode();

			return clone;
		}

		/// <summary>
		/// Maps a model coordinate back to a scale value through the ruler. With clamping, the
		/// value is limited by the ruler's own ClampValueToRuler.
		/// </summary>
		public double ConvertModelToScaleCoordinate( float modelValue, bool clampToRuler )
		{
			double dValue = m_AxisRuler.CoordinateToValue( modelValue );

			if ( clampToRuler )
			{
				m_AxisRuler.ClampValueToRuler( ref dValue );
			}

			return dValue;
		}

		/// <summary>
		/// The reverse mapping. When clamping, the coordinate is limited to the ruler's ends.
		/// </summary>
		public float ConvertScaleToModelCoordinate( bool clampToRuler, double scaleValue )
		{
			// Uses the ruler directly rather than the virtual GetValueCoordinate, so overrides of
			// that method do not change this result.
			float fCoordinate = m_AxisRuler.GetValueCoordinate( scaleValue );

			if ( clampToRuler )
			{
				ClampToRuler( ref fCoordinate );
			}

			return fCoordinate;
		}

		/// <summary>
		/// Returns this axis when it is of the requested type, otherwise the first ancestor of that
		/// type, or null when the parent chain has none. As with CanConvertTo, a parent is needed
		/// once the type test fails.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual object ConvertTo( Type parentType )
		{
			if ( parentType.IsInstanceOfType( this ) )
			{
				return this;
			}

			if ( GetParent().CanConvertTo( parentType ) )
			{
				return GetParent().ConvertTo( parentType );
			}

			return null;
		}

		/// <summary>
		/// Lets the replicator recreate non-serialized members, then creates only the lists that
		/// are still null, so a repeat call keeps existing contents. It must end by selecting
		/// m_Scale, because that field is never serialized.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void CreateNonSerializedObjects()
		{
			new ReflectorReplicator().CreateNonSerializedObjects( this );

			if ( m_arrAllowedWalls == null )
			{
				m_arrAllowedWalls = new TypedArrayList( typeof( ChartWallType ) );
			}

			if ( m_arrDisplayedMajorTicks == null )
			{
				m_arrDisplayedMajorTicks = new TypedArrayList( typeof( double ) );
			}

			if ( m_arrDisplayedMinorTicks == null )
			{
				m_arrDisplayedMinorTicks = new TypedArrayList( typeof( double ) );
			}

			m_Scale = GetScaleFromMode();
		}

		/// <summary>
		/// Base start point is the zero vector; together with the zero end point this makes the
		/// direction vector zero unless a subclass overrides both.
		/// </summary>
		internal virtual Vector GetBeginVector()
		{
			return new Vector();
		}

		/// <summary>
		/// Model-coordinate length of one scale unit, taken as the distance between the coordinates
		/// of 0 and 1. Example: if 0 maps to 10 and 1 to 12.5, the result is 2.5; Abs keeps it
		/// positive on a reversed ruler.
		/// </summary>
		internal float GetCellSize()
		{
			return Math.Abs( GetValueCoordinate( 1.0 ) - GetValueCoordinate( 0.0 ) );
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public ChartElement GetChartElement()
		{
			return ChartElement.Axis;
		}

		/// <summary>
		/// End minus begin, so the vector runs from the axis start toward its end and its length is
		/// the axis length in model space.
		/// </summary>
		internal virtual Vector GetDirectionVector()
		{
			Vector vecDirection = new Vector();
			Vector vecBegin = GetBeginVector();
			Vector vecEnd = GetEndVector();

			vecDirection.Subtract( ref vecEnd, ref vecBegin );

			return vecDirection;
		}

		/// <summary>
		/// Fills refArr with the indices (ints, not series objects) of visible series displayed on
		/// this axis id, after clearing it. Example: series 0 visible here, series 1 hidden and
		/// series 2 on another axis gives [0].
		/// </summary>
		internal void GetDirectSeries( ref TypedArrayList refArr )
		{
			refArr.Clear();

			SeriesCollection seriesCollection = m_Chart.Series;

			for ( int i = 0; i < seriesCollection.Count; i++ )
			{
				SeriesBase series = seriesCollection[ i ];

				if ( series.m_bVisible && series.IsDisplayedOnAxis( m_nAxisId ) )
				{
					refArr.Add( i );
				}
			}
		}

		internal virtual Vector GetEndVector()
		{
			return new Vector();
		}

		/// <summary>
		/// Returns an empty string when the axis has no collection. Otherwise it writes the chart's
		/// index in its chart collection and this axis's index in its collection as two parameter
		/// elements. The "{0:}" format has an empty format specifier, so each index is written with
		/// its default ToString. nID is not used.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public string GetEventDescription( int nID )
		{
			if ( m_AxisCollection == null )
			{
				return "";
			}

			System.Text.StringBuilder sbDescription = new System.Text.StringBuilder();

			sbDescription.Append( "<Axis> <parameter value = \"" );
			sbDescription.AppendFormat( "{0:}\"", m_Chart.m_ChartCollection.IndexOf( m_Chart ) );
			sbDescription.Append( "/> <parameter value = \"" );
			sbDescription.AppendFormat( "{0:}\"", m_AxisCollection.LastIndexOf( this ) );
			sbDescription.Append( "/>  </Axis>" );

			return sbDescription.ToString();
		}

		/// <summary>
		/// Linear search of the major gridline walls; true if the wall was added with
		/// SetMajorShowAtWall.
		/// </summary>
		public bool GetMajorShowAtWall( ChartWallType wall )
		{
			for ( int i = 0; i < m_arrMajorLineWalls.Count; i++ )
			{
				if ( ( ChartWallType ) m_arrMajorLineWalls[ i ] == wall )
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Same search over the minor gridline walls.
		/// </summary>
		public bool GetMinorShowAtWall( ChartWallType wall )
		{
			for ( int i = 0; i < m_arrMinorLineWalls.Count; i++ )
			{
				if ( ( ChartWallType ) m_arrMinorLineWalls[ i ] == wall )
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Ids 0 to 6 name the standard axes; every other id is reported as a custom axis.
		/// </summary>
		internal virtual string GetName()
		{
			switch ( m_nAxisId )
			{
				case 0: return "Standard Axis - PrimaryY";
				case 1: return "Standard Axis - SecondaryY";
				case 2: return "Standard Axis - PrimaryX";
				case 3: return "Standard Axis - SecondaryX";
				case 4: return "Standard Axis - Depth";
				case 5: return "Standard Axis - Radar";
				case 6: return "Standard Axis - Polar";
				default: return "Custom Axis";
			}
		}

		/// <summary>
		/// Fills the description with the axis itself and the same two indices as
		/// GetEventDescription: chart index first, axis index second. Unlike GetEventDescription,
		/// it needs m_AxisCollection and m_Chart to be set.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
		{
			objectDescription.m_Object = this;
			objectDescription.m_nChartElement = ChartElement.Axis;
			objectDescription.m_arrIndices = new int[ 2 ];
			objectDescription.m_arrIndices[ 0 ] = m_Chart.m_ChartCollection.IndexOf( m_Chart );
			objectDescription.m_arrIndices[ 1 ] = m_AxisCollection.LastIndexOf( this );
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		/// <summary>
		/// Maps the mode to its scale object. Any mode not listed returns null, which later calls
		/// on m_Scale cannot handle.
		/// </summary>
		protected AxisScale GetScaleFromMode()
		{
			switch ( m_AxisScaleMode )
			{
				case AxisScaleMode.Dimension: return m_AxisScaleDimension;
				case AxisScaleMode.Numeric: return m_AxisScaleNumeric;
				case AxisScaleMode.Logarithmic: return m_AxisScaleLogarithmic;
				case AxisScaleMode.DateTime: return m_AxisScaleDateTime;
				default: return null;
			}
		}

		/// <summary>
		/// A stripe's range is first clamped to the scale, then converted, then clamped again to
		/// the ruler, so a stripe partly outside the axis is cut at its ends. Example on a 0..100
		/// scale: From -5 and To 50 become 0 and 50 before conversion.
		/// </summary>
		internal void GetStriplineCoordinates( AxisStripe stripe, out float rFrom, out float rTo )
		{
			double dFrom = stripe.From;
			double dTo = stripe.To;

			ClampToScale( ref dFrom );
			ClampToScale( ref dTo );

			rFrom = GetValueCoordinate( dFrom );
			rTo = GetValueCoordinate( dTo );

			ClampToRuler( ref rFrom );
			ClampToRuler( ref rTo );
		}

		/// <summary>
		/// Base returns false with no origin, which makes GetCustomLabelPoints fail and so no
		/// custom labels are drawn unless a subclass supplies text origins.
		/// </summary>
		internal virtual bool GetTextOrigin( ref Vector vecOrigin, int nIndex, double dValue, float fOffset )
		{
			return false;
		}

		/// <summary>
		/// Creates a new editor control on each call.
		/// </summary>
		public UserControlBase GetUserControl()
		{
			return new AxisUserControl();
		}

		/// <summary>
		/// Virtual so subclasses can change the mapping used by GetCellSize and
		/// GetStriplineCoordinates.
		/// </summary>
		internal virtual float GetValueCoordinate( double dValue )
		{
			return m_AxisRuler.GetValueCoordinate( dValue );
		}

		/// <summary>
		/// Formats a tick value with the axis ValueFormatting.
		/// </summary>
		internal virtual string GetValueFormatedString( double dValue )
		{
			return m_ValueFormat.FormatValue( dValue );
		}

		/// <summary>
		/// Chooses the alignment table for 45-degree labels by chart style; any other style leaves
		/// m_Text unchanged.
		/// </summary>
		private void InitAscendingTextAligns( PredefinedChartStyle chartStyle )
		{
			switch ( chartStyle )
			{
				case PredefinedChartStyle.Vertical:
					InitTextsAV();
					break;
				case PredefinedChartStyle.HorizontalLeft:
					InitTextsAL();
					break;
				case PredefinedChartStyle.HorizontalRight:
					InitTextsAR();
					break;
			}
		}

		/// <summary>
		/// Resets the shared defaults; the values match the DefaultValue attributes on Width,
		/// StaggerOffset, StaggerLevels, PositionOffset and the tick length properties. Visibility,
		/// scale mode and position are not touched here.
		/// </summary>
		internal void InitCommonProperties()
		{
			m_AxisStyle = AxisStyle.Line;
			m_fWidth = 1.5f;
			m_bStaggerTexts = false;
			m_fStaggerOffset = 3.75f;
			m_nStaggerLevels = 2;
			m_sTitle = "";
			m_FillEffect.SetSolidColor( Color.Red );
			m_MajorLineProps.Color = Color.DarkGray;
			m_MinorLineProps.Color = Color.Gainsboro;
			m_fPositionOffset = 0f;
			m_fInnerTickLength = 1f;
			m_fOuterTickLength = 1f;
			m_fMinorTickLength = 0.5f;
		}

		/// <summary>
		/// Chooses the alignment table for 315-degree labels by chart style; any other style leaves
		/// m_Text unchanged.
		/// </summary>
		private void InitDescendingTextAligns( PredefinedChartStyle chartStyle )
		{
			switch ( chartStyle )
			{
				case PredefinedChartStyle.Vertical:
					InitTextsDV();
					break;
				case PredefinedChartStyle.HorizontalLeft:
					InitTextsDL();
					break;
				case PredefinedChartStyle.HorizontalRight:
					InitTextsDR();
					break;
			}
		}

		/// <summary>
		/// Chooses the alignment table for unrotated labels, which is also used by both staggered
		/// layouts.
		/// </summary>
		private void InitHorizontalTextAligns( PredefinedChartStyle chartStyle )
		{
			switch ( chartStyle )
			{
				case PredefinedChartStyle.Vertical:
					InitTextsHV();
					break;
				case PredefinedChartStyle.HorizontalLeft:
					InitTextsHL();
					break;
				case PredefinedChartStyle.HorizontalRight:
					InitTextsHR();
					break;
			}
		}

		/// <summary>
		/// Label alignments for the 45-degree layout on a HorizontalLeft chart. Each case sets both
		/// alignments from m_PredefinedPos, and a position not listed keeps the previous alignment.
		/// </summary>
		private void InitTextsAL()
		{
			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontLeft:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.FrontRight:
				case AxisPredefinedPosition.BackRight:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.FrontBottom:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.BottomRight:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.TopRight:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.TopLeft:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Base;
					break;
			}
		}

		/// <summary>
		/// Label alignments for the 45-degree layout on a HorizontalRight chart, keyed by
		/// m_PredefinedPos.
		/// </summary>
		private void InitTextsAR()
		{
			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontLeft:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.FrontRight:
				case AxisPredefinedPosition.BackRight:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.FrontBottom:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.BottomRight:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.TopRight:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.TopLeft:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Top;
					break;
			}
		}

		/// <summary>
		/// Label alignments for the 45-degree layout on a Vertical chart, keyed by m_PredefinedPos.
		/// </summary>
		private void InitTextsAV()
		{
			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontLeft:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.FrontRight:
				case AxisPredefinedPosition.BackRight:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.FrontBottom:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.BottomRight:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.TopRight:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.TopLeft:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Base;
					break;
			}
		}

		/// <summary>
		/// Label alignments for the 315-degree layout on a HorizontalLeft chart; BottomRight and
		/// TopRight share a case here.
		/// </summary>
		private void InitTextsDL()
		{
			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontLeft:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.FrontRight:
				case AxisPredefinedPosition.BackRight:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.FrontBottom:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.BottomRight:
				case AxisPredefinedPosition.TopRight:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.TopLeft:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Base;
					break;
			}
		}

		/// <summary>
		/// Label alignments for the 315-degree layout on a HorizontalRight chart, keyed by
		/// m_PredefinedPos.
		/// </summary>
		private void InitTextsDR()
		{
			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontLeft:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.FrontRight:
				case AxisPredefinedPosition.BackRight:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.FrontBottom:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.BottomRight:
				case AxisPredefinedPosition.TopRight:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.TopLeft:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Base;
					break;
			}
		}

		/// <summary>
		/// Label alignments for the 315-degree layout on a Vertical chart, keyed by
		/// m_PredefinedPos.
		/// </summary>
		private void InitTextsDV()
		{
			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontLeft:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.FrontRight:
				case AxisPredefinedPosition.BackRight:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.FrontBottom:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.BottomRight:
				case AxisPredefinedPosition.TopRight:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.TopLeft:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Base;
					break;
			}
		}

		/// <summary>
		/// Used by InitHorizontalTextAligns for HorizontalLeft charts and also by
		/// InitVerticalTextAligns for Vertical charts, so changes here affect both layouts.
		/// </summary>
		private void InitTextsHL()
		{
			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontLeft:
					m_Text.HorzAlign = HorzAlign.Center;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.FrontRight:
				case AxisPredefinedPosition.BackRight:
					m_Text.HorzAlign = HorzAlign.Center;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.FrontBottom:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Center;
					break;
				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Center;
					break;
				case AxisPredefinedPosition.BottomRight:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.TopRight:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.TopLeft:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Base;
					break;
			}
		}

		/// <summary>
		/// Label alignments for unrotated or staggered labels on a HorizontalRight chart.
		/// </summary>
		private void InitTextsHR()
		{
			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontLeft:
					m_Text.HorzAlign = HorzAlign.Center;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.FrontRight:
				case AxisPredefinedPosition.BackRight:
					m_Text.HorzAlign = HorzAlign.Center;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.FrontBottom:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Center;
					break;
				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Center;
					break;
				case AxisPredefinedPosition.BottomRight:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.TopRight:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.TopLeft:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Top;
					break;
			}
		}

		/// <summary>
		/// Used by InitHorizontalTextAligns for Vertical charts and by InitVerticalTextAligns for
		/// HorizontalRight charts. Axes along the sides get Left or Right with Center, and top or
		/// bottom axes get Center horizontally.
		/// </summary>
		private void InitTextsHV()
		{
			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontLeft:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Center;
					break;
				case AxisPredefinedPosition.FrontRight:
				case AxisPredefinedPosition.BackRight:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Center;
					break;
				case AxisPredefinedPosition.FrontBottom:
					m_Text.HorzAlign = HorzAlign.Center;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					m_Text.HorzAlign = HorzAlign.Center;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.BottomRight:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.TopRight:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.TopLeft:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Base;
					break;
			}
		}

		/// <summary>
		/// Reached only from InitVerticalTextAligns for HorizontalLeft charts.
		/// </summary>
		private void InitTextsVL()
		{
			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontLeft:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Center;
					break;
				case AxisPredefinedPosition.FrontRight:
				case AxisPredefinedPosition.BackRight:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Center;
					break;
				case AxisPredefinedPosition.FrontBottom:
					m_Text.HorzAlign = HorzAlign.Center;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					m_Text.HorzAlign = HorzAlign.Center;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.BottomRight:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Base;
					break;
				case AxisPredefinedPosition.TopRight:
					m_Text.HorzAlign = HorzAlign.Right;
					m_Text.VertAlign = VertAlign.Top;
					break;
				case AxisPredefinedPosition.TopLeft:
					m_Text.HorzAlign = HorzAlign.Left;
					m_Text.VertAlign = VertAlign.Top;
					break;
			}
		}

		/// <summary>
		/// Always resets labels to the horizontal layout first, so a layout chosen earlier with
		/// SetPredefinedTextLayout is lost when this runs, for example from the PredefinedPosition
		/// setter.
		/// </summary>
		internal void InitTitlesAndTexts( PredefinedChartStyle chartStyle )
		{
			InternalSetTextLayout( PredefinedTextLayout.Horizontal, chartStyle );

			switch ( chartStyle )
			{
				case PredefinedChartStyle.Vertical:
					InitTitlesForVerticalChart();
					break;
				case PredefinedChartStyle.HorizontalLeft:
					InitTitlesForHorizontalLeftChart();
					break;
				case PredefinedChartStyle.HorizontalRight:
					InitTitlesForHorizontalRightChart();
					break;
			}
		}

		/// <summary>
		/// Title placement for HorizontalLeft charts. Titles on the side axes are rotated 90 or 270
		/// degrees and pushed 30 units away from the axis; depth positions use a 20-unit horizontal
		/// offset with no rotation.
		/// </summary>
		private void InitTitlesForHorizontalLeftChart()
		{
			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontLeft:
					m_TitleText.HorzAlign = HorzAlign.Center;
					m_TitleText.VertAlign = VertAlign.Base;
					m_TitleText.Orientation = 0f;
					m_TitleText.Offset = new PointF( 0f, -35f );
					break;
				case AxisPredefinedPosition.FrontRight:
				case AxisPredefinedPosition.BackRight:
					m_TitleText.HorzAlign = HorzAlign.Center;
					m_TitleText.VertAlign = VertAlign.Top;
					m_TitleText.Orientation = 0f;
					m_TitleText.Offset = new PointF( 0f, 30f );
					break;
				case AxisPredefinedPosition.FrontBottom:
					m_TitleText.HorzAlign = HorzAlign.Center;
					m_TitleText.VertAlign = VertAlign.Base;
					m_TitleText.Orientation = 90f;
					m_TitleText.Offset = new PointF( -30f, 0f );
					break;
				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					m_TitleText.HorzAlign = HorzAlign.Center;
					m_TitleText.VertAlign = VertAlign.Base;
					m_TitleText.Orientation = 270f;
					m_TitleText.Offset = new PointF( 30f, 0f );
					break;
				case AxisPredefinedPosition.BottomRight:
					m_TitleText.HorzAlign = HorzAlign.Right;
					m_TitleText.VertAlign = VertAlign.Top;
					m_TitleText.Orientation = 0f;
					m_TitleText.Offset = new PointF( -20f, 0f );
					break;
				case AxisPredefinedPosition.TopRight:
					m_TitleText.HorzAlign = HorzAlign.Left;
					m_TitleText.VertAlign = VertAlign.Top;
					m_TitleText.Orientation = 0f;
					m_TitleText.Offset = new PointF( 20f, 0f );
					break;
				case AxisPredefinedPosition.TopLeft:
					m_TitleText.HorzAlign = HorzAlign.Left;
					m_TitleText.VertAlign = VertAlign.Base;
					m_TitleText.Orientation = 0f;
					m_TitleText.Offset = new PointF( 20f, 0f );
					break;
			}
		}

		/// <summary>
		/// Mirror of the HorizontalLeft table: the rotations swap between 90 and 270 and the
		/// offsets change sign.
		/// </summary>
		private void InitTitlesForHorizontalRightChart()
		{
			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontLeft:
					m_TitleText.HorzAlign = HorzAlign.Center;
					m_TitleText.VertAlign = VertAlign.Top;
					m_TitleText.Orientation = 0f;
					m_TitleText.Offset = new PointF( 0f, 30f );
					break;
				case AxisPredefinedPosition.FrontRight:
				case AxisPredefinedPosition.BackRight:
					m_TitleText.HorzAlign = HorzAlign.Center;
					m_TitleText.VertAlign = VertAlign.Base;
					m_TitleText.Orientation = 0f;
					m_TitleText.Offset = new PointF( 0f, -30f );
					break;
				case AxisPredefinedPosition.FrontBottom:
					m_TitleText.HorzAlign = HorzAlign.Center;
					m_TitleText.VertAlign = VertAlign.Base;
					m_TitleText.Orientation = 270f;
					m_TitleText.Offset = new PointF( 30f, 0f );
					break;
				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					m_TitleText.HorzAlign = HorzAlign.Center;
					m_TitleText.VertAlign = VertAlign.Base;
					m_TitleText.Orientation = 90f;
					m_TitleText.Offset = new PointF( -30f, 0f );
					break;
				case AxisPredefinedPosition.BottomRight:
					m_TitleText.HorzAlign = HorzAlign.Left;
					m_TitleText.VertAlign = VertAlign.Top;
					m_TitleText.Orientation = 0f;
					m_TitleText.Offset = new PointF( 20f, 0f );
					break;
				case AxisPredefinedPosition.TopRight:
					m_TitleText.HorzAlign = HorzAlign.Right;
					m_TitleText.VertAlign = VertAlign.Base;
					m_TitleText.Orientation = 0f;
					m_TitleText.Offset = new PointF( -20f, 0f );
					break;
				case AxisPredefinedPosition.TopLeft:
					m_TitleText.HorzAlign = HorzAlign.Right;
					m_TitleText.VertAlign = VertAlign.Top;
					m_TitleText.Orientation = 0f;
					m_TitleText.Offset = new PointF( -20f, 0f );
					break;
			}
		}

		/// <summary>
		/// Title placement for Vertical charts. FrontLeft is rotated 90 degrees and moved 30 units
		/// left; the right positions use 270 degrees and move right; bottom and top titles stay
		/// unrotated and move 30 units down or up.
		/// </summary>
		private void InitTitlesForVerticalChart()
		{
			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontLeft:
					m_TitleText.HorzAlign = HorzAlign.Center;
					m_TitleText.VertAlign = VertAlign.Base;
					m_TitleText.Orientation = 90f;
					m_TitleText.Offset = new PointF( -30f, 0f );
					break;
				case AxisPredefinedPosition.FrontRight:
				case AxisPredefinedPosition.BackRight:
					m_TitleText.HorzAlign = HorzAlign.Center;
					m_TitleText.VertAlign = VertAlign.Base;
					m_TitleText.Orientation = 270f;
					m_TitleText.Offset = new PointF( 30f, 0f );
					break;
				case AxisPredefinedPosition.FrontBottom:
					m_TitleText.HorzAlign = HorzAlign.Center;
					m_TitleText.VertAlign = VertAlign.Center;
					m_TitleText.Orientation = 0f;
					m_TitleText.Offset = new PointF( 0f, 30f );
					break;
				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					m_TitleText.HorzAlign = HorzAlign.Center;
					m_TitleText.VertAlign = VertAlign.Center;
					m_TitleText.Orientation = 0f;
					m_TitleText.Offset = new PointF( 0f, -30f );
					break;
				case AxisPredefinedPosition.BottomRight:
					m_TitleText.HorzAlign = HorzAlign.Left;
					m_TitleText.VertAlign = VertAlign.Top;
					m_TitleText.Orientation = 0f;
					m_TitleText.Offset = new PointF( 20f, 0f );
					break;
				case AxisPredefinedPosition.TopRight:
					m_TitleText.HorzAlign = HorzAlign.Left;
					m_TitleText.VertAlign = VertAlign.Base;
					m_TitleText.Orientation = 0f;
					m_TitleText.Offset = new PointF( 20f, 0f );
					break;
				case AxisPredefinedPosition.TopLeft:
					m_TitleText.HorzAlign = HorzAlign.Right;
					m_TitleText.VertAlign = VertAlign.Base;
					m_TitleText.Orientation = 0f;
					m_TitleText.Offset = new PointF( -20f, 0f );
					break;
			}
		}

		/// <summary>
		/// Chooses the alignment table for labels rotated 90 degrees; the tables are shared with
		/// the horizontal layout, as noted on InitTextsHL and InitTextsHV.
		/// </summary>
		private void InitVerticalTextAligns( PredefinedChartStyle chartStyle )
		{
			switch ( chartStyle )
			{
				case PredefinedChartStyle.Vertical:
					InitTextsHL();
					break;
				case PredefinedChartStyle.HorizontalLeft:
					InitTextsVL();
					break;
				case PredefinedChartStyle.HorizontalRight:
					InitTextsHV();
					break;
			}
		}

		/// <summary>
		/// Sets label orientation in degrees (0, 90, 45 or 315) and then the alignments for the
		/// chart style. Only the two staggered layouts turn staggering on, resetting the offset to
		/// 3.75 and the level count to 2 or 3; the other layouts turn it off but keep the stored
		/// stagger values. An unlisted layout changes nothing.
		/// </summary>
		private void InternalSetTextLayout( PredefinedTextLayout layout, PredefinedChartStyle chartStyle )
		{
			switch ( layout )
			{
				case PredefinedTextLayout.Horizontal:
					m_Text.Orientation = 0f;
					m_bStaggerTexts = false;
					InitHorizontalTextAligns( chartStyle );
					break;
				case PredefinedTextLayout.Vertical:
					m_Text.Orientation = 90f;
					m_bStaggerTexts = false;
					InitVerticalTextAligns( chartStyle );
					break;
				case PredefinedTextLayout.TiltedAscending:
					m_Text.Orientation = 45f;
					m_bStaggerTexts = false;
					InitAscendingTextAligns( chartStyle );
					break;
				case PredefinedTextLayout.TiltedDescending:
					m_Text.Orientation = 315f;
					m_bStaggerTexts = false;
					InitDescendingTextAligns( chartStyle );
					break;
				case PredefinedTextLayout.Staggered2:
					m_Text.Orientation = 0f;
					m_nStaggerLevels = 2;
					m_fStaggerOffset = 3.75f;
					m_bStaggerTexts = true;
					InitHorizontalTextAligns( chartStyle );
					break;
				case PredefinedTextLayout.Staggered3:
					m_Text.Orientation = 0f;
					m_nStaggerLevels = 3;
					m_fStaggerOffset = 3.75f;
					m_bStaggerTexts = true;
					InitHorizontalTextAligns( chartStyle );
					break;
			}
		}

		/// <summary>
		/// Inclusive test with a 0.0001 tolerance at each end. For Depth the ruler's end lies below
		/// its begin, so the bounds are swapped. Example: Begin 0 and End 100 accepts 100.00005;
		/// for a depth ruler with Begin 0 and End -50, -25 is inside.
		/// </summary>
		internal virtual bool IsCoordinateInRuler( float fCoord )
		{
			if ( m_AxisOrientation == AxisOrientation.Depth )
				return ( ( fCoord + 0.0001f >= m_AxisRuler.m_fEnd ) && ( fCoord - 0.0001f <= m_AxisRuler.m_fBegin ) );
			else
				return ( ( fCoord + 0.0001f >= m_AxisRuler.m_fBegin ) && ( fCoord - 0.0001f <= m_AxisRuler.m_fEnd ) );
		}

		/// <summary>
		/// Base axes report false; subclasses may override.
		/// </summary>
		internal virtual bool IsSpecialAxis()
		{
			return false;
		}

		/// <summary>
		/// Inclusive range test matching ClampToScale. In logarithmic mode the value's logarithm is
		/// compared with the range exponents, so on base 10 with range 0..3, 1000 is inside and
		/// 1001 is not.
		/// </summary>
		internal bool IsValueInScale( double dValue )
		{
			if ( ScaleMode == AxisScaleMode.Logarithmic )
			{
				if ( CommonFunctions.Logarithm( LogarithmicScale.m_dLogarithmBase, dValue ) < m_Scale.m_dMin )
				{
					return false;
				}

				if ( CommonFunctions.Logarithm( LogarithmicScale.m_dLogarithmBase, dValue ) > m_Scale.m_dMax )
				{
					return false;
				}
			}
			else
			{
				if ( dValue < m_Scale.m_dMin )
				{
					return false;
				}

				if ( dValue > m_Scale.m_dMax )
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Ties this axis to a value on an axis of another orientation. Turning synchronization off
		/// keeps the entry but disables it for a standard axis, removes it for a custom one, and
		/// does nothing when no entry exists. Turning it on first looks for the active entry of
		/// that orientation: if it belongs to another axis this throws, if it belongs to the same
		/// axis only the value changes. Otherwise an existing entry for the id is re-enabled or a
		/// new one is added.
		/// </summary>
		public void PositionAxis( int syncWithAxis, double axisValue, bool synchronize )
		{
			Axis syncAxis = m_Chart.Axis( syncWithAxis );

			if ( syncAxis == null )
			{
				throw new ArgumentException( "The specified axis ID does not identify an axis", "syncWithAxis" );
			}

			// An axis cannot be positioned against an axis that runs the same way, since the value
			// must come from a crossing axis.
			if ( syncAxis.m_AxisOrientation == m_AxisOrientation )
			{
				throw new ArgumentException( "The specified axis ID references an axis with the same vertical orientation", "syncWithAxis" );
			}

			AxisPosition position = null;

			if ( !synchronize )
			{
				position = m_arrAxisPositions.GetByAxisId( syncWithAxis );

				if ( position != null )
				{
					if ( m_Chart.Axes.IsStandardAxisId( syncWithAxis ) )
					{
						position.m_bSynchronize = false;
						return;
					}

					m_arrAxisPositions.RemoveByAxisId( syncWithAxis );
				}

				return;
			}

			switch ( syncAxis.m_AxisOrientation )
			{
				case AxisOrientation.Vertical:
					position = m_arrAxisPositions.GetActiveYAxis();
					break;
				case AxisOrientation.Horizontal:
					position = m_arrAxisPositions.GetActiveXAxis();
					break;
				case AxisOrientation.Depth:
					position = m_arrAxisPositions.GetActiveZAxis();
					break;
			}

			if ( position != null )
			{
				if ( position.m_SyncAxisId != syncWithAxis )
				{
					// Only one axis per orientation can drive this axis's position at a time; the
					// caller must first turn off synchronization with the axis named in the
					// message.
					throw new Exception( "The axis position is already synchronized with the axis with the following Id: " + position.m_SyncAxisId.ToString() );
				}

				position.m_dValue = axisValue;
				return;
			}

			position = m_arrAxisPositions.GetByAxisId( syncWithAxis );

			if ( position != null )
			{
				position.m_bSynchronize = true;
				position.m_dValue = axisValue;
				return;
			}

			position = new AxisPosition();
			position.m_SyncAxisId = syncWithAxis;
			position.m_dValue = axisValue;
			position.m_bSynchronize = true;
			m_arrAxisPositions.Add( position );
		}

		/// <summary>
		/// Standard axis values are passed on as their integer ids.
		/// </summary>
		public void PositionAxis( StandardAxis syncWithAxis, double axisValue, bool synchronize )
		{
			PositionAxis( ( int ) syncWithAxis, axisValue, synchronize );
		}

		/// <summary>
		/// Geometry must come before the scale and ruler step, since that step sizes the ruler
		/// first.
		/// </summary>
		internal virtual void PrepareForRender()
		{
			CalculateCenterAndDimensions();
			CalculateScaleAndRuler();
		}

		/// <summary>
		/// Opaque and transparent polygon passes both draw the axis body and the constant-line
		/// fills. The Lines pass draws ticks before the axis line, custom label leaders and
		/// constant-line borders. The Texts pass draws the scale labels, custom labels and title.
		/// Any other pass draws nothing but still sets m_RenderPass and the event sink.
		/// </summary>
		internal virtual void Render( SceneGL scene, RenderPass rp )
		{
			if ( !m_bVisible )
			{
				return;
			}

			m_RenderPass = rp;
			scene.SetEventSink( m_Interactivity, 0 );

			switch ( rp )
			{
				case RenderPass.Polygons:
				case RenderPass.TransparentPolygons:
					RenderAxisPolygons( scene );
					RenderConstLinesPolygons( scene );
					break;

				case RenderPass.Lines:
					RenderMajorTicks( scene );
					RenderMinorTicks( scene );
					RenderAxisLines( scene );
					RenderCustomLabelsLines( scene );
					RenderConstLinesBorders( scene );
					break;

				case RenderPass.Texts:
					m_Scale.RenderTexts( scene );
					RenderCustomLabels( scene );
					RenderTitle( scene );
					break;
			}
		}

		/// <summary>
		/// In 2D only the Texts pass is separate; any other pass draws all axis geometry, ticks and
		/// constant lines in one call.
		/// </summary>
		internal virtual void Render2D( SceneGDI scene, RenderPass rp )
		{
			if ( !m_bVisible )
			{
				return;
			}

			scene.SetEventSink( m_Interactivity, 0 );

			if ( rp == RenderPass.Texts )
			{
				m_Scale.RenderTexts2D( scene );
				RenderCustomLabels2D( scene );
				RenderTitle2D( scene );
				return;
			}

			RenderAxisLinesAndPolygons2D( scene );
			RenderCustomLabelsLines2D( scene );
			RenderMajorTicks2D( scene );
			RenderMinorTicks2D( scene );
			RenderConstLines2D( scene );
		}

		/// <summary>
		/// Nothing is drawn when the border cannot render. Line style draws the begin-to-end
		/// segment; Bar and Tube ask the volumetric hook for borders only, since the fill comes
		/// from RenderAxisPolygons.
		/// </summary>
		private void RenderAxisLines( SceneGL scene )
		{
			if ( !m_Border.CanRender() )
			{
				return;
			}

			scene.ActivateLineProperties( m_Border );

			switch ( m_AxisStyle )
			{
				case AxisStyle.Line:
					scene.Line.v1 = GetBeginVector();
					scene.Line.v2 = GetEndVector();
					scene.Line.RenderBorderOverlap();
					break;
				case AxisStyle.Bar:
					RenderVolumetricAxis( scene, scene.Bar, true );
					break;
				case AxisStyle.Tube:
					RenderVolumetricAxis( scene, scene.Cylinder, true );
					break;
			}
		}

		/// <summary>
		/// Line style projects the begin and end vectors and draws the segment only when the border
		/// can render. Bar and Tube are both drawn as a filled rectangle with the border applied.
		/// </summary>
		private void RenderAxisLinesAndPolygons2D( SceneGDI scene )
		{
			switch ( m_AxisStyle )
			{
				case AxisStyle.Line:
					if ( m_Border.CanRender() )
					{
						scene.ActivateLineProperties( m_Border, 0 );
						scene.Line.v1 = scene.ModelScale( GetBeginVector() );
						scene.Line.v2 = scene.ModelScale( GetEndVector() );
						scene.Line.Render();
					}
					break;
				case AxisStyle.Bar:
				case AxisStyle.Tube:
					scene.ActivateFillEffect( m_FillEffect );
					scene.ActivateLineProperties( m_Border, 0 );
					RenderVolumetricAxis2D( scene, scene.Rectangle );
					break;
			}
		}

		/// <summary>
		/// Line style has no polygons, and nothing is drawn when the scene cannot render the fill
		/// effect. The body is drawn with bBorders false so that only faces are produced in this
		/// pass.
		/// </summary>
		private void RenderAxisPolygons( SceneGL scene )
		{
			if ( ( m_AxisStyle == AxisStyle.Line ) || !scene.CanRenderFE( m_FillEffect ) )
			{
				return;
			}

			scene.ActivateFillEffect( m_FillEffect );
			scene.ActivateOffsetNF( m_Border );

			switch ( m_AxisStyle )
			{
				case AxisStyle.Bar:
					RenderVolumetricAxis( scene, scene.Bar, false );
					break;
				case AxisStyle.Tube:
					RenderVolumetricAxis( scene, scene.Cylinder, false );
					break;
			}
		}

		/// <summary>
		/// Hooks that draw nothing in the base; the render methods call them in every matching
		/// pass.
		/// </summary>
		internal virtual void RenderConstLines2D( SceneGDI scene )
		{
		}

		protected virtual void RenderConstLinesBorders( SceneGL scene )
		{
		}

		protected virtual void RenderConstLinesPolygons( SceneGL scene )
		{
		}

		protected virtual void RenderCustomLabels( SceneGL scene )
		{
		}

		/// <summary>
		/// Each custom label stands at its value on the axis, moved by its offset at its angle.
		/// </summary>
		internal virtual void RenderCustomLabels2D( SceneGDI scene )
		{
			// The two vectors are reused across labels and refilled by GetCustomLabelPoints for
			// each one.
			Vector vecBegin = new Vector(), vecEnd = new Vector();

			foreach ( AxisLabel label in m_AxisCustomLabels )
			{
				if ( GetCustomLabelPoints( label, ref vecBegin, ref vecEnd ) )
				{
					// Only the end point is projected, so the text stands at the label's offset
					// from the axis, not at the value point itself.
					label.TextProps.Render2D( scene, m_Chart.m_View.Project( vecEnd.x, vecEnd.y ), label.m_sText );
				}
			}
		}

		/// <summary>
		/// Hook that draws nothing in the base.
		/// </summary>
		protected virtual void RenderCustomLabelsLines( SceneGL scene )
		{
		}

		/// <summary>
		/// The line from the axis to each custom label.
		/// </summary>
		internal virtual void RenderCustomLabelsLines2D( SceneGDI scene )
		{
			// A leader is drawn only when its line properties can render and the label passes the
			// same checks as its text.
			Vector vecBegin = new Vector(), vecEnd = new Vector();

			foreach ( AxisLabel label in m_AxisCustomLabels )
			{
				if ( label.LineProps.CanRender() && GetCustomLabelPoints( label, ref vecBegin, ref vecEnd ) )
				{
					scene.ActivateLineProperties( label.LineProps, 0 );
					scene.Line.v1 = scene.ModelScaleNR( vecBegin.x, vecBegin.y );
					scene.Line.v2 = scene.ModelScaleNR( vecEnd.x, vecEnd.y );
					scene.Line.Render();
				}
			}
		}

		/// <summary>
		/// The point of a custom label's value on the axis and the point its text stands at; false
		/// when the label has no text or its value is off the scale or the ruler.
		/// </summary>
		private bool GetCustomLabelPoints( AxisLabel label, ref Vector vecBegin, ref Vector vecEnd )
		{
			// Empty text is checked first. The value must lie inside the scale, and GetTextOrigin
			// must succeed; in the base it never does.
			if ( label.m_sText.Length == 0 || !IsValueInScale( label.m_dValue ) || !GetTextOrigin( ref vecBegin, 0, label.m_dValue, 0 ) )
			{
				return false;
			}

			// The offset is applied along the label's angle in degrees. Example: angle 90 and
			// offset 10 give end = begin + (0, 10); angle 0 and offset 5 give begin + (5, 0).
			double dAngle = CommonFunctions.Degree2Rad( label.m_nAngle );
			vecEnd = vecBegin;
			vecEnd.x += (float) Math.Cos( dAngle ) * label.m_fOffset;
			vecEnd.y += (float) Math.Sin( dAngle ) * label.m_fOffset;
			return true;
		}

		/// <summary>
		/// Tick rendering hooks for both render paths; the base draws nothing.
		/// </summary>
		protected virtual void RenderMajorTicks( SceneGL scene )
		{
		}

		internal virtual void RenderMajorTicks2D( SceneGDI scene )
		{
		}

		protected virtual void RenderMinorTicks( SceneGL scene )
		{
		}

		internal virtual void RenderMinorTicks2D( SceneGDI scene )
		{
		}

		/// <summary>
		/// Skipped for an empty title; otherwise the title is drawn at m_CenterVector through the
		/// chart view.
		/// </summary>
		private void RenderTitle( SceneGL scene )
		{
			if ( m_sTitle.Length > 0 )
			{
				m_TitleText.Render( scene, m_Chart.m_View, m_CenterVector, m_sTitle );
			}
		}

		/// <summary>
		/// Same rule in 2D, with the center projected to a screen point first.
		/// </summary>
		private void RenderTitle2D( SceneGDI scene )
		{
			if ( m_sTitle.Length > 0 )
			{
				m_TitleText.Render2D( scene, m_Chart.m_View.Project( m_CenterVector.x, m_CenterVector.y ), m_sTitle );
			}
		}

		/// <summary>
		/// Draws the Bar or Tube body. bBorders is true from RenderAxisLines and false from
		/// RenderAxisPolygons; the base draws nothing.
		/// </summary>
		protected virtual void RenderVolumetricAxis( SceneGL scene, GLAxisParallelPrimitive prim, bool bBorders )
		{
		}

		internal virtual void RenderVolumetricAxis2D( SceneGDI scene, ShapeBase shape )
		{
		}

		/// <summary>
		/// Throws for a wall not in m_arrAllowedWalls. Showing an already listed wall changes
		/// nothing, and hiding removes its single entry; hiding a wall that is not listed is a
		/// no-op.
		/// </summary>
		public void SetMajorShowAtWall( ChartWallType wall, bool show )
		{
			bool bAllowed = false;

			for ( int i = 0; i < m_arrAllowedWalls.Count; i++ )
			{
				if ( ( ChartWallType ) m_arrAllowedWalls[ i ] == wall )
				{
					bAllowed = true;
					break;
				}
			}

			if ( !bAllowed )
			{
				throw new ArgumentException( "The specified chart wall is not an allowed chart wall for this axis", "wall" );
			}

			if ( show )
			{
				for ( int i = 0; i < m_arrMajorLineWalls.Count; i++ )
				{
					if ( ( ChartWallType ) m_arrMajorLineWalls[ i ] == wall )
					{
						return;
					}
				}

				m_arrMajorLineWalls.Add( wall );
				return;
			}

			for ( int i = 0; i < m_arrMajorLineWalls.Count; i++ )
			{
				if ( ( ChartWallType ) m_arrMajorLineWalls[ i ] == wall )
				{
					m_arrMajorLineWalls.RemoveAt( i );
					return;
				}
			}
		}

		/// <summary>
		/// Same rules for minor gridlines, with its own error message.
		/// </summary>
		public void SetMinorShowAtWall( ChartWallType wall, bool show )
		{
			bool bAllowed = false;

			for ( int i = 0; i < m_arrAllowedWalls.Count; i++ )
			{
				if ( ( ChartWallType ) m_arrAllowedWalls[ i ] == wall )
				{
					bAllowed = true;
					break;
				}
			}

			if ( !bAllowed )
			{
				throw new ArgumentException( "The specified wall is not valid for this axis", "wall" );
			}

			if ( show )
			{
				for ( int i = 0; i < m_arrMinorLineWalls.Count; i++ )
				{
					if ( ( ChartWallType ) m_arrMinorLineWalls[ i ] == wall )
					{
						return;
					}
				}

				m_arrMinorLineWalls.Add( wall );
				return;
			}

			for ( int i = 0; i < m_arrMinorLineWalls.Count; i++ )
			{
				if ( ( ChartWallType ) m_arrMinorLineWalls[ i ] == wall )
				{
					m_arrMinorLineWalls.RemoveAt( i );
					return;
				}
			}
		}

		/// <summary>
		/// Sets only the parent; unlike UpdateBackpointers it leaves m_Chart, m_ChartControl and
		/// m_AxisCollection as they were.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void SetParent( IRebindableParent parent )
		{
			m_Parent = parent;
		}

		/// <summary>
		/// Applies the layout for the chart's current style; m_Chart must be set.
		/// </summary>
		public void SetPredefinedTextLayout( PredefinedTextLayout layout )
		{
			InternalSetTextLayout( layout, m_Chart.PredefinedChartStyle );
		}

		/// <summary>
		/// Opens a modal editor on the current collection. Cancel returns false and leaves the
		/// collection unchanged; otherwise the result is assigned through ConstLines, whose setter
		/// rejects null and rebinds it to this axis.
		/// </summary>
		public bool ShowAxisConstLinesEditor()
		{
			AxisConstLineCollectionForm constLineForm = new AxisConstLineCollectionForm( true );
			constLineForm.m_CollectionIn = ConstLines;

			if ( constLineForm.ShowDialog() == DialogResult.Cancel )
				return false;

			ConstLines = ( AxisConstLineCollection ) constLineForm.m_CollectionOut;

			return true;
		}

		/// <summary>
		/// Same pattern for custom labels, assigned through CustomLabels.
		/// </summary>
		public bool ShowAxisLabelsEditor()
		{
			AxisLabelCollectionForm labelForm = new AxisLabelCollectionForm( true );
			labelForm.m_CollectionIn = CustomLabels;

			if ( labelForm.ShowDialog() == DialogResult.Cancel )
				return false;

			CustomLabels = ( AxisLabelCollection ) labelForm.m_CollectionOut;

			return true;
		}

		/// <summary>
		/// Same pattern for stripes, assigned through Stripes.
		/// </summary>
		public bool ShowAxisStripesEditor()
		{
			AxisStripeCollectionForm stripeForm = new AxisStripeCollectionForm( true );
			stripeForm.m_CollectionIn = Stripes;

			if ( stripeForm.ShowDialog() == DialogResult.Cancel )
				return false;

			Stripes = ( AxisStripeCollection ) stripeForm.m_CollectionOut;

			return true;
		}

		/// <summary>
		/// Resolves chart, control and collection by walking the new parent chain; each becomes
		/// null when no ancestor of that type exists. The replicator then updates the backpointers
		/// of this axis's children.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
			m_Chart = ( Chart ) m_Parent.ConvertTo( typeof( Chart ) );
			m_ChartControl = ( ChartControlBase ) m_Parent.ConvertTo( typeof( ChartControlBase ) );
			m_AxisCollection = ( AxisCollection ) m_Parent.ConvertTo( typeof( AxisCollection ) );
			new ReflectorReplicator().UpdateBackpointers( this, this );
		}

		[ Description( "Retrieves the axis identificator - an unique number associated with each axis" ),
		Category( "General" ) ]
		public int AxisId
		{
			get
			{
				return m_nAxisId;
			}
		}

		[ Category( "General" ),
		Description( "Controls the shape of the axis" ),
		DefaultValue( 0 ) ]
		public AxisStyle AxisStyle
		{
			get
			{
				return m_AxisStyle;
			}
			set
			{
				m_AxisStyle = value;
			}
		}

		[ Category( "Appearance" ),
		Description( "Specifies the border of the axis" ) ]
		public LineProperties Border
		{
			get
			{
				return m_Border;
			}
			set
			{
				m_Border = value;
			}
		}

		[ Description( "Gives you access to the collection of AxisConstLine objects" ),
		Category( "Attributes" ) ]
		public AxisConstLineCollection ConstLines
		{
			get
			{
				return m_AxisConstlines;
			}
			// Null is rejected; a new collection is rebound to this axis so its items reach the
			// axis.
			set
			{
				if ( value == null )
				{
					throw new Exception( "Cannot assign a null value to this property" );
				}

				m_AxisConstlines = value;
				m_AxisConstlines.UpdateBackpointers( this );
			}
		}

		[ Category( "Attributes" ),
		Description( "Gives you access to the collection of AxisLabel objects" ) ]
		public AxisLabelCollection CustomLabels
		{
			get
			{
				return m_AxisCustomLabels;
			}
			set
			{
				if ( value == null )
				{
					throw new Exception( "Cannot assign a null value to this property" );
				}

				m_AxisCustomLabels = value;
				m_AxisCustomLabels.UpdateBackpointers( this );
			}
		}

		[ Description( "Gives you access to the Date Time Scale of the axis" ),
		Category( "Scaling" ) ]
		public AxisScaleDateTime DateTimeScale
		{
			get
			{
				return m_AxisScaleDateTime;
			}
			// The new scale is rebound to this axis. m_Scale is only re-pointed by the ScaleMode
			// setter, Clone and CreateNonSerializedObjects.
			set
			{
				m_AxisScaleDateTime = value;
				m_AxisScaleDateTime.UpdateBackpointers( this );
			}
		}

		[ Category( "Scaling" ),
		Description( "Gives you access to the Dimension Scale of the axis" ) ]
		public AxisScaleDimension DimensionScale
		{
			get
			{
				return m_AxisScaleDimension;
			}
			set
			{
				m_AxisScaleDimension = value;
				m_AxisScaleDimension.UpdateBackpointers( this );
			}
		}

		[ Category( "Appearance" ),
		Description( "Specifies the fill effect of the axis" ) ]
		public FillEffect FillEffect
		{
			get
			{
				return m_FillEffect;
			}
			set
			{
				m_FillEffect = value;
			}
		}

		[ Category( "Major Ticks" ),
		Description( "Controls the length of the major inner ticks" ),
		DefaultValue( 1f ) ]
		public float InnerTickLength
		{
			get
			{
				return m_fInnerTickLength;
			}
			set
			{
				m_fInnerTickLength = value;
			}
		}

		[ Category( "Major Ticks" ),
		Description( "Specifies the line properties of the inner tick lines" ) ]
		public LineProperties InnerTickLine
		{
			get
			{
				return m_InnerTickLineProps;
			}
			set
			{
				m_InnerTickLineProps = value;
			}
		}

		[ Category( "General" ),
		Description( "Gives you access to the Interactivity object of the axis" ) ]
		public Interactivity Interactivity
		{
			get
			{
				return m_Interactivity;
			}
			set
			{
				m_Interactivity = value;
			}
		}

		/// <summary>
		/// Labels shown at major ticks when the scale's AutoLabels is false; the list is replaced
		/// as given, without copying.
		/// </summary>
		[ Category( "Texts" ),
		Description( "Gives you access to the collection of strings used for axis labels. This array contains the string which are visualized on major tick marks if the AutoLabels property of the current axis scale is set to false." ) ]
		public TypedArrayList Labels
		{
			get
			{
				return m_arrManualLabels;
			}
			set
			{
				m_arrManualLabels = value;
			}
		}

		[ Description( "Gives you access to the Logarithmic Scale of the axis" ),
		Category( "Scaling" ) ]
		public AxisScaleLogarithmic LogarithmicScale
		{
			get
			{
				return m_AxisScaleLogarithmic;
			}
			set
			{
				m_AxisScaleLogarithmic = value;
				m_AxisScaleLogarithmic.UpdateBackpointers( this );
			}
		}

		[ Description( "Specifies the line properties of the major grid lines" ),
		Category( "Gridlines" ) ]
		public LineProperties MajorGridLine
		{
			get
			{
				return m_MajorLineProps;
			}
			set
			{
				m_MajorLineProps = value;
			}
		}

		[ Description( "Gives you access to the array of major ticks. When the current axis scale is switched in manual major tick mode the user can specify the values on which major ticks are displayed." ),
		Category( "Major Ticks" ) ]
		public TypedArrayList MajorTicks
		{
			get
			{
				return m_arrManualMajorTicks;
			}
			set
			{
				m_arrManualMajorTicks = value;
			}
		}

		[ Category( "Gridlines" ),
		Description( "Specifies the line properties of the minor grid lines" ) ]
		public LineProperties MinorGridLine
		{
			get
			{
				return m_MinorLineProps;
			}
			set
			{
				m_MinorLineProps = value;
			}
		}

		[ Description( "Controls the length of the minor ticks" ),
		Category( "Minor Ticks" ),
		DefaultValue( 0.5f ) ]
		public float MinorTickLength
		{
			get
			{
				return m_fMinorTickLength;
			}
			set
			{
				m_fMinorTickLength = value;
			}
		}

		[ Category( "Minor Ticks" ),
		Description( "Gives you access to the line properties applied on the minor ticks" ) ]
		public LineProperties MinorTickLine
		{
			get
			{
				return m_MinorTickLineProps;
			}
			set
			{
				m_MinorTickLineProps = value;
			}
		}

		[ Description( "Gives you access to the array of minor ticks. When the current axis scale is switched in manual minor tick mode the user can specify the values on which minor ticks are displayed." ),
		Category( "Minor Ticks" ) ]
		public TypedArrayList MinorTicks
		{
			get
			{
				return m_arrManualMinorTicks;
			}
			set
			{
				m_arrManualMinorTicks = value;
			}
		}

		[ Category( "Scaling" ),
		Description( "Gives you access to the Numeric Scale of the axis" ) ]
		public AxisScaleNumeric NumericScale
		{
			get
			{
				return m_AxisScaleNumeric;
			}
			set
			{
				m_AxisScaleNumeric = value;
				m_AxisScaleNumeric.UpdateBackpointers( this );
			}
		}

		[ Description( "Controls the length of the major outer ticks" ),
		DefaultValue( 1f ),
		Category( "Major Ticks" ) ]
		public float OuterTickLength
		{
			get
			{
				return m_fOuterTickLength;
			}
			set
			{
				m_fOuterTickLength = value;
			}
		}

		[ Category( "Major Ticks" ),
		Description( "Specifies the line properties of the outer tick lines" ) ]
		public LineProperties OuterTickLine
		{
			get
			{
				return m_OuterTickLineProps;
			}
			set
			{
				m_OuterTickLineProps = value;
			}
		}

		[ DefaultValue( 0f ),
		Description( "Specifies the offset of the axis from the original position determined by the component" ),
		Category( "Position" ) ]
		public float PositionOffset
		{
			get
			{
				return m_fPositionOffset;
			}
			set
			{
				m_fPositionOffset = value;
			}
		}

		[ Category( "Position" ),
		Description( "Controls the predefined position of the axis. Note that not all predefined positions are acceptable for each axis." ) ]
		public AxisPredefinedPosition PredefinedPosition
		{
			get
			{
				return m_PredefinedPos;
			}
			// Only the three positions valid for the axis orientation are accepted, and anything
			// else throws. For an orientation other than the three listed, the value is ignored
			// without error. After storing, the titles and texts are rebuilt, using the Vertical
			// chart style when the axis has no chart yet.
			set
			{
				switch ( m_AxisOrientation )
				{
					case AxisOrientation.Vertical:
						if ( ( value != AxisPredefinedPosition.FrontLeft )
							&& ( value != AxisPredefinedPosition.FrontRight )
							&& ( value != AxisPredefinedPosition.BackRight ) )
						{
							throw new ArgumentException( "Invalid predefined position for that axis" );
						}
						break;

					case AxisOrientation.Horizontal:
						if ( ( value != AxisPredefinedPosition.FrontBottom )
							&& ( value != AxisPredefinedPosition.FrontTop )
							&& ( value != AxisPredefinedPosition.BackTop ) )
						{
							throw new ArgumentException( "Invalid predefined position for that axis" );
						}
						break;

					case AxisOrientation.Depth:
						if ( ( value != AxisPredefinedPosition.BottomRight )
							&& ( value != AxisPredefinedPosition.TopRight )
							&& ( value != AxisPredefinedPosition.TopLeft ) )
						{
							throw new ArgumentException( "Invalid predefined position for that axis" );
						}
						break;

					default:
						return;
				}

				m_PredefinedPos = value;

				if ( m_Chart == null )
				{
					InitTitlesAndTexts( PredefinedChartStyle.Vertical );
					return;
				}

				InitTitlesAndTexts( m_Chart.PredefinedChartStyle );
			}
		}

		[ Description( "Gives you access to the axis ruler" ),
		Category( "Ruler" ) ]
		public AxisRuler Ruler
		{
			get
			{
				return m_AxisRuler;
			}
		}

		[ Category( "Scaling" ),
		Description( "Controls the scale mode of the axis" ) ]
		public virtual AxisScaleMode ScaleMode
		{
			get
			{
				return m_AxisScaleMode;
			}
			// Re-points m_Scale to the matching scale object; an unlisted mode leaves m_Scale
			// null.
			set
			{
				m_AxisScaleMode = value;
				m_Scale = GetScaleFromMode();
			}
		}

		[ DefaultValue( 2 ),
		Category( "Texts" ),
		Description( "Controls the number of the stagger levels" ) ]
		public int StaggerLevels
		{
			get
			{
				return m_nStaggerLevels;
			}
			// Used for staggered labels; InternalSetTextLayout overwrites it with 2 or 3 when a
			// staggered layout is chosen.
			set
			{
				m_nStaggerLevels = value;
			}
		}

		[ Description( "Controls the offset of the staggered texts" ),
		DefaultValue( 3.75f ),
		Category( "Texts" ) ]
		public float StaggerOffset
		{
			get
			{
				return m_fStaggerOffset;
			}
			set
			{
				m_fStaggerOffset = value;
			}
		}

		[ Category( "Texts" ),
		Description( "When set to true the axis texts are displayed in a stagger manner" ),
		DefaultValue( false ) ]
		public bool StaggerTexts
		{
			get
			{
				return m_bStaggerTexts;
			}
			set
			{
				m_bStaggerTexts = value;
			}
		}

		[ Category( "Attributes" ),
		Description( "Gives you access to the collection of AxisStripe objects" ) ]
		public AxisStripeCollection Stripes
		{
			get
			{
				return m_AxisStripes;
			}
			// Null is rejected, and the new collection is rebound to this axis.
			set
			{
				if ( value == null )
				{
					throw new Exception( "Cannot assign a null value to this property" );
				}

				m_AxisStripes = value;
				m_AxisStripes.UpdateBackpointers( this );
			}
		}

		[ Description( "Gives you access to the text properties applied on the axis texts" ),
		Category( "Texts" ) ]
		public ChartText Text
		{
			get
			{
				return m_Text;
			}
			set
			{
				m_Text = value;
			}
		}

		[ DefaultValue( "" ),
		Category( "Texts" ),
		Description( "Controls the displayed axis title" ) ]
		public string Title
		{
			get
			{
				return m_sTitle;
			}
			set
			{
				m_sTitle = value;
			}
		}

		[ Description( "Gives you access to the text properties applied on the axis title" ),
		Category( "Texts" ) ]
		public ChartText TitleText
		{
			get
			{
				return m_TitleText;
			}
			set
			{
				m_TitleText = value;
			}
		}

		[ Description( "Gives you access to the ValueFormatting object specifying the formatting of the values displayed at the axis major ticks" ),
		Category( "Texts" ) ]
		public ValueFormatting ValueFormatting
		{
			get
			{
				return m_ValueFormat;
			}
			set
			{
				m_ValueFormat = value;
			}
		}

		[ Description( "Controls the visibility of the axis" ),
		Category( "General" ) ]
		public bool Visible
		{
			get
			{
				return m_bVisible;
			}
			// Render and Render2D check this first, so a hidden axis draws nothing in any pass.
			set
			{
				m_bVisible = value;
			}
		}

		[ Description( "Controls the width of the axis when it is displayed with Tube or Bar style" ),
		Category( "General" ),
		DefaultValue( 1.5f ) ]
		public float Width
		{
			get
			{
				return m_fWidth;
			}
			// Thickness of the Bar or Tube body; Line style does not use it.
			set
			{
				m_fWidth = value;
			}
		}
	}
}
