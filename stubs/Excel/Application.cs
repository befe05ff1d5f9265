// Stand-in: the spreadsheet application object. The host program cannot be had here; this one is a
// connection point container with the one connection point of AppEvents, and raises an event by
// calling it on every advised sink, as the host does.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Excel
{
	public class Application : IConnectionPointContainer
	{
		ConnectionPoint m_ConnectionPoint;

		public Application()
		{
			m_ConnectionPoint = new ConnectionPoint(this);
		}

		/// <summary>The number of sinks advised now.</summary>
		public int SinkCount
		{
			get { return m_ConnectionPoint.m_Sinks.Count; }
		}

		/// <summary>Calls an AppEvents method on every advised sink.</summary>
		public void RaiseEvent(Action<AppEvents> call)
		{
			foreach (AppEvents sink in new ArrayList(m_ConnectionPoint.m_Sinks.Values))
				call(sink);
		}

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			if (riid != typeof(AppEvents).GUID)
				throw new COMException("No such connection point", unchecked((int)0x80040200));
			ppCP = m_ConnectionPoint;
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
		{
			throw new NotSupportedException();
		}

		class ConnectionPoint : IConnectionPoint
		{
			internal SortedList m_Sinks = new SortedList();
			int m_nNextCookie = 1;
			Application m_Application;

			internal ConnectionPoint(Application application)
			{
				m_Application = application;
			}

			public void Advise(object pUnkSink, out int pdwCookie)
			{
				pdwCookie = m_nNextCookie++;
				m_Sinks.Add(pdwCookie, (AppEvents)pUnkSink);
			}

			public void Unadvise(int dwCookie)
			{
				if (!m_Sinks.ContainsKey(dwCookie))
					throw new ArgumentException("Unknown cookie");
				m_Sinks.Remove(dwCookie);
			}

			public void GetConnectionInterface(out Guid pIID)
			{
				pIID = typeof(AppEvents).GUID;
			}

			public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
			{
				ppCPC = m_Application;
			}

			public void EnumConnections(out IEnumConnections ppEnum)
			{
				throw new NotSupportedException();
			}
		}
	}
}
