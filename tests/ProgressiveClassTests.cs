/*
 * Checks ProgressiveClass stepping on the static clock: Update returns whether the value moved,
 * and the current value is read back after each step.
 */
using UnityEngine;
using Xunit;

public class ProgressiveClassTests
{
	[Fact]
	public void StepsAfterItsIntervalAndClampsAtCeiling()
	{
		Time.time = 0f;
		PhantomUtil.timeOffset = 0f;
		// Here the value starts at 100, rises by 5 once every 1000 ms and stops at 112, so it goes
		// 100, 105, 110, then 112 rather than 115.
		ProgressiveClass progressive = new ProgressiveClass(100, 5, 5, 1000, 50, 112, true, 1000f, 1000f, 0.0);

		Time.time = 0.99f;
		Assert.False(progressive.Update());
		Assert.Equal(100, progressive.GetCurrentValue());
		Time.time = 1f;
		Assert.True(progressive.Update());
		Assert.Equal(105, progressive.GetCurrentValue());
		Time.time = 2f;
		progressive.Update();
		Time.time = 3f;
		progressive.Update();
		Assert.Equal(112, progressive.GetCurrentValue());
	}

	[Fact]
	public void ResetChanceOneResetsOnlyOnceThresholdIsReachedEvenWhenClamped()
	{
		Time.time = 0f;
		PhantomUtil.timeOffset = 0f;
		// Seeding makes any random draw behind the reset chance repeatable.
		UnityEngine.Random.InitState(1);
		// Threshold and ceiling are both 100: 85 + 10 stays below, 95 + 10 is clamped to 100 and
		// then reset.
		ProgressiveClass progressive = new ProgressiveClass(85, 10, 10, 100, 10, 100, true, 1000f, 1000f, 1.0);

		Time.time = 1f;
		progressive.Update();
		Assert.Equal(95, progressive.GetCurrentValue());
		Time.time = 2f;
		progressive.Update();
		Assert.Equal(10, progressive.GetCurrentValue());
	}
}
