/*
 * Tests the event provider for the application's events, created by reflection from
 * ComEventInterfaceAttribute in the same way the runtime creates it. Each test adds handlers,
 * raises events through m_App.RaiseEvent with a call on the source interface, and checks which
 * handlers ran. It also checks m_App.SinkCount, which grows by one for each added handler.
 */
using System;
using System.Runtime.InteropServices;
using Excel;
using Xunit;

namespace Excel.Tests
{
	public class EventProviderTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own Application, whose
		/// sink count starts afresh.
		/// </summary>
		Application m_App = new Application();

		// The provider as the runtime creates it: named by the event interface's attribute.
		AppEvents_Event CreateEvents()
		{
			ComEventInterfaceAttribute attr = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(AppEvents_Event), typeof(ComEventInterfaceAttribute));
			Assert.Equal(typeof(AppEvents), attr.SourceInterface);
			// The provider's constructor takes the Application as its only argument.
			return (AppEvents_Event)Activator.CreateInstance(attr.EventProvider, new object[] { m_App });
		}

		[Fact]
		public void TwoHandlersRunAndRemovingOneLeavesTheOther()
		{
			AppEvents_Event events = CreateEvents();
			string sSeen = "";
			AppEvents_SheetChangeEventHandler first = (sh, target) => sSeen += "1:" + target.Address + ";";
			AppEvents_SheetChangeEventHandler second = (sh, target) => sSeen += "2:" + target.Address + ";";
			events.SheetChange += first;
			events.SheetChange += second;
			m_App.RaiseEvent(s => s.SheetChange(new Worksheet("S"), new Range("A1")));
			// Both handlers run, in the order they were added.
			Assert.Equal("1:A1;2:A1;", sSeen);

			events.SheetChange -= first;
			sSeen = "";
			m_App.RaiseEvent(s => s.SheetChange(new Worksheet("S"), new Range("B2")));
			Assert.Equal("2:B2;", sSeen);
			// Two handlers were added and one removed, leaving one sink.
			Assert.Equal(1, m_App.SinkCount);
		}

		[Fact]
		public void HandlerOfAnotherEventIsNotCalled()
		{
			AppEvents_Event events = CreateEvents();
			int nCalls = 0;
			events.WorkbookOpen += wb => nCalls++;
			// Raising a different event (NewWorkbook) must not reach the WorkbookOpen handler.
			m_App.RaiseEvent(s => s.NewWorkbook(new Workbook("Book1")));
			Assert.Equal(0, nCalls);
			m_App.RaiseEvent(s => s.WorkbookOpen(new Workbook("Book1")));
			Assert.Equal(1, nCalls);
		}

		[Fact]
		public void CancelSetByHandlerReachesTheApplication()
		{
			AppEvents_Event events = CreateEvents();
			events.WorkbookBeforeXmlImport += (Workbook wb, XmlMap map, string url, bool refresh, ref bool cancel) => cancel = url == "deny";
			bool bCancel = false;
			// The handler's assignment to the ref parameter reaches the caller's bCancel.
			m_App.RaiseEvent(s => s.WorkbookBeforeXmlImport(new Workbook("B"), new XmlMap("M"), "deny", false, ref bCancel));
			Assert.True(bCancel);
		}

		[Fact]
		public void DisposeUnadvisesEverySink()
		{
			AppEvents_Event events = CreateEvents();
			int nCalls = 0;
			events.WindowActivate += (wb, wn) => nCalls++;
			events.WindowResize += (wb, wn) => nCalls++;
			Assert.Equal(2, m_App.SinkCount);
			((IDisposable)events).Dispose();
			Assert.Equal(0, m_App.SinkCount);
			m_App.RaiseEvent(s => s.WindowActivate(new Workbook("B"), new Window("W")));
			Assert.Equal(0, nCalls);
		}
	}
}
