using UnityEngine;
using Xunit;

public class PhantomUtilTests
{
	private static void ResetMouse(AspectRatios eRatio, StretchMode eStretch, int iScreenWidth, int iScreenHeight, float fMouseX, float fMouseY)
	{
		DrawUtils.eAspectRatio = eRatio;
		DrawUtils.eStretchMode = eStretch;
		Screen.width = iScreenWidth;
		Screen.height = iScreenHeight;
		Input.mousePosition = new Vector3(fMouseX, fMouseY, 0f);
		PhantomUtil.fGlobalMouseXOffset = 0f;
		PhantomUtil.fGlobalMouseYOffset = 0f;
		PhantomUtil.fGlobalMouseXScale = 1f;
		PhantomUtil.fGlobalMouseYScale = 1f;
	}

	[Fact]
	public void MouseMapsToLogicalScreenIn4x3And16x9()
	{
		// 4:3 on a 1000 by 600 screen: 800 pixels of game with 100 pixel bars each side.
		ResetMouse(AspectRatios.AR_4X3, StretchMode.NONE, 1000, 600, 200f, 150f);
		PhantomPoint p = PhantomUtil.GetCurrentMouseCoord();
		Assert.Equal(0.125f, p.x, 4);
		Assert.Equal(0.75f, p.y, 4);

		// 16:9 on a 1920 by 1080 screen: 1.5 screen pixels a logical pixel, no bars.
		ResetMouse(AspectRatios.AR_16X9, StretchMode.NONE, 1920, 1080, 480f, 270f);
		p = PhantomUtil.GetCurrentMouseCoord();
		Assert.Equal(0.25f, p.x, 4);
		Assert.Equal(0.75f, p.y, 4);

		ResetMouse(AspectRatios.AR_4X3, StretchMode.NONE, 800, 600, 0f, 0f);
	}

	[Fact]
	public void FillScreenWidensThe4x3ScreenInsteadOfLeavingBars()
	{
		// The same 1000 by 600 screen filled: 1000 logical pixels across and no bars.
		ResetMouse(AspectRatios.AR_4X3, StretchMode.FILL_SCREEN, 1000, 600, 200f, 150f);
		PhantomPoint p = PhantomUtil.GetCurrentMouseCoord();
		Assert.Equal(0.2f, p.x, 4);
		Assert.Equal(0.75f, p.y, 4);

		ResetMouse(AspectRatios.AR_4X3, StretchMode.NONE, 800, 600, 0f, 0f);
	}
}
