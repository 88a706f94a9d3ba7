/// <summary>
/// The return types of the Veto Manager when a veto vote is called.
/// </summary>
public enum VetoResult
{
	/// <summary>
	/// A single DENY outweighs any number of ALLOW votes; a scene exits only if no listener denies.
	/// </summary>
	ALLOWED,		// The veto was allowed to continue and exit the scene after an ALLOW vote or ABSTAIN vote and no DENY votes.
	DENIED,			// The veto was denied and the scene will continue to remain when a first DENY vote is cast.
	/// <summary>
	/// NO_LISTENERS is returned when nobody received the broadcast, not when all abstained.
	/// </summary>
	NO_LISTENERS	// There were no listeners registered to receive the update broadcast.
}
