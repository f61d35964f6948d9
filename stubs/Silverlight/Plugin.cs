// Stands in for the Silverlight browser plug-in: it starts the application, passes a user's clicks,
// keys and drags to the page's elements, and shows the page as text, since it draws no pixels.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace System.Windows
{
	public static class Plugin
	{
		/// <summary>
		/// Raises Startup and returns the page the application shows.
		/// </summary>
		public static UIElement Start(Application app)
		{
			Raise(app.RaiseStartup);
			return app.RootVisual;
		}

		public static void Click(UIElement root, string name)
		{
			Press(root, name, name, 1);
		}

		public static void CtrlClick(UIElement root, string name)
		{
			Keyboard.Modifiers = ModifierKeys.Control;
			try
			{
				Click(root, name);
			}
			finally
			{
				Keyboard.Modifiers = ModifierKeys.None;
			}
		}

		public static void DoubleClick(UIElement root, string name)
		{
			Click(root, name);
			Press(root, name, name, 2);
		}

		public static void Type(UIElement root, string name, string text)
		{
			((TextBox)Find(root, name)).Text = text;
		}

		public static void Enter(UIElement root, string name)
		{
			UIElement element = Find(root, name);
			Raise(() => element.RaiseKeyDown(Key.Enter));
		}

		/// <summary>
		/// Presses the button on one element and lets it go on the other.
		/// </summary>
		public static void Drag(UIElement root, string from, string to)
		{
			Press(root, from, to, 1);
		}

		/// <summary>
		/// The page as text: a line for each element that shows something, a horizontal panel on
		/// one line, each named element followed by "#name" so a user can address it.
		/// </summary>
		public static string Screen(UIElement root)
		{
			return string.Join(Environment.NewLine, Lines(root));
		}

		/// <summary>
		/// Starts the application, then runs one command a line until "quit" or the end of the
		/// input, printing the screen after each.
		/// </summary>
		public static void Run(Application app, TextReader input, TextWriter output)
		{
			UIElement root = Start(app);
			output.WriteLine(Screen(root));
			for (string line = input.ReadLine(); line != null && line != "quit"; line = input.ReadLine())
			{
				string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
				try
				{
					switch (words[0])
					{
						case "click": Click(root, words[1]); break;
						case "ctrl-click": CtrlClick(root, words[1]); break;
						case "dblclick": DoubleClick(root, words[1]); break;
						case "type": Type(root, words[1], words.Length > 2 ? words[2] : string.Empty); break;
						case "enter": Enter(root, words[1]); break;
						case "drag": Drag(root, words[1], words[2]); break;
						default: throw new ArgumentException("Unknown command: " + line);
					}
				}
				catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is InvalidCastException)
				{
					output.WriteLine("Cannot do \"" + line + "\": " + e.Message);
					continue;
				}
				output.WriteLine(Screen(root));
			}
			Raise(app.RaiseExit);
		}

		/// <summary>
		/// Presses the mouse button on one element and lets it go on the other, found after the
		/// press, which may have rebuilt the page.
		/// </summary>
		private static void Press(UIElement root, string from, string to, int clickCount)
		{
			UIElement element = Find(root, from);
			Raise(() => element.RaiseMouseLeftButtonDown(clickCount));
			Raise(Find(root, to).RaiseMouseLeftButtonUp);
		}

		/// <summary>
		/// An exception from the application's handlers goes to Application.UnhandledException;
		/// one left unhandled ends the run.
		/// </summary>
		private static void Raise(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs(e);
				Application.Current.RaiseUnhandledException(args);
				if (!args.Handled)
				{
					throw new InvalidOperationException(e.Message, e);
				}
			}
		}

		/// <summary>
		/// The enabled element of that name; a disabled control takes no input.
		/// </summary>
		private static UIElement Find(UIElement root, string name)
		{
			FrameworkElement element = ((FrameworkElement)root).FindName(name) as FrameworkElement;
			if (element == null)
			{
				throw new ArgumentException("No element named " + name);
			}
			return element is Control && !((Control)element).IsEnabled ? new UIElement() : element;
		}

		private static IEnumerable<string> Lines(UIElement element)
		{
			StackPanel panel = element as StackPanel;
			if ((element is Panel && (panel == null || panel.Orientation == Orientation.Vertical)) || element is UserControl)
			{
				return element.Visuals().SelectMany(Lines);
			}
			return Enumerable.Repeat(Text(element), 1).Where(t => t != string.Empty);
		}

		private static string Text(UIElement element)
		{
			string text = string.Empty;
			if (element is Panel)
			{
				text = string.Join(" ", element.Visuals().Select(Text).Where(t => t != string.Empty));
			}
			else if (element is TextBlock)
			{
				text = ((TextBlock)element).Text;
			}
			else if (element is TextBox)
			{
				text = "[" + ((TextBox)element).Text + "]";
			}
			else if (element is ToggleButton)
			{
				bool? isChecked = ((ToggleButton)element).IsChecked;
				text = ((isChecked == true ? "[x] " : isChecked == false ? "[ ] " : "[-] ") + ((ToggleButton)element).Content).TrimEnd();
			}
			else if (element is ContentControl)
			{
				text = "<" + ((ContentControl)element).Content + ">";
			}
			string name = ((FrameworkElement)element).Name;
			if (name != null)
			{
				text = text == string.Empty ? "#" + name : text + " #" + name;
			}
			return element is Control && !((Control)element).IsEnabled ? text + " (disabled)" : text;
		}
	}
}
