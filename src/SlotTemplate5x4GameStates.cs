/// <summary>
/// Lists the possible game states, with INITIAL_STATE as its only member.
/// </summary>
public enum SlotTemplate5x4GameStates
{
	INITIAL_STATE
};
