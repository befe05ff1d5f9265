using Xceed.Chart.GraphicsCore;
using System.ComponentModel;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D.Shapes;
using System.ComponentModel.Design;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.Graphics2D;
using System;
using System.Drawing;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The base class for legend objects grouping the legend definition
	/// with the legend items data.
	/// </summary>
	[Serializable]
	[System.ComponentModel.Editor( typeof(Xceed.Chart.Utilities.ObjectEditor), typeof(System.Drawing.Design.UITypeEditor) )]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
		public class LegendData : Xceed.Chart.Core.LegendComponent
	{

    #region Fields

    /// <summary>
    /// Specifies the number of columns used for the arrangement of the legend items
    /// when the ExpandMode property is set to LegendExpandMode::ColsFixed.
    /// </summary>
		protected int m_nColCount = 10;

    /// <summary>
    /// Specifies the size of the opengl style mark for the legend items.
    /// </summary>
		protected int m_nMarkSize = 7;

    /// <summary>
    /// Specifies the number of rows used for the arrangement of the legend items
    /// when the ExpandMode property is set to LegendExpandMode::RowsFixed.
    /// </summary>
		protected int m_nRowCount = 10;

    /// <summary>
    /// Specifies the size of the offset of the legend items text from the corresponding item mark.
    /// </summary>
		protected int m_nTextOffset = 4;

    /// <summary>
    /// Specifies the text properties of the texts used in the legend to describe series items.
    /// </summary>
		protected ChartText m_TextProps = new ChartText();

    /// <summary>
    /// Specifies the grid line properties for the horizontal grid lines in the legend.
    /// </summary>
		protected Xceed.Chart.Standard.LineProperties m_HorizontalLinesProps;

    /// <summary>
    /// Internal storage for the legend items.
    /// </summary>
    internal LegendDataItemCollection m_Items;

    /// <summary>
    /// Specifies the back pointer from the legend data object to the legend object.
    /// </summary>
    [NonSerialized()]
    protected Legend m_Legend;

    /// <summary>
    /// Specifies the expand strategy used for the arrangement of the legend items.
    /// When set to LegendExpandMode.Automatic the legend adjust its expand strategy with
    /// respect to the space available in the chart for displaying the legend.
    /// </summary>
    protected LegendExpandMode m_nExpandMode;

    /// <summary>
    /// Specifies the height of the empty space inserted in the legend grid cells.
    /// </summary>
    protected int m_nInflateCellHeight;

    /// <summary>
    /// Specifies the width of the empty space inserted in the legend grid cells.
    /// </summary>
		protected int m_nInflateCellWidth;

    /// <summary>
    /// Specifies the height of the empty space inserted in the legend grid cells,
    /// scaled with respect to the device scale transform.
    /// </summary>
    [NonSerialized()]
		public int m_nScaledInflateCellHeight;

    /// <summary>
    /// Specifies the width of the empty space inserted in the legend grid cells,
    /// scaled with respect to the device scale transform.
    /// </summary>
    [NonSerialized()]
		public int m_nScaledInflateCellWidth;

    /// <summary>
    /// Specifies the size of the OpenGL style marks, scaled with respect to the device scale transform.
    /// </summary>
    [NonSerialized()]
		public int m_nScaledMarkSize;

    /// <summary>
    /// Specifies the size of the text offset, scaled with respect to the device scale transform.
    /// </summary>
    [NonSerialized()]
		public int m_nScaledTextOffset;

    /// <summary>
    /// Specifies the grid line properties for the horizontal grid lines
    /// specific for the outline area of the legend.
    /// </summary>
		protected Xceed.Chart.Standard.LineProperties m_OutlineHorizontalLinesProps;

    /// <summary>
    /// Specifies the grid line properties for the vertical grid lines
    /// specific for the outline area of the legend.
    /// </summary>
		protected Xceed.Chart.Standard.LineProperties m_OutlineVerticalLinesProps;

    /// <summary>
    /// Specifies the grid line properties for the vertical grid lines in the legend.
    /// </summary>
		protected Xceed.Chart.Standard.LineProperties m_VerticalLinesProps;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the LegendData class.
    /// </summary>
		public LegendData()
		{
			m_TextProps.HorzAlign = HorzAlign.Left;
			m_TextProps.Backplane.Visible = false;
			m_nInflateCellWidth = 4;
			m_nInflateCellHeight = 4;

      m_Items = new LegendDataItemCollection();
      m_HorizontalLinesProps = new Xceed.Chart.Standard.LineProperties();
      m_VerticalLinesProps = new Xceed.Chart.Standard.LineProperties();
      m_OutlineHorizontalLinesProps = new Xceed.Chart.Standard.LineProperties();
      m_OutlineVerticalLinesProps = new Xceed.Chart.Standard.LineProperties();
    }

    #endregion Constructors

    #region Instance Methods

    /// <summary>
    /// Clears the object parent pointers.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void ClearBackpointers(  )
		{
			m_Parent = null;
			m_Legend = null;
      new Xceed.Chart.Utilities.ReflectorReplicator().ClearBackpointers( this );
		}

    /// <summary>
    /// Called to draw the horizontal lines of the legend grid.
    /// </summary>
    /// <param name="device">
    /// The OpenGL device used to draw the legend grid.
    /// </param>
		protected void DrawHorizontalLines( GLDevice device )
		{
      if( m_HorizontalLinesProps.CanRender() )
      {
        GLLine glLine = device.Line;

        float fLineHeight = m_rcItem.Top;

        device.ActivateLineProperties( m_HorizontalLinesProps );

				// Starts one pixel inside the left edge so the line does not overdraw the left
				// outer border.
				glLine.v1.x = m_rcItem.Left + 1;
        glLine.v2.x = m_rcItem.Right;

				glLine.v1.z = 0.0f;
        glLine.v2.z = 0.0f;

        // Horizontal grid lines fall only between rows, so there are one fewer than the row count.
        // Each line sits below the tallest cell of its row, accumulated from the top of the grid.
        // With zero or one row, no line is drawn.
        for( int i = 0; i < GetDynamicRowCount() - 1; i++ )
        {
          float fMaxHeight = 0.0f;
          for( int j = 0; j < GetDynamicColCount(); j++ )
          {
            LegendDataItem item = GetRowCol( i, j );
            // GetRowCol returns null for cells past the last item, so a partly filled last row or
            // column is skipped rather than dereferenced.
            if( item != null )
            {
              Rectangle rc = item.ItemRectangle;
              if( rc.Height > fMaxHeight )
              {
                fMaxHeight = item.ItemRectangle.Height;
              }
            }
          }

          fLineHeight += fMaxHeight;
          glLine.v1.y = fLineHeight;
          glLine.v2.y = fLineHeight;

          glLine.RenderBorderSinglePass();
        }
      }
		}

    /// <summary>
    /// Called to draw the horizontal lines of the legend grid.
    /// </summary>
    /// <param name="device">
    /// The GDI+ device used to draw the legend grid.
    /// </param>
		protected void DrawHorizontalLines2D( GraphicsDeviceGDI device )
		{
			if ( m_HorizontalLinesProps.CanRender() )
			{
				device.ActivateLineProperties( m_HorizontalLinesProps, 0 );

				Line	l = device.Line;

				float	fLineHeight = m_rcItem.Top;

				l.v1.X = m_rcItem.Left + 1;
				l.v2.X = m_rcItem.Right;

				// Same row walk as the OpenGL path. Each line is placed at the accumulated height
				// of the tallest item in every row above it.
				for ( int i = 0; i < GetDynamicRowCount() -1; i++ )
				{
					float	fMaxHeight = 0.0f;
					for ( int j = 0; j < GetDynamicColCount(); j++ )
					{
						LegendDataItem	item = GetRowCol( i, j );
						if ( item != null )
						{
							Rectangle	rc = item.ItemRectangle;
							if ( rc.Height > fMaxHeight )
							{
								fMaxHeight = item.ItemRectangle.Height;
							}
						}
					}

					fLineHeight += fMaxHeight;
					l.v1.Y = fLineHeight;
					l.v2.Y = fLineHeight;

					l.Render();
				}
			}
		}

    /// <summary>
    /// Called to draw the horizontal border lines normally used to enclose the legend grid contents.
    /// </summary>
    /// <param name="device">
    /// The OpenGL device used to draw the legend grid.
    /// </param>
		protected void DrawHorizontalOuterLines( GLDevice device )
		{
      if( m_OutlineHorizontalLinesProps.CanRender() )
      {
        GLLine glLine = device.Line;

				// Outer horizontal lines span the whole legend rectangle, not just the item grid,
				// so they reach any space the legend adds around the items.
				glLine.v1.x = m_Legend.LegendRectangle.Left + 1;
				glLine.v2.x = m_Legend.LegendRectangle.Right;

				glLine.v1.z = 0.0f;
        glLine.v2.z = 0.0f;

        device.ActivateLineProperties( m_OutlineHorizontalLinesProps );

        // TOP LINE
        glLine.v1.y = m_rcItem.Top;
        glLine.v2.y = m_rcItem.Top;

        glLine.RenderBorderSinglePass();

        // BOTTOM LINE
        glLine.v1.y = m_rcItem.Bottom;
        glLine.v2.y = m_rcItem.Bottom;

        glLine.RenderBorderSinglePass();
      }
		}

    /// <summary>
    /// Called to draw the horizontal border lines normally used to enclose the legend grid contents.
    /// </summary>
    /// <param name="device">
    /// The GDI+ device used to draw the legend grid.
    /// </param>
    protected void DrawHorizontalOuterLines2D( GraphicsDeviceGDI device )
		{
			if ( m_OutlineHorizontalLinesProps.CanRender() )
			{
				Line	l = device.Line;

				l.v1.X = (float)m_Legend.LegendRectangle.Left + 1;
				l.v2.X = (float)m_Legend.LegendRectangle.Right;

				device.ActivateLineProperties( m_OutlineHorizontalLinesProps, 0 );

				// TOP LINE
				l.v1.Y = (float)m_rcItem.Top;
				l.v2.Y = (float)m_rcItem.Top;

				l.Render();

				// BOTTOM LINE
				l.v1.Y = (float)m_rcItem.Bottom;
				l.v2.Y = (float)m_rcItem.Bottom;

				l.Render();
			}
		}

    /// <summary>
    /// Called to draw the vertical lines of the legend grid.
    /// </summary>
    /// <param name="device">
    /// The OpenGL device used to draw the legend grid.
    /// </param>
		protected void DrawVerticalLines( GLDevice device )
		{
      if( m_VerticalLinesProps.CanRender() )
      {
        GLLine glLine = device.Line;

        device.ActivateLineProperties( m_VerticalLinesProps );

        float fLineWidth = m_rcItem.Left;

        glLine.v1.y = m_rcItem.Top;
        glLine.v2.y = m_rcItem.Bottom;

        glLine.v1.z = 0.0f;
        glLine.v2.z = 0.0f;

        // Vertical grid lines fall only between columns, so there are one fewer than the column
        // count. Each sits right of the widest cell of its column. MeasureItem gives every cell in
        // a column the same width, so the maximum is that column's width.
        for( int i = 0; i < GetDynamicColCount() - 1; i++ )
        {
          float fMaxWidth = 0.0f;
          for( int j = 0; j < GetDynamicRowCount(); j++ )
          {
            // Row and column are swapped here compared with the horizontal pass, because the outer
            // loop runs over columns.
            LegendDataItem item = GetRowCol( j, i );
            if( item != null )
            {
              Rectangle rc = item.ItemRectangle;
              if( rc.Width > fMaxWidth )
              {
                fMaxWidth = item.ItemRectangle.Width;
              }
            }
          }

          fLineWidth += fMaxWidth;
          glLine.v1.x = fLineWidth;
          glLine.v2.x = fLineWidth;

          glLine.RenderBorderSinglePass();
        }
      }
		}

    /// <summary>
    /// Called to draw the vertical lines of the legend grid.
    /// </summary>
    /// <param name="device">
    /// The GDI+ device used to draw the legend grid.
    /// </param>
		protected void DrawVerticalLines2D( GraphicsDeviceGDI device )
		{
			if ( m_VerticalLinesProps.CanRender() )
			{
				Line	l = device.Line;

				device.ActivateLineProperties( m_VerticalLinesProps, 0 );

				float	fLineWidth = m_rcItem.Left;

				l.v1.Y = m_rcItem.Top;
				l.v2.Y = m_rcItem.Bottom;

				for ( int i = 0; i < GetDynamicColCount() -1; i++ )
				{
					float	fMaxWidth = 0.0f;
					for ( int j = 0; j < GetDynamicRowCount(); j++ )
					{
						LegendDataItem	item = GetRowCol( j, i );
						if ( item != null )
						{
							Rectangle	rc = item.ItemRectangle;
							if ( rc.Width > fMaxWidth )
							{
								fMaxWidth = item.ItemRectangle.Width;
							}
						}
					}

					fLineWidth += fMaxWidth;
					l.v1.X = fLineWidth;
					l.v2.X = fLineWidth;

					l.Render();
				}
			}
		}

    /// <summary>
    /// Called to draw the vertical border lines normally used to enclose the legend grid contents.
    /// </summary>
    /// <param name="device">
    /// The OpenGL device used to draw the legend grid.
    /// </param>
		protected void DrawVerticalOuterLines( GLDevice device )
		{
      if( m_OutlineVerticalLinesProps.CanRender() )
      {
        GLLine glLine = device.Line;

				glLine.v1.y = m_rcItem.Top;
        // The bottom is extended by one pixel in the OpenGL path only, so the vertical border
        // reaches the bottom outer line.
        glLine.v2.y = m_rcItem.Bottom + 1;

        glLine.v1.z = 0.0f;
        glLine.v2.z = 0.0f;

        device.ActivateLineProperties( m_OutlineVerticalLinesProps );

        // LEFT LINE
        glLine.v1.x = m_Legend.LegendRectangle.Left;
				glLine.v2.x = m_Legend.LegendRectangle.Left;

				glLine.RenderBorderSinglePass();

        // RIGHT LINE
        glLine.v1.x = m_Legend.LegendRectangle.Right;
				glLine.v2.x = m_Legend.LegendRectangle.Right;

				glLine.RenderBorderSinglePass();
			}
		}

    /// <summary>
    /// Called to draw the vertical border lines normally used to enclose the legend grid contents.
    /// </summary>
    /// <param name="device">
    /// The GDI+ device used to draw the legend grid.
    /// </param>
		protected void DrawVerticalOuterLines2D( GraphicsDeviceGDI device )
		{
			if ( m_OutlineVerticalLinesProps.CanRender() )
			{
				Line	l = device.Line;

				l.v1.Y = (float)m_rcItem.Top;
				l.v2.Y = (float)m_rcItem.Bottom;

				device.ActivateLineProperties( m_OutlineVerticalLinesProps, 0 );

				// LEFT LINE
				l.v1.X = (float)m_Legend.LegendRectangle.Left;
				l.v2.X = (float)m_Legend.LegendRectangle.Left;

				l.Render();

				// RIGHT LINE
				l.v1.X = (float)m_Legend.LegendRectangle.Right;
				l.v2.X = (float)m_Legend.LegendRectangle.Right;

				l.Render();
			}
		}

    /// <summary>
    /// Retrieves the dynamic column count of the legend, depending on
    /// the expand mode and the legend items count.
    /// </summary>
    /// <returns>
    /// The dynamic column count.
    /// </returns>
    [EditorBrowsable( EditorBrowsableState.Never )]
		internal int GetDynamicColCount()
		{
			switch( m_nExpandMode )
			{
				case LegendExpandMode.RowsOnly:
					return 1;

				case LegendExpandMode.ColsOnly:
					return m_Items.Count;

				case LegendExpandMode.RowsFixed:
					// RowsFixed fills columns top to bottom, so the column count is the ceiling of
					// items over rows. For example, 23 items with 10 rows give 3 columns. RowCount
					// is kept at 1 or more by its setter, so the division cannot fail.
					if( m_Items.Count % m_nRowCount == 0 )
					{
						return m_Items.Count / m_nRowCount;
					} 
					return m_Items.Count / m_nRowCount + 1;

				case LegendExpandMode.ColsFixed:
					// ColsFixed never reports more columns than there are items. For example, 3
					// items with ColCount 10 give 3 columns.
					if( m_Items.Count <= m_nColCount )
					{
						return m_Items.Count;
					} 
					return m_nColCount;
			}

			// Reached only for an expand mode not handled above. A result of 0 makes every grid
			// loop skip.
			return 0;
		}

    /// <summary>
    /// Retrieves the dynamic row count of the legend, depending on
    /// the expand mode and the legend items count.
    /// </summary>
    /// <returns>
    /// The dynamic row count.
    /// </returns>
    [EditorBrowsable( EditorBrowsableState.Never )]
		internal int GetDynamicRowCount()
		{
			switch( m_nExpandMode )
			{
				case LegendExpandMode.RowsOnly:
					return m_Items.Count;

				case LegendExpandMode.ColsOnly:
					return 1;

				case LegendExpandMode.RowsFixed:
					// Rows are capped at RowCount, and fewer items give fewer rows. For example,
					// 23 items with 10 rows give 10 rows.
					if( m_Items.Count > m_nRowCount )
					{
						return m_nRowCount;
					} 
          return m_Items.Count;

				case LegendExpandMode.ColsFixed:
					// ColsFixed fills rows left to right, so the row count is the ceiling of items
					// over columns. For example, 23 items with 10 columns give 3 rows.
					if( m_Items.Count % m_nColCount != 0 )
					{
						return m_Items.Count / m_nColCount + 1;
					} 
					return m_Items.Count / m_nColCount;
		  }

			return 0;
		}

    /// <summary>
    /// Retrieves a legend item at the specified row and column inside the legend item matrix.
    /// If the row and column is empty in the matrix, returns null.
    /// </summary>
    /// <param name="row">
    /// The row.
    /// </param>
    /// <param name="col">
    /// The column.
    /// </param>
    /// <returns>
    /// The legend item at the specified row and column.
    /// </returns>
		public LegendDataItem GetRowCol( int row, int col )
		{
			int	nIndex = 0;
			switch( m_nExpandMode )
			{
				case LegendExpandMode.RowsOnly:
					nIndex = row;
					break;

				case LegendExpandMode.ColsOnly:
					nIndex = col;
					break;

				case LegendExpandMode.RowsFixed:
					// Column-major order, matching RowsFixed. For example, row 2 and column 1 with
					// RowCount 10 give index 12.
					nIndex = col * m_nRowCount + row;
					break;

				case LegendExpandMode.ColsFixed:
					// Row-major order, matching ColsFixed. For example, row 2 and column 1 with
					// ColCount 10 give index 22.
					nIndex = row * m_nColCount + col;
					break;
			}

			// The grid rectangle can hold more cells than there are items, so indices past the end
			// mean an empty cell. Negative indices are not checked.
			if( nIndex >= m_Items.Count )
			{
				return null;
			}

			return ( LegendDataItem ) m_Items[nIndex];
		}

    /// <summary>
    /// Called to measure the legend items and compute their rectangle in relation
    /// with the other legend items and other elements of the legend.
    /// </summary>
    /// <param name="device">
    /// The device to use for measuring.
    /// </param>
    [EditorBrowsable( EditorBrowsableState.Never )]
		internal override void MeasureItem( GraphicsDeviceBase device )
		{
			// An empty legend gets an empty rectangle. Without this early return the size would
			// still come out as zero, but only after the font lookup.
			if( m_Items.Count == 0 )
			{
				m_rcItem = new Rectangle( 0, 0, 0, 0 );
				return;
			}

			SizeF	szf = new SizeF( 0, 0 );
			Size	sz = new Size( 0, 0 );
			int	width = 0;
			int height = 0;

			// The font's line spacing is the minimum row height, so a column of short or empty
			// texts keeps a full text line of height.
			int	fontheight = ( int ) device.TextRenderer.GetSharedFont( m_TextProps ).m_fLineSpacing;

			// compute the legend item rectangle
			for( int i = 0; i < this.GetDynamicColCount(); i++ )
			{ 
				height = 0;

				// retrieve maximum text width inside the column
				LegendDataItem li;
				int newheight;
				int maxtextheight = 0;
				// Starts at the cell inflate so a column with no items still reserves that width.
				int dynawidth = m_nScaledInflateCellWidth;
				int dynaheight = 0;
				bool	bHaveMark = false;

				for( int j = 0; j < this.GetDynamicRowCount(); j++ )
				{
					li = this.GetRowCol( j, i );
					if( li != null )
					{
						szf = m_TextProps.MeasureString( device, li.Text );
						// Rounds the measured float size to the nearest pixel. For example, 12.6
						// becomes 13.
						sz.Width = ( int ) ( szf.Width + 0.5 );
						sz.Height = ( int ) ( szf.Height + 0.5 );

            int nNewWidth = sz.Width + m_nScaledInflateCellWidth;
						// A mark or a line adds a text offset on both sides of the symbol. A point
						// mark adds its own size. A line sample adds twice the mark size, so a
						// cell with both takes 3 × the mark size + 2 × the offset.
						if( li.MarkShape != LegendMarkShape.None || li.LineProps.CanRender() )
						{
              nNewWidth += 2 * m_nScaledTextOffset;

              if( li.MarkShape != LegendMarkShape.None )
							{
								nNewWidth += m_nScaledMarkSize;
								bHaveMark = true;
							}
							if( li.LineProps.CanRender() )
							{
                nNewWidth += 2 * m_nScaledMarkSize;
								bHaveMark = true;
							}
						}

						if( dynawidth < nNewWidth )
						{
							dynawidth = nNewWidth;
						}
						if( dynaheight < sz.Height )
						{
							dynaheight = sz.Height;
						}
					}
				}

				if( dynaheight < fontheight )
				{
					dynaheight = fontheight;
				}

				// Once any item in the column shows a symbol, the row grows to at least the mark
				// size plus the inflate, so the mark is not clipped by short text.
				if( dynaheight > m_nScaledMarkSize || !bHaveMark )
				{
					newheight = dynaheight + m_nScaledInflateCellHeight;
				}
				else
				{
					newheight = m_nScaledMarkSize + m_nScaledInflateCellHeight;
				}
				// The multiply and divide cancel out in integer math, so this only adds one pixel
				// to the row height. For example, 17 becomes 18.
				newheight = ( ( newheight * 2 ) / 2 ) + 1;

				for( int j = 0; j < this.GetDynamicRowCount(); j++ )
				{
					li = this.GetRowCol( j, i );
					if( li != null )
					{
						// Positions are relative to the grid origin (0, 0). Offset moves them into
						// place later.
						li.ItemRectangle = new Rectangle( width, 
              height, 
              dynawidth, 
              newheight );
            }

            // Advances even past empty cells, so height ends up as the full column height. Only
            // the last column's height is kept for the grid rectangle.
            height += newheight;
				}

        width += dynawidth;
			}

      // Abs only changes the result if the sizes went negative, for example from negative inflate
      // or mark settings.
      sz.Width = System.Math.Abs(width);
      sz.Height = System.Math.Abs(height);

			m_rcItem = new Rectangle( 0, 0, sz.Width, sz.Height );
		}

    /// <summary>
    /// Called to offset the legend item positions inside the legend.
    /// </summary>
    /// <param name="szOffset">
    /// The offset.
    /// </param>
    [EditorBrowsable( EditorBrowsableState.Never )]
		internal override void Offset( Size szOffset )
		{
			// The grid rectangle and every item rectangle are shifted together, so the grid lines
			// drawn from m_rcItem stay aligned with the items.
			m_rcItem = new Rectangle( m_rcItem.Left + szOffset.Width, m_rcItem.Top + szOffset.Height, m_rcItem.Width, m_rcItem.Height );
			for( int i = 0; i < m_Items.Count; i++ )
			{
				( ( LegendComponent ) m_Items[i] ).Offset( szOffset );
			}
		}

    /// <summary>
    /// Called to render the legend data using OpenGL.
    /// </summary>
    /// <param name="device">
    /// The OpenGL device used for rendering.
    /// </param>
    /// <param name="legend">
    /// The legend object.
    /// </param>
    [EditorBrowsable( EditorBrowsableState.Never )]
		internal override void Render( GLDevice device, Legend legend )
		{
      // Items are drawn before the grid, so the grid lines are painted over them.
      foreach( LegendDataItem legendItem in m_Items )
			{
        legendItem.Render( device, this );
      }

      // The grid is drawn after the legend's event sink is set, so the grid lines are tied to the
      // legend's interactivity rather than to the last item's.
      device.SetEventSink( legend.m_Interactivity, 0 );
      RenderDataGrid( device );
		}

    /// <summary>
    /// Called to render the legend data using GDI+.
    /// </summary>
    /// <param name="device">
    /// The GDI+ device used for rendering.
    /// </param>
    /// <param name="legend">
    /// The legend object.
    /// </param>
    [EditorBrowsable( EditorBrowsableState.Never )]
    internal override void Render2D( GraphicsDeviceGDI device, Legend legend )
		{
      foreach( LegendDataItem legendItem in m_Items )
			{
        legendItem.Render2D( device, this );
      }

      device.SetEventSink( legend.m_Interactivity, 0 );

      RenderDataGrid2D( device );
		}

    /// <summary>
    /// Called to render the legend grid using OpenGL.
    /// </summary>
    /// <param name="device">
    /// The OpenGL device used for rendering.
    /// </param>
		protected void RenderDataGrid( GLDevice device )
		{
			// Both operands test the column count. The grid is skipped only when no columns are
			// reported, such as ColsFixed with no items.
			if( ( this.GetDynamicColCount() != 0 ) || ( this.GetDynamicColCount() != 0 ) )
			{
				// The outer lines are drawn first and the inner lines after, so the inner lines
				// are painted over the borders where they meet.
				device.Activate2DLines( false );

				DrawHorizontalOuterLines( device );
				DrawHorizontalLines( device );
				DrawVerticalLines( device );
				DrawVerticalOuterLines( device );

				device.Deactivate2DLines();
			}
		}

    /// <summary>
    /// Called to render the legend grid using GDI+.
    /// </summary>
    /// <param name="device">
    /// The GDI+ device used for rendering.
    /// </param>
    protected void RenderDataGrid2D( GraphicsDeviceGDI device )
    {
      if( ( GetDynamicColCount() != 0 ) || ( GetDynamicColCount() != 0 ) )
      {
        System.Drawing.Drawing2D.SmoothingMode oldSmoothingMode = device.SmoothingMode;
        // Antialiasing is turned off so the one-pixel grid lines land on whole pixels. The
        // caller's smoothing mode is restored afterwards.
        device.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

        DrawHorizontalOuterLines2D( device );
        DrawHorizontalLines2D( device );
        DrawVerticalLines2D( device );
        DrawVerticalOuterLines2D( device );

        device.SmoothingMode = oldSmoothingMode;
      }
    }

    /// <summary>
    /// Called to re-scale the legend object properties to adapt to the device scale transform.
    /// </summary>
    /// <param name="device">
    /// The device whose scale transform is applied.
    /// </param>
    [EditorBrowsable( EditorBrowsableState.Never )]
    internal override void Scale2DObjectProperties( GraphicsDeviceBase device )
		{
			// Each size is scaled with rounding and then rounded down to an even number. For
			// example, 7 × 1.5 = 10.5, which rounds to 11 and then becomes 10. Even values split
			// evenly around centred content. This must run before MeasureItem, which reads these
			// scaled fields.
			m_nScaledInflateCellWidth = ( int ) ( m_nInflateCellWidth * device.m_fScale2DObjects + 0.5f );
			m_nScaledInflateCellWidth = ( ( m_nScaledInflateCellWidth / 2 ) * 2 );

			m_nScaledInflateCellHeight = ( int ) ( m_nInflateCellHeight * device.m_fScale2DObjects + 0.5f );
			m_nScaledInflateCellHeight = ( ( m_nScaledInflateCellHeight / 2 ) * 2 );

			m_nScaledTextOffset = ( int ) ( m_nTextOffset * device.m_fScale2DObjects + 0.5f );
			m_nScaledTextOffset = ( ( m_nScaledTextOffset / 2 ) * 2 );

			m_nScaledMarkSize = ( int ) ( m_nMarkSize * device.m_fScale2DObjects + 0.5f );
			m_nScaledMarkSize = ( ( m_nScaledMarkSize / 2 ) * 2 );
    }

    #endregion Instance Methods

    #region Conversion Support for IRebindable

    /// <summary>
    /// Updates the parent pointers for the object and objects it contains.
    /// </summary>
    /// <param name="parent">
    /// The parent object.
    /// </param>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void UpdateBackpointers( IRebindableParent parent )
    {
      m_Parent = parent;
      // m_Legend is not serialized, so it has to be rebuilt from the parent here. The outer-line
      // drawing methods dereference it.
      m_Legend = ( Legend )m_Parent.ConvertTo( typeof( Legend ) );
      new Xceed.Chart.Utilities.ReflectorReplicator().UpdateBackpointers( this, m_Parent );
    }

    #endregion Conversion Support for IRebindable

    #region Instance Properties

    /// <summary>
    /// Specifies the column count in the legend grid.
    /// </summary>
    [DefaultValue(10)]
    [Category("General")]
    [Description("The maximum number of columns when ExpandMode is LegendExpandMode.ColsFixed.")]
    public int ColCount
    {
      get
      {
        return m_nColCount;
      }
      set
      {
        // Values below 1 are ignored, which keeps ColsFixed from dividing by zero in the count and
        // index math.
        if( value >= 1 )
        {
          m_nColCount = value;
        }
      }
    }

    [Category("General")]
    [Description("The expand strategy of the legend.")]
    [DefaultValue(0)]
    public LegendExpandMode ExpandMode
    {
      get
      {
        return m_nExpandMode;
      }
      set
      {
        m_nExpandMode = value;
      }
    }

    /// <summary>
    /// Specifies the line properties of the horizontal grid lines used inside the legend grid.
    /// </summary>
    [Category("General")]
    [Description("The line properties used to draw the horizontal legend grid lines.")]
    public Xceed.Chart.Standard.LineProperties HorizontalLinesProps
    {
      get
      {
        return m_HorizontalLinesProps;
      }
      set
      {
        m_HorizontalLinesProps = value;
      }
    }

    /// <summary>
    /// Specifies the height of the empty space inserted in the legend grid cells.
    /// </summary>
    [Category("General")]
    [Description("An additional height inflate for each legend item.")]
    [DefaultValue(4)]
    public int InflateCellHeight
    {
      get
      {
        return m_nInflateCellHeight;
      }
      set
      {
        m_nInflateCellHeight = value;
      }
    }

    /// <summary>
    /// Specifies the width of the empty space inserted in the legend grid cells.
    /// </summary>
    [DefaultValue(4)]
    [Category("General")]
    [Description("An additional width inflate for each legend item.")]
    public int InflateCellWidth
    {
      get
      {
        return m_nInflateCellWidth;
      }
      set
      {
        m_nInflateCellWidth = value;
      }
    }

    [Category("General")]
    [Description("The data contained in the legend when legend mode is LegendMode.Manual")]
    public LegendDataItemCollection Items
    {
      get
      {
				return m_Items;
      }
      set
      {
        m_Items = value;
			  // Setting a new collection rebinds it to the current parent immediately. Passing
			  // null will throw.
			  m_Items.UpdateBackpointers( m_Parent );
			}
		}

    /// <summary>
    /// Specifies the size of the opengl style mark for the legend items.
    /// </summary>
    [DefaultValue(7)]
    [Category("General")]
    [Description("The size of the legend items mark.")]
    public int MarkSize
    {
      get
      {
        return m_nMarkSize;
      }
      set
      {
        m_nMarkSize = value;
      }
    }

    /// <summary>
    /// Specifies the line properties of the horizontal grid lines used to enclose
    /// the rest of the legend grid.
    /// </summary>
    [Category("General")]
    [Description("The line properties used to draw the outer horizontal legend grid lines.")]
    public Xceed.Chart.Standard.LineProperties OutlineHorizontalLinesProps
    {
      get
      {
        return m_OutlineHorizontalLinesProps;
      }
      set
      {
        m_OutlineHorizontalLinesProps = value;
      }
    }

    /// <summary>
    /// Specifies the line properties of the vertical grid lines used to enclose
    /// the rest of the legend grid.
    /// </summary>
    [Category("General")]
    [Description("The line properties used to draw the outer vertical legend grid lines.")]
    public Xceed.Chart.Standard.LineProperties OutlineVerticalLinesProps
    {
      get
      {
        return m_OutlineVerticalLinesProps;
      }
      set
      {
        m_OutlineVerticalLinesProps = value;
      }
    }

    /// <summary>
    /// Specifies the row count for the legend grid when in fixed row or fixed col mode.
    /// </summary>
    [DefaultValue(10)]
    [Description("The maximum number of rows when ExpandMode is LegendExpandMode.RowsFixed.")]
    [Category("General")]
    public int RowCount
    {
      get
      {
        return m_nRowCount;
      }
      set
      {
        // Values below 1 are ignored, which keeps RowsFixed from dividing by zero in the count and
        // index math.
        if( value >= 1 )
        {
          m_nRowCount = value;
        }
      }
    }

    /// <summary>
    /// Specifies the size of the offset between the legend item text and the legend
    /// item mark.
    /// </summary>
    [Category("General")]
    [Description("The offset of the legend item texts from the legend item marks.")]
    [DefaultValue(4)]
    public int TextOffset
    {
      get
      {
        return m_nTextOffset;
      }
      set
      {
        m_nTextOffset = value;
      }
    }

    /// <summary>
    /// Specifies the text properties of the legend item texts.
    /// </summary>
    [Category("General")]
    [Description("The text properties of the legend data item texts.")]
    public ChartText TextProps
    {
      get
      {
        return m_TextProps;
      }
      set
      {
        m_TextProps = value;
      }
    }

    /// <summary>
    /// Specifies the line properties of the vertical grid lines used inside the legend grid.
    /// </summary>
    [Category("General")]
    [Description("The line properties used to draw the vertical legend grid lines.")]
    public Xceed.Chart.Standard.LineProperties VerticalLinesProps
    {
      get
      {
        return m_VerticalLinesProps;
      }
      set
      {
        m_VerticalLinesProps = value;
      }
    }

    #endregion Instance Properties
  }
}
