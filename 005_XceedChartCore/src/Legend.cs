/*
 * Defines a chart legend: a header, a data block and a footer stacked vertically on a backplane,
 * placed by alignment plus percentage margins of the render surface. Each pass measures and stacks
 * the components, sizes and places the legend rectangle, draws the backplane, then shifts and
 * draws each component, with one path for the GL scene and one for the GDI device. Links to the
 * parent and to the owning LegendCollection are non-serialized fields that UpdateBackpointers
 * restores by walking the parent chain. The legend's index in that collection identifies it in
 * event and object descriptions. In Automatic mode the data items are treated as generated
 * content: they are cleared on a mode change and left out of clones.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections;
using System.Text;

using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;
using System.Drawing;

namespace Xceed.Chart.Core
{
    [ClassInterface( ClassInterfaceType.AutoDual )]
    [Serializable]
    public class Legend : ICloneable, IRebindable, IRebindableParent, IInteractivityCallback, IUserControlSupport
    {
        //*****************************************************************************************
        // 
        public Legend()
        {
            // m_Backplane already exists here because field initializers run before the
            // constructor body.
            m_Backplane.Inflate = new Size(0, 0);
            m_Interactivity = new Interactivity();

            m_nRowCount = 10;
            m_nColCount = 10;

            m_nMode = LegendMode.Automatic;

            m_Header = new LegendText();
            m_Footer = new LegendText();
            m_LegendData = new LegendData();

            m_nHorzAlign = HorzAlign.Right;
            m_nVertAlign = VertAlign.Top;

            // These position defaults match the alignment and margins of
            // PredefinedLegendStyle.TopRight: right edge at 98% of the width, top edge at 3% of
            // the height.
            m_nHorizontalMargin = 98;
            m_nVerticalMargin = 3;

            // This must run after header, footer and data are created, because it rebuilds the
            // component list from those fields; called earlier, the list would hold nulls.
            CreateNonSerializedObjects();
        }

        //*****************************************************************************************
        // 
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual bool CanConvertTo( Type parentType )
        {
            // True if this legend is itself an instance of the requested type; otherwise the
            // question goes up the parent chain, and a legend with no parent can only convert to
            // its own types.
            if ( parentType.IsInstanceOfType( this ) )
                return true;
            if ( m_Parent != null )
                return m_Parent.CanConvertTo( parentType );
            return false;
        }

        //*****************************************************************************************
        // 
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void ClearBackpointers()
        {
            // Both links are cleared before ReflectorReplicator.ClearBackpointers processes the
            // rest of this legend.
            m_Parent = null;
            m_LegendCollection = null;
            ReflectorReplicator reflector = new ReflectorReplicator();
            reflector.ClearBackpointers(this);
        }
        
        //*****************************************************************************************
        // 
        public object Clone()
        {
            // Clone copies the whole legend through ReflectorReplicator rather than member by
            // member.
            ReflectorReplicator reflector = new ReflectorReplicator();
            LegendDataItemCollection backup = null;

            // In Automatic mode the generated items are swapped for an empty collection during
            // replication, so the clone starts without them; the original items are put back right
            // after.
            if (Mode == LegendMode.Automatic)
            {
                backup = m_LegendData.m_Items;
                m_LegendData.m_Items = new LegendDataItemCollection();
            }

            Legend legend = (Legend)reflector.Replicate(this);

            if (Mode == LegendMode.Automatic)
            {
                m_LegendData.m_Items = backup;
            }
            
            // The clone is bound to the original's parent, so its collection link resolves to the
            // same LegendCollection even though the clone has not been added to it.
            legend.UpdateBackpointers(m_Parent);
            return legend;
        }

        //*****************************************************************************************
        // 
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual object ConvertTo( Type parentType )
        {
            // Mirrors CanConvertTo: it returns this legend, the parent chain's conversion, or null
            // when neither matches.
            if (parentType.IsInstanceOfType(this))
                return this;
            if (m_Parent != null && m_Parent.CanConvertTo(parentType))
                return m_Parent.ConvertTo(parentType);
            return null;
        }

        //*****************************************************************************************
        // 
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void CreateNonSerializedObjects()
        {
            ReflectorReplicator reflector = new ReflectorReplicator();
            reflector.CreateNonSerializedObjects(this);
            RebuildLegendComponentsCollection();
        }

        //*****************************************************************************************
        // 
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public ChartElement GetChartElement()
        { return ChartElement.Legend; }

        //*****************************************************************************************
        // 
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public string GetEventDescription(int nID)
        {
            // A legend not bound to a collection has no index to report, so it gets an empty
            // description.
            if ( m_LegendCollection == null )
            {
                return "";
            }

            StringBuilder Builder = new StringBuilder();
            Builder.Append("<Legend> <parameter value = \"");
            Builder.AppendFormat("{0:}\"", m_LegendCollection.LastIndexOf(this));
            Builder.Append("/>  </Legend>");
            return Builder.ToString();
        }

        //*****************************************************************************************
        // 
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
      public void GetObjectDescription ( int nID, ref ObjectDescription objectDescription )
      {
         // Unlike GetEventDescription, there is no null check here, so m_LegendCollection must
         // already be set by UpdateBackpointers before this is called.
         objectDescription.m_Object = this;
         objectDescription.m_nChartElement = ChartElement.Legend;
         objectDescription.m_arrIndices = new int[1] { m_LegendCollection.LastIndexOf( this ) };
      }
        
        //*****************************************************************************************
        // 
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Point GetOriginPoint(Size szSurfaceDimensions)
        {
            int nX, nY;
            // Uses the size of m_rcItem, so callers must store the legend's final width and height
            // there before calling. The alignment shifts the anchor point to the legend's top,
            // middle or bottom edge, and to its left, centre or right edge.
            switch (m_nVertAlign)
            {
                case VertAlign.Center: 
                    nY = -m_rcItem.Height/2;
                    break;
                case VertAlign.Top: 
                    nY = 0;
                    break;
                case VertAlign.Bottom: 
                    nY = -m_rcItem.Height;
                    break;
                default: 
                    nY = 0;
                    break;
            }

            switch (m_nHorzAlign)
            {
                case HorzAlign.Center: 
                    nX = -m_rcItem.Width/2;
                    break;
                case HorzAlign.Left: 
                    nX = 0;
                    break;
                case HorzAlign.Right: 
                    nX = -m_rcItem.Width;
                    break;
                default: 
                    nX = 0;
                    break;
            }

            // Margins are integer percentages of the surface size minus one, truncated. Example:
            // an 800x600 surface, Right/Top, margins 98/3, width 120 gives nX = -120 + 799*98/100
            // = 663 and nY = 599*3/100 = 17, so the right edge lands at x = 783.
            nX += (szSurfaceDimensions.Width - 1) * m_nHorizontalMargin / 100;
            nY += (szSurfaceDimensions.Height - 1) * m_nVerticalMargin / 100;
            return new Point(nX, nY);
        }

        //*****************************************************************************************
        // 
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual IRebindableParent GetParent()
        { return m_Parent; }

        //*****************************************************************************************
        // 
        public UserControlBase GetUserControl()
        { return new LegendUserControl(); }

        //*****************************************************************************************
        // 
        internal Size MeasureAndOffset(GraphicsDeviceBase device)
        {
            // Stacks the components top to bottom. Example: header 80x20, data 120x100 and footer
            // 60x15 give offsets 0, 20 and 120, a total of 120x135, and all three widened to 120.
            Size szTotalSize = new Size(0, 0);

            foreach (LegendComponent c in m_LegendComponents)
            {
                // Scaling comes before measuring, so the measured rectangle reflects this device.
                c.Scale2DObjectProperties(device);
                c.MeasureItem(device);
                // Each component is moved down by the combined height of the components measured
                // before it.
                c.Offset(new Size(0, szTotalSize.Height));
                if (szTotalSize.Width < c.ItemRectangle.Width)
                {
                    Rectangle rc = c.ItemRectangle;
                    szTotalSize.Width = rc.Width;
                }
                szTotalSize.Height += c.ItemRectangle.Height;
            }

            // Second pass: once the widest component is known, every component gets that width so
            // the blocks line up.
            foreach (LegendComponent c in m_LegendComponents)
                c.SetWidth(szTotalSize.Width);

            return szTotalSize;
        }

        //*****************************************************************************************
        // 
        private void RebuildLegendComponentsCollection()
        {
            // The list is non-serialized, so it can be null when this runs from
            // CreateNonSerializedObjects after deserialization.
            if (m_LegendComponents == null)
                m_LegendComponents = new ArrayList();

            // The order is header, data, footer; MeasureAndOffset and both render paths stack and
            // draw in this order.
            m_LegendComponents.Clear();
            // copy pointer to all the visible components
            m_LegendComponents.Add(m_Header);
            m_LegendComponents.Add(m_LegendData);
            m_LegendComponents.Add(m_Footer);
        }

        //*****************************************************************************************
        // 
        internal void Render(GLDevice scene)
        {
            bool bComplete = false;
            // The loop body runs exactly once; the loop exists so break can end the pass early.
            while (!bComplete)
            {
                bComplete = true;
                // A disabled legend draws nothing and leaves m_rcItem as it was after the previous
                // pass.
                if (m_nMode == LegendMode.Disabled)
                    break;

                Size szTotalSize = MeasureAndOffset(scene);
                // An empty measured size also ends the pass before the backplane is drawn.
                if (szTotalSize.IsEmpty)
                    break;

                // An odd width is rounded up to the next even number, e.g. 121 becomes 60*2+2 =
                // 122; an even width is left unchanged.
                if ((szTotalSize.Width % 2) != 0) // making it even always
                    szTotalSize.Width = (szTotalSize.Width / 2) * 2 + 2;

                Point Origin = new Point(0, 0);

                // initial Rectangle for placement
                m_rcItem = new Rectangle(0,0,szTotalSize.Width, szTotalSize.Height);
                Origin = GetOriginPoint(scene.CameraSurfaceDimensions);
                m_rcItem = new Rectangle(Origin.X ,Origin.Y , szTotalSize.Width, szTotalSize.Height);

                // The legend's interactivity is set as the event sink before the backplane is
                // drawn, so the backplane is drawn under it.
                scene.SetEventSink(m_Interactivity, 0);
                m_Backplane.Render(scene, m_rcItem, 0);

                // Flushing between the backplane and the components, and again at the end, emits
                // batched geometry in backplane-then-components order.
                scene.FlushArrays();
                foreach (LegendComponent c in m_LegendComponents)
                {
                    // MeasureAndOffset already placed each component vertically inside the legend;
                    // this adds the legend's origin on the surface.
                    c.Offset(new Size(Origin.X, Origin.Y));
                    c.Render(scene, this);
                }
                scene.FlushArrays();
            }}

        //*****************************************************************************************
        // 
        internal void Render2D(GraphicsDeviceGDI device)
        {
            // Same sequence as Render, but on the GDI device and without array flushes.
            bool bComplete = false;
            while (!bComplete)
            {
                bComplete = true;
                if (m_nMode == LegendMode.Disabled)
                    break;

                Size szTotalSize = MeasureAndOffset(device);
                if (szTotalSize.IsEmpty)
                    break;

                if ((szTotalSize.Width % 2) != 0) // making it even always
                    szTotalSize.Width = (szTotalSize.Width / 2) * 2 + 2;

                Point Origin = new Point(0, 0);

                // initial Rectangle for placement
                m_rcItem = new Rectangle(0,0,szTotalSize.Width, szTotalSize.Height);
                Origin = GetOriginPoint(device.CameraSurfaceDimensions);
                m_rcItem = new Rectangle(Origin.X ,Origin.Y , szTotalSize.Width, szTotalSize.Height);

                device.SetEventSink(m_Interactivity, 0);
                m_Backplane.Render2D(device, m_rcItem);

                foreach (LegendComponent c in m_LegendComponents)
                {
                    c.Offset(new Size(Origin.X, Origin.Y));
                    c.Render2D(device, this);
                }
            }
        }

        //*****************************************************************************************
        // 
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void SetParent(IRebindableParent parent)
        {
            m_Parent = parent;
        }

        //*****************************************************************************************
        // 
        public void SetPredefinedLegendStyle(PredefinedLegendStyle style)
        {
            // Top and Bottom centre horizontally at 50% and expand only in columns. Left and Right
            // centre vertically at 50% and sit at a 2% or 98% horizontal margin. Corner styles
            // pair 2/98% with 3/97% and align toward that corner. Side and corner styles expand
            // only in rows, and an unknown style changes nothing.
            switch (style)
            {
                case PredefinedLegendStyle.Top : 
                    m_nHorzAlign = HorzAlign.Center;
                    m_nVertAlign = VertAlign.Top;
                    m_nHorizontalMargin = 50;
                    m_nVerticalMargin = 3;
                    Data.ExpandMode = LegendExpandMode.ColsOnly;

                    break;

                case PredefinedLegendStyle.Bottom: 
                    m_nHorzAlign = HorzAlign.Center;
                    m_nVertAlign = VertAlign.Bottom;
                    m_nHorizontalMargin = 50;
                    // Bottom alignment at 97%: on a 600-pixel-high surface the legend's bottom
                    // edge lands at y = 599*97/100 = 581.
                    m_nVerticalMargin = 97;
                    Data.ExpandMode = LegendExpandMode.ColsOnly;

                    break;
                
                case PredefinedLegendStyle.Left : 
                    m_nHorzAlign = HorzAlign.Left;
                    m_nVertAlign = VertAlign.Center;
                    m_nHorizontalMargin = 2;
                    m_nVerticalMargin = 50;
                    Data.ExpandMode = LegendExpandMode.RowsOnly;

                    break;
                
                case PredefinedLegendStyle.Right : 
                    m_nHorzAlign = HorzAlign.Right;
                    m_nVertAlign = VertAlign.Center;
                    m_nHorizontalMargin = 98;
                    m_nVerticalMargin = 50;
                    Data.ExpandMode = LegendExpandMode.RowsOnly;

                    break;
                
                case PredefinedLegendStyle.TopRight : 
                    m_nHorzAlign = HorzAlign.Right;
                    m_nVertAlign = VertAlign.Top;
                    m_nHorizontalMargin = 98;
                    m_nVerticalMargin = 3;
                    Data.ExpandMode = LegendExpandMode.RowsOnly;
                    break;
                
                case PredefinedLegendStyle.TopLeft : 
                    m_nHorzAlign = HorzAlign.Left;
                    m_nVertAlign = VertAlign.Top;
                    m_nHorizontalMargin = 2;
                    m_nVerticalMargin = 3;
                    Data.ExpandMode = LegendExpandMode.RowsOnly;
                    break;
                
                case PredefinedLegendStyle.BottomRight: 
                    m_nHorzAlign = HorzAlign.Right;
                    m_nVertAlign = VertAlign.Bottom;
                    m_nHorizontalMargin = 98;
                    m_nVerticalMargin = 97;
                    Data.ExpandMode = LegendExpandMode.RowsOnly;
                    break;
                
                case PredefinedLegendStyle.BottomLeft : 
                    m_nHorzAlign = HorzAlign.Left;
                    m_nVertAlign = VertAlign.Bottom;
                    m_nHorizontalMargin = 2;
                    m_nVerticalMargin = 97;
                    Data.ExpandMode = LegendExpandMode.RowsOnly;
                    break;
                
                default:
                    break;
            }
        }

        //*****************************************************************************************
        // 
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void UpdateBackpointers( IRebindableParent parent )
        {
            m_Parent = parent;
            // The collection is found by walking the parent chain. Without a parent there is none.
            m_LegendCollection = m_Parent != null ? (LegendCollection)m_Parent.ConvertTo(typeof(LegendCollection)) : null;
            ReflectorReplicator reflector = new ReflectorReplicator();
            // The reflector pass runs after both links are set, so nested objects are rebound with
            // this legend in its final parent context.
            reflector.UpdateBackpointers(this, this);
        }



        /// <summary>
        /// m_rcItem is the rectangle placed by the last pass that drew; a value set through
        /// SetRectangle is replaced by the next such pass.
        /// </summary>
        public Rectangle GetRectangle()
        {
            return m_rcItem;
        }

        public void SetRectangle( Rectangle rectangle )
        {
            m_rcItem = rectangle;
        }



        #region properties
        //*****************************************************************************************
        // 
        [ Category( "Appearance" )]
        [ Description( "The backplane applied on the legend" ) ]
        public Backplane Backplane
        {
            get { return m_Backplane; }
            set { m_Backplane = value; }
        }
        
        //*****************************************************************************************
        //
        [Description("The legend data when the legend operates in Custom mode")]
        [Category("Content")]
        public LegendData Data
        {
            get { return m_LegendData; }
            // Replacing the data, footer or header must rebuild the component list, which would
            // otherwise still point at the old object.
            set 
            { 
                m_LegendData = value; 
                RebuildLegendComponentsCollection(); 
            }
        }

        //*****************************************************************************************
        // 
        [ Category( "Content" ) ]
        [ Description( "The footer of the legend" ) ]
        public LegendText Footer
        {
            get { return m_Footer; }
            set 
            { 
                m_Footer = value; 
                RebuildLegendComponentsCollection(); 
            }
        }

        //*****************************************************************************************
        // 
        [ Category( "Content" ) ]
        [ Description( "The header of the legend" ) ]
        public LegendText Header
        {
            get { return m_Header; }
            set 
            { 
                m_Header = value; 
                RebuildLegendComponentsCollection(); 
            }
        }

        //*****************************************************************************************
        // 
        [ DefaultValue (98) ]
        [ Category( "Position" ) ]
        [ Description( "The horizontal margin of the legend in percents of the control view area width" ) ]
        public int HorizontalMargin
        {
            get { return m_nHorizontalMargin; }
            set { m_nHorizontalMargin = value; }
        }
        //*****************************************************************************************
        // 
        [DefaultValue(2)]
        [Category("Position")]
        [Description("The horizontal align of the legend relative to the horizontal margin")]
        public HorzAlign HorzAlign
        {
            get { return m_nHorzAlign; }
            set { m_nHorzAlign = value; }
        }
        
        //*****************************************************************************************
        // 
        [ Category( "Attributes" ) ]
        [ Description( "Gives you access to the Interactivity object associated with the legend" ) ]
        public Interactivity Interactivity
        {
            get { return m_Interactivity; }
            set { m_Interactivity = value; }
        }
        
        //*****************************************************************************************
        // 
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        internal Rectangle LegendRectangle
        { get { return m_rcItem; } }

        //*****************************************************************************************
        //
        [Category("Content")]
        [Description("Controls the mode of the legend")]
        [DefaultValue(1)]
        public LegendMode Mode
        {
            get { return m_nMode; }
            set
            {
                // Switching to a different mode clears the current data items; setting the same
                // mode keeps them.
                if (m_nMode != value)
                    m_LegendData.Items.Clear();
                m_nMode = value;
            }
        }

        //*****************************************************************************************
        // 
        [DefaultValue(1)]
        [Category("Position")]
        [Description("The vertical align of the legend relative to the vertical margin")]
        public VertAlign VertAlign
        {
            get { return m_nVertAlign; }
            set { m_nVertAlign = value; }
        }

        //*****************************************************************************************
        // 
        [DefaultValue( 3 )]
        [Category( "Position" )]
        [Description( "The vertical margin of the legend in percents of the control view area height" )]
        public int VerticalMargin
        {
            get { return m_nVerticalMargin; }
            set { m_nVerticalMargin = value; }
        }
        #endregion


        #region Member Variables

        protected LegendText m_Footer;
        protected LegendText m_Header;
        internal Interactivity m_Interactivity;
        /// <summary>
        /// Resolved from the parent chain by UpdateBackpointers, null until then and after
        /// ClearBackpointers; it is not serialized.
        /// </summary>
        [NonSerialized]
        internal LegendCollection m_LegendCollection;
        /// <summary>
        /// Render-ordered list of header, data and footer, rebuilt by
        /// RebuildLegendComponentsCollection rather than serialized.
        /// </summary>
        [NonSerialized]
        [ChildField]
        protected ArrayList m_LegendComponents;
        protected LegendData m_LegendData;
        protected int m_nColCount;
        /// <summary>
        /// Horizontal and vertical margins are percentages of the surface width and height, applied
        /// after alignment in GetOriginPoint.
        /// </summary>
        protected int m_nHorizontalMargin;
        protected HorzAlign m_nHorzAlign;
        protected LegendMode m_nMode;
        protected int m_nRowCount;
        protected VertAlign m_nVertAlign;
        protected int m_nVerticalMargin;
        [NonSerialized]
        internal IRebindableParent m_Parent;
        protected Backplane m_Backplane = new Backplane();
        /// <summary>
        /// The placed legend rectangle, recomputed on every render pass that draws.
        /// </summary>
        [NonSerialized]
        protected Rectangle m_rcItem = new Rectangle(0, 0, 0, 0);
        #endregion
    }
}
