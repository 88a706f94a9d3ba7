// Used for the ShowLoseReel object, these are the possible states that a reel can be in when fading.
public enum ReelFadeStates
{
	/// <summary>
	/// Members take implicit values from zero in the order listed, so inserting a member renumbers
	/// the ones after it.
	/// </summary>
	INVISIBLE,
	VISIBLE,
	FADE_IN,
	FADE_OUT
}
