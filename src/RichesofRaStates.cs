// Used for the RichesofRa object, these are the possible loops that we can be in.
public enum RichesofRaStates
{
	/// <summary>
	/// The order runs from zero in list order, and INITIAL_STATE is the default of an unassigned
	/// field.
	/// </summary>
	INITIAL_STATE,							// Initial state.
	SPREADING_WILDS,						// Showing reels swapping with pyramids.
	ROTATING,								// Rotating the pyramids/wilds.
	PAYING,									// Paying out wins.
	SHOWING_TOTAL_WON,						// Showing total line and scatter wins.
	FADING_BACK_TO_NORMAL_PLAY				// Fading back to the normal state.
};
