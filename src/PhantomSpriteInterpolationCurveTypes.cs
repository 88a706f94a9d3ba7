/*
 * Names interpolation curve shapes. NONE, at value 0, is the default for unset fields.
 */
using UnityEngine;

public enum PhantomSpriteInterpolationCurveTypes
{
	NONE,
	EXPONENTIAL,
	SWAPPED_EXPONENTIAL
}
