// Used for the SHLO_5x4_SlotMachine object, these are the possible sounds that can be played.
public enum SoundTypes
{	
	INTRO = 0,
	LEVER_PULL,
	REEL_STOP,
	SMALL_JACKPOT,
	LARGE_JACKPOT,
	/// <summary>
	/// NONE sits after the playable sounds, with value 5.
	/// </summary>
	NONE,
	
	/// <summary>
	/// MAX_ENUM is not a sound; its value, 6, counts every member before it, NONE included.
	/// </summary>
	MAX_ENUM
}
