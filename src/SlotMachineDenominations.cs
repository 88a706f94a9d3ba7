/**
 * The possible denominations for the SlotMachine object.
 */ 
public enum SlotMachineDenominations 
{
	/// <summary>
	/// Members count up from zero, smallest coin first.
	/// </summary>
	PENNY,
	TWO_CENTS, 
	NICKEL,
	DIME, 
	QUARTER,
	HALF_DOLLAR,
	DOLLAR,
	TWO_DOLLARS,
	FIVE_DOLLARS, 
	TEN_DOLLARS, 
	TWENTY_FIVE_DOLLARS, 
	FIFTY_DOLLARS, 
	ONE_HUNDRED_DOLLARS,
	/// <summary>
	/// MAX_ENUM is not a denomination; its value equals the number of real denominations, 13.
	/// </summary>
	MAX_ENUM
};
