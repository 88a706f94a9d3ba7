using System.Collections.Generic;

/// <summary>
/// Joins a slot game to the rest of the casino: every registered listener receives every
/// broadcast event, in the order the listeners registered.
/// </summary>
public static class SlotEventDispatcher
{
	private static List<SlotEventListener> s_Listeners = new List<SlotEventListener>();
	
	public static void AddListener(SlotEventListener listener)
	{
		s_Listeners.Add(listener);
	}
	
	public static void RemoveListener(SlotEventListener listener)
	{
		s_Listeners.Remove(listener);
	}
	
	public static void Broadcast(SlotEvent e)
	{
		// A listener may answer with a broadcast of its own or register another listener while it
		// handles this event, so the event goes to the listeners registered when it was sent.
		foreach (SlotEventListener listener in s_Listeners.ToArray())
		{
			listener.HandleSlotEvent(e);
		}
	}
}
