// Used for the SlotMachine object, these are the possible actions that the player on this slot machine.
public enum SlotActions
{
	/// <summary>
	/// NONE is the zero value, so an unassigned action does nothing; the others number up from it
	/// in list order, so adding one in the middle renumbers the rest.
	/// </summary>
	NONE,							// Do nothing.
	INSERT_MONEY,					// Insert money into the machine.
	MAX_BET,						// Max bet.
	PLAY_REPEAT_BET,				// Bet same # of lines/curp as last spin.
	BET_ONE_PAYLINE,				// Increase the # of lines.
	BET_ONE_CREDIT,					// Increase bet per line.
	BET_ONE_LESS_PAYLINE,			// Decrease the # of lines.
	BET_ONE_LESS_CREDIT,			// Decrease the bet per line.
	SHOW_PAYCHART,					// Opens and closes the paytable.
	/// <summary>
	/// CASH_OUT is not only a payout; per its comment it also covers spin pressed with zero
	/// credits.
	/// </summary>
	CASH_OUT,						// When we press spin and credits = 0, makes the ticket printer sound.
	CHANGE_PAYBACK_ODDS,			// I don't think we'll need this one for this slot machine.
	CHANGE_DENOMINATION,			// Changes the amount of money each credit is worth.
	/// <summary>
	/// These three actions are described as valid only when the paycharts were opened normally.
	/// </summary>
	SHOW_PREVIOUS_PAYCHART,			// Shows previous pay chart, only valid when open normally.
	SHOW_NEXT_PAYCHART,				// Shows next pay chart, only valid when open normally.
	SHOW_INSERT_MONEY,				// Shows the insert money screen, only valid when open normally.
	CLOSE_PAYCHARTS,				// Closes the paycharts.
	FINISH_PAYOUTS					// Finishes the payouts.
};
