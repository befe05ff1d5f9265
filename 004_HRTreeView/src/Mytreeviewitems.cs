using System;
using System.Windows;
using System.Windows.Media;
using Microsoft.Windows.Controls;

namespace HRTreeView
{
	/// <summary>
	/// Item of the HR tree: the member it shows and, for a branch, the TestNode that gathers its
	/// employees.
	/// </summary>
	public class Mytreeviewitems : TreeViewItem
	{
		private Mytreeviewitems m_TestNode;

		public Mytreeviewitems()
		{
			// The search handlers set Background.Opacity on every item, so each has a brush of its own.
			Background = new SolidColorBrush(Colors.Transparent);
			// The item template binds EmpImage and Dicr.
			DataContext = this;
		}

		public Guid? NodeId { get; set; }

		public object parentIDD { get; set; }

		public string MyCode { get; set; }

		public int Nodetype { get; set; }

		public ImageSource EmpImage { get; set; }

		public string Dicr { get; set; }

		/// <summary>
		/// Child without a header that lists the employees of this item. It is made hidden and added
		/// to Items the first time it is asked for.
		/// </summary>
		public Mytreeviewitems TestNode
		{
			get
			{
				if (m_TestNode == null)
				{
					m_TestNode = new Mytreeviewitems { Visibility = Visibility.Collapsed };
					Items.Add(m_TestNode);
				}
				return m_TestNode;
			}
		}
	}
}
