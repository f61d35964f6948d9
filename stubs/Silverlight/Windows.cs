// Stands in for Silverlight's System.Windows: the element tree, routed events and the application.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;

namespace System.Windows
{
	public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

	public delegate void StartupEventHandler(object sender, StartupEventArgs e);

	public class RoutedEventArgs : EventArgs
	{
	}

	public class StartupEventArgs : EventArgs
	{
	}

	public class ApplicationUnhandledExceptionEventArgs : EventArgs
	{
		public ApplicationUnhandledExceptionEventArgs(Exception exception)
		{
			ExceptionObject = exception;
		}

		public Exception ExceptionObject { get; private set; }

		public bool Handled { get; set; }
	}

	public class UIElement
	{
		public event MouseButtonEventHandler MouseLeftButtonDown;
		public event MouseButtonEventHandler MouseLeftButtonUp;
		public event KeyEventHandler KeyDown;

		internal void RaiseMouseLeftButtonDown(int clickCount)
		{
			MouseLeftButtonDown?.Invoke(this, new MouseButtonEventArgs(clickCount));
		}

		internal void RaiseMouseLeftButtonUp()
		{
			MouseLeftButtonUp?.Invoke(this, new MouseButtonEventArgs(1));
		}

		internal void RaiseKeyDown(Key key)
		{
			KeyDown?.Invoke(this, new KeyEventArgs(key));
		}

		/// <summary>
		/// The elements directly below this one.
		/// </summary>
		internal virtual IEnumerable<UIElement> Visuals()
		{
			return Enumerable.Empty<UIElement>();
		}
	}

	public class FrameworkElement : UIElement
	{
		public string Name { get; set; }

		/// <summary>
		/// Finds the element of that name anywhere in this element's tree, or null.
		/// </summary>
		public object FindName(string name)
		{
			foreach (FrameworkElement element in Visuals().OfType<FrameworkElement>())
			{
				object found = element.Name == name ? element : element.FindName(name);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}

	public class Application
	{
		public Application()
		{
			Current = this;
		}

		public static Application Current { get; private set; }

		public UIElement RootVisual { get; set; }

		public event StartupEventHandler Startup;
		public event EventHandler Exit;
		public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

		internal void RaiseStartup()
		{
			Startup?.Invoke(this, new StartupEventArgs());
		}

		internal void RaiseExit()
		{
			Exit?.Invoke(this, EventArgs.Empty);
		}

		internal void RaiseUnhandledException(ApplicationUnhandledExceptionEventArgs e)
		{
			UnhandledException?.Invoke(this, e);
		}

		/// <summary>
		/// Builds the XAML embedded as "/Assembly;component/File.xaml" onto the component: its
		/// properties, its child elements and its event handlers, hooked to the component's methods.
		/// </summary>
		public static void LoadComponent(object component, Uri resourceLocator)
		{
			string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
			using (Stream stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
			{
				Build(component, XElement.Load(stream), component);
			}
		}

		private static void Build(object target, XElement element, object component)
		{
			foreach (XAttribute attribute in element.Attributes())
			{
				EventInfo handler = target.GetType().GetEvent(attribute.Name.LocalName);
				PropertyInfo property = target.GetType().GetProperty(attribute.Name.LocalName);
				if (handler != null)
				{
					handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
				}
				else if (property != null && property.CanWrite && !attribute.IsNamespaceDeclaration)
				{
					// Only plain values: layout has no property here, so it is passed over.
					Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
					property.SetValue(target, type.IsEnum ? Enum.Parse(type, attribute.Value) : Convert.ChangeType(attribute.Value, type, CultureInfo.InvariantCulture));
				}
			}
			foreach (XElement child in element.Elements().Where(e => !e.Name.LocalName.Contains('.')))
			{
				UIElement item = (UIElement)Activator.CreateInstance(TypeOf(child.Name));
				Build(item, child, component);
				if (target is Panel)
				{
					((Panel)target).Children.Add(item);
				}
				else
				{
					((ContentControl)target).Content = item;
				}
			}
		}

		/// <summary>
		/// The default namespace holds the controls; "clr-namespace:N;assembly=A" names a type of A,
		/// or of this stand-in where A is one of Silverlight's own assemblies.
		/// </summary>
		private static Type TypeOf(XName name)
		{
			string[] parts = { "System.Windows.Controls", null };
			Assembly assembly = typeof(Application).Assembly;
			if (name.NamespaceName.StartsWith("clr-namespace:"))
			{
				parts = name.NamespaceName.Substring("clr-namespace:".Length).Split(";assembly=");
				try
				{
					assembly = Assembly.Load(parts[1]);
				}
				catch (FileNotFoundException)
				{
				}
			}
			return assembly.GetType(parts[0] + "." + name.LocalName, true);
		}
	}
}
