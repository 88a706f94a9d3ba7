/*
 * Names four credit counter loop kinds. GENERIC_DING is the zero default.
 */
using UnityEngine;

public enum CreditCounterLoopTypes
{
	GENERIC_DING,
	NORMAL,
	SMALL_JACKPOT,
	LARGE_JACKPOT
}
