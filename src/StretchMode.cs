// Used in the SlotReelBackground object, these are the possible methods of stretching the background.
public enum StretchMode 
{
	/// <summary>
	/// NONE is pinned to zero, so an unassigned mode leaves the background unstretched.
	/// </summary>
	NONE = 0,
	FILL_SCREEN
};
