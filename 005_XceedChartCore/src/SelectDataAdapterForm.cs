/*
 * Shows a small fixed dialog that lists five data wizards and turns the chosen list index into a
 * data adapter type. The Load handler fills the list and selects the first entry. Both buttons
 * close the form, with DialogResult set to OK or Cancel in the designer code, so the caller reads
 * GetDataAdapterType after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.Chart.Core
{
	public class SelectDataAdapterForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonCreate;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox listBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SelectDataAdapterForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on explicit disposal, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public System.Type GetDataAdapterType()
		{
			// Excel (index 4) and a missing selection (index −1) both yield typeof(DBNull), which
			// serves as the no-adapter result.
			System.Type type = typeof(System.DBNull);

			// The indices must follow the order in which SelectDataAdapterForm_Load adds the
			// items, so adding or reordering entries requires changing both places.
			switch ( listBox1.SelectedIndex )
			{
				case 0:
					type = typeof( System.Data.OleDb.OleDbDataAdapter );
					break;
				case 1:
					type = typeof( System.Data.SqlClient.SqlDataAdapter );
					break;
				case 2:
					type = typeof( System.Data.OracleClient.OracleDataAdapter );
					break;
				case 3:
					type = typeof( System.Data.Odbc.OdbcDataAdapter );
					break;
				case 4:
					type = typeof( System.DBNull );
					break;
			}

			return type;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectDataAdapterForm));
			this.buttonCreate = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// buttonCreate
			// 
			this.buttonCreate.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonCreate.Location = new System.Drawing.Point(8, 144);
			this.buttonCreate.Name = "buttonCreate";
			this.buttonCreate.TabIndex = 0;
			this.buttonCreate.Text = "Create";
			this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(96, 144);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 23);
			this.label1.TabIndex = 3;
			this.label1.Text = "Choose Wizard:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// listBox1
			// 
			this.listBox1.Location = new System.Drawing.Point(8, 32);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(160, 108);
			this.listBox1.TabIndex = 4;
			// 
			// SelectDataAdapterForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(176, 175);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonCreate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectDataAdapterForm";
			this.ShowInTaskbar = false;
			this.Text = "Create new data adapter";
			this.Load += new System.EventHandler(this.SelectDataAdapterForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void buttonCreate_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void SelectDataAdapterForm_Load(object sender, System.EventArgs e)
		{
			listBox1.Items.Add( "OleDb Data Wizard" );
			listBox1.Items.Add( "Sql Data Wizard" );
			listBox1.Items.Add( "Oracle Data Wizard" );
			listBox1.Items.Add( "Odbc Data Wizard" );
			listBox1.Items.Add( "Excel Data Wizard" );

			// Preselecting index 0 means that pressing Create without a choice returns the OleDb
			// adapter type.
			listBox1.SelectedIndex = 0;
		}

	}
}
