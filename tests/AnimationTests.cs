using UnityEngine;
using Xunit;

public class AnimationTests
{
	private static PhantomTileMap MakeMap()
	{
		return new PhantomTileMap(new Texture2D(256, 256), 0.1f, 0.1f, 32f, 32f, 4, 4, 0, 256f, 256f);
	}

	[Fact]
	public void LoopingAnimationWaitsOnItsStillBetweenRunsAndOneShotStops()
	{
		Time.time = 0f;
		PhantomUtil.timeOffset = 0f;
		// Frames 0 to 3 at 10 a second, then 1000 ms on the still before the next run.
		AnimatingTileMap logo = new AnimatingTileMap(MakeMap(), 0, 3, 10f, true, 1000f);
		logo.StartAnimating();
		Time.time = 0.25f;
		logo.Update();
		Assert.Equal(2, logo.GetCurrentFrame());
		// Past the last frame it waits, and still counts as animating, so a caller that restarts
		// it whenever it is not animating does not cut the wait short.
		Time.time = 0.5f;
		logo.Update();
		Assert.True(logo.IsAnimating());
		// The wait starts when the last frame has had its time, at 400 ms.
		Time.time = 1.35f;
		logo.Update();
		Assert.Equal(3, logo.GetCurrentFrame());
		Time.time = 1.45f;
		logo.Update();
		Assert.Equal(0, logo.GetCurrentFrame());

		PhantomFiveReelConvertedSlotGame.PhantomBinkVideo video = new PhantomFiveReelConvertedSlotGame.PhantomBinkVideo();
		video.LoadTileMap(new Texture2D(256, 256), 0.1f, 0.1f, 32f, 32f, 4, 4, 0, 256f, 256f);
		video.MakeATM(5, 7, 10f);
		video.SetCurrentFrame();
		video.Play(false);
		// Played from 1450 ms: frame 7 shows from 1650 ms until 1750 ms, when the video stops.
		Time.time = 1.7f;
		video.Update();
		Assert.Equal(7, video.GetCurrentFrame());
		Assert.True(video.IsPlaying());
		Time.time = 1.8f;
		video.Update();
		Assert.False(video.IsPlaying());
	}

	[Fact]
	public void MovingTextureFadesInAndOutUntilStoppedAndMovesAtItsSpeed()
	{
		Time.time = 0f;
		PhantomUtil.timeOffset = 0f;
		PhantomFiveReelConvertedSlotGame.PhantomMovingTexture popup = new PhantomFiveReelConvertedSlotGame.PhantomMovingTexture();
		popup.FadeInAndOut(0f, 1f, 500f, 500f, 500f, true);
		Time.time = 0.25f;
		popup.Update();
		Assert.Equal(0.5f, popup.GetFadeLevel(), 3);
		Time.time = 0.75f;
		popup.Update();
		Assert.Equal(1f, popup.GetFadeLevel(), 3);
		Time.time = 1.25f;
		popup.Update();
		Time.time = 1.5f;
		popup.Update();
		Assert.Equal(0.5f, popup.GetFadeLevel(), 3);
		// A repeating fade never ends by itself.
		Time.time = 20f;
		popup.Update();
		Assert.True(popup.IsMovingRotatingScalingOrFading());
		popup.StopFadeInFadeOutAction();
		Assert.False(popup.IsMovingRotatingScalingOrFading());

		// 0.3 screen units at 0.6 a second take 500 ms.
		popup.SnapToLocation(0.5, 0.5);
		popup.MoveV(0.8f, 0.5f, 0.6f);
		Assert.Equal(500f, popup.m_dwTravelTime, 3);
		Time.time = 20.25f;
		popup.Update();
		Assert.Equal(0.65f, popup.m_pPosition.x, 3);
		Time.time = 20.5f;
		popup.Update();
		Assert.False(popup.IsMovingRotatingScalingOrFading());
		Assert.Equal(0.8f, popup.m_pPosition.x, 3);
	}
}
