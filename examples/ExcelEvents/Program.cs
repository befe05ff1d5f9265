using System;
using System.Runtime.InteropServices;
using Excel;

namespace ExcelEvents
{
	/// <summary>
	/// Does what the runtime does for a COM event interface: finds the provider named by the
	/// interface's ComEventInterface attribute, creates it for the application object, and lets
	/// handlers subscribe through the .NET events.
	/// </summary>
	class Program
	{
		static int Main()
		{
			Application app = new Application();
			ComEventInterfaceAttribute attr = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(AppEvents_Event), typeof(ComEventInterfaceAttribute));
			AppEvents_Event events = (AppEvents_Event)Activator.CreateInstance(attr.EventProvider, new object[] { app });
			Console.WriteLine("provider: " + attr.EventProvider.Name + " for " + attr.SourceInterface.Name);

			AppEvents_NewWorkbookEventHandler onNew = wb => Console.WriteLine("NewWorkbook: " + wb);
			AppEvents_SheetChangeEventHandler onChange = (sh, target) => Console.WriteLine("SheetChange: " + sh + ", " + target);
			AppEvents_WorkbookBeforeCloseEventHandler onClose = (Workbook wb, ref bool cancel) => { Console.WriteLine("WorkbookBeforeClose: " + wb + ", cancel set"); cancel = true; };
			events.NewWorkbook += onNew;
			events.SheetChange += onChange;
			events.WorkbookBeforeClose += onClose;

			Workbook book = new Workbook("Book1");
			bool bCancel = false;
			app.RaiseEvent(s => s.NewWorkbook(book));
			app.RaiseEvent(s => s.SheetChange(new Worksheet("Sheet1"), new Range("$A$1:$B$2")));
			app.RaiseEvent(s => s.WorkbookBeforeClose(book, ref bCancel));
			Console.WriteLine("application sees cancel = " + bCancel);

			events.NewWorkbook -= onNew;
			events.SheetChange -= onChange;
			app.RaiseEvent(s => s.NewWorkbook(new Workbook("Book2")));
			Console.WriteLine("sinks still advised: " + app.SinkCount);
			try
			{
				events.WorkbookBeforeClose -= onClose;
			}
			catch (ArgumentException e)
			{
				// There is no COM here: releasing the connection point after the last remove fails.
				Console.WriteLine("last remove: " + e.GetType().Name + " from ReleaseComObject (no COM under Mono)");
			}
			Console.WriteLine("sinks still advised: " + app.SinkCount);
			return 0;
		}
	}
}
