// Used for the ShowLoseReel object, these are the possible states a reel can be in.
public enum ReelStates
{
	/// <summary>
	/// STOPPED is the zero value, so a reel field that is never assigned reads as stopped.
	/// </summary>
	STOPPED, 
	WAITING_TO_START_SPIN,
	WINDING_UP,
	SPINNING,
	BOUNCING,
	SHIFTING
}
