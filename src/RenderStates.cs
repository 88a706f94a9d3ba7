// Used for the SHLO_5x4_SlotMachine object, these are the possible states that the object is rendering.
public enum RenderStates
{
	/// <summary>
	/// SHOWING_REELS is the zero value, so an unassigned render state shows the reels.
	/// </summary>
	SHOWING_REELS,			// In the normal state, showing the reels.
	SHOWING_PAYCHARTS,		// Showing the paycharts through addon symbols.
	SHOWING_BONUS			// Showing the picking bonus.
}
