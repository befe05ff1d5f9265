/*
 * Implements AppEvents_Event on the event provider. Each event's add and remove accessors hand the
 * handler to the provider's add_ or remove_ method of the same name and store nothing themselves.
 * m_ConnectionPoint and m_aEventSinkHelpers are the state shared with the rest of the class, and
 * this file only reads and clears them in Finalize. Finalize locks the provider, unadvises each
 * sink helper by its cookie, releases the connection point and clears both fields, so a later
 * subscription finds nothing connected.
 */
using System;
using System.Runtime.InteropServices;

namespace Excel
{
	internal sealed partial class AppEvents_EventProvider
	{
		#region AppEvents_Event Events

		// The interface's events are joined to the add_ and remove_ methods of the other part.
		event AppEvents_NewWorkbookEventHandler AppEvents_Event.NewWorkbook
		{
			// The handler is not kept here; add_NewWorkbook receives it as given.
			add { add_NewWorkbook(value); }
			remove { remove_NewWorkbook(value); }
		}
		/// <summary>
		/// These are explicit interface implementations, so the events are reached only through an
		/// AppEvents_Event reference.
		/// </summary>
		event AppEvents_SheetSelectionChangeEventHandler AppEvents_Event.SheetSelectionChange
		{
			add { add_SheetSelectionChange(value); }
			remove { remove_SheetSelectionChange(value); }
		}
		event AppEvents_SheetBeforeDoubleClickEventHandler AppEvents_Event.SheetBeforeDoubleClick
		{
			add { add_SheetBeforeDoubleClick(value); }
			remove { remove_SheetBeforeDoubleClick(value); }
		}
		event AppEvents_SheetBeforeRightClickEventHandler AppEvents_Event.SheetBeforeRightClick
		{
			add { add_SheetBeforeRightClick(value); }
			remove { remove_SheetBeforeRightClick(value); }
		}
		event AppEvents_SheetActivateEventHandler AppEvents_Event.SheetActivate
		{
			add { add_SheetActivate(value); }
			remove { remove_SheetActivate(value); }
		}
		event AppEvents_SheetDeactivateEventHandler AppEvents_Event.SheetDeactivate
		{
			add { add_SheetDeactivate(value); }
			remove { remove_SheetDeactivate(value); }
		}
		event AppEvents_SheetCalculateEventHandler AppEvents_Event.SheetCalculate
		{
			add { add_SheetCalculate(value); }
			remove { remove_SheetCalculate(value); }
		}
		event AppEvents_SheetChangeEventHandler AppEvents_Event.SheetChange
		{
			add { add_SheetChange(value); }
			remove { remove_SheetChange(value); }
		}
		event AppEvents_WorkbookOpenEventHandler AppEvents_Event.WorkbookOpen
		{
			add { add_WorkbookOpen(value); }
			remove { remove_WorkbookOpen(value); }
		}
		event AppEvents_WorkbookActivateEventHandler AppEvents_Event.WorkbookActivate
		{
			add { add_WorkbookActivate(value); }
			remove { remove_WorkbookActivate(value); }
		}
		event AppEvents_WorkbookDeactivateEventHandler AppEvents_Event.WorkbookDeactivate
		{
			add { add_WorkbookDeactivate(value); }
			remove { remove_WorkbookDeactivate(value); }
		}
		/// <summary>
		/// Handlers with ref Cancel are forwarded unchanged; the ref is part of the delegate type,
		/// not of the accessor.
		/// </summary>
		event AppEvents_WorkbookBeforeCloseEventHandler AppEvents_Event.WorkbookBeforeClose
		{
			add { add_WorkbookBeforeClose(value); }
			remove { remove_WorkbookBeforeClose(value); }
		}
		event AppEvents_WorkbookBeforeSaveEventHandler AppEvents_Event.WorkbookBeforeSave
		{
			add { add_WorkbookBeforeSave(value); }
			remove { remove_WorkbookBeforeSave(value); }
		}
		event AppEvents_WorkbookBeforePrintEventHandler AppEvents_Event.WorkbookBeforePrint
		{
			add { add_WorkbookBeforePrint(value); }
			remove { remove_WorkbookBeforePrint(value); }
		}
		event AppEvents_WorkbookNewSheetEventHandler AppEvents_Event.WorkbookNewSheet
		{
			add { add_WorkbookNewSheet(value); }
			remove { remove_WorkbookNewSheet(value); }
		}
		event AppEvents_WorkbookAddinInstallEventHandler AppEvents_Event.WorkbookAddinInstall
		{
			add { add_WorkbookAddinInstall(value); }
			remove { remove_WorkbookAddinInstall(value); }
		}
		event AppEvents_WorkbookAddinUninstallEventHandler AppEvents_Event.WorkbookAddinUninstall
		{
			add { add_WorkbookAddinUninstall(value); }
			remove { remove_WorkbookAddinUninstall(value); }
		}
		/// <summary>
		/// Window events follow the same pattern, one accessor pair per event.
		/// </summary>
		event AppEvents_WindowResizeEventHandler AppEvents_Event.WindowResize
		{
			add { add_WindowResize(value); }
			remove { remove_WindowResize(value); }
		}
		event AppEvents_WindowActivateEventHandler AppEvents_Event.WindowActivate
		{
			add { add_WindowActivate(value); }
			remove { remove_WindowActivate(value); }
		}
		event AppEvents_WindowDeactivateEventHandler AppEvents_Event.WindowDeactivate
		{
			add { add_WindowDeactivate(value); }
			remove { remove_WindowDeactivate(value); }
		}
		event AppEvents_SheetFollowHyperlinkEventHandler AppEvents_Event.SheetFollowHyperlink
		{
			add { add_SheetFollowHyperlink(value); }
			remove { remove_SheetFollowHyperlink(value); }
		}
		event AppEvents_SheetPivotTableUpdateEventHandler AppEvents_Event.SheetPivotTableUpdate
		{
			add { add_SheetPivotTableUpdate(value); }
			remove { remove_SheetPivotTableUpdate(value); }
		}
		event AppEvents_WorkbookPivotTableCloseConnectionEventHandler AppEvents_Event.WorkbookPivotTableCloseConnection
		{
			add { add_WorkbookPivotTableCloseConnection(value); }
			remove { remove_WorkbookPivotTableCloseConnection(value); }
		}
		event AppEvents_WorkbookPivotTableOpenConnectionEventHandler AppEvents_Event.WorkbookPivotTableOpenConnection
		{
			add { add_WorkbookPivotTableOpenConnection(value); }
			remove { remove_WorkbookPivotTableOpenConnection(value); }
		}
		event AppEvents_WorkbookSyncEventHandler AppEvents_Event.WorkbookSync
		{
			add { add_WorkbookSync(value); }
			remove { remove_WorkbookSync(value); }
		}
		event AppEvents_WorkbookBeforeXmlImportEventHandler AppEvents_Event.WorkbookBeforeXmlImport
		{
			add { add_WorkbookBeforeXmlImport(value); }
			remove { remove_WorkbookBeforeXmlImport(value); }
		}
		event AppEvents_WorkbookAfterXmlImportEventHandler AppEvents_Event.WorkbookAfterXmlImport
		{
			add { add_WorkbookAfterXmlImport(value); }
			remove { remove_WorkbookAfterXmlImport(value); }
		}
		event AppEvents_WorkbookBeforeXmlExportEventHandler AppEvents_Event.WorkbookBeforeXmlExport
		{
			add { add_WorkbookBeforeXmlExport(value); }
			remove { remove_WorkbookBeforeXmlExport(value); }
		}
		/// <summary>
		/// This is the last event; each of the 29 AppEvents callbacks has exactly one accessor pair
		/// here.
		/// </summary>
		event AppEvents_WorkbookAfterXmlExportEventHandler AppEvents_Event.WorkbookAfterXmlExport
		{
			add { add_WorkbookAfterXmlExport(value); }
			remove { remove_WorkbookAfterXmlExport(value); }
		}

		#endregion

		/// <summary>
		/// The cleanup that Dispose runs: every sink still advised is unadvised and the connection
		/// point is released, so that the next add starts again from Init.
		/// </summary>
		public void Finalize()
		{
			// Locks on the provider itself, so code that changes these fields under the same lock
			// cannot interleave with the cleanup.
			lock(this)
			{
				// Returns at once when nothing is connected, or when cleanup already ran, since
				// the field is cleared below.
				if (m_ConnectionPoint == null)
					return;
				// Exceptions from Unadvise or ReleaseComObject are swallowed, so the fields below
				// are cleared either way. If one Unadvise throws, the remaining sinks are skipped.
				try
				{
					// Each sink is detached by the cookie held in its m_dwCookie field.
					foreach (AppEvents_SinkHelper aSinkHelper in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
					// Releases the runtime callable wrapper's reference to the connection point
					// once the sinks are detached.
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
				catch (Exception)
				{
				}
				// Cleared so that the null check above ends any later call.
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}
}
