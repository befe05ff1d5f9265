/*
 * Receives the application's event calls as an AppEvents implementation and forwards each one to
 * the delegate field for that event. Each method checks its own field and calls the delegate only
 * when the field is set, passing the arguments in the same order. Cancel travels by reference, so
 * a handler's change reaches the COM caller. m_dwCookie holds the value Finalize passes to
 * Unadvise to detach this sink. ClassInterfaceType.None gives COM no generated class interface, so
 * the object is reached through the AppEvents interface it implements.
 */
using System;
using System.Runtime.InteropServices;

namespace Excel
{
	/// <summary>
	/// One sink per subscribed delegate: the provider advises it on the connection point and
	/// sets the one delegate field of the event it was made for; every other call is ignored.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class AppEvents_SinkHelper : AppEvents
	{
		/// <summary>
		/// Identifies this sink's advise on the connection point; the provider's Finalize passes it
		/// to Unadvise.
		/// </summary>
		public int m_dwCookie;
		/// <summary>
		/// The delegate fields are public so the provider can set them directly; a null field turns
		/// the matching callback into a no-op.
		/// </summary>
		public AppEvents_NewWorkbookEventHandler m_NewWorkbookDelegate;
		public AppEvents_SheetSelectionChangeEventHandler m_SheetSelectionChangeDelegate;
		public AppEvents_SheetBeforeDoubleClickEventHandler m_SheetBeforeDoubleClickDelegate;
		public AppEvents_SheetBeforeRightClickEventHandler m_SheetBeforeRightClickDelegate;
		public AppEvents_SheetActivateEventHandler m_SheetActivateDelegate;
		public AppEvents_SheetDeactivateEventHandler m_SheetDeactivateDelegate;
		public AppEvents_SheetCalculateEventHandler m_SheetCalculateDelegate;
		public AppEvents_SheetChangeEventHandler m_SheetChangeDelegate;
		public AppEvents_WorkbookOpenEventHandler m_WorkbookOpenDelegate;
		public AppEvents_WorkbookActivateEventHandler m_WorkbookActivateDelegate;
		public AppEvents_WorkbookDeactivateEventHandler m_WorkbookDeactivateDelegate;
		public AppEvents_WorkbookBeforeCloseEventHandler m_WorkbookBeforeCloseDelegate;
		public AppEvents_WorkbookBeforeSaveEventHandler m_WorkbookBeforeSaveDelegate;
		public AppEvents_WorkbookBeforePrintEventHandler m_WorkbookBeforePrintDelegate;
		public AppEvents_WorkbookNewSheetEventHandler m_WorkbookNewSheetDelegate;
		public AppEvents_WorkbookAddinInstallEventHandler m_WorkbookAddinInstallDelegate;
		public AppEvents_WorkbookAddinUninstallEventHandler m_WorkbookAddinUninstallDelegate;
		public AppEvents_WindowResizeEventHandler m_WindowResizeDelegate;
		public AppEvents_WindowActivateEventHandler m_WindowActivateDelegate;
		public AppEvents_WindowDeactivateEventHandler m_WindowDeactivateDelegate;
		public AppEvents_SheetFollowHyperlinkEventHandler m_SheetFollowHyperlinkDelegate;
		public AppEvents_SheetPivotTableUpdateEventHandler m_SheetPivotTableUpdateDelegate;
		public AppEvents_WorkbookPivotTableCloseConnectionEventHandler m_WorkbookPivotTableCloseConnectionDelegate;
		public AppEvents_WorkbookPivotTableOpenConnectionEventHandler m_WorkbookPivotTableOpenConnectionDelegate;
		public AppEvents_WorkbookSyncEventHandler m_WorkbookSyncDelegate;
		public AppEvents_WorkbookBeforeXmlImportEventHandler m_WorkbookBeforeXmlImportDelegate;
		public AppEvents_WorkbookAfterXmlImportEventHandler m_WorkbookAfterXmlImportDelegate;
		public AppEvents_WorkbookBeforeXmlExportEventHandler m_WorkbookBeforeXmlExportDelegate;
		public AppEvents_WorkbookAfterXmlExportEventHandler m_WorkbookAfterXmlExportDelegate;

		/// <summary>
		/// Invoking a null delegate would throw NullReferenceException back into the COM call, so
		/// the check comes first.
		/// </summary>
		public void NewWorkbook(Workbook Wb)
		{
			if (m_NewWorkbookDelegate != null)
				m_NewWorkbookDelegate(Wb);
		}

		public void SheetSelectionChange(object Sh, Range Target)
		{
			if (m_SheetSelectionChangeDelegate != null)
				m_SheetSelectionChangeDelegate(Sh, Target);
		}

		/// <summary>
		/// Cancel reaches the handler by reference, and the value it leaves there is what this
		/// method returns to its caller.
		/// </summary>
		public void SheetBeforeDoubleClick(object Sh, Range Target, ref bool Cancel)
		{
			if (m_SheetBeforeDoubleClickDelegate != null)
				m_SheetBeforeDoubleClickDelegate(Sh, Target, ref Cancel);
		}

		/// <summary>
		/// Same pattern as the double-click callback: only Cancel is written back.
		/// </summary>
		public void SheetBeforeRightClick(object Sh, Range Target, ref bool Cancel)
		{
			if (m_SheetBeforeRightClickDelegate != null)
				m_SheetBeforeRightClickDelegate(Sh, Target, ref Cancel);
		}

		public void SheetActivate(object Sh)
		{
			if (m_SheetActivateDelegate != null)
				m_SheetActivateDelegate(Sh);
		}

		public void SheetDeactivate(object Sh)
		{
			if (m_SheetDeactivateDelegate != null)
				m_SheetDeactivateDelegate(Sh);
		}

		public void SheetCalculate(object Sh)
		{
			if (m_SheetCalculateDelegate != null)
				m_SheetCalculateDelegate(Sh);
		}

		/// <summary>
		/// Target is forwarded as received; the sink neither reads nor copies it.
		/// </summary>
		public void SheetChange(object Sh, Range Target)
		{
			if (m_SheetChangeDelegate != null)
				m_SheetChangeDelegate(Sh, Target);
		}

		public void WorkbookOpen(Workbook Wb)
		{
			if (m_WorkbookOpenDelegate != null)
				m_WorkbookOpenDelegate(Wb);
		}

		public void WorkbookActivate(Workbook Wb)
		{
			if (m_WorkbookActivateDelegate != null)
				m_WorkbookActivateDelegate(Wb);
		}

		public void WorkbookDeactivate(Workbook Wb)
		{
			if (m_WorkbookDeactivateDelegate != null)
				m_WorkbookDeactivateDelegate(Wb);
		}

		/// <summary>
		/// When no delegate is set, Cancel goes back unchanged.
		/// </summary>
		public void WorkbookBeforeClose(Workbook Wb, ref bool Cancel)
		{
			if (m_WorkbookBeforeCloseDelegate != null)
				m_WorkbookBeforeCloseDelegate(Wb, ref Cancel);
		}

		/// <summary>
		/// SaveAsUI is only passed along; Cancel is the only output.
		/// </summary>
		public void WorkbookBeforeSave(Workbook Wb, bool SaveAsUI, ref bool Cancel)
		{
			if (m_WorkbookBeforeSaveDelegate != null)
				m_WorkbookBeforeSaveDelegate(Wb, SaveAsUI, ref Cancel);
		}

		public void WorkbookBeforePrint(Workbook Wb, ref bool Cancel)
		{
			if (m_WorkbookBeforePrintDelegate != null)
				m_WorkbookBeforePrintDelegate(Wb, ref Cancel);
		}

		public void WorkbookNewSheet(Workbook Wb, object Sh)
		{
			if (m_WorkbookNewSheetDelegate != null)
				m_WorkbookNewSheetDelegate(Wb, Sh);
		}

		public void WorkbookAddinInstall(Workbook Wb)
		{
			if (m_WorkbookAddinInstallDelegate != null)
				m_WorkbookAddinInstallDelegate(Wb);
		}

		public void WorkbookAddinUninstall(Workbook Wb)
		{
			if (m_WorkbookAddinUninstallDelegate != null)
				m_WorkbookAddinUninstallDelegate(Wb);
		}

		/// <summary>
		/// Window callbacks pass the workbook and then its window, the order the delegate expects.
		/// </summary>
		public void WindowResize(Workbook Wb, Window Wn)
		{
			if (m_WindowResizeDelegate != null)
				m_WindowResizeDelegate(Wb, Wn);
		}

		public void WindowActivate(Workbook Wb, Window Wn)
		{
			if (m_WindowActivateDelegate != null)
				m_WindowActivateDelegate(Wb, Wn);
		}

		public void WindowDeactivate(Workbook Wb, Window Wn)
		{
			if (m_WindowDeactivateDelegate != null)
				m_WindowDeactivateDelegate(Wb, Wn);
		}

		public void SheetFollowHyperlink(object Sh, Hyperlink Target)
		{
			if (m_SheetFollowHyperlinkDelegate != null)
				m_SheetFollowHyperlinkDelegate(Sh, Target);
		}

		public void SheetPivotTableUpdate(object Sh, PivotTable Target)
		{
			if (m_SheetPivotTableUpdateDelegate != null)
				m_SheetPivotTableUpdateDelegate(Sh, Target);
		}

		/// <summary>
		/// Both pivot connection callbacks forward the workbook and the pivot table unchanged.
		/// </summary>
		public void WorkbookPivotTableCloseConnection(Workbook Wb, PivotTable Target)
		{
			if (m_WorkbookPivotTableCloseConnectionDelegate != null)
				m_WorkbookPivotTableCloseConnectionDelegate(Wb, Target);
		}

		public void WorkbookPivotTableOpenConnection(Workbook Wb, PivotTable Target)
		{
			if (m_WorkbookPivotTableOpenConnectionDelegate != null)
				m_WorkbookPivotTableOpenConnectionDelegate(Wb, Target);
		}

		/// <summary>
		/// SyncEventType is an enum value passed through as received.
		/// </summary>
		public void WorkbookSync(Workbook Wb, MsoSyncEventType SyncEventType)
		{
			if (m_WorkbookSyncDelegate != null)
				m_WorkbookSyncDelegate(Wb, SyncEventType);
		}

		/// <summary>
		/// Takes five arguments and writes back only Cancel; Url and IsRefresh are forwarded as
		/// received.
		/// </summary>
		public void WorkbookBeforeXmlImport(Workbook Wb, XmlMap Map, string Url, bool IsRefresh, ref bool Cancel)
		{
			if (m_WorkbookBeforeXmlImportDelegate != null)
				m_WorkbookBeforeXmlImportDelegate(Wb, Map, Url, IsRefresh, ref Cancel);
		}

		/// <summary>
		/// Result reports the import outcome; this sink only forwards it.
		/// </summary>
		public void WorkbookAfterXmlImport(Workbook Wb, XmlMap Map, bool IsRefresh, XlXmlImportResult Result)
		{
			if (m_WorkbookAfterXmlImportDelegate != null)
				m_WorkbookAfterXmlImportDelegate(Wb, Map, IsRefresh, Result);
		}

		public void WorkbookBeforeXmlExport(Workbook Wb, XmlMap Map, string Url, ref bool Cancel)
		{
			if (m_WorkbookBeforeXmlExportDelegate != null)
				m_WorkbookBeforeXmlExportDelegate(Wb, Map, Url, ref Cancel);
		}

		/// <summary>
		/// This is the last callback and mirrors WorkbookAfterXmlImport, with Url added and an
		/// export result.
		/// </summary>
		public void WorkbookAfterXmlExport(Workbook Wb, XmlMap Map, string Url, XlXmlExportResult Result)
		{
			if (m_WorkbookAfterXmlExportDelegate != null)
				m_WorkbookAfterXmlExportDelegate(Wb, Map, Url, Result);
		}
	}
}
