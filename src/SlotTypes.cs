/// <summary>
/// The layouts that SlotUtilityFunctions knows: a five-reel game of three rows, and the hexagonal
/// game whose reels show different numbers of rows.
/// </summary>
public enum SlotTypes
{
	PHANTOM_5X3,
	PHANTOM_HEX
}
