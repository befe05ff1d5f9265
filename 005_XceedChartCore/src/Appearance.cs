using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;


namespace Xceed.Chart.Core
{
	/// <summary>
	/// Provides the means to define the series look and feel.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The series visual look and feel consists of this series data point colors and the data point lines that connect data points (depending on the series type).
	/// </para>
	/// <para>
	/// Use the FillMode and LineMode properties to define how the data point colors and lines are determined, and set up the <see
	/// cref="FillEffects"/> or <see cref="LineProperties"/> data series to provide data point specific colors and lines.
	/// </para>
	/// </remarks>
	/// <example>
	/// <code>
	/// public static void AppearanceProperties( Xceed.Chart.UIControls.ChartControl chartControl )
	/// {
	/// 
	///		//Defines an appearance unit
	///		Xceed.Chart.Core.Appearance app = new Xceed.Chart.Core.Appearance();
	/// 
	///		// This appearance unit defines that the item colors are
	///		// taken from the FillEffects array, by index. If this array
	///		// does not contain enough FillEffect objects, or one element
	///		// in the array is empty, the DefaultFillEffect is used.
	///		app.FillMode = Xceed.Chart.Core.AppearanceFillMode.DataPoints;
	///
	///		// Populate the Fill effects filed
	///		app.FillEffects.Add( new Xceed.Chart.Standard.FillEffect( System.Drawing.Color.Red ) );
	///		app.FillEffects.Add( new Xceed.Chart.Standard.FillEffect( System.Drawing.Color.Blue ) );
	///		app.FillEffects.Add( new Xceed.Chart.Standard.FillEffect( System.Drawing.Color.HotPink ) );
	///		app.FillEffects.Add( new Xceed.Chart.Standard.FillEffect( System.Drawing.Color.SlateBlue ) );
	/// 
	///		// Set the Default fill effect in the event the user does not specify one for a given
	///		// data point.
	///		app.DefaultFillEffect = new Xceed.Chart.Standard.FillEffect( System.Drawing.Color.Gray );
	///		app.DefaultFillEffect.PathGradient.FocusScales.X = 0.2f;
	///		app.DefaultFillEffect.PathGradient.FocusScales.Y = 0.8f;
	///		app.DefaultFillEffect.PathGradient.Center = new System.Drawing.PointF( 0.75f, 0.25f );
	/// 
	///		app.LineMode = Xceed.Chart.Core.AppearanceLineMode.DataPoints;
	///		app.LineProperties.Add( new LineProperties( 3, System.Drawing.Color.Yellow ) );
	///		app.DefaultLineProps = new LineProperties( 2, System.Drawing.Color.Brown );
	/// 
	///		BarSeries series = new BarSeries();
	///		series.DataSource = new double[] { 1.2, 2.3, 4.5, 6.1, -2.3, 12.3 };
	///		series.Appearance = app;
	///
	///		chartControl.Series.Add( series );
	/// }
	/// </code>
	/// </example>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
	[TypeConverter( typeof( AppearanceConverter ) )]
	public class Appearance : ICloneable, Xceed.Chart.Utilities.IRebindable
	{
		#region Variables

		/// <summary>
		/// Both modes default to DataPoints, matching the DefaultValue attributes on FillMode and
		/// LineMode. Change them together.
		/// </summary>
		internal AppearanceFillMode m_FillMode = AppearanceFillMode.DataPoints;
		internal AppearanceLineMode m_LineMode = AppearanceLineMode.DataPoints;
		/// <summary>
		/// The parent and series references are not serialized. UpdateBackpointers sets them again.
		/// </summary>
		[NonSerialized]
		internal Xceed.Chart.Utilities.IRebindableParent m_Parent;
		[NonSerialized]
		internal SeriesBase m_Series;
		/// <summary>
		/// These defaults are used when the matching per-point list is empty or the indexed slot is
		/// null.
		/// </summary>
		internal FillEffect m_DefaultFillEffect = new FillEffect( Color.Red );
		internal LineProperties m_DefaultLineProps = new LineProperties( 1, Color.Black );
		internal DataSeries m_FillEffects = new DataSeries( DataSeriesType.FillEffect, "Fill Effect", DataSeriesMask.FillEffects );
		internal DataSeries m_LineProperties = new DataSeries( DataSeriesType.LineProperties, "Line Properties", DataSeriesMask.LineProperties );

		[NonSerialized]
		static private TypedArrayList s_arrColors;

		#endregion

		#region Constructors & Class Initializer
		/// <summary>
		/// Builds a fixed palette of 48 colors used by the Predefined modes. Indexes wrap around
		/// it: point 50 gets entry 50 % 48 = 2, which is (128,255,128).
		/// </summary>
		static Appearance()
		{
			s_arrColors = new TypedArrayList( "Predefined Colors", typeof( Color ) );
			s_arrColors.Add( Color.FromArgb( 255,128,128 ) );
			s_arrColors.Add( Color.FromArgb( 255,255,128 ) );
			s_arrColors.Add( Color.FromArgb( 128,255,128 ) );
			s_arrColors.Add( Color.FromArgb( 128,255,255 ) );
			s_arrColors.Add( Color.FromArgb( 0,128,255 ) );
			s_arrColors.Add( Color.FromArgb( 255,128,192 ) );
			s_arrColors.Add( Color.FromArgb( 255,0,0 ) );
			s_arrColors.Add( Color.FromArgb( 255,255,0 ) );
			s_arrColors.Add( Color.FromArgb( 0,255,64 ) );
			s_arrColors.Add( Color.FromArgb( 0,255,255 ) );
			s_arrColors.Add( Color.FromArgb( 0,128,192 ) );
			s_arrColors.Add( Color.FromArgb( 128,128,192 ) );
			s_arrColors.Add( Color.FromArgb( 255,0,255 ) );
			s_arrColors.Add( Color.FromArgb( 128,64,64 ) );
			s_arrColors.Add( Color.FromArgb( 255,128,64 ) );
			s_arrColors.Add( Color.FromArgb( 0,255,0 ) );
			s_arrColors.Add( Color.FromArgb( 255,128,255 ) );
			s_arrColors.Add( Color.FromArgb( 0,128,128 ) );
			s_arrColors.Add( Color.FromArgb( 0,64,128 ) );
			s_arrColors.Add( Color.FromArgb( 128,128,255 ) );
			s_arrColors.Add( Color.FromArgb( 128,0,64 ) );
			s_arrColors.Add( Color.FromArgb( 125,255,0 ) );
			s_arrColors.Add( Color.FromArgb( 255,0,128 ) );
			s_arrColors.Add( Color.FromArgb( 128,0,0 ) );
			s_arrColors.Add( Color.FromArgb( 255,128,0 ) );
			s_arrColors.Add( Color.FromArgb( 0,255,128 ) );
			s_arrColors.Add( Color.FromArgb( 0,128,0 ) );
			s_arrColors.Add( Color.FromArgb( 0,128,64 ) );
			s_arrColors.Add( Color.FromArgb( 0,0,255 ) );
			s_arrColors.Add( Color.FromArgb( 0,0,160 ) );
			s_arrColors.Add( Color.FromArgb( 128,0,128 ) );
			s_arrColors.Add( Color.FromArgb( 128,0,255 ) );
			s_arrColors.Add( Color.FromArgb( 64,0,0 ) );
			s_arrColors.Add( Color.FromArgb( 128,64,0 ) );
			s_arrColors.Add( Color.FromArgb( 0,64,0 ) );
			s_arrColors.Add( Color.FromArgb( 0,64,64 ) );
			s_arrColors.Add( Color.FromArgb( 0,0,128 ) );
			s_arrColors.Add( Color.FromArgb( 0,0,64 ) );
			s_arrColors.Add( Color.FromArgb( 64,0,64 ) );
			s_arrColors.Add( Color.FromArgb( 64,0,128 ) );
			s_arrColors.Add( Color.FromArgb( 0,0,0 ) );
			s_arrColors.Add( Color.FromArgb( 128,128,0 ) );
			s_arrColors.Add( Color.FromArgb( 128,128,64 ) );
			s_arrColors.Add( Color.FromArgb( 128,128,128 ) );
			s_arrColors.Add( Color.FromArgb( 64,128,128 ) );
			s_arrColors.Add( Color.FromArgb( 192,192,192 ) );
			s_arrColors.Add( Color.FromArgb( 64,0,64 ) );
			s_arrColors.Add( Color.FromArgb( 255,255,255 ) );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public Appearance()
		{
			CreateNonSerializedObjects();
		}
		#endregion

		/// <summary>
		/// Returns the fill for data point index. Backpointers must be set first, because m_Parent
		/// and m_Series are dereferenced. The index must be non-negative: C# % keeps the sign, so
		/// -1 % 4 is -1, which is not a valid element index.
		/// </summary>
		internal Xceed.Chart.Standard.FillEffect GetFillEffectForIndex( int index )
		{
			ChartControlBase chartControl = ( ChartControlBase )m_Parent.ConvertTo( typeof( ChartControlBase ) );
			FillEffect fe = null;
			switch( this.m_FillMode )
			{
				case AppearanceFillMode.DataPoints:
					// This check also keeps the modulo below from dividing by zero.
					if( this.m_FillEffects.Count == 0 )
					{
						// The shared default is rebound on each use, so it resolves the current
						// series' chart control.
						this.m_DefaultFillEffect.UpdateBackpointers( this.m_Series.m_ChartControl );
						return this.m_DefaultFillEffect;
					}
					// Per-point fills repeat cyclically. With 4 fill effects, point 5 gets element
					// 5 % 4 = 1.
					fe = ( FillEffect )this.m_FillEffects[ index % this.m_FillEffects.Count ];
					if( fe == null )
					{
						this.m_DefaultFillEffect.UpdateBackpointers( this.m_Series.m_ChartControl );
						return this.m_DefaultFillEffect;
					}
					fe.UpdateBackpointers( this.m_Series.m_ChartControl );
					return fe;
				case AppearanceFillMode.Predefined:
					// Predefined mode builds a new FillEffect on every call, so a caller can
					// change it without affecting other points.
					fe = new FillEffect();
					fe.UpdateBackpointers( this.m_Series.m_ChartControl );
					fe.SetSolidColor( ( Color )s_arrColors[ index % s_arrColors.Count ] );
					return fe;
			}
			// Any other fill mode yields null, and callers must cope with that.
			return null;
		}

		/// <summary>
		/// Uses the same wrapping rule and non-negative index precondition as
		/// GetFillEffectForIndex. Here nothing is rebound, and the shared default instance is
		/// returned directly.
		/// </summary>
		internal Xceed.Chart.Standard.LineProperties GetLinePropsForIndex( int index )
		{
			LineProperties lp = null;
			switch( this.m_LineMode )
			{
				case AppearanceLineMode.DataPoints:
					// This check also keeps the modulo below from dividing by zero.
					if( this.m_LineProperties.Count == 0 )
						return this.m_DefaultLineProps;
					lp = ( LineProperties )this.m_LineProperties[ index % m_LineProperties.Count ];
					return lp == null ? this.m_DefaultLineProps : lp;
				case AppearanceLineMode.Predefined:
					// Predefined lines are always width 1 and newly created on each call.
					return new LineProperties( 1, ( Color )s_arrColors[ index % s_arrColors.Count ] );
			}
			return null;
		}

		#region IRebindable implementation

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ClearBackpointers()
		{
			// The direct references are cleared before the replicator walks the remaining fields.
			m_Parent = null;
			m_Series = null;
			new ReflectorReplicator().ClearBackpointers( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void CreateNonSerializedObjects()
		{
			new ReflectorReplicator().CreateNonSerializedObjects( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void SetParent( IRebindableParent parent )
		{
			m_Parent = parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			this.m_Parent = parent;
			// The parent must convert to a SeriesBase, because fill and line lookups read the
			// chart control through m_Series.
			m_Series = ( SeriesBase )m_Parent.ConvertTo( typeof( SeriesBase ) );
			new ReflectorReplicator().UpdateBackpointers( this, parent );
		}

		#endregion

		#region Cloneable pattern implementation
		/// <summary>
		/// The replica is bound to this instance's parent, so it resolves the same series and chart
		/// control.
		/// </summary>
		public object Clone()
		{
			ReflectorReplicator rep = new ReflectorReplicator();
			Appearance app = ( Appearance )rep.Replicate( this );
			if( this.m_Parent != null )
				app.UpdateBackpointers( this.m_Parent );
			return app;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// The default fill effect. Used when the Mode property is set to DataPoints, but the user has not specified any data point Fill Effects
		/// </summary>
		[Category( "Default Appearance" )]
		[Description( "The default fill effect. Used when the Mode property is set to DataPoints, but the user has not specified any data point Fill Effects" )]
		public FillEffect DefaultFillEffect
		{
			get
			{
				return m_DefaultFillEffect;
			}
			set
			{
				m_DefaultFillEffect = value;
			}
		}

		/// <summary>
		/// The default line properties. Used when the Mode property is set to DataPoints, but the user has not specified any data point Line properties
		/// </summary>
		[Category( "Default Appearance" )]
		[Description( "The default line properties. Used when the Mode property is set to DataPoints, but the user has not specified any data point Line properties" )]
		public LineProperties DefaultLineProps
		{
			get
			{
				return m_DefaultLineProps;
			}
			set
			{
				m_DefaultLineProps = value;
			}
		}

		/// <summary>
		/// Data series containing fill effects.
		/// </summary>
		[Category( "Data Series" )]
		[Description( "Data series containing fill effects." )]
		public DataSeries FillEffects
		{
			get
			{
				return m_FillEffects;
			}
			set
			{
				// ReplaceDataSeries is given the current parent, and every field is then rebound
				// so the incoming series gets backpointers.
				DataSeries.ReplaceDataSeries( m_Parent, ref m_FillEffects, value );
				new ReflectorReplicator().UpdateBackpointers( this, this.m_Parent );
			}
		}

		/// <summary>
		/// Defines the way in which fill effects are applied on the series data points.
		/// </summary>
		[Category( "General" )]
		[Description( "Defines the way in which fill effects are applied on the series data points." )]
		[DefaultValue( Xceed.Chart.Core.AppearanceFillMode.DataPoints )]
		public AppearanceFillMode FillMode
		{
			get
			{
				return m_FillMode;
			}
			set
			{
				m_FillMode = value;
			}
		}

		/// <summary>
		/// Defines the way in which line properties are applied on the series data points..
		/// </summary>
		[Category( "General" )]
		[DefaultValue( AppearanceLineMode.DataPoints )]
		[Description( "Defines the way in which line properties are applied on the series data points.." )]
		public AppearanceLineMode LineMode
		{
			get
			{
				return m_LineMode;
			}
			set
			{
				m_LineMode = value;
			}
		}

		/// <summary>
		/// Data series containing line properties.
		/// </summary>
		[Category( "Data Series" )]
		[Description( "Data series containing line properties." )]
		public DataSeries LineProperties
		{
			get
			{
				return m_LineProperties;
			}
			set
			{
				// Same replace-then-rebind order as the FillEffects setter.
				DataSeries.ReplaceDataSeries( m_Parent, ref m_LineProperties, value );
				new ReflectorReplicator().UpdateBackpointers( this, this.m_Parent );
			}
		}
		#endregion
	}

	/// <summary>
	/// Expands Appearance in a property grid but hides the "Data Series" category, which holds
	/// FillEffects and LineProperties.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class AppearanceConverter: ExpandableObjectConverter
	{

		#region Public Methods
		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context ,
			object value , System.Attribute[] attributes )
		{
			// Without a context or an instance, no sub-properties are offered.
			if ((context == null) || (value == null))
				return null;

			object o = value;
			PropertyDescriptorCollection coll = TypeDescriptor.GetProperties(o, new Attribute[]{new BrowsableAttribute(true)});
			PropertyDescriptorCollection res = new PropertyDescriptorCollection( null );
			for ( int i = 0; i < coll.Count; i ++ )
			{
				try
				{
					PropertyDescriptor pd = coll[i];
					// CategoryAttribute equality compares the category text, so this check depends
					// on the exact "Data Series" string on the properties.
					if ( !pd.Attributes.Contains( new CategoryAttribute( "Data Series" ) ) )
						res.Add( pd );
				}
				catch(Exception e)
				{
					// A descriptor that fails is reported and skipped, and the remaining
					// properties are still listed.
					System.Windows.Forms.MessageBox.Show(e.Message);
				}
			}
			return res;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Returning true makes the grid call GetProperties and show the expand box.
		/// </summary>
		public override bool GetPropertiesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		#endregion
	}
}
