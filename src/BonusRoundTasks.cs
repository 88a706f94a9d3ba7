/*
 * Lists the kinds of bonus round task. NONE, at value 0, is the default.
 */
using UnityEngine;

public enum BonusRoundTasks
{
	NONE,
	PAYOUT,
	FREE_SPINS,
	BONUS
}
