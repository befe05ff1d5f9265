using System;
using System.CodeDom;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Data.Common;
using System.Data;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.UIControls;

using System.Reflection;
using System.Security.Permissions;

namespace Xceed.Chart
{
/// <summary>
/// Exposes a dual COM interface, so members are reachable from COM clients by name and by vtable
/// slot.
/// </summary>
[ClassInterface( ClassInterfaceType.AutoDual )]
[Designer (typeof(ChartControlDesigner))]
[DesignerSerializer (typeof(ChartControlSerializer),typeof(CodeDomSerializer))]
[ToolboxBitmapAttribute(typeof(ChartControl))]
[ToolboxItem (true)]
public class ChartControl : Control , IFormControlCallback
{
	// EVENTS
	public event EventHandler ViewChange;

	// MEMBERS
	internal ChartControlBase				m_BaseControl;
	/// <summary>
	/// The state, wizard, print manager and image export are created once in InitControl, after
	/// m_BaseControl, because each constructor is handed the control or its base.
	/// </summary>
	ChartControlState						m_ControlState;
	Xceed.Chart.Core.ImageExport				m_ImageExport;
	PrintManager							m_PrintManager;
	ChartWizard								m_Wizard;
   
	// CONSTRUCTORS
	public ChartControl()
	{
		// The public constructor always checks the license. The internal overload lets library
		// code build a control without that check.
		InitControl( true );
	}
    
	internal ChartControl( bool bCheckLicense )
	{
		InitControl( bCheckLicense );
	}

	// ATTRIBUTES
	[Category("Xceed Chart for .NET"), Description("Chart background")]
	[DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
    public Background Background
	{
		// Background, charts, labels, legends, watermarks and settings are held by m_BaseControl.
		// This class forwards them so the designer can serialize them as properties of the
		// control.
		get { return m_BaseControl.Background; }
		set { m_BaseControl.Background = value; }
	}

	/// <summary>
	/// Hidden from the property grid because the chart draws its own background through the
	/// Background property.
	/// </summary>
	[Browsable(false)]
    public override System.Drawing.Image     BackgroundImage
	{
		get { return base.BackgroundImage; }
		set { base.BackgroundImage = value; }
	}

	[Category("Xceed Chart for .NET"), Description("Charts collection - contains the charts displayed in the control canvas")]
	[DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
    public ChartCollection Charts
	{
		get { return m_BaseControl.Charts; }
		set 
		{
			m_BaseControl.Charts = value;
		}
	}
    
	/// <summary>
	/// Hidden from the property grid. Setting the cursor here only changes the Windows Forms
	/// cursor.
	/// </summary>
	[Browsable(false)]
	public override System.Windows.Forms.Cursor Cursor
	{
		get { return base.Cursor; }
		set { base.Cursor = value; }
	}

	/// <summary>
	/// Serialized as Content, so the designer writes the manager's own properties rather than
	/// assigning a new instance. There is no setter.
	/// </summary>
	[Category("Xceed Chart for .NET"), Description("Controls the database integration of the chart control")]
	[DesignerSerializationVisibility (DesignerSerializationVisibility.Content)]
	public DataBindingManager DataBindingManager
	{
		get
		{
			return m_BaseControl.DataBindingManager;
		}
	}
	
	/// <summary>
	/// Hidden from serialization. It is built from m_BaseControl in InitControl and can't be
	/// replaced.
	/// </summary>
	[Category("Xceed Chart for .NET"), Description("Image export object - allows you to export chart images in various image formats.")]
	[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
	public Xceed.Chart.Core.ImageExport ImageExport
	{
		get 
		{ 
			return m_ImageExport; 
		}
	}

	[Category("Xceed Chart for .NET"), Description("Collection of interactivity operations - defines the way in which the control responds to user actions")]
	[DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
    public InteractivityOperationsCollection    InteractivityOperations
	{
		get { return m_BaseControl.InteractivityOperations; }
		set 
		{
			// A null assignment is ignored, so the getter never returns null through this
			// property.
			if (value != null)
				m_BaseControl.InteractivityOperations = value; 
		}
	}

	[Category("Xceed Chart for .NET"), Description("Labels collection - contains the labels displayed in the control canvas")]
	[DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
	public ChartLabelCollection Labels
	{
		get { return m_BaseControl.Labels; }
		set 
		{
			m_BaseControl.Labels = value;
		}
	}

	[Category("Xceed Chart for .NET"), Description("Legends collection - contains the legends displayed in the control canvas")]
	[DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
	public LegendCollection Legends
	{
		get { return m_BaseControl.Legends; }
		set 
		{
			m_BaseControl.Legends = value;
		}
	}

	[Category("Xceed Chart for .NET"), Description("Build in print manager")]
	[DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
	public PrintManager PrintManager
	{
		get
		{
			return m_PrintManager;
		}
		set
		{
			m_PrintManager = value;
		}
	}
	
	[Category("Xceed Chart for .NET"), Description("Chart settings")]
	[DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
	public Settings     Settings
	{
		get { return m_BaseControl.Settings; }
		set { m_BaseControl.Settings = value;}
	}

	/// <summary>
	/// Hidden and not browsable. Designer verbs pass this object to RaiseComponentChanged to mark
	/// the whole chart as changed.
	/// </summary>
	[Category("Xceed Chart for .NET"), Description("State of the chart control")]
	[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    [ Browsable ( false ) ]
	public ChartControlState State
	{
		get 
		{
			return m_ControlState;
		}
	}

	[Category("Xceed Chart for .NET"), Description("Watermarks collection - contains the watermarks displayed in the control canvas")]
	[DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
	public WatermarkCollection Watermarks
	{
		get { return m_BaseControl.Watermarks; }
		set 
		{
			m_BaseControl.Watermarks = value;
		}
	}

	[Category("Xceed Chart for .NET"), Description("Shows the build - in chart wizard, which can help you build a chart based on a chart template")]
	[Editor(typeof(WizardEditor), typeof(UITypeEditor))]
	[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
	public ChartWizard  Wizard
	{
		get
		{
			return m_Wizard;
		}
	}
    
	// METHODS
	private void ChartControl_Load(object sender, System.EventArgs e)
	{
		// Runs on HandleCreated rather than in the constructor. The device needs a window handle,
		// and the data binding events are reattached each time the handle is recreated.
		m_BaseControl.InitDevice(this);
        m_BaseControl.DataBindingManager.ReAttachEvents();

        // Data is only pulled after the device exists. At design time UpdateFromDataSources does
        // nothing.
        UpdateFromDataSources();
	}

	public void Clear()
	{
		m_BaseControl.Clear();
		// The interactivity operations are cleared separately, so Clear empties both the chart
		// content and the user-input behaviour.
		m_BaseControl.InteractivityOperations.Clear();
	}
    
	protected override void Dispose(bool disposing) 
	{
		base.Dispose(disposing );
	}

	/// <summary>
	/// Gets the chart at index Charts.ActiveChart
    /// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual object GetChart()
	{
        // ActiveChart may be out of range, for example -1 or past the end after charts are
        // removed. In that case this method returns null instead of throwing.
        int nIndex = m_BaseControl.Charts.ActiveChart;

        if (nIndex >= 0 && nIndex < m_BaseControl.Charts.Count)
        {
            return m_BaseControl.Charts[nIndex];
        }

        return null;
	}

	/// <summary>
	/// Gets the control Size
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual System.Drawing.Size GetControlDimensions()
	{
		return new Size(Width, Height);
	}

	public RectangleF GetControlViewport()
	{
		return m_BaseControl.GetControlViewport();
	}

	/// <summary>
	/// Gets the chart view at index Charts.ActiveChart
    /// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual Xceed.Chart.GraphicsCore.ViewBase GetView()
	{
        // Uses the same range check as GetChart. It returns null when there is no valid active
        // chart.
        int nIndex = m_BaseControl.Charts.ActiveChart;

        if (nIndex >= 0 && nIndex < m_BaseControl.Charts.Count)
        {
            return m_BaseControl.Charts[nIndex].View;
        }

        return null;
	}
		
	/// <summary>
	/// Represents the logic called when the user hits the chart background or any elements within the chart control.
    /// The values returned by this method will be propagated to the appropriate properties of the ChartMouseEventArgs.
	/// </summary> 
	public HitTestResult HitTest(int x, int y)
	{
		// If the scene does not exist yet, for example before the handle is created, no hit test
		// runs and the result carries element 0.
		Xceed.Chart.GraphicsCore.GraphicsDeviceBase graphicsDevice = m_BaseControl.m_ChartControlScene;

		ObjectDescription  objectDesc = new ObjectDescription();
		// We assume that there will be no object with nChartElemen == 0 since UNKNOWN is equal
		// to 0
		objectDesc.m_nChartElement = (ChartElement)0;

		// Test if the current cursor position hits an object.
		if (graphicsDevice != null)
		{
			EventSinkDescription lDescription = graphicsDevice.GetSelectedObject	(
				x, y
				);
			
			// A hit with no event sink leaves objectDesc at its default, element 0.
			if (lDescription.ObjectEventSink != null) 
			{
				lDescription.ObjectEventSink.GetObjectDescription(
					lDescription.ID, 
					ref objectDesc
					);
			}
		}

		return new HitTestResult(ref objectDesc, m_BaseControl);
	}

	private void InitControl( bool bCheckLicense )
	{
		if( bCheckLicense )
		{
			// The license is only verified at run time. In the designer, the designer's
			// constructor unlocks instead.
			if( LicenseManager.CurrentContext.UsageMode != LicenseUsageMode.Designtime )
				Licenser.VerifyLicense();
		}

		InitializeComponent();

		// The base control must be created before the wizard, print manager, state and image
		// export, because their constructors read it.
		m_BaseControl = new ChartControlBase( this );

		m_Wizard = new ChartWizard(this);
		m_PrintManager = new PrintManager (this);
		m_ControlState = new ChartControlState(this);
		m_ImageExport = new Xceed.Chart.Core.ImageExport(m_BaseControl);
	}

	private void InitializeComponent()
	{
		this.BackColor = SystemColors.Control;
        this.Name = "ChartControl";
		this.Size = new System.Drawing.Size(280,220);
		
		this.HandleCreated += new EventHandler(ChartControl_Load);
	}

	/// <summary>
	/// The FCC methods let an outside caller feed mouse input into the control's normal On*
	/// handlers, so the usual events and interactivity still fire.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void OnMouseDownFCC(MouseEventArgs mouseEventArgs)
	{
		OnMouseDown(mouseEventArgs);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void OnMouseEnterFCC(System.EventArgs eventArgs)
	{
		OnMouseEnter(eventArgs);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void OnMouseHoverFCC(System.EventArgs eventArgs)
	{
		OnMouseHover(eventArgs);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void OnMouseLeaveFCC(System.EventArgs eventArgs)
	{
		OnMouseLeave(eventArgs);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void OnMouseMoveFCC(MouseEventArgs mouseEventArgs)
	{
		OnMouseMove(mouseEventArgs);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void OnMouseUpFCC(MouseEventArgs mouseEventArgs)
	{
		OnMouseUp(mouseEventArgs);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public void OnMouseWheelFCC(MouseEventArgs mouseEventArgs)
	{
		OnMouseWheel(mouseEventArgs);
	}

	/// <summary>
	/// The base background is only painted when the scene is transparent. Otherwise the background
	/// paint is skipped, because the chart covers the whole client area.
	/// </summary>
	protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
	{
		if (m_BaseControl.m_ChartControlScene.m_bTransparentBackground)
		{
			base.OnPaintBackground(e);
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual void OnViewChange()
	{
        if ( ViewChange != null )
        {
            System.EventArgs e = new System.EventArgs() ;
            this.ViewChange( this, e );
        }
	}
	
	/// <summary>
	/// All dialog keys go to the base control, so the Control default handling, such as Tab focus
	/// moves, only happens if the base control does it.
	/// </summary>
	protected override bool ProcessDialogKey(System.Windows.Forms.Keys keys)
	{
		return m_BaseControl.ProcessDialogKey (keys);
	}

	public override void Refresh()
	{
		m_BaseControl.Refresh();
	}

	/// <summary>
	/// UpdateStyles is needed for a style change to reach an existing window.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void SetControlStyles (ControlStyles flag, bool value)
	{
		this.SetStyle (flag, value);
		this.UpdateStyles();
	}

	public bool ShowChartsEditor()
	{
		return m_BaseControl.ShowChartsEditor();
	}

	public bool ShowEditor()
	{
		return m_BaseControl.ShowEditor();
	}

	/// <summary>
	/// The form works on a copy. The collection is only replaced when the dialog isn't cancelled,
	/// and the method returns false on Cancel.
	/// </summary>
	public bool ShowInteractivityOperationsEditor()
    {
        InteractivityOperationsCollectionForm f = new InteractivityOperationsCollectionForm(true);
        
        f.m_CollectionIn = this.InteractivityOperations;

        if (f.ShowDialog() == DialogResult.Cancel)
            return false;

        this.InteractivityOperations = (InteractivityOperationsCollection)f.m_CollectionOut;
		return true;
	}

	public bool ShowLabelsEditor()
    {
		return m_BaseControl.ShowLabelsEditor();
	}

	public bool ShowLegendsEditor()
	{
		return m_BaseControl.ShowLegendsEditor();
	}

	public bool ShowSettingsEditor()
	{
		return m_BaseControl.ShowSettingsEditor();
	}

	public bool ShowWatermarksEditor()
	{
		return m_BaseControl.ShowWatermarksEditor();
	}

	/// <summary>
	/// Updates the plot with data from all bound data sources.
	/// </summary>
	public void UpdateFromDataSources()
	{
        // Data sources are not read in the designer, so bound data never fills the design-time
        // chart.
        if (!this.DesignMode)
        {
            m_BaseControl.DataBindingManager.UpdateChartControl();
        }
	}
}

/// <summary>
/// The ControlDesigner class gives us the ability to extend the design
/// interface of a specific control. We'll use it to create additional
/// verbs for invoking the charting wizard and print preview.
/// </summary>
internal class ChartControlDesigner : ControlDesigner, IDesignerSerializationProvider
{
    public ChartControlDesigner ()
    {
        // Unlocks the license for design-time use, which matches InitControl skipping verification
        // in Designtime mode.
        Licenser.Unlock();
    }

	[Serializable]
    public class DummySerializableType
    {
    }

	/// <summary>
	/// Unregisters the provider added in Initialize, so a disposed designer no longer takes part in
	/// serialization.
	/// </summary>
	protected override void Dispose (bool disposing) 
	{
        IDesignerSerializationManager dsm = (IDesignerSerializationManager)GetService(typeof(IDesignerSerializationManager));
        if (dsm != null)
        {
            dsm.RemoveSerializationProvider(this);
        }
		
        base.Dispose(disposing);
	}
 
	public object GetSerializer(IDesignerSerializationManager manager, object currentSerializer, Type objectType, Type serializerType)
    {
        // For the control's own collection properties, the serializer for the empty
        // DummySerializableType is returned instead of the usual collection serializer. Any other
        // type keeps currentSerializer.
        if (objectType == typeof(ChartCollection) ||
            objectType == typeof(LegendCollection) ||
            objectType == typeof(ChartLabelCollection) ||
            objectType == typeof(WatermarkCollection) ||
            objectType == typeof(InteractivityOperationsCollection))
        {
            PropertyDescriptor prop = manager.Context[typeof(PropertyDescriptor)] as PropertyDescriptor;
            if (prop != null && prop.ComponentType.IsAssignableFrom(Component.GetType()))
            {
                return manager.GetSerializer(typeof(DummySerializableType), serializerType);
            }
        }
        return currentSerializer;
    }

    public override void Initialize (IComponent component)
    {
        base.Initialize( component );
        IDesignerSerializationManager dsm = (IDesignerSerializationManager)GetService(typeof(IDesignerSerializationManager));
        if (dsm != null)
        {
            dsm.AddSerializationProvider(this);
        }
    }

    public void OnClearVerb (object sender, EventArgs e )
    {
        // Each of these verbs ends by raising ComponentChanged on a control property, so the
        // designer marks the document dirty and reserializes.
        ChartControl control = (ChartControl) Control;
        control.Clear();
        control.Refresh();
        
        // notify that parent properties d have changed ->
        PropertyDescriptor member = TypeDescriptor.GetProperties( Component ).Find( "State", true );
        RaiseComponentChanged( member, null, control.State );
    }

    public void OnComponentChanged (object sender, ComponentChangedEventArgs ce)
    {
        ((ChartControl) Control).Refresh();
    }

    public void OnPrintPreviewVerb (object sender, EventArgs e )
    {
        // A fresh PrintManager is used here, not the control's PrintManager property, so
        // design-time print settings are not kept.
        PrintManager printManager = new PrintManager( (ChartControl) Control );
        printManager.ShowDialog();
    }

    public void OnShowChartEditor(object sender, System.EventArgs e)
    {
        ChartControl control = (ChartControl)Control;
        control.ShowEditor();

        // notify that parent propertied d have changed ->
        PropertyDescriptor member = TypeDescriptor.GetProperties( Component ).Find( "State", true );
        this.RaiseComponentChanged( member, null, control.State ); 
    }

    public void OnShowDBDialog(object sender, System.EventArgs e)
    {
        ChartControl control = (ChartControl)Component;
        // The form is given the component's Site so the wizard can see the form's data components.
        // It is disposed after the modal dialog closes.
        Xceed.Chart.Core.DataBindingWizardForm form = new Xceed.Chart.Core.DataBindingWizardForm( control.m_BaseControl, Component.Site );
        form.ShowDialog();
        form.Dispose();
        
        // notify that parent propertied d have changed ->
        PropertyDescriptor member = TypeDescriptor.GetProperties( Component ).Find( "Charts", true );
        // Reports the change on "Charts", unlike the other verbs which use "State", because
        // binding alters the chart collection.
        this.RaiseComponentChanged( member, null, control.State ); 
    }

	public void OnShowExportDialog(object sender, System.EventArgs e)
	{
		ChartControl control = (ChartControl) Control;
		control.ImageExport.ShowDialog();

		// notify that parent propertied d have changed ->
        PropertyDescriptor member = TypeDescriptor.GetProperties( Component ).Find( "State", true );
        RaiseComponentChanged( member, null, control.State );
	}

    public void OnShowWizardVerb(object sender, EventArgs e )
    {
        ChartControl control = (ChartControl) Control;
        control.Wizard.ShowDialog();

        // notify that parent propertied d have changed ->
        PropertyDescriptor member = TypeDescriptor.GetProperties( Component ).Find( "State", true );
        RaiseComponentChanged( member, null, control.State );
    }

    /// <summary>
    /// The list is rebuilt on every access. Its order sets the order of the verbs in the designer
    /// menu.
    /// </summary>
    public override DesignerVerbCollection Verbs 
    {
        get
        {
            DesignerVerbCollection verbs = new DesignerVerbCollection();

			EventHandler eh = new EventHandler (OnShowWizardVerb);
			DesignerVerb verb = new DesignerVerb ("Chart Wizard...", eh);
            verbs.Add (verb);

			eh = new EventHandler(OnShowChartEditor);
			verb = new DesignerVerb("Chart Editor...", eh);
			verbs.Add(verb);

			eh = new EventHandler (OnClearVerb);
			verb = new DesignerVerb ("Clear Chart Control", eh);
			verbs.Add (verb);

			eh = new EventHandler (OnPrintPreviewVerb);
			verb = new DesignerVerb ("Print...", eh);
			verbs.Add (verb);

			eh = new EventHandler (OnShowExportDialog);
			verb = new DesignerVerb ("Image Export Dialog...", eh);
            verbs.Add (verb);

			eh = new EventHandler (OnShowDBDialog);
			verb = new DesignerVerb ("DataBinding Wizard...", eh);
			verbs.Add (verb);

			return verbs;
        }
    }
}

/// <summary>
/// Generates normal control code through the Control serializer. It then appends a
/// DataBindingManager.AddDataSources call listing the form's data components.
/// </summary>
internal class ChartControlSerializer : System.ComponentModel.Design.Serialization.CodeDomSerializer
{
    /// Deserializes the file from its CodeDom representation to its 
    /// runtime representation. This calls the control's
    /// base type's serializer to do the actual work of deserialization.
    public override object Deserialize(IDesignerSerializationManager manager, 
        Object codeDomObject)
    {
		// get the codedom serializer for the baseclass
		System.ComponentModel.Design.Serialization.CodeDomSerializer baseSerializer = 
			(System.ComponentModel.Design.Serialization.CodeDomSerializer)manager.GetSerializer(typeof(ChartControl).BaseType,
            typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer));

        // Deserialization is fully delegated. The appended AddDataSources statement is treated as
        // ordinary code.
        return baseSerializer.Deserialize(manager, codeDomObject);
    }

	private CodeExpression[] GetDataSources( Control control )
	{
		ArrayList dataSources = new ArrayList();
        
		// Requires a sited control in a container. Only DataSet and DbDataAdapter components are
		// listed, referenced by their site names in container order.
		foreach (IComponent component in control.Site.Container.Components)
		{
			if (   component is DataSet
				|| component is DbDataAdapter )
			{
				dataSources.Add( new CodeVariableReferenceExpression( component.Site.Name ) );
			}
		}

        return ( CodeExpression[] ) dataSources.ToArray( typeof( CodeExpression ) );
	}

    /// Serializes the object. This is responsible for producing a
    /// serialized representation of the object. Serialization support
    /// is provided through the manager param, which implements 
    /// IDesignerSerializationManager.
    public override object Serialize(IDesignerSerializationManager manager, Object value)
    {
        // First, we grab the base designer class's codeDomSerializer. Most
        // serialization tasks can be handled by the base implementation.
        // Sometimes we only need to augment the base class's work. We 
        // save away away the returned object from this serialization and
        // augment it if we need to.
		object objectSerialized = ( (System.ComponentModel.Design.Serialization.CodeDomSerializer) manager.GetSerializer( typeof(ChartControl).BaseType, typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer ) ) ).Serialize(manager, value);
		// We should only do the following code if the Serialize
        // routine returns the correct type of collection object, the 
        // CodeStatementCollection.
        if (objectSerialized is CodeStatementCollection)
		{
			// Save the returned CodeDom cast as what it really is.
			CodeStatementCollection statementCxnCollection = (CodeStatementCollection) objectSerialized;

			// Now we want to generate a CodeDom statement that represents the invokation of
            // the component's AddDataSources method for this component instance.
            // Desired CodeDom output code looks like this:
            //
            //			myChartControl1.DataBindingManager.AddDataSources(new object[] {
			//				adoNetDataAdapter,
			//				myDataSet});

            // This gets the CodeDom expression used to refer to the
            // ChartControl component. This is created by the base serialization code.
			CodeExpression objectExpression = SerializeToReferenceExpression(manager, value);
			// Without a reference expression no AddDataSources call can be written, so only the
			// base statements are returned.
			if( objectExpression == null )
				return objectSerialized;

			CodePropertyReferenceExpression propertyRef = new CodePropertyReferenceExpression(objectExpression, "DataBindingManager");

			if (propertyRef != null)
			{
				CodeExpression[] arrayInitializationExpr = GetDataSources( value as Control );
				// When the form has no data components, no call is emitted, so no empty
				// AddDataSources array appears.
				if( arrayInitializationExpr.Length > 0 )
				{
					// CodeExpression for initialize array
					CodeArrayCreateExpression arrInitExpr = new CodeArrayCreateExpression(typeof( object ), arrayInitializationExpr );

					// This will create the CodeDom CodeMethodInvokeExpression used to represent 
					// the method invokation code. An array of expressions are used to represent 
					// the parameters to the method.
					CodeExpression[] methodExpr = new CodeExpression[1] { arrInitExpr };

					CodeMethodInvokeExpression methodCxnExpression = new CodeMethodInvokeExpression(propertyRef, "AddDataSources", methodExpr);

					// Add the statement to the collection
					statementCxnCollection.Add(methodCxnExpression);		
				}
			}
		}

        // Finally, we're done.
        return objectSerialized;
    }
}
}
