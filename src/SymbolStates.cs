// Used for the SlotSymbols object, these are the possible states that the symbol can be in.
public enum SymbolStates
{
	/// <summary>
	/// NOT_SHOWN is the zero value, so a symbol is invisible until its state is set.
	/// </summary>
	NOT_SHOWN,				// Invisible.
	IDLE,					// Idle animation/no payline lit.
	ANIMATING,				// Animating state, no payline lit.
	HIGHLIGHTING,			// Hightlighting (active payline), animating.
	FADING_OUT,				// Fading out to idle from animating or highlighting.
	FADING_IN				// Fading in to idle from not shown.
}
