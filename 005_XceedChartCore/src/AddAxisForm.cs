/*
 * A modal dialog where the user picks an axis orientation and then one of three predefined
 * positions for that orientation. On Load, the first orientation is selected, which raises the
 * orientation change handler. That handler refills the position list and selects its first entry.
 * The OK and Cancel buttons close the dialog through their DialogResult. Callers read both public
 * combo boxes afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Xceed.Chart.Core
{
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class AddAxisForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.Button ButtonOK;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Public so the caller can read the chosen orientation after the dialog closes; its list
		/// holds only Vertical and Horizontal.
		/// </summary>
		public System.Windows.Forms.ComboBox OrientationComboBox;
		public System.Windows.Forms.ComboBox PositionComboBox;

		public AddAxisForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void AddAxisForm_Load( object sender, System.EventArgs e )
		{
			// Going from no selection to index 0 raises SelectedIndexChanged, so the position list
			// is filled before the dialog is shown.
			this.OrientationComboBox.SelectedIndex = 0;
		}

		#region Windows Form Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( AddAxisForm ) );
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.OrientationComboBox = new System.Windows.Forms.ComboBox();
			this.PositionComboBox = new System.Windows.Forms.ComboBox();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point( 12, 16 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 62, 14 );
			this.label1.TabIndex = 0;
			this.label1.Text = "Orientation:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point( 9, 48 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 108, 14 );
			this.label2.TabIndex = 1;
			this.label2.Text = "Predefined Position:";
			// 
			// OrientationComboBox
			// 
			this.OrientationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.OrientationComboBox.Items.AddRange( new object[] {
																	"Vertical",
																	"Horizontal"} );
			this.OrientationComboBox.Location = new System.Drawing.Point( 122, 9 );
			this.OrientationComboBox.Name = "OrientationComboBox";
			this.OrientationComboBox.Size = new System.Drawing.Size( 121, 21 );
			this.OrientationComboBox.TabIndex = 2;
			this.OrientationComboBox.SelectedIndexChanged += new System.EventHandler( this.OrientationComboBox_SelectedIndexChanged );
			// 
			// PositionComboBox
			// 
			this.PositionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PositionComboBox.Location = new System.Drawing.Point( 122, 41 );
			this.PositionComboBox.Name = "PositionComboBox";
			this.PositionComboBox.Size = new System.Drawing.Size( 121, 21 );
			this.PositionComboBox.TabIndex = 3;
			// 
			// ButtonOK
			// 
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point( 86, 79 );
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.TabIndex = 4;
			this.ButtonOK.Text = "OK";
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point( 166, 79 );
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.TabIndex = 5;
			this.ButtonCancel.Text = "Cancel";
			// 
			// AddAxisForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.ClientSize = new System.Drawing.Size( 250, 109 );
			this.Controls.Add( this.ButtonCancel );
			this.Controls.Add( this.ButtonOK );
			this.Controls.Add( this.PositionComboBox );
			this.Controls.Add( this.OrientationComboBox );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.label1 );
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.Name = "AddAxisForm";
			this.Text = "Add Custom Axis";
			this.Load += new System.EventHandler( this.AddAxisForm_Load );
			this.ResumeLayout( false );

		}
		#endregion

		private void OrientationComboBox_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			// Clearing first stops the other orientation's positions from piling up on each
			// switch.
			this.PositionComboBox.Items.Clear();

			switch(this.OrientationComboBox.SelectedIndex)
			{
				case (0):
					//Vertical
					this.PositionComboBox.Items.Add( "FrontLeft" );
					this.PositionComboBox.Items.Add( "FrontRight" );
					this.PositionComboBox.Items.Add( "BackRight" );
					break;
				case (1):
					//Horizontal
					this.PositionComboBox.Items.Add( "FrontBottom" );
					this.PositionComboBox.Items.Add( "FrontTop" );
					this.PositionComboBox.Items.Add( "BackTop" );
					break;
			}
			// Each case adds three items, so index 0 exists and a position is already chosen when
			// OK is pressed.
			this.PositionComboBox.SelectedIndex = 0;
		}
	}
}
