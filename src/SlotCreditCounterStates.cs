// Used for the SlotMachine object, these are the possible states that the credit counters can be in.
public enum SlotCreditCounterStates
{	
	/// <summary>
	/// IDLE is the zero value, so a counter whose state is never set waits idle.
	/// </summary>
	IDLE,					// Waiting for something to happen.
	LOOPING,				// In the normal state doing counting up or down stuff.
	PLAYING_STINGER			// In the stinger state where we flash and do stuff.
}
