using System;
using System.Windows.Forms;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// A typed list of the interactivity operations (InteractivityOperation) that a device runs.
  /// </summary>
  [Serializable]
  public class InteractivityOperationsCollectionBase : TypedArrayList
  {
    #region Constructors

    /// <summary>
    /// Creates an empty collection.
    /// </summary>
    public InteractivityOperationsCollectionBase() : base( typeof( InteractivityOperation ) )
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns a deep copy: each operation that can be cloned is cloned.
    /// </summary>
    public override object Clone()
    {
      InteractivityOperationsCollectionBase clone = new InteractivityOperationsCollectionBase();
      CloneContent( clone );
      return clone;
    }

    /// <summary>
    /// Adds to clone a copy of each operation of this collection.
    /// </summary>
    protected void CloneContent( TypedArrayList clone )
    {
      foreach( object operation in this )
      {
        ICloneable cloneable = operation as ICloneable;
        clone.Add( cloneable != null ? cloneable.Clone() : operation );
      }
    }

    /// <summary>
    /// Clears the parent links of the operations.
    /// </summary>
    public void ClearBackpointers()
    {
      foreach( object operation in this )
      {
        IRebindable rebindable = operation as IRebindable;

        if( rebindable != null )
        {
          rebindable.ClearBackpointers();
        }
      }
    }

    /// <summary>
    /// Links the operations to their parent (the chart control).
    /// </summary>
    public void UpdateBackpointers( IRebindableParent parent )
    {
      foreach( object operation in this )
      {
        IRebindable rebindable = operation as IRebindable;

        if( rebindable != null )
        {
          rebindable.UpdateBackpointers( parent );
        }
      }
    }

    /// <summary>
    /// Offers a dialog key to the operations; returns true when one of them handled it.
    /// </summary>
    public bool ProcessDialogKey( Keys keys )
    {
      bool bProcessed = false;

      foreach( InteractivityOperation operation in this )
      {
        bProcessed |= operation.ProcessDialogKey( keys );
      }

      return bProcessed;
    }

    #endregion
  }
}
