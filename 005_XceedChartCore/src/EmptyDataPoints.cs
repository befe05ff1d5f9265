using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;

using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Properties to apply to empty data points.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class EmptyDataPoints : ICloneable
	{
		/// <summary>
		/// Defaults to label "Empty", custom value 0 and the first value mode.
		/// </summary>
		internal string m_sLabel = "Empty";
		internal double m_dCustomValue;
		internal EmptyDataPointsValueMode m_ValueMode;
		
		public EmptyDataPoints(  )
		{
		}
		
		/// <summary>
		/// Deep copy through reflection, so the clone shares no mutable state with this instance.
		/// </summary>
		public object Clone()
		{
			ReflectorReplicator replicator;
			replicator = new ReflectorReplicator();
			return replicator.Replicate( this );
		}

		/// <summary>
		/// Empty data points custom value.
		/// </summary>
		/// <remarks>
		/// <para>
		/// The value to assign to empty data points when the <see cref="ValueMode"/>property
		/// is set to <b>CustomValue</b>.
		/// </para>
		/// </remarks>
		[Description("Defines the custom value assigned to empty data points when the ValueMode is set to CustomValue")]
		[Category("General")]
		[DefaultValue(0.0)]
		public double CustomValue
		{
			get
			{
				return m_dCustomValue;
			}
			// Only used when ValueMode is CustomValue.
			set
			{
				m_dCustomValue = value;
			}
		}
		
		/// <summary>
		/// Specifies the way in which empty data points are treated.
		/// </summary>
		[Category("General")]
		[DefaultValue( EmptyDataPointsValueMode.ArithmeticZero )]
		[Description( "Controls the way in which the data points are treated" )]
		public EmptyDataPointsValueMode ValueMode
		{
			get
			{
				return m_ValueMode;
			}
			set
			{
				m_ValueMode = value;
			}
		}
	}
}
