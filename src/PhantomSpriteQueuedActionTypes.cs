/*
 * Enumerates queued action kinds covering motion, scaling, blur, sound, text and textures.
 */
using UnityEngine;

public enum PhantomSpriteQueuedActionTypes
{
	/// <summary>
	/// FADE has value 0, so an unassigned action type reads as FADE.
	/// </summary>
	FADE,
	MOVE,
	TILE_MAP_ANIMATION,
	SET_VISIBLE,
	CROSS_FADE,
	SCALE,
	SCALE_X,
	SCALE_Y,
	ROTATE,
	ANIMATED_CLIP,
	START_ANIMATION,
	STOP_ANIMATION,
	HORIZONTAL_FLIP,
	VERTICAL_FLIP,
	SKEWED_PARABOLA,
	MOTION_BLUR,
	STATIC_BLUR,
	PLAY_SOUND,
	FADE_IN_SOUND,
	FADE_OUT_SOUND,
	CHANGE_TEXT,
	CHANGE_TEXTURE,
	DUMMY_ACTION
}
