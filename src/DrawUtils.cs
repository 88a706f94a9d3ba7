using UnityEngine;

/// <summary>
/// The drawing state shared by everything that draws: the logical screen the game is laid out
/// on, the clip rectangle and the depth of the next particle. Every image ends in DrawTexture.
/// </summary>
public static class DrawUtils
{
	/// <summary>
	/// The logical screen the game is laid out on: 4 by 3 unless something sets another.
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
	/// screen rect (normalised units), turned fRotation degrees, clockwise on the screen, about the
	/// rect's middle, and cut to the clip rect as it shows after the turn; only a quarter turn
	/// changes the cut. A rect with no area draws nothing.
	/// </summary>
	public static void DrawTexture(Texture2D texture, PhantomRect screenRect, PhantomRect sourceRect, PhantomColor color, float fRotation = 0.0f)
	{
		float fProjectedWidth = GetProjectedWidth();
		float fBlankScreenEdge = (Screen.width - fProjectedWidth) / 2.0f;
		PhantomPoint mid = screenRect.Center();
		if (s_bClipping)
		{
			// A quarter turn shows the image with its width and height in pixels swapped.
			bool bQuarterTurn = fRotation == 90.0f || fRotation == -90.0f;
			PhantomRect shownRect = bQuarterTurn ? PhantomUtil.CreateRectFromCenterCoord(mid.x, mid.y, screenRect.h * Screen.height / fProjectedWidth, screenRect.w * fProjectedWidth / Screen.height) : screenRect;
			float fLeft = Mathf.Max(shownRect.x, s_rClipRect.x);
			float fTop = Mathf.Max(shownRect.y, s_rClipRect.y);
			float fRight = Mathf.Min(shownRect.x + shownRect.w, s_rClipRect.x + s_rClipRect.w);
			float fBottom = Mathf.Min(shownRect.y + shownRect.h, s_rClipRect.y + s_rClipRect.h);
			if (fRight <= fLeft || fBottom <= fTop)
			{
				return;
			}
			// The shares of the shown image that stay, across and down.
			float fShownAcross0 = (fLeft - shownRect.x) / shownRect.w;
			float fShownAcross1 = (fRight - shownRect.x) / shownRect.w;
			float fShownDown0 = (fTop - shownRect.y) / shownRect.h;
			float fShownDown1 = (fBottom - shownRect.y) / shownRect.h;
			// The same shares of the image before the turn: turned -90, its top shows at the left
			// and its right at the top; turned 90, its bottom at the left and its left at the top.
			float fAcross0 = fShownAcross0, fAcross1 = fShownAcross1, fDown0 = fShownDown0, fDown1 = fShownDown1;
			if (bQuarterTurn && fRotation < 0.0f)
			{
				fAcross0 = 1.0f - fShownDown1;
				fAcross1 = 1.0f - fShownDown0;
				fDown0 = fShownAcross0;
				fDown1 = fShownAcross1;
			}
			else if (bQuarterTurn)
			{
				fAcross0 = fShownDown0;
				fAcross1 = fShownDown1;
				fDown0 = 1.0f - fShownAcross1;
				fDown1 = 1.0f - fShownAcross0;
			}
			// The source is cut by the same share of the image as the screen rect.
			sourceRect = new PhantomRect(sourceRect.x + fAcross0 * sourceRect.w, sourceRect.y + fDown0 * sourceRect.h, (fAcross1 - fAcross0) * sourceRect.w, (fDown1 - fDown0) * sourceRect.h);
			screenRect = new PhantomRect(screenRect.x + fAcross0 * screenRect.w, screenRect.y + fDown0 * screenRect.h, (fAcross1 - fAcross0) * screenRect.w, (fDown1 - fDown0) * screenRect.h);
		}
		if (screenRect.w <= 0.0f || screenRect.h <= 0.0f || texture == null)
		{
			return;
		}
		Rect pixelRect = new Rect(fBlankScreenEdge + screenRect.x * fProjectedWidth, screenRect.y * Screen.height, screenRect.w * fProjectedWidth, screenRect.h * Screen.height);
		// Texture coordinates start at the bottom left, so the source is turned upside down.
		Rect uvRect = new Rect(sourceRect.x, 1.0f - sourceRect.y - sourceRect.h, sourceRect.w, sourceRect.h);
		if (fRotation == 0.0f)
		{
			Graphics.DrawTexture(pixelRect, texture, uvRect, 0, 0, 0, 0, PhantomUtil.GetUnityColorFromPhantomColor(color));
			return;
		}
		// The turn is about the middle of the whole image, also when the clip rect cuts it, and
		// GUI.matrix is put back so that the next draw is not turned.
		Matrix4x4 matrix = GUI.matrix;
		GUIUtility.RotateAroundPivot(fRotation, new Vector2(fBlankScreenEdge + mid.x * fProjectedWidth, mid.y * Screen.height));
		Graphics.DrawTexture(pixelRect, texture, uvRect, 0, 0, 0, 0, PhantomUtil.GetUnityColorFromPhantomColor(color));
		GUI.matrix = matrix;
	}
}
