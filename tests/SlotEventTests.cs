/*
 * Checks that SlotEventDispatcher's static Broadcast delivers an event to a registered listener
 * and no longer reaches it once removed.
 */
using System.Collections.Generic;
using Xunit;

public class SlotEventTests
{
	private class RecordingListener : SlotEventListener
	{
		public List<SlotEvent> Received = new List<SlotEvent>();

		public void HandleSlotEvent(SlotEvent e)
		{
			this.Received.Add(e);
		}
	}

	[Fact]
	public void BroadcastInsertMoneyReachesRegisteredListenerAndNothingAfterRemoval()
	{
		RecordingListener listener = new RecordingListener();
		SlotEventDispatcher.AddListener(listener);
		try
		{
			SlotEventDispatcher.Broadcast(new SlotEventInsertMoney(500, 25, false));

			SlotEventInsertMoney received = Assert.IsType<SlotEventInsertMoney>(Assert.Single(listener.Received));
			Assert.Equal(SlotEventTypes.INSERT_MONEY, received.eventType);
			Assert.Equal(500, received.credits);
			Assert.Equal(25, received.denom);
		}
		finally
		{
			// Removed in finally so a failed assertion does not leave the listener registered with
			// the shared dispatcher for later tests.
			SlotEventDispatcher.RemoveListener(listener);
		}
		// Sent after removal; the list must still hold only the first event.
		SlotEventDispatcher.Broadcast(new SlotEventInsertMoney(1, 1, false));
		Assert.Single(listener.Received);
	}
}
