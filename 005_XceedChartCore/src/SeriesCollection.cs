/*
 * Keeps a chart's series in order, creates new series by type, and decides both the drawing order
 * and which deletes and moves the editor allows. DetermineTolerance walks the visible series and
 * sets m_SeriesTolerance and m_ToleratedSeriesType, which GetToleratedSeries,
 * RenderToleratedSeries and RenderExclusiveSeries then read. Drawing order depends on the chart's
 * depth ruler: normally from the last series back to the first, and front to back when the ruler
 * is inverted. For this reason m_Chart must be set through UpdateBackpointers before any render
 * call. Render2D builds m_arrLayers, and the DataText pass later reuses it. SeriesCollectionEditor
 * opens SeriesCollectionForm, which asks CanDeleteSeries and IsCollectionValid whether its delete
 * and move buttons may act.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D;

namespace Xceed.Chart.Core
{
    #region SeriesCollection definition
	[Serializable]
    [System.ComponentModel.Editor( typeof( Xceed.Chart.Core.SeriesCollectionEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
	[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	public class SeriesCollection : RebindableArrayList
    {
		/// <summary>
		/// Groups the renderable series by their GetSeriesIndex value, with keys kept ascending by
		/// the SortedList. Each non-text Render2D call rebuilds it and RenderTexts2D reads it.
		/// Because it is not serialized, it is null until the first Render2D call.
		/// </summary>
		[NonSerialized]
		private System.Collections.SortedList m_arrLayers;

		/// <summary>
		/// The owning chart, resolved in UpdateBackpointers and read for the depth ruler inversion
		/// flag. It is not serialized, so it stays null after deserialization until
		/// UpdateBackpointers runs again.
		/// </summary>
		[NonSerialized]
		protected Chart m_Chart;

		[NonSerialized]
		internal SeriesTolerance m_SeriesTolerance;

		/// <summary>
		/// Type of the first visible series that restricted tolerance. It keeps its previous value
		/// when DetermineTolerance finds nothing restrictive and leaves the tolerance at All.
		/// </summary>
		[NonSerialized]
		internal SeriesType m_ToleratedSeriesType;

        [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public SeriesCollection()
            : base( typeof( SeriesBase ) )
        {
        }

        /// <summary>
        /// Creates a series of the requested type, appends it at index Count-1 and returns it, so
        /// callers can configure it right away. For example, Add(SeriesType.Pie) on a collection of
        /// two series returns a PieSeries stored at index 2.
        /// </summary>
        public SeriesBase Add( SeriesType type )
        {
            SeriesBase pNewSeries = null;
            switch( type )
            {
                case SeriesType.Bar:
                    pNewSeries = new BarSeries();
                    break;
                case SeriesType.Line:
                    pNewSeries = new LineSeries();
                    break;
                case SeriesType.Area:
                    pNewSeries = new AreaSeries();
                    break;
                case SeriesType.Pie:
                    pNewSeries = new PieSeries();
                    break;
                case SeriesType.Point:
                    pNewSeries = new PointSeries();
                    break;
                case SeriesType.Bubble:
                    pNewSeries = new BubbleSeries();
                    break;
                case SeriesType.Stock:
                    pNewSeries = new StockSeries();
                    break;
                case SeriesType.FloatBar:
                    pNewSeries = new FloatBarSeries();
                    break;
                case SeriesType.GridSurface:
                    pNewSeries = new GridSurfaceSeries();
                    break;
                case SeriesType.MeshSurface:
                    pNewSeries = new MeshSurfaceSeries();
                    break;
                case SeriesType.Radar:
                    pNewSeries = new RadarSeries();
                    break;
                case SeriesType.Polar:
                    pNewSeries = new PolarSeries();
                    break;
                case SeriesType.Shape:
                    pNewSeries = new ShapeSeries();
                    break;
				case SeriesType.HighLow:
					pNewSeries = new HighLowSeries();
					break;
			}

            base.Add( pNewSeries );
            return pNewSeries;
        }

        /// <summary>
        /// A bar, area or line series in Series multi mode can be deleted only if the nearest later
        /// series of the same class also uses Series mode, or if no such series follows. For
        /// example, with [Bar(Series), Line, Bar(other mode)], deleting index 0 reaches the bar at
        /// index 2, which is not in Series mode, so the method returns false and fills in the
        /// message.
        /// </summary>
        internal bool CanDeleteSeries( int nSeries, ref string sError )
        {
            // Cleared first so a successful check always leaves an empty message behind.
            sError = "";
            if( nSeries < 0 || nSeries >= this.Count )
                new System.Exception( "Index out of range" );

            SeriesBase Series = ( SeriesBase ) this[ nSeries ];
            if( Series is AreaSeries )
            {
                AreaSeries pCurSeries = Series as AreaSeries;
                if( pCurSeries.MultiAreaMode == MultiAreaMode.Series )
                {
                    // Only the first later series of the same class decides; the loop ends as soon
                    // as it finds one.
                    for( int i = nSeries + 1; i < this.Count; i++ )
                    {
                        if( this[ i ] is AreaSeries ) // found a following series of the same type
                        {
                            AreaSeries pNextSeries = this[ i ] as AreaSeries;
                            if( pNextSeries.MultiAreaMode == MultiAreaMode.Series )
                                return true;
                            else
                            {
                                sError = "Area series with MultiAreaMode.Series mode cannot be deleted since there are succeeding area series with different modes in the collection which rely on it.";
                                return false;
                            }
                        }
                    }
                }
            }

            if( Series is BarSeries )
            {
                BarSeries pCurSeries = Series as BarSeries;
                if( pCurSeries.MultiBarMode == MultiBarMode.Series )
                {
                    for( int i = nSeries + 1; i < this.Count; i++ )
                    {
                        if( this[ i ] is BarSeries ) // found a following series of the same type
                        {
                            BarSeries pNextSeries = this[ i ] as BarSeries;
                            if( pNextSeries.MultiBarMode == MultiBarMode.Series )
                                return true;
                            else
                            {
                                sError = "Bar series with MultiBarMode.Series mode cannot be deleted since there are succeeding bar series with different modes in the collection which rely on it.";
                                return false;
                            }
                        }
                    }
                }
            }

            if( Series is LineSeries )	// check if this is a line series
            {
                LineSeries pCurSeries = Series as LineSeries;
                if( pCurSeries.MultiLineMode == MultiLineMode.Series )
                {
                    for( int i = nSeries + 1; i < this.Count; i++ )
                    {
                        if( this[ i ] is LineSeries ) // found a following series of the same type
                        {
                            LineSeries pNextSeries = this[ i ] as LineSeries;
                            if( pNextSeries.MultiLineMode == MultiLineMode.Series )
                                return true;
                            else
                            {
                                sError = "Line series with MultiLineMode.Series mode cannot be deleted since there are succeeding line series with different modes in the collection which rely on it.";
                                return false;
                            }
                        }
                    }
                }
            }
            // Any other series class, any mode other than Series, or no later series of the same
            // class means the delete is allowed.
            return true;
        }

        /// <summary>
        /// Starts at All and walks the visible series in collection order. The first series that
        /// reports None or SelfAlike fixes both the tolerance and the type and stops the scan, so a
        /// later None cannot override an earlier SelfAlike. For example, visible [Bar(All),
        /// Pie(None)] gives None with the Pie type.
        /// </summary>
        internal void DetermineTolerance()
        {
            m_SeriesTolerance = SeriesTolerance.All;
            for( int i = GetFirstDisplayed() ; i != -1 ; i = GetNextDisplayed( i ) )
            {
                SeriesBase pSeries = this[ i ];
                switch( pSeries.GetSeriesTolerance() )
                {
                    case SeriesTolerance.None:
                        m_SeriesTolerance = SeriesTolerance.None;
                        m_ToleratedSeriesType = pSeries.GetSeriesType();
                        return;

                    case SeriesTolerance.SelfAlike:
                        m_SeriesTolerance = SeriesTolerance.SelfAlike;
                        m_ToleratedSeriesType = pSeries.GetSeriesType();
                        return;
                }
            }
        }

        /// <summary>
        /// Pairs with GetNextDisplayed to form an iterator over visible series, where -1 means none
        /// are left.
        /// </summary>
        internal int GetFirstDisplayed()
        {
            for( int i = 0; i < this.Count; i++ )
            {
                if( this[ i ].m_bVisible )
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Pairs with GetNextFromType to iterate over every index of one type, visible or hidden,
        /// and ends at -1.
        /// </summary>
        internal int GetFirstFromType( SeriesType type )
        {
            for( int i = 0; i < this.Count; i++ )
            {
                if( this[ i ].GetSeriesType() == type )
                {
                    return i;
                }
            }
            return -1;
        }

		/// <summary>
		/// Start index for Render's depth-ordered walk: Count-1 normally, 0 when the depth ruler is
		/// inverted, and -1 for an empty collection. For Count 3 and no inversion, the walk with
		/// GetNextSeries visits 2, 1, 0 and then stops at -1.
		/// </summary>
		protected int GetFirstSeries()
		{
            if( this.Count == 0 )
				return -1;
			/* 
			 * The Depth Ruler inversion is parsed only to define the rendering of
			 * the series.  No actual inversion is involved.
			 */ 
				
			if ( m_Chart.Axis( StandardAxis.Depth ).m_AxisRuler.m_bInverted )
				return 0;
			return this.Count - 1;
		}

        /// <summary>
        /// Compares references, so only the same instance matches; returns -1 when the series is
        /// not in the collection.
        /// </summary>
        internal int GetIndexFromSeries( Series Series )
        {
            for( int i = 0; i < this.Count; i++ )
            {
				if ( this[ i ] == Series )
				{
					return i;
				}
            }
            
			return -1;
        }

        internal int GetLastFromType( SeriesType type )
        {
            for( int i = this.Count - 1; i >= 0; i-- )
            {
                if( this[ i ].GetSeriesType() == type )
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Largest GetLevelsCount over all series, hidden ones included; 0 for an empty collection.
        /// </summary>
        internal int GetMaxLevelsCount()
        {
            int i;
			int nMax = 0;
            for( i = 0; i < this.Count; i++ )
            {
                if( nMax < this[ i ].GetLevelsCount() )
                {
                    nMax = this[ i ].GetLevelsCount();
                }
            }
            return nMax;
        }

        internal int GetNextDisplayed( int nCurIndex )
        {
            for( int i = nCurIndex + 1; i < this.Count; i++ )
            {
                if( this[ i ].m_bVisible )
                {
                    return i;
                }
            }
            return -1;
        }

        internal int GetNextFromType( SeriesType type, int nIndex )
        {
            for( int i = nIndex + 1; i < this.Count; i++ )
            {
                if( this[ i ].GetSeriesType() == type )
                {
                    return i;
                }
            }
            return -1;
        }

		/// <summary>
		/// Counterpart of GetFirstSeries. It steps +1 when the depth ruler is inverted and -1
		/// otherwise, and returns -1 once it passes either end. Both methods read the same flag, so
		/// the walk stays in one direction.
		/// </summary>
		protected int GetNextSeries( int pos )
		{
			/* 
			 * The Depth Ruler inversion is parsed only to define the rendering of
			 * the series.  No actual inversion is involved.
			 */ 			
			if ( m_Chart.Axis( StandardAxis.Depth ).m_AxisRuler.m_bInverted )
			{
				if ( pos + 1 >= this.Count )
					return -1;
				return pos + 1;
			}
			if ( pos - 1 < 0 )
				return -1;
			return pos - 1;
		}

        internal int GetPrevFromType( SeriesType type, int nIndex )
        {
            for( int i = nIndex - 1; i >= 0; i-- )
            {
                if( this[ i ].GetSeriesType() == type )
                {
                    return i;
                }
            }
            return -1;
        }

		/// <summary>
		/// Sums GetSeriesSpan, so the result can differ from Count. For example, two series with
		/// spans 1 and 2 give 3.
		/// </summary>
		internal int GetSeriesCount()
		{
			int nCnt = 0;
            for ( int i = 0; i < this.Count; i++ )
            {
                SeriesBase pSeries = this[ i ];
                nCnt += pSeries.GetSeriesSpan();
            }
            return nCnt;
		}

        /// <summary>
        /// Returns the first series of the tolerated type whether it is visible or not. It relies
        /// on DetermineTolerance having set m_ToleratedSeriesType from a series that is in the
        /// collection.
        /// </summary>
        internal SeriesBase GetToleratedSeries()
        {
            int nPos = GetFirstFromType( m_ToleratedSeriesType );
            SeriesBase pSeries = this[ nPos ];

            return pSeries;
		}

        /// <summary>
        /// For each of the bar, area and line classes, only the first series of that class must be
        /// in Series mode; later ones may use any mode. For example, [Line(Series), Bar(other
        /// mode)] is invalid because the first bar is not in Series mode. An empty collection is
        /// valid.
        /// </summary>
        internal bool IsCollectionValid()
        {
            bool bHasBarSeries = false;
            bool bHasAreaSeries = false;
            bool bHasLineSeries = false;

            foreach( SeriesBase pCurSeries in this )
            {
                if( pCurSeries is BarSeries )
                {
					if ( bHasBarSeries == false )
					{
						if ( ( ( BarSeries )pCurSeries ).MultiBarMode != MultiBarMode.Series )
							return false;
						bHasBarSeries = true;
					}
                }
                else if( pCurSeries is AreaSeries )
                {
					if ( bHasAreaSeries == false )
					{
						if ( ( ( AreaSeries )pCurSeries ).MultiAreaMode != MultiAreaMode.Series )
							return false;
						bHasAreaSeries = true;
					}
                }
                else if( pCurSeries is LineSeries )
                {
					if ( bHasLineSeries == false )
					{
						if ( ( ( LineSeries )pCurSeries ).MultiLineMode != MultiLineMode.Series )
							return false;
						bHasLineSeries = true;
					}
				}       
            }
            return true;
        }

        internal void PrepareForRender()
        {
			// Every series is prepared, including hidden ones and ones that CanRender will later
			// skip.
			foreach ( SeriesBase pCurSeries in this )
            {
				pCurSeries.PrepareForRender();
            }
        }

        /// <summary>
        /// Walks the series in depth order and skips those whose CanRender returns false. In the
        /// text pass, labels are drawn without clipping planes. In other passes, each series'
        /// drawing is wrapped in enabling and disabling its own clipping planes, so one series'
        /// planes never clip the next.
        /// </summary>
        internal void Render( SceneGL scene, RenderPass rp )
		{
			for ( int pos = GetFirstSeries(); pos != -1; pos = GetNextSeries( pos ) )
			{
                SeriesBase pSeries = this[ pos ];
                if (pSeries.CanRender() == false)
                    continue;


                if ( rp == RenderPass.DataText )
                {
					// Render text first, clipping planes will never be 
					// enabled.
					pSeries.RenderTexts( scene );
                }
                else
                {
                    pSeries.EnableClippingPlanes( scene );
                    pSeries.Render( scene, rp );
                    pSeries.DisableClippingPlanes( scene );
                }
			}
		}

        // Render2D in 2D mode will only differentiate between shadow and the other render, since 3D view will
        // catch zorder by itself.
		internal void Render2D(SceneGDI scene, RenderPass rp)
		{			
			// The text pass returns here without rebuilding the layers, so it uses m_arrLayers
			// from the latest non-text Render2D call.
			if (rp == RenderPass.DataText)
			{
                RenderTexts2D(scene);
				return;
			}
			// Build rendering structures
			m_arrLayers = new SortedList();
            // Series that share a GetSeriesIndex value form one layer and are drawn together;
            // layers are keyed so GetByIndex(0) holds the smallest series index.
            foreach (SeriesBase pSeries in this)
            {
				if (pSeries.CanRender() == false)
                    continue;

				int nSeriesIndex = pSeries.GetSeriesIndex();
				ArrayList series = ( ArrayList ) m_arrLayers[ nSeriesIndex ];
				if ( series == null )
				{
					series = new ArrayList();
					m_arrLayers.Add(nSeriesIndex, series);
				}
				series.Add( pSeries );
			}
			int nSeriesCount = m_arrLayers.Count;
			// By default the walk goes from the highest layer down to the lowest; an inverted
			// depth ruler walks upward instead. With 3 layers that is 2, 1, 0 normally and 0, 1, 2
			// when inverted. With no layers, start and stop are equal, so the loop does not run.
			int prim = nSeriesCount - 1, sec = -1, p_iter = -1;
			if ( m_Chart.Axis( StandardAxis.Depth ).m_AxisRuler.m_bInverted )
			{
				prim = 0;
				sec = nSeriesCount;				
				p_iter = 1;
			}
			for(int i = prim; i != sec; i += p_iter )
			{
				ArrayList series = ( ArrayList ) m_arrLayers.GetByIndex( i );
				{
					// Within a layer, all shadows come first, then all bodies, then all markers,
					// so no shadow covers a body of the same layer and markers sit on top of both.
					if ( scene.RenderMode != DeviceRenderMode.NoShadow )
					{
						foreach ( SeriesBase pSeries in series )
						{
							pSeries.EnableClipRegion2D(scene);               
							pSeries.RenderShadows2D(scene);
							pSeries.DisableClipRegion2D(scene);
						}
					}

					foreach ( SeriesBase pSeries in series )
					{              
						pSeries.EnableClipRegion2D(scene);
						pSeries.Render2D(scene, rp);
						pSeries.DisableClipRegion2D(scene);
					}

					foreach ( SeriesBase pSeries in series )
					{
						pSeries.EnableClipRegion2D(scene);
						pSeries.RenderMarkers2D(scene, rp);
						pSeries.DisableClipRegion2D(scene);
					}
				}
			}
		}

		/// <summary>
		/// Draws only the first series of the tolerated type. It has no visibility check and no
		/// clipping planes, unlike Render.
		/// </summary>
		internal void RenderExclusiveSeries( SceneGL scene, RenderPass rp )
        {
            SeriesBase pSeries = GetToleratedSeries();
			if ( rp == RenderPass.DataText )
				pSeries.RenderTexts( scene );
			else
				pSeries.Render( scene, rp );
		}

		/// <summary>
		/// Same single series as RenderExclusiveSeries, drawn in the order shadow (unless the scene
		/// mode is NoShadow), then body, then markers, with no clip region.
		/// </summary>
		internal void RenderExclusiveSeries2D(SceneGDI scene, RenderPass rp)
		{
			SeriesBase pSeries = GetToleratedSeries();
			if (rp == RenderPass.DataText)
			{
				pSeries.RenderTexts2D(scene);
			}
			else
			{
				if ( scene.RenderMode != DeviceRenderMode.NoShadow )
					pSeries.RenderShadows2D(scene);
				pSeries.Render2D(scene, rp);
				pSeries.RenderMarkers2D(scene, rp);
			}
		}

		/// <summary>
		/// Uses the same layer order as Render2D and relies on m_arrLayers from an earlier non-text
		/// Render2D call.
		/// </summary>
		private void RenderTexts2D(SceneGDI scene)
		{
			int prim = m_arrLayers.Count - 1, sec = -1, p_iter = -1;
			if ( m_Chart.Axis( StandardAxis.Depth ).m_AxisRuler.m_bInverted )
			{
				prim = 0;
				sec = m_arrLayers.Count;
				p_iter = 1;
			}
			for(int i = prim; i != sec; i += p_iter )
			{
				ArrayList series = ( ArrayList ) m_arrLayers.GetByIndex( i );
				{
					foreach ( SeriesBase pSeries in series )
					{
						pSeries.RenderTexts2D(scene);
					}
				}
			}
		}

        /// <summary>
        /// Draws every visible series of the tolerated type in plain collection order, not depth
        /// order, with no clipping planes. Series of other types are not drawn.
        /// </summary>
        internal void RenderToleratedSeries( SceneGL scene, RenderPass rp )
        {
			for ( int pos = GetFirstFromType( m_ToleratedSeriesType ); pos != -1;
				pos = GetNextFromType( m_ToleratedSeriesType, pos ) )
			{
                SeriesBase pSeries = this[ pos ];
                if ( pSeries.m_bVisible == false )
                    continue;

                if ( rp == RenderPass.DataText )
                {
					// Render text first, clipping planes will never be
					// enabled.
					pSeries.RenderTexts( scene );
                }
                else
                {
                    pSeries.Render( scene, rp );
				}
			}
		}

        /// <summary>
        /// Unlike Render2D, shadow, body and markers are finished one series at a time, so a later
        /// series' shadow can fall over an earlier series' body; no clip region is set.
        /// </summary>
        internal void RenderToleratedSeries2D( SceneGDI scene, RenderPass rp )
        {
			for ( int pos = GetFirstFromType( m_ToleratedSeriesType ); pos != -1;
				pos = GetNextFromType( m_ToleratedSeriesType, pos ) )
			{
                SeriesBase pSeries = this[ pos ];
                if ( pSeries.m_bVisible == false )
                    continue;

                if( rp == RenderPass.DataText )
                {
                    // Render text first, clipping planes will never be
                    // enabled.
                    pSeries.RenderTexts2D( scene );
                }
                else
                {
                    if( scene.RenderMode != DeviceRenderMode.NoShadow )
                    {
                        pSeries.RenderShadows2D( scene );
                    }
                    pSeries.Render2D( scene, rp );
                    pSeries.RenderMarkers2D( scene, rp );
                }
			}
		}

        /// <summary>
        /// m_Chart is resolved from m_Parent after the base call; every method that depends on
        /// depth order reads it.
        /// </summary>
        [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public override void UpdateBackpointers( IRebindableParent parent )
		{
 			base.UpdateBackpointers(parent);

			m_Chart = ( Chart ) m_Parent.ConvertTo( typeof( Chart ) );
		}

        /// <summary>
        /// Reads cast each element to SeriesBase, so callers get typed series without casting.
        /// </summary>
        new public SeriesBase this[ int index ]
        {
            get
            {
                return ( SeriesBase ) base[ index ];
            }
            set
            {
                base[ index ] = value;
            }
        }
    }

	[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
	internal class SeriesCollectionEditor : UITypeEditor
	{
		/// <summary>
		/// Opens the editor form on the given collection. Cancel returns the original object;
		/// otherwise the form's m_CollectionOut is returned as the new value.
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object inObj )
		{
            SeriesCollectionForm frmSeriesCollection = new SeriesCollectionForm( true );
            frmSeriesCollection.m_CollectionIn = ( SeriesCollection )inObj;

			if ( frmSeriesCollection.ShowDialog() == DialogResult.Cancel )
				return inObj;
			else
                return frmSeriesCollection.m_CollectionOut;
		}

		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}
	}

	[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
    internal class SeriesCollectionForm : CollectionForm
    {
        internal System.Windows.Forms.ToolBarButton MoveSeriesDownButton;
        internal System.Windows.Forms.ToolBarButton MoveSeriesUpButton;

        /// <summary>
        /// The move buttons are created here but are placed on the toolbar only in
        /// AddCustomButtonsToToolbar; their image indexes point into the toolbar's image list.
        /// </summary>
        public SeriesCollectionForm( bool bTopLevel )
            : base( "Series Collection Editor", bTopLevel )
        {
            m_sAddButtonTooltip = "Add Series";
            m_sDeleteButtonTooltip = "Delete Series";

            MoveSeriesUpButton = new ToolBarButton();
            MoveSeriesDownButton = new ToolBarButton();

            MoveSeriesUpButton.ImageIndex = 4;
            MoveSeriesUpButton.ToolTipText = "Move Series Up";

            MoveSeriesDownButton.ImageIndex = 5;
            MoveSeriesDownButton.ToolTipText = "Move Series Down";
        }

        protected override void AddCustomButtonsToToolbar()
        {
            ToolBar.Buttons.AddRange( new ToolBarButton[] { MoveSeriesUpButton } );
            ToolBar.Buttons.AddRange( new ToolBarButton[] { MoveSeriesDownButton } );
        }

        /// <summary>
        /// Only the yes/no answer matters here; the explanation message is discarded.
        /// </summary>
        protected override bool CanDeleteAtIndex( int nIndex )
        {
            string sDummy = "";
            return ( ( SeriesCollection )m_Collection ).CanDeleteSeries( nIndex, ref sDummy) ;
        }

        /// <summary>
        /// Tests a move by swapping the two series, checking IsCollectionValid and swapping them
        /// back, so the collection ends up unchanged whatever the result. A target outside the
        /// collection returns false. For example, with [Bar(Series), Bar(other mode)], moving index
        /// 1 up would put the non-Series bar first, so the method returns false.
        /// </summary>
        internal bool CanTransposition( int nSrc, int nTarget )
        {
            if( nTarget < 0 )
                return false;

            if( nTarget >= m_Collection.Count )
                return false;

            SeriesBase SeriesSrc = ( SeriesBase ) m_Collection[ nSrc ];
            SeriesBase SeriesTarget = ( SeriesBase ) m_Collection[ nTarget ];

            m_Collection[ nSrc ] = SeriesTarget;
            m_Collection[ nTarget ] = SeriesSrc;

            bool bTransposable = false;
            if( ( ( SeriesCollection )m_Collection ).IsCollectionValid() )
            {
                bTransposable = true;
            }

            m_Collection[ nSrc ] = SeriesSrc;
            m_Collection[ nTarget ] = SeriesTarget;
            return bTransposable;
        }

        override protected object CreateCollection()
        {
            return new SeriesCollection();
        }
        /// <summary>
        /// Matches the two buttons added in AddCustomButtonsToToolbar.
        /// </summary>
        override protected int GetCustomButtonCount()
        {
            return 2;
        }
        /// <summary>
        /// The image is picked by adding the series type's enum value to a fixed offset.
        /// </summary>
        override protected int GetImageIndex( object obj, int index )
        {
            return 28 + ( int )( ( SeriesBase )obj ).GetSeriesType();
        }
        override protected string GetObjectName( object obj, int index )
        {
            return ( ( SeriesBase )obj ).GetSeriesTypeStr();
        }

        /// <summary>
        /// The dialog's chosen index is cast to SeriesType. Since Add appends, the new series is
        /// selected at the last index.
        /// </summary>
        override protected object OnAddButtonClicked()
        {
            AddSeriesForm pNewSeries = new AddSeriesForm();
            if( pNewSeries.ShowDialog() != DialogResult.Cancel && pNewSeries.m_nNewSeriesIndex != -1 )
            {
                ( ( SeriesCollection )m_Collection ).Add( ( SeriesType )pNewSeries.m_nNewSeriesIndex );

                RebuildView();
                SelectObject( m_Collection.Count - 1 );
            }
            return null;
        }

        /// <summary>
        /// Swaps the selected series with its neighbor above or below. OnSelChanged enables each
        /// button only when CanTransposition accepts that swap, and CanTransposition rejects
        /// targets outside the collection.
        /// </summary>
        override protected void OnCustomButtonClicked( object sender, ToolBarButtonClickEventArgs e )
        {
            int nSelObj = m_nSelObj;
            if( e.Button == MoveSeriesUpButton )
            {
                SeriesBase ChartTrans = ( SeriesBase ) m_Collection[ m_nSelObj ];
                SeriesBase ChartTarget = ( SeriesBase ) m_Collection[ m_nSelObj - 1 ];

                m_Collection[ m_nSelObj ] = ChartTarget;
                m_Collection[ m_nSelObj - 1 ] = ChartTrans;

                nSelObj = m_nSelObj - 1;
            }
            else if( e.Button == MoveSeriesDownButton )
            {
                SeriesBase ChartTrans = ( SeriesBase ) m_Collection[ m_nSelObj ];
                SeriesBase ChartTarget = ( SeriesBase ) m_Collection[ m_nSelObj + 1 ];

                m_Collection[ m_nSelObj ] = ChartTarget;
                m_Collection[ m_nSelObj + 1 ] = ChartTrans;

                nSelObj = m_nSelObj + 1;
            }

            // The flag stays raised only while the view is rebuilt and the moved series is
            // reselected, and is lowered right after.
            m_bDisableObjectUpdate = true;

            RebuildView();
            SelectObject( nSelObj );

            m_bDisableObjectUpdate = false;
        }

        /// <summary>
        /// With no selection, both move buttons are disabled. Otherwise each button is enabled only
        /// if swapping with that neighbor keeps the collection valid. The first item's up target is
        /// -1, so its up button is disabled.
        /// </summary>
        override protected void OnSelChanged()
        {
            if( ObjView.SelectedIndices.Count == 0 )
            {
                MoveSeriesUpButton.Enabled = false;
                MoveSeriesDownButton.Enabled = false;
                return;
            }
            int nSelObj = ObjView.SelectedIndices[ 0 ];

            MoveSeriesUpButton.Enabled = CanTransposition( nSelObj, nSelObj - 1 );
            MoveSeriesDownButton.Enabled = CanTransposition( nSelObj, nSelObj + 1 );
        }
    }
    #endregion
}
