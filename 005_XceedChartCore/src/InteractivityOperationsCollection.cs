/*
 * Clone creates a new collection of this derived type and passes it to CloneContent, so the copy
 * stays an InteractivityOperationsCollection rather than a base collection. The Editor attribute
 * gives the collection a modal editor in a property grid.
 */
namespace Xceed.Chart.Core
{
	using System;
	using System.Collections;
	using Xceed.Chart.GraphicsCore;
	using Xceed.Chart.Utilities;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Encapsulates an ArrayList of InteractivityOperation objects.
	/// </summary>
	[Serializable]
	[Editor(typeof(InteractivityOperationsCollectionEditor), typeof(UITypeEditor))]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class InteractivityOperationsCollection: InteractivityOperationsCollectionBase
	{
		public override Object Clone()
		{
			TypedArrayList clone = new InteractivityOperationsCollection();
			CloneContent( clone );
			return( clone );
		}

	}
}
