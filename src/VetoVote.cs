/// <summary>
/// Veto Vote system, you must create an enum in your class with the appropriate name of the method
/// and use it to lookup the method in the hashtable containing enums with method name strings
/// </summary>
public enum VetoVote
{
	/// <summary>
	/// The return value of a listener decides whether the remaining listeners are asked: false
	/// stops the broadcast and true continues it.
	/// </summary>
	ALLOW, // Valid vote, veto the veto, allow execution. Method should return false to avoid processing all other listeners of this method. If a DENY vote is found, exits will still be denied.
	DENY, // Valid vote, deny the veto, block execution. Method should return false to avoid processing all other listeners of this method and force a deny result.
	ABSTAIN // Valid vote, but the view is of no consequence. Method should return true, more listeners will check.
}
