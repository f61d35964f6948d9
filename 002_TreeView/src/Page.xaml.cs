/*
 * Builds a page around a Liquid tree control, seeding it with two folder nodes and generated leaf
 * nodes, then wiring buttons and checkboxes to tree operations. Most handlers act on the selected
 * node when there is one and on the whole tree otherwise. Search keeps its results, terms and
 * position between calls so repeated searches step through matches. Every generated node draws its
 * id and title from one shared counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Liquid;

namespace TreeView
{
    public partial class Page : UserControl
    {
        /// <summary>
        /// Shared by every call to AddNodes, so generated ids start at 1000 and go up by one per
        /// node for the life of the page.
        /// </summary>
        int                 _nextID = 1000;
        /// <summary>
        /// Together with the two fields below, this holds the last search so a repeat with
        /// unchanged terms can move to the next match instead of searching again.
        /// </summary>
        List<Node>          _lastSearchResults;
        string              _lastSearchTerms = string.Empty;
        int                 _lastSearchResultIndex;

        public Page()
        {            
            InitializeComponent();

            Node    documents = new Node("documents", "Documents", true, "TreeView;component/images/folder.png");
            Node    folder = new Node("folder", "Folder", true, "TreeView;component/images/folder.png");
            testTree.Nodes.Add(documents);
            // Documents gets nodes 1000, 1001 and 1002; Folder is added after them and then gets
            // 1003 and 1004.
            AddNodes(documents, 3);
            documents.Nodes.Add(folder);
            AddNodes(folder, 2);
            testTree.ExpandAll();
            // Enter in the search box runs the same path as the search button, so pressing it
            // again with the same text moves to the next match.
            terms.KeyDown += delegate(object s, System.Windows.Input.KeyEventArgs k) { if (k.Key == System.Windows.Input.Key.Enter) terms_EnterPressed(s, k); };
        }

        private void EnableEditing_Click(object sender, RoutedEventArgs e)
        {
            testTree.EnableNodeEditing = (bool)enableEditing.IsChecked;
            edit.IsEnabled = (bool)enableEditing.IsChecked;
        }

        void Edit_Click(object sender, RoutedEventArgs e)
        {
            if (testTree.Selected != null)
            {
                Node    node = testTree.Selected;
                node.IsEditable = !node.IsEditable;
            }
        }

        void Sort_Click(object sender, RoutedEventArgs e)
        {
            // The checked options are combined into one set of flags.
            Tree.SortActions    actions = ((bool)sortChildren.IsChecked ? Tree.SortActions.SortChildren : 0) | ((bool)sortDesc.IsChecked ? Tree.SortActions.Descending : 0) | ((bool)sortKeepContainers.IsChecked ? Tree.SortActions.KeepContainers : 0);

            // The flags are applied to the selected node if any, otherwise to the whole tree.
            if (testTree.Selected != null)
                testTree.Selected.Sort(actions);
            else
                testTree.Sort(actions);
        }

        private void Search_Click(object sender, RoutedEventArgs e)
        {
            // With the same terms the index advances and wraps: with 3 results it goes 0, 1, 2, 0.
            // New terms rerun Find and start at the first match.
            if (_lastSearchResults != null && _lastSearchTerms == terms.Text)
            {
                _lastSearchResultIndex++;
                if (_lastSearchResultIndex >= _lastSearchResults.Count)
                    _lastSearchResultIndex = 0;
            }
            else
            {
                _lastSearchTerms = terms.Text;
                _lastSearchResultIndex = 0;
                _lastSearchResults = testTree.Find(terms.Text);
            }

            // An empty result list leaves the current selection as it was.
            if (_lastSearchResults.Count > _lastSearchResultIndex)
            {
                testTree.Selected = _lastSearchResults[_lastSearchResultIndex];
                testTree.Selected.ExpandOut();
            }
        }

        void CollapseAll_Clicked(object sender, RoutedEventArgs e)
        {
            if (testTree.Selected != null)
                testTree.Selected.CollapseAll();
            else
                testTree.CollapseAll();
        }

        void ExpandAll_Clicked(object sender, RoutedEventArgs e)
        {
            if (testTree.Selected != null)
                testTree.Selected.ExpandAll();
            else
                testTree.ExpandAll();
        }

        void Add_Clicked(object sender, RoutedEventArgs e)
        {
            if (testTree.Selected != null)
                AddNodes(testTree.Selected, 1);
        }

        void Delete_Clicked(object sender, RoutedEventArgs e)
        {
            if (testTree.Selected != null)
                testTree.Selected.Delete();
        }

        void MoveUp_Clicked(object sender, RoutedEventArgs e)
        {
            if (testTree.Selected != null)
                testTree.Selected.SwapPrevious();
        }

        void MoveDown_Clicked(object sender, RoutedEventArgs e)
        {
            if (testTree.Selected != null)
                testTree.Selected.SwapNext();
        }

        void AddNodes(Node parentNode, Int32 count)
        {
            // The adds sit between BulkUpdateBegin and BulkUpdateEnd, so the End call runs once
            // after the whole batch.
            parentNode.BulkUpdateBegin();
            for (Int32 i = 0; i < count; i++)
            {
                // The counter value serves as both the node's id and the number in its title.
                Node    node = new Node(_nextID.ToString(), "New node " + _nextID.ToString(), false, "TreeView;component/images/doc.png");
                
                parentNode.Nodes.Add(node);

                _nextID++;
            }
            parentNode.BulkUpdateEnd();
        }

        private void EnableDragAndDrop_Click(object sender, RoutedEventArgs e)
        {
            // The sender is the drag-and-drop checkbox, so the dropping option is only usable
            // while dragging is on.
            dropping.IsEnabled = (bool)((CheckBox)sender).IsChecked;
            testTree.EnableDragAndDrop = (bool)enableDragAndDrop.IsChecked;
        }

        private void Tree_NodeDoubleClick(object sender, TreeEventArgs e)
        {
            Node    node = (Node)sender;

            status.Text = node.Title + " was double clicked";

            // When node editing is on, a double-click puts the node into edit mode and sets Cancel
            // on the event.
            if (testTree.EnableNodeEditing)
            {
                node.IsEditable = true;
                e.Cancel = true;
            }
        }

        private void Tree_NodeClick(object sender, TreeEventArgs e)
        {
            Node    selected = e.Target;
            Node    prev = selected.Previous();
            Node    next = selected.Next();
            // A missing neighbour adds nothing, so a first node with a next one reads "Selected
            // node: A ( Next node: B)".
            status.Text =
                  "Selected node: " + selected.Title + " ("
                + (prev != null ? "Previous node: " + prev.Title : "")
                + " "
                + (next != null ? "Next node: " + next.Title : "")
                + ")";
        }

        private void EnableCheckboxes_Click(object sender, RoutedEventArgs e)
        {
            applyToChildrenCheckboxes.IsEnabled = (bool)enableCheckboxes.IsChecked;
            enablePartialCheckboxes.IsEnabled = (bool)enableCheckboxes.IsChecked;

            // Like sorting, the checkbox setting goes to the selected node if any, otherwise to
            // the whole tree.
            if (testTree.Selected != null)
                testTree.Selected.EnableCheckboxes = (bool)enableCheckboxes.IsChecked;
            else
                testTree.EnableCheckboxes = (bool)enableCheckboxes.IsChecked;
        }

        private void ApplyToChildrenCheckboxes_Click(object sender, RoutedEventArgs e)
        {
            testTree.ApplyCheckChangesToChildren = (bool)applyToChildrenCheckboxes.IsChecked;
        }

        private void terms_EnterPressed(object sender, EventArgs e)
        {
            // Passing null as the event args works because Search_Click only reads the search box
            // and its own fields.
            Search_Click(sender, null);
        }

        void TestTree_NodeEdited(object sender, TreeEventArgs e)
        {
            // Edited titles are capped at 20 characters; a 25-character title keeps only its first
            // 20.
            if (e.Source.EditedTitle.Length > 20)
            {
                e.Source.EditedTitle = e.Source.EditedTitle.Substring(0, 20);
            }
        }

        private void EnableLines_Click(object sender, RoutedEventArgs e)
        {
            // Flips the tree's current value rather than reading the checkbox.
            testTree.EnableLines = !testTree.EnableLines;
        }

        private void EnableMultiSelect_Click(object sender, RoutedEventArgs e)
        {
            testTree.EnableMultiSelect = !testTree.EnableMultiSelect;
        }

        private void EnablePartialCheckboxes_Click(object sender, RoutedEventArgs e)
        {
            testTree.EnablePartialCheckboxChecks = !testTree.EnablePartialCheckboxChecks;
        }
    }
}
