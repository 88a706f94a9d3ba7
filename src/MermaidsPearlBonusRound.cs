/*
 * Names five bonus round steps. MY_FREE_SPIN is the zero default.
 */
using UnityEngine;

public enum MermaidsPearlBonusRound
{
	MY_FREE_SPIN,
	MY_ON_REELS,
	FS_BONUS_START,
	FS_BONUS_END,
	FS_BONUS_CHOOSE_SYMBOL
}
