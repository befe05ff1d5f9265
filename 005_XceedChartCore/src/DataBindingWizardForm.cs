/*
 * Runs a design-time dialog with two tabs. The first manages the DataSet and DbDataAdapter
 * components in the designer container and previews their data. The second binds each data series
 * of a chart series to a column of a chosen data source. FillDataSourceCollections rebuilds both
 * source lists and the chart control's DataBindingManager sources in one pass, so the combo index
 * minus one equals the manager's source index. Selection handlers chain from chart to series to
 * the per-series panel, and edits in that panel are written straight into the DataSeries objects.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xceed.Chart.Utilities;
using Xceed.Chart.UIControls;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Hidden from editor completion lists. The form keeps its current chart, series, data source
	/// and schema in fields that the selection handlers overwrite in turn.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Never ) ]
	public class DataBindingWizardForm : System.Windows.Forms.Form
	{
		// Fields
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonDeleteDataSource;
		private System.Windows.Forms.Button buttonEditDataSource;
		private System.Windows.Forms.Button buttonNewDataSource;
		private System.Windows.Forms.CheckBox checkBoxPreviewData;
		private System.Windows.Forms.ComboBox comboBoxCharts;
		private System.Windows.Forms.ComboBox comboBoxDataSource;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.DataGrid dataGridPreviw;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ListBox listBoxDataSources;
		private System.Windows.Forms.ListBox listBoxSeries;
		/// <summary>
		/// Filled in row order by CreateControls, one entry per data series, and cleared on every
		/// rebuild of the panel.
		/// </summary>
		private System.Collections.ArrayList m_arrCheckBoxes;
		private System.Collections.ArrayList m_arrComboBoxes;
		private ChartControlBase m_ChartControlBase;
		private Chart m_CurrChart;
		/// <summary>
		/// Schema of the data source bound to the current chart. Only its first table's columns are
		/// offered in the column combos, and a null value offers none.
		/// </summary>
		private System.Data.DataSet m_CurrDataScheme;
		private DataSeriesCollection m_CurrDataSeriesCollection;
		/// <summary>
		/// The component picked on the Data Sources tab, looked up by its site name. It drives
		/// Edit, Delete and the preview grid.
		/// </summary>
		private System.ComponentModel.IComponent m_CurrentDataSource;
		private SeriesBase m_CurrSeries;
		private System.ComponentModel.Design.IDesignerHost m_DesignerHost;
		private System.ComponentModel.ISite m_Site;
		private System.Windows.Forms.Panel panelDataSeries;
		private Xceed.Chart.UIControls.TabControl tabControl1;
		private Xceed.Chart.UIControls.TabPage tabPageDataSeries;
		private Xceed.Chart.UIControls.TabPage tabPagePreviewData;

		// Methods
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public DataBindingWizardForm()
		{
			this.components = null;
			this.InitializeComponent();
		}

		/// <summary>
		/// The site must be non-null because GetService is called on it. A null designer host makes
		/// CreateNewConnection return false.
		/// </summary>
		public DataBindingWizardForm( ChartControlBase chartControlBase , ISite site )
		{
			this.components = null;
			this.InitializeComponent();
			this.m_CurrentDataSource = null;
			this.m_CurrChart = null;
			this.m_CurrSeries = null;
			this.m_CurrDataScheme = null;
			this.m_arrComboBoxes = new ArrayList();
			this.m_arrCheckBoxes = new ArrayList();
			this.m_ChartControlBase = chartControlBase;
			this.m_Site = site;
			this.m_DesignerHost = ( IDesignerHost ) this.m_Site.GetService( typeof(IDesignerHost) );
		}

		private void buttonCancel_Click( object sender , EventArgs e )
		{
			this.Close();
		}

		/// <summary>
		/// Destroys the connection only when no other listed adapter holds the same connection
		/// object, then destroys the select command, then the adapter itself. For example, with two
		/// adapters sharing one connection, deleting the first keeps the connection for the second.
		/// The lists are then rebuilt without the deleted adapter.
		/// </summary>
		private void buttonDeleteDataSource_Click( object sender , EventArgs e )
		{
			IDbDataAdapter currentDataSource = this.m_CurrentDataSource as IDbDataAdapter;
			if( ( currentDataSource.SelectCommand != null ) && ( currentDataSource.SelectCommand.Connection != null ) )
			{
				IDbConnection connection = currentDataSource.SelectCommand.Connection;
				IComponent component = null;
				bool bConnectionShared = false;
				// Connections are compared by reference, so two separate connection objects with
				// equal strings still count as unshared.
				foreach( object item in this.listBoxDataSources.Items )
				{
					component = this.m_DesignerHost.Container.Components[ item.ToString() ];
					if( ( component != this.m_CurrentDataSource ) && ( component is DbDataAdapter ) )
					{
						IDbDataAdapter otherAdapter = component as IDbDataAdapter;
						if( ( ( otherAdapter.SelectCommand != null ) && ( otherAdapter.SelectCommand.Connection != null ) ) && ( otherAdapter.SelectCommand.Connection == connection ) )
						{
							bConnectionShared = true;
							break;
						}
					}
				}
				if( !bConnectionShared )
				{
					this.m_DesignerHost.DestroyComponent( currentDataSource.SelectCommand.Connection as IComponent );
				}
			}
			if( currentDataSource.SelectCommand != null )
			{
				this.m_DesignerHost.DestroyComponent( currentDataSource.SelectCommand as IComponent );
			}
			this.m_DesignerHost.DestroyComponent( this.m_CurrentDataSource );
			this.m_CurrentDataSource = null;
			this.FillDataSourceCollections();
			this.UpdateButtons();
			this.UpdateDataPreview();
		}

		/// <summary>
		/// An OleDb adapter whose connection data source has the ".xls" extension reopens the Excel
		/// wizard. Any other adapter runs the first verb of its designer.
		/// </summary>
		private void buttonEditDataSource_Click( object sender , EventArgs e )
		{
			if( this.m_CurrentDataSource is OleDbDataAdapter )
			{
				OleDbDataAdapter currentDataSource = ( OleDbDataAdapter ) this.m_CurrentDataSource;
				if( ( ( currentDataSource.SelectCommand != null ) && ( currentDataSource.SelectCommand.Connection != null ) ) && ( Path.GetExtension( currentDataSource.SelectCommand.Connection.DataSource ) == ".xls" ) )
				{
					this.ShowExcelWizard( currentDataSource );
					this.UpdateDataPreview();
					return;
				}
			}
			this.m_DesignerHost.GetDesigner( this.m_CurrentDataSource ).Verbs[ 0 ].Invoke();
			this.UpdateDataPreview();
		}

		/// <summary>
		/// When creation succeeds, the lists are rebuilt and the last entry is selected. That fires
		/// listBoxDataSources_SelectedIndexChanged, which updates the current source, the buttons
		/// and the preview.
		/// </summary>
		private void buttonNewDataSource_Click( object sender , EventArgs e )
		{
			SelectDataAdapterForm selectDataAdapterForm = new SelectDataAdapterForm();
			if( selectDataAdapterForm.ShowDialog() == DialogResult.OK )
			{
				if( this.CreateNewConnection( selectDataAdapterForm.GetDataAdapterType() ) )
				{
					this.FillDataSourceCollections();
					this.listBoxDataSources.SelectedIndex = this.listBoxDataSources.Items.Count - 1;
				}
			}
			selectDataAdapterForm.Dispose();
		}

		private void checkBox_CheckedChanged( object sender , EventArgs e )
		{
			CheckBox box = sender as CheckBox;
			// Substring(2) strips the "CH" prefix that CreateControls puts on checkbox names,
			// recovering the data series name.
			this.m_CurrDataSeriesCollection.FindByName( box.Name.Substring( 2 ) ).m_bIsBind = box.Checked;
		}

		private void checkBoxPreviewData_CheckedChanged( object sender , EventArgs e )
		{
			this.UpdateDataPreview();
		}

		private void comboBox_TextChanged( object sender , EventArgs e )
		{
			ComboBox box = sender as ComboBox;
			// Substring(1) strips the "C" prefix from combo names. Both picked and typed text
			// reach this handler.
			this.m_CurrDataSeriesCollection.FindByName( box.Name.Substring( 1 ) ).m_sColumnName = box.Text;
		}

		private void comboBoxCharts_SelectedIndexChanged( object sender , EventArgs e )
		{
			this.FillChartSeries();
		}

		private void comboBoxDataSource_SelectedIndexChanged( object sender , EventArgs e )
		{
			if( this.m_CurrChart == null )
			{
				return;
			}
			// Index 0 is the "(none)" entry. Every other entry is shifted by one, because the
			// sources follow "(none)" in the same order they were added to the manager. Selecting
			// item 3, for example, stores index 2.
			if( this.comboBoxDataSource.SelectedIndex == 0 )
			{
				this.m_CurrChart.m_nDataSourceIndex = -1;
			}
			else
			{
				this.m_CurrChart.m_nDataSourceIndex = this.comboBoxDataSource.SelectedIndex - 1;
			}
			// The schema is reloaded and the panel rebuilt so the column combos list the newly
			// chosen source's columns.
			this.m_CurrDataScheme = this.m_ChartControlBase.m_DataBindingManager.GetDataScheme( this.m_CurrChart.m_nDataSourceIndex );
			this.FillDataSeriesPanel();
		}

		private void CreateControls()
		{
			this.m_arrComboBoxes.Clear();
			this.m_arrCheckBoxes.Clear();
			// Pixel sizes of the label, column combo and Bind checkbox in each row. Rows start at
			// y=8 and step by 24, so the third row sits at 8+2*24=56. The columns sit at x=2, 112
			// and 276.
			Size size = new Size( 0x66 , 0x15 );
			Size size2 = new Size( 0x9c , 0x15 );
			Size size3 = new Size( 0x30 , 0x15 );
			int y = 8;
			for( int i = 0 ; i < ((ArrayList)this.m_CurrDataSeriesCollection).Count ; i++ )
			{
				DataSeries series = ( DataSeries ) ((ArrayList)this.m_CurrDataSeriesCollection)[ i ];
				Label label = new Label();
				ComboBox box = new ComboBox();
				CheckBox box2 = new CheckBox();
				label.Location = new Point( 2 , y );
				label.Size = size;
				label.Text = series.Name;
				label.TextAlign = ContentAlignment.MiddleRight;
				box.Location = new Point( 0x70 , y );
				box.Size = size2;
				// Items and Text are set before the handlers are attached, so filling the row does
				// not write back into the series.
				this.FillComboCollection( box , series );
				box.Text = series.m_sColumnName;
				box.Name = "C" + series.Name;
				box.SelectedIndexChanged += new EventHandler( this.comboBox_TextChanged );
				box.TextChanged += new EventHandler( this.comboBox_TextChanged );
				box2.Location = new Point( 0x114 , y );
				box2.Name = "CH" + series.Name;
				box2.Size = size3;
				box2.Text = "Bind";
				box2.Checked = series.m_bIsBind;
				box2.CheckedChanged += new EventHandler( this.checkBox_CheckedChanged );
				this.panelDataSeries.Controls.Add( label );
				this.panelDataSeries.Controls.Add( box );
				this.panelDataSeries.Controls.Add( box2 );
				this.m_arrComboBoxes.Add( box );
				this.m_arrCheckBoxes.Add( box2 );
				y += 0x18;
			}
		}

		/// <summary>
		/// A DBNull type stands for the Excel choice and goes to the Excel wizard. Otherwise the
		/// adapter is created inside a designer transaction and its Text property is set to its
		/// site name when that property is a string. Its first designer verb then runs. If it still
		/// has no SelectCommand afterwards, it is destroyed and false is returned.
		/// </summary>
		private bool CreateNewConnection( Type dataAdapterType )
		{
			if( this.m_DesignerHost == null )
			{
				return false;
			}
			if( dataAdapterType == typeof( DBNull ) )
			{
				return this.ShowExcelWizard( null );
			}
			DbDataAdapter adapter = null;
			using( DesignerTransaction transaction = this.m_DesignerHost.CreateTransaction( "Creating new " + dataAdapterType.ToString() ) )
			{
				adapter = ( DbDataAdapter ) this.m_DesignerHost.CreateComponent( dataAdapterType );
				PropertyDescriptor descriptor = TypeDescriptor.GetProperties( adapter )[ "Text" ];
				if( ( descriptor != null ) && ( descriptor.PropertyType == typeof( string ) ) )
				{
					descriptor.SetValue( adapter , adapter.Site.Name );
				}
				transaction.Commit();
			}
			this.m_DesignerHost.Activate();
			if( adapter != null )
			{
				this.m_DesignerHost.GetDesigner( adapter ).Verbs[ 0 ].Invoke();
			}
			if( ( ( IDbDataAdapter ) adapter ).SelectCommand == null )
			{
				this.m_DesignerHost.DestroyComponent( adapter );
				return false;
			}
			return true;
		}

		private void DatabaseWizard_Load( object sender , EventArgs e )
		{
			this.FillDataSourceCollections();
			this.FillChartCombo();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( this.components != null ) )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Item 0 is "(none)" and the charts follow in m_Charts order, so SelectedIndex minus one
		/// is the chart index. Setting index 0 after Clear fires FillChartSeries.
		/// </summary>
		private void FillChartCombo()
		{
			this.comboBoxCharts.Items.Clear();
			this.comboBoxCharts.Items.Add( "(none)" );
			foreach( Chart chart in ( ArrayList ) this.m_ChartControlBase.m_Charts )
			{
				this.comboBoxCharts.Items.Add( chart.m_sName );
			}
			this.comboBoxCharts.SelectedIndex = 0;
		}

		/// <summary>
		/// Reloads the schema only when the data source combo disagrees with the chart's stored
		/// index or no schema is loaded. Moving the combo fires its handler, which writes the index
		/// back and rebuilds the panel. Selecting the first series then fires FillDataSeriesPanel.
		/// </summary>
		private void FillChartSeries()
		{
			this.listBoxSeries.Items.Clear();
			int nChart = this.comboBoxCharts.SelectedIndex - 1;
			if( nChart < 0 )
			{
				this.m_CurrChart = null;
				this.FillDataSeriesPanel();
			}
			else
			{
				this.m_CurrChart = this.m_ChartControlBase.m_Charts[ nChart ];
				if( ( ( this.comboBoxDataSource.SelectedIndex - 1 ) != this.m_CurrChart.m_nDataSourceIndex ) || ( this.m_CurrDataScheme == null ) )
				{
					this.m_CurrDataScheme = this.m_ChartControlBase.m_DataBindingManager.GetDataScheme( this.m_CurrChart.m_nDataSourceIndex );
					// Valid indices run from 0 to Items.Count-2 because the combo holds the extra
					// "(none)" entry. With three sources the combo has four items, so indices 0 to
					// 2 are accepted. Other values select "(none)", and if the selection changes,
					// the handler sets the chart's index to -1.
					if( ( this.m_CurrChart.m_nDataSourceIndex > -1 ) && ( this.m_CurrChart.m_nDataSourceIndex < this.comboBoxDataSource.Items.Count - 1 ) )
					{
						this.comboBoxDataSource.SelectedIndex = this.m_CurrChart.m_nDataSourceIndex + 1;
					}
					else
					{
						this.comboBoxDataSource.SelectedItem = "(none)";
					}
				}
				foreach( SeriesBase series in ( ArrayList ) this.m_CurrChart.m_Series )
				{
					this.listBoxSeries.Items.Add( series.m_sName );
				}
				if( this.listBoxSeries.Items.Count > 0 )
				{
					this.listBoxSeries.SelectedIndex = 0;
				}
			}
		}

		private void FillComboCollection( ComboBox comboBox , DataSeries dataSeries )
		{
			// The empty first entry lets a data series be left without a column. Only columns
			// whose type the series accepts follow it.
			comboBox.Items.Add( "" );
			if( ( this.m_CurrDataScheme != null ) && ( this.m_CurrDataScheme.Tables.Count >= 1 ) )
			{
				foreach( DataColumn column in this.m_CurrDataScheme.Tables[ 0 ].Columns )
				{
					if( dataSeries.IsCompatibleType( column.DataType ) )
					{
						comboBox.Items.Add( column.ColumnName );
					}
				}
			}
		}

		private void FillDataSeriesPanel()
		{
			// The panel stays hidden while its controls are replaced and is shown again in both
			// branches.
			this.panelDataSeries.Visible = false;
			this.panelDataSeries.Controls.Clear();
			if( ( this.m_CurrChart == null ) || ( this.listBoxSeries.SelectedIndex == -1 ) )
			{
				this.m_CurrSeries = null;
				this.panelDataSeries.Visible = true;
			}
			else
			{
				this.m_CurrSeries = this.m_CurrChart.m_Series[ this.listBoxSeries.SelectedIndex ];
				this.m_CurrDataSeriesCollection = this.m_CurrSeries.GetDataSeries( DataSeriesMask.All , DataSeriesMask.None , false );
				// Back-pointers are set before CreateControls reads the collection to build one
				// row per data series.
				this.m_CurrDataSeriesCollection.UpdateBackpointers( this.m_ChartControlBase );
				this.CreateControls();
				this.panelDataSeries.Visible = true;
			}
		}

		private void FillDataSourceCollections()
		{
			// The selected name is remembered before Clear so the same source can be reselected by
			// name. If it is gone, the combo falls back to "(none)".
			string selectedName = "";
			if( this.comboBoxDataSource.SelectedIndex != -1 )
			{
				selectedName = this.comboBoxDataSource.SelectedItem.ToString();
			}
			this.comboBoxDataSource.Items.Clear();
			this.listBoxDataSources.Items.Clear();
			// The manager's list is rebuilt in container order alongside both UI lists, which
			// keeps the combo-index-minus-one mapping valid.
			this.m_ChartControlBase.DataBindingManager.m_DataSources.Clear();
			this.comboBoxDataSource.Items.Add( "(none)" );
			foreach( IComponent component in this.m_Site.Container.Components )
			{
				if( this.IsDataSource( component ) )
				{
					string name = component.Site.Name;
					this.comboBoxDataSource.Items.Add( name );
					this.listBoxDataSources.Items.Add( name );
					this.m_ChartControlBase.DataBindingManager.AddDataSource( component );
				}
			}
			if( this.comboBoxDataSource.Items.Contains( selectedName ) )
			{
				this.comboBoxDataSource.SelectedItem = selectedName;
			}
			else
			{
				this.comboBoxDataSource.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Returns an empty DataSet when nothing is selected. A DataSet component is returned
		/// itself. An adapter with non-empty command text fills a fresh set, and on failure the
		/// message is shown and whatever was filled is returned.
		/// </summary>
		private DataSet GetCurDataSet()
		{
			DataSet set = new DataSet();
			if( this.m_CurrentDataSource != null )
			{
				if( this.m_CurrentDataSource is DataSet )
				{
					set = ( DataSet ) this.m_CurrentDataSource;
				}
				if( this.m_CurrentDataSource is DbDataAdapter )
				{
					IDbDataAdapter adapter = this.m_CurrentDataSource as IDbDataAdapter;
					if( ( adapter.SelectCommand != null ) && ( adapter.SelectCommand.CommandText.Length > 0 ) )
					{
						try
						{
							((DbDataAdapter) this.m_CurrentDataSource).Fill(set);
						}
						catch( Exception exception )
						{
							System.Windows.Forms.MessageBox.Show( exception.Message , "Error" , MessageBoxButtons.OK , MessageBoxIcon.Hand );
						}
					}
				}
			}
			return set;
		}

		/// <summary>
		/// Edit and Delete start disabled until UpdateButtons enables them for a selected adapter.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( DataBindingWizardForm ) );
			this.dataGridPreviw = new System.Windows.Forms.DataGrid();
			this.tabControl1 = new Xceed.Chart.UIControls.TabControl();
			this.tabPagePreviewData = new Xceed.Chart.UIControls.TabPage();
			this.buttonDeleteDataSource = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxPreviewData = new System.Windows.Forms.CheckBox();
			this.listBoxDataSources = new System.Windows.Forms.ListBox();
			this.buttonEditDataSource = new System.Windows.Forms.Button();
			this.buttonNewDataSource = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.tabPageDataSeries = new Xceed.Chart.UIControls.TabPage();
			this.label5 = new System.Windows.Forms.Label();
			this.panelDataSeries = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBoxDataSource = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.listBoxSeries = new System.Windows.Forms.ListBox();
			this.comboBoxCharts = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridPreviw)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPagePreviewData.SuspendLayout();
			this.tabPageDataSeries.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridPreviw
			// 
			this.dataGridPreviw.CaptionVisible = false;
			this.dataGridPreviw.DataMember = "";
			this.dataGridPreviw.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridPreviw.Location = new System.Drawing.Point(160, 35);
			this.dataGridPreviw.Name = "dataGridPreviw";
			this.dataGridPreviw.ReadOnly = true;
			this.dataGridPreviw.Size = new System.Drawing.Size(384, 293);
			this.dataGridPreviw.TabIndex = 6;
			// 
			// tabControl1
			// 
			this.tabControl1.AllowTabReorder = false;
			this.tabControl1.Controls.Add(this.tabPagePreviewData);
			this.tabControl1.Controls.Add(this.tabPageDataSeries);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.SelectedTab = this.tabPagePreviewData;
			this.tabControl1.Size = new System.Drawing.Size(552, 384);
			this.tabControl1.TabIndex = 1;
			// 
			// tabPagePreviewData
			// 
			this.tabPagePreviewData.Caption = "Data Sources";
			this.tabPagePreviewData.Controls.Add(this.buttonDeleteDataSource);
			this.tabPagePreviewData.Controls.Add(this.label1);
			this.tabPagePreviewData.Controls.Add(this.checkBoxPreviewData);
			this.tabPagePreviewData.Controls.Add(this.listBoxDataSources);
			this.tabPagePreviewData.Controls.Add(this.dataGridPreviw);
			this.tabPagePreviewData.Controls.Add(this.buttonEditDataSource);
			this.tabPagePreviewData.Controls.Add(this.buttonNewDataSource);
			this.tabPagePreviewData.Controls.Add(this.label2);
			this.tabPagePreviewData.Name = "tabPagePreviewData";
			this.tabPagePreviewData.TabIndex = 0;
			this.tabPagePreviewData.Text = "Preview Data";
			// 
			// buttonDeleteDataSource
			// 
			this.buttonDeleteDataSource.Enabled = false;
			this.buttonDeleteDataSource.Location = new System.Drawing.Point(104, 328);
			this.buttonDeleteDataSource.Name = "buttonDeleteDataSource";
			this.buttonDeleteDataSource.Size = new System.Drawing.Size(48, 21);
			this.buttonDeleteDataSource.TabIndex = 4;
			this.buttonDeleteDataSource.Text = "Delete";
			this.buttonDeleteDataSource.Click += new System.EventHandler(this.buttonDeleteDataSource_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(160, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 21);
			this.label1.TabIndex = 5;
			this.label1.Text = "Data:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxPreviewData
			// 
			this.checkBoxPreviewData.Location = new System.Drawing.Point(160, 328);
			this.checkBoxPreviewData.Name = "checkBoxPreviewData";
			this.checkBoxPreviewData.Size = new System.Drawing.Size(120, 21);
			this.checkBoxPreviewData.TabIndex = 7;
			this.checkBoxPreviewData.Text = "Preview Data";
			this.checkBoxPreviewData.CheckedChanged += new System.EventHandler(this.checkBoxPreviewData_CheckedChanged);
			// 
			// listBoxDataSources
			// 
			this.listBoxDataSources.Location = new System.Drawing.Point(8, 35);
			this.listBoxDataSources.Name = "listBoxDataSources";
			this.listBoxDataSources.Size = new System.Drawing.Size(144, 290);
			this.listBoxDataSources.TabIndex = 1;
			this.listBoxDataSources.SelectedIndexChanged += new System.EventHandler(this.listBoxDataSources_SelectedIndexChanged);
			// 
			// buttonEditDataSource
			// 
			this.buttonEditDataSource.Enabled = false;
			this.buttonEditDataSource.Location = new System.Drawing.Point(56, 328);
			this.buttonEditDataSource.Name = "buttonEditDataSource";
			this.buttonEditDataSource.Size = new System.Drawing.Size(48, 21);
			this.buttonEditDataSource.TabIndex = 3;
			this.buttonEditDataSource.Text = "Edit";
			this.buttonEditDataSource.Click += new System.EventHandler(this.buttonEditDataSource_Click);
			// 
			// buttonNewDataSource
			// 
			this.buttonNewDataSource.Location = new System.Drawing.Point(8, 328);
			this.buttonNewDataSource.Name = "buttonNewDataSource";
			this.buttonNewDataSource.Size = new System.Drawing.Size(48, 21);
			this.buttonNewDataSource.TabIndex = 2;
			this.buttonNewDataSource.Text = "New";
			this.buttonNewDataSource.Click += new System.EventHandler(this.buttonNewDataSource_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 21);
			this.label2.TabIndex = 0;
			this.label2.Text = "Data Sources:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabPageDataSeries
			// 
			this.tabPageDataSeries.Caption = "Binding Data";
			this.tabPageDataSeries.Controls.Add(this.label5);
			this.tabPageDataSeries.Controls.Add(this.panelDataSeries);
			this.tabPageDataSeries.Controls.Add(this.label6);
			this.tabPageDataSeries.Controls.Add(this.comboBoxDataSource);
			this.tabPageDataSeries.Controls.Add(this.label4);
			this.tabPageDataSeries.Controls.Add(this.listBoxSeries);
			this.tabPageDataSeries.Controls.Add(this.comboBoxCharts);
			this.tabPageDataSeries.Controls.Add(this.label3);
			this.tabPageDataSeries.Name = "tabPageDataSeries";
			this.tabPageDataSeries.TabIndex = 0;
			this.tabPageDataSeries.Text = "Binding Data";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(160, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 16);
			this.label5.TabIndex = 6;
			this.label5.Text = "Data Series:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelDataSeries
			// 
			this.panelDataSeries.AutoScroll = true;
			this.panelDataSeries.AutoScrollMargin = new System.Drawing.Size( 0 , 8 );
			this.panelDataSeries.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panelDataSeries.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelDataSeries.Location = new System.Drawing.Point(160, 76);
			this.panelDataSeries.Name = "panelDataSeries";
			this.panelDataSeries.Size = new System.Drawing.Size(384, 277);
			this.panelDataSeries.TabIndex = 7;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(160, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(112, 21);
			this.label6.TabIndex = 4;
			this.label6.Text = "Bind to data source:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxDataSource
			// 
			this.comboBoxDataSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDataSource.Location = new System.Drawing.Point(272, 24);
			this.comboBoxDataSource.Name = "comboBoxDataSource";
			this.comboBoxDataSource.Size = new System.Drawing.Size(152, 21);
			this.comboBoxDataSource.TabIndex = 5;
			this.comboBoxDataSource.SelectedIndexChanged += new System.EventHandler(this.comboBoxDataSource_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 56);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 16);
			this.label4.TabIndex = 2;
			this.label4.Text = "Chart Series:";
			// 
			// listBoxSeries
			// 
			this.listBoxSeries.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.listBoxSeries.Location = new System.Drawing.Point(8, 76);
			this.listBoxSeries.Name = "listBoxSeries";
			this.listBoxSeries.Size = new System.Drawing.Size(144, 277);
			this.listBoxSeries.TabIndex = 3;
			this.listBoxSeries.SelectedIndexChanged += new System.EventHandler(this.listBoxSeries_SelectedIndexChanged);
			// 
			// comboBoxCharts
			// 
			this.comboBoxCharts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCharts.Location = new System.Drawing.Point(8, 24);
			this.comboBoxCharts.Name = "comboBoxCharts";
			this.comboBoxCharts.Size = new System.Drawing.Size(144, 21);
			this.comboBoxCharts.TabIndex = 1;
			this.comboBoxCharts.SelectedIndexChanged += new System.EventHandler(this.comboBoxCharts_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "Chart";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(448, 392);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(104, 24);
			this.buttonClose.TabIndex = 0;
			this.buttonClose.Text = "Close";
			this.buttonClose.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// DataBindingWizardForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5 , 13 );
			this.ClientSize = new System.Drawing.Size(554, 423);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ( ( System.Drawing.Icon ) ( resources.GetObject( "$this.Icon" ) ) );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DataBindingWizardForm";
			this.ShowInTaskbar = false;
			this.Text = "Xceed Chart DataBinding Wizard";
			this.Load += new System.EventHandler(this.DatabaseWizard_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridPreviw)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPagePreviewData.ResumeLayout(false);
			this.tabPageDataSeries.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private bool IsDataSource( IComponent component )
		{
			// Only DataSet and DbDataAdapter components are listed as data sources.
			return ( ( component is DataSet ) || ( component is DbDataAdapter ) );
		}

		private void listBoxDataSources_SelectedIndexChanged( object sender , EventArgs e )
		{
			// The list holds site names, so the component is looked up by name in the designer
			// container.
			this.m_CurrentDataSource = this.m_DesignerHost.Container.Components[ this.listBoxDataSources.SelectedItem.ToString() ];
			this.UpdateButtons();
			this.UpdateDataPreview();
		}

		private void listBoxSeries_SelectedIndexChanged( object sender , EventArgs e )
		{
			this.FillDataSeriesPanel();
		}

		private bool ShowExcelWizard( OleDbDataAdapter oleDbDataAdapter )
		{
			ExcelDataWizard wizard = new ExcelDataWizard( this.m_Site , oleDbDataAdapter );
			// Only DialogResult.No counts as failure. Any other result, Cancel included, returns
			// true. A null adapter asks the wizard to create a new source.
			if( wizard.ShowDialog() == DialogResult.No )
			{
				return false;
			}
			return true;
		}

		private void UpdateButtons()
		{
			this.buttonEditDataSource.Enabled = false;
			this.buttonDeleteDataSource.Enabled = false;
			// Only adapters can be edited or deleted. A selected DataSet leaves both buttons
			// disabled.
			if( ( this.m_CurrentDataSource != null ) && ( this.m_CurrentDataSource is DbDataAdapter ) )
			{
				this.buttonEditDataSource.Enabled = true;
				this.buttonDeleteDataSource.Enabled = true;
			}
		}

		private void UpdateDataPreview()
		{
			// Nothing happens while the box is unchecked, so the grid keeps its last binding.
			if( this.checkBoxPreviewData.Checked )
			{
				DataSet curDataSet = this.GetCurDataSet();
				string dataMember = "";
				// With exactly one table, it is used as the DataMember so the grid shows its rows
				// directly. An empty member shows the set's table list instead.
				if( curDataSet.Tables.Count == 1 )
				{
					dataMember = curDataSet.Tables[ 0 ].TableName;
				}
				this.dataGridPreviw.SetDataBinding( curDataSet , dataMember );
			}
		}
	}
}
