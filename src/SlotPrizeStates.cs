// Used for the SlotPrize object, these are the possible states the slot prize can be in.
public enum SlotPrizeStates
{
	/// <summary>
	/// IDLE is the zero value. By the comments, a prize goes from waiting to release to floating to
	/// adding, and ends in FINISHED before going back to idle.
	/// </summary>
	SLOT_PRIZE_STATE_IDLE,					// Waiting for a release command.
	SLOT_PRIZE_STATE_WAITING_TO_RELEASE,	// Waiting for the release delay to elapse.
	SLOT_PRIZE_STATE_FLOATING_TO_TOTAL,		// Floating to the total prize display.
	SLOT_PRIZE_STATE_ADDING_TO_TOTAL,		// Adding it's value to the total prize display.
	SLOT_PRIZE_STATE_FADING_IN,				// Fading the number in.
	SLOT_PRIZE_STATE_FADING_OUT,			// Fading the number out.
	SLOT_PRIZE_STATE_FINISHED				// Finished animating, and ready to go back to idle.
}
