// Used for the TheHeist bonus game, these are the possible states that the entire game can be in.
public enum TheHeistStates
{
	/// <summary>
	/// INITIAL_STATE is the zero value and the default for an unassigned field.
	/// </summary>
	INITIAL_STATE,
	FADING_IN_PICKEM,
	PICK_SAFE,
	REVEALING_PRIZES,	
	FADING_OUT_PICKEM
};
