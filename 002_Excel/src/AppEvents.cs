/*
 * Declares the application's COM event contract and its .NET counterpart. AppEvents lists the
 * callbacks, AppEvents_Event exposes the same callbacks as .NET events, and one delegate type per
 * callback gives each event its signature. The three sets match name for name and parameter for
 * parameter, so the sink helper can forward each call to its delegate unchanged. Callbacks that
 * take ref bool Cancel let a handler pass a value back to the caller through that reference.
 * Adding or changing a callback means changing all three sets together, along with the sink helper
 * and the provider's accessors.
 */
using System;
using System.Runtime.InteropServices;

namespace Excel
{
	/// <summary>
	/// The application's outgoing event interface: the connection point the provider advises is
	/// looked up by this interface's id, and each sink helper implements it.
	/// </summary>
	[ComVisible(true), Guid("00024413-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface AppEvents
	{
		/// <summary>
		/// InterfaceIsIDispatch exposes this interface to COM as a dispinterface, so callers invoke
		/// these methods through IDispatch.
		/// </summary>
		void NewWorkbook(Workbook Wb);
		void SheetSelectionChange(object Sh, Range Target);
		/// <summary>
		/// Cancel is passed by reference: whatever the handler leaves in it goes back to the
		/// caller, and a handler that does not touch it returns the value it received.
		/// </summary>
		void SheetBeforeDoubleClick(object Sh, Range Target, ref bool Cancel);
		void SheetBeforeRightClick(object Sh, Range Target, ref bool Cancel);
		void SheetActivate(object Sh);
		void SheetDeactivate(object Sh);
		void SheetCalculate(object Sh);
		void SheetChange(object Sh, Range Target);
		void WorkbookOpen(Workbook Wb);
		void WorkbookActivate(Workbook Wb);
		void WorkbookDeactivate(Workbook Wb);
		/// <summary>
		/// Only Cancel flows back here; the workbook is input only.
		/// </summary>
		void WorkbookBeforeClose(Workbook Wb, ref bool Cancel);
		/// <summary>
		/// SaveAsUI arrives by value and cannot be changed; only Cancel is returned.
		/// </summary>
		void WorkbookBeforeSave(Workbook Wb, bool SaveAsUI, ref bool Cancel);
		void WorkbookBeforePrint(Workbook Wb, ref bool Cancel);
		void WorkbookNewSheet(Workbook Wb, object Sh);
		void WorkbookAddinInstall(Workbook Wb);
		void WorkbookAddinUninstall(Workbook Wb);
		void WindowResize(Workbook Wb, Window Wn);
		void WindowActivate(Workbook Wb, Window Wn);
		void WindowDeactivate(Workbook Wb, Window Wn);
		void SheetFollowHyperlink(object Sh, Hyperlink Target);
		void SheetPivotTableUpdate(object Sh, PivotTable Target);
		void WorkbookPivotTableCloseConnection(Workbook Wb, PivotTable Target);
		void WorkbookPivotTableOpenConnection(Workbook Wb, PivotTable Target);
		void WorkbookSync(Workbook Wb, MsoSyncEventType SyncEventType);
		/// <summary>
		/// Url and IsRefresh are by value and only Cancel comes back. The After callbacks below
		/// report their outcome in Result instead of a Cancel flag.
		/// </summary>
		void WorkbookBeforeXmlImport(Workbook Wb, XmlMap Map, string Url, bool IsRefresh, ref bool Cancel);
		void WorkbookAfterXmlImport(Workbook Wb, XmlMap Map, bool IsRefresh, XlXmlImportResult Result);
		void WorkbookBeforeXmlExport(Workbook Wb, XmlMap Map, string Url, ref bool Cancel);
		void WorkbookAfterXmlExport(Workbook Wb, XmlMap Map, string Url, XlXmlExportResult Result);
	}

	/// <summary>
	/// The .NET event face of AppEvents. The attribute names the provider that the runtime
	/// creates for an application object to deliver these events.
	/// </summary>
	[ComVisible(false), ComEventInterface(typeof(AppEvents), typeof(AppEvents_EventProvider))]
	public interface AppEvents_Event
	{
		/// <summary>
		/// Each event's type is the delegate below with the same suffix. The provider named in
		/// ComEventInterface implements the add and remove accessors.
		/// </summary>
		event AppEvents_NewWorkbookEventHandler NewWorkbook;
		event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;
		event AppEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClick;
		event AppEvents_SheetBeforeRightClickEventHandler SheetBeforeRightClick;
		event AppEvents_SheetActivateEventHandler SheetActivate;
		event AppEvents_SheetDeactivateEventHandler SheetDeactivate;
		/// <summary>
		/// Events that take no Cancel are notifications only; their handlers cannot send a value
		/// back.
		/// </summary>
		event AppEvents_SheetCalculateEventHandler SheetCalculate;
		event AppEvents_SheetChangeEventHandler SheetChange;
		event AppEvents_WorkbookOpenEventHandler WorkbookOpen;
		event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
		event AppEvents_WorkbookDeactivateEventHandler WorkbookDeactivate;
		event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;
		/// <summary>
		/// Its handler type keeps ref on Cancel, matching AppEvents.WorkbookBeforeClose.
		/// </summary>
		event AppEvents_WorkbookBeforeSaveEventHandler WorkbookBeforeSave;
		event AppEvents_WorkbookBeforePrintEventHandler WorkbookBeforePrint;
		event AppEvents_WorkbookNewSheetEventHandler WorkbookNewSheet;
		event AppEvents_WorkbookAddinInstallEventHandler WorkbookAddinInstall;
		event AppEvents_WorkbookAddinUninstallEventHandler WorkbookAddinUninstall;
		event AppEvents_WindowResizeEventHandler WindowResize;
		event AppEvents_WindowActivateEventHandler WindowActivate;
		event AppEvents_WindowDeactivateEventHandler WindowDeactivate;
		event AppEvents_SheetFollowHyperlinkEventHandler SheetFollowHyperlink;
		event AppEvents_SheetPivotTableUpdateEventHandler SheetPivotTableUpdate;
		event AppEvents_WorkbookPivotTableCloseConnectionEventHandler WorkbookPivotTableCloseConnection;
		event AppEvents_WorkbookPivotTableOpenConnectionEventHandler WorkbookPivotTableOpenConnection;
		event AppEvents_WorkbookSyncEventHandler WorkbookSync;
		event AppEvents_WorkbookBeforeXmlImportEventHandler WorkbookBeforeXmlImport;
		event AppEvents_WorkbookAfterXmlImportEventHandler WorkbookAfterXmlImport;
		event AppEvents_WorkbookBeforeXmlExportEventHandler WorkbookBeforeXmlExport;
		event AppEvents_WorkbookAfterXmlExportEventHandler WorkbookAfterXmlExport;
	}

	/// <summary>
	/// The delegates mirror the AppEvents methods exactly, ref on Cancel included, so a sink method
	/// can pass its arguments straight through.
	/// </summary>
	public delegate void AppEvents_NewWorkbookEventHandler(Workbook Wb);
	public delegate void AppEvents_SheetSelectionChangeEventHandler(object Sh, Range Target);
	/// <summary>
	/// The ref lets a subscriber's change to Cancel reach the sink's ref parameter and, from there,
	/// the caller.
	/// </summary>
	public delegate void AppEvents_SheetBeforeDoubleClickEventHandler(object Sh, Range Target, ref bool Cancel);
	public delegate void AppEvents_SheetBeforeRightClickEventHandler(object Sh, Range Target, ref bool Cancel);
	public delegate void AppEvents_SheetActivateEventHandler(object Sh);
	public delegate void AppEvents_SheetDeactivateEventHandler(object Sh);
	public delegate void AppEvents_SheetCalculateEventHandler(object Sh);
	public delegate void AppEvents_SheetChangeEventHandler(object Sh, Range Target);
	public delegate void AppEvents_WorkbookOpenEventHandler(Workbook Wb);
	public delegate void AppEvents_WorkbookActivateEventHandler(Workbook Wb);
	public delegate void AppEvents_WorkbookDeactivateEventHandler(Workbook Wb);
	public delegate void AppEvents_WorkbookBeforeCloseEventHandler(Workbook Wb, ref bool Cancel);
	/// <summary>
	/// SaveAsUI stays by value, as in AppEvents, so a subscriber can read it but not change it.
	/// </summary>
	public delegate void AppEvents_WorkbookBeforeSaveEventHandler(Workbook Wb, bool SaveAsUI, ref bool Cancel);
	public delegate void AppEvents_WorkbookBeforePrintEventHandler(Workbook Wb, ref bool Cancel);
	public delegate void AppEvents_WorkbookNewSheetEventHandler(Workbook Wb, object Sh);
	public delegate void AppEvents_WorkbookAddinInstallEventHandler(Workbook Wb);
	public delegate void AppEvents_WorkbookAddinUninstallEventHandler(Workbook Wb);
	public delegate void AppEvents_WindowResizeEventHandler(Workbook Wb, Window Wn);
	public delegate void AppEvents_WindowActivateEventHandler(Workbook Wb, Window Wn);
	public delegate void AppEvents_WindowDeactivateEventHandler(Workbook Wb, Window Wn);
	public delegate void AppEvents_SheetFollowHyperlinkEventHandler(object Sh, Hyperlink Target);
	public delegate void AppEvents_SheetPivotTableUpdateEventHandler(object Sh, PivotTable Target);
	public delegate void AppEvents_WorkbookPivotTableCloseConnectionEventHandler(Workbook Wb, PivotTable Target);
	public delegate void AppEvents_WorkbookPivotTableOpenConnectionEventHandler(Workbook Wb, PivotTable Target);
	public delegate void AppEvents_WorkbookSyncEventHandler(Workbook Wb, MsoSyncEventType SyncEventType);
	/// <summary>
	/// Parameter order must match AppEvents.WorkbookBeforeXmlImport, because the sink helper passes
	/// the arguments positionally.
	/// </summary>
	public delegate void AppEvents_WorkbookBeforeXmlImportEventHandler(Workbook Wb, XmlMap Map, string Url, bool IsRefresh, ref bool Cancel);
	public delegate void AppEvents_WorkbookAfterXmlImportEventHandler(Workbook Wb, XmlMap Map, bool IsRefresh, XlXmlImportResult Result);
	public delegate void AppEvents_WorkbookBeforeXmlExportEventHandler(Workbook Wb, XmlMap Map, string Url, ref bool Cancel);
	/// <summary>
	/// Result is the last parameter, as in the interface method.
	/// </summary>
	public delegate void AppEvents_WorkbookAfterXmlExportEventHandler(Workbook Wb, XmlMap Map, string Url, XlXmlExportResult Result);
}
