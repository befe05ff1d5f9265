/*
 * Shows a Legend in a property grid and offers a drop-down of predefined legend styles.
 * UpdateFromObject binds the legend, choosing a style in the combo applies it to that same legend,
 * and the grid is then refreshed to show the result.
 */
using System;

using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;


namespace Xceed.Chart.Core
{
#region LegendUserControl braces
#region LegendUserControl

[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
internal class LegendUserControl : Xceed.Chart.Utilities.UserControlBase
{
#region Constructor, Dispose
public LegendUserControl()
{
    // This call is required by the Windows.Forms Designer.
    InitializeComponent();
}

/// <summary>
/// Clean up any resources being used.
/// </summary>
protected override void Dispose( bool disposing )
{
    if( disposing )
    {
        if( components != null )
            components.Dispose();
    }
    base.Dispose( disposing );
}
#endregion

public override void UpdateFromObject( object obj )
{
    m_Legend = (Legend)obj;
    PropertyGrid.SelectedObject = m_Legend;
    // Clears the combo so that no style looks chosen for the new legend; if this raises
    // SelectedIndexChanged, the -1 guard there skips applying a style and only the grid refresh
    // runs.
    LegendStyleCombo.SelectedIndex = -1;
}

/// <summary>
/// Left empty because the grid and the style combo both edit m_Legend directly.
/// </summary>
public override void UpdateObject( ref object obj )
{
}

private void LegendStyleCombo_SelectedIndexChanged(object sender, System.EventArgs e)
{
    if( m_Legend != null && LegendStyleCombo.SelectedIndex != -1 )
    {
        string enumName = (string) LegendStyleCombo.SelectedItem;
        // Parsing ignores case; the items come from Enum.GetNames in the Load handler, so each
        // entry names a member.
        PredefinedLegendStyle nInitStyle = (PredefinedLegendStyle) Enum.Parse( typeof(PredefinedLegendStyle), enumName, true );
        m_Legend.SetPredefinedLegendStyle( nInitStyle );
    }

    PropertyGrid.Refresh();
}

private void LegendUserControl_Load(object sender, System.EventArgs e)
{
    LegendStyleCombo.Items.AddRange( Enum.GetNames( typeof(PredefinedLegendStyle) ));
}

#region Component Designer generated code
/// <summary>
/// Required method for Designer support - do not modify
/// the contents of this method with the code editor.
/// </summary>
private void InitializeComponent()
{
    this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
    this.Panel = new System.Windows.Forms.Panel();
    this.label1 = new System.Windows.Forms.Label();
    this.LegendStyleCombo = new System.Windows.Forms.ComboBox();
    this.Panel.SuspendLayout();
    this.SuspendLayout();
    // 
    // PropertyGrid
    // 
    this.PropertyGrid.CommandsVisibleIfAvailable = true;
    this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
    this.PropertyGrid.LargeButtons = false;
    this.PropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
    this.PropertyGrid.Location = new System.Drawing.Point(0, 0);
    this.PropertyGrid.Name = "PropertyGrid";
    this.PropertyGrid.Size = new System.Drawing.Size(312, 229);
    this.PropertyGrid.TabIndex = 4;
    this.PropertyGrid.Text = "PropertyGrid";
    this.PropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
    this.PropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
    // 
    // Panel
    // 
    this.Panel.Controls.Add(this.label1);
    this.Panel.Controls.Add(this.LegendStyleCombo);
    this.Panel.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.Panel.Location = new System.Drawing.Point(0, 229);
    this.Panel.Name = "Panel";
    this.Panel.Size = new System.Drawing.Size(312, 40);
    this.Panel.TabIndex = 5;
    // 
    // label1
    // 
    this.label1.Location = new System.Drawing.Point(7, 14);
    this.label1.Name = "label1";
    this.label1.Size = new System.Drawing.Size(151, 16);
    this.label1.TabIndex = 1;
    this.label1.Text = "Set Predefined Legend Style:";
    // 
    // LegendStyleCombo
    // 
    this.LegendStyleCombo.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
    this.LegendStyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.LegendStyleCombo.ItemHeight = 13;
    this.LegendStyleCombo.Location = new System.Drawing.Point(161, 9);
    this.LegendStyleCombo.Name = "LegendStyleCombo";
    this.LegendStyleCombo.Size = new System.Drawing.Size(142, 21);
    this.LegendStyleCombo.TabIndex = 0;
    this.LegendStyleCombo.SelectedIndexChanged += new System.EventHandler(this.LegendStyleCombo_SelectedIndexChanged);
    // 
    // LegendUserControl
    // 
    this.Controls.Add(this.PropertyGrid);
    this.Controls.Add(this.Panel);
    this.Name = "LegendUserControl";
    this.Size = new System.Drawing.Size(312, 269);
    this.Load += new System.EventHandler(this.LegendUserControl_Load);
    this.Panel.ResumeLayout(false);
    this.ResumeLayout(false);
}
#endregion

private System.Windows.Forms.Label label1;
private System.Windows.Forms.ComboBox LegendStyleCombo;

protected Legend m_Legend = null;

private System.Windows.Forms.Panel Panel;
private System.Windows.Forms.PropertyGrid PropertyGrid;

/// <summary>
/// Required by designer
/// </summary>
private System.ComponentModel.Container components = null;
}
#endregion
#endregion

}
