/*
 * Names three screen aspect ratios. AR_4X3 is the zero default.
 */
using UnityEngine;

public enum AspectRatios
{
	AR_4X3,
	AR_16X9,
	AR_1024X680
}
