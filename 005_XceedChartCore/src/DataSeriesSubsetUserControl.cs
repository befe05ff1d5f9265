/*
 * Provides an editor panel for a DataSeriesSubset, letting the user add or remove single indexes
 * and index ranges from text boxes and showing the result as a list. UpdateFromObject copies the
 * edited object into the private working copy m_Subset, and the toolbar handlers change only that
 * copy. UpdateObject copies it back onto the target object. After each successful change,
 * UpdateRangeList rebuilds the list box from the begin and end arrays of the working copy.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OracleClient;

using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	[EditorBrowsableAttribute( EditorBrowsableState.Never )]
	internal class DataSeriesSubsetUserControl : UserControlBase
	{
		private System.Windows.Forms.ListBox IndexRangeList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox To;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox From;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox Index;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ToolBar IndexToolBar;
		private System.Windows.Forms.ToolBar RangeToolBar;
		private System.Windows.Forms.ToolBarButton AddIndexToolBarButton;
		private System.Windows.Forms.ToolBarButton RemoveIndexToolBarButton;
		private System.Windows.Forms.ToolBarButton AddRangeToolBarButton;
		private System.Windows.Forms.ToolBarButton RemoveRangeToolBarButton;
		private System.Windows.Forms.ImageList ImageList;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Working copy that every toolbar edit changes; it reaches the caller's object only
		/// through UpdateObject.
		/// </summary>
		protected DataSeriesSubset m_Subset;

		public DataSeriesSubsetUserControl()
		{
			InitializeComponent();
			m_Subset = new DataSeriesSubset();
		}

		#region Infrastructure

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataSeriesSubsetUserControl));
            this.IndexRangeList = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.To = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.From = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.Index = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.IndexToolBar = new System.Windows.Forms.ToolBar();
            this.ImageList = new System.Windows.Forms.ImageList(this.components);
            this.RangeToolBar = new System.Windows.Forms.ToolBar();
            this.RemoveIndexToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.AddIndexToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.RemoveRangeToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.AddRangeToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // IndexRangeList
            // 
            this.IndexRangeList.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.IndexRangeList.Location = new System.Drawing.Point(232, 31);
            this.IndexRangeList.Name = "IndexRangeList";
            this.IndexRangeList.Size = new System.Drawing.Size(127, 160);
            this.IndexRangeList.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(232, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Index Ranges:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(114, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 16);
            this.label3.TabIndex = 16;
            this.label3.Text = "To:";
            // 
            // To
            // 
            this.To.Location = new System.Drawing.Point(142, 18);
            this.To.Name = "To";
            this.To.Size = new System.Drawing.Size(56, 20);
            this.To.TabIndex = 15;
            this.To.Text = "1";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(11, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 16);
            this.label2.TabIndex = 14;
            this.label2.Text = "From:";
            // 
            // From
            // 
            this.From.Location = new System.Drawing.Point(49, 18);
            this.From.Name = "From";
            this.From.Size = new System.Drawing.Size(56, 20);
            this.From.TabIndex = 13;
            this.From.Text = "0";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(11, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 16);
            this.label4.TabIndex = 12;
            this.label4.Text = "Index:";
            // 
            // Index
            // 
            this.Index.Location = new System.Drawing.Point(50, 18);
            this.Index.Name = "Index";
            this.Index.Size = new System.Drawing.Size(56, 20);
            this.Index.TabIndex = 10;
            this.Index.Text = "0";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.IndexToolBar,
                                                                                    this.label4,
                                                                                    this.Index});
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(9, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(212, 86);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Single Index";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.RangeToolBar,
                                                                                    this.label3,
                                                                                    this.To,
                                                                                    this.label2,
                                                                                    this.From});
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(10, 102);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(212, 86);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Range of Indexes";
            // 
            // IndexToolBar
            // 
            this.IndexToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.IndexToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                            this.AddIndexToolBarButton,
                                                                                            this.RemoveIndexToolBarButton});
            this.IndexToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.IndexToolBar.DropDownArrows = true;
            this.IndexToolBar.ImageList = this.ImageList;
            this.IndexToolBar.Location = new System.Drawing.Point(3, 58);
            this.IndexToolBar.Name = "IndexToolBar";
            this.IndexToolBar.ShowToolTips = true;
            this.IndexToolBar.Size = new System.Drawing.Size(206, 25);
            this.IndexToolBar.TabIndex = 19;
            this.IndexToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.IndexToolBar_ButtonClick);
            // 
            // ImageList
            // 
            this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList.ImageStream")));
            this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // RangeToolBar
            // 
            this.RangeToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.RangeToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                            this.AddRangeToolBarButton,
                                                                                            this.RemoveRangeToolBarButton});
            this.RangeToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.RangeToolBar.DropDownArrows = true;
            this.RangeToolBar.ImageList = this.ImageList;
            this.RangeToolBar.Location = new System.Drawing.Point(3, 58);
            this.RangeToolBar.Name = "RangeToolBar";
            this.RangeToolBar.ShowToolTips = true;
            this.RangeToolBar.Size = new System.Drawing.Size(206, 25);
            this.RangeToolBar.TabIndex = 20;
            this.RangeToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.RangeToolBar_ButtonClick);
            // 
            // RemoveIndexToolBarButton
            // 
            this.RemoveIndexToolBarButton.ImageIndex = 1;
            this.RemoveIndexToolBarButton.ToolTipText = "Remove the Index";
            // 
            // AddIndexToolBarButton
            // 
            this.AddIndexToolBarButton.ImageIndex = 0;
            this.AddIndexToolBarButton.ToolTipText = "Add the Index";
            // 
            // RemoveRangeToolBarButton
            // 
            this.RemoveRangeToolBarButton.ImageIndex = 1;
            this.RemoveRangeToolBarButton.ToolTipText = "Remove the Range of Indexes";
            // 
            // AddRangeToolBarButton
            // 
            this.AddRangeToolBarButton.ImageIndex = 0;
            this.AddRangeToolBarButton.ToolTipText = "Add the Rande of Indexes";
            // 
            // DataSeriesSubsetUserControl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.groupBox2,
                                                                          this.groupBox1,
                                                                          this.label1,
                                                                          this.IndexRangeList});
            this.Name = "DataSeriesSubsetUserControl";
            this.Size = new System.Drawing.Size(369, 200);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// A parse or subset error is shown in a message box, and the method returns before the
		/// list refresh, so the list keeps its previous contents.
		/// </summary>
		private void IndexToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			int i = 0;

			if ( object.ReferenceEquals(e.Button, AddIndexToolBarButton) )
			{
				try
				{
					i = Int32.Parse( Index.Text );
					m_Subset.AddIndex(i);
				}
				catch( Exception ex )
				{
					MessageBox.Show( ex.Message );
					return;
				}
			}

			else if ( object.ReferenceEquals(e.Button, RemoveIndexToolBarButton) )
			{
				try
				{
					i = Int32.Parse( Index.Text );
					m_Subset.RemoveIndex(i);
				}
				catch( Exception ex )
				{
					MessageBox.Show( ex.Message );
					return;
				}
			}

			this.UpdateRangeList();
		}

		/// <summary>
		/// Both From and To must parse before the subset is touched, so a bad To value leaves
		/// m_Subset unchanged.
		/// </summary>
		private void RangeToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			int i = 0;
			int j = 0;

			if ( object.ReferenceEquals(e.Button, AddRangeToolBarButton) )
			{
				try
				{
					i = Int32.Parse( From.Text );
					j = Int32.Parse( To.Text );
					m_Subset.AddRange(i, j);
				}
				catch( Exception ex )
				{
					MessageBox.Show( ex.Message );
					return;
				}
			}

			else if ( object.ReferenceEquals(e.Button, RemoveRangeToolBarButton) )
			{
				try
				{
					i = Int32.Parse( From.Text );
					j = Int32.Parse( To.Text );
					m_Subset.RemoveRange(i, j);
				}
				catch( Exception ex )
				{
					MessageBox.Show( ex.Message );
					return;
				}
			}

			this.UpdateRangeList();
		}

		override public void UpdateFromObject( object obj )
		{
			// The list is cleared even for a null object; in that case m_Subset keeps whatever it
			// held before.
			this.IndexRangeList.Items.Clear();

			if ( obj != null )
			{
				m_Subset.FromSubset( (DataSeriesSubset)obj );
				UpdateRangeList();
			}
		}

		/// <summary>
		/// m_arrBegin and m_arrEnd are read as parallel lists, one entry per stored range. A range
		/// whose ends match is shown as one number, so begin 4 and end 4 gives "4", while begin 3
		/// and end 7 gives "3-7".
		/// </summary>
		private void UpdateRangeList()
		{
			this.IndexRangeList.Items.Clear();

			string s = "";

			for ( int i = 0 ; i < m_Subset.m_arrBegin.Count ; i++ )
				
				{
					if ( (int)m_Subset.m_arrBegin[i] == (int)m_Subset.m_arrEnd[i] )
				  {
					  s = ( (int)m_Subset.m_arrBegin[i]).ToString();
				  }
				  else
				  {
					  int a = (int)m_Subset.m_arrBegin[i];
					  int b = (int)m_Subset.m_arrEnd[i];
					  s = a.ToString() + "-" + b.ToString();
				  }
					  IndexRangeList.Items.Add(s);
			  
			}
		}

		override public void UpdateObject(ref object obj)
		{
			// FromSubset copies into the existing object, so a null object is ignored and nothing
			// is written.
			if ( obj != null )
				((DataSeriesSubset)obj).FromSubset( m_Subset );
		}
	}
}
