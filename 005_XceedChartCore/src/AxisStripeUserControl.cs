/*
 * Shows one AxisStripe for editing: a property grid holds the stripe and, at the bottom, a checked
 * list picks the walls where the stripe appears. UpdateFromObject loads both from the stripe, and
 * UpdateObject writes the checks back with SetShowAtWall. Both walk the axis's allowed-wall list
 * in the same order, so list item i stands for allowed wall i.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  [ EditorBrowsable(EditorBrowsableState.Never) ]
  internal class AxisStripeUserControl : UserControlBase
	{
    private System.ComponentModel.Container components;
    private System.Windows.Forms.PropertyGrid PropertyGrid;
    private System.Windows.Forms.Splitter splitter1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Panel WallsPanel;
    private System.Windows.Forms.CheckedListBox StripeWallList;

    public AxisStripeUserControl() 
    {
      InitializeComponent();
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null )
        components.Dispose();
      
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.WallsPanel = new System.Windows.Forms.Panel();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.label1 = new System.Windows.Forms.Label();
      this.StripeWallList = new System.Windows.Forms.CheckedListBox();
      this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.WallsPanel.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.SuspendLayout();
      // 
      // WallsPanel
      // 
      this.WallsPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                             this.groupBox2});
      this.WallsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.WallsPanel.Location = new System.Drawing.Point(0, 175);
      this.WallsPanel.Name = "WallsPanel";
      this.WallsPanel.Size = new System.Drawing.Size(374, 129);
      this.WallsPanel.TabIndex = 8;
      // 
      // groupBox2
      // 
      this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right;
      this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                            this.label1,
                                                                            this.StripeWallList});
      this.groupBox2.Location = new System.Drawing.Point(8, 4);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(359, 120);
      this.groupBox2.TabIndex = 3;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Stripes Visibility";
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(9, 17);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(121, 14);
      this.label1.TabIndex = 1;
      this.label1.Text = "Show At Walls:";
      // 
      // StripeWallList
      // 
      this.StripeWallList.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right;
      this.StripeWallList.CheckOnClick = true;
      this.StripeWallList.Location = new System.Drawing.Point(9, 33);
      this.StripeWallList.Name = "StripeWallList";
      this.StripeWallList.Size = new System.Drawing.Size(340, 79);
      this.StripeWallList.TabIndex = 2;
      // 
      // PropertyGrid
      // 
      this.PropertyGrid.CommandsVisibleIfAvailable = true;
      this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.PropertyGrid.LargeButtons = false;
      this.PropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
      this.PropertyGrid.Name = "PropertyGrid";
      this.PropertyGrid.Size = new System.Drawing.Size(374, 304);
      this.PropertyGrid.TabIndex = 6;
      this.PropertyGrid.Text = "PropertyGrid";
      this.PropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
      this.PropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
      // 
      // splitter1
      // 
      this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.splitter1.Location = new System.Drawing.Point(0, 304);
      this.splitter1.Name = "splitter1";
      this.splitter1.Size = new System.Drawing.Size(374, 1);
      this.splitter1.TabIndex = 7;
      this.splitter1.TabStop = false;
      // 
      // AxisStripeUserControl
      // 
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                   this.WallsPanel,
                                                                   this.PropertyGrid,
                                                                   this.splitter1});
      this.Name = "AxisStripeUserControl";
      this.Size = new System.Drawing.Size(374, 305);
      this.WallsPanel.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.ResumeLayout(false);

    }

		public override void 
    UpdateFromObject( object obj )
		{
      // A null object empties the grid and hides the wall panel.
      if( obj == null )
      {
        this.PropertyGrid.SelectedObject = null;
        this.WallsPanel.Visible = false;
        return;
      }

			AxisStripe stripe = (AxisStripe)obj;
      Axis axis = stripe.m_Axis;
      this.PropertyGrid.SelectedObject = stripe;

      if( axis is PolarAxis || axis is RadarAxis )
      {
        // Walls property is meaningless for these axis types
        this.WallsPanel.Visible = false;
        return;
      }

      this.WallsPanel.Visible = true;
      // Cleared first so that repeated loads do not pile up duplicate wall entries.
      this.StripeWallList.Items.Clear();

      Chart chart = axis.m_Chart;
      for( int i = 0; i < axis.m_arrAllowedWalls.Count; i++ )
      {
        ChartWall wall = chart.Walls.GetWall( (ChartWallType)axis.m_arrAllowedWalls[i] );
        bool bChecked  = stripe.GetShowAtWall( wall.m_Type );
        this.StripeWallList.Items.Add( wall.GetName(), bChecked );
      }
		}

		public override void 
    UpdateObject( ref object obj )
    {
      if( obj != null )
      {
        AxisStripe stripe = (AxisStripe)obj;
        Axis axis = stripe.m_Axis;

        for( int i = 0; i < axis.m_arrAllowedWalls.Count; i++ )
        {
          ChartWallType wallType = (ChartWallType)axis.m_arrAllowedWalls[i];
          // Position i is looked up among the checked indices, which relies on the list holding
          // one item per allowed wall in that same order.
          bool bChecked = this.StripeWallList.CheckedIndices.Contains( i );
          stripe.SetShowAtWall( wallType, bChecked );
        }
      }
		}
	}
}
