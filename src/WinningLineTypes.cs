/// <summary>
/// REGULAR_PAYLINE is a win along a pay line, read from its line index; PAYLINE and AWARD are
/// other names for it. SPECIFIC_SYMBOLS is a win by symbols wherever they stand, such as a
/// scatter pay or a bonus trigger, with its cells listed in symbolsOfInterest.
/// </summary>
public enum WinningLineTypes
{
	REGULAR_PAYLINE,
	PAYLINE = REGULAR_PAYLINE,
	AWARD = REGULAR_PAYLINE,
	SPECIFIC_SYMBOLS
}
