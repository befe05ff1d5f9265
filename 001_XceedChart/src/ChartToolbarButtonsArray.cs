/*
 * Keeps the toolbar's button configuration as a typed collection and asks the owning
 * ChartToolbarControl to rebuild its buttons after each Add, Insert, Remove or Clear made through
 * this class. The collection is serializable, but the toolbar reference is not. After
 * deserialization that field is null, and change notifications stop until it is assigned. The On*
 * overrides reject any item whose exact runtime type is not ChartToolbarButtons, so derived types
 * are refused as well. The Editor attribute sends property-grid edits to ChartToolbarConfigEditor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Xceed.Chart.Core;

namespace Xceed.Chart
{
  [Serializable,
  ClassInterface( ClassInterfaceType.AutoDual ),
  Editor( typeof( ChartToolbarConfigEditor ), typeof( UITypeEditor ) )]
  public class ChartToolbarButtonsArray : CollectionBase, ICloneable
  {
    [NonSerialized]
    internal ChartToolbarControl m_Toolbar;

    public ChartToolbarButtonsArray( ChartToolbarControl toolbar )
    {
      m_Toolbar = toolbar;
    }


    public int Add( ChartToolbarButtons button )
    {
      int idx = List.Add( button );
      if( m_Toolbar != null )
        m_Toolbar.UpdateButtonsFromConfig();
      return idx;
    }


    public void Clear()
    {
      // CollectionBase.Clear goes through the OnClear hooks rather than OnRemove, so no per-item
      // type check runs here.
      base.Clear();
      if( m_Toolbar != null )
        m_Toolbar.UpdateButtonsFromConfig();
    }


    public object Clone()
    {
      ChartToolbarButtonsArray colp = new ChartToolbarButtonsArray( m_Toolbar );
      // The copy shares the same toolbar. Each Add on the copy triggers its own toolbar refresh,
      // so cloning n items refreshes the toolbar n times.
      foreach( ChartToolbarButtons curButton in List )
        colp.Add( curButton );
      return colp;
    }


    public bool Contains( ChartToolbarButtons button )
    {
      return List.Contains( button );
    }


    public int IndexOf( ChartToolbarButtons button )
    {
      return List.IndexOf( button );
    }


    public void Insert( int index, ChartToolbarButtons button )
    {
      List.Insert( index, button );
      if( m_Toolbar != null )
        m_Toolbar.UpdateButtonsFromConfig();
    }


    protected override void OnInsert( int index, object value )
    {
      if( value.GetType() != typeof( ChartToolbarButtons ) )
        throw new ArgumentException( "value must be of type ChartToolbarButtons.", "value" );
    }


    protected override void OnRemove( int index, object value )
    {
      if( value.GetType() != typeof( ChartToolbarButtons ) )
        throw new ArgumentException( "value must be of type ChartToolbarButtons.", "value" );
    }


    protected override void OnSet( int index, object oldValue, object newValue )
    {
      if( newValue.GetType() != typeof( ChartToolbarButtons ) )
        throw new ArgumentException( "value must be of type ChartToolbarButtons.", "newValue" );
    }


    protected override void OnValidate( object value )
    {
      if( value.GetType() != typeof( ChartToolbarButtons ) )
        throw new ArgumentException( "value must be of type ChartToolbarButtons." );
    }


    public void Remove( ChartToolbarButtons button )
    {
      List.Remove( button );
      if( m_Toolbar != null )
        m_Toolbar.UpdateButtonsFromConfig();
    }
  }
}
