// Stands in for Silverlight's System.Windows.Input: the mouse and key events the plug-in raises.
namespace System.Windows.Input
{
	public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

	public delegate void KeyEventHandler(object sender, KeyEventArgs e);

	public enum Key
	{
		None,
		Enter
	}

	[Flags]
	public enum ModifierKeys
	{
		None = 0,
		Control = 2
	}

	public class MouseButtonEventArgs : RoutedEventArgs
	{
		internal MouseButtonEventArgs(int clickCount)
		{
			ClickCount = clickCount;
		}

		/// <summary>
		/// 1 for a click, 2 for the second press of a double click.
		/// </summary>
		public int ClickCount { get; private set; }
	}

	public class KeyEventArgs : RoutedEventArgs
	{
		internal KeyEventArgs(Key key)
		{
			Key = key;
		}

		public Key Key { get; private set; }
	}

	public static class Keyboard
	{
		/// <summary>
		/// The modifier keys held down now.
		/// </summary>
		public static ModifierKeys Modifiers { get; internal set; }
	}
}
