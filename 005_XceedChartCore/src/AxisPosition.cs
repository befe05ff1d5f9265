/*
 * Holds one axis position setting: an axis id, a value, and a flag that marks the entry as
 * synchronized with that axis. It implements cloning and the rebinding contract, which tracks a
 * parent that is kept out of serialization. A clone is rebound to the same parent as its source.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[ClassInterface( ClassInterfaceType.AutoDual )
	,EditorBrowsable( EditorBrowsableState.Never )
	,Serializable]
	internal class AxisPosition : System.ICloneable , IRebindable
	{
		#region Members (4)

		/// <summary>
		/// Marks this entry as active when the collection looks up the active X, Y or Z axis.
		/// </summary>
		internal bool m_bSynchronize;
		internal double m_dValue;
		internal int m_SyncAxisId;
		/// <summary>
		/// The parent link is not serialized, so after deserialization it must be restored through
		/// SetParent or UpdateBackpointers.
		/// </summary>
		[NonSerialized]
		internal IRebindableParent m_Parent;

		#endregion


		#region Interface Implementation

		#region ICloneable methods

        #region Public Methods (1) 

        /// <summary>
        /// The copy is made by ReflectorReplicator. Because the parent is not serialized, the copy
        /// is pointed back at this instance's parent.
        /// </summary>
        public object Clone( )
        {
            ReflectorReplicator replicator = new ReflectorReplicator( );
            AxisPosition axisPosition = ( AxisPosition ) replicator.Replicate( this );
            axisPosition.UpdateBackpointers( m_Parent );
            return axisPosition;
        }

        #endregion Public Methods 

		#endregion // ICloneable methods
		
		#region IRebindable methods

        #region Public Methods (5) 

        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void ClearBackpointers( )
        {
            m_Parent = null;
        }

        /// <summary>
        /// This type has no non-serialized objects to recreate.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void CreateNonSerializedObjects( )
        {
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
        public virtual void UpdateBackpointers( IRebindableParent parent )
        {
            m_Parent = parent;
        }

        #endregion Public Methods 

		#endregion // IRebindable methods

		#endregion // Interface Implementation
		
        #region Constructors (2) 

        /// <summary>
        /// The defaults give an unsynchronized entry for axis id 0 at value 0.
        /// </summary>
        public AxisPosition( )
        {
            m_SyncAxisId = 0;
            m_dValue = 0;
            m_bSynchronize = false;
        }

        public AxisPosition( int nAxisId, double dValue, bool bSynchronize )
        {
            m_SyncAxisId = nAxisId;
            m_dValue = dValue;
            m_bSynchronize = bSynchronize;
        }

        #endregion Constructors 
	}
}
