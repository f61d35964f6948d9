// What the Silverlight build generates from App.xaml.
namespace TreeView
{
	public partial class App : System.Windows.Application
	{
		public void InitializeComponent()
		{
			System.Windows.Application.LoadComponent(this, new System.Uri("/TreeView;component/App.xaml", System.UriKind.Relative));
		}
	}
}
