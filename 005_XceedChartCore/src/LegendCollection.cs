/*
 * Holds a chart's legends and the designer support for editing them. LegendCollection is a typed
 * list of Legend objects. It draws each legend in list order on either the GL or the GDI path, and
 * it can reset the items of automatic legends. LegendCollectionEditor opens LegendCollectionForm
 * modally and returns either the input collection unchanged or the form's result.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Core
{
    [ClassInterface( ClassInterfaceType.AutoDual )]
    [Serializable]
    [Editor( typeof( LegendCollectionEditor ), typeof( UITypeEditor ) )]
    public class LegendCollection : RebindableArrayList
    {
        /// <summary>
        /// The element type passed to the base list is Legend.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never ) ]
        public LegendCollection():base(typeof(Legend))
        {}

        //***********************************************************************************
        // Add member functions
        public Legend Add() { Legend l = new Legend(); base.Add(l); return l; }

        //***********************************************************************************
        //
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void ClearItemsFromAutoLegends()
        {
            // Only Automatic-mode legends are reset; legends in other modes keep their
            // user-supplied items.
            for ( int i = 0; i < Count; i++ )
            {
                Legend pLegend = this[i];
                if (pLegend.Mode == LegendMode.Automatic)
                    pLegend.Data.Items.Reset();
            }
        }

        //***********************************************************************************
        // GetItem member function
        public new Legend this[int index] 
        { 
            // Hides the base object indexer so callers get a Legend directly; the getter casts the
            // stored element to Legend.
            get { return (Legend)base[index]; }
            set { base[index] = value; }
        }
        public Legend GetAt(int index) { return (Legend)base[index]; }

        internal void Render(GLDevice device)
        {
            // Legends are drawn one after another in list order, each deciding for itself whether
            // it draws anything.
            foreach (Legend l in this)
                l.Render(device);
        }
        
        internal void Render2D(GraphicsDeviceGDI device)
        {
            foreach (Legend l in this)
                l.Render2D(device);
        }
    }

    //***********************************************************************
    // 
    [EditorBrowsable( EditorBrowsableState.Never )]
    internal class LegendCollectionEditor : UITypeEditor
    {
        public override object EditValue
            (ITypeDescriptorContext context, IServiceProvider provider, object inObj)
        {
            LegendCollectionForm form = new LegendCollectionForm( true );

            // The current collection is handed to the form. On Cancel the original object is
            // returned unchanged; otherwise the form's output collection replaces it.
            form.m_CollectionIn = (LegendCollection)inObj;

            DialogResult res = form.ShowDialog();
            if (res == DialogResult.Cancel)
                return inObj;
            return form.m_CollectionOut;
        }

        public override UITypeEditorEditStyle GetEditStyle
            (ITypeDescriptorContext context)
        {
            // Modal style makes the designer open the dialog instead of a drop-down.
            return UITypeEditorEditStyle.Modal;
        }
    }

    //***********************************************************************
    // 
    [EditorBrowsable( EditorBrowsableState.Never )]
    internal class LegendCollectionForm : CollectionForm
    {
        public LegendCollectionForm( bool bTopLevel ) : 
            base("Legend Collection Editor", bTopLevel)
        {
            m_sAddButtonTooltip = "Add Legend";
            m_sDeleteButtonTooltip = "Delete Legend";
        }

        // abstract functions from collectionForm
        protected override object CreateCollection()
        { return new LegendCollection(); }

        protected override int GetImageIndex(object obj, int index)
        {
            // Every legend is shown with the same image index, since legends have no subtypes to
            // tell apart.
            return 2;
        } 

        protected override string GetObjectName(object obj, int index)
        {
            // Names follow list position, e.g. "Legend - 0" for the first entry.
            return "Legend - " + index;
        }

        protected override object OnAddButtonClicked()
        {
            // No chooser dialog: Add always creates a default Legend.
            return new Legend();
        }
    }
}
