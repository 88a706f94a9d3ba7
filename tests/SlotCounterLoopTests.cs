using System.Reflection;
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
	public void StingPlaysOnTheFirstBeatAfterStop()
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
	}

	[Fact]
	public void AfterAPayoutTheGameFadesTheLoopOutAndStopsIt()
	{
		using (MayanClimberHarness h = new MayanClimberHarness())
		{
			h.Insert(500);
			h.Spin(MayanClimberTests.WILD_WIN);
			h.Run(2.5f);
			Assert.Equal(GameStates.SHOWING_PAYOUTS, h.game.m_eGameState);
			object loop = typeof(SlotCounterLoop).GetField("pLoop", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(h.Field("m_pCounterLoop"));
			AudioSource source = (AudioSource)typeof(PhantomSample).GetField("m_pSource", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loop);
			Assert.True(source.isPlaying);
			// The payout ends within 2.5 s; the sting waits for the next 500 ms beat and the loop
			// fades over 100 ms after it.
			h.Run(3.2f);
			Assert.Equal(1, h.Count(SlotEventTypes.PAYOUT));
			Assert.False(source.isPlaying);
		}
	}

	[Fact]
	public void RestartWithEmptyLoopNameLeavesCounterSilentAndStopDoesNothing()
	{
		Time.time = 0f;
		PhantomUtil.timeOffset = 0f;
		ObservedCounterLoop counter = new ObservedCounterLoop();
		counter.Start("loop", "sting", 125f);
		// Restarted while it waits for the beat to play the sting.
		Time.time = 0.6f;
		counter.Stop();
		counter.Start(string.Empty, "sting", 125f);

		Time.time = 1f;
		counter.Update();
		counter.Stop();
		counter.Update();
		Assert.Null(counter.Loop);
		Assert.Null(counter.Stinger);
	}
}
