/**
 * Used for the RichesofRa object, these are the possible bonus games that the player can win.
 */ 
public enum RichesofRaBonusRound
{	
	/// <summary>
	/// FREE_SPIN is the only member, so a default value of this type is always FREE_SPIN.
	/// </summary>
	FREE_SPIN
};
