/*
 * Editor panel for a Chart. It pairs a property grid for the whole object with a group of controls
 * for the four margins and the margin fit mode. UpdateFromObject loads a chart into the grid and
 * the controls. UpdateObject writes the control values back as a margin rectangle and a
 * MarginMode. The chart passed to UpdateFromObject is kept in m_Chart and read again by
 * UpdateObject.
 */
using System.ComponentModel;
using System.Drawing;						  
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	#region ChartUserControl

	/// <exclude />
	[EditorBrowsable (EditorBrowsableState.Never)]
	internal class ChartUserControl : UserControlBase
	{
		#region Private Members

		System.Windows.Forms.NumericUpDown BottomMarginUpDown;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown LeftMarginUpDown;
		/// <summary>
		/// Set only by UpdateFromObject with a non-null object; UpdateObject writes the fit mode
		/// through this reference.
		/// </summary>
		protected Chart m_Chart;
		private System.Windows.Forms.ComboBox MarginFitComboBox;
		private System.Windows.Forms.Panel Panel;
		private PropertyGrid PropertyGrid;
		private System.Windows.Forms.NumericUpDown RightMarginUpDown;
		private System.Windows.Forms.NumericUpDown TopMarginUpDown;

		#endregion

		#region Constructors / Destructors / ... / State Serialization

		/// <summary>
		/// All child controls exist only after InitializeComponent, so none of them may be touched
		/// before this call.
		/// </summary>
		public ChartUserControl ()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent ();
		}

		/// <summary>
		/// The container is released only when disposing explicitly. The base class always gets the
		/// call so it can release its own resources.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		#endregion

		#region Controls Initialization

		/// <summary>
		/// Creates and lays out the grid, the margins panel and its controls. Any edit here must
		/// keep the control fields, the panel and the group box in step.
		/// </summary>
		private void InitializeComponent ()
		{
			this.PropertyGrid = new PropertyGrid ();
			this.Panel = new System.Windows.Forms.Panel ();
			this.groupBox2 = new System.Windows.Forms.GroupBox ();
			this.BottomMarginUpDown = new System.Windows.Forms.NumericUpDown ();
			this.TopMarginUpDown = new System.Windows.Forms.NumericUpDown ();
			this.RightMarginUpDown = new System.Windows.Forms.NumericUpDown ();
			this.LeftMarginUpDown = new System.Windows.Forms.NumericUpDown ();
			this.label4 = new System.Windows.Forms.Label ();
			this.label3 = new System.Windows.Forms.Label ();
			this.label2 = new System.Windows.Forms.Label ();
			this.label1 = new System.Windows.Forms.Label ();
			this.MarginFitComboBox = new System.Windows.Forms.ComboBox ();
			this.label5 = new System.Windows.Forms.Label ();
			// Layout is suspended and the spinners are put into ISupportInitialize mode. The many
			// property changes below are then applied as one batch, and Minimum, Maximum and Value
			// are checked together at EndInit instead of one at a time.
			this.Panel.SuspendLayout ();
			this.groupBox2.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize) (this.BottomMarginUpDown)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.TopMarginUpDown)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.RightMarginUpDown)).BeginInit ();
			((System.ComponentModel.ISupportInitialize) (this.LeftMarginUpDown)).BeginInit ();
			this.SuspendLayout ();
			// 
			// PropertyGrid
			// 
			this.PropertyGrid.CommandsVisibleIfAvailable = true;
			// The grid fills the 223 pixels left above the 121-pixel margins panel docked at the
			// bottom; together they make up the control's 344-pixel height.
			this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PropertyGrid.LargeButtons = false;
			this.PropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.PropertyGrid.Location = new System.Drawing.Point (0, 0);
			this.PropertyGrid.Name = "PropertyGrid";
			this.PropertyGrid.Size = new System.Drawing.Size (377, 223);
			this.PropertyGrid.TabIndex = 6;
			this.PropertyGrid.Text = "PropertyGrid";
			this.PropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.PropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// Panel
			// 
			this.Panel.Controls.Add (this.groupBox2);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Panel.Location = new System.Drawing.Point (0, 223);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size (377, 121);
			this.Panel.TabIndex = 7;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add (this.BottomMarginUpDown);
			this.groupBox2.Controls.Add (this.TopMarginUpDown);
			this.groupBox2.Controls.Add (this.RightMarginUpDown);
			this.groupBox2.Controls.Add (this.LeftMarginUpDown);
			this.groupBox2.Controls.Add (this.label4);
			this.groupBox2.Controls.Add (this.label3);
			this.groupBox2.Controls.Add (this.label2);
			this.groupBox2.Controls.Add (this.label1);
			this.groupBox2.Controls.Add (this.label5);
			this.groupBox2.Controls.Add (this.MarginFitComboBox);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point (0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size (377, 121);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Chart Margins";
			// 
			// BottomMarginUpDown
			// 
			this.BottomMarginUpDown.Location = new System.Drawing.Point (200, 84);
			// Uses the decimal(int[] bits) form: the first element is the low 32 bits of the value
			// and the fourth holds the sign and scale, so this Maximum is 100000.
			this.BottomMarginUpDown.Maximum = new decimal (new int[] {
			100000,
			0,
			0,
			0});
			// The fourth element has only the sign bit set, so Minimum is -100000. Every margin
			// spinner allows -100000 to 100000.
			this.BottomMarginUpDown.Minimum = new decimal (new int[] {
			100000,
			0,
			0,
			-2147483648});
			this.BottomMarginUpDown.Name = "BottomMarginUpDown";
			this.BottomMarginUpDown.Size = new System.Drawing.Size (78, 20);
			this.BottomMarginUpDown.TabIndex = 7;
			// 
			// TopMarginUpDown
			// 
			this.TopMarginUpDown.Location = new System.Drawing.Point (200, 57);
			this.TopMarginUpDown.Maximum = new decimal (new int[] {
			100000,
			0,
			0,
			0});
			this.TopMarginUpDown.Minimum = new decimal (new int[] {
			100000,
			0,
			0,
			-2147483648});
			this.TopMarginUpDown.Name = "TopMarginUpDown";
			this.TopMarginUpDown.Size = new System.Drawing.Size (78, 20);
			this.TopMarginUpDown.TabIndex = 5;
			// The Top and Right spinners start at 1 and the Left and Bottom spinners at 0.
			// UpdateFromObject overwrites all four once a chart is loaded.
			this.TopMarginUpDown.Value = new decimal (new int[] {
			1,
			0,
			0,
			0});
			// 
			// RightMarginUpDown
			// 
			this.RightMarginUpDown.Location = new System.Drawing.Point (54, 84);
			this.RightMarginUpDown.Maximum = new decimal (new int[] {
			100000,
			0,
			0,
			0});
			this.RightMarginUpDown.Minimum = new decimal (new int[] {
			100000,
			0,
			0,
			-2147483648});
			this.RightMarginUpDown.Name = "RightMarginUpDown";
			this.RightMarginUpDown.Size = new System.Drawing.Size (78, 20);
			this.RightMarginUpDown.TabIndex = 3;
			this.RightMarginUpDown.Value = new decimal (new int[] {
			1,
			0,
			0,
			0});
			// 
			// LeftMarginUpDown
			// 
			this.LeftMarginUpDown.Location = new System.Drawing.Point (54, 57);
			this.LeftMarginUpDown.Maximum = new decimal (new int[] {
			100000,
			0,
			0,
			0});
			this.LeftMarginUpDown.Minimum = new decimal (new int[] {
			100000,
			0,
			0,
			-2147483648});
			this.LeftMarginUpDown.Name = "LeftMarginUpDown";
			this.LeftMarginUpDown.Size = new System.Drawing.Size (78, 20);
			this.LeftMarginUpDown.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point (157, 92);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size (45, 12);
			this.label4.TabIndex = 6;
			this.label4.Text = "Bottom:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point (157, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size (32, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Top:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point (17, 90);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size (39, 14);
			this.label2.TabIndex = 2;
			this.label2.Text = "Right:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point (17, 63);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size (36, 14);
			this.label1.TabIndex = 0;
			this.label1.Text = "Left:";
			// 
			// MarginFitComboBox
			// 
			this.MarginFitComboBox.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left));
			this.MarginFitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// The item order fixes each item's index, and that index is cast straight to
			// MarginMode in both directions. Reordering or adding items changes which mode each
			// item selects.
			this.MarginFitComboBox.Items.AddRange (new object[] {
			"None",
			"Fit",
			"Stretch"});
			this.MarginFitComboBox.Location = new System.Drawing.Point (129, 21);
			this.MarginFitComboBox.Name = "MarginFitComboBox";
			this.MarginFitComboBox.Size = new System.Drawing.Size (149, 21);
			this.MarginFitComboBox.TabIndex = 9;
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left));
			this.label5.Location = new System.Drawing.Point (17, 27);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size (103, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "Margin Fit Strategy:";
			// 
			// ChartUserControl
			// 
			this.Controls.Add (this.PropertyGrid);
			this.Controls.Add (this.Panel);
			this.Name = "ChartUserControl";
			this.Size = new System.Drawing.Size (377, 344);
			// ResumeLayout(false) leaves the pending layout unapplied until the next layout pass;
			// EndInit on each spinner now checks its Value against Minimum and Maximum.
			this.Panel.ResumeLayout (false);
			this.groupBox2.ResumeLayout (false);
			((System.ComponentModel.ISupportInitialize) (this.BottomMarginUpDown)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.TopMarginUpDown)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.RightMarginUpDown)).EndInit ();
			((System.ComponentModel.ISupportInitialize) (this.LeftMarginUpDown)).EndInit ();
			this.ResumeLayout (false);

		}

		#endregion

		#region Public Methods

		/// <summary>
		/// A null object clears the grid and hides the margins panel. Otherwise the object must be
		/// a Chart, because the cast throws for any other type.
		/// </summary>
		public override void UpdateFromObject (object obj)
		{
			if (obj == null)
			{
				this.PropertyGrid.SelectedObject = null;
				this.Panel.Visible = false;
			}
			else
			{
				// Kept so UpdateObject can later set the fit mode on this same chart.
				this.m_Chart = (Chart) obj;

				this.PropertyGrid.SelectedObject = this.m_Chart;
				this.Panel.Visible = true;
				// Each margin edge is truncated to an int before display, so 12.7 shows as 12. A
				// value outside ±100000 makes the NumericUpDown Value setter throw.
				this.LeftMarginUpDown.Value = (decimal) ((int) m_Chart.Margins.Left);
				this.RightMarginUpDown.Value = (decimal) ((int) m_Chart.Margins.Right);
				this.TopMarginUpDown.Value = (decimal) ((int) m_Chart.Margins.Top);
				this.BottomMarginUpDown.Value = (decimal) ((int) m_Chart.Margins.Bottom);
				// The enum value becomes the combo index, so MarginMode values must fall within
				// the three item indices.
				this.MarginFitComboBox.SelectedIndex = (int) this.m_Chart.MarginMode;
			}
		}

		/// <summary>
		/// Does nothing for a null object. Otherwise obj must be a Chart.
		/// </summary>
		public override void UpdateObject (ref object obj)
		{
			if (obj != null)
			{
				Chart chart = (Chart) obj;
				// The Right and Bottom spinners hold edge positions, not sizes. The rectangle's
				// width and height are their differences from Left and Top. For example, Left 10,
				// Top 5, Right 90, Bottom 80 gives location (10, 5) and size 80×75. Its Right and
				// Bottom properties then read back as 90 and 80 in UpdateFromObject.
				chart.Margins = new RectangleF (new PointF ((float) this.LeftMarginUpDown.Value, (float) this.TopMarginUpDown.Value), new SizeF ((float) (this.RightMarginUpDown.Value - this.LeftMarginUpDown.Value), (float) (this.BottomMarginUpDown.Value - this.TopMarginUpDown.Value)));
				// The selected index is cast straight to MarginMode. A selection of -1 would
				// produce an enum value matching no item.
				this.m_Chart.MarginMode = (MarginMode) this.MarginFitComboBox.SelectedIndex;
			}
		}

		#endregion
	}

	#endregion

}
