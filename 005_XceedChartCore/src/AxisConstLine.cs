using System;
using System.ComponentModel;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// This class describes the constant lines added to a chart axis.
	/// </summary>
	[ Serializable, System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class AxisConstLine: ICloneable, IRebindable
	{
		#region Private members

		// binding produces an object copy of this object (value type)
		internal bool                                m_bEnableBeginEnd;
		/// <summary>
		/// These value fields are copied as-is when the line is replicated.
		/// </summary>
		internal ConstLineStyle                      m_ConstLineStyle;
		internal double                              m_dBeginValue;
		internal double                              m_dEndValue;
		internal double                              m_dValue;

		// bindable with fixups
		internal int                                 m_BeginEndAxisId = (int)StandardAxis.MainHorizontal;
		/// <summary>
		/// Fill and line properties get their parent fixed up when the line is rebound.
		/// </summary>
		internal Xceed.Chart.Standard.FillEffect                   m_FillEffect = new Xceed.Chart.Standard.FillEffect( );
		internal Xceed.Chart.Standard.LineProperties               m_LineProps = new Xceed.Chart.Standard.LineProperties( );

		// others
		[NonSerialized]
		internal IRebindableParent                   m_Parent;
		#endregion Private members

		#region Constructors

		/// <summary>
		/// Non-serialized members are rebuilt here so a new line matches one that was deserialized.
		/// </summary>
		public AxisConstLine()
		{
			CreateNonSerializedObjects();
		}

		#endregion Constructors

		#region Public members

		// Properties

		/// <summary>
		/// The line is displayed at this value on the corresponding axis
		/// </summary>
		[Category("Appearance")]
		[Description("The line is displayed at this value on the corresponding axis")]
		[DefaultValue(0)]
		public ConstLineStyle Style
		{
			get { return m_ConstLineStyle; }
			set { m_ConstLineStyle = value; }
		}

		/// <summary>
		/// Specifies whether to use the specified starting and ending values of the const line
		/// </summary>
		[Category("General")]
		[Description("Specifies whether to use the specified starting and ending values of the const line")]
		[DefaultValue(false)]
		public bool EnableBeginEnd
		{
			get { return m_bEnableBeginEnd; }
			set { m_bEnableBeginEnd = value; }
		}

		/// <summary>
		/// Begin value for the const line
		/// </summary>
		[Category("General")]
		[Description("Begin value for the const line")]
		[DefaultValue(0)]
		public double BeginValue
		{
			get { return m_dBeginValue; }
			set { m_dBeginValue = value; }
		}

		/// <summary>
		/// End value for the const line
		/// </summary>
		[Category("General")]
		[Description("End value for the const line")]
		[DefaultValue(0)]
		public double EndValue
		{
			get { return m_dEndValue; }
			set { m_dEndValue = value; }
		}

		/// <summary>
		/// The line is displayed at this value on the corresponding axis
		/// </summary>
		[Category("General")]
		[Description("The line is displayed at this value on the corresponding axis")]
		[DefaultValue(0)]
		public double Value
		{
			get { return m_dValue; }
			set { m_dValue = value; }
		}

		/// <summary>
		/// Specifies the axis on which the Begin and End values are mapped
		/// </summary>
		[Category("General")]
		[Description("Specifies the axis on which the Begin and End values are mapped")]
		public int BeginEndAxis
		{
			get { return m_BeginEndAxisId; }
			set { m_BeginEndAxisId = value;}
		}

		/// <summary>
		/// Gives you access to the line properties applied on the constant line
		/// </summary>
		[Category("Appearance")]
		[Description("Gives you access to the line properties applied on the constant line")]
		public Xceed.Chart.Standard.LineProperties LineProperties
		{
			get { return m_LineProps; }
			set { m_LineProps = value; }
		}

		/// <summary>
		/// Gives you access to the FillEffect applied on the constant line
		/// </summary>
		[Category("Appearance")]
		[Description("Gives you access to the FillEffect applied on the constant line")]
		public Xceed.Chart.Standard.FillEffect FillEffect
		{
			get { return m_FillEffect; }
			set { m_FillEffect = value; }
		}

		// Methods
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ClearBackpointers()
		{
			ReflectorReplicator rr = new ReflectorReplicator();
			rr.ClearBackpointers(this);
		}

		public object Clone() 
		{
			ReflectorReplicator replicator = new ReflectorReplicator();
			// The copy is bound to the same parent as the source, not to a new owner.
			AxisConstLine axisConstLine = (AxisConstLine)replicator.Replicate(this);
			axisConstLine.UpdateBackpointers(m_Parent);
			return axisConstLine;
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void CreateNonSerializedObjects()
		{
			ReflectorReplicator rr = new ReflectorReplicator();
			rr.CreateNonSerializedObjects(this);
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
			public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
			public virtual void SetParent(IRebindableParent parent)
		{
			m_Parent = parent;
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
			public void UpdateBackpointers(IRebindableParent parent)
		{
			ReflectorReplicator rr = new ReflectorReplicator();
			rr.UpdateBackpointers(this, parent);
		}
		#endregion
	}
}
