/*
 * Declares a single state, INITIAL_STATE, which is also the zero default.
 */
using UnityEngine;

public enum MermaidsPearlStates
{
	INITIAL_STATE
}
