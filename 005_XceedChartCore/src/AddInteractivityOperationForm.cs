/*
 * A modal dialog that lists eight interactivity operations with icons and returns the chosen one's
 * list index in m_nSelOp. Load builds one headerless column almost as wide as the view, fills the
 * items and selects the first. OK copies the selected index, and the button's DialogResult then
 * closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace Xceed.Chart.Core
{
	internal class AddInteractivityOperationForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.Button ButtonOK;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Holds the chosen operation's index in the order set in Load, e.g. 2 for Offset
		/// (Panning). It is -1 if nothing is selected when OK is pressed.
		/// </summary>
		public int m_nSelOp = 0;
		private System.Windows.Forms.ListView NewOpTypeView;
		private System.Windows.Forms.ImageList OpImageList;

		public AddInteractivityOperationForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void AddInteractivityOperationForm_Load( object sender, System.EventArgs e )
		{
			ColumnHeader ch = new ColumnHeader();
			ch.Width = this.NewOpTypeView.Width - 4;
			this.NewOpTypeView.Columns.Add( ch );
			// The second argument is the image index in OpImageList, so item order and icon order
			// must match.
			this.NewOpTypeView.Items.Add( "Trackball", 0 );
			this.NewOpTypeView.Items.Add( "Zoom", 1 );
			this.NewOpTypeView.Items.Add( "Offset (Panning)", 2 );
			this.NewOpTypeView.Items.Add( "Tooltips", 3 );
			this.NewOpTypeView.Items.Add( "Cursor Change", 4 );
			this.NewOpTypeView.Items.Add( "Data Zoom", 5 );
			this.NewOpTypeView.Items.Add( "Data Cursor", 6 );
			this.NewOpTypeView.Items.Add( "Data Pan", 7 );
			// Preselecting the first item means OK returns 0 unless the user picks another.
			this.NewOpTypeView.Items[0].Selected = true;
		}

		private void ButtonOK_Click( object sender, System.EventArgs e )
		{
			// MultiSelect is off, so at most one index can be selected; clicking empty space can
			// leave none.
			if (this.NewOpTypeView.SelectedIndices.Count!=0)
				this.m_nSelOp = this.NewOpTypeView.SelectedIndices[0];
			else
				this.m_nSelOp=-1;
		}

		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddInteractivityOperationForm));
			this.NewOpTypeView = new System.Windows.Forms.ListView();
			this.OpImageList = new System.Windows.Forms.ImageList(this.components);
			this.ButtonOK = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// NewOpTypeView
			// 
			this.NewOpTypeView.FullRowSelect = true;
			this.NewOpTypeView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.NewOpTypeView.HideSelection = false;
			this.NewOpTypeView.Location = new System.Drawing.Point(10, 26);
			this.NewOpTypeView.MultiSelect = false;
			this.NewOpTypeView.Name = "NewOpTypeView";
			this.NewOpTypeView.Size = new System.Drawing.Size(245, 217);
			this.NewOpTypeView.SmallImageList = this.OpImageList;
			this.NewOpTypeView.TabIndex = 5;
			this.NewOpTypeView.View = System.Windows.Forms.View.Details;
			// 
			// OpImageList
			// 
			this.OpImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.OpImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("OpImageList.ImageStream")));
			this.OpImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ButtonOK
			// 
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point(98, 251);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.TabIndex = 7;
			this.ButtonOK.Text = "OK";
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(180, 251);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.TabIndex = 6;
			this.ButtonCancel.Text = "Cancel";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(119, 13);
			this.label1.TabIndex = 8;
			this.label1.Text = "Interactivity Operation:";
			// 
			// AddInteractivityOperationForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(266, 283);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.NewOpTypeView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AddInteractivityOperationForm";
			this.Text = "Add Interactivity Operation";
			this.Load += new System.EventHandler(this.AddInteractivityOperationForm_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
