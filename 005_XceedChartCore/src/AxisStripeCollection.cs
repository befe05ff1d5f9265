/*
 * Typed list of AxisStripe. Add creates a stripe for a range, appends it, and shows it on the
 * floor wall for a depth axis or on the back wall otherwise.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Summary description for AxisStripeCollection.
  /// </summary>
  [ ClassInterface(ClassInterfaceType.AutoDual) ]
  [Serializable]
  [Editor(typeof(AxisStripeCollectionEditor),typeof(UITypeEditor))]
  public class AxisStripeCollection : RebindableArrayList
  {

    [ EditorBrowsable (EditorBrowsableState.Never) ]
      public AxisStripeCollection() : base( typeof( AxisStripe ) )
    {
     
    }

    #region indexer
    public new AxisStripe this[int index]
    {
      get{  return (AxisStripe)base[index];}
      set{ base[index] = value; }
    }
    #endregion

    #region functions

    public AxisStripe Add( double dFrom, double dTo )
    {
      AxisStripe stripe = new AxisStripe();
      stripe.From = dFrom;
      stripe.To = dTo;

      base.Add( stripe );

      // m_Parent must be set and able to convert to an Axis for the wall choice below.
      Axis axis = (Axis)m_Parent.ConvertTo(  typeof( Axis ) );
      if ( axis.m_AxisOrientation == AxisOrientation.Depth )
      {
        // The chosen wall must be among the axis's allowed walls, or SetShowAtWall throws
        // ArgumentException after the stripe is already in the list.
        stripe.SetShowAtWall( ChartWallType.Floor, true );
      }
      else
      {
        stripe.SetShowAtWall( ChartWallType.Back, true );
      }

      return stripe;
    }




    #endregion

  }
}
