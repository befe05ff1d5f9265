// Stand-in: the spreadsheet application's object types that the application events carry.
// The host program cannot be had here; these hold only the name that the example and tests read.
using System;

namespace Excel
{
	/// <summary>Stand-in for a workbook.</summary>
	public class Workbook
	{
		public string Name;
		public Workbook(string sName) { Name = sName; }
		public override string ToString() { return "Workbook " + Name; }
	}

	/// <summary>Stand-in for a worksheet.</summary>
	public class Worksheet
	{
		public string Name;
		public Worksheet(string sName) { Name = sName; }
		public override string ToString() { return "Worksheet " + Name; }
	}

	/// <summary>Stand-in for a cell range.</summary>
	public class Range
	{
		public string Address;
		public Range(string sAddress) { Address = sAddress; }
		public override string ToString() { return "Range " + Address; }
	}

	/// <summary>Stand-in for a workbook window.</summary>
	public class Window
	{
		public string Caption;
		public Window(string sCaption) { Caption = sCaption; }
		public override string ToString() { return "Window " + Caption; }
	}

	/// <summary>Stand-in for a hyperlink.</summary>
	public class Hyperlink { }

	/// <summary>Stand-in for a pivot table.</summary>
	public class PivotTable { }

	/// <summary>Stand-in for an XML map.</summary>
	public class XmlMap
	{
		public string Name;
		public XmlMap(string sName) { Name = sName; }
		public override string ToString() { return "XmlMap " + Name; }
	}

	public enum MsoSyncEventType { msoSyncEventDownloadInitiated, msoSyncEventDownloadSucceeded, msoSyncEventDownloadFailed, msoSyncEventUploadInitiated, msoSyncEventUploadSucceeded, msoSyncEventUploadFailed }

	public enum XlXmlImportResult { xlXmlImportSuccess, xlXmlImportElementsTruncated, xlXmlImportValidationFailed }

	public enum XlXmlExportResult { xlXmlExportSuccess, xlXmlExportValidationFailed }
}
