/*
 * Provides a Windows Forms toolbar that drives a linked chart control. Each button opens a dialog,
 * nudges a view or size value of the active chart by a configurable step, switches the mouse
 * interaction mode, or cycles through preset projections, light schemes, borders and render
 * devices. The constructor builds a fixed pool of button objects, one per id, and the popups for
 * the drop-down buttons. The visible toolbar is then assembled from the id list in ButtonsConfig
 * by UpdateButtonsFromConfig, which reuses the pooled objects and creates new separators. Toolbar
 * events pass through small wrappers to the overridable OnToolbarButtonClicked and
 * OnToolbarButtonDropDown, and the chart control is refreshed when those return true. Popup clicks
 * are turned back into a position in their popup, so the order of menu entries is tied to enum
 * casts and to the index arithmetic in SetBackgroundFrame and SetRenderDevice.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xceed.Chart.UIControls;
using Xceed.Chart.GraphicsCore;
using ToolBar = Xceed.Chart.UIControls.ToolBar;
using ToolBarButton = Xceed.Chart.UIControls.ToolBarButton;
using ToolBarButtonStyle = Xceed.Chart.UIControls.ToolBarButtonStyle;


namespace Xceed.Chart {
//###############################################################################
/// <summary>
/// A Toolbar user control wich interfaces some of the Chart functionalities
/// </summary>
//###############################################################################
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
[Designer(typeof(ChartToolbarControlDesigner))]
[Serializable]
[ToolboxItem(true)]
[ToolboxBitmap(typeof(ChartToolbarControl))]
public class ChartToolbarControl : ToolBar
{
  /// <summary>
  /// The popups are created once in the constructor and attached as ContextMenu to their drop-down
  /// buttons. The active-chart popup gets no items there; they are filled in each time its button
  /// drops down.
  /// </summary>
  protected PopupWindow				 m_ActiveChartMenu			= null;									//popup menu for active chart list
  protected PopupWindow				 m_BorderMenu				= null;									//popup menu for border image list
  /// <summary>
  /// The ids in this collection decide which pooled buttons appear and in what order. The
  /// collection holds a back-reference to this toolbar, which is set in the constructor and set
  /// again by the ButtonsConfig setter.
  /// </summary>
  protected ChartToolbarButtonsArray   m_ButtonConfig				= null;									//collection of button ids defining toolbar buttons configuration
  protected ChartControl			 m_ChartControl				= null;									//chart control linked to this toolbar
  protected ImageList				 m_ImageListS				= null;									//toolbar bitmap containner
  protected PopupWindow				 m_LightSchemeMenu			= null;									//popup menu for light scheme image list
  /// <summary>
  /// Advanced by the ActiveChart button and wrapped to 0 once it reaches Charts.Count.
  /// </summary>
  protected int						 m_nActiveChart				= 0;									//activ chart index as selected from toolbar or popup menu
  /// <summary>
  /// Cycling counter for the ImageBorder button. Like the light scheme and projection counters
  /// below, it is incremented before use, so starting at 0 means the first click applies entry 1,
  /// not entry 0.
  /// </summary>
  protected int						 m_nBorderType				= 0;									//border type as selected from toolbar or popup menu
  protected int						 m_nLightScheme				= 0;									//light scheme as selected from toolbar or popup menu
  /// <summary>
  /// Cycling counter for the PredefinedProjection button; it wraps at the projection popup's item
  /// count.
  /// </summary>
  protected int						 m_nProjection				= 0;									//projection as selected from toolbar or popup menu
  /// <summary>
  /// Written by SetRenderDevice. The RenderDevice button reads it to compute the next device in the
  /// cycle.
  /// </summary>
  protected int						 m_nRenderDevice			= 0;									//rendervice = 0:Gdi, 1:GdiWindow, 2:Ogl, 3:OglWindow
  protected PopupWindow				 m_ProjectionMenu			= null;									//popup menu for projection image list
  protected PopupWindow				 m_RenderDeviceMenu			= null;									//popup menu for rendering devices
  /// <summary>
  /// Holds one button per non-separator id. GetButtonFromId indexes it by the id's numeric value,
  /// so the Add order in the constructor must follow those values exactly.
  /// </summary>
  protected ArrayList                  m_arrPredefinedButtons		= new ArrayList();						//list of toolbarbuttons defined as being usable
  /// <summary>
  /// All five steps are added or subtracted exactly as stored. This class does not clamp the
  /// resulting chart values.
  /// </summary>
  protected float                      m_fChartSizeStep			= 5.0f;									//default step for the sizing (incr and decr) commands
  protected float                      m_fElevationStep			= 10.0f;								//default step for the elevation up and elevation down commands
  protected float                      m_fOffsetStep				= 5.0f;									//default step for the offset (up, down, left, right) commands
  /// <summary>
  /// Used by both the Rotation buttons and the ViewerRotation buttons.
  /// </summary>
  protected float                      m_fRotationStep			= 10.0f;								//default step for the rotation (left, right) commands
  protected float                      m_fZoomStep				= 5.0f;									//default step for the zoom (in and out) commands
  
  
  //###############################################################################
  /// <summary>Default Constructor</summary>
  //###############################################################################
  public ChartToolbarControl() :base()
  {
    // Passing this gives the collection its back-reference to the toolbar before any ids are
    // added.
    m_ButtonConfig		 =new ChartToolbarButtonsArray(this);
    // The list is filled in the order of the ChartToolbarButtons fields, skipping Separator. Each
    // pooled button uses its numeric id as ImageIndex, so icon positions must line up with the id
    // values.
    m_ImageListS		 =new ImageList();
    //create the built in bitmap set using the embedded bitmap resource
    CreateImageList(m_ImageListS, "Xceed.Chart.ImagesToolbar", false);
    // Assigning the list to the base ImageList lets the ImageIndex values on the pooled buttons
    // resolve into it.
    ImageList				 =m_ImageListS;
    
    //set default state values
    m_nActiveChart		 =0;
    // All selection state starts at 0, which is the first entry of each popup.
    m_nProjection		 =0;
    m_nLightScheme		 =0;
    m_nBorderType		 =0;
    m_nRenderDevice		 =0;

    //create all popups
    m_ActiveChartMenu	 =new PopupWindow();
    // The active-chart popup stays empty here because its items depend on the charts of whatever
    // control is linked later.
    m_ProjectionMenu	 =new PopupWindow();
    m_LightSchemeMenu	 =new PopupWindow();
    m_BorderMenu		 =new PopupWindow();
    m_RenderDeviceMenu   =new PopupWindow();

    //create a delegate for all popup items
    m_ActiveChartMenu.MenuItemClicked  +=new EventHandler(ActiveChartMenuItemClicked);
    // Each popup has its own handler. The handler turns the clicked item back into its position in
    // that popup's MenuItems.
    m_ProjectionMenu.MenuItemClicked   +=new EventHandler(ProjectionMenuItemClicked);
    m_LightSchemeMenu.MenuItemClicked  +=new EventHandler(LightSchemeMenuItemClicked);
    m_BorderMenu.MenuItemClicked       +=new EventHandler(ImageBorderMenuItemClicked);
    m_RenderDeviceMenu.MenuItemClicked +=new EventHandler(RenderDeviceMenuItemClicked);
    //add items for the projections popup
    AddMenuItem(m_ProjectionMenu, "Orthogonal");
    // Positions in this popup are cast straight to PredefinedProjection, both here and by the
    // cycling button. The entry order must therefore follow that enum, and the button cycles over
    // exactly these 16 entries.
    AddMenuItem(m_ProjectionMenu, "Orthogonal Elevated");
    AddMenuItem(m_ProjectionMenu, "Orthogonal Horizontal Left");
    AddMenuItem(m_ProjectionMenu, "Orthogonal Horizontal Right");
    AddMenuItem(m_ProjectionMenu, "Orthogonal Half");
    AddMenuItem(m_ProjectionMenu, "Orthogonal Half Horizontal Left");
    AddMenuItem(m_ProjectionMenu, "Orthogonal Half Horizontal Right");
    AddMenuItem(m_ProjectionMenu, "Orthogonal Half Rotated");
    AddMenuItem(m_ProjectionMenu, "Orthogonal Half Elevated");
    AddMenuItem(m_ProjectionMenu, "Orthogonal Top");
    AddMenuItem(m_ProjectionMenu, "Perspective");
    AddMenuItem(m_ProjectionMenu, "Perspective Horizontal Left");
    AddMenuItem(m_ProjectionMenu, "Perspective Horizontal Right");
    AddMenuItem(m_ProjectionMenu, "Perspective Rotated");
    AddMenuItem(m_ProjectionMenu, "Perspective Elevated");
    AddMenuItem(m_ProjectionMenu, "Perspective Tilted");
    //add items for the light model popup
    AddMenuItem(m_LightSchemeMenu, "None");
    // Positions are cast straight to LightScheme. The cycling button wraps after these 9 entries.
    AddMenuItem(m_LightSchemeMenu, "Soft Top Left");
    AddMenuItem(m_LightSchemeMenu, "Soft Frontal");
    AddMenuItem(m_LightSchemeMenu, "Soft Top Right");
    AddMenuItem(m_LightSchemeMenu, "Shiny Top Left");
    AddMenuItem(m_LightSchemeMenu, "Shiny Frontal");
    AddMenuItem(m_LightSchemeMenu, "Shiny Top Right");
    AddMenuItem(m_LightSchemeMenu, "Metallic Lustre");
    AddMenuItem(m_LightSchemeMenu, "Northern Lights");
    //add items for the border popup - first StandardFrame then ImageFrame
    AddMenuItem(m_BorderMenu, "None");
    // Position 0 clears the frame, positions 1-5 become standard frames, and positions 6-16 become
    // image frames (see SetBackgroundFrame). The ImageBorder button cycles over all 17 entries.
    AddMenuItem(m_BorderMenu, "Single Fixed");
    AddMenuItem(m_BorderMenu, "Sunken");
    AddMenuItem(m_BorderMenu, "Raised");
    AddMenuItem(m_BorderMenu, "Sunken-Raised");
    AddMenuItem(m_BorderMenu, "Raised-Sunken");
    AddMenuItem(m_BorderMenu, "Common (image frame)");
    AddMenuItem(m_BorderMenu, "Embed (image frame)");
    AddMenuItem(m_BorderMenu, "Emboss (image frame)");
    AddMenuItem(m_BorderMenu, "Rounded (image frame)");
    AddMenuItem(m_BorderMenu, "RoundedBorder (image frame)");
    AddMenuItem(m_BorderMenu, "Rectangular (image frame)");
    AddMenuItem(m_BorderMenu, "Thin (image frame)");
    AddMenuItem(m_BorderMenu, "Thick (image frame)");
    AddMenuItem(m_BorderMenu, "OuterRounded (image frame)");
    AddMenuItem(m_BorderMenu, "OpenLeft (image frame)");
    AddMenuItem(m_BorderMenu, "OpenRight (image frame)");
    //add items for the rendering device popup
    AddMenuItem(m_RenderDeviceMenu, "GDI+ Bitmap");
    // Positions 0-3 are the cases in SetRenderDevice and the index computed in
    // UpdateRenderDeviceMenu: GDI is 0, OpenGL is 2, and a Window surface adds 1.
    AddMenuItem(m_RenderDeviceMenu, "GDI+ Window");
    AddMenuItem(m_RenderDeviceMenu, "OpenGL Bitmap");
    AddMenuItem(m_RenderDeviceMenu, "OpenGL Window");

    //create all the predefined buttons with some properties, and store them in an arraylist
    ToolBarButton button;
    //load
    button				=new ToolBarButton();
    // Each button is added right after it is created, so its position in the pool equals the
    // number of buttons added before it. That position must equal (int)id for GetButtonFromId to
    // return it.
    button.ImageIndex	=(int)ChartToolbarButtons.Load;
    button.ToolTipText	="Load from file";
    m_arrPredefinedButtons.Add(button);    
    //save
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.Save;
    button.ToolTipText	="Save to file";
    m_arrPredefinedButtons.Add(button);
    //graphics
    button				=new ToolBarButton();
    // The ImageExport button is pooled, but ResetDefaults leaves it out, so it appears only when a
    // configuration names its id.
    button.ImageIndex	=(int)ChartToolbarButtons.ImageExport;
    button.ToolTipText	="Show Image Export Dialog";
    m_arrPredefinedButtons.Add(button);
    //print
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.Print;
    button.ToolTipText	="Print";
    m_arrPredefinedButtons.Add(button);
    //active chart
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.ActiveChart;
    button.ToolTipText	="Active Chart";
    // Drop-down style. OnToolbarButtonDropDown rebuilds this button's popup items when
    // ButtonDropDown is raised for it.
    button.Style		=ToolBarButtonStyle.DropDownButton;
    button.ContextMenu	=m_ActiveChartMenu;
    m_arrPredefinedButtons.Add(button);
    //chart wizard
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.Wizard;
    button.ToolTipText	="Show Chart Wizard";
    m_arrPredefinedButtons.Add(button);
    //chart editor
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.ChartEditor;
    button.ToolTipText	="Show Chart Editor";
    m_arrPredefinedButtons.Add(button);
    //rotate left
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.RotateLeft;
    button.ToolTipText	="Rotate Left";
    m_arrPredefinedButtons.Add(button);    
    //rotate right
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.RotateRight;
    button.ToolTipText	="Rotate Right";
    m_arrPredefinedButtons.Add(button);
    //elevation up
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.ElevationUp;
    button.ToolTipText	="Elevation Up";
    m_arrPredefinedButtons.Add(button);
    //elevation down
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.ElevationDown;
    button.ToolTipText	="Elevation Down";
    m_arrPredefinedButtons.Add(button);
    //zoom in
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.ZoomIn;
    button.ToolTipText	="Zoom In";
    m_arrPredefinedButtons.Add(button);
    //zoom out
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.ZoomOut;
    button.ToolTipText	="Zoom Out";
    m_arrPredefinedButtons.Add(button);
    //viewer rotation left
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.ViewerRotationLeft;
    button.ToolTipText	="Viewer Rotation Left";
    m_arrPredefinedButtons.Add(button);
    //viewer rotation right
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.ViewerRotationRight;
    button.ToolTipText	="Viewer Rotation Right";
    m_arrPredefinedButtons.Add(button); 
    //offset left
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.OffsetXLeft;
    button.ToolTipText	="OffsetX Left";
    m_arrPredefinedButtons.Add(button);
    //offset right
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.OffsetXRight;
    button.ToolTipText	="OffsetX Right";
    m_arrPredefinedButtons.Add(button);
    //offset up
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.OffsetYUp;
    button.ToolTipText	="OffsetY Up";
    m_arrPredefinedButtons.Add(button);
    //offset down
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.OffsetYDown;
    button.ToolTipText	="OffsetY Down";
    m_arrPredefinedButtons.Add(button);
    //increase chart width
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.IncreaseChartWidth;
    button.ToolTipText	="Increase Chart Width";
    m_arrPredefinedButtons.Add(button);
    //increase chart height
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.IncreaseChartHeight;
    button.ToolTipText	="Increase Chart Height";
    m_arrPredefinedButtons.Add(button);
    //increase chart depth
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.IncreaseChartDepth;
    button.ToolTipText	="Increase Chart Depth";
    m_arrPredefinedButtons.Add(button);
    //decrease chart width
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.DecreaseChartWidth;
    button.ToolTipText	="Decrease Chart Width";
    m_arrPredefinedButtons.Add(button);
    //decrease chart height
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.DecreaseChartHeight;
    button.ToolTipText	="Decrease Chart Height";
    m_arrPredefinedButtons.Add(button);
    //decrease chart depth
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.DecreaseChartDepth;
    button.ToolTipText	="Decrease Chart Depth";
    m_arrPredefinedButtons.Add(button);
    //projection orthogonal
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.Orthogonal;
    button.ToolTipText	="Orthogonal";
    m_arrPredefinedButtons.Add(button);
    //projection perspective
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.Perspective;
    button.ToolTipText	="Perspective";
    m_arrPredefinedButtons.Add(button);
    //view2D
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.View2D;
    button.ToolTipText	="View 2D";
    m_arrPredefinedButtons.Add(button);
    //preset projections
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.PredefinedProjection;
    button.ToolTipText	="Apply Predefined Projection";
    button.Style		=ToolBarButtonStyle.DropDownButton;
    // The projection popup is shared between this button and ProjectionMenuItemClicked.
    button.ContextMenu	=m_ProjectionMenu;
    m_arrPredefinedButtons.Add(button);
    //mouse disabled
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.MouseDisabled;
    button.ToolTipText	="Mouse Disabled";
    m_arrPredefinedButtons.Add(button);
    //mouse trackball
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.MouseTrackball;
    button.ToolTipText	="Mouse Trackball";
    m_arrPredefinedButtons.Add(button);
    //mouse zoom
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.MouseZoom;
    button.ToolTipText	="Mouse Zoom";
    m_arrPredefinedButtons.Add(button);
    //mouse offset
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.MouseOffset;
    button.ToolTipText	="Mouse Offset";
    m_arrPredefinedButtons.Add(button);
    //preset lightmodels
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.PredefinedLightScheme;
    button.ToolTipText	="Apply Predefined Light Scheme";
    button.Style		=ToolBarButtonStyle.DropDownButton;
    // The light scheme popup items are fixed, so no drop-down handling is needed for this button.
    button.ContextMenu	=m_LightSchemeMenu;
    m_arrPredefinedButtons.Add(button);
    //border frames
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.ImageBorder;
    button.ToolTipText	="Apply Predefined Border";
    button.Style		=ToolBarButtonStyle.DropDownButton;
    // The border popup items are fixed, so no drop-down handling is needed for this button.
    button.ContextMenu	=m_BorderMenu;
    m_arrPredefinedButtons.Add(button);
    //background fill effect
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.BackgroundFillEffect;
    button.ToolTipText	="Background Fill Effect";
    m_arrPredefinedButtons.Add(button);
    //rendering device
    button				=new ToolBarButton();
    button.ImageIndex	=(int)ChartToolbarButtons.RenderDevice;
    // The RenderDevice button is also missing from ResetDefaults' list. Its popup's check marks
    // are updated on drop-down in UpdateRenderDeviceMenu.
    button.ToolTipText	="OpenGL / GDI+";
    button.Style		=ToolBarButtonStyle.DropDownButton;
    button.ContextMenu	=m_RenderDeviceMenu;
    m_arrPredefinedButtons.Add(button);
    
    //intercept toolbarbutton click
    ButtonClick    +=new EventHandler(ToolBar_ButtonClick);
    // Both events go through wrappers that call the virtual On... methods and refresh the chart
    // control when those return true.
    ButtonDropDown +=new EventHandler(ToolBar_ButtonDropDown);
  } //constructor


  //###############################################################################
  /// <summary>dispatch the info that a chart is now active</summary>
  /// <param name="sender">the ToolBar control</param>
  /// <param name="e">empty</param>
  //###############################################################################
  protected void ActiveChartMenuItemClicked(object sender, EventArgs e)
  {
    // IndexOf on the popup's own items turns the clicked item into a chart position. This lines up
    // because UpdateActiveChartMenu adds one item per chart, in Charts order. A sender that is not
    // in this list gives -1 and is ignored.
    int index=m_ActiveChartMenu.MenuItems.IndexOf((PopupItem)sender);
    if(index!=-1&&m_ChartControl!=null)
      m_ChartControl.Charts.ActiveChart=index;
  } //ActiveChartMenuItemClicked


  //###############################################################################
  /// <summary>
  ///  utility function for creating menu entries with specified text
  /// </summary>
  /// <param name="sItemText">the text string for the new menu entry</param>
  //###############################################################################
  protected void AddMenuItem(Xceed.Chart.UIControls.PopupWindow popup, string sItemText)
  {
    // The item is appended, so its position in MenuItems is the number of items added before it,
    // which is what the click handlers rely on.
    Xceed.Chart.UIControls.PopupItem item=new Xceed.Chart.UIControls.PopupItem();
    item.Text=sItemText;
    popup.MenuItems.Add(item);
  } //AddMenuItem


  //###############################################################################
  /// <summary>utility function for creating the toolbarbuttons images collection</summary>
  //###############################################################################
  protected void CreateImageList(ImageList list, string resource, bool bLarge)
  {
    //create the resource manager to extract a set of icons
    ResourceManager res_man = new ResourceManager(resource, typeof(ChartToolbarControl).Assembly);

    // Resource names are the size prefix followed by the enum field name: "S" plus "Load" gives
    // "SLoad". The constructor only asks for the small set.
    string size=bLarge? "L":"S";
    //loop through all toolbarbutton fields and add the corresponding icons to the specified image list
    FieldInfo[] enum_fields=typeof(ChartToolbarButtons).GetFields(BindingFlags.Public | BindingFlags.Static);
    foreach(FieldInfo field in enum_fields)
    {
      // Separator has no icon and takes no image slot. A lookup that fails shows a message box and
      // is skipped, so every later icon lands one slot earlier than its id.
      if(field.Name!="Separator")
        try
        {
          Icon icon=(Icon)res_man.GetObject(size+field.Name);
          list.Images.Add(icon);
        }
        catch(Exception)
        {
          MessageBox.Show("Error loading toolbar image: "+size+field.Name);
        }
    }
  } //CreateImageList
  
  
  //###############################################################################
  /// <summary>utility function for retrieving the Chart object targeted by this toolbar</summary>
  //###############################################################################
  protected Xceed.Chart.Core.Chart GetActiveChart()
  {
    // Returns null when no chart control is linked, when there are no charts, or when ActiveChart
    // is outside 0..Count-1. Every caller in this class checks for null before using the result.
    if(m_ChartControl!=null&&m_ChartControl.Charts.ActiveChart>=0&&m_ChartControl.Charts.ActiveChart<m_ChartControl.Charts.Count)
      return m_ChartControl.Charts[m_ChartControl.Charts.ActiveChart];
    else
      return null;
  } //GetActiveChart

  //###############################################################################
  /// <summary>utility function for retrieving the definition of a button by its id</summary>
  //###############################################################################
  protected ToolBarButton GetButtonFromId(ChartToolbarButtons id)
  {
    // There is no bounds check: an id whose numeric value is past the last pool position makes
    // ArrayList throw ArgumentOutOfRangeException. UpdateButtonsFromConfig never passes Separator
    // here.
    return (ToolBarButton)m_arrPredefinedButtons[(int)id];
  } //GetButtonFromId


  //###############################################################################
  /// <summary>dispatch the info that an image border has been selected</summary>
  /// <param name="sender">the ToolBar control</param>
  /// <param name="e">empty</param>
  //###############################################################################
  protected void ImageBorderMenuItemClicked(object sender, EventArgs e)
  {
    // A sender that is not in the border popup gives -1 and changes nothing.
    int index=m_BorderMenu.MenuItems.IndexOf((PopupItem)sender);
    if(index!=-1&&m_ChartControl!=null)
    {
      // This handler is not one of the ButtonClick wrappers, so it calls Refresh itself after
      // changing the frame.
      SetBackgroundFrame(index);
      m_ChartControl.Refresh();
    }
  } //ImageBorderMenuItemClicked


  //###############################################################################
  /// <summary>dispatch the info that new light scheme has been selected</summary>
  /// <param name="sender">the ToolBar control</param>
  /// <param name="e">empty</param>
  //###############################################################################
  protected void LightSchemeMenuItemClicked(object sender, EventArgs e)
  {
    int index=m_LightSchemeMenu.MenuItems.IndexOf((PopupItem)sender);
    if(index!=-1&&m_ChartControl!=null)
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
      {
        // The popup position is cast straight to LightScheme, and only the active chart is
        // changed.
        chart.LightModel.SetPredefinedScheme((LightScheme)index);
        m_ChartControl.Refresh();
      }
    }
  } //LightSchemeMenuItemClicked


  //###############################################################################
  /// <summary>
  /// called upon PushButton etc button click
  /// </summary>
  //###############################################################################
  public virtual bool OnToolbarButtonClicked(object sender, EventArgs e)
  {
    // With no chart control linked, every click is reported as handled and nothing else happens.
    // ToolBar_ButtonClick's own null check then skips the refresh.
    if(m_ChartControl==null)
      return true;

    // Buttons are matched by reference against the pooled instances. A button not taken from the
    // pool, such as a separator, matches no branch and reaches the final return false.
    if(sender==GetButtonFromId(ChartToolbarButtons.Load))
    {
      OpenFileDialog dlg=new OpenFileDialog();
      dlg.Filter ="Xceed Chart Files (*.xcf)|*.xcf|All Files (*.*)|*.*";
      dlg.DefaultExt="xcf";
      // Only Cancel skips loading; any other result passes FileName to State.LoadFromFile.
      if(dlg.ShowDialog()!=DialogResult.Cancel)
        m_ChartControl.State.LoadFromFile(dlg.FileName);
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.Save))
    {
      SaveFileDialog dlg=new SaveFileDialog();
      dlg.Filter ="Xceed Chart Files (*.xcf)|*.xcf|All Files (*.*)|*.*";
      dlg.DefaultExt="xcf";
      // Same dialog handling as Load, but the file is written from State.SaveToFile.
      if(dlg.ShowDialog()!=DialogResult.Cancel)
        m_ChartControl.State.SaveToFile(dlg.FileName);
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.ImageExport))
    {
      //show the export image dlg
      m_ChartControl.ImageExport.ShowDialog();
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.Print))
    {
      //show the print dlg
      m_ChartControl.PrintManager.ShowDialog();
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.ActiveChart))
    {
      //switch to next chart
      if(m_ChartControl.Charts.Count>0)
      {
        // Wraps to the first chart: with 3 charts, 2 steps to 0.
        m_nActiveChart++;
        if(m_nActiveChart>=m_ChartControl.Charts.Count)
          m_nActiveChart=0;

        // Only Charts.ActiveChart is written. The per-chart buttons below then reach the new chart
        // through GetActiveChart.
        m_ChartControl.Charts.ActiveChart=m_nActiveChart;
      }
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.Wizard))
    {
      //show the wizard
      m_ChartControl.Wizard.ShowDialog();
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.ChartEditor))
    {
      // ShowEditor is called on the chart control itself, not on the active chart.
      m_ChartControl.ShowEditor();
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.RotateLeft))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
        chart.View.Rotation-=m_fRotationStep;
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.RotateRight))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
        chart.View.Rotation+=m_fRotationStep;
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.ElevationUp))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
        chart.View.Elevation+=m_fElevationStep;
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.ElevationDown))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
        chart.View.Elevation-=m_fElevationStep;
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.ZoomIn))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
        chart.View.Zoom+=m_fZoomStep;
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.ZoomOut))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
        chart.View.Zoom-=
        m_fZoomStep;
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.ViewerRotationLeft))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
        chart.View.ViewerRotation-=m_fRotationStep;
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.ViewerRotationRight))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
        chart.View.ViewerRotation+=m_fRotationStep;
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.OffsetXLeft))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
      {
        // Margins is a RectangleF struct, so the getter returns a copy. Building a new rectangle
        // and assigning it back is what actually moves the chart. With the default step 5, an X of
        // 10 becomes 5.
        RectangleF margins=chart.Margins;
        chart.Margins=new RectangleF(margins.X-m_fOffsetStep, margins.Y, margins.Width, margins.Height);
      }
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.OffsetXRight))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
      {
        RectangleF margins=chart.Margins;
        // Only X changes. Width, Height and Y are copied unchanged from the current margins.
        chart.Margins=new RectangleF(margins.X+m_fOffsetStep, margins.Y, margins.Width, margins.Height);
      }
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.OffsetYUp))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
      {
        RectangleF margins=chart.Margins;
        // Up subtracts the step from Y; OffsetYDown below adds it. Both leave X and the size
        // unchanged.
        chart.Margins=new RectangleF(margins.X, margins.Y-m_fOffsetStep, margins.Width, margins.Height);
      }
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.OffsetYDown))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
      {
        RectangleF margins=chart.Margins;
        chart.Margins=new RectangleF(margins.X, margins.Y+m_fOffsetStep, margins.Width, margins.Height);
      }
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.Orthogonal))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
      {
        chart.View.Projection=ProjectionType.Orthogonal;
        // Orthogonal also resets both depth factors to 0.25 each. Perspective only switches the
        // projection type and keeps the current depths.
        chart.View.XDepth=.25f;
        chart.View.YDepth=.25f;
      }
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.Perspective))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
        chart.View.Projection=ProjectionType.Perspective;
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.View2D))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
      {
        // View2D flattens the chart by zeroing both depths, elevation and rotation. ViewerRotation
        // and Zoom keep their current values.
        chart.View.Projection=ProjectionType.Orthogonal;
        chart.View.XDepth=0;
        chart.View.YDepth=0;
        chart.View.Elevation=0;
        chart.View.Rotation=0;
      }
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.PredefinedProjection))
    {
      // The counter is incremented, then wrapped. With 16 entries it runs 1..15 and then back to
      // 0, so the first click applies position 1, listed as "Orthogonal Elevated", not position 0.
      m_nProjection++;
      if(m_nProjection>=m_ProjectionMenu.MenuItems.Count)
        m_nProjection=0;
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
        chart.View.SetPredefinedProjection((PredefinedProjection)m_nProjection);
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.IncreaseChartDepth))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      // Width, Height and Depth all move by ChartSizeStep. This class applies no lower bound when
      // decreasing.
      if(chart!=null)
        chart.Depth+=m_fChartSizeStep;
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.IncreaseChartHeight))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
        chart.Height+=m_fChartSizeStep;
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.IncreaseChartWidth))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
        chart.Width+=m_fChartSizeStep;
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.DecreaseChartDepth))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
        chart.Depth-=m_fChartSizeStep;
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.DecreaseChartHeight))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
        chart.Height-=m_fChartSizeStep;
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.DecreaseChartWidth))
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
        chart.Width-=m_fChartSizeStep;
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.MouseDisabled))
    {
      ChartToolbarButtons buttonid  =ChartToolbarButtons.MouseDisabled;
      // The four mouse buttons act as a radio group: the clicked one is pushed and the other three
      // are released. Disabled only clears InteractivityOperations, so no drag operation stays
      // active.
      GetButtonFromId(buttonid).Pushed=true;
      GetButtonFromId(ChartToolbarButtons.MouseTrackball).Pushed=false;
      GetButtonFromId(ChartToolbarButtons.MouseOffset).Pushed=false;
      GetButtonFromId(ChartToolbarButtons.MouseZoom).Pushed=false;
      m_ChartControl.InteractivityOperations.Clear();
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.MouseTrackball))
    {
      ChartToolbarButtons buttonid  =ChartToolbarButtons.MouseTrackball;
      GetButtonFromId(ChartToolbarButtons.MouseDisabled).Pushed=false;
      GetButtonFromId(buttonid).Pushed=true;
      GetButtonFromId(ChartToolbarButtons.MouseOffset).Pushed=false;
      GetButtonFromId(ChartToolbarButtons.MouseZoom).Pushed=false;
      // Clearing before adding keeps exactly one drag operation in the list, so the mouse modes
      // never stack.
      m_ChartControl.InteractivityOperations.Clear();
      m_ChartControl.InteractivityOperations.Add(new TrackballDragOperation());
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.MouseZoom))
    {
      ChartToolbarButtons buttonid  =ChartToolbarButtons.MouseZoom;
      GetButtonFromId(ChartToolbarButtons.MouseDisabled).Pushed=false;
      GetButtonFromId(ChartToolbarButtons.MouseTrackball).Pushed=false;
      GetButtonFromId(ChartToolbarButtons.MouseOffset).Pushed=false;
      GetButtonFromId(buttonid).Pushed=true;
      m_ChartControl.InteractivityOperations.Clear();
      m_ChartControl.InteractivityOperations.Add(new ZoomDragOperation());
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.MouseOffset))
    {
      ChartToolbarButtons buttonid  =ChartToolbarButtons.MouseOffset;
      GetButtonFromId(ChartToolbarButtons.MouseDisabled).Pushed=false;
      GetButtonFromId(ChartToolbarButtons.MouseTrackball).Pushed=false;
      GetButtonFromId(buttonid).Pushed=true;
      GetButtonFromId(ChartToolbarButtons.MouseZoom).Pushed=false;
      m_ChartControl.InteractivityOperations.Clear();
      m_ChartControl.InteractivityOperations.Add(new OffsetDragOperation());
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.PredefinedLightScheme))
    {
      // Same pre-increment cycle as projections. With 9 entries the counter runs 1..8 and then 0,
      // so the first click applies "Soft Top Left".
      m_nLightScheme++;
      if(m_nLightScheme>=m_LightSchemeMenu.MenuItems.Count)
        m_nLightScheme=0;
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
        chart.LightModel.SetPredefinedScheme((LightScheme)m_nLightScheme) ;
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.ImageBorder))
    {
      m_nBorderType++;
      // The cycle covers all 17 border entries, crossing from standard to image frames at position
      // 6.
      if(m_nBorderType>=m_BorderMenu.MenuItems.Count)
          m_nBorderType=0;
      // m_ChartControl is known to be non-null here because of the early return at the top, which
      // SetBackgroundFrame depends on. The refresh comes from ToolBar_ButtonClick after this
      // returns true.
      SetBackgroundFrame(m_nBorderType);
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.BackgroundFillEffect))
    {
      // Opens the fill-effect editor on the chart control's background rather than on the active
      // chart.
      m_ChartControl.Background.FillEffect.ShowEditor();
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.RenderDevice))
    {
      // Cycles 0, 1, 2, 3 and back to 0 over the four devices, starting from the last device
      // stored by SetRenderDevice.
      int renderoption=m_nRenderDevice+1;
      if(renderoption>=m_RenderDeviceMenu.MenuItems.Count)
        renderoption=0;
      SetRenderDevice(renderoption);
    }
    // Returning false makes ToolBar_ButtonClick skip the refresh.
    return false;
  } //OnToolbarButtonClicked

  //###############################################################################
  /// <summary>
  /// called upon DropDown button click
  /// </summary>
  //###############################################################################
  public virtual bool OnToolbarButtonDropDown(object sender, EventArgs e)
  {
    // Only ActiveChart and RenderDevice need work on drop-down, because their popups reflect the
    // current state of the chart control. The other popups have fixed items.
    if(m_ChartControl==null)
      return true;
    if(sender==GetButtonFromId(ChartToolbarButtons.ActiveChart))
    {
      // The items are rebuilt each time so their positions match the current Charts collection,
      // which ActiveChartMenuItemClicked depends on.
      UpdateActiveChartMenu();
      return true;
    }
    else if(sender==GetButtonFromId(ChartToolbarButtons.RenderDevice))
    {
      // Only the check marks change; the four items were created in the constructor.
      UpdateRenderDeviceMenu();
      return true;
    }
    return false;
  } //OnToolbarButtonDropDown


  //###############################################################################
  /// <summary>dispatch the info that new projection has been selected</summary>
  /// <param name="sender">the ToolBar control</param>
  /// <param name="e">empty</param>
  //###############################################################################
  protected void ProjectionMenuItemClicked(object sender, EventArgs e)
  {
    int index=m_ProjectionMenu.MenuItems.IndexOf((PopupItem)sender);
    if(index!=-1&&m_ChartControl!=null)
    {
      Xceed.Chart.Core.Chart chart=GetActiveChart();
      if(chart!=null)
      {
        // The popup position is cast straight to PredefinedProjection. As with the other popup
        // handlers, the refresh is issued here directly.
        chart.View.SetPredefinedProjection((PredefinedProjection)index);
        m_ChartControl.Refresh();
      }
    }
  } //ProjectionMenuItemClicked


  //###############################################################################
  /// <summary>dispatch the info that new rendering device has been selected</summary>
  /// <param name="sender">the ToolBar control</param>
  /// <param name="e">empty</param>
  //###############################################################################
  protected void RenderDeviceMenuItemClicked(object sender, EventArgs e)
  {
    // There is no chart-control check here. SetRenderDevice makes that check and does nothing
    // without a control.
    int index=m_RenderDeviceMenu.MenuItems.IndexOf((PopupItem)sender);
    if(index!=-1)
      SetRenderDevice(index);
  } //RenderDeviceMenuItemClicked


  //###############################################################################
  /// <summary>
  /// Initializes the default configuration of toolbar, creates the respective buttons
  /// </summary>
  //###############################################################################
  public void ResetDefaults()
  {
    // Rebuilds the configuration from scratch and then pushes it to the visible toolbar.
    // ImageExport and RenderDevice are pooled but left out of this default set.
    m_ButtonConfig.Clear();
    m_ButtonConfig.Add(ChartToolbarButtons.Load);
    m_ButtonConfig.Add(ChartToolbarButtons.Save);
    // Separator ids have no pooled button; UpdateButtonsFromConfig creates a new one for each
    // occurrence.
    m_ButtonConfig.Add(ChartToolbarButtons.Separator);
    m_ButtonConfig.Add(ChartToolbarButtons.Print);
    m_ButtonConfig.Add(ChartToolbarButtons.Separator);
    m_ButtonConfig.Add(ChartToolbarButtons.ActiveChart);
    m_ButtonConfig.Add(ChartToolbarButtons.Wizard);
    m_ButtonConfig.Add(ChartToolbarButtons.ChartEditor);
    m_ButtonConfig.Add(ChartToolbarButtons.Separator);
    m_ButtonConfig.Add(ChartToolbarButtons.RotateLeft);
    m_ButtonConfig.Add(ChartToolbarButtons.RotateRight);
    m_ButtonConfig.Add(ChartToolbarButtons.ElevationUp);
    m_ButtonConfig.Add(ChartToolbarButtons.ElevationDown);
    m_ButtonConfig.Add(ChartToolbarButtons.ZoomIn);
    m_ButtonConfig.Add(ChartToolbarButtons.ZoomOut);
    m_ButtonConfig.Add(ChartToolbarButtons.ViewerRotationLeft);
    m_ButtonConfig.Add(ChartToolbarButtons.ViewerRotationRight);
    m_ButtonConfig.Add(ChartToolbarButtons.OffsetXLeft);
    m_ButtonConfig.Add(ChartToolbarButtons.OffsetXRight);
    m_ButtonConfig.Add(ChartToolbarButtons.OffsetYUp);
    m_ButtonConfig.Add(ChartToolbarButtons.OffsetYDown);
    m_ButtonConfig.Add(ChartToolbarButtons.Separator);
    m_ButtonConfig.Add(ChartToolbarButtons.IncreaseChartWidth);
    m_ButtonConfig.Add(ChartToolbarButtons.IncreaseChartHeight);
    m_ButtonConfig.Add(ChartToolbarButtons.IncreaseChartDepth);
    m_ButtonConfig.Add(ChartToolbarButtons.DecreaseChartWidth);
    m_ButtonConfig.Add(ChartToolbarButtons.DecreaseChartHeight);
    m_ButtonConfig.Add(ChartToolbarButtons.DecreaseChartDepth);
    m_ButtonConfig.Add(ChartToolbarButtons.Separator);
    m_ButtonConfig.Add(ChartToolbarButtons.Orthogonal);
    m_ButtonConfig.Add(ChartToolbarButtons.Perspective);
    m_ButtonConfig.Add(ChartToolbarButtons.View2D);
    m_ButtonConfig.Add(ChartToolbarButtons.PredefinedProjection);
    m_ButtonConfig.Add(ChartToolbarButtons.Separator);
    // The mouse mode buttons are listed here as Trackball, Zoom, Offset, Disabled. Toolbar order
    // is independent of pool order because buttons are looked up by id.
    m_ButtonConfig.Add(ChartToolbarButtons.MouseTrackball);
    m_ButtonConfig.Add(ChartToolbarButtons.MouseZoom);
    m_ButtonConfig.Add(ChartToolbarButtons.MouseOffset);
    m_ButtonConfig.Add(ChartToolbarButtons.MouseDisabled);
    m_ButtonConfig.Add(ChartToolbarButtons.Separator);
    m_ButtonConfig.Add(ChartToolbarButtons.PredefinedLightScheme);
    m_ButtonConfig.Add(ChartToolbarButtons.Separator);
    m_ButtonConfig.Add(ChartToolbarButtons.ImageBorder);
    m_ButtonConfig.Add(ChartToolbarButtons.BackgroundFillEffect);
    // Without this call the configuration would change but Buttons would still show the previous
    // set.
    UpdateButtonsFromConfig();
  } //ResetDefaults


  //###############################################################################
  /// <summary>selects the background frame of the chart control</summary>
  //###############################################################################
  protected void SetBackgroundFrame(int nIndex)
  {
    // Popup positions map onto two enums. 0 means no frame, 1-5 are cast directly to
    // PredefinedStandardFrame, and 6 and up are shifted down by 6 into PredefinedImageFrame. For
    // example, position 3 ("Raised") gives standard frame 3 and position 9 ("Rounded") gives image
    // frame 3. m_ChartControl is dereferenced without a check, so callers must make sure it is
    // set.
    if(nIndex==0)
    {
      // Only FrameType changes here. The stored standard and image frame styles keep their
      // previous settings.
      m_ChartControl.Background.FrameType=Xceed.Chart.GraphicsCore.FrameType.None;
    }
    else if(nIndex<6)
    {
      //standard frame
      PredefinedStandardFrame frame=(PredefinedStandardFrame)nIndex;
      // The style is applied before FrameType is switched, so the frame is already configured when
      // it becomes active.
      m_ChartControl.Background.StandardFrame.SetPredefinedFrameStyle(frame);
      m_ChartControl.Background.FrameType=Xceed.Chart.GraphicsCore.FrameType.Standard;
    }
    else
    {
      //image frame
      PredefinedImageFrame frame=(PredefinedImageFrame)(nIndex-6);
      // The offset of 6 equals the number of popup entries before the first image frame. Inserting
      // a standard frame entry would require changing both the 6 here and the bound above.
      m_ChartControl.Background.ImageFrame.SetPredefinedFrameStyle(frame);
      m_ChartControl.Background.FrameType=Xceed.Chart.GraphicsCore.FrameType.Image;
    }
  } //SetBackgroundFrame


  //###############################################################################
  /// <summary>select a predefined rendering device</summary>
  /// <param name="nIndex">0=Gdi Bitmap, 1=Gdi Window, 2=Ogl Bitmap, 3=Ogl Window</param>
  //###############################################################################
  protected void SetRenderDevice(int nIndex)
  {
    // Without a chart control the call does nothing, and m_nRenderDevice keeps its previous value.
    if(m_ChartControl!=null)
    {
      // The index is stored before the switch so the next button click cycles from it. For an
      // out-of-range index, the default case sets the counter back to 0 without touching the chart
      // settings.
      m_nRenderDevice=nIndex;
      switch(nIndex)
      {
        case 0:
          // Each case sets both the device and the surface, because one popup position encodes
          // that pair.
          m_ChartControl.Settings.RenderDevice=RenderDevice.Gdi;
          m_ChartControl.Settings.RenderSurface=TargetRenderSurface.Bitmap;
          break;
        case 1:
          m_ChartControl.Settings.RenderDevice=RenderDevice.Gdi;
          m_ChartControl.Settings.RenderSurface=TargetRenderSurface.Window;
          break;
        case 2:
          m_ChartControl.Settings.RenderDevice=RenderDevice.Ogl;
          m_ChartControl.Settings.RenderSurface=TargetRenderSurface.Bitmap;
          break;
        case 3:
          m_ChartControl.Settings.RenderDevice=RenderDevice.Ogl;
          m_ChartControl.Settings.RenderSurface=TargetRenderSurface.Window;
          break;
        default:
          m_nRenderDevice=0;
          break;
      }
    }
  } //SetRenderDevice


  //###############################################################################
  /// <summary>called when any tool bar button is clicked by user</summary>
  /// <param name="sender">the ToolBar control</param>
  /// <param name="e">empty</param>
  //###############################################################################
  protected void ToolBar_ButtonClick(object sender, EventArgs e)
  {
    // Refreshes only when the handler reports the click as handled and a chart control is linked.
    // The null check matters because OnToolbarButtonClicked returns true when no control is
    // linked.
    if(OnToolbarButtonClicked(sender, e) && m_ChartControl!=null)
	    m_ChartControl.Refresh();
  } //ToolBar_ButtonClick


  //###############################################################################
  /// <summary>called when the dropdown tool bar button is pressed by user</summary>
  /// <param name="sender">the ToolBar control</param>
  /// <param name="e">empty</param>
  //###############################################################################
  protected void ToolBar_ButtonDropDown(object sender, EventArgs e)
  {
    // Same pattern as the click wrapper: it refreshes only when the drop-down was handled and a
    // chart control is linked.
    if(OnToolbarButtonDropDown(sender, e) && m_ChartControl!=null)
      m_ChartControl.Refresh();
  } //ToolBar_ButtonDropDown

  
  //###############################################################################
  /// <summary>utility function that rebuilds the active chart popup list</summary>
  //###############################################################################
  protected void UpdateActiveChartMenu()
  {
    if(m_ChartControl!=null)
    {
      // The items are cleared and recreated, so a check mark from a previous drop-down never
      // carries over.
      m_ActiveChartMenu.MenuItems.Clear();
      for(int i=0; i<m_ChartControl.Charts.Count; i++)
      {
        PopupItem item=new PopupItem();
        item.Text=m_ChartControl.Charts[i].Name;
        m_ActiveChartMenu.MenuItems.Add(item);
        // The active chart's entry is checked. If ActiveChart is out of range, no entry is
        // checked.
        if(i==m_ChartControl.Charts.ActiveChart)
          item.Checked=true;
      }
    }
  } //UpdateActiveChartMenu


  //###############################################################################
  /// <summary>utility function that updates the whole toolbar from its configuration</summary>
  //###############################################################################
  internal void UpdateButtonsFromConfig()
  {
    // Buttons is cleared first, so calling this again replaces the buttons rather than appending.
    // A null configuration leaves the toolbar empty.
    Buttons.Clear();
    if(m_ButtonConfig!=null)
    {
      foreach(ChartToolbarButtons id in m_ButtonConfig)
      {
        ToolBarButton button=null;
        // Separators are created anew for each occurrence. Pooled buttons are reused, so listing
        // the same id twice adds the same button object twice.
        if(id==ChartToolbarButtons.Separator)
        {
          button=new ToolBarButton();
          button.Style=ToolBarButtonStyle.Separator;
          button.ToolTipText="";
        }
        else
          button=GetButtonFromId(id);
        Buttons.Add(button);
      }
    }
  } //UpdateButtonsFromConfig


  //###############################################################################
  /// <summary>updates the rendering device popup menu to reflect the current device settings</summary>
  //###############################################################################
  protected void UpdateRenderDeviceMenu()
  {
    if(m_ChartControl!=null)
    {
      RenderDevice rdev       =m_ChartControl.Settings.RenderDevice;
      TargetRenderSurface rsrf=m_ChartControl.Settings.RenderSurface;
      // Any device other than Gdi is treated as the OpenGL pair. Gdi gives 0, anything else gives
      // 2, and a Window surface adds 1; Ogl on a Window surface gives 3, matching "OpenGL Window".
      int index=rdev==RenderDevice.Gdi? 0 : 2;
      if(rsrf==TargetRenderSurface.Window)
        index++;
      for(int i=0; i<m_RenderDeviceMenu.MenuItems.Count; i++)
      {
        // Exactly one item ends up checked, the one at the computed index.
        m_RenderDeviceMenu.MenuItems[i].Checked=(i==index);
      }
    }
  } //UpdateRenderDeviceMenu

  //###############################################################################
  /// <summary>utility function that removes/inserts/moves toolbarbuttons according
  /// to the property collection</summary>
  //###############################################################################
  [Category("Chart Toolbar Control")]
  [Description("Specifies the controlled chart object")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public ChartToolbarButtonsArray ButtonsConfig
  {
    get
    {
      return m_ButtonConfig;
    }
    set
    {
      // The value must not be null, because its m_Toolbar field is written right after. Rebinding
      // the back-reference ties the new collection to this toolbar; the toolbar is then rebuilt
      // and repainted.
      m_ButtonConfig=value;
      m_ButtonConfig.m_Toolbar=this;
      UpdateButtonsFromConfig();
      Refresh();
    }
  } //ButtonsConfig

  //###############################################################################
  /// <summary>specifies the chart associated this control</summary>
  //###############################################################################
  [Category("Chart Toolbar Control")]
  [Description("Specifies the controlled chart object")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public ChartControl ChartControl
  {
    get
    {
      return m_ChartControl;
    }
    set
    {
      // Only the reference is stored. Buttons, popups and cycling counters are not reset and
      // nothing is refreshed, so the next click or drop-down simply uses the new control.
      m_ChartControl=value;
    }
  } //ChartControl

  //###############################################################################
  /// <summary>specifies the chart resizing step (size increase/decrease commands)</summary>
  //###############################################################################
  [Category("Chart Toolbar Control")]
  [Description("Step for the Chart size commands (Increase and Decrease)")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public float ChartSizeStep
  {
    get
    {
      return m_fChartSizeStep;
    }
    set
    {
      // The value is stored without validation; a negative step reverses what the increase and
      // decrease buttons do.
      m_fChartSizeStep=value;
    }
  } //ChartSizeStep

  //###############################################################################
  /// <summary>specifies the elevation up/down step</summary>
  //###############################################################################
  [Category("Chart Toolbar Control")]
  [Description("Step for the ElevationUp and ElevationDown commands")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public float ElevationStep
  {
    get
    {
      return m_fElevationStep;
    }
    set
    {
      // ElevationUp adds this step to View.Elevation and ElevationDown subtracts it.
      m_fElevationStep=value;
    }
  } //ElevationStep

  //###############################################################################
  /// <summary>specifies the offset up/down step</summary>
  //###############################################################################
  [Category("Chart Toolbar Control")]
  [Description("Step for the Offset commands")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public float OffsetStep
  {
    get
    {
      return m_fOffsetStep;
    }
    set
    {
      // Applied to Margins.X by the horizontal offset buttons and to Margins.Y by the vertical
      // ones.
      m_fOffsetStep=value;
    }
  } //OffsetStep

  //###############################################################################
  /// <summary>specifies the rotation and viewer rotation left/right step</summary>
  //###############################################################################
  [Category("Chart Toolbar Control")]
  [Description("Step for the RatateLeft and RotateRight commands")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public float RotationStep
  {
    get
    {
      return m_fRotationStep;
    }
    set
    {
      // Read by four buttons: RotateLeft, RotateRight, ViewerRotationLeft and ViewerRotationRight.
      m_fRotationStep=value;
    }
  } //RotationStep

  //###############################################################################
  /// <summary>specifies the chart zoom in/out step</summary>
  //###############################################################################
  [Category("Chart Toolbar Control")]
  [Description("Step for the Zoom commands")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public float ZoomStep
  {
    get
    {
      return m_fZoomStep;
    }
    set
    {
      // ZoomOut subtracts this step linearly: from a Zoom of 100, the default 5 gives 95.
      m_fZoomStep=value;
    }
  } //ZoomStep

} //class ChartToolbarControl


} //namespace Xceed.Chart
