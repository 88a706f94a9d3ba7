// Used for the SlotMachine objects, these are the possible types of settings that the player can change.
public enum SlotBetChangeTypes
{
	/// <summary>
	/// DENOM is the zero value and so the default change type.
	/// </summary>
	DENOM,						// Money per credit.
	PAYLINE_BET_COUNT,			// Number of paylines that has to be played on to make a play registered.
	BET_PER_LINE,				// How much is wagered per payline to be played.
	PAYBACK_ODDS				// The possible character numerator versions of the HTLs.
}
