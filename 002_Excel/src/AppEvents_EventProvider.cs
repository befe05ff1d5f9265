/*
 * Turns .NET handler registrations into COM connection-point subscriptions on the object given to
 * the constructor, which is cast to IConnectionPointContainer. The first add call runs Init, which
 * looks up one connection point by interface GUID and creates the helper list. Each add then
 * builds a fresh AppEvents_SinkHelper, advises it on that connection point, stores the returned
 * cookie and the one delegate in it, and appends it to the list. Each remove finds the first
 * helper holding an equal delegate of its kind, drops it and unadvises its cookie; removing the
 * last helper releases the connection point and nulls both fields, so the next add runs Init
 * again. Every add and remove locks on the instance, so the list and connection point change under
 * one thread at a time.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

namespace Excel
{
	internal sealed partial class AppEvents_EventProvider
	:
		AppEvents_Event,
    	IDisposable
    {
		/// <summary>
		/// Set once by the constructor and kept for the object's lifetime, so Init can look the
		/// connection point up again after the last handler has been removed.
		/// </summary>
		System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one entry per successful add call, each an AppEvents_SinkHelper with its own
		/// cookie and one delegate field assigned by this class. It is null before the first add
		/// and again after the last helper is removed.
		/// </summary>
		ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null until Init runs and again after the last helper is removed. The add methods test
		/// this field while the remove methods test the list, which works because Init sets both
		/// and the teardown in the remove methods clears both.
		/// </summary>
		System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Called only from the add methods, inside their lock, and only when no connection point
		/// is held. It asks the container for the connection point that matches the GUID below,
		/// then starts an empty helper list. If the lookup throws, neither field is assigned and
		/// the add call fails before any helper is created.
		/// </summary>
		private void Init() {
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint=null;
			// Built fresh on each Init because FindConnectionPoint takes the interface ID by
			// reference.
			System.Guid aGuid = new System.Guid(new byte[] {0x13,0x44,0x02,0x00,0x00,0x00,0x00,0x00,0xC0,0x00,0x00,0x00,0x00,0x00,0x00,0x46});
			m_ConnectionPointContainer.FindConnectionPoint( ref aGuid, out pConnectionPoint );
			// Assigned only after the lookup returns. A throwing lookup therefore leaves the field
			// null, and the next add call runs Init again.
			m_ConnectionPoint = pConnectionPoint;
			// Starts a new empty list. Init only runs while the connection point is null, and in
			// this class that is always when the list is null too, so no existing helpers are
			// discarded here.
			m_aEventSinkHelpers = new ArrayList();
		}

		#region AppEvents_Event Members

		/// <summary>
		/// Each call subscribes on its own. Adding the same delegate twice advises two helpers with
		/// two cookies, and each one needs its own remove call. A null delegate is advised like any
		/// other, but the remove methods skip helpers whose field is null.
		/// </summary>
		public void add_NewWorkbook(AppEvents_NewWorkbookEventHandler NewWorkbookDelegate)
		{
			// Locks on the instance so that Init, Advise and the list append act as one step with
			// respect to other add and remove calls on this provider.
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				// Lazy setup: the connection point is looked up on the first subscription, and
				// again after a remove method has torn everything down.
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				// Advise hands the helper to the COM source as the sink and returns a cookie that
				// identifies this one subscription. If Advise throws, the helper is never stored
				// and the list is unchanged.
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				// The cookie is stored on the helper because Unadvise in the matching remove
				// method needs exactly this value to cancel the subscription.
				aSinkHelper.m_dwCookie = pdwCookie;
				// Only this event's field is set. The remove method for this event finds the
				// helper again by comparing this field with its argument.
				aSinkHelper.m_NewWorkbookDelegate = NewWorkbookDelegate;
				// Appended last, so the list only holds helpers that were advised successfully.
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Removes at most one subscription: the first helper, in list order, whose NewWorkbook
		/// field equals the given delegate. A delegate that was never added, or a null one, matches
		/// nothing and leaves everything unchanged.
		/// </summary>
		public void remove_NewWorkbook(AppEvents_NewWorkbookEventHandler NewWorkbookDelegate)
		{
			lock(this)
			{
				// Null means no add has run since construction or since the last teardown, so
				// there is nothing to unadvise.
				if (m_aEventSinkHelpers == null)
					return;

				// The count is read once before the loop. The loop relies on the break after
				// RemoveAt so that this fixed bound never indexes past the shortened list.
				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					// The null check skips helpers created for other events, whose field for this
					// event was never set. Delegate.Equals compares target and method, so a new
					// delegate that wraps the same method on the same object still matches.
					if ((aSinkHelper.m_NewWorkbookDelegate != null) && aSinkHelper.m_NewWorkbookDelegate.Equals(NewWorkbookDelegate))
					{
						// The helper leaves the list before Unadvise is called, so it is gone from
						// the list even if Unadvise throws.
						m_aEventSinkHelpers.RemoveAt(i);
						// Cancels the COM subscription made by the matching add call, using the
						// cookie stored on the helper.
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						// nEventSinkCount is the count from before RemoveAt, so a value of 1 means
						// the list is now empty. Example: with helpers for A and B, removing A
						// sees 2 and keeps the connection point; removing B then sees 1 and tears
						// it down.
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						// Stops after the first match. This removes only one subscription, and the
						// loop bound is now one larger than the list.
						break;
					}
				}
			}
		}

		/// <summary>
		/// Follows the same subscribe pattern as the NewWorkbook add: one new helper and one cookie
		/// per call, with only the SheetSelectionChange field filled.
		/// </summary>
		public void add_SheetSelectionChange(AppEvents_SheetSelectionChangeEventHandler SheetSelectionChangeDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				// This field alone lets remove_SheetSelectionChange find the helper. Helpers added
				// for other events leave it unset.
				aSinkHelper.m_SheetSelectionChangeDelegate = SheetSelectionChangeDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Cancels one SheetSelectionChange subscription, the earliest in the list whose delegate
		/// equals the argument. A call made after a full teardown returns at once because the list
		/// is null.
		/// </summary>
		public void remove_SheetSelectionChange(AppEvents_SheetSelectionChangeEventHandler SheetSelectionChangeDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_SheetSelectionChangeDelegate != null) && aSinkHelper.m_SheetSelectionChangeDelegate.Equals(SheetSelectionChangeDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						// Teardown here also drops the connection point shared by every other
						// event kind, but only when this was the sole remaining helper, so no
						// other subscription is left without it.
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Runs Init only when no connection point is held, then advises a fresh helper whose
		/// SheetBeforeDoubleClick field holds the delegate and whose cookie records the
		/// subscription.
		/// </summary>
		public void add_SheetBeforeDoubleClick(AppEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClickDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_SheetBeforeDoubleClickDelegate = SheetBeforeDoubleClickDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Walks the helpers in insertion order and unadvises the first whose
		/// SheetBeforeDoubleClick delegate equals the argument. With two equal registrations, two
		/// calls are needed to cancel both.
		/// </summary>
		public void remove_SheetBeforeDoubleClick(AppEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClickDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					// Helpers added through other add methods have a null SheetBeforeDoubleClick
					// field and are passed over here.
					if ((aSinkHelper.m_SheetBeforeDoubleClickDelegate != null) && aSinkHelper.m_SheetBeforeDoubleClickDelegate.Equals(SheetBeforeDoubleClickDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Every call adds one list entry and one live subscription, even for a delegate that is
		/// already registered for this event.
		/// </summary>
		public void add_SheetBeforeRightClick(AppEvents_SheetBeforeRightClickEventHandler SheetBeforeRightClickDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_SheetBeforeRightClickDelegate = SheetBeforeRightClickDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Matches only the SheetBeforeRightClick field, so an equal delegate registered under
		/// another event is left in place.
		/// </summary>
		public void remove_SheetBeforeRightClick(AppEvents_SheetBeforeRightClickEventHandler SheetBeforeRightClickDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_SheetBeforeRightClickDelegate != null) && aSinkHelper.m_SheetBeforeRightClickDelegate.Equals(SheetBeforeRightClickDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						// The count was taken before RemoveAt, so this branch runs only when the
						// removed helper was the single entry, whatever event it belonged to.
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Subscribes a SheetActivate handler. If an earlier remove emptied the list, Init looks
		/// the connection point up again before Advise is called.
		/// </summary>
		public void add_SheetActivate(AppEvents_SheetActivateEventHandler SheetActivateDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_SheetActivateDelegate = SheetActivateDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Unsubscribes one SheetActivate handler by delegate equality. Passing a delegate that was
		/// never added scans the whole list and returns with nothing changed.
		/// </summary>
		public void remove_SheetActivate(AppEvents_SheetActivateEventHandler SheetActivateDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_SheetActivateDelegate != null) && aSinkHelper.m_SheetActivateDelegate.Equals(SheetActivateDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Each SheetDeactivate registration gets its own helper and cookie, and these are never
		/// shared with the other event kinds.
		/// </summary>
		public void add_SheetDeactivate(AppEvents_SheetDeactivateEventHandler SheetDeactivateDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_SheetDeactivateDelegate = SheetDeactivateDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Finds the first helper whose SheetDeactivate delegate equals the argument, removes it
		/// from the list, then unadvises it with its stored cookie.
		/// </summary>
		public void remove_SheetDeactivate(AppEvents_SheetDeactivateEventHandler SheetDeactivateDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_SheetDeactivateDelegate != null) && aSinkHelper.m_SheetDeactivateDelegate.Equals(SheetDeactivateDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						// Releases the connection point through Marshal.ReleaseComObject and nulls
						// both fields, which puts the provider back in its state from before the
						// first add call.
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Subscribes a SheetCalculate handler. The cookie that Advise returns is written to the
		/// helper before the helper joins the list.
		/// </summary>
		public void add_SheetCalculate(AppEvents_SheetCalculateEventHandler SheetCalculateDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_SheetCalculateDelegate = SheetCalculateDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Cancels a single SheetCalculate subscription. Other helpers keep their position in the
		/// list, because RemoveAt only shifts the later entries down by one.
		/// </summary>
		public void remove_SheetCalculate(AppEvents_SheetCalculateEventHandler SheetCalculateDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_SheetCalculateDelegate != null) && aSinkHelper.m_SheetCalculateDelegate.Equals(SheetCalculateDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Registers a SheetChange handler under the instance lock. A concurrent remove cannot tear
		/// down the connection point between Init and Advise.
		/// </summary>
		public void add_SheetChange(AppEvents_SheetChangeEventHandler SheetChangeDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_SheetChangeDelegate = SheetChangeDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Cancels the earliest matching SheetChange subscription. A second call with the same
		/// delegate cancels the next one, if there is one.
		/// </summary>
		public void remove_SheetChange(AppEvents_SheetChangeEventHandler SheetChangeDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					// The order of the checks matters: the null test runs first, so Equals is
					// never called on an unset field.
					if ((aSinkHelper.m_SheetChangeDelegate != null) && aSinkHelper.m_SheetChangeDelegate.Equals(SheetChangeDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Subscribes a WorkbookOpen handler with its own helper. The number of live subscriptions
		/// equals the number of add calls minus the successful removes.
		/// </summary>
		public void add_WorkbookOpen(AppEvents_WorkbookOpenEventHandler WorkbookOpenDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WorkbookOpenDelegate = WorkbookOpenDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Unsubscribes one WorkbookOpen handler. It returns early when no helpers exist, so it is
		/// harmless to call before any add.
		/// </summary>
		public void remove_WorkbookOpen(AppEvents_WorkbookOpenEventHandler WorkbookOpenDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WorkbookOpenDelegate != null) && aSinkHelper.m_WorkbookOpenDelegate.Equals(WorkbookOpenDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Creates and advises a helper whose WorkbookActivate field holds the delegate. Exceptions
		/// from Init or Advise propagate after the lock is released, and the list stays unchanged.
		/// </summary>
		public void add_WorkbookActivate(AppEvents_WorkbookActivateEventHandler WorkbookActivateDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WorkbookActivateDelegate = WorkbookActivateDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Finds the first WorkbookActivate helper whose delegate equals the argument and unadvises
		/// its cookie. It tears down the connection point only if no other helper of any kind
		/// remains.
		/// </summary>
		public void remove_WorkbookActivate(AppEvents_WorkbookActivateEventHandler WorkbookActivateDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WorkbookActivateDelegate != null) && aSinkHelper.m_WorkbookActivateDelegate.Equals(WorkbookActivateDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// One helper and one cookie per WorkbookDeactivate registration. Duplicates are not
		/// merged.
		/// </summary>
		public void add_WorkbookDeactivate(AppEvents_WorkbookDeactivateEventHandler WorkbookDeactivateDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WorkbookDeactivateDelegate = WorkbookDeactivateDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Removes at most one WorkbookDeactivate subscription per call, then stops scanning.
		/// </summary>
		public void remove_WorkbookDeactivate(AppEvents_WorkbookDeactivateEventHandler WorkbookDeactivateDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WorkbookDeactivateDelegate != null) && aSinkHelper.m_WorkbookDeactivateDelegate.Equals(WorkbookDeactivateDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Subscribes a WorkbookBeforeClose handler. The helper is advised before its delegate
		/// field is set, and both steps finish before the lock is released.
		/// </summary>
		public void add_WorkbookBeforeClose(AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeCloseDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WorkbookBeforeCloseDelegate = WorkbookBeforeCloseDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Cancels one WorkbookBeforeClose subscription, matched by Delegate.Equals against the
		/// stored field.
		/// </summary>
		public void remove_WorkbookBeforeClose(AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeCloseDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WorkbookBeforeCloseDelegate != null) && aSinkHelper.m_WorkbookBeforeCloseDelegate.Equals(WorkbookBeforeCloseDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						// A count of 1 before removal means the list is now empty, so the shared
						// connection point is released and the next add starts over through Init.
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Registers a WorkbookBeforeSave handler, running Init first whenever the connection point
		/// is null.
		/// </summary>
		public void add_WorkbookBeforeSave(AppEvents_WorkbookBeforeSaveEventHandler WorkbookBeforeSaveDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WorkbookBeforeSaveDelegate = WorkbookBeforeSaveDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Unadvises the first WorkbookBeforeSave helper whose delegate matches. A null argument
		/// never matches, because Equals(null) is false.
		/// </summary>
		public void remove_WorkbookBeforeSave(AppEvents_WorkbookBeforeSaveEventHandler WorkbookBeforeSaveDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WorkbookBeforeSaveDelegate != null) && aSinkHelper.m_WorkbookBeforeSaveDelegate.Equals(WorkbookBeforeSaveDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Subscribes a WorkbookBeforePrint handler with a fresh helper, cookie and list entry.
		/// </summary>
		public void add_WorkbookBeforePrint(AppEvents_WorkbookBeforePrintEventHandler WorkbookBeforePrintDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WorkbookBeforePrintDelegate = WorkbookBeforePrintDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Cancels one WorkbookBeforePrint subscription. After the last helper of any kind is
		/// removed, later remove calls return at the null-list check.
		/// </summary>
		public void remove_WorkbookBeforePrint(AppEvents_WorkbookBeforePrintEventHandler WorkbookBeforePrintDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WorkbookBeforePrintDelegate != null) && aSinkHelper.m_WorkbookBeforePrintDelegate.Equals(WorkbookBeforePrintDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Adds a WorkbookNewSheet subscription. The helper stores the cookie so that the matching
		/// remove can unadvise exactly this registration.
		/// </summary>
		public void add_WorkbookNewSheet(AppEvents_WorkbookNewSheetEventHandler WorkbookNewSheetDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WorkbookNewSheetDelegate = WorkbookNewSheetDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Scans in insertion order for a WorkbookNewSheet helper with an equal delegate, then
		/// removes and unadvises only that one.
		/// </summary>
		public void remove_WorkbookNewSheet(AppEvents_WorkbookNewSheetEventHandler WorkbookNewSheetDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WorkbookNewSheetDelegate != null) && aSinkHelper.m_WorkbookNewSheetDelegate.Equals(WorkbookNewSheetDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Subscribes a WorkbookAddinInstall handler. Each call advises separately, so two equal
		/// delegates mean two active subscriptions.
		/// </summary>
		public void add_WorkbookAddinInstall(AppEvents_WorkbookAddinInstallEventHandler WorkbookAddinInstallDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WorkbookAddinInstallDelegate = WorkbookAddinInstallDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Unsubscribes the earliest matching WorkbookAddinInstall handler and tears down the
		/// shared state only when the list had one entry.
		/// </summary>
		public void remove_WorkbookAddinInstall(AppEvents_WorkbookAddinInstallEventHandler WorkbookAddinInstallDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WorkbookAddinInstallDelegate != null) && aSinkHelper.m_WorkbookAddinInstallDelegate.Equals(WorkbookAddinInstallDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Registers a WorkbookAddinUninstall handler. Init runs first if no connection point is
		/// currently held.
		/// </summary>
		public void add_WorkbookAddinUninstall(AppEvents_WorkbookAddinUninstallEventHandler WorkbookAddinUninstallDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WorkbookAddinUninstallDelegate = WorkbookAddinUninstallDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Cancels one WorkbookAddinUninstall subscription. An unmatched delegate leaves the list
		/// and the connection point untouched.
		/// </summary>
		public void remove_WorkbookAddinUninstall(AppEvents_WorkbookAddinUninstallEventHandler WorkbookAddinUninstallDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WorkbookAddinUninstallDelegate != null) && aSinkHelper.m_WorkbookAddinUninstallDelegate.Equals(WorkbookAddinUninstallDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Subscribes a WindowResize handler through a new helper, advised before it is appended to
		/// the list.
		/// </summary>
		public void add_WindowResize(AppEvents_WindowResizeEventHandler WindowResizeDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WindowResizeDelegate = WindowResizeDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Removes the first WindowResize helper whose delegate equals the argument, then unadvises
		/// it by its cookie.
		/// </summary>
		public void remove_WindowResize(AppEvents_WindowResizeEventHandler WindowResizeDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WindowResizeDelegate != null) && aSinkHelper.m_WindowResizeDelegate.Equals(WindowResizeDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Adds a WindowActivate subscription with its own cookie. Nothing here checks for an
		/// existing equal registration.
		/// </summary>
		public void add_WindowActivate(AppEvents_WindowActivateEventHandler WindowActivateDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WindowActivateDelegate = WindowActivateDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Cancels one WindowActivate subscription. When the list had only this helper, the
		/// connection point is also released.
		/// </summary>
		public void remove_WindowActivate(AppEvents_WindowActivateEventHandler WindowActivateDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WindowActivateDelegate != null) && aSinkHelper.m_WindowActivateDelegate.Equals(WindowActivateDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Subscribes a WindowDeactivate handler. The list grows by one entry per successful call.
		/// </summary>
		public void add_WindowDeactivate(AppEvents_WindowDeactivateEventHandler WindowDeactivateDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WindowDeactivateDelegate = WindowDeactivateDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Unsubscribes the first matching WindowDeactivate handler and then stops, since the loop
		/// bound no longer fits the list.
		/// </summary>
		public void remove_WindowDeactivate(AppEvents_WindowDeactivateEventHandler WindowDeactivateDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WindowDeactivateDelegate != null) && aSinkHelper.m_WindowDeactivateDelegate.Equals(WindowDeactivateDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Registers a SheetFollowHyperlink handler by advising a fresh helper that carries only
		/// this delegate.
		/// </summary>
		public void add_SheetFollowHyperlink(AppEvents_SheetFollowHyperlinkEventHandler SheetFollowHyperlinkDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_SheetFollowHyperlinkDelegate = SheetFollowHyperlinkDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Cancels one SheetFollowHyperlink subscription, matched by delegate equality on that
		/// field alone.
		/// </summary>
		public void remove_SheetFollowHyperlink(AppEvents_SheetFollowHyperlinkEventHandler SheetFollowHyperlinkDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_SheetFollowHyperlinkDelegate != null) && aSinkHelper.m_SheetFollowHyperlinkDelegate.Equals(SheetFollowHyperlinkDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Subscribes a SheetPivotTableUpdate handler. Init runs again if a previous remove
		/// released the connection point.
		/// </summary>
		public void add_SheetPivotTableUpdate(AppEvents_SheetPivotTableUpdateEventHandler SheetPivotTableUpdateDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_SheetPivotTableUpdateDelegate = SheetPivotTableUpdateDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Removes the earliest SheetPivotTableUpdate helper with an equal delegate. Duplicate
		/// registrations need one call each.
		/// </summary>
		public void remove_SheetPivotTableUpdate(AppEvents_SheetPivotTableUpdateEventHandler SheetPivotTableUpdateDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_SheetPivotTableUpdateDelegate != null) && aSinkHelper.m_SheetPivotTableUpdateDelegate.Equals(SheetPivotTableUpdateDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Adds a WorkbookPivotTableCloseConnection subscription with its own helper and cookie.
		/// </summary>
		public void add_WorkbookPivotTableCloseConnection(AppEvents_WorkbookPivotTableCloseConnectionEventHandler WorkbookPivotTableCloseConnectionDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WorkbookPivotTableCloseConnectionDelegate = WorkbookPivotTableCloseConnectionDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Cancels one WorkbookPivotTableCloseConnection subscription and tears down the shared
		/// connection point only if that helper was the last entry.
		/// </summary>
		public void remove_WorkbookPivotTableCloseConnection(AppEvents_WorkbookPivotTableCloseConnectionEventHandler WorkbookPivotTableCloseConnectionDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WorkbookPivotTableCloseConnectionDelegate != null) && aSinkHelper.m_WorkbookPivotTableCloseConnectionDelegate.Equals(WorkbookPivotTableCloseConnectionDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Subscribes a WorkbookPivotTableOpenConnection handler under the instance lock.
		/// </summary>
		public void add_WorkbookPivotTableOpenConnection(AppEvents_WorkbookPivotTableOpenConnectionEventHandler WorkbookPivotTableOpenConnectionDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WorkbookPivotTableOpenConnectionDelegate = WorkbookPivotTableOpenConnectionDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Unadvises the first WorkbookPivotTableOpenConnection helper whose delegate matches,
		/// using its stored cookie.
		/// </summary>
		public void remove_WorkbookPivotTableOpenConnection(AppEvents_WorkbookPivotTableOpenConnectionEventHandler WorkbookPivotTableOpenConnectionDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WorkbookPivotTableOpenConnectionDelegate != null) && aSinkHelper.m_WorkbookPivotTableOpenConnectionDelegate.Equals(WorkbookPivotTableOpenConnectionDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Registers a WorkbookSync handler. Each call adds one helper and one live subscription.
		/// </summary>
		public void add_WorkbookSync(AppEvents_WorkbookSyncEventHandler WorkbookSyncDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WorkbookSyncDelegate = WorkbookSyncDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Cancels one WorkbookSync subscription. It does nothing if the list is null or no helper
		/// has an equal delegate.
		/// </summary>
		public void remove_WorkbookSync(AppEvents_WorkbookSyncEventHandler WorkbookSyncDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WorkbookSyncDelegate != null) && aSinkHelper.m_WorkbookSyncDelegate.Equals(WorkbookSyncDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Subscribes a WorkbookBeforeXmlImport handler, setting up the connection point first when
		/// none is held.
		/// </summary>
		public void add_WorkbookBeforeXmlImport(AppEvents_WorkbookBeforeXmlImportEventHandler WorkbookBeforeXmlImportDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WorkbookBeforeXmlImportDelegate = WorkbookBeforeXmlImportDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Removes the first matching WorkbookBeforeXmlImport helper from the list before
		/// unadvising it.
		/// </summary>
		public void remove_WorkbookBeforeXmlImport(AppEvents_WorkbookBeforeXmlImportEventHandler WorkbookBeforeXmlImportDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WorkbookBeforeXmlImportDelegate != null) && aSinkHelper.m_WorkbookBeforeXmlImportDelegate.Equals(WorkbookBeforeXmlImportDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Adds a WorkbookAfterXmlImport subscription. The stored cookie ties this helper to its
		/// COM registration.
		/// </summary>
		public void add_WorkbookAfterXmlImport(AppEvents_WorkbookAfterXmlImportEventHandler WorkbookAfterXmlImportDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WorkbookAfterXmlImportDelegate = WorkbookAfterXmlImportDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Cancels one WorkbookAfterXmlImport subscription, matched by Delegate.Equals on that
		/// field.
		/// </summary>
		public void remove_WorkbookAfterXmlImport(AppEvents_WorkbookAfterXmlImportEventHandler WorkbookAfterXmlImportDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WorkbookAfterXmlImportDelegate != null) && aSinkHelper.m_WorkbookAfterXmlImportDelegate.Equals(WorkbookAfterXmlImportDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Subscribes a WorkbookBeforeXmlExport handler through a newly advised helper.
		/// </summary>
		public void add_WorkbookBeforeXmlExport(AppEvents_WorkbookBeforeXmlExportEventHandler WorkbookBeforeXmlExportDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WorkbookBeforeXmlExportDelegate = WorkbookBeforeXmlExportDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Unsubscribes the earliest WorkbookBeforeXmlExport handler equal to the argument and
		/// stops after that one.
		/// </summary>
		public void remove_WorkbookBeforeXmlExport(AppEvents_WorkbookBeforeXmlExportEventHandler WorkbookBeforeXmlExportDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WorkbookBeforeXmlExportDelegate != null) && aSinkHelper.m_WorkbookBeforeXmlExportDelegate.Equals(WorkbookBeforeXmlExportDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Registers a WorkbookAfterXmlExport handler. Equal delegates are advised again rather
		/// than shared.
		/// </summary>
		public void add_WorkbookAfterXmlExport(AppEvents_WorkbookAfterXmlExportEventHandler WorkbookAfterXmlExportDelegate)
		{
			lock(this)
			{
				AppEvents_SinkHelper aSinkHelper;
				if (m_ConnectionPoint == null)
					Init();

				aSinkHelper = new AppEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(aSinkHelper, out pdwCookie);
				aSinkHelper.m_dwCookie = pdwCookie;
				aSinkHelper.m_WorkbookAfterXmlExportDelegate = WorkbookAfterXmlExportDelegate;
				m_aEventSinkHelpers.Add(aSinkHelper);
			}
		}

		/// <summary>
		/// Cancels one WorkbookAfterXmlExport subscription. If that empties the list, the
		/// connection point is released and both fields become null.
		/// </summary>
		public void remove_WorkbookAfterXmlExport(AppEvents_WorkbookAfterXmlExportEventHandler WorkbookAfterXmlExportDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers == null)
					return;

				int nEventSinkCount = m_aEventSinkHelpers.Count;
				for(int i=0; i<nEventSinkCount; i++)
				{
					AppEvents_SinkHelper aSinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ((aSinkHelper.m_WorkbookAfterXmlExportDelegate != null) && aSinkHelper.m_WorkbookAfterXmlExportDelegate.Equals(WorkbookAfterXmlExportDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
						if (nEventSinkCount <= 1) {	// if this was the last event,
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);	// release the connection point
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;	// and delete the list
						}
						break;
					}
				}
			}
		}

		#endregion	// AppEvents_Event Members
		/// <summary>
		/// Only stores the container. No connection point is looked up until the first add call.
		/// The cast throws InvalidCastException when pUnk does not implement
		/// IConnectionPointContainer. A null pUnk passes the cast, and the failure then surfaces
		/// only when Init calls FindConnectionPoint on it.
		/// </summary>
		public AppEvents_EventProvider(object pUnk)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pUnk;
		}

		#region IDisposable Members

		/// <summary>
		/// Calls Finalize first, then GC.SuppressFinalize so that the runtime does not also run the
		/// finalizer for this object later.
		/// </summary>
		public void Dispose()
		{
			this.Finalize();
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
