/*
 * Static helpers for drawing and input. They cover a millisecond clock with an adjustable offset,
 * and mouse and GUI conversions between window pixels and 0..1 fractions of a virtual screen. The
 * mouse result depends on DrawUtils' aspect ratio and stretch mode, and both conversions read
 * Unity's Screen and Input on every call. The clock feeds GetTimedProgress and the particle
 * timing.
 */
using UnityEngine;
using System.Xml.Serialization;


public class PhantomUtil
{
	public static float timeOffset = 0.0f;
	public PhantomUtil ()
	{
		
	}

	public static float fGlobalMouseXScale = 1.0f;

	public static float fGlobalMouseYScale = 1.0f;

	public static float fGlobalMouseYOffset = 0;
	public static float fGlobalMouseXOffset = 0;

	/// <summary>
	/// Edges count as inside.
	/// </summary>
	public static bool IsPointInRect (PhantomPoint p, PhantomRect r)
	{
		if (p.x >= r.x && p.y >= r.y && p.x <= r.x + r.w && p.y <= r.y + r.h) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// The virtual height is fixed per layout. The width is fixed, or widened to the window's shape
	/// in FILL_SCREEN, since 0.75 is 600/800. The side margin is removed from x, and y is flipped
	/// because Unity's mouse origin is bottom-left.
	/// </summary>
	public static PhantomPoint GetCurrentMouseCoord ()
	{
		float width;

		if (DrawUtils.GetAspectRatio () == AspectRatios.AR_4X3) {
			if (DrawUtils.GetStretchMode () == StretchMode.FILL_SCREEN)
				width = (float)UnityEngine.Screen.width / (float)UnityEngine.Screen.height * 0.75f * 800;
			else
				width = 800;

			
				
			
			// Example, fixed width in a 1600×900 window: projWidth = 1.5 * 800 = 1200 and the
			// margin is 200, so mouse x 800 maps to 600 * 800/1200 = 400, giving 0.5. In
			// FILL_SCREEN, width becomes 1066.7 and the margin 0.
			float projWidth = (UnityEngine.Screen.height / 600.0f) * width;
			float blankScreenEdge = (UnityEngine.Screen.width - projWidth) / 2.0f	;


			
			PhantomPoint p = new PhantomPoint (((UnityEngine.Input.mousePosition.x) - blankScreenEdge) * (width / projWidth), 600 - (UnityEngine.Input.mousePosition.y) * (600.0f / UnityEngine.Screen.height));

			// Only this layout applies the global mouse offsets and then the scales, in that
			// order, before normalising.
			p.y += PhantomUtil.fGlobalMouseYOffset;
			p.x += PhantomUtil.fGlobalMouseXOffset;

			p.x *= fGlobalMouseXScale;
			p.y *= fGlobalMouseYScale;

			p.x = p.x / width;
			p.y = p.y / 600;
			return p;
		} else if (DrawUtils.GetAspectRatio () == AspectRatios.AR_16X9) {
			
			if (DrawUtils.GetStretchMode () == StretchMode.FILL_SCREEN)
				width = (float)UnityEngine.Screen.width / (float)UnityEngine.Screen.height * (0.5625f) * (1280);
			else
				width = 1280;
				
			
			float projWidth = (UnityEngine.Screen.height / 720.0f) * width;
			float blankScreenEdge = (UnityEngine.Screen.width - projWidth) / 2.0f;

			
			PhantomPoint p = new PhantomPoint (((UnityEngine.Input.mousePosition.x) - blankScreenEdge) * (width / projWidth), 720 - (UnityEngine.Input.mousePosition.y) * (720.0f / UnityEngine.Screen.height));
			
			p.x = p.x / width;
			p.y = p.y / 720;
			
			return p;
		}
		else if(DrawUtils.GetAspectRatio() == AspectRatios.AR_1024X680)
		{
			if (DrawUtils.GetStretchMode () == StretchMode.FILL_SCREEN)
				width = (float)UnityEngine.Screen.width / (float)UnityEngine.Screen.height * (0.6640625f) * (1024);
			else
				width = 1024;
			
			
			float projWidth = (UnityEngine.Screen.height / 680.0f) * width;
			float blankScreenEdge = (UnityEngine.Screen.width - projWidth) / 2.0f;


			
			PhantomPoint p = new PhantomPoint (((UnityEngine.Input.mousePosition.x) - blankScreenEdge) * (width / projWidth), 680 - (UnityEngine.Input.mousePosition.y) * (680.0f / UnityEngine.Screen.height));
			p.x = p.x / width;
			p.y = p.y / 680;
			
			return p;
		}


		else 
		{
			// Any other aspect ratio gives the origin.
			return new PhantomPoint(0.0f, 0.0f);
		}
	}
	
	public static float PhantomGetTimeMS ()
	{
		// Unity's scaled game time in ms. timeOffset is in seconds, since it is subtracted before
		// the ×1000.
		return (UnityEngine.Time.time - timeOffset) * 1000.0f;
	}
	
	public static Color GetUnityColorFromPhantomColor (PhantomColor c)
	{
		return new Color (c.r, c.g, c.b, c.a);
	}

	/// <summary>
	/// interp is clamped to 0..1. A parabola of the given height, peaking at 0.5 and zero at both
	/// ends, is added to a line from y1 to y2. Example: y1 0, y2 10, height 4, interp 0.5 gives 4 +
	/// 5 = 9.
	/// </summary>
	public static float SkewedParabola (float y1, float y2, float height, float interp)
	{
		if (interp < 0) {
			interp = 0;
		} else if (interp > 1) {
			interp = 1;
		}
	
		return height * (-(Mathf.Pow ((2 * (interp - 0.5f)), 2)) + 1) + (interp) * (y2 - y1) + y1;
	}
	
	/// <summary>
	/// How far a timed change that started at fStartTime and lasts fDurationMS has gone by now,
	/// from 0 to 1; a change with no duration is done at once.
	/// </summary>
	public static float GetTimedProgress (float fStartTime, float fDurationMS)
	{
		if (fDurationMS <= 0.0f) {
			return 1.0f;
		}
		// Only the upper end is capped; before fStartTime the result is negative.
		return Mathf.Min ((PhantomGetTimeMS () - fStartTime) / fDurationMS, 1.0f);
	}
	
	public static PhantomRect CreateRectFromCenterCoord (float centerX, float centerY, float width, float height)
	{
		return new PhantomRect (centerX - width / 2.0f, centerY - height / 2.0f, width, height);
	}

	/// <summary>
	/// Maps fractions of a 1280-wide virtual screen, scaled to the window height and centred, into
	/// GUI pixels. Example: in a 1024×768 window the width is 1365.3 and the edge 170.7, so x 0.5
	/// gives 512.
	/// </summary>
	public static Rect CreateRectForGUI (float x, float y, float w, float h)
	{
		float width = 1280 * (UnityEngine.Screen.height / 720.0f);//1280 is what I want to stretch all this out to

		float blankScreenEdge = (width - UnityEngine.Screen.width) / 2.0f;


		return new Rect (x * width - blankScreenEdge, y * UnityEngine.Screen.height, w * width, h * UnityEngine.Screen.height);
	}
}
