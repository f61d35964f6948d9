/*
 * Exercises Tree and Node directly, without the page: sorting, check propagation, guarded moves
 * and search. Make builds a node and its children, and Titles joins titles with commas so that
 * orders compare as one string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Liquid;
using Xunit;

public class TreeTests
{
	private static Node Make(string title, bool isContainer, params Node[] children)
	{
		// The title is passed for both the first two arguments, and null for the last.
		Node node = new Node(title, title, isContainer, null);
		foreach (Node child in children)
		{
			node.Nodes.Add(child);
		}
		return node;
	}

	private static string Titles(IEnumerable<Node> nodes)
	{
		return string.Join(",", nodes.Select(n => n.Title));
	}

	[Fact]
	public void SortPutsContainersFirstDescendingAndReachesGrandchildren()
	{
		Tree tree = new Tree();
		tree.Nodes.Add(Make("b", false));
		tree.Nodes.Add(Make("a", true, Make("x", true, Make("c", false), Make("D", false))));
		tree.Nodes.Add(Make("C", false));
		tree.Nodes.Add(Make("Z", true));
		tree.Sort(Tree.SortActions.KeepContainers | Tree.SortActions.Descending | Tree.SortActions.SortChildren);
		// Comparison ignores case: containers Z and a come first in descending order, then C
		// before b, and the grandchildren become D, c.
		Assert.Equal("Z,a,C,b", Titles(tree.Nodes));
		Assert.Equal("D,c", Titles(tree.Nodes[1].Nodes[0].Nodes));
	}

	[Fact]
	public void ChecksReachParentsAndChildren()
	{
		Tree tree = new Tree { EnableCheckboxes = true, EnablePartialCheckboxChecks = true };
		Node parent = Make("p", true, Make("a", false), Make("b", false));
		tree.Nodes.Add(Make("t", true, parent));
		// The branches are opened before the child checkboxes are clicked.
		tree.ExpandAll();
		Plugin.Click(tree, "a.check");
		// One child checked leaves the parent null (partial), both make it true, and clearing both
		// makes it false.
		Assert.Null(parent.IsChecked);
		Plugin.Click(tree, "b.check");
		Assert.True(parent.IsChecked);
		Plugin.Click(tree, "a.check");
		Plugin.Click(tree, "b.check");
		Assert.False(parent.IsChecked);
		tree.ApplyCheckChangesToChildren = true;
		Plugin.Click(tree, "t.check");
		Assert.True(parent.Nodes[0].IsChecked);
	}

	[Fact]
	public void NoMoveIntoOwnSubtreeOrPastTheEnds()
	{
		Tree tree = new Tree { EnableDragAndDrop = true };
		Node parent = Make("p", true, Make("a", false), Make("b", false));
		tree.Nodes.Add(parent);
		tree.ExpandAll();
		// A node dropped onto its own child stays put, and swaps past either end of the child list
		// change nothing.
		Plugin.Drag(tree, "p", "a");
		parent.Nodes[0].SwapPrevious();
		parent.Nodes[1].SwapNext();
		Assert.Same(parent, tree.Nodes.Single());
		Assert.Equal("a,b", Titles(parent.Nodes));
	}

	[Fact]
	public void FindSkipsEmptyTermsAndSearchesClosedBranches()
	{
		Tree tree = new Tree();
		tree.Nodes.Add(Make("p", true, Make("Hidden", false)));
		// An empty term returns no matches, while "hidd" finds "Hidden" inside an unopened branch
		// regardless of case.
		Assert.Empty(tree.Find(string.Empty));
		Assert.Equal("Hidden", Titles(tree.Find("hidd")));
	}
}
