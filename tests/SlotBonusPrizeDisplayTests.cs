/*
 * Runs a SlotBonusPrizeDisplay in frames on the static clock with one selected free-spins text
 * prize, and checks through the SetCallback callback whether and when its value is reported, and
 * that Update's count of active prizes reaches zero.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SlotBonusPrizeDisplayTests
{
	/// <summary>
	/// Builds a selected prize that floats to its counter rect and is deleted once added; its 100,
	/// 200 and 300 ms timings feed the 1050 ms worked out below.
	/// </summary>
	private static SlotBonusPrize MakeSelectedTextPrize()
	{
		SlotBonusPrize prize = new SlotBonusPrize();
		prize.eType = SlotPrizeTypes.SLOT_PRIZE_TYPE_FREE_SPINS;
		prize.iValue = 7;
		prize.strText = string.Empty;
		prize.strSFXFilename = string.Empty;
		prize.pFont = new PhantomFont(new Texture2D(128, 32), 12, 18, 10, 128, 32);
		prize.pSpawnPoint = new PhantomPoint(0.5f, 0.5f);
		prize.rTextRect = new PhantomRect(0.4f, 0.4f, 0.2f, 0.2f);
		prize.rCounterRect = new PhantomRect(0.1f, 0.1f, 0.2f, 0.1f);
		prize.fMoveStartTime = 0f;
		prize.fReleaseDelayTime = 100f;
		prize.fFadeInDuration = 200f;
		prize.fMinimumScale = 1f;
		prize.fMaximumScale = 1f;
		prize.fFloatToCounterTime = 300f;
		prize.bWasSelected = true;
		prize.bMovesToTotalRect = true;
		prize.bFadeOutWhenFinished = true;
		prize.bDeleteAfterAddition = true;
		return prize;
	}

	// Runs the display in 20 ms frames up to the given time and returns what Update said last.
	private static int RunUntil(SlotBonusPrizeDisplay display, int iFromMS, int iToMS)
	{
		int iActive = 0;
		// The loop includes iToMS, so 0 to 1040 runs 53 frames and a following run from 1060
		// repeats no time.
		for (int iMS = iFromMS; iMS <= iToMS; iMS += 20)
		{
			Time.time = iMS / 1000f;
			iActive = display.Update();
		}
		return iActive;
	}

	[Fact]
	public void SelectedTextPrizeReportsItsValueOnceAfterFloatingToTheTotal()
	{
		Time.time = 0f;
		PhantomUtil.timeOffset = 0f;
		SlotBonusPrize prize = MakeSelectedTextPrize();
		SlotBonusPrizeDisplay display = new SlotBonusPrizeDisplay();
		List<(SlotPrizeTypes type, int value, PhantomPoint mid)> reports = new List<(SlotPrizeTypes, int, PhantomPoint)>();
		// The callback reads the moving texture's middle at the moment it is called, so the report
		// records where the text ended up.
		display.SetCallback(null, (game, type, value) => reports.Add((type, value, prize.movingTexture.GetMidPosition())));
		display.SpawnTextPrize(prize);

		// Release at 100 ms, fade in for 200, hold 450, float for 300: nothing before 1050 ms.
		RunUntil(display, 0, 1040);
		Assert.Empty(reports);
		int iActive = RunUntil(display, 1060, 4000);

		var report = Assert.Single(reports);
		Assert.Equal(SlotPrizeTypes.SLOT_PRIZE_TYPE_FREE_SPINS, report.type);
		Assert.Equal(7, report.value);
		// The counter rect's middle.
		Assert.Equal(0.2f, report.mid.x, 4);
		// 0.1 + 0.1 / 2 = 0.15, as 0.1 + 0.2 / 2 = 0.2 on x.
		Assert.Equal(0.15f, report.mid.y, 4);
		Assert.Equal(0, iActive);
	}

	[Fact]
	public void FadeOutAllPrizesMeansTheValueIsNeverReported()
	{
		Time.time = 0f;
		PhantomUtil.timeOffset = 0f;
		SlotBonusPrizeDisplay display = new SlotBonusPrizeDisplay();
		int iReports = 0;
		display.SetCallback(null, (game, type, value) => iReports++);
		display.SpawnTextPrize(MakeSelectedTextPrize());

		RunUntil(display, 0, 200);
		// At 200 ms the prize is released but still inside its 200 ms fade-in when all prizes are
		// told to fade out over 100 ms.
		display.FadeOutAllPrizes(100f);
		int iActive = RunUntil(display, 220, 4000);

		Assert.Equal(0, iReports);
		Assert.Equal(0, iActive);
	}
}
