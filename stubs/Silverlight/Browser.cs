// Stands in for Silverlight's System.Windows.Browser and COM automation, and declares the namespaces
// of Silverlight's that the project's files name in a using line and take nothing from.
using System.Linq;
using System.Reflection;

namespace System.Windows.Browser
{
	public static class HtmlPage
	{
		static HtmlPage()
		{
			Window = new HtmlWindow();
		}

		/// <summary>
		/// The plug-in runs in a page that allows access to its scripts.
		/// </summary>
		public static bool IsEnabled
		{
			get { return true; }
		}

		public static HtmlWindow Window { get; private set; }
	}

	public class HtmlWindow
	{
		/// <summary>
		/// Writes the script to standard error, where a browser would run it and report the error
		/// it throws.
		/// </summary>
		public object Eval(string code)
		{
			Console.Error.WriteLine(code);
			return null;
		}
	}
}

namespace System.Runtime.InteropServices.Automation
{
	public static class AutomationFactory
	{
		/// <summary>
		/// There is no COM here: creates the loaded public class whose ProgId attribute or full
		/// name is progId, and throws as COM does when there is none.
		/// </summary>
		public static object CreateObject(string progId)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => a.GetExportedTypes())
				.FirstOrDefault(t => t.FullName == progId || t.GetCustomAttribute<ProgIdAttribute>()?.Value == progId);
			if (type == null)
			{
				throw new COMException("Invalid class string: " + progId);
			}
			return Activator.CreateInstance(type);
		}
	}
}

namespace System.Windows.Ink
{
	internal class Namespace
	{
	}
}

namespace System.Windows.Media.Animation
{
	internal class Namespace
	{
	}
}

namespace System.Windows.Documents
{
	internal class Namespace
	{
	}
}
