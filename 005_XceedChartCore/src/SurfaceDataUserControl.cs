/*
 * Hosts a single Columns spinner that edits the Z grid size of a grid or mesh surface series shown
 * in a DataSeriesGrid. The constructor loads the series' current GridSizeZ into the spinner. Each
 * later change resizes the series' data to that column count, keeping GridSizeX, between two calls
 * that pass the series to the grid.
 */
namespace Xceed.Chart.Core
{
  using System;
  using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class SurfaceDataUserControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.NumericUpDown ColCount;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private bool m_bDisableColCountUpdate;
		private DataSeriesGrid m_Grid;
		private SurfaceSeriesBase m_Surface;

		public SurfaceDataUserControl( DataSeriesGrid grid, SurfaceSeriesBase surface )
		{
			this.InitializeComponent();
			m_Grid = grid;
			m_Surface = surface;
			// Assigning ColCount.Value raises ValueChanged, and this flag makes the handler ignore
			// that first load so the series is not resized to the size it already has. A GridSizeZ
			// above the Maximum of 1000000, or below the default Minimum of 0, makes the
			// assignment throw.
			m_bDisableColCountUpdate = true;
			if (surface is GridSurfaceSeries )
				ColCount.Value = (Decimal)((GridSurfaceSeries)surface).Data.GridSizeZ;
			else if (surface is MeshSurfaceSeries )
				ColCount.Value = (Decimal)((MeshSurfaceSeries)surface).Data.GridSizeZ;
			m_bDisableColCountUpdate = false;
		}

		#region Methods

        private void ColCount_ValueChanged( object sender, EventArgs e )
		{
			if (!m_bDisableColCountUpdate)
			{
				// The grid gets the series once before the resize and once after it. A surface
				// that is neither a grid nor a mesh only goes through these two grid calls.
				m_Grid.UpdateSeries( m_Surface );
				if (m_Surface is GridSurfaceSeries )
				{
					GridSurfaceSeries gsurface = (GridSurfaceSeries)m_Surface;
					gsurface.Data.SetGridSize( gsurface.Data.GridSizeX, (int)ColCount.Value );
				}
				else if (m_Surface is MeshSurfaceSeries)
				{
					MeshSurfaceSeries msurface = (MeshSurfaceSeries)m_Surface;
					msurface.Data.SetGridSize( msurface.Data.GridSizeX, (int)ColCount.Value );
				}
				m_Grid.UpdateFromSeries( m_Surface );
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ColCount = new System.Windows.Forms.NumericUpDown();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ColCount)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right))));
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.ColCount,
            this.label1});
            this.groupBox1.Location = new System.Drawing.Point(6, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(404, 48);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Grid Size";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Columns:";
            // 
            // ColCount
            // 
            this.ColCount.Location = new System.Drawing.Point(69, 17);
            this.ColCount.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.ColCount.Name = "ColCount";
            this.ColCount.Size = new System.Drawing.Size(104, 20);
            this.ColCount.TabIndex = 2;
            this.ColCount.ValueChanged += new System.EventHandler(this.ColCount_ValueChanged);
            // 
            // SurfaceDataUserControl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.groupBox1});
            this.Name = "SurfaceDataUserControl";
            this.Size = new System.Drawing.Size(416, 59);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ColCount)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Methods

    }
}
