using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Xceed.Chart.Core ;
using Xceed.Chart.Standard ;
using System.IO;
namespace Xceed.Chart
{
	/// <summary>
	/// Serializable state of the chart control.  It is responsible for saving all the 
    /// chart element necessary to recreate the current chart control state.
    /// Do not use the constructor directly. Get an instance of this class though
    /// the ChartControl.State property as follow:
	/// ChartControl ctrl = new ChartControl();
	/// ChartControlState state = ctrl.State;
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class ChartControlState : ChartControlStateBase
	{    
		// MEMBERS
		internal ChartControlBase    m_BaseControl;

		// CONSTRUCTORS
		internal ChartControlState( ChartControl control )
		{
			// The state shares the control's base object and does not copy it, so a load replaces
			// the control's live content.
			m_BaseControl = control.m_BaseControl;
		}

		// METHODS
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void OnLoadFromStream( System.Runtime.Serialization.IFormatter formatter, System.IO.Stream stream )
		{
			// Reads objects in the same order OnSaveToStream writes them: charts, legends, labels,
			// watermarks, background, settings, then interactivity. Changing either order breaks
			// existing streams.
			m_BaseControl.Charts = ( ChartCollection ) formatter.Deserialize(stream);
			m_BaseControl.Legends = (LegendCollection) formatter.Deserialize(stream);
            m_BaseControl.Labels = (ChartLabelCollection) formatter.Deserialize(stream);

            m_BaseControl.Watermarks = (WatermarkCollection) formatter.Deserialize(stream);
			m_BaseControl.Background = (Background) formatter.Deserialize(stream);
			m_BaseControl.Settings = (Settings) formatter.Deserialize(stream);

			// The interactivity operations are read last and may be missing. A
			// SerializationException clears them instead of failing the load.
			try
			{
				m_BaseControl.InteractivityOperations = (InteractivityOperationsCollection)formatter.Deserialize(stream);
			}
			catch( System.Runtime.Serialization.SerializationException )
			{
                m_BaseControl.InteractivityOperations.Clear();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void OnSaveToStream( System.Runtime.Serialization.IFormatter formatter, System.IO.Stream stream )
		{
			formatter.Serialize( stream, m_BaseControl.Charts);		
			formatter.Serialize( stream, m_BaseControl.Legends );
			formatter.Serialize( stream, m_BaseControl.Labels);			
			formatter.Serialize( stream, m_BaseControl.Watermarks );
			formatter.Serialize( stream, m_BaseControl.Background );
			formatter.Serialize( stream, m_BaseControl.Settings );
			// Written last so that streams which end before this item still load everything else.
			formatter.Serialize( stream, m_BaseControl.InteractivityOperations );
		}
	}
}
