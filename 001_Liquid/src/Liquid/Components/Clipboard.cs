using System.Windows.Browser;

namespace Liquid.Components
{
	public class Clipboard
	{
		/// <summary>
		/// Gets or sets the contents of the clipboard.
		/// </summary>
		public static string Value { get; set; }

		static Clipboard()
		{
			// Starts empty so Paste returns an empty string rather than null before any Copy.
			Value = string.Empty;
		}

		/// <summary>
		/// Copies a value to the clipboard.
		/// </summary>
		/// <param name="content">The value to copy.</param>
		public static void Copy(string content)
		{
			// Null is stored as given.
			Value = content;
		}

		/// <summary>
		/// Pastes the contents of the clipboard and clears it.
		/// </summary>
		/// <returns>The contents of the clipboard.</returns>
		public static string Paste()
		{
			// Read before clearing, so the caller gets the stored text; a second Paste returns
			// empty until Copy is called again.
			var content = Value;
			Value = string.Empty;

			return content;
		}

		/// <summary>
		/// Determines whether scripts and data can be accessed on the current page.
		/// </summary>
		/// <returns>True if scripts and data is accessible, otherwise false.</returns>
		private static bool CanAccess()
		{
			return HtmlPage.IsEnabled;
		}
	}
}
