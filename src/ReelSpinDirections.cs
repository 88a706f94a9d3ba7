// Used for the ShowLoseReel object, these are the directions that the reels can spin in.
public enum ReelSpinDirections 
{
	/// <summary>
	/// FORWARDS is pinned to zero, so a default-initialised direction field means forwards.
	/// </summary>
	FORWARDS = 0,
	BACKWARDS
}
