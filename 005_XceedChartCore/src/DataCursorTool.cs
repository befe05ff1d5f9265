/*
 * Provides three chart helpers that work through the chart's axes. DataCursorTool converts the
 * mouse position into horizontal and vertical axis values, moves the axis const lines chosen by
 * index to those values and raises DataCursorChange with them. In MouseDrag mode it saves the
 * lines' values on button down so that CancelOperation can put them back. DataLabels holds the
 * settings for per-point data labels and decides, by its mode, at which point indexes a label is
 * drawn. DataPanTool shifts the current page of fixed-page-size axes by the distance the mouse
 * moved in axis units, keeps the page inside the scale, and restores the starting page when
 * cancelled.
 */
using System;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Core;
using System.Xml.Serialization;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;


namespace Xceed.Chart.Core
{
	/// <summary>
	/// A tool that displays data coordinates of the cursor .
	/// </summary> 	
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Serializable()]
	public class DataCursorTool:ChartMouseTool
	{
		/// <summary>
		/// Value the horizontal const line had when a MouseDrag button press started;
		/// CancelOperation writes it back. It only matters for one drag, so it is not serialized.
		/// </summary>
		[NonSerialized()]
		protected double m_fHoriztonalConstLineValue;
		
		/// <summary>
		/// Value the vertical const line had when a MouseDrag button press started, written back by
		/// CancelOperation in the same way as the horizontal one.
		/// </summary>
		[NonSerialized()]
		protected double m_fVerticalConstLineValue;
		
		/// <summary>
		/// The mode of the data cursor.
		/// </summary>
		[Category("General" )]
		[Description("The mode of the data cursor.")]
		[DefaultValue(0)]
		public DataCursorMode DataCursorMode
		{
			get
			{
				return m_nDataCursorMode;
			}
			set
			{
				 m_nDataCursorMode = value;
			}
		}
		/// <summary>
		/// Selects which mouse action moves the lines: MouseDrag reacts to button down and drag
		/// steps, MouseMove to plain moves; events that don't match the mode go to the base tool.
		/// </summary>
		protected DataCursorMode m_nDataCursorMode;

		/// <summary>
		/// The index of a AxisConstLine object in the Axis const lines collection for the horizontal axis.
		/// </summary>
		[Category("Axis Configuration" )]
		[Description("The index of a AxisConstLine object in the Axis const lines collection for the horizontal axis.")]
		public int HorizontalAxisConstLineIndex
		{
			get
			{
				return m_nHorizontalAxisConstLineIndex;
			}
			set
			{
				m_nHorizontalAxisConstLineIndex = value; 
			}
		}
		/// <summary>
		/// -1 ties no horizontal line. Every use checks the index against the horizontal axis's
		/// ConstLines.Count and skips the line when it is out of range, so an index of 5 on an axis
		/// with 3 const lines is ignored rather than throwing.
		/// </summary>
		protected int m_nHorizontalAxisConstLineIndex = -1;
		
		/// <summary>
		/// The index of a AxisConstLine object in the Axis const lines collection for the vertical axis.
		/// </summary>
		[Category("Axis Configuration" )]
		[Description("The index of a AxisConstLine object in the Axis const lines collection for the vertical axis.")]
		public int VerticalAxisConstLineIndex
		{
			get
			{
				return m_nVerticalAxisConstLineIndex;
			}
			set
			{
				m_nVerticalAxisConstLineIndex = value; 
			}
		}
		/// <summary>
		/// Same range rule as the horizontal index, applied to the vertical axis's ConstLines; -1
		/// ties no line.
		/// </summary>
		protected int m_nVerticalAxisConstLineIndex = -1;

		/// <summary>
		/// Raised by SynchronizeWithAxes each time the cursor maps to axis values, even when
		/// neither const line index is valid, so a handler can read values without any line on the
		/// chart.
		/// </summary>
		public event EventHandler DataCursorChange;

		#region Construction/Destruction
		public DataCursorTool( )
		{
		}
		#endregion
	
		/// <summary>
		/// Restores the lines only while an operation is in progress, a device exists and the mode
		/// is MouseDrag, the only mode in which the values were saved. The base cancel runs after
		/// the values are written back, and the refresh comes last so the redraw shows the restored
		/// lines.
		/// </summary>
		public override void CancelOperation()
		{
			GraphicsDeviceBase device = GetDevice();

			if( m_bProcessing == true && device != null && m_nDataCursorMode == DataCursorMode.MouseDrag )
			{
				if( m_nHorizontalAxisConstLineIndex < this.m_HorzAxis.ConstLines.Count &&
					 m_nHorizontalAxisConstLineIndex >= 0 )
				{				
					this.m_HorzAxis.ConstLines[ m_nHorizontalAxisConstLineIndex ].Value = m_fHoriztonalConstLineValue;				
				}

				if( m_nVerticalAxisConstLineIndex < this.m_VertAxis.ConstLines.Count &&
					 m_nVerticalAxisConstLineIndex >= 0 )
				{				
					this.m_VertAxis.ConstLines[ m_nVerticalAxisConstLineIndex ].Value = m_fVerticalConstLineValue;					
				}

				base.CancelOperation();

				device.Refresh();
			}
		}
        
        /// <summary>
        /// Outside MouseDrag mode the drag start is ignored and base.OnBeginDrag is not called.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
		public override void OnBeginDrag(ref EventDescription eventDescription)
		{
			if( m_nDataCursorMode == DataCursorMode.MouseDrag )				
			{
				 // The original values were saved by the button-down path in OnMouseAction,
				 // before the lines moved to the cursor.
				 SynchronizeWithAxes( ref eventDescription );

				base.OnBeginDrag( ref eventDescription );
			}
		}

        /// <summary>
        /// Moves the lines on every drag step without checking the mode.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
		public override void OnDoDrag(ref EventDescription eventDescription)
		{
			SynchronizeWithAxes( ref eventDescription );
	
		}
        
		/// <summary>
		/// Clears the relay flag first so handled events stay with this tool; only the forwarded
		/// branch lets the base tool set it again.
		/// </summary>
		public override void OnMouseAction(ref EventDescription eventDescription,ref bool bRelayToParent)
		{ 
			bRelayToParent = false;

			if( ( m_nDataCursorMode == DataCursorMode.MouseDrag && eventDescription.m_nMouseAction == MouseAction.ButtonDown ) ||
				 ( m_nDataCursorMode == DataCursorMode.MouseMove && eventDescription.m_nMouseAction == MouseAction.Move ) )
			{                
				// Saves the current line values before SynchronizeWithAxes moves them to the
				// cursor. When Init fails the saving is skipped; SynchronizeWithAxes calls Init
				// again itself and changes nothing when it returns false.
				if( m_nDataCursorMode == DataCursorMode.MouseDrag && Init( ref eventDescription ) )
				{
					if( m_nHorizontalAxisConstLineIndex < this.m_HorzAxis.ConstLines.Count &&
						 m_nHorizontalAxisConstLineIndex >= 0 )
					{				
						m_fHoriztonalConstLineValue = this.m_HorzAxis.ConstLines[ m_nHorizontalAxisConstLineIndex ].Value;				
					}

					if( m_nVerticalAxisConstLineIndex < this.m_VertAxis.ConstLines.Count &&
						 m_nVerticalAxisConstLineIndex >= 0 )
					{				
						m_fVerticalConstLineValue = this.m_VertAxis.ConstLines[ m_nVerticalAxisConstLineIndex ].Value;					
					}
				}

				SynchronizeWithAxes( ref eventDescription );
			}
			else	// The default mode
			{
				base.OnMouseAction( ref eventDescription, ref bRelayToParent );
			}		
		}
        
		protected void SynchronizeAxisConstLine( int nAxisIndex, int nConstLineIndex, float fValue )
		{
			if( nAxisIndex < this.m_Chart.Axes.Count && nAxisIndex >= 0 )
			{
				Axis axis = m_Chart.Axis( nAxisIndex );

				if( nConstLineIndex < axis.ConstLines.Count && nConstLineIndex >= 0 )
				{
					double fTempValue = axis.m_AxisRuler.CoordinateToValue( fValue );

					AxisConstLine axisConstLine = axis.ConstLines[ nConstLineIndex ];

					axisConstLine.Value = fTempValue;
				}
			}
		}

		/// <summary>
		/// Steps in order: Init, map the event point onto the model plane into m_StartPoint,
		/// convert that point to x and y axis values, write x to the horizontal line and y to the
		/// vertical line, raise the event, then refresh. If Init or the mapping returns false, no
		/// line changes and no event is raised.
		/// </summary>
		protected void SynchronizeWithAxes( ref EventDescription eventDescription )
		{
			if( Init( ref eventDescription ) == true )
			{
				if( MapViewPointToModelPlane( ref eventDescription, ref m_StartPoint ) )
				{
					double fXAxisValue = 0.0f;
					double fYAxisValue = 0.0f;
					// Set only when a line value was written, so a tool whose two indexes are both
					// out of range reports values through DataCursorChange without redrawing.
					bool bRefresh = false;

					MapPointToAxisValues( ref m_StartPoint, ref fXAxisValue, ref fYAxisValue );

					if( m_nHorizontalAxisConstLineIndex < this.m_HorzAxis.ConstLines.Count &&
						 m_nHorizontalAxisConstLineIndex >= 0 )
					{
						this.m_HorzAxis.ConstLines[ m_nHorizontalAxisConstLineIndex ].Value = fXAxisValue;
						bRefresh = true;
					}

					if( m_nVerticalAxisConstLineIndex < this.m_VertAxis.ConstLines.Count &&
						 m_nVerticalAxisConstLineIndex >= 0 )
					{
						this.m_VertAxis.ConstLines[ m_nVerticalAxisConstLineIndex ].Value = fYAxisValue;
						bRefresh = true;
					}
					// The args object is built only when a handler is attached.
					if( DataCursorChange != null )
					{
						Xceed.Chart.Core.DataCusorToolEventArgs dataCursorParams = new DataCusorToolEventArgs();
						dataCursorParams.HorizontalAxisValue = fXAxisValue;
						dataCursorParams.VerticalAxisValue=fYAxisValue;
						DataCursorChange( this, dataCursorParams );

					}

					if( bRefresh == true )
						m_Device.Refresh();
				}
			}
		}
	
	}

    /// <summary>
    /// Carries the two axis values computed by SynchronizeWithAxes; the public fields are filled
    /// just before the event is raised.
    /// </summary>
    public class DataCusorToolEventArgs : EventArgs
    {
        public double HorizontalAxisValue;
        public double VerticalAxisValue;

        public DataCusorToolEventArgs()
        {
        }
    }

    /// <summary>
    /// Label settings for a series, reached through m_Parent. The parent link is not serialized and
    /// is set by SetParent or UpdateBackpointers.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class DataLabels : ICloneable, IRebindable
    {
        internal LineProperties m_ArrowLine;
        internal float m_fArrowLength;
        internal float m_fArrowPointerLength;
        internal DataLabelsMode m_Mode;
        internal int m_nDrawEvery;
        [NonSerialized]
        internal IRebindableParent m_Parent;
        internal string m_sFormat;
        internal DataSeriesSubset m_Subset;
        internal ChartText m_Text = new ChartText();
        internal VertAlign m_VertAlign = VertAlign.Bottom;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public DataLabels()
        {
            this.m_Text.Backplane.Visible = true;
            this.m_ArrowLine = new LineProperties();
            this.m_fArrowLength = 4f;
            this.m_fArrowPointerLength = 0f;
            this.m_Mode = DataLabelsMode.Every;
            this.m_Subset = new DataSeriesSubset();
            this.m_nDrawEvery = 1;
            this.CreateNonSerializedObjects();
        }

        public object Clone()
        {
            // The copy is rebound to this object's parent through UpdateBackpointers because
            // m_Parent is marked NonSerialized.
            ReflectorReplicator replicator = new ReflectorReplicator();
            DataLabels labels = (DataLabels) replicator.Replicate(this);
            labels.UpdateBackpointers(this.m_Parent);
            return labels;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ClearBackpointers()
        {
            new ReflectorReplicator().ClearBackpointers(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void CreateNonSerializedObjects()
        {
            new ReflectorReplicator().CreateNonSerializedObjects(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual IRebindableParent GetParent()
        {
            return this.m_Parent;
        }

        internal SeriesBase GetSeries()
        {
            // Needs a parent: it casts whatever the parent's ConvertTo returns to SeriesBase, and
            // a null m_Parent throws NullReferenceException.
            return (SeriesBase) this.m_Parent.ConvertTo(typeof(SeriesBase));
        }

        /// <summary>
        /// Every mode labels indexes divisible by DrawEvery, so DrawEvery 3 gives 0, 3, 6 and so
        /// on. Subset mode labels the indexes the subset contains. None and any other mode label
        /// nothing.
        /// </summary>
        internal bool MustDrawAtIndex(int index)
        {
            switch (this.m_Mode)
            {
                case DataLabelsMode.None:
                    return false;

                case DataLabelsMode.Every:
                    return ((index % this.m_nDrawEvery) == 0);

                case DataLabelsMode.Subset:
                    return this.m_Subset.Contains(index);
            }
            return false;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void SetParent(IRebindableParent parent)
        {
            this.m_Parent = parent;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void UpdateBackpointers(IRebindableParent parent)
        {
            this.m_Parent = parent;
            new ReflectorReplicator().UpdateBackpointers(this, parent);
        }

        /// <summary>
		/// Controls the length of the arrow connecting the data point and the text label.
		/// </summary> 
		[Category("Arrow" )]
		[DefaultValue(4.0f)]
		[Description("Controls the length of the arrow connecting the data point and the text label.")]
		public float ArrowLength
		{
		    get
		    { 
		        return m_fArrowLength; 
		    }
		    set
		    { 
		        m_fArrowLength = value; 
		    }
		}

		/// <summary>
		/// Appearance of the arrow.
		/// </summary> 
		[Category("Arrow" )]
		[Description("Appearance of the arrow.")]
		public LineProperties ArrowLine
		{
		    get
		    { 
		        return m_ArrowLine; 
		    }
		    set
		    { 
		        m_ArrowLine = value; 
		    }
		}

		/// <summary>
		/// Controls the length of the arrow pointer pointing to the data labal text.
		/// </summary> 
		[Category("Arrow" )]
		[DefaultValue(0.0f)]
		[Description("Controls the length of the arrow pointer pointing to the data labal text.")]
		public float ArrowPointerLength
		{
		    get
		    { 
		        return m_fArrowPointerLength; 
		    }
		    set
		    { 
		        m_fArrowPointerLength = value; 
		    }
		}

		/// <summary>
		/// Specifies between how many data points data labels should be rendered..s
		/// </summary> 
		[Category("General" )]
		[DefaultValue(1)]
		[Description("Specifies between how many data points data labels should be rendered..")]
		public int DrawEvery
		{
		    get
		    { 
		        return m_nDrawEvery; 
		    }
			set
			{ 
				// Values below 1 become 1, which keeps the modulo in MustDrawAtIndex from dividing
				// by zero; 0 or -2 both end up labeling every point.
				if(value < 1 )
				{
					m_nDrawEvery = 1; 
				}
				else
				{
					m_nDrawEvery = value; 
				}
			}
		}

		/// <summary>
		/// Data label format string.
		/// </summary> 
		[Category("Text" )]
		[Description("Data label format string.")]
		public string Format
		{
		    get
		    { 
		        return m_sFormat; 
		    }
		    set
		    { 
		        m_sFormat = value; 
		    }
		}

		/// <summary>
		/// Controls the mode of the data labels.
		/// </summary> 
		[Category("General" )]
		[DefaultValue(1)]
		[Description("Controls the mode of the data labels.")]
		public DataLabelsMode Mode
		{
		    get
		    { 
		        return m_Mode; 
		    }
		    set
		    { 
		        m_Mode = value; 
		    }
		}

		/// <summary>
		/// The subset containing the indexes on which data labels must be displayed.
		/// </summary> 
		[Category("General" )]
		[Description("The subset containing the indexes on which data labels must be displayed.")]
		public DataSeriesSubset Subset
		{
		    get
		    { 
		        return m_Subset; 
		    }
			set
			{ 
				// Null is rejected because MustDrawAtIndex calls Contains on the subset in Subset
				// mode.
				if( value == null )
				{
					throw new Exception( "The specified subset parameter cannot be null" );
				}
				
				m_Subset = value; 
			}
		}

		/// <summary>
		/// Data label text properties.
		/// </summary> 
		[Category("Text" )]
		[Description("Data label text properties.")]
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

		/// <summary>
		/// Controls the vertical data label alignment relative to the data point bound.
		/// </summary> 
		[Category("Alignment" )]
		[DefaultValue(1)]
		[Description("Controls the vertical data label alignment relative to the data point bound.")]
		public VertAlign VertAlign
		{
		    get
		    { 
		        return m_VertAlign; 
		    }
		    set
		    { 
		        m_VertAlign = value; 
		    }
		}
    }

    /// <summary>
    /// Pans only axes whose ruler uses FixedPageSize paging, by moving CurrentPageBeginValue.
    /// Dragging uses the right mouse button by default.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class DataPanTool : ChartMouseTool
    {
        /// <summary>
        /// When false, OnDoDrag only tracks the mouse point, and the whole shift is applied once in
        /// OnEndDrag.
        /// </summary>
        protected bool m_bRepaintChartWhileDragging;
        [NonSerialized]
        protected double m_fXAxisBeginValue;
        [NonSerialized]
        protected double m_fYAxisBeginValue;

        public DataPanTool()
        {
            this.m_nMouseDragButton = MouseButtons.Right;
            this.m_bRepaintChartWhileDragging = true;
        }

        public override void CancelOperation()
        {
            GraphicsDeviceBase deviceBase = base.GetDevice();
            if (this.m_bProcessing && (deviceBase != null))
            {
                // Both axes are restored if either one is fixed-page. An axis in another paging
                // mode gets back the value read from it at drag start.
                if ((this.m_HorzAxis.Ruler.PagingMode == RulerPagingMode.FixedPageSize) || (this.m_VertAxis.Ruler.PagingMode == RulerPagingMode.FixedPageSize))
                {
                    this.m_HorzAxis.Ruler.CurrentPageBeginValue = this.m_fXAxisBeginValue;
                    this.m_VertAxis.Ruler.CurrentPageBeginValue = this.m_fYAxisBeginValue;
                }
                base.CancelOperation();
                deviceBase.Refresh();
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void OnBeginDrag(ref EventDescription eventDescription)
        {
            // base.OnBeginDrag runs and the begin values are saved only when Init succeeds, the
            // start point maps onto the model plane and at least one axis is FixedPageSize.
            if (base.Init(ref eventDescription) && base.MapViewPointToModelPlane(ref eventDescription, ref this.m_StartPoint))
            {
                if ((this.m_HorzAxis.Ruler.PagingMode == RulerPagingMode.FixedPageSize) || (this.m_VertAxis.Ruler.PagingMode == RulerPagingMode.FixedPageSize))
                {
                    base.OnBeginDrag(ref eventDescription);
                    this.m_fXAxisBeginValue = this.m_HorzAxis.Ruler.CurrentPageBeginValue;
                    this.m_fYAxisBeginValue = this.m_VertAxis.Ruler.CurrentPageBeginValue;
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void OnDoDrag(ref EventDescription eventDescription)
        {
            // The mapping is evaluated first, so m_CurrentPoint follows the mouse even when
            // repainting is off; UpdateAxes uses it only when the flag is set.
            if (base.MapViewPointToModelPlane(ref eventDescription, ref this.m_CurrentPoint) && this.m_bRepaintChartWhileDragging)
            {
                this.UpdateAxes(ref eventDescription);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void OnEndDrag(ref EventDescription eventDescription)
        {
            // Applies the movement left since the last UpdateAxes. With repainting off,
            // m_StartPoint is still the drag start, so the full drag distance is applied here.
            this.UpdateAxes(ref eventDescription);
            base.OnEndDrag(ref eventDescription);
        }

        public bool RepaintChartWhileDragging
        {
            get
            {
                return this.m_bRepaintChartWhileDragging;
            }
            set
            {
                this.m_bRepaintChartWhileDragging = value;
            }
        }
        /// <summary>
        /// Converts both points to axis values and shifts each axis by start minus current. It then
        /// moves the start to the current point, so the next call adds only the new increment. For
        /// example, a start x of 10 and a current x of 12 give -2, and the horizontal page begin
        /// drops by 2.
        /// </summary>
        protected void UpdateAxes(ref EventDescription eventDescription)
        {
            double fStartValue = 0.0;
            double fStartY = 0.0;
            double fEndValue = 0.0;
            this.MapPointToAxisValues(ref this.m_StartPoint, ref fStartValue, ref fStartY);
            double fEndY = 0.0;
            this.MapPointToAxisValues(ref this.m_CurrentPoint, ref fEndValue, ref fEndY);
            this.UpdateAxis(this.m_HorzAxis, fStartValue, fEndValue);
            this.UpdateAxis(this.m_VertAxis, fStartY, fEndY);
            this.m_StartPoint = this.m_CurrentPoint;
            eventDescription.m_Device.Refresh();
        }

        /// <summary>
        /// Axes that are not FixedPageSize are left untouched. After the shift, the begin value is
        /// held between the scale minimum and the maximum minus the page size. With min 0, max 100
        /// and page 20, a begin of 5 shifted by -8 gives -3 and is clamped to 0; a begin of 78
        /// shifted by +5 gives 83 and is clamped to 80.
        /// </summary>
        protected void UpdateAxis(Axis axis, double fStartValue, double fEndValue)
        {
            if (axis.Ruler.PagingMode == RulerPagingMode.FixedPageSize)
            {
                double fTempValue = fStartValue - fEndValue;
                axis.Ruler.CurrentPageBeginValue += fTempValue;
                if (axis.m_Scale.m_dMin > axis.Ruler.CurrentPageBeginValue)
                {
                    axis.Ruler.CurrentPageBeginValue = axis.m_Scale.m_dMin;
                }
                else if ((axis.m_Scale.m_dMax - axis.Ruler.m_dPageSize) < axis.Ruler.CurrentPageBeginValue)
                {
                    axis.Ruler.CurrentPageBeginValue = axis.m_Scale.m_dMax - axis.Ruler.m_dPageSize;
                }
            }
        }
    }
}
