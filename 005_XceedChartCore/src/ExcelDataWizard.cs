/*
 * A Windows Forms dialog that points an OleDbDataAdapter at a worksheet, or a cell range in one,
 * of an .xls workbook read through the Jet OLE DB provider. Picking a file fills the worksheet
 * list from the workbook's table schema and resets the range to the whole sheet. On load, an
 * existing adapter connection is parsed back into the controls. Configure writes the SELECT text
 * and connection string into the adapter's command and connection, creating any that are missing
 * through the designer host.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;

using System.Data;

using System.Data.OleDb;
using System.Data.OracleClient;

using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;


#endregion Using directives

namespace Xceed.Chart.Core
{
  [EditorBrowsable( EditorBrowsableState.Never )]
  internal class ExcelDataWizard : System.Windows.Forms.Form
  {

    // Methods
    private void AfterOpenFile()
    {
      this.textBoxFile.Text = this.openFileDialog1.FileName;
      string[] excelSheetNames = this.GetExcelSheetNames( this.openFileDialog1.FileName );
      this.checkBoxAutoRange.Checked = true;
      this.textBoxFrom.Text = "A1";
      this.textBoxTo.Text = "B2";
      if ( excelSheetNames != null )
      {
        this.comboBoxWorksheets.Items.Clear();
        this.comboBoxWorksheets.Items.AddRange( excelSheetNames );
        if ( this.comboBoxWorksheets.Items.Count > 0 )
        {
          this.comboBoxWorksheets.SelectedIndex = 0;
        }
      }
    }

    private void buttonCancel_Click( object sender, EventArgs e )
    {
      this.Close();
    }

    private void buttonCreate_Click( object sender, EventArgs e )
    {
      // The dialog's FileName stays empty until a file is chosen or restored on load, so that is
      // the check for "no file".
      if ( this.openFileDialog1.FileName == "" )
      {
        MessageBox.Show( "Select Microsoft Excel file first.", "No File Selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
      }
      else if ( this.comboBoxWorksheets.SelectedItem == null )
      {
        MessageBox.Show( "Select a worksheet first.", "No Worksheet Selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
      }
      else
      {
        // Runs only when both a file and a worksheet are set, because ConfigureDataAdapter reads
        // both without checking them.
        this.ConfigureDataAdapter();
        this.Close();
      }
    }

    private void buttonOpenFile_Click( object sender, EventArgs e )
    {
      if ( this.openFileDialog1.ShowDialog() == DialogResult.OK )
      {
        this.AfterOpenFile();
      }
    }

    private void checkBoxAutoRange_CheckedChanged( object sender, EventArgs e )
    {
      if ( this.checkBoxAutoRange.Checked )
      {
        this.textBoxFrom.Enabled = false;
        this.textBoxTo.Enabled = false;
      }
      else
      {
        this.textBoxFrom.Enabled = true;
        this.textBoxTo.Enabled = true;
      }
    }

    /// <summary>
    /// Reuses the adapter, its SelectCommand and that command's Connection where they exist and
    /// creates only the missing ones, so existing objects keep their identity. New objects come
    /// from the designer host, so they are sited as components of the design surface.
    /// </summary>
    private void ConfigureDataAdapter()
    {
      OleDbDataAdapter component;
      OleDbConnection connection;
      OleDbCommand command;
      if ( this.m_OleDbDataAdapter == null )
      {
        component = ( OleDbDataAdapter )this.m_DesignerHost.CreateComponent( typeof( OleDbDataAdapter ) );
        connection = ( OleDbConnection )this.m_DesignerHost.CreateComponent( typeof( OleDbConnection ) );
        command = ( OleDbCommand )this.m_DesignerHost.CreateComponent( typeof( OleDbCommand ) );
      }
      else
      {
        component = this.m_OleDbDataAdapter;
        if ( component.SelectCommand == null )
        {
          command = ( OleDbCommand )this.m_DesignerHost.CreateComponent( typeof( OleDbCommand ) );
          connection = ( OleDbConnection )this.m_DesignerHost.CreateComponent( typeof( OleDbConnection ) );
        }
        else
        {
          command = component.SelectCommand;
          if ( command.Connection == null )
          {
            connection = ( OleDbConnection )this.m_DesignerHost.CreateComponent( typeof( OleDbConnection ) );
          }
          else
          {
            connection = command.Connection;
          }
        }
      }
      // Wiring is done again even for reused objects, so that newly created ones are attached.
      component.SelectCommand = command;
      command.Connection = connection;
      string table = this.comboBoxWorksheets.SelectedItem.ToString();
      if ( !this.checkBoxAutoRange.Checked )
      {
        // Any "]" is removed from the cell texts so they cannot close the bracketed table name
        // early. For example, sheet "Sheet1$" with A1 and B2 gives "Sheet1$A1:B2".
        table = ( ( table + this.textBoxFrom.Text.Replace( "]", "" ) ) + ":" ) + this.textBoxTo.Text.Replace( "]", "" );
      }
      command.CommandText = "Select * From [" + table + "]";
      OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder();
      // Uses the same provider and extended properties as GetExcelSheetNames, so the sheet names
      // it lists resolve here.
      builder.Provider = "Microsoft.Jet.OLEDB.4.0";
      builder.DataSource = this.openFileDialog1.FileName;
      builder[ "Extended Properties" ] = "Excel 8.0";
      connection.ConnectionString = builder.ConnectionString;
    }

    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( this.components != null ) )
      {
        this.components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void ExcelDataWizard_Load( object sender, EventArgs e )
    {
      // Each link in the chain is checked, because an adapter given by the designer may lack a
      // command, a connection or a data source.
      if ( ( this.m_OleDbDataAdapter != null ) && ( this.m_OleDbDataAdapter.SelectCommand != null ) && ( this.m_OleDbDataAdapter.SelectCommand.Connection != null ) && ( this.m_OleDbDataAdapter.SelectCommand.Connection.DataSource != null ) )
      {
        this.openFileDialog1.FileName = this.m_OleDbDataAdapter.SelectCommand.Connection.DataSource;
        // AfterOpenFile runs first and sets the defaults, which the parsed sheet and range then
        // overwrite.
        this.AfterOpenFile();
        try
        {
          string from;
          string to;
          string text = this.m_OleDbDataAdapter.SelectCommand.CommandText;
          string curSheet = this.GetCurSheet( text, out from, out to );
          this.comboBoxWorksheets.SelectedItem = curSheet;
          if ( from != null )
          {
            this.checkBoxAutoRange.Checked = false;
            this.textBoxFrom.Text = from;
            this.textBoxTo.Text = to;
          }
        }
        catch ( Exception )
        {
        }
      }
    }

    /// <summary>
    /// Parses text of the form "... [Sheet$From:To]". The returned sheet name keeps the "$":
    /// "[Sheet1$A1:B2]" gives "Sheet1$", with from "A1" and to "B2". When "]" follows the "$"
    /// straight away, as in "[Sheet1$]", from and to stay null, which means the whole sheet.
    /// </summary>
    private string GetCurSheet( string SQLStatement, out string from, out string to )
    {
      from = null;
      to = null;
      int openIndex = SQLStatement.IndexOf( '[' );
      int closeIndex = SQLStatement.IndexOf( ']' );
      int dollarIndex = SQLStatement.IndexOf( '$' );
      string sheet = SQLStatement.Substring( openIndex + 1, dollarIndex - openIndex );
      if ( ( dollarIndex + 1 ) != closeIndex )
      {
        int colonIndex = SQLStatement.IndexOf( ':' );
        from = SQLStatement.Substring( dollarIndex + 1, ( colonIndex - dollarIndex ) - 1 );
        to = SQLStatement.Substring( colonIndex + 1, ( closeIndex - colonIndex ) - 1 );
      }
      return sheet;
    }

    /// <summary>
    /// Opens a Jet connection to the workbook and returns the TABLE_NAME of each row in its table
    /// schema, in row order. It returns null if the schema table is null or if anything throws,
    /// such as an unreadable file.
    /// </summary>
    private string[] GetExcelSheetNames( string excelFile )
    {
      OleDbConnection connection = null;
      DataTable oleDbSchemaTable = null;
      string[] result;
      try
      {
        OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder();
        builder.Provider = "Microsoft.Jet.OLEDB.4.0";
        builder.DataSource = excelFile;
        builder[ "Extended Properties" ] = "Excel 8.0";
        connection = new OleDbConnection( builder.ConnectionString );
        connection.Open();
        oleDbSchemaTable = connection.GetOleDbSchemaTable( OleDbSchemaGuid.Tables, null );
        if ( oleDbSchemaTable == null )
        {
          return null;
        }
        string[] sheetNames = new string[ oleDbSchemaTable.Rows.Count ];
        int i = 0;
        foreach ( DataRow row in oleDbSchemaTable.Rows )
        {
          sheetNames[ i ] = row[ "TABLE_NAME" ].ToString();
          i++;
        }
        result = sheetNames;
      }
      catch
      {
        result = null;
      }
      finally
      {
        if ( connection != null )
        {
          connection.Close();
          connection.Dispose();
        }
        if ( oleDbSchemaTable != null )
        {
          oleDbSchemaTable.Dispose();
        }
      }
      return result;
    }


    private void InitializeComponent()
    {
      System.Resources.ResourceManager Ressource = new System.Resources.ResourceManager(typeof(Xceed.Chart.Core.ExcelDataWizard));
      this.textBoxFile = new System.Windows.Forms.TextBox();
      this.buttonOpenFile = new System.Windows.Forms.Button();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.buttonCreate = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.checkBoxAutoRange = new System.Windows.Forms.CheckBox();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.textBoxFrom = new System.Windows.Forms.TextBox();
      this.textBoxTo = new System.Windows.Forms.TextBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.label2 = new System.Windows.Forms.Label();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.comboBoxWorksheets = new System.Windows.Forms.ComboBox();
      this.groupBox1.SuspendLayout();
      base.SuspendLayout();
      this.textBoxFile.Location = new System.Drawing.Point(8, 32);
      this.textBoxFile.Name = "textBoxFile";
      this.textBoxFile.ReadOnly = true;
      this.textBoxFile.Size = new System.Drawing.Size(304, 20);
      this.textBoxFile.TabIndex = 1;
      this.textBoxFile.Text = "";
      this.buttonOpenFile.Location = new System.Drawing.Point(312, 32);
      this.buttonOpenFile.Name = "buttonOpenFile";
      this.buttonOpenFile.Size = new System.Drawing.Size(24, 20);
      this.buttonOpenFile.TabIndex = 2;
      this.buttonOpenFile.Text = "...";
      this.buttonOpenFile.Click += new System.EventHandler(this.buttonOpenFile_Click);
      this.openFileDialog1.Filter = "Microsoft Excel Files (*.xls)|*.xls";
      this.buttonCreate.Location = new System.Drawing.Point(224, 112);
      this.buttonCreate.Name = "buttonCreate";
      this.buttonCreate.Size = new System.Drawing.Size(112, 24);
      this.buttonCreate.TabIndex = 6;
      this.buttonCreate.Text = "Configure";
      this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
      this.label1.Location = new System.Drawing.Point(8, 64);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(64, 23);
      this.label1.TabIndex = 3;
      this.label1.Text = "Worksheet:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.checkBoxAutoRange.Checked = true;
      this.checkBoxAutoRange.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxAutoRange.Location = new System.Drawing.Point(16, 16);
      this.checkBoxAutoRange.Name = "checkBoxAutoRange";
      this.checkBoxAutoRange.Size = new System.Drawing.Size(0x40, 20);
      this.checkBoxAutoRange.TabIndex = 0;
      this.checkBoxAutoRange.Text = "Entire";
      this.checkBoxAutoRange.CheckedChanged += new System.EventHandler(this.checkBoxAutoRange_CheckedChanged);
      this.label3.Location = new System.Drawing.Point(80, 16);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(0x28, 20);
      this.label3.TabIndex = 1;
      this.label3.Text = "From:";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.label4.Location = new System.Drawing.Point(80, 40);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(0x28, 20);
      this.label4.TabIndex = 3;
      this.label4.Text = "To:";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.textBoxFrom.Enabled = false;
      this.textBoxFrom.Location = new System.Drawing.Point(128, 16);
      this.textBoxFrom.Name = "textBoxFrom";
      this.textBoxFrom.Size = new System.Drawing.Size(0x38, 20);
      this.textBoxFrom.TabIndex = 2;
      this.textBoxFrom.Text = "A1";
      this.textBoxTo.Enabled = false;
      this.textBoxTo.Location = new System.Drawing.Point(128, 40);
      this.textBoxTo.Name = "textBoxTo";
      this.textBoxTo.Size = new System.Drawing.Size(0x38, 20);
      this.textBoxTo.TabIndex = 4;
      this.textBoxTo.Text = "B2";
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.label4);
      this.groupBox1.Controls.Add(this.textBoxTo);
      this.groupBox1.Controls.Add(this.textBoxFrom);
      this.groupBox1.Controls.Add(this.checkBoxAutoRange);
      this.groupBox1.Location = new System.Drawing.Point(8, 96);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(200, 72);
      this.groupBox1.TabIndex = 5;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Range:";
      this.label2.Location = new System.Drawing.Point(8, 8);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(0x70, 0x17);
      this.label2.TabIndex = 0;
      this.label2.Text = "Microsoft Excel File:";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.No;
      this.buttonCancel.Location = new System.Drawing.Point(224, 144);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(112, 24);
      this.buttonCancel.TabIndex = 7;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      this.comboBoxWorksheets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxWorksheets.Location = new System.Drawing.Point(72, 64);
      this.comboBoxWorksheets.Name = "comboBoxWorksheets";
      this.comboBoxWorksheets.Size = new System.Drawing.Size(0x88, 0x15);
      this.comboBoxWorksheets.TabIndex = 4;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      base.ClientSize = new System.Drawing.Size(346, 0xaf);
      base.Controls.Add(this.comboBoxWorksheets);
      base.Controls.Add(this.buttonCancel);
      base.Controls.Add(this.label2);
      base.Controls.Add(this.groupBox1);
      base.Controls.Add(this.label1);
      base.Controls.Add(this.buttonCreate);
      base.Controls.Add(this.buttonOpenFile);
      base.Controls.Add(this.textBoxFile);
      base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      base.Icon = ( ( System.Drawing.Icon )( Ressource.GetObject( "$this.Icon" ) ) );
      base.MaximizeBox = false;
      base.MinimizeBox = false;
      this.Name = "ExcelDataWizard";
      this.Text = "Bind to Microsoft Excel File";
      base.Load += new System.EventHandler(this.ExcelDataWizard_Load);
      this.groupBox1.ResumeLayout(false);
      base.ResumeLayout(false);
    }


    // Fields
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonCreate;
    private System.Windows.Forms.Button buttonOpenFile;
    private System.Windows.Forms.CheckBox checkBoxAutoRange;
    private System.Windows.Forms.ComboBox comboBoxWorksheets;
    private System.ComponentModel.Container components;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    /// <summary>
    /// Only the two-argument constructor sets this. ConfigureDataAdapter relies on it to create
    /// missing components.
    /// </summary>
    private IDesignerHost m_DesignerHost;
    /// <summary>
    /// The adapter that is read on load and written by Configure. It may be null, and then a new
    /// one is created.
    /// </summary>
    private OleDbDataAdapter m_OleDbDataAdapter;
    private ISite m_Site;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.TextBox textBoxFile;
    private System.Windows.Forms.TextBox textBoxFrom;
    private System.Windows.Forms.TextBox textBoxTo;

    // Methods
    public ExcelDataWizard()
    {
      this.components = null;
      this.InitializeComponent();
    }

    public ExcelDataWizard( ISite site, OleDbDataAdapter oleDbDataAdapter )
    {
      this.components = null;
      this.InitializeComponent();
      this.m_OleDbDataAdapter = oleDbDataAdapter;
      this.m_Site = site;
      // Needs a non-null site that can provide IDesignerHost, since the cast result is used by
      // ConfigureDataAdapter.
      this.m_DesignerHost = ( IDesignerHost )this.m_Site.GetService( typeof( IDesignerHost ) );
    }
  }
}
