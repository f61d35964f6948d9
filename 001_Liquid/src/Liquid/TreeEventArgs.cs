using System;

namespace Liquid
{
	/// <summary>
	/// Event data for the tree's node events; a handler sets Cancel to stop the tree's own action.
	/// </summary>
	public class TreeEventArgs : EventArgs
	{
		public Node Source { get; set; }

		public Node Target { get; set; }

		public bool Cancel { get; set; }
	}
}
