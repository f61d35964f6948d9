// What the Silverlight build generates from Page.xaml: the named elements the code uses.
using System.Windows.Controls;
using Liquid;

namespace TreeView
{
	public partial class Page : UserControl
	{
		internal Tree testTree;
		internal CheckBox enableEditing;
		internal CheckBox edit;
		internal CheckBox sortChildren;
		internal CheckBox sortDesc;
		internal CheckBox sortKeepContainers;
		internal TextBox terms;
		internal ComboBox dropping;
		internal CheckBox enableDragAndDrop;
		internal TextBlock status;
		internal CheckBox enableCheckboxes;
		internal CheckBox applyToChildrenCheckboxes;
		internal CheckBox enablePartialCheckboxes;

		public void InitializeComponent()
		{
			System.Windows.Application.LoadComponent(this, new System.Uri("/TreeView;component/Page.xaml", System.UriKind.Relative));
			this.testTree = (Tree)this.FindName("testTree");
			this.enableEditing = (CheckBox)this.FindName("enableEditing");
			this.edit = (CheckBox)this.FindName("edit");
			this.sortChildren = (CheckBox)this.FindName("sortChildren");
			this.sortDesc = (CheckBox)this.FindName("sortDesc");
			this.sortKeepContainers = (CheckBox)this.FindName("sortKeepContainers");
			this.terms = (TextBox)this.FindName("terms");
			this.dropping = (ComboBox)this.FindName("dropping");
			this.enableDragAndDrop = (CheckBox)this.FindName("enableDragAndDrop");
			this.status = (TextBlock)this.FindName("status");
			this.enableCheckboxes = (CheckBox)this.FindName("enableCheckboxes");
			this.applyToChildrenCheckboxes = (CheckBox)this.FindName("applyToChildrenCheckboxes");
			this.enablePartialCheckboxes = (CheckBox)this.FindName("enablePartialCheckboxes");
		}
	}
}
