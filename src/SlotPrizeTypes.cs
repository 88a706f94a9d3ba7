// Used for the SlotPrize object, these are the possible types of prizes that can be rewarded/is rewarded.
public enum SlotPrizeTypes
{
	/// <summary>
	/// CREDITS is the zero value, so an unassigned prize type means credits.
	/// </summary>
	SLOT_PRIZE_TYPE_CREDITS,
	SLOT_PRIZE_TYPE_FREE_SPINS,
	SLOT_PRIZE_TYPE_PICKS,
	SLOT_PRIZE_TYPE_MULTIPLIER,
	SLOT_PRIZE_TYPE_GRAPHIC_ONLY,
	SLOT_PRIZE_TYPE_COLLECT,
	SLOT_PRIZE_TYPE_ADVANCE,
	/// <summary>
	/// COUNT is not a prize type; its value, 7, is the number of real types.
	/// </summary>
	SLOT_PRIZE_TYPE_COUNT				// Max.
}
