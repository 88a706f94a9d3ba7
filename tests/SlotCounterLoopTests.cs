using UnityEngine;
using Xunit;

public class SlotCounterLoopTests
{
	// Shows the counter's own samples so a test can hear what it plays.
	private class ObservedCounterLoop : SlotCounterLoop
	{
		public PhantomSample Loop
		{
			get { return this.pLoop; }
		}

		public PhantomSample Stinger
		{
			get { return this.pStinger; }
		}
	}

	[Fact]
	public void StingPlaysOnTheFirstBeatAfterStopAndTheLoopFadesOut()
	{
		Time.time = 0f;
		PhantomUtil.timeOffset = 0f;
		ObservedCounterLoop counter = new ObservedCounterLoop();
		counter.Start("loop", "sting", 125f);

		// Stopped 600 ms in, inside beat 4, so the sting waits for the beat at 625 ms.
		Time.time = 0.6f;
		counter.Stop();
		Time.time = 0.62f;
		counter.Update();
		Assert.False(counter.Stinger.IsPlaying(0));
		Assert.True(counter.Loop.IsPlaying(0));
		Time.time = 0.625f;
		counter.Update();
		Assert.True(counter.Stinger.IsPlaying(0));
		// The loop fades out over 100 ms and then stops.
		Time.time = 0.7f;
		Assert.True(counter.Loop.IsPlaying(0));
		Time.time = 0.73f;
		Assert.False(counter.Loop.IsPlaying(0));
	}

	[Fact]
	public void RestartWithEmptyLoopNameLeavesCounterSilentAndStopDoesNothing()
	{
		Time.time = 0f;
		PhantomUtil.timeOffset = 0f;
		ObservedCounterLoop counter = new ObservedCounterLoop();
		counter.Start("loop", "sting", 125f);
		counter.Start(string.Empty, "sting", 125f);

		Time.time = 0.6f;
		counter.Stop();
		Time.time = 1f;
		counter.Update();
		Assert.Null(counter.Loop);
		Assert.Null(counter.Stinger);
	}
}
