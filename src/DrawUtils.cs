using UnityEngine;

/// <summary>
/// The drawing state shared by everything that draws: the logical screen the game is laid out
/// on, the clip rectangle and the depth of the next particle. Every image ends in DrawTexture.
/// </summary>
public static class DrawUtils
{
	/// <summary>
	/// The logical screen the game is laid out on; the host sets it before the first frame.
	/// </summary>
	public static AspectRatios eAspectRatio = AspectRatios.AR_4X3;
	
	/// <summary>
	/// FILL_SCREEN widens the logical screen to the real screen's shape instead of leaving bars
	/// at the sides.
	/// </summary>
	public static StretchMode eStretchMode = StretchMode.NONE;
	
	private static bool s_bClipping = false;
	private static PhantomRect s_rClipRect;
	
	private static int s_iNextZPos = 0;
	private static float s_fZPosFrameTime = -1.0f;
	
	public static AspectRatios GetAspectRatio()
	{
		return eAspectRatio;
	}
	
	public static StretchMode GetStretchMode()
	{
		return eStretchMode;
	}
	
	/// <summary>
	/// Logical pixels across the screen before stretching: 800 for 4 by 3, 1280 for 16 by 9 and
	/// 1024 for 1024 by 680, as PhantomUtil maps the mouse.
	/// </summary>
	public static float GetLogicalScreenWidth()
	{
		if (eAspectRatio == AspectRatios.AR_16X9)
			return 1280.0f;
		if (eAspectRatio == AspectRatios.AR_1024X680)
			return 1024.0f;
		return 800.0f;
	}
	
	public static float GetLogicalScreenHeight()
	{
		if (eAspectRatio == AspectRatios.AR_16X9)
			return 720.0f;
		if (eAspectRatio == AspectRatios.AR_1024X680)
			return 680.0f;
		return 600.0f;
	}
	
	/// <summary>
	/// Real pixels that the logical screen spans across: the full screen height scaled to the
	/// logical shape, or the whole screen width when filling the screen.
	/// </summary>
	private static float GetProjectedWidth()
	{
		if (eStretchMode == StretchMode.FILL_SCREEN)
			return (float)Screen.width;
		return Screen.height / GetLogicalScreenHeight() * GetLogicalScreenWidth();
	}
	
	/// <summary>
	/// Each call gives a depth one step nearer the camera than the call before it in the same
	/// frame, so particles drawn later show in front; the count starts again every frame.
	/// </summary>
	public static int GetNextZPos()
	{
		if (Time.time != s_fZPosFrameTime)
		{
			s_fZPosFrameTime = Time.time;
			s_iNextZPos = 0;
		}
		return s_iNextZPos--;
	}
	
	/// <summary>
	/// World space is the logical screen in logical pixels, with its origin at the middle of the
	/// screen and y growing upwards. The result holds the middle of the rect in x and y and its
	/// world size in w and h.
	/// </summary>
	public static PhantomRect ConvertScreenSpaceRectToWorldSpace(PhantomRect r)
	{
		float fWidth = GetLogicalScreenWidth();
		float fHeight = GetLogicalScreenHeight();
		PhantomPoint mid = r.Center();
		return new PhantomRect((mid.x - 0.5f) * fWidth, (0.5f - mid.y) * fHeight, r.w * fWidth, r.h * fHeight);
	}
	
	/// <summary>
	/// Later draws show only their part inside r, until UnSetClipRect.
	/// </summary>
	public static void SetClipRect(PhantomRect r)
	{
		s_bClipping = true;
		s_rClipRect = r;
	}
	
	public static void UnSetClipRect()
	{
		s_bClipping = false;
	}
	
	/// <summary>
	/// Draws the source part of the texture (fractions of the texture from its top left) into the
	/// screen rect (normalised units), cut to the clip rect. A rect with no area draws nothing.
	/// </summary>
	public static void DrawTexture(Texture2D texture, PhantomRect screenRect, PhantomRect sourceRect, PhantomColor color)
	{
		if (s_bClipping)
		{
			float fLeft = Mathf.Max(screenRect.x, s_rClipRect.x);
			float fTop = Mathf.Max(screenRect.y, s_rClipRect.y);
			float fRight = Mathf.Min(screenRect.x + screenRect.w, s_rClipRect.x + s_rClipRect.w);
			float fBottom = Mathf.Min(screenRect.y + screenRect.h, s_rClipRect.y + s_rClipRect.h);
			if (fRight <= fLeft || fBottom <= fTop)
			{
				return;
			}
			// The source is cut by the same share of the image as the screen rect.
			PhantomRect cutSource = new PhantomRect(sourceRect.x + (fLeft - screenRect.x) / screenRect.w * sourceRect.w,
													sourceRect.y + (fTop - screenRect.y) / screenRect.h * sourceRect.h,
													(fRight - fLeft) / screenRect.w * sourceRect.w,
													(fBottom - fTop) / screenRect.h * sourceRect.h);
			screenRect = new PhantomRect(fLeft, fTop, fRight - fLeft, fBottom - fTop);
			sourceRect = cutSource;
		}
		if (screenRect.w <= 0.0f || screenRect.h <= 0.0f || texture == null)
		{
			return;
		}
		float fProjectedWidth = GetProjectedWidth();
		float fBlankScreenEdge = (Screen.width - fProjectedWidth) / 2.0f;
		Rect pixelRect = new Rect(fBlankScreenEdge + screenRect.x * fProjectedWidth, screenRect.y * Screen.height, screenRect.w * fProjectedWidth, screenRect.h * Screen.height);
		// Texture coordinates start at the bottom left, so the source is turned upside down.
		Rect uvRect = new Rect(sourceRect.x, 1.0f - sourceRect.y - sourceRect.h, sourceRect.w, sourceRect.h);
		Graphics.DrawTexture(pixelRect, texture, uvRect, 0, 0, 0, 0, PhantomUtil.GetUnityColorFromPhantomColor(color));
	}
}
