/*
 * Drives the whole page as a user would, checking each job through the rendered text rather than
 * through the controls. Screen renders the page and splits it into lines, Line picks the row whose
 * text ends with "#" plus a tag, and At turns that row into its index. Click presses each named
 * control in the order given, and the other Plugin calls type, press Enter, double-click,
 * Ctrl-click or drag. Positions asserted with At are counted from the top of the rendered page.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using Liquid;
using TreeView;
using Xunit;

/// <summary>
/// The page's jobs, done as a user's hand would on the starting tree: Documents holding 1000, 1001,
/// 1002 and Folder, which holds 1003 and 1004.
/// </summary>
public class PageTests
{
	/// <summary>
	/// xUnit creates a new instance for each test, so every test starts from the same fresh
	/// starting tree.
	/// </summary>
	private readonly UIElement _page = Plugin.Start(new App());

	private string[] Screen()
	{
		return Plugin.Screen(_page).Split(Environment.NewLine);
	}

	private string Line(string name)
	{
		// SingleOrDefault returns null when no row carries the tag, which lets a test assert that
		// a row is hidden; it throws if two rows share the tag.
		return Screen().SingleOrDefault(l => l.EndsWith("#" + name));
	}

	private int At(string name)
	{
		// A null from Line matches no row, because Split yields no null entries, so At returns -1
		// for a hidden node.
		return Array.IndexOf(Screen(), Line(name));
	}

	private void Click(params string[] names)
	{
		foreach (string name in names)
		{
			Plugin.Click(_page, name);
		}
	}

	[Fact]
	public void StartShowsTreeButtonsCheckBoxesAndStatus()
	{
		// The seven tree rows take indices 0 to 6; the controls follow, with Move Up at 8, and the
		// status line sits at 18.
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 18 }, new[] { "documents", "1000", "1001", "1002", "folder", "1003", "1004", "status" }.Select(At));
		Assert.Contains("<Move Up> #moveUp", Screen()[8]);
		Assert.Equal("[ ] Enable lines #enableLines", Line("enableLines"));
	}

	[Fact]
	public void ClickShowsNeighbours()
	{
		Click("1001");
		Assert.Equal("Selected node: New node 1001 (Previous node: New node 1000 Next node: New node 1002) #status", Line("status"));
		Click("1000");
		// The first child has no previous neighbour, so that part is blank and the status reads "(
		// Next".
		Assert.Equal("Selected node: New node 1000 ( Next node: New node 1001) #status", Line("status"));
	}

	[Fact]
	public void DoubleClickClosesOrEdits()
	{
		Plugin.DoubleClick(_page, "folder");
		Assert.Equal("Folder was double clicked #status", Line("status"));
		Assert.Null(Line("1003"));
		Click("enableEditing");
		Plugin.DoubleClick(_page, "documents");
		// The tag must match the whole row ending "#documents.edit #documents", so the edit box's
		// tag comes before the row's own tag, and the children stay visible.
		Assert.NotNull(Line("documents.edit #documents"));
		Assert.NotNull(Line("1000"));
	}

	[Fact]
	public void MoveUpAndDown()
	{
		Click("1001", "moveUp");
		Assert.True(At("1001") < At("1000"));
		// Trace: after Move Up the order is 1001, 1000, 1002; one Move Down restores it; the
		// second gives 1000, 1002, 1001.
		Click("moveDown", "moveDown");
		Assert.True(At("1001") > At("1002"));
	}

	[Fact]
	public void DeleteTakesTheSubtree()
	{
		Click("folder", "delete");
		Assert.Null(Line("folder"));
		Assert.Null(Line("1003"));
	}

	[Fact]
	public void AddPutsANewNodeUnderTheSelected()
	{
		Click("1002", "add");
		// The new node is numbered 1005 and is drawn directly under 1002.
		Assert.Equal(At("1002") + 1, At("1005"));
		Assert.Contains("New node 1005", Line("1005"));
	}

	[Fact]
	public void ExpandAndCollapseAll()
	{
		Click("collapseAll");
		Assert.Null(Line("1000"));
		// With Folder selected, Collapse All hides Folder's children, yet 1000 under Documents
		// stays on screen.
		Click("expandAll", "folder", "collapseAll");
		Assert.Null(Line("1003"));
		Assert.NotNull(Line("1000"));
	}

	[Fact]
	public void LinesComeAndGo()
	{
		Click("enableLines");
		// Lines are drawn as box-drawing prefixes after a two-space indent.
		Assert.StartsWith("  ├─", Line("1000"));
		Click("enableLines");
		Assert.DoesNotContain("─", Plugin.Screen(_page));
	}

	[Fact]
	public void CtrlClickSelectsASecondNode()
	{
		Click("enableMultiSelect", "1000");
		Plugin.CtrlClick(_page, "1001");
		Assert.Contains("*", Line("1000"));
		Assert.Contains("*", Line("1001"));
	}

	[Fact]
	public void CheckBoxesOnTheTree()
	{
		// With Apply To Children on, checking Folder checks 1003; with partial checks on,
		// unchecking 1004 leaves Folder at "[-]".
		Click("enableCheckboxes", "applyToChildrenCheckboxes", "folder.check");
		Assert.Contains("[x] #1003.check", Line("1003"));
		Click("enablePartialCheckboxes", "1004.check");
		Assert.Contains("[-] #folder.check", Line("folder"));
	}

	[Fact]
	public void CheckBoxOnTheSelectedNode()
	{
		Click("1000", "enableCheckboxes", "1000.check");
		Assert.Contains("[x] #1000.check", Line("1000"));
		Assert.Null(Line("1001.check #1001"));
	}

	[Fact]
	public void DragMovesOnlyWhenEnabled()
	{
		// With dragging off, 1000 stays at index 1; once enabled, the drop puts it directly below
		// 1002.
		Plugin.Drag(_page, "1000", "1002");
		Assert.Equal(1, At("1000"));
		Click("enableDragAndDrop");
		Plugin.Drag(_page, "1000", "1002");
		Assert.Equal(At("1002") + 1, At("1000"));
	}

	[Fact]
	public void SortTreeThenSelectedNode()
	{
		Click("sortDesc", "sortKeepContainers", "sortChildren", "sort");
		// Descending with containers first and children sorted gives Folder at 1 above its own
		// children 1004 and 1003. The second Sort Desc click switches descending off, and sorting
		// with Folder selected reorders only Folder's children.
		Assert.Equal(Enumerable.Range(1, 6), new[] { "folder", "1004", "1003", "1002", "1001", "1000" }.Select(At));
		Click("sortDesc", "folder", "sort");
		Assert.Equal(Enumerable.Range(2, 3), new[] { "1003", "1004", "1002" }.Select(At));
	}

	[Fact]
	public void SearchOpensBranchesAndWraps()
	{
		Plugin.Type(_page, "terms", "none");
		Click("collapseAll", "search");
		Assert.DoesNotContain("*", Plugin.Screen(_page));
		// The search ignores case. The four searches step through 1000, 1001, 1002 and then 1003,
		// opening the collapsed Folder to reach it; Enter goes on to 1004, and the next search
		// wraps back to 1000.
		Plugin.Type(_page, "terms", "NODE 100");
		Click("search", "search", "search", "search");
		Assert.Contains("*", Line("1003"));
		Plugin.Enter(_page, "terms");
		Assert.Contains("*", Line("1004"));
		Click("search");
		Assert.Contains("*", Line("1000"));
	}

	[Fact]
	public void EditRenamesCutToTwentyCharacters()
	{
		Click("enableEditing", "1000", "edit");
		Plugin.Type(_page, "1000.edit", "A title of twenty-five ch");
		Plugin.Enter(_page, "1000.edit");
		// Twenty-five typed characters are cut to the first twenty, "A title of twenty-fi".
		Assert.EndsWith(" A title of twenty-fi #1000", Line("1000"));
	}

	[Fact]
	public void HandlerExceptionIsReportedAndTheRunGoesOn()
	{
		StringWriter error = new StringWriter();
		Console.SetError(error);
		((Tree)((FrameworkElement)_page).FindName("testTree")).NodeClick += (sender, e) => throw new Exception("a\\b \"c\"\nd");
		Click("1000", "enableLines");
		Assert.Contains("throw new Error(\"Unhandled Error in Silverlight 2 Application a\\\\b 'c'\\nd", error.ToString());
		Assert.StartsWith("  ├─", Line("1000"));
	}
}
