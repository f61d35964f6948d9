using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Liquid
{
	/// <summary>
	/// One node of a Tree; every change that shows redraws the tree that holds it.
	/// </summary>
	public class Node
	{
		private string _title;
		private bool _isExpanded;
		private bool? _isChecked = false;
		private bool _isEditable;
		private bool _enableCheckboxes;
		private int _updates;

		/// <summary>
		/// Set on the hidden node that holds a tree's top level.
		/// </summary>
		internal Tree _tree;

		public Node(string id, string title, bool isContainer, string icon)
		{
			ID = id;
			_title = title;
			IsContainer = isContainer;
			Icon = icon;
			Nodes = new ObservableCollection<Node>();
			Nodes.CollectionChanged += (sender, e) =>
			{
				foreach (Node node in e.OldItems ?? new Node[0])
				{
					node.Parent = null;
				}
				foreach (Node node in Nodes)
				{
					node.Parent = this;
				}
				Refresh();
			};
		}

		public string ID { get; private set; }

		public bool IsContainer { get; private set; }

		public string Icon { get; private set; }

		public Node Parent { get; private set; }

		public ObservableCollection<Node> Nodes { get; private set; }

		/// <summary>
		/// The new title while the node is being edited, taken as Title unless NodeEdited is
		/// cancelled.
		/// </summary>
		public string EditedTitle { get; set; }

		public string Title
		{
			get { return _title; }
			set { _title = value; Refresh(); }
		}

		public bool IsExpanded
		{
			get { return _isExpanded; }
			set { _isExpanded = value; Refresh(); }
		}

		/// <summary>
		/// Null is partly checked.
		/// </summary>
		public bool? IsChecked
		{
			get { return _isChecked; }
			set { _isChecked = value; Refresh(); }
		}

		/// <summary>
		/// Shows an edit box in place of the title, while the tree has EnableNodeEditing.
		/// </summary>
		public bool IsEditable
		{
			get { return _isEditable; }
			set { _isEditable = value; Refresh(); }
		}

		/// <summary>
		/// Shows a check box on this node even when the tree has none.
		/// </summary>
		public bool EnableCheckboxes
		{
			get { return _enableCheckboxes; }
			set { _enableCheckboxes = value; Refresh(); }
		}

		/// <summary>
		/// Sorts the children by title, ignoring case.
		/// </summary>
		public void Sort(Tree.SortActions actions)
		{
			IOrderedEnumerable<Node> order = Nodes.OrderBy(n => (actions & Tree.SortActions.KeepContainers) != 0 && !n.IsContainer);
			List<Node> sorted = ((actions & Tree.SortActions.Descending) != 0
				? order.ThenByDescending(n => n.Title, StringComparer.OrdinalIgnoreCase)
				: order.ThenBy(n => n.Title, StringComparer.OrdinalIgnoreCase)).ToList();
			BulkUpdateBegin();
			for (int i = 0; i < sorted.Count; i++)
			{
				Nodes.Move(Nodes.IndexOf(sorted[i]), i);
				if ((actions & Tree.SortActions.SortChildren) != 0)
				{
					sorted[i].Sort(actions);
				}
			}
			BulkUpdateEnd();
		}

		/// <summary>
		/// Opens every ancestor, so the node can be seen.
		/// </summary>
		public void ExpandOut()
		{
			for (Node node = Parent; node != null; node = node.Parent)
			{
				node.IsExpanded = true;
			}
		}

		public void ExpandAll()
		{
			SetExpanded(true);
		}

		public void CollapseAll()
		{
			SetExpanded(false);
		}

		/// <summary>
		/// Removes the node and its subtree from the tree and from its selection.
		/// </summary>
		public void Delete()
		{
			Tree tree = Tree;
			Parent.Nodes.Remove(this);
			if (tree != null)
			{
				tree.Unselect(this);
			}
		}

		public void SwapPrevious()
		{
			if (Previous() != null)
			{
				Parent.Nodes.Move(Index, Index - 1);
			}
		}

		public void SwapNext()
		{
			if (Next() != null)
			{
				Parent.Nodes.Move(Index, Index + 1);
			}
		}

		public Node Previous()
		{
			return Index > 0 ? Parent.Nodes[Index - 1] : null;
		}

		public Node Next()
		{
			return Index < Parent.Nodes.Count - 1 ? Parent.Nodes[Index + 1] : null;
		}

		/// <summary>
		/// Holds back redrawing until the matching BulkUpdateEnd; pairs may nest.
		/// </summary>
		public void BulkUpdateBegin()
		{
			_updates++;
		}

		public void BulkUpdateEnd()
		{
			_updates--;
			Refresh();
		}

		/// <summary>
		/// The tree that holds this node, or null.
		/// </summary>
		internal Tree Tree
		{
			get { return Parent != null ? Parent.Tree : _tree; }
		}

		/// <summary>
		/// Every node below this one, in row order.
		/// </summary>
		internal IEnumerable<Node> Descendants()
		{
			return Nodes.SelectMany(n => new[] { n }.Concat(n.Descendants()));
		}

		/// <summary>
		/// True when this is the node given or lies below it.
		/// </summary>
		internal bool IsWithin(Node node)
		{
			return this == node || (Parent != null && Parent.IsWithin(node));
		}

		private int Index
		{
			get { return Parent.Nodes.IndexOf(this); }
		}

		private void SetExpanded(bool isExpanded)
		{
			BulkUpdateBegin();
			IsExpanded = isExpanded;
			foreach (Node node in Descendants())
			{
				node.IsExpanded = isExpanded;
			}
			BulkUpdateEnd();
		}

		/// <summary>
		/// Redraws the tree, unless this node or one above it is in a bulk update.
		/// </summary>
		private void Refresh()
		{
			Node node = this;
			while (node._updates == 0 && node.Parent != null)
			{
				node = node.Parent;
			}
			if (node._updates == 0 && node._tree != null)
			{
				node._tree.Render();
			}
		}
	}
}
