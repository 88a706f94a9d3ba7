using Xunit;

/// <summary>
/// Riches of Ra on the hexagonal engine, driven as the host drives it. Reels show rows 2-4, 2-5,
/// 1-5, 2-5 and 2-4; a line steps from a cell to a touching cell of the next reel. The windows,
/// rows 1 to 5 (0 ankh, 1 bird, 2 bonus, 3 firepot, 4 Ra eye, 5 tablet, 6 scarab, 7 scatter,
/// 8 snake, 9 sun, 10 wild):
/// LINES   . . 0 . . / 1 0 6 0 8 / 6 6 8 6 3 / 4 4 0 4 8 / . 9 3 9 .
///         scarabs on rows 3 3 2 (line 12) and 3 3 2 3 (lines 13 and 14): 25 + 150 + 150.
/// SPREAD  . . 1 . . / 3 6 8 0 6 / 3 1 8 6 4 / 6 9 3 8 4 / . 10 2 0 .
///         the wild at reel 1 row 5 can spread only to (0,4), (1,4) or (2,4); each makes three
///         3-of-a-kind lines, 75, where nothing paid.
/// ROTATE  . . 3 . . / 3 3 0 3 9 / 3 5 2 1 9 / 3 0 6 10 9 / . 4 1 8 .
///         the bonus in the centre turns wild; the ring of twelve cells round it pays as it is,
///         then after each of twelve steps: 50, 25, 25, 50, 540, 500, 0, 0, 40, 0, 500, 500, 50.
/// NO_WILD . . 4 . . / 6 0 3 5 9 / 4 6 0 1 9 / 9 4 2 9 6 / . 0 6 8 .
///         the bonus symbol off the centre, but no wild to spread, and no line.
/// </summary>
public class RichesofRaTests
{
	static readonly int[] LINES = { 117, 117, 40, 53, 28 };
	static readonly int[] SPREAD = { 44, 19, 27, 103, 61 };
	static readonly int[] ROTATE = { 43, 12, 1, 43, 101 };
	static readonly int[] NO_WILD = { 54, 124, 0, 89, 38 };
	const int TOTAL_BET = 36 * 5;

	[Fact]
	public void ASpinPaysTheLinesThroughTouchingCells()
	{
		using (SlotGameHarness<RichesofRaSlotGame> h = new SlotGameHarness<RichesofRaSlotGame>())
		{
			h.Insert(1000);
			h.Spin(LINES);
			float fRightTextX = h.game.rightStatusText.GetMidPosition().x;
			h.Run(8.0f);
			// The dashboard's right text is drawn every frame at the same place.
			Assert.Equal(fRightTextX, h.game.rightStatusText.GetMidPosition().x);
			Assert.Equal(new[] { 3, 4, 4 }, h.events.FindAll(e => e is SlotEventLinePay).ConvertAll(e => ((SlotEventLinePay)e).symbolCount));
			Assert.Equal(325, h.Last<SlotEventPayout>().creditsPaid);
			Assert.Equal(1000 - TOTAL_BET + 325, h.game.m_i64Credits);
			Assert.Equal(0, h.Count(SlotEventTypes.BONUS_STARTED));
		}
	}

	[Fact]
	public void ALandedWildSpreadsToANeighbourThatThenPaysAsWild()
	{
		using (SlotGameHarness<RichesofRaSlotGame> h = new SlotGameHarness<RichesofRaSlotGame>())
		{
			h.Insert(1000);
			h.Spin(SPREAD);
			h.Run(10.0f);
			Assert.Equal(0, h.Last<SlotEventBonusEnded>().bonusID);
			int iTurned = 0;
			foreach (int[] cell in new[] { new[] { 0, 4 }, new[] { 1, 4 }, new[] { 2, 4 } })
			{
				if (h.game.GetSymbolImageIndex(cell[0], cell[1]) == 10)
					iTurned++;
				Assert.NotEqual(10, h.game.slotReels[cell[0]].GetReelSymbol(cell[1]));
			}
			Assert.Equal(1, iTurned);
			Assert.Equal(75, h.Last<SlotEventPayout>().creditsPaid);
			Assert.Equal(1000 - TOTAL_BET + 75, h.game.m_i64Credits);
		}
	}

	[Fact]
	public void TheBonusSymbolInTheCentreRotatesTheRingAndEachRotationPays()
	{
		using (SlotGameHarness<RichesofRaSlotGame> h = new SlotGameHarness<RichesofRaSlotGame>())
		{
			h.Insert(10000);
			h.Spin(ROTATE);
			h.Run(150.0f);
			Assert.Equal(1, h.Count(SlotEventTypes.BONUS_STARTED));
			Assert.Equal(0, h.Count(SlotEventTypes.BONUS_ENDED));
			// The award screen waits for a click.
			h.Click(new PhantomPoint(0.5f, 0.5f));
			h.Run(8.0f);
			Assert.Equal(1, h.Last<SlotEventBonusEnded>().bonusID);
			Assert.Equal(2280, h.Last<SlotEventBonusEnded>().creditsPaid);
			// The spin's own payout comes after, with the centre still wild: 50.
			Assert.Equal(10000 - TOTAL_BET + 2280 + 50, h.game.m_i64Credits);
			Assert.Equal(2, h.game.slotReels[2].GetReelSymbol(3));
		}
	}

	[Fact]
	public void TheLinesAreTheThirtySixPathsThroughTouchingCells()
	{
		using (SlotGameHarness<RichesofRaSlotGame> h = new SlotGameHarness<RichesofRaSlotGame>())
		{
			System.Collections.Generic.HashSet<string> paths = new System.Collections.Generic.HashSet<string>();
			for (int line = 0; line < 36; line++)
			{
				string path = "";
				for (int reel = 0; reel < 5; reel++)
				{
					int row = h.game.GetPaylineRow(reel, line);
					Assert.InRange(row, h.game.m_iReelStartsOnRowIndex[reel], h.game.m_iReelEndsOnRowIndex[reel]);
					// On the screen, a cell of the next reel touches this one when its middle is
					// half a cell higher or lower.
					if (reel > 0)
					{
						float fStep = SlotUtilityFunctions.GetSymbolMidPosition(reel, row, SlotTypes.PHANTOM_HEX).y - SlotUtilityFunctions.GetSymbolMidPosition(reel - 1, h.game.GetPaylineRow(reel - 1, line), SlotTypes.PHANTOM_HEX).y;
						Assert.Equal(SlotUtilityFunctions.GetSymbolHeight(SlotTypes.PHANTOM_HEX) / 2, System.Math.Abs(fStep), 4);
					}
					path += row;
				}
				paths.Add(path);
			}
			Assert.Equal(36, paths.Count);
		}
	}

	[Fact]
	public void TheBonusSymbolOffTheCentreWithNoWildStartsNoBonus()
	{
		using (SlotGameHarness<RichesofRaSlotGame> h = new SlotGameHarness<RichesofRaSlotGame>())
		{
			h.Insert(1000);
			h.Spin(NO_WILD);
			h.Run(8.0f);
			Assert.Equal(0, h.Count(SlotEventTypes.BONUS_STARTED));
			Assert.Equal(1, h.Count(SlotEventTypes.LOSING_SPIN));
			Assert.Equal(GameStates.PLACING_BETS, h.game.m_eGameState);
		}
	}

	[Fact]
	public void ABonusShowsItsTriggerForTwoSecondsBeforeItStarts()
	{
		using (SlotGameHarness<RichesofRaSlotGame> h = new SlotGameHarness<RichesofRaSlotGame>())
		{
			h.Insert(1000);
			h.Spin(SPREAD);
			// The last reel lands two seconds after the press.
			h.Run(3.5f);
			Assert.Equal(GameStates.SHOWING_BONUS_TRIGGERED, h.game.m_eGameState);
			Assert.Equal(0, h.Count(SlotEventTypes.BONUS_STARTED));
			h.Run(1.0f);
			Assert.Equal(GameStates.DOING_BONUS, h.game.m_eGameState);
			Assert.Equal(1, h.Count(SlotEventTypes.BONUS_STARTED));
		}
	}

	[Fact]
	public void ClicksCountEachTurnAtOnceAndTheBonusWinIsPaidOnlyOnce()
	{
		using (SlotGameHarness<RichesofRaSlotGame> h = new SlotGameHarness<RichesofRaSlotGame>())
		{
			h.Insert(10000);
			h.Spin(ROTATE);
			float fSeconds = 0.0f;
			while (h.Count(SlotEventTypes.BONUS_ENDED) == 0 && fSeconds < 150.0f)
			{
				h.Run(0.5f);
				h.Click(new PhantomPoint(0.5f, 0.5f));
				fSeconds += 0.5f;
			}
			// Left alone, the turns and the award screen take about 100 s.
			Assert.InRange(fSeconds, 20.0f, 60.0f);
			Assert.Equal(2280, h.Last<SlotEventBonusEnded>().creditsPaid);
			h.Run(8.0f);
			Assert.Equal(10000 - TOTAL_BET + 2280 + 50, h.game.m_i64Credits);
			// The next bonus counts from nothing.
			h.Spin(SPREAD);
			h.Run(10.0f);
			Assert.Equal(0, h.Last<SlotEventBonusEnded>().creditsPaid);
			Assert.Equal(10000 - 2 * TOTAL_BET + 2280 + 50 + 75, h.game.m_i64Credits);
		}
	}
}
