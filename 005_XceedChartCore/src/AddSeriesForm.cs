/*
 * A modal dialog that lists fourteen series types with icons and reports the chosen type's list
 * index in m_nNewSeriesIndex. Load adds a headerless column, assigns the image list, fills the
 * items and selects the first one. Any exception raised during Load is shown in a message box
 * instead of being passed on. The index is kept current by the SelectedIndexChanged handler, not
 * read when OK is pressed.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Chart.Core
{
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class AddSeriesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.Button ButtonOK;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Holds the list index of the selected series type, e.g. 3 for Pie, or -1 while no item is
		/// selected.
		/// </summary>
		public int m_nNewSeriesIndex;
		private System.Windows.Forms.ListView NewSeriesTypeView;
		private System.Windows.Forms.ImageList SeriesImageList;

		public AddSeriesForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		private void AddSeriesForm_Load( object sender, System.EventArgs e )
		{
			try
			{
				ColumnHeader ch = new ColumnHeader();
				ch.Width = this.NewSeriesTypeView.Width - 4;
				this.NewSeriesTypeView.Columns.Add(ch);
				// Set to 0 to match the first item, which is selected at the end of Load.
				this.m_nNewSeriesIndex = 0;
				this.NewSeriesTypeView.SmallImageList = this.SeriesImageList;
				// The second argument indexes SeriesImageList, so item order must match icon
				// order.
				this.NewSeriesTypeView.Items.Add( new ListViewItem( "Bar", 0 ) );
				this.NewSeriesTypeView.Items.Add( new ListViewItem( "Line", 1 ) );
				this.NewSeriesTypeView.Items.Add( new ListViewItem( "Area", 2 ) );
				this.NewSeriesTypeView.Items.Add( new ListViewItem( "Pie", 3 ) );
				this.NewSeriesTypeView.Items.Add( new ListViewItem( "Point", 4 ) );
				this.NewSeriesTypeView.Items.Add( new ListViewItem( "Bubble", 5 ) );
				this.NewSeriesTypeView.Items.Add( new ListViewItem( "Stock", 6 ) );
				this.NewSeriesTypeView.Items.Add( new ListViewItem( "Float Bar", 7 ) );
				this.NewSeriesTypeView.Items.Add( new ListViewItem( "Grid Surface", 8 ) );
				this.NewSeriesTypeView.Items.Add( new ListViewItem( "Mesh Surface", 9 ) );
				this.NewSeriesTypeView.Items.Add( new ListViewItem( "Radar", 10 ) );
				this.NewSeriesTypeView.Items.Add( new ListViewItem( "Polar", 11 ) );
				this.NewSeriesTypeView.Items.Add( new ListViewItem( "Shape", 12 ) );
				this.NewSeriesTypeView.Items.Add( new ListViewItem( "HighLow", 13 ) );
				// This selection raises SelectedIndexChanged, which writes 0 to m_nNewSeriesIndex
				// again.
				this.NewSeriesTypeView.Items[0].Selected = true;
			}
			catch(Exception exc)
			{
				System.Windows.Forms.MessageBox.Show( exc.Message );
			}
		}

		#region Windows Form Designer generated code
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddSeriesForm));
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SeriesImageList = new System.Windows.Forms.ImageList(this.components);
			this.NewSeriesTypeView = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(215, 307);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.TabIndex = 1;
			this.ButtonCancel.Text = "Cancel";
			// 
			// ButtonOK
			// 
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point(133, 307);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.TabIndex = 2;
			this.ButtonOK.Text = "OK";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(141, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Select New Series Type:";
			// 
			// SeriesImageList
			// 
			this.SeriesImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.SeriesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SeriesImageList.ImageStream")));
			this.SeriesImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// NewSeriesTypeView
			// 
			this.NewSeriesTypeView.FullRowSelect = true;
			this.NewSeriesTypeView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.NewSeriesTypeView.HideSelection = false;
			this.NewSeriesTypeView.Location = new System.Drawing.Point(9, 26);
			this.NewSeriesTypeView.MultiSelect = false;
			this.NewSeriesTypeView.Name = "NewSeriesTypeView";
			this.NewSeriesTypeView.Size = new System.Drawing.Size(281, 273);
			this.NewSeriesTypeView.SmallImageList = this.SeriesImageList;
			this.NewSeriesTypeView.TabIndex = 4;
			this.NewSeriesTypeView.View = System.Windows.Forms.View.Details;
			this.NewSeriesTypeView.SelectedIndexChanged += new System.EventHandler(this.NewSeriesTypeView_SelectedIndexChanged);
			// 
			// AddSeriesForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(298, 335);
			this.Controls.Add(this.NewSeriesTypeView);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.ButtonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = System.Windows.Forms.ImeMode.On;
			this.Name = "AddSeriesForm";
			this.Text = "Add Series";
			this.Load += new System.EventHandler(this.AddSeriesForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void NewSeriesTypeView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// ListView also raises this event when an item is deselected. When the user switches
			// items, the index can briefly be -1 before the new one arrives.
			if (this.NewSeriesTypeView.SelectedIndices.Count==0)
				this.m_nNewSeriesIndex = -1;
			else
				this.m_nNewSeriesIndex = this.NewSeriesTypeView.SelectedIndices[0];
		}

	}
}
