// Stands in for Silverlight's System.Windows.Controls: the controls the pages use, with no layout.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls
{
	public enum Orientation
	{
		Vertical,
		Horizontal
	}

	public class Control : FrameworkElement
	{
		public Control()
		{
			IsEnabled = true;
		}

		public bool IsEnabled { get; set; }
	}

	public class ContentControl : Control
	{
		public object Content { get; set; }

		internal override IEnumerable<UIElement> Visuals()
		{
			return Enumerable.Repeat(Content, 1).OfType<UIElement>();
		}
	}

	public class UserControl : ContentControl
	{
	}

	public class Panel : FrameworkElement
	{
		public Panel()
		{
			Children = new List<UIElement>();
		}

		public List<UIElement> Children { get; private set; }

		internal override IEnumerable<UIElement> Visuals()
		{
			return Children;
		}
	}

	public class Grid : Panel
	{
	}

	public class StackPanel : Panel
	{
		public Orientation Orientation { get; set; }
	}

	public class TextBlock : FrameworkElement
	{
		public TextBlock()
		{
			Text = string.Empty;
		}

		public string Text { get; set; }
	}

	public class TextBox : Control
	{
		public TextBox()
		{
			Text = string.Empty;
		}

		public string Text { get; set; }
	}

	public class Button : ButtonBase
	{
	}

	public class CheckBox : ToggleButton
	{
	}

	public class ComboBox : Control
	{
	}

	public class GridSplitter : Control
	{
	}
}

namespace System.Windows.Controls.Primitives
{
	/// <summary>
	/// Raises Click when the mouse button is let go over it.
	/// </summary>
	public class ButtonBase : ContentControl
	{
		public ButtonBase()
		{
			MouseLeftButtonUp += delegate { OnClick(); };
		}

		public event RoutedEventHandler Click;

		protected virtual void OnClick()
		{
			Click?.Invoke(this, new RoutedEventArgs());
		}
	}

	public class ToggleButton : ButtonBase
	{
		public ToggleButton()
		{
			IsChecked = false;
		}

		/// <summary>
		/// Null is the partly checked state.
		/// </summary>
		public bool? IsChecked { get; set; }

		/// <summary>
		/// A click checks an unchecked or partly checked box and clears a checked one, then raises
		/// Click.
		/// </summary>
		protected override void OnClick()
		{
			IsChecked = IsChecked != true;
			base.OnClick();
		}
	}
}
