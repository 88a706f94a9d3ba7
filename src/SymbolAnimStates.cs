// The possible states that a SlotSymbolAnimController object can be in.
public enum SymbolAnimStates
{
	/// <summary>
	/// STOPPED is the zero value and still drawn, unlike INVISIBLE.
	/// </summary>
	STOPPED,		// Animation is stopped and visible.
	ANIMATING,		// Animation is displaying.
	INVISIBLE		// Animation is not drawn.
}
