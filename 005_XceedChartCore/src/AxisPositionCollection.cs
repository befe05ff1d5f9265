/*
 * A typed list of AxisPosition entries, resolved against the owning Chart. The chart is taken from
 * the rebindable parent in UpdateBackpointers, which must run before any of the axis lookups.
 * Those lookups find an entry by axis id, or find the first synchronized entry whose axis is
 * horizontal, vertical or depth.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[ClassInterface( ClassInterfaceType.AutoDual )
	,Serializable
	,EditorBrowsable( EditorBrowsableState.Never )]
	internal class AxisPositionCollection : RebindableArrayList
	{
		#region Methods

		/// <summary>
		/// Returns the first synchronized entry whose axis id resolves to a HorizontalAxis, or
		/// null. Entries whose id has no axis are skipped.
		/// </summary>
		internal AxisPosition GetActiveXAxis( )
		{
			for( int i = 0; i < this.Count; i++ )
			{
				AxisPosition elem = (AxisPosition) this[ i ];
				if( elem.m_bSynchronize )
				{
					// m_Chart is set only in UpdateBackpointers, so this fails if the collection
					// has not been bound yet.
					Axis axis = m_Chart.Axis( elem.m_SyncAxisId );
					if( axis != null && ( axis is HorizontalAxis ) )
						return elem;
				}
			}
			return null;
		}

		internal AxisPosition GetActiveYAxis( )
		{
			for( int i = 0; i < this.Count; i++ )
			{
				AxisPosition elem = ( AxisPosition ) this[ i ];
				if( elem.m_bSynchronize )
				{
					Axis axis = m_Chart.Axis( elem.m_SyncAxisId );
					if( axis != null && ( axis is VerticalAxis ) )
						return elem;
				}
			}
			return null;
		}
        
		internal AxisPosition GetActiveZAxis( )
		{
			for( int i = 0; i < this.Count; i++ )
			{
				AxisPosition elem = ( AxisPosition ) this[ i ];
				if( elem.m_bSynchronize )
				{
					Axis axis = m_Chart.Axis( elem.m_SyncAxisId );
					if( axis != null && ( axis is DepthAxis ) )
						return elem;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the first entry with the given axis id, or null if none matches.
		/// </summary>
		internal AxisPosition GetByAxisId( int nAxisID )
		{
			for( int i = 0; i < this.Count; i++ )
				if( ( ( AxisPosition ) this[ i ] ).m_SyncAxisId == nAxisID )
					return ( AxisPosition ) this[ i ];
			return null;
		}
	
		/// <summary>
		/// Removes only the first matching entry; any later entries with the same id are kept.
		/// </summary>
		internal void RemoveByAxisId( int nAxisID )
		{
			for( int i = 0; i < this.Count; i++ )
				if( ( ( AxisPosition ) this[ i ] ).m_SyncAxisId == nAxisID )
				{
					RemoveAt( i );
					return;
				}
		}

		#endregion
	
		#region IRebindable methods
	
        #region Public Methods (1) 

        [EditorBrowsable( EditorBrowsableState.Never )]
        public override void UpdateBackpointers( IRebindableParent parent )
        {
            base.UpdateBackpointers( parent );
            // The chart is reached by asking the parent to convert itself to Chart after the base
            // class has stored the parent.
            m_Chart = ( Chart ) this.m_Parent.ConvertTo( typeof( Chart ) );
        }

        #endregion Public Methods 

		#endregion // IRebindable methods

		#region Constructors

		public AxisPositionCollection( ) : base( typeof( AxisPosition ) )
		{
		}

		#endregion
	
        #region Fields (1) 

        /// <summary>
        /// Not serialized, so it is rebuilt when the collection is rebound.
        /// </summary>
        [NonSerialized]
        internal Chart m_Chart;

        #endregion Fields 
	}
}
