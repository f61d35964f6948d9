namespace Liquid.Components.Internal
{
	/// <summary>
	/// One undo/redo history entry, carried by HistoryEventArgs.
	/// </summary>
	public class HistoryEvent
	{
	}
}
