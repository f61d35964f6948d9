using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace Liquid
{
	/// <summary>
	/// A tree of nodes shown one row a visible node: a click selects, a double click opens or
	/// closes, a drag moves, and check boxes and edit boxes may be shown on the rows.
	/// </summary>
	public class Tree : UserControl
	{
		/// <summary>
		/// How Sort orders the nodes; the values may be combined.
		/// </summary>
		[Flags]
		public enum SortActions
		{
			Descending = 1,
			KeepContainers = 2,
			SortChildren = 4
		}

		private readonly Node _root = new Node(string.Empty, string.Empty, true, null);
		private readonly StackPanel _rows = new StackPanel();
		private readonly List<Node> _selection = new List<Node>();
		private Node _pressed;
		private bool _enableNodeEditing;
		private bool _enableCheckboxes;
		private bool _enableLines;

		public Tree()
		{
			_root._tree = this;
			_root.IsExpanded = true;
			Content = _rows;
		}

		public event EventHandler<TreeEventArgs> NodeClick;
		public event EventHandler<TreeEventArgs> NodeDoubleClick;
		public event EventHandler<TreeEventArgs> NodeEdited;

		/// <summary>
		/// The top-level nodes.
		/// </summary>
		public ObservableCollection<Node> Nodes
		{
			get { return _root.Nodes; }
		}

		/// <summary>
		/// The selected node clicked last; setting it selects that node alone.
		/// </summary>
		public Node Selected
		{
			get { return _selection.LastOrDefault(); }
			set
			{
				_selection.Clear();
				if (value != null)
				{
					_selection.Add(value);
				}
				Render();
			}
		}

		public bool EnableNodeEditing
		{
			get { return _enableNodeEditing; }
			set { _enableNodeEditing = value; Render(); }
		}

		public bool EnableCheckboxes
		{
			get { return _enableCheckboxes; }
			set { _enableCheckboxes = value; Render(); }
		}

		public bool EnableLines
		{
			get { return _enableLines; }
			set { _enableLines = value; Render(); }
		}

		public bool EnableDragAndDrop { get; set; }

		/// <summary>
		/// A check given to a node is given to every node below it too.
		/// </summary>
		public bool ApplyCheckChangesToChildren { get; set; }

		/// <summary>
		/// Ctrl+click adds a node to the selection or takes it away.
		/// </summary>
		public bool EnableMultiSelect { get; set; }

		/// <summary>
		/// After a check, each node above is checked when all its children are, unchecked when
		/// none are, and partly checked otherwise.
		/// </summary>
		public bool EnablePartialCheckboxChecks { get; set; }

		public void Sort(SortActions actions)
		{
			_root.Sort(actions);
		}

		/// <summary>
		/// Every node whose title holds the terms, ignoring case, in row order, closed branches
		/// included; empty terms find none.
		/// </summary>
		public List<Node> Find(string terms)
		{
			return _root.Descendants().Where(n => !string.IsNullOrEmpty(terms) && n.Title.IndexOf(terms, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
		}

		public void ExpandAll()
		{
			_root.ExpandAll();
		}

		public void CollapseAll()
		{
			_root.CollapseAll();
		}

		/// <summary>
		/// Takes a deleted node and every node below it from the selection.
		/// </summary>
		internal void Unselect(Node node)
		{
			_selection.RemoveAll(n => n.IsWithin(node));
		}

		/// <summary>
		/// Builds the rows again from the nodes.
		/// </summary>
		internal void Render()
		{
			_rows.Children.Clear();
			AddRows(_root, string.Empty);
		}

		private void AddRows(Node parent, string indent)
		{
			foreach (Node node in parent.Nodes)
			{
				bool last = node == parent.Nodes.Last();
				StackPanel row = new StackPanel { Name = node.ID, Orientation = Orientation.Horizontal };
				row.Children.Add(new TextBlock
				{
					Text = indent + (!EnableLines ? "  " : last ? "└─" : "├─")
						+ (node.Nodes.Count == 0 ? " " : node.IsExpanded ? "-" : "+") + (_selection.Contains(node) ? "*" : " ")
				});
				if (EnableCheckboxes || node.EnableCheckboxes)
				{
					CheckBox check = new CheckBox { Name = node.ID + ".check", IsChecked = node.IsChecked };
					check.Click += (sender, e) => Check(node, check.IsChecked);
					row.Children.Add(check);
				}
				if (EnableNodeEditing && node.IsEditable)
				{
					TextBox edit = new TextBox { Name = node.ID + ".edit", Text = node.Title };
					edit.KeyDown += (sender, e) => Edit(node, edit.Text, e.Key);
					row.Children.Add(edit);
				}
				else
				{
					row.Children.Add(new TextBlock { Text = node.Title });
				}
				row.MouseLeftButtonDown += (sender, e) => Press(node, e.ClickCount);
				row.MouseLeftButtonUp += (sender, e) => Drop(node);
				_rows.Children.Add(row);
				if (node.IsExpanded)
				{
					AddRows(node, indent + (!EnableLines || last ? "  " : "│ "));
				}
			}
		}

		private void Press(Node node, int clickCount)
		{
			TreeEventArgs args = new TreeEventArgs { Source = node, Target = node };
			_pressed = node;
			if (clickCount > 1)
			{
				NodeDoubleClick?.Invoke(node, args);
				if (!args.Cancel && node.Nodes.Count > 0)
				{
					node.IsExpanded = !node.IsExpanded;
				}
				return;
			}
			if (!EnableMultiSelect || (Keyboard.Modifiers & ModifierKeys.Control) == 0)
			{
				_selection.Clear();
			}
			if (!_selection.Remove(node))
			{
				_selection.Add(node);
			}
			Render();
			NodeClick?.Invoke(node, args);
		}

		/// <summary>
		/// Moves the node pressed on to the end of the target's children, unless the target is
		/// that node or lies below it.
		/// </summary>
		private void Drop(Node target)
		{
			Node dragged = _pressed;
			_pressed = null;
			if (EnableDragAndDrop && dragged != null && !target.IsWithin(dragged))
			{
				dragged.Parent.Nodes.Remove(dragged);
				target.Nodes.Add(dragged);
				target.IsExpanded = true;
			}
		}

		private void Check(Node node, bool? isChecked)
		{
			_root.BulkUpdateBegin();
			node.IsChecked = isChecked;
			foreach (Node child in ApplyCheckChangesToChildren ? node.Descendants() : new Node[0])
			{
				child.IsChecked = isChecked;
			}
			for (Node parent = node.Parent; EnablePartialCheckboxChecks && parent != _root; parent = parent.Parent)
			{
				parent.IsChecked = parent.Nodes.All(n => n.IsChecked == true) ? true
					: parent.Nodes.All(n => n.IsChecked == false) ? false : (bool?)null;
			}
			_root.BulkUpdateEnd();
		}

		private void Edit(Node node, string text, Key key)
		{
			if (key == Key.Enter)
			{
				TreeEventArgs args = new TreeEventArgs { Source = node, Target = node };
				node.EditedTitle = text;
				NodeEdited?.Invoke(node, args);
				if (!args.Cancel)
				{
					node.Title = node.EditedTitle;
					node.IsEditable = false;
				}
			}
		}
	}
}
