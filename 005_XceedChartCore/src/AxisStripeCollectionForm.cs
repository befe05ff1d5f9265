/*
 * Specializes the base collection form for axis stripes by supplying the dialog title, the button
 * tooltips, an empty AxisStripeCollection factory, a new AxisStripe for each Add click and the
 * list labels.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Class that provides an editor for AxisStripeCollection objects.
	/// </summary>
  [ EditorBrowsable(EditorBrowsableState.Never) ]
	internal class AxisStripeCollectionForm : CollectionForm
	{
    public AxisStripeCollectionForm( bool bTopLevel ) :
      base( "Axis Stripe Collection Editor", bTopLevel )
		{
			m_sAddButtonTooltip = "Add Stripe";
			m_sDeleteButtonTooltip = "Delete Stripe";
		}

		protected override object 
    CreateCollection()
		{
			return new AxisStripeCollection();
		}

    protected override int
    GetImageIndex( object obj, int index )
    {
      // Every entry uses image 16, whatever the object or its position.
      return 16;
    }

		protected override string 
    GetObjectName( object obj, int index )
		{
      // Labels come from the position passed in, so index 2 gives "Stripe - 2".
      return "Stripe - " + index.ToString();
		}

		protected override object 
    OnAddButtonClicked()
		{
			return new AxisStripe();
		}
	}
}
