using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Mayan Climber on the five-reel engine, driven as the host drives it. The stops are rows 1 to 3
/// of the normal strips:
/// WILD_WIN     2 4 9 5 2 / 9 0 2 3 0 / 1 7 0 1 3: line 6 (rows 2 1 1 1 2) is wild, mask, wild.
/// SCATTERS     7 0 2 6 8 / 5 7 0 1 7 / 3 8 8 0 0: three scatters, no line.
/// TWO_SCATTERS 0 0 7 7 2 / 8 7 3 5 9 / 1 8 5 3 1: scatters on reels 0 and 1 only, no line.
/// LOSING       7 5 4 3 0 / 3 2 2 2 7 / 5 6 1 9 2: nothing.
/// </summary>
public class MayanClimberTests
{
	/// <summary>
	/// One stop per reel, indexed by reel from the left; rows 1 to 3 show the strip entries one to
	/// three places after it.
	/// </summary>
	internal static readonly int[] WILD_WIN = { 31, 46, 10, 35, 11 };
	static readonly int[] SCATTERS = { 34, 51, 11, 60, 53 };
	static readonly int[] TWO_SCATTERS = { 62, 51, 6, 34, 31 };
	static readonly int[] LOSING = { 6, 14, 22, 30, 27 };
	/// <summary>
	/// The symbol rank that the line-6 win on WILD_WIN reports in its SlotEventLinePay.
	/// </summary>
	const int MASK_RANK = 3;

	[Fact]
	public void StartsWaitingForMoneyAndTakesCreditsFromTheCasino()
	{
		using (MayanClimberHarness h = new MayanClimberHarness())
		{
			Assert.Equal(GameStates.INSERTING_MONEY, h.game.m_eGameState);
			// Only the game's answer is checked here, as the last event broadcast.
			h.Press(SlotActions.SHOW_INSERT_MONEY);
			Assert.Equal(SlotEventTypes.SHOW_INSERT_MONEY, h.events[h.events.Count - 1].eventType);
			h.Insert(500);
			Assert.Equal(500, h.game.m_i64Credits);
			Assert.Equal(500, h.Last<SlotEventReadyForNewSpin>().creditsIn);
			Assert.Equal(GameStates.PLACING_BETS, h.game.m_eGameState);
		}
	}

	[Fact]
	public void BetsStayWithinTheirLimitsAndASpinCostsLinesTimesBet()
	{
		using (MayanClimberHarness h = new MayanClimberHarness())
		{
			h.Insert(500);
			// Lines are already at 15, so this press changes nothing and sends no
			// CHANGE_PAYLINES_BET event; 15 is the top.
			h.Press(SlotActions.BET_ONE_PAYLINE);
			Assert.Equal(15, h.game.m_iPaylinesBetCount);
			Assert.Equal(0, h.Count(SlotEventTypes.CHANGE_PAYLINES_BET));
			// Six presses are enough to reach the floor from the starting bet, and the floor holds
			// at 1.
			for (int i = 0; i < 6; i++)
				h.Press(SlotActions.BET_ONE_LESS_CREDIT);
			Assert.Equal(1, h.game.m_iBetPerLine);
			h.Press(SlotActions.BET_ONE_LESS_PAYLINE);
			Assert.Equal(14, h.Last<SlotEventChangePaylinesBet>().paylinesBet);
			// Max bet is 15 lines at 10 each, and one more credit does not raise it; the losing
			// spin then costs 150, leaving 350.
			h.Press(SlotActions.MAX_BET);
			h.Press(SlotActions.BET_ONE_CREDIT);
			Assert.Equal(SlotEventTypes.CHANGE_COINS_BET, h.Last<SlotEventChangeCoinsBet>().eventType);
			Assert.Equal(15, h.game.m_iPaylinesBetCount);
			Assert.Equal(10, h.game.m_iBetPerLine);
			h.Spin(LOSING);
			Assert.Equal(500 - 15 * 10, h.game.m_i64Credits);
		}
	}

	[Fact]
	public void ASpinWithTooFewCreditsIsRefusedAndAsksForMoney()
	{
		using (MayanClimberHarness h = new MayanClimberHarness())
		{
			// 74 is one credit short of the 75 that the starting bet costs (see the payout tests),
			// so the spin must be refused with nothing taken.
			h.Insert(74);
			h.Press(SlotActions.PLAY_REPEAT_BET);
			Assert.Equal(74, h.game.m_i64Credits);
			Assert.Equal(GameStates.PLACING_BETS, h.game.m_eGameState);
			Assert.Equal(1, h.Count(SlotEventTypes.INSUFFICIENT_FUNDS_BET));
			Assert.Equal(74, h.Last<SlotEventShowInsertMoney>().currentCreditsIn);
			Assert.Equal(0, h.Count(SlotEventTypes.SPIN_STARTED));
		}
	}

	[Fact]
	public void ReelsLandOneByOneAndEachSpinCountsItsScatterSoundsAfresh()
	{
		using (MayanClimberHarness h = new MayanClimberHarness())
		{
			h.Insert(500);
			h.Spin(TWO_SCATTERS);
			// At 0.9 s no reel has landed; by 1.1 s reel 0 has, and by 1.35 s reel 1 has, each
			// landing with a scatter playing one trigger sound.
			h.Run(0.9f);
			Assert.Equal(GameStates.SPINNING_REELS, h.game.m_eGameState);
			h.Run(0.2f);
			Assert.Equal(0, h.game.m_iCurrentReel);
			Assert.Equal(1, h.game.m_nBonusTriggerSoundsPlayed);
			h.Run(0.25f);
			Assert.Equal(1, h.game.m_iCurrentReel);
			Assert.Equal(2, h.game.m_nBonusTriggerSoundsPlayed);
			h.Run(3.0f);
			Assert.Equal(1, h.Count(SlotEventTypes.LOSING_SPIN));
			// The counter must start at 0 again for the new spin rather than keep the previous
			// spin's 2.
			h.Spin(LOSING);
			h.Run(1.1f);
			Assert.Equal(0, h.game.m_iCurrentReel);
			Assert.Equal(0, h.game.m_nBonusTriggerSoundsPlayed);
		}
	}

	[Fact]
	public void WildsStandInOnALineAndTheWinIsCountedIntoTheCredits()
	{
		using (MayanClimberHarness h = new MayanClimberHarness())
		{
			h.Insert(500);
			h.Spin(WILD_WIN);
			h.Run(2.5f);
			SlotEventLinePay pay = h.Last<SlotEventLinePay>();
			Assert.Equal(MASK_RANK, pay.symbolRank);
			Assert.Equal(3, pay.symbolCount);
			Assert.Equal(GameStates.SHOWING_PAYOUTS, h.game.m_eGameState);
			// At 2.5 s the 50-credit win is still being counted in, so the credits lie strictly
			// between 425 and 475.
			Assert.InRange(h.game.m_i64Credits, 500 - 75 + 1, 500 - 75 + 49);
			h.Run(2.5f);
			// The bet of 75 is 5 credits on each of 15 lines.
			Assert.Equal(10 * 5, h.Last<SlotEventPayout>().creditsPaid);
			Assert.Equal(75, h.Last<SlotEventPayout>().creditsBet);
			// The spin was evaluated once: the cascade has not yet refilled the window.
			Assert.Equal(1, h.Count(SlotEventTypes.LINE_PAY));
		}
	}

	[Fact]
	public void FinishPayoutsPutsTheWholeWinInAtOnce()
	{
		using (MayanClimberHarness h = new MayanClimberHarness())
		{
			h.Insert(500);
			h.Spin(WILD_WIN);
			h.Run(2.1f);
			// Pressed while the win is still counting, it adds the rest at once: 500 - 75 + 50 =
			// 475.
			h.Press(SlotActions.FINISH_PAYOUTS);
			Assert.Equal(500 - 75 + 50, h.game.m_i64Credits);
			Assert.Equal(50, h.Last<SlotEventPayout>().creditsPaid);
		}
	}

	[Fact]
	public void AWinShattersDropsRefillsAndRaisesTheMultiplierForTheNextPay()
	{
		using (MayanClimberHarness h = new MayanClimberHarness())
		{
			h.Insert(500);
			h.Spin(WILD_WIN);
			Assert.Equal(1, h.game.GetMultiplierForPayout());
			// 20 s is long enough for the cascades after the win to play out; they raise the
			// multiplier and end as bonus rounds.
			h.Run(20.0f);
			Assert.Equal(1, h.Count(SlotEventTypes.SPIN_ENDED));
			Assert.True(h.game.GetMultiplierForPayout() >= 2);
			Assert.True(h.Count(SlotEventTypes.BONUS_ENDED) >= 2);
			// The three cells of the win were refilled.
			Assert.False(h.game.slotReels[0].IsSymbolInvisible(2));
			Assert.False(h.game.slotReels[1].IsSymbolInvisible(1));
			Assert.False(h.game.slotReels[2].IsSymbolInvisible(1));
		}
	}

	[Fact]
	public void TheMultiplierPaysFourfoldAndStaysAtFour()
	{
		using (MayanClimberHarness h = new MayanClimberHarness())
		{
			h.Insert(500);
			h.Spin(WILD_WIN);
			// The multiplier is private and held as a GhostedInteger, so it is set by reflection
			// before the first pay.
			typeof(MayanClimberSlotGame).GetField("m_iCollapseMultiplier", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(h.game, (GhostedInteger)4);
			h.Run(5.0f);
			// The first payout is the 50-credit line win times 4; later pays must not push the
			// multiplier past 4.
			Assert.Equal(50 * 4, h.events.Find(e => e is SlotEventPayout) is SlotEventPayout first ? first.creditsPaid : 0);
			h.Run(15.0f);
			Assert.Equal(4, h.game.GetMultiplierForPayout());
		}
	}

	[Fact]
	public void BankMetersReachTheEngineTurnedAndAHalfFullMeterShowsTheLeftHalfOfItsBar()
	{
		using (MayanClimberHarness h = new MayanClimberHarness())
		{
			// Meter 0 half full and the rest empty, so only meter 0's fill is drawn at a known
			// width.
			for (int bank = 0; bank < 4; bank++)
				h.SetBankMeter(bank, (bank == 0) ? 0.5f : 0.0f);
			List<(Rect rect, Texture texture, float rotation, Vector2 pivot)> draws = new List<(Rect, Texture, float, Vector2)>();
			// The hook is static, so it is cleared in finally; otherwise later tests would keep
			// adding to this list.
			Graphics.onDrawTexture = (rect, texture, source, color, rotation, pivot) => draws.Add((rect, texture, rotation, pivot));
			try
			{
				h.Run(0.01f);
			}
			finally
			{
				Graphics.onDrawTexture = null;
			}
			// The meter frame is the first turned draw, turned about its middle; the fill of
			// meter 0 follows, and the draw after the meters is not turned.
			int iFrame = draws.FindIndex(d => d.texture == h.game.BaseAssetsTexture && d.rotation != 0.0f);
			// The frame is turned -90 degrees about its own centre, so its drawn rect has width
			// and height swapped.
			Assert.Equal(-90.0f, draws[iFrame].rotation, 3);
			Assert.Equal(draws[iFrame].rect.x + draws[iFrame].rect.width / 2, draws[iFrame].pivot.x, 2);
			Assert.Equal(draws[iFrame].rect.y + draws[iFrame].rect.height / 2, draws[iFrame].pivot.y, 2);
			// The GUI matrix is put back after the meters, so the next draw is not turned.
			Assert.Equal(0.0f, draws[iFrame + 2].rotation);
			// On the 800 by 600 screen, meter 0 is 0.13125, 0.0033 and 0.1425 by 0.025; its
			// fill shows the left half of that.
			var fill = draws[iFrame + 1];
			// Turning the fill's rect back by its rotation gives its screen box; for a quarter
			// turn, two opposite corners are enough to span it.
			float fCos = (float)System.Math.Cos(fill.rotation * System.Math.PI / 180.0), fSin = (float)System.Math.Sin(fill.rotation * System.Math.PI / 180.0);
			float fLeft = float.MaxValue, fTop = float.MaxValue, fRight = float.MinValue, fBottom = float.MinValue;
			foreach (Vector2 corner in new[] { new Vector2(fill.rect.x, fill.rect.y), new Vector2(fill.rect.x + fill.rect.width, fill.rect.y + fill.rect.height) })
			{
				float x = fill.pivot.x + fCos * (corner.x - fill.pivot.x) - fSin * (corner.y - fill.pivot.y);
				float y = fill.pivot.y + fSin * (corner.x - fill.pivot.x) + fCos * (corner.y - fill.pivot.y);
				fLeft = System.Math.Min(fLeft, x);
				fRight = System.Math.Max(fRight, x);
				fTop = System.Math.Min(fTop, y);
				fBottom = System.Math.Max(fBottom, y);
			}
			// On 800 by 600: left 0.13125 × 800 = 105, width 0.1425 × 800 / 2 = 57, top 0.0033 ×
			// 600 = 2, height 0.025 × 600 = 15.
			Assert.Equal(0.13125f * 800, fLeft, 1);
			Assert.Equal(0.1425f * 800 / 2, fRight - fLeft, 1);
			Assert.Equal(0.0033333334f * 600, fTop, 1);
			Assert.Equal(0.025f * 600, fBottom - fTop, 1);
		}
	}

	[Fact]
	public void ThreeScattersStartThePickBonusWhosePickFillsABankMeter()
	{
		using (MayanClimberHarness h = new MayanClimberHarness())
		{
			h.Insert(500);
			h.Spin(SCATTERS);
			h.Run(2.5f);
			Assert.Equal(GameStates.DOING_BONUS, h.game.m_eGameState);
			Assert.Equal(1, h.game.GetCurrentBonusID());
			// A cell without a scatter cannot be picked.
			h.Click(h.game.symbolCoords[0, 1]);
			h.Run(1.0f);
			Assert.Equal(1, h.game.GetCurrentBonusID());
			h.Click(h.game.symbolCoords[4, 1]);
			h.Run(10.0f);
			Assert.Contains(h.events, e => e is SlotEventBonusEnded && ((SlotEventBonusEnded)e).bonusID == 1);
			float fFilled = 0.0f;
			for (int bank = 0; bank < 4; bank++)
				fFilled += h.GetBankMeter(bank);
			Assert.True(fFilled > 0.0f);
			// The scatters pay twice the total bet after the bonus.
			Assert.Equal(2 * 75, h.Last<SlotEventScatterPay>().credits);
		}
	}

	[Fact]
	public void AFullBankMeterStartsThePyramidBonusWhichPaysItsWinAndDrainsTheMeters()
	{
		using (MayanClimberHarness h = new MayanClimberHarness())
		{
			h.Insert(500);
			// At 0.99 any pick from the bonus fills a meter, which then starts the pyramid bonus
			// (ID 0).
			for (int bank = 0; bank < 4; bank++)
				h.SetBankMeter(bank, 0.99f);
			h.Spin(SCATTERS);
			h.Run(2.5f);
			h.Click(h.game.symbolCoords[4, 1]);
			h.Run(10.0f);
			Assert.Equal(0, h.game.GetCurrentBonusID());
			ProgressiveClass jackpot = (ProgressiveClass)((System.Array)h.Field("m_pProgressiveJackpot")).GetValue(0, 0);
			long i64Held = jackpot.GetCurrentValue();
			h.Click(new PhantomPoint(0.5f, 0.5f));
			h.Run(6.0f);
			h.Click(new PhantomPoint(0.06f, 0.82f));
			h.Run(10.0f);
			h.Click(new PhantomPoint(0.5f, 0.97f));
			h.Run(3.0f);
			// The progressive jackpot must not move while the pyramid bonus runs.
			Assert.Equal(i64Held, jackpot.GetCurrentValue());
			h.Click(new PhantomPoint(0.5f, 0.5f));
			h.Run(4.0f);
			SlotEventBonusEnded end = h.events.Find(e => e is SlotEventBonusEnded && ((SlotEventBonusEnded)e).bonusID == 0) as SlotEventBonusEnded;
			Assert.NotNull(end);
			Assert.True(end.creditsPaid > 0);
			// The pyramid win is paid as a payout of the same amount, and afterwards all four
			// meters are drained to 0.
			Assert.Contains(h.events, e => e is SlotEventPayout && ((SlotEventPayout)e).creditsPaid == end.creditsPaid);
			for (int bank = 0; bank < 4; bank++)
				Assert.Equal(0.0f, h.GetBankMeter(bank));
		}
	}

	[Fact]
	public void TheClimberWalksIntoTheTempleAndFallsOffForAsLongAsTheirAnimationsRun()
	{
		using (MayanClimberHarness h = new MayanClimberHarness())
		{
			System.Func<MayanClimberSlotGame.MAYAN_PP_CLIMBER_STATES> state = () => ((MayanClimberSlotGame.S_MPPClimberGuy)h.Field("m_Climber")).eState;
			h.game.InitClimberGuy();
			h.game.SetClimberToGoIn();
			// The clock is stepped by hand because the climber is updated directly, outside Run.
			Time.time += 0.25f;
			h.game.UpdateClimberGuy();
			Assert.Equal(MayanClimberSlotGame.MAYAN_PP_CLIMBER_STATES.MAYAN_PP_CLIMBER_STATE_GOING_IN_PYRAMID, state());
			Time.time += 1.0f;
			h.game.UpdateClimberGuy();
			Assert.Equal(0, h.game.UpdateClimberGuy());

			// A frame that comes only after the 2 s fall has ended still ends it.
			h.game.SetClimberToFallOff();
			// The step overshoots the 2 s fall by 0.5 s, and the climber must still return to
			// idle.
			Time.time += 2.5f;
			h.game.UpdateClimberGuy();
			Assert.Equal(MayanClimberSlotGame.MAYAN_PP_CLIMBER_STATES.MAYAN_PP_CLIMBER_STATE_IDLE, state());
		}
	}

	[Fact]
	public void ProgressivesTickBetweenSpinsAndDreamWorldOddsSwitchTheStrips()
	{
		using (MayanClimberHarness h = new MayanClimberHarness())
		{
			ProgressiveClass jackpot = (ProgressiveClass)((System.Array)h.Field("m_pProgressiveJackpot")).GetValue(0, 0);
			long i64Start = jackpot.GetCurrentValue();
			// With no spin at all, three seconds of frames still raise the jackpot.
			h.Run(3.0f);
			Assert.True(jackpot.GetCurrentValue() > i64Start);
			// Entry 4 of reel 1 reads 0 on the normal strip and 9 on the dream-world strip, so it
			// shows which strip set is loaded; a second press switches back.
			Assert.Equal(0, h.game.slotReels[1].iReelStrip[4]);
			h.Press(SlotActions.CHANGE_PAYBACK_ODDS);
			Assert.True(h.Last<SlotEventChangePaybackOdds>().bDreamWorld);
			Assert.Equal(9, h.game.slotReels[1].iReelStrip[4]);
			h.Press(SlotActions.CHANGE_PAYBACK_ODDS);
			Assert.Equal(0, h.game.slotReels[1].iReelStrip[4]);
		}
	}

	[Fact]
	public void PayChartsPageThroughBothChartsAndHoldTheSpinButton()
	{
		using (MayanClimberHarness h = new MayanClimberHarness())
		{
			h.Insert(500);
			h.Press(SlotActions.SHOW_PAYCHART);
			Assert.Equal(RenderStates.SHOWING_PAYCHARTS, h.game.m_eRenderState);
			// There are two charts, so paging wraps from 1 back to 0.
			h.Press(SlotActions.SHOW_NEXT_PAYCHART);
			Assert.Equal(1, h.game.m_iCurrentPaychart);
			h.Press(SlotActions.SHOW_NEXT_PAYCHART);
			Assert.Equal(0, h.game.m_iCurrentPaychart);
			// While the charts are open a spin press starts nothing.
			h.Press(SlotActions.PLAY_REPEAT_BET);
			Assert.Equal(0, h.Count(SlotEventTypes.SPIN_STARTED));
			h.Press(SlotActions.CLOSE_PAYCHARTS);
			Assert.Equal(RenderStates.SHOWING_REELS, h.game.m_eRenderState);
			Assert.Equal(1, h.Count(SlotEventTypes.CLOSE_PAYCHARTS));
		}
	}

	[Fact]
	public void DenominationStepsAndCashOutPaysOutEveryCredit()
	{
		using (MayanClimberHarness h = new MayanClimberHarness())
		{
			h.Insert(500);
			// The second press reaches denomination 5.
			h.Press(SlotActions.CHANGE_DENOMINATION);
			h.Press(SlotActions.CHANGE_DENOMINATION);
			Assert.Equal(5, h.Last<SlotEventChangeDenom>().denom);
			h.Press(SlotActions.CASH_OUT);
			SlotEventCashOut cashOut = h.Last<SlotEventCashOut>();
			// Cash out returns all 500 credits at the current denomination, empties the meter and
			// goes back to waiting for money.
			Assert.Equal(500, cashOut.credits);
			Assert.Equal(5, cashOut.denom);
			Assert.Equal(0, h.game.m_i64Credits);
			Assert.Equal(GameStates.INSERTING_MONEY, h.game.m_eGameState);
		}
	}
}
