/*
 * Builds an organisation tree from flat lists of records returned by a web service and lets the
 * user search it by header text. Each list-completed handler clears `root` and walks the records
 * in order, placing each one under the node whose NodeId equals its Parent_ID; the combo box picks
 * which service call fills the tree. A search collects matching nodes into `mynode`; Enter and the
 * Next, Previous and Select All buttons then locate each match again with `FindChildeWay`, expand
 * the path recorded in `track`, and paint the node red. The field `i` is the shared cursor into
 * `mynode` for all of these steps. The StackPanel and root Loaded handlers show or hide parts of
 * each item's template Grid, by child index, to draw connector lines.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using HRTreeView.ServiceReference1;
using System.Linq;
using Microsoft.Windows.Controls;
using System.Windows.Media.Imaging;
using System.IO;


namespace HRTreeView
{
	public partial class MainPage : UserControl
	{
		/// <summary>
		/// Set by every list-completed handler to the number of records received, or 0 when the
		/// result is null.
		/// </summary>
		int result = 0;
		/// <summary>
		/// One service client serves every request, so event subscriptions made on it pile up
		/// across calls.
		/// </summary>
		private HRTreeServiceClient Proxy = new HRTreeServiceClient();
		/// <summary>
		/// Nodes whose header contains the search text, in depth-first pre-order, filled by
		/// `FindChilde` and stepped through by the cursor `i`.
		/// </summary>
		public List<Mytreeviewitems> mynode = new List<Mytreeviewitems>();
		/// <summary>
		/// Holds the path from `root` to the node found by the last successful `FindChildeWay`;
		/// callers pop it empty to expand that path.
		/// </summary>
		Stack<Mytreeviewitems> track = new Stack<Mytreeviewitems>();
		/// <summary>
		/// Scratch holder for the header text of the node that `FindChilde` or `FindChildeWay` is
		/// examining.
		/// </summary>
		string vHeader;
		/// <summary>
		/// Cursor into `mynode`; -1 means no match is selected yet, so the next forward step lands
		/// on index 0.
		/// </summary>
		int i = -1;
		/// <summary>
		/// Chooses what a search compares: `ID` matches the node's NodeId string exactly, `Name`
		/// matches any header that contains the text.
		/// </summary>
		private enum Fields
		{
             ID,
			 Name
		}

		public MainPage()
		{
            InitializeComponent();
		}
        /// <summary>
        /// تحميل الواجهة ثم عرض شجرة الادارات
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			// The handler is attached before the asynchronous call so it is already in place when
			// the reply arrives.
			Proxy.GetTreeByDivisionCompleted += new EventHandler<GetTreeByDivisionCompletedEventArgs>(Proxy_GetTreeByDivisionCompleted);
			Proxy.GetTreeByDivisionAsync();
			// The navigation buttons stay disabled until a search has run; `Serchfun` enables
			// them.
			btnNextResult.IsEnabled = false;
			btnPreviousResult.IsEnabled = false;
			BtnSelectAll.IsEnabled = false;
		}

		/// <summary>
		/// Rebuilds the tree from the NdwDepartment list: type 7 records become branch nodes, type
		/// 5 division nodes, and type 1 employees are placed inside their parent's TestNode.
		/// </summary>
		void Proxy_GetTreeDepartmentNdwCompleted(object sender, GetTreeDepartmentNdwCompletedEventArgs e)
		{
			root.Items.Clear();
			result = e.Result != null ? e.Result.Count() : 0;
			root.Style = mytreeviewitemUnVisible;
			// A null result leaves the tree empty and hidden; the header and the top-level
			// expansion below are skipped.
			if (e.Result == null)
				return;
			root.Header = "+";
			// Records are placed in list order, so a parent must come before its children; a
			// record whose parent is not yet in the tree is dropped.
			for (int i = 0; i < e.Result.Count; i++)
			{
				if (e.Result[i].Parent_ID == null)
				{
					AddChileNode(root, new Mytreeviewitems
					{
						Header = e.Result[i].Code + " : " + e.Result[i].NameA,
						NodeId = e.Result[i].ID,
						parentIDD = e.Result[i].Parent_ID,
						MyCode = e.Result[i].Code,
						Nodetype = e.Result[i].NodeType,

					});
				}
				else
				{
					// Parent_ID goes through its string form to get a plain Guid, and the
					// depth-first search starts again from `root` for every record.
					var parent = GetParentTreeviewItem(root, Guid.Parse((e.Result[i].Parent_ID).ToString()));

					if (parent != null)
					{
						// The type checks are separate ifs, so a record of any other type is
						// ignored.
						if (e.Result[i].NodeType == 7) //branch
						{
							AddChileNode(parent, new Mytreeviewitems
							{
								Header = e.Result[i].Code + " : " + e.Result[i].NameA,
								NodeId = e.Result[i].ID,
								parentIDD = e.Result[i].Parent_ID,
								MyCode = e.Result[i].Code,
								Nodetype = e.Result[i].NodeType,

							});
						}
						if (e.Result[i].NodeType == 5) //Div
						{
							AddChileNodeDiv(parent, new Mytreeviewitems
							{
								Header = e.Result[i].Code + ":" + e.Result[i].NameA,
								NodeId = e.Result[i].ID,
								parentIDD = e.Result[i].Parent_ID,
								MyCode = e.Result[i].Code,
								Nodetype = e.Result[i].NodeType,

							});
						}
						// An employee is not added to the parent's Items directly; the parent's
						// TestNode is shown, styled and expanded, and the employee goes into it.
						if (e.Result[i].NodeType == 1) // emp
						{
							BitmapImage image = new BitmapImage();
							if (e.Result[i].imag != null)
							{

								// Image bytes sent with the record are decoded into the bitmap;
								// without them the packaged default employee picture is used.
								MemoryStream stream = new MemoryStream(e.Result[i].imag);
								image.SetSource(stream);

								parent.TestNode.Visibility = Visibility.Visible;
								parent.TestNode.Style = myTreeViewParentNameTestNode;
								parent.TestNode.IsExpanded = true;
								mytreeViewStileEmpNameC(parent.TestNode, new Mytreeviewitems
								{
									Header = e.Result[i].Code + ":" + e.Result[i].NameA,
									NodeId = e.Result[i].ID,
									EmpImage = image,
									parentIDD = e.Result[i].Parent_ID,
									MyCode = e.Result[i].Code,
									Nodetype = e.Result[i].NodeType,

								});
							}
							else
							{
								ImageSource Srcimage = new BitmapImage(new Uri("/HRTreeView;component/Images/emp.PNG", UriKind.Relative));
								parent.TestNode.Visibility = Visibility.Visible;
								parent.TestNode.Style = myTreeViewParentNameTestNode;
								parent.TestNode.IsExpanded = true;
								mytreeViewStileEmpNameC(parent.TestNode, new Mytreeviewitems
								{
									Header = e.Result[i].Code + ":" + e.Result[i].NameA,
									NodeId = e.Result[i].ID,
									EmpImage = Srcimage,
									parentIDD = e.Result[i].Parent_ID,
									MyCode = e.Result[i].Code,
									Nodetype = e.Result[i].NodeType,

								});
							}


						}
					}
				}

			}
			// Only the first level under `root` is expanded here; deeper nodes keep their default
			// state unless a later step expands them.
			if (root.Items.Count != 0)
			{
				for (int i = 0; i < root.Items.Count; i++)
				{
					((Mytreeviewitems)root.Items[i]).IsExpanded = true;
				}
			}
		}

		/// <summary>
		/// get emplpoye field of treeview
		/// </summary>
		/// <param name="root"></param>
		/// <param name="emphrBranch_ID"></param>
		/// <param name="Parent_ID"></param>
		/// <returns></returns>
		private Mytreeviewitems getOneEmp(Mytreeviewitems root, Guid? emphrBranch_ID, Guid? Parent_ID)
		{
			// When Parent_ID differs from Guid.Empty, which includes a null Parent_ID, the search
			// is by Parent_ID; only an exact Guid.Empty switches it to emphrBranch_ID.
			if (Parent_ID != Guid.Empty)
			{
				if (root != null)
				{
					if (root.NodeId != null && root.NodeId.ToString() == Parent_ID.ToString())
					{
						return root;
					}
					for (int i = 0; i < root.Items.Count; i++)
					{
						if (((Mytreeviewitems)(root.Items)[i]).NodeId.ToString() == Parent_ID.ToString())
						{
							return ((Mytreeviewitems)(root.Items)[i]);
						}
						else
						{
							var item = GetParentTreeviewItem(((Mytreeviewitems)(root.Items)[i]), Parent_ID);
							if (item != null)
							{

								return item;
							}

						}
					}
				}
				return null;
			}
			else
			{
				// Same depth-first search as the branch above, keyed on emphrBranch_ID instead.
				if (root != null)
				{
					if (root.NodeId != null && root.NodeId.ToString() == emphrBranch_ID.ToString())
					{
						return root;
					}
					for (int i = 0; i < root.Items.Count; i++)
					{
						if (((Mytreeviewitems)(root.Items)[i]).NodeId.ToString() == emphrBranch_ID.ToString())
						{
							return ((Mytreeviewitems)(root.Items)[i]);
						}
						else
						{
							var item = GetParentTreeviewItem(((Mytreeviewitems)(root.Items)[i]), emphrBranch_ID);
							if (item != null)
							{

								return item;
							}

						}
					}
				}
				return null;
			}
		}


		/// <summary>
		/// Depth-first pre-order search that returns the first node, `root` itself included, whose
		/// NodeId text equals Parent_ID's text, or null if none matches.
		/// </summary>
		private Mytreeviewitems GetParentTreeviewItem(Mytreeviewitems root, Guid? Parent_ID)
		{
			if (root != null)
			{
				// The comparison is on strings, so a null Parent_ID becomes the empty string and
				// matches no node whose NodeId prints as a Guid.
				if (root.NodeId != null && root.NodeId.ToString() == Parent_ID.ToString())
				{
					return root;
				}
				for (int i = 0; i < root.Items.Count; i++)
				{
					if (((Mytreeviewitems)(root.Items)[i]).NodeId.ToString() == Parent_ID.ToString())
					{
						return ((Mytreeviewitems)(root.Items)[i]);
					}
					else
					{
						// Each child is tested, then its whole subtree is searched before the next
						// sibling, so with duplicate IDs the earliest in pre-order wins.
						var item = GetParentTreeviewItem(((Mytreeviewitems)(root.Items)[i]), Parent_ID);
						if (item != null)
						{

							return item;
						}

					}
				}
			}
			return null;
		}
		/// <summary>
		/// Each helper below adds the child to the parent's Items and then assigns the style that
		/// sets how that kind of node is drawn.
		/// </summary>
		private void AddChileNodeEmp(Mytreeviewitems parent, Mytreeviewitems child)
		{
			parent.Items.Add(child);
			child.Style = mytreeviewitemEmp;
		}
		private void mytreeViewStileEmpNameC(Mytreeviewitems parent, Mytreeviewitems child)
		{
			parent.Items.Add(child);
			child.Style = mytreeViewStileEmpName;
		}
		private void AddChileNodeDiv(Mytreeviewitems parent, Mytreeviewitems child)
		{
			parent.Items.Add(child);
			child.Style = mytreeviewitemWithDiv;
		}
		private void AddChileNode(Mytreeviewitems parent, Mytreeviewitems child)
		{
			parent.Items.Add(child);
			child.Style = mytreeviewitem;
		}
		private void addChiledNodeParentName(Mytreeviewitems parent, Mytreeviewitems child)
		{
			parent.Items.Add(child);
			child.Style = mytreeviewitemParentName;
		}
		/// <summary>
		/// Sets connector parts on the template Grid of each item in the panel: the first item
		/// shows Grid children 1 and 4, the last shows 1 and 3, and the ones between show 1, 3 and
		/// 4. With three items: item 0 shows 1 and 4, item 1 shows 1, 3 and 4, item 2 shows 1 and
		/// 3.
		/// </summary>
		private void StackPanel_Loaded(object sender, RoutedEventArgs e)
		{
			StackPanel panel = (StackPanel)sender;
			if (panel.Children.Count > 0)
			{
				GetTreeItemContent(panel.Children[0], false);
				GetTreeItemContent(panel.Children[panel.Children.Count - 1], true);
			}
			for (int i = 1; i < panel.Children.Count - 1; i++)
			{
				GetTreeItemContent1(panel.Children[i], true);

			}
			// A single item is both first and last, so both calls above already made 1, 3 and 4
			// visible; these calls then make 3 and 4 fully transparent, leaving only part 1 seen.
			if (panel.Children.Count == 1)
			{
				GetTreeItemContent2(panel.Children[0], false);
				GetTreeItemContent2(panel.Children[panel.Children.Count - 1], true);

			}
		}

		/// <summary>
		/// Makes Grid children 1, 3 and 4 visible for an item in the middle of a panel; `left` is
		/// not used.
		/// </summary>
		public void GetTreeItemContent1(UIElement parent, bool left)
		{

			int ChildrenCount = VisualTreeHelper.GetChildrenCount(parent);
			if (ChildrenCount > 0)
			{
				for (int i = 0; i < ChildrenCount; i++)
				{
					UIElement element = VisualTreeHelper.GetChild(parent, i) as UIElement;
					if (element != null)
					{
						// Every visual child that is a UIElement must be a Grid with at least five
						// children, or the cast or the index throws.
						Grid grid = (Grid)element;
						grid.Children[1].Visibility = Visibility.Visible;

						{
							grid.Children[3].Visibility = Visibility.Visible;
							grid.Children[4].Visibility = Visibility.Visible;
						}
					}

				}
			}

		}

		/// <summary>
		/// Shows Grid child 1 plus either child 3 (`left` true) or child 4 (`left` false) on each
		/// Grid directly under the item.
		/// </summary>
		public void GetTreeItemContent(UIElement parent, bool left)
		{

			int ChildrenCount = VisualTreeHelper.GetChildrenCount(parent);
			if (ChildrenCount > 0)
			{
				for (int i = 0; i < ChildrenCount; i++)
				{
					UIElement element = VisualTreeHelper.GetChild(parent, i) as UIElement;
					if (element != null)
					{
						Grid grid = (Grid)element;
						if (left)
						{
							{
								grid.Children[3].Visibility = Visibility.Visible;
								grid.Children[1].Visibility = Visibility.Visible;
							}
						}
						else
						{
							grid.Children[4].Visibility = Visibility.Visible;
							grid.Children[1].Visibility = Visibility.Visible;
						}
					}

				}
			}

		}

		/// <summary>
		/// Hides a part by setting Opacity to 0 rather than collapsing it, so the part still takes
		/// up its layout space.
		/// </summary>
		public void GetTreeItemContent2(UIElement parent, bool left)
		{

			int ChildrenCount = VisualTreeHelper.GetChildrenCount(parent);
			if (ChildrenCount > 0)
			{
				for (int i = 0; i < ChildrenCount; i++)
				{
					UIElement element = VisualTreeHelper.GetChild(parent, i) as UIElement;
					if (element != null)
					{
						Grid grid = (Grid)element;
						if (left)
						{

							grid.Children[3].Opacity = 0;

						}
						else
						{
							grid.Children[4].Opacity = 0;
						}
					}

				}
			}

		}
		/// <summary>
		/// Calling with both flags makes Grid children 1, 3 and 4 visible on the root item.
		/// </summary>
		private void root_Loaded(object sender, RoutedEventArgs e)
		{
			GetTreeItemContent(((Mytreeviewitems)sender), true);
			GetTreeItemContent(((Mytreeviewitems)sender), false);
		}

		/// <summary>
		/// Only the last item is changed, since the loop acts just when `i` reaches the final
		/// index; an empty panel does nothing.
		/// </summary>
		private void StackPanel_Loaded_1(object sender, RoutedEventArgs e)
		{
			StackPanel panel = (StackPanel)sender;
			for (int i = 0; i <= panel.Children.Count - 1; i++)
			{

				if (i == panel.Children.Count - 1)
				{
					GetLineInEmp(panel.Children[i], true);

				}
			}

		}

		/// <summary>
		/// Collapses Grid child 2 of each Grid under the item when `left` is true; with `left`
		/// false nothing changes.
		/// </summary>
		public void GetLineInEmp(UIElement parent, bool left)
		{

			int ChildrenCount = VisualTreeHelper.GetChildrenCount(parent);
			if (ChildrenCount > 0)
			{
				for (int i = 0; i < ChildrenCount; i++)
				{
					UIElement element = VisualTreeHelper.GetChild(parent, i) as UIElement;
					if (element != null)
					{
						Grid grid = (Grid)element;
						if (left)
						{
							grid.Children[2].Visibility = Visibility.Collapsed;
						}


					}

				}
			}

		}

		/// <summary>
		/// With `Fields.Name`, walks every node in pre-order and appends each whose header contains
		/// `pName` to `mynode`, always returning null. With `Fields.ID`, returns the first node
		/// whose NodeId text equals `pName`, or null.
		/// </summary>
		private Mytreeviewitems FindChilde(Mytreeviewitems pNode, string pName, Fields pEnu)
		{
			if (pNode == null)
			{
				return null;
			}
			if (pNode.Header != null)
			{
				vHeader = pNode.Header.ToString();
			}
			else
			{
				// A node without a header has no text, so no search text, which is never empty,
				// matches it.
				vHeader = string.Empty;
			}
			// String.Contains is ordinal, so matching is case-sensitive; searching "12" matches
			// both "12 : Sales" and "312:Ali".
			if (pEnu == Fields.Name && vHeader.Contains(pName))
			{
				mynode.Add(pNode);

			}
            if (pEnu == Fields.ID && pNode.NodeId.ToString()==pName)
            {
                return pNode;
            }
			// Only Items are searched; a subtree is entered only through a node's Items
			// collection.
			if (pNode.Items.Count > 0)
			{
				foreach (Mytreeviewitems node in pNode.Items)
				{
					Mytreeviewitems temp = node;
					temp = FindChilde(temp, pName, pEnu);
					if (temp != null)
					{
						return temp;
					}
				}
			}
			else
			{
				return null;
			}
			return null;
		}

		/// <summary>
		/// Searches depth-first for the first node in pre-order matching `pName`, pushing each node
		/// entered onto `track`. On a miss a node is popped again, so after a hit `track` holds
		/// exactly the path from `pNode` down to the found node, and after a full miss it is empty.
		/// </summary>
		private Mytreeviewitems FindChildeWay(Mytreeviewitems pNode, string pName, Fields pEnu)
		{
			if (pNode == null)
			{
				return null;
			}
			if (pNode.Header != null)
			{
				vHeader = pNode.Header.ToString();
			}

			// Pushed before the match test so the found node is part of the path and gets expanded
			// as well.
			track.Push(pNode);

			if (pEnu == Fields.Name && vHeader.Contains(pName))
			{
				return pNode;
			}
            if (pEnu == Fields.ID && pNode.NodeId.ToString()==pName)
            { 
                return pNode;
            }
            if (pNode.Items.Count > 0)
			{
				foreach (Mytreeviewitems node in pNode.Items)
				{
                    Mytreeviewitems temp = node;

					temp = FindChildeWay(temp, pName, pEnu);
					if (temp != null)
					{
						return temp;
					}
				}
			}
			else
			{
				// A leaf that did not match takes itself off the path before the search returns to
				// its parent.
				track.Pop();
				return null;
			}
			// None of this node's subtree matched, so it is removed from the path too.
			track.Pop();
			return null;
		}
		/// <summary>
		/// Makes the background brush of every node below `pNode` transparent, clearing search
		/// highlights; `pNode` itself is not touched. It always returns null, so no loop ends early
		/// and every node is visited.
		/// </summary>
		private Mytreeviewitems BiographyOnTree(Mytreeviewitems pNode)
		{
			if (pNode == null)
			{
				return null;
			}

			if (pNode.Items.Count > 0)
			{
				foreach (Mytreeviewitems node in pNode.Items)
				{
					Mytreeviewitems temp = node;
					// The brush's Opacity is changed instead of replacing the brush, so a node
					// keeps its brush object.
					temp.Background.Opacity = 0;
					temp = BiographyOnTree(temp);
					if (temp != null)
					{
						return temp;
					}
				}
			}
			else
			{
				return null;
			}
			return null;
		}

		/// <summary>
		/// Rebuilds the tree from the GrandName list: type 7 records become branch nodes and type 1
		/// employees go into their parent's TestNode; other types are ignored.
		/// </summary>
		void Proxy_GetTreeByGrandNameCompleted(object sender, GetTreeByGrandNameCompletedEventArgs e)
		{
			root.Items.Clear();

			result = e.Result != null ? e.Result.Count() : 0;
			root.Style = mytreeviewitemUnVisible;
			if (e.Result == null)
				return;
			root.Header = "+";
			for (int i = 0; i < e.Result.Count; i++)
			{
				if (e.Result[i].Parent_ID == null)
				{
					AddChileNode(root, new Mytreeviewitems
					{
						Header = e.Result[i].Code + " : " + e.Result[i].NameA,
						NodeId = e.Result[i].ID,
						parentIDD = e.Result[i].Parent_ID,
						MyCode = e.Result[i].Code,
						Nodetype = e.Result[i].NodeType,

					});
				}
				else
				{
					var parent = GetParentTreeviewItem(root, Guid.Parse((e.Result[i].Parent_ID).ToString()));

					if (parent != null)
					{
						if (e.Result[i].NodeType == 7) //branch
						{
							AddChileNode(parent, new Mytreeviewitems
							{
								Header = e.Result[i].Code + " : " + e.Result[i].NameA,
								NodeId = e.Result[i].ID,
								parentIDD = e.Result[i].Parent_ID,
								MyCode = e.Result[i].Code,
								Nodetype = e.Result[i].NodeType,

							});
						}

						if (e.Result[i].NodeType == 1) // emp
						{
							BitmapImage image = new BitmapImage();
							if (e.Result[i].imag != null)
							{

								MemoryStream stream = new MemoryStream(e.Result[i].imag);
								image.SetSource(stream);

								parent.TestNode.Visibility = Visibility.Visible;
								parent.TestNode.Style = myTreeViewParentNameTestNode;

								parent.TestNode.IsExpanded = true;
								mytreeViewStileEmpNameC(parent.TestNode, new Mytreeviewitems
								{
									Header = e.Result[i].Code + ":" + e.Result[i].NameA,
									NodeId = e.Result[i].ID,
									EmpImage = image,
									parentIDD = e.Result[i].Parent_ID,
									MyCode = e.Result[i].Code,
									Nodetype = e.Result[i].NodeType,

								});
							}
							else
							{
								ImageSource Srcimage = new BitmapImage(new Uri("/HRTreeView;component/Images/emp.PNG", UriKind.Relative));
								parent.TestNode.Visibility = Visibility.Visible;
								parent.TestNode.Style = myTreeViewParentNameTestNode;

								parent.TestNode.IsExpanded = true;
								mytreeViewStileEmpNameC(parent.TestNode, new Mytreeviewitems
								{
									Header = e.Result[i].Code + ":" + e.Result[i].NameA,
									NodeId = e.Result[i].ID,
									EmpImage = Srcimage,
									parentIDD = e.Result[i].Parent_ID,
									MyCode = e.Result[i].Code,
									Nodetype = e.Result[i].NodeType,

								});

							}
						}
					}
				}
			}
			if (root.Items.Count != 0)
			{
				for (int i = 0; i < root.Items.Count; i++)
				{
					((Mytreeviewitems)root.Items[i]).IsExpanded = true;
				}
			}
		}


		/// <summary>
		/// Rebuilds the tree from the PersonnelParent list, where an employee with subordinates
		/// becomes a tree node that can itself be a parent for later records.
		/// </summary>
		void Proxy_GetTreeByPersonnelParentCompleted(object sender, GetTreeByPersonnelParentCompletedEventArgs e)
		{
			root.Items.Clear();
			result = e.Result != null ? e.Result.Count() : 0;
			root.Style = mytreeviewitemUnVisible;
			if (e.Result == null)
				return;
			root.Header = "+";
			for (int i = 0; i < e.Result.Count; i++)
			{
				if (e.Result[i].Parent_ID == null)
				{
					AddChileNode(root, new Mytreeviewitems
					{
						Header = e.Result[i].Code + " : " + e.Result[i].NameA,
						NodeId = e.Result[i].ID,
						parentIDD = e.Result[i].Parent_ID,
						MyCode = e.Result[i].Code,
						Nodetype = e.Result[i].NodeType,

					});
				}
				else
				{
					var parent = GetParentTreeviewItem(root, Guid.Parse((e.Result[i].Parent_ID).ToString()));

					if (parent != null)
					{
						if (e.Result[i].NodeType == 7) //branch
						{
							AddChileNode(parent, new Mytreeviewitems
							{
								Header = e.Result[i].Code + " : " + e.Result[i].NameA,
								NodeId = e.Result[i].ID,
								parentIDD = e.Result[i].Parent_ID,
								MyCode = e.Result[i].Code,
								Nodetype = e.Result[i].NodeType,

							});
						}

						else if (e.Result[i].NodeType == 1 && e.Result[i].HasChild != 0) //emp
						{
							// An employee with HasChild not 0 is added straight to the parent's
							// Items, so later records can find it by NodeId and hang beneath it.
							BitmapImage image = new BitmapImage();
							if (e.Result[i].imag != null)
							{

								MemoryStream stream = new MemoryStream(e.Result[i].imag);
								image.SetSource(stream);

								addChiledNodeParentName((parent), new Mytreeviewitems
								{
									Header = e.Result[i].Code + ":" + e.Result[i].NameA,
									NodeId = e.Result[i].ID,
									EmpImage = image,
									parentIDD = e.Result[i].Parent_ID,
									MyCode = e.Result[i].Code,
									Nodetype = e.Result[i].NodeType,

								});
							}

							else
							{
								ImageSource Srcimage = new BitmapImage(new Uri("/HRTreeView;component/Images/emp.PNG", UriKind.Relative));

								addChiledNodeParentName((parent), new Mytreeviewitems
								{
									Header = e.Result[i].Code + ":" + e.Result[i].NameA,
									NodeId = e.Result[i].ID,
									EmpImage = Srcimage,
									parentIDD = e.Result[i].Parent_ID,
									MyCode = e.Result[i].Code,
									Nodetype = e.Result[i].NodeType,

								});

							}

						}


						else //emp
						{
							// Every record that is neither type 7 nor an employee with children
							// lands here, including other node types, and goes into the parent's
							// TestNode.
							BitmapImage image = new BitmapImage();
							if (e.Result[i].imag != null)
							{

								MemoryStream stream = new MemoryStream(e.Result[i].imag);
								image.SetSource(stream);

								parent.TestNode.Visibility = Visibility.Visible;
								parent.TestNode.Style = myTreeViewParentNameTestNode;

								parent.TestNode.IsExpanded = true;
								mytreeViewStileEmpNameC(parent.TestNode, new Mytreeviewitems
								{
									Header = e.Result[i].Code + ":" + e.Result[i].NameA,
									NodeId = e.Result[i].ID,
									EmpImage = image,
									parentIDD = e.Result[i].Parent_ID,
									MyCode = e.Result[i].Code,
									Nodetype = e.Result[i].NodeType,

								});
							}
							else
							{
								ImageSource Srcimage = new BitmapImage(new Uri("/HRTreeView;component/Images/emp.PNG", UriKind.Relative));
								parent.TestNode.Visibility = Visibility.Visible;
								parent.TestNode.Style = myTreeViewParentNameTestNode;

								parent.TestNode.IsExpanded = true;
								mytreeViewStileEmpNameC(parent.TestNode, new Mytreeviewitems
								{
									Header = e.Result[i].Code + ":" + e.Result[i].NameA,
									NodeId = e.Result[i].ID,
									EmpImage = Srcimage,
									parentIDD = e.Result[i].Parent_ID,
									MyCode = e.Result[i].Code,
									Nodetype = e.Result[i].NodeType,

								});

							}
						}
					}
				}
			}
			if (root.Items.Count != 0)
			{
				for (int i = 0; i < root.Items.Count; i++)
				{
					((Mytreeviewitems)root.Items[i]).IsExpanded = true;
				}
			}
		}

		/// <summary>
		/// Rebuilds the tree from the PersonnelName list: type 7 records become branch nodes and
		/// type 1 employees go into their parent's TestNode.
		/// </summary>
		void GetTreeByPersonnelNameCompleted(object sender, GetTreeByPersonnelNameCompletedEventArgs e)
		{
			root.Items.Clear();
			result = e.Result != null ? e.Result.Count() : 0;
			root.Style = mytreeviewitemUnVisible;
			if (e.Result == null)
				return;
			root.Header = "+";
			for (int i = 0; i < e.Result.Count; i++)
			{
				if (e.Result[i].Parent_ID == null)
				{
					AddChileNode(root, new Mytreeviewitems
					{
						Header = e.Result[i].Code + " : " + e.Result[i].NameA,
						NodeId = e.Result[i].ID,
						parentIDD = e.Result[i].Parent_ID,
						MyCode = e.Result[i].Code,
						Nodetype = e.Result[i].NodeType,

					});
				}
				else
				{
					var parent = GetParentTreeviewItem(root, Guid.Parse((e.Result[i].Parent_ID).ToString()));

					if (parent != null)
					{
						if (e.Result[i].NodeType == 7) //branch
						{
							AddChileNode(parent, new Mytreeviewitems
							{
								Header = e.Result[i].Code + " : " + e.Result[i].NameA,
								NodeId = e.Result[i].ID,
								parentIDD = e.Result[i].Parent_ID,
								MyCode = e.Result[i].Code,
								Nodetype = e.Result[i].NodeType,

							});
						}

						if (e.Result[i].NodeType == 1) //emp
						{
							BitmapImage image = new BitmapImage();
							if (e.Result[i].imag != null)
							{

								MemoryStream stream = new MemoryStream(e.Result[i].imag);
								image.SetSource(stream);

								parent.TestNode.Visibility = Visibility.Visible;
								parent.TestNode.Style = myTreeViewParentNameTestNode;

								parent.TestNode.IsExpanded = true;
								mytreeViewStileEmpNameC(parent.TestNode, new Mytreeviewitems
								{
									Header = e.Result[i].Code + ":" + e.Result[i].NameA,
									NodeId = e.Result[i].ID,
									EmpImage = image,
									parentIDD = e.Result[i].Parent_ID,
									MyCode = e.Result[i].Code,
									Nodetype = e.Result[i].NodeType,

								});
							}
							else
							{
								ImageSource Srcimage = new BitmapImage(new Uri("/HRTreeView;component/Images/emp.PNG", UriKind.Relative));
								parent.TestNode.Visibility = Visibility.Visible;
								parent.TestNode.Style = myTreeViewParentNameTestNode;

								parent.TestNode.IsExpanded = true;
								mytreeViewStileEmpNameC(parent.TestNode, new Mytreeviewitems
								{
									Header = e.Result[i].Code + ":" + e.Result[i].NameA,
									NodeId = e.Result[i].ID,
									EmpImage = Srcimage,
									parentIDD = e.Result[i].Parent_ID,
									MyCode = e.Result[i].Code,
									Nodetype = e.Result[i].NodeType,

								});

							}
						}
					}
				}
			}
			if (root.Items.Count != 0)
			{
				for (int i = 0; i < root.Items.Count; i++)
				{
					((Mytreeviewitems)root.Items[i]).IsExpanded = true;
				}
			}
		}

		/// <summary>
		/// Rebuilds the tree from the Division list; this is the tree shown when the page loads.
		/// Type 7 records become branch nodes, type 6 division nodes, and employees without
		/// children are added directly with the employee style and their Disc text.
		/// </summary>
		void Proxy_GetTreeByDivisionCompleted(object sender, GetTreeByDivisionCompletedEventArgs e)
		{
			// On a failed call the current tree is left as it is, since reading e.Result of a
			// failed call throws.
			if (e.Error != null)
				return;
			root.Items.Clear();
			result = e.Result != null ? e.Result.Count() : 0;
			root.Style = mytreeviewitemUnVisible;
			if (e.Result == null)
				return;
			root.Header = "+";
			for (int i = 0; i < e.Result.Count; i++)
			{
				if (e.Result[i].Parent_ID == null)
				{
					AddChileNode(root, new Mytreeviewitems
					{
						Header = e.Result[i].Code + " : " + e.Result[i].NameA,
						NodeId = e.Result[i].ID,
						parentIDD = e.Result[i].Parent_ID,
						MyCode = e.Result[i].Code,
						Nodetype = e.Result[i].NodeType,

					});
				}
				else
				{
					var parent = GetParentTreeviewItem(root, Guid.Parse((e.Result[i].Parent_ID).ToString()));

					if (parent != null)
					{
						if (e.Result[i].NodeType == 7) //branch
						{
							AddChileNode(parent, new Mytreeviewitems
							{
								Header = e.Result[i].Code + " : " + e.Result[i].NameA,
								NodeId = e.Result[i].ID,
								parentIDD = e.Result[i].Parent_ID,
								MyCode = e.Result[i].Code,
								Nodetype = e.Result[i].NodeType,

							});
						}
						// The else-if that follows belongs to this test, so an employee is added
						// only when the record is not type 6.
						if (e.Result[i].NodeType == 6) //Div
						{
							AddChileNodeDiv(parent, new Mytreeviewitems
							{
								Header = e.Result[i].Code + ":" + e.Result[i].NameA,
								NodeId = e.Result[i].ID,
								parentIDD = e.Result[i].Parent_ID,
								MyCode = e.Result[i].Code,
								Nodetype = e.Result[i].NodeType,

							});
						}

						else if (e.Result[i].NodeType == 1 && e.Result[i].HasChild == 0) //emp
						{
							// Only employees with HasChild equal to 0 are added; type 1 records
							// with children are skipped in this view.
							BitmapImage image = new BitmapImage();
							if (e.Result[i].imag != null)
							{
								MemoryStream stream = new MemoryStream(e.Result[i].imag);
								image.SetSource(stream);
								// Unlike the other views, the employee is a direct child of its
								// parent and carries the Disc text in Dicr.
								AddChileNodeEmp(parent, new Mytreeviewitems
								{
									Header = e.Result[i].Code + ":" + e.Result[i].NameA,
									NodeId = e.Result[i].ID,
									Dicr = e.Result[i].Disc,
									EmpImage = image,
									parentIDD = e.Result[i].Parent_ID,
									MyCode = e.Result[i].Code,
									Nodetype = e.Result[i].NodeType,

								});
							}
							else
							{
								ImageSource Srcimage = new BitmapImage(new Uri("/HRTreeView;component/Images/emp.PNG", UriKind.Relative));
								AddChileNodeEmp(parent, new Mytreeviewitems
								{
									Header = e.Result[i].Code + ":" + e.Result[i].NameA,
									NodeId = e.Result[i].ID,
									Dicr = e.Result[i].Disc,
									EmpImage = Srcimage,
									parentIDD = e.Result[i].Parent_ID,
									MyCode = e.Result[i].Code,
									Nodetype = e.Result[i].NodeType,

								});

							}
						}
					}
				}
			}
			if (root.Items.Count != 0)
			{
				for (int i = 0; i < root.Items.Count; i++)
				{
					((Mytreeviewitems)root.Items[i]).IsExpanded = true;
				}
			}
		}

		/// <summary>
		/// Rebuilds the tree from the Location list: type 7 records become branch nodes, type 4
		/// division nodes, and type 1 employees go into their parent's TestNode.
		/// </summary>
		void Proxy_GettTreeByLocationCompleted(object sender, GettTreeByLocationCompletedEventArgs e)
		{
			root.Items.Clear();
			result = e.Result != null ? e.Result.Count() : 0;
			root.Style = mytreeviewitemUnVisible;
			if (e.Result == null)
				return;
			root.Header = "+";
			for (int i = 0; i < e.Result.Count; i++)
			{
				if (e.Result[i].Parent_ID == null)
				{
					AddChileNode(root, new Mytreeviewitems
					{
						Header = e.Result[i].Code + " : " + e.Result[i].NameA,
						NodeId = e.Result[i].ID,
						parentIDD = e.Result[i].Parent_ID,
						MyCode = e.Result[i].Code,
						Nodetype = e.Result[i].NodeType,

					});
				}
				else
				{
					var parent = GetParentTreeviewItem(root, Guid.Parse((e.Result[i].Parent_ID).ToString()));

					if (parent != null)
					{
						if (e.Result[i].NodeType == 7) //branch
						{
							AddChileNode(parent, new Mytreeviewitems
							{
								Header = e.Result[i].Code + " : " + e.Result[i].NameA,
								NodeId = e.Result[i].ID,
								parentIDD = e.Result[i].Parent_ID,
								MyCode = e.Result[i].Code,
								Nodetype = e.Result[i].NodeType,

							});
						}
						if (e.Result[i].NodeType == 4) //Div
						{
							AddChileNodeDiv(parent, new Mytreeviewitems
							{
								Header = e.Result[i].Code + ":" + e.Result[i].NameA,
								NodeId = e.Result[i].ID,
								parentIDD = e.Result[i].Parent_ID,
								MyCode = e.Result[i].Code,
								Nodetype = e.Result[i].NodeType,

							});
						}
						if (e.Result[i].NodeType == 1) // emp
						{
							BitmapImage image = new BitmapImage();
							if (e.Result[i].imag != null)
							{

								MemoryStream stream = new MemoryStream(e.Result[i].imag);
								image.SetSource(stream);

								parent.TestNode.Visibility = Visibility.Visible;
								parent.TestNode.Style = myTreeViewParentNameTestNode;
							
								parent.TestNode.IsExpanded = true;
								mytreeViewStileEmpNameC(parent.TestNode, new Mytreeviewitems
								{
									Header = e.Result[i].Code + ":" + e.Result[i].NameA,
									NodeId = e.Result[i].ID,
									EmpImage = image,
									parentIDD = e.Result[i].Parent_ID,
									MyCode = e.Result[i].Code,
									Nodetype = e.Result[i].NodeType,

								});
							}
							else
							{
								ImageSource Srcimage = new BitmapImage(new Uri("/HRTreeView;component/Images/emp.PNG", UriKind.Relative));
								parent.TestNode.Visibility = Visibility.Visible;
								parent.TestNode.Style = myTreeViewParentNameTestNode;
							
								parent.TestNode.IsExpanded = true;
								mytreeViewStileEmpNameC(parent.TestNode, new Mytreeviewitems
								{
									Header = e.Result[i].Code + ":" + e.Result[i].NameA,
									NodeId = e.Result[i].ID,
									EmpImage = Srcimage,
									parentIDD = e.Result[i].Parent_ID,
									MyCode = e.Result[i].Code,
									Nodetype = e.Result[i].NodeType,

								});

							}
						}
					}
				}
			}
			if (root.Items.Count != 0)
			{
				for (int i = 0; i < root.Items.Count; i++)
				{
					((Mytreeviewitems)root.Items[i]).IsExpanded = true;
				}
			}
		}

		/// <summary>
		/// Asks the service for the tree that matches the chosen index: 0 PersonnelName, 1
		/// GrandName, 2 PersonnelParent, 3 Location, 4 NdwDepartment, 5 Division.
		/// </summary>
		private void comboBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
            //0 آرقام وظيفية
            ////1 NationalityNO
            ////2الرئيسي
            ////3الموقع
            ////4مدير القسم المباشر
			if (cmbBoxColection.SelectedIndex == 0)
			{
				// The handler is attached on every selection, so picking the same index again adds
				// another subscription and the handler then runs once per subscription; each run
				// starts by clearing `root`, so the tree ends up the same.
				Proxy.GetTreeByPersonnelNameCompleted += new EventHandler<GetTreeByPersonnelNameCompletedEventArgs>(GetTreeByPersonnelNameCompleted);
				Proxy.GetTreeByPersonnelNameAsync();

			}
			if (cmbBoxColection.SelectedIndex == 1)
			{
				Proxy.GetTreeByGrandNameCompleted += new EventHandler<GetTreeByGrandNameCompletedEventArgs>(Proxy_GetTreeByGrandNameCompleted);
				Proxy.GetTreeByGrandNameAsync();
			}
			if (cmbBoxColection.SelectedIndex == 2)
			{
				Proxy.GetTreeByPersonnelParentCompleted += new EventHandler<GetTreeByPersonnelParentCompletedEventArgs>(Proxy_GetTreeByPersonnelParentCompleted);
				Proxy.GetTreeByPersonnelParentAsync();
			}
			if (cmbBoxColection.SelectedIndex == 3)
			{
				Proxy.GettTreeByLocationCompleted += new EventHandler<GettTreeByLocationCompletedEventArgs>(Proxy_GettTreeByLocationCompleted);
				Proxy.GettTreeByLocationAsync();
			}
			if (cmbBoxColection.SelectedIndex == 4)
			{
				Proxy.GetTreeDepartmentNdwCompleted += new EventHandler<GetTreeDepartmentNdwCompletedEventArgs>(Proxy_GetTreeDepartmentNdwCompleted);
				Proxy.GetTreeDepartmentNdwAsync();
			}
			if (cmbBoxColection.SelectedIndex == 5)
			{
				Proxy.GetTreeByDivisionCompleted += new EventHandler<GetTreeByDivisionCompletedEventArgs>(Proxy_GetTreeByDivisionCompleted);
				Proxy.GetTreeByDivisionAsync();
			}
		}
		private void txtbox_TextChanged(object sender, TextChangedEventArgs e)
		{

		}

		/// <summary>
		/// Enter rebuilds the match list from the current text and then steps to the next match.
		/// </summary>
		private void txtbox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Enter)
			{
				// Rebuilding the list clears all highlights but leaves the cursor `i` as it was,
				// so pressing Enter repeatedly on the same text walks through the matches one by
				// one.
				txtbox_LostFocus(sender, e);
				Serchfun();
			}
		}
		/// <summary>
		/// Moves the cursor forward one match and highlights it, wrapping after the last match.
		/// Example with two matches: from -1 it selects 0, then 1, then clears match 1 and returns
		/// to -1.
		/// </summary>
		private void Serchfun()
		{
			i++;
			if (mynode.Count > 0)
			{

				if (i < mynode.Count)
				{
					// The node is found again by its full header so that `track` is filled with
					// the path to it; if an earlier node's header contains that header, that
					// earlier node is the one highlighted.
					var item = FindChildeWay(root, mynode[i].Header.ToString(), Fields.Name);
					// The match highlighted by the previous step is made transparent before the
					// new one is painted.
					if (i > 0)
					{
						((Mytreeviewitems)(mynode[i - 1])).Background.Opacity = 0;

					}
					if (item != null)
					{
						// Popping the whole path expands every ancestor and the node itself and
						// leaves `track` empty for the next search.
						while (track.Count > 0)
						{

							track.Pop().IsExpanded = true;
						}
						((Mytreeviewitems)(item)).Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);

					}
				}

				else
				{
					((Mytreeviewitems)(mynode[mynode.Count - 1])).Background.Opacity = 0;
					// Past the end, the last highlight is cleared and the cursor reset so the next
					// step starts at the first match again.
					i = -1;
				}


			}
			else
			{
				// With no matches the cursor is reset and the user is told that there are no
				// matching results.
				i = -1;
				MessageBox.Show("لا يوجد نتائج مطابقة");
			}
			// The buttons are enabled even when there were no matches; the button handlers repeat
			// the empty check themselves.
			btnNextResult.IsEnabled = true;
			btnPreviousResult.IsEnabled = true;
			BtnSelectAll.IsEnabled = true;
		}
		/// <summary>
		/// Recomputes `mynode` for the current text after clearing every highlight in the tree.
		/// </summary>
		private void txtbox_LostFocus(object sender, RoutedEventArgs e)
		{
			mynode.Clear();
			BiographyOnTree(root);
			// Empty text skips the search, so `mynode` stays empty.
			if (txtbox.Text != string.Empty)
			{
				FindChilde(root, txtbox.Text, Fields.Name);
			}

			// Next is enabled only when something matched; the other buttons are enabled by
			// `Serchfun`.
			if (mynode.Count != 0)
			{
				btnNextResult.IsEnabled = true;

			}
		}


		/// <summary>
		/// Highlights every match at once and expands the path to each one; the cursor `i` is not
		/// moved.
		/// </summary>
		private void BtnSelectAll_Click(object sender, RoutedEventArgs e)
		{
			if (mynode.Count > 0)
			{
				// This loop counter is a local that hides the field `i`, so the shared cursor is
				// untouched.
				for (int i = 0; i < mynode.Count; i++)
				{

					// Same search as in `Serchfun`, so a match is located again by its header
					// text.
					var item = FindChildeWay(root, mynode[i].Header.ToString(), Fields.Name);
					if (item != null)
					{
						while (track.Count > 0)
						{

							track.Pop().IsExpanded = true;
						}
						((Mytreeviewitems)(item)).Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);

					}
				}
			}
			else
			{
				MessageBox.Show("لا يوجد نتائج مطابقة");
			}
		}


		/// <summary>
		/// Same forward step as `Serchfun` without the final button changes.
		/// </summary>
		private void btnNextResult_Click(object sender, RoutedEventArgs e)
		{
			i++;
			if (mynode.Count > 0)
			{

				if (i < mynode.Count)
				{
					var item = FindChildeWay(root, mynode[i].Header.ToString(), Fields.Name);
					// When moving from match i-1 to match i, the highlight on i-1 is made
					// transparent first.
					if (i > 0)
					{
						((Mytreeviewitems)(mynode[i - 1])).Background.Opacity = 0;
					}
					if (item != null)
					{
						while (track.Count > 0)
						{

							track.Pop().IsExpanded = true;

						}
						((Mytreeviewitems)(item)).Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);

					}
				}
				else if (i > 0)
				{
					((Mytreeviewitems)(mynode[mynode.Count - 1])).Background.Opacity = 0;
					// This branch is reached once the cursor passes the end: it clears the last
					// highlight and resets the cursor so the next click selects the first match.
					i = -1;
				}
			}
			else
			{
				i = -1;
				MessageBox.Show("لا يوجد نتائج مطابقة");
			}
		}

		/// <summary>
		/// Moves the cursor back one match and highlights it, wrapping from the start to the end.
		/// Example with three matches, from 0: the cursor becomes -1, match 0 is cleared and the
		/// cursor is set to 3, so the next click selects match 2.
		/// </summary>
		private void btnPreviousResult_Click(object sender, RoutedEventArgs e)
		{
			i--;
			if (mynode.Count > 0)
			{

				if (i < mynode.Count && i >= 0)
				{
					var item = FindChildeWay(root, mynode[i].Header.ToString(), Fields.Name);
					// The match after the new one was highlighted by the previous step and is
					// cleared; at the last index there is nothing after it to clear.
					if (i >= 0 && i < mynode.Count - 1)
					{
						((Mytreeviewitems)(mynode[i + 1])).Background.Opacity = 0;

					}
					if (item != null)
					{
						while (track.Count > 0)
						{

							track.Pop().IsExpanded = true;
						}
						((Mytreeviewitems)(item)).Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
					

					}
				}
				else 
				{
					((Mytreeviewitems)(mynode[0])).Background.Opacity = 0;
					// Setting the cursor to Count means the next decrement lands on the last
					// match.
					i = mynode.Count;
				}
			}
			else
			{
				// With no matches the cursor is reset to -1, the same state as before any search.
				i = -1;
				MessageBox.Show("لا يوجد نتائج مطابقة");
			}
		}
	}
}
