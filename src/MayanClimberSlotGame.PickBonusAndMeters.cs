/*
 * Runs the on-reels pick bonus and the four bank meters and progressive values that go with it.
 * InitOnReelsSpecial resets the sub-state and builds a 5×6 grid of pickable symbols: scatters in
 * the visible rows become pickable, and each cell gets a shuffled bank and a random fill value.
 * UpdateOnReelsSpecial then moves the picked cell through reveal, flight to its bank's meter,
 * shrink and meter fill, and afterwards may queue a second-screen bonus. Each bank has two meters
 * and two progressive jackpots, and bDreamWorld picks which set is shown. The per-frame overrides
 * skip some of this while bonus 0 or 1 is active.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public partial class MayanClimberSlotGame : PhantomFiveReelConvertedSlotGame
{
	public override void InitBonusCoords() 
	{
		#region BONUS COORDS
		InitRect( out floatingMultiplierTextRect, -0.07421875, -0.0455729166666667, 0.1484375, 0.0911458333333333);
		InitRect( out progressiveBankTextRect[0], 0.13125f, 0.0033333334f, 0.1425f, 0.025f);
		InitRect( out progressiveBankTextRect[1], 0.13125f, 0.04f, 0.1425f, 0.025f);
		InitRect( out progressiveBankTextRect[2], 0.7275f, 0.0033333334f, 0.1425f, 0.025f);
		InitRect( out progressiveBankTextRect[3], 0.7275f, 0.04f, 0.1425f, 0.025f);
		InitPoint( out pForegroundGuyStartCoord, 0.1357421875, 0.577473958333333);
		InitPoint( out pForegroundGuyEndCoord, 0, 0.768880208333333);
		InitPoint( out pSelectAnItemCoord, 0.5, 0.68359375);
		InitPoint( out pClimberOffScreenStartCoord, 0, 0.731770833333333);
		InitPoint( out pClimberOnFirstStepCoord, 0.13427734375, 0.630859375);
		InitPoint( out pClimberOnTopCoord, 0.61083984375, 0.190755208333333);
		InitPoint( out pBinkFallDownStepsCoord, 0.71728515625, 0.475260416666667);
		InitPoint( out pBinkIntoTempleCoord, 0.71728515625, 0.139973958333333);
		InitRect( out rBonusItemRects[0], 0, 0.735677083333333, 0.1171875, 0.182291666666667);
		InitRect( out rBonusItemRects[1], 0.1259765625, 0.735677083333333, 0.1171875, 0.182291666666667);
		InitRect( out rBonusItemRects[2], 0.251953125, 0.735677083333333, 0.1171875, 0.182291666666667);
		InitRect( out rBonusItemRects[3], 0.3779296875, 0.735677083333333, 0.1171875, 0.182291666666667);
		InitRect( out rBonusItemRects[4], 0.5029296875, 0.735677083333333, 0.1171875, 0.182291666666667);
		InitRect( out rBonusItemRects[5], 0.62890625, 0.735677083333333, 0.1171875, 0.182291666666667);
		InitRect( out rBonusItemRects[6], 0.7548828125, 0.735677083333333, 0.1171875, 0.182291666666667);
		InitRect( out rBonusItemRects[7], 0.880859375, 0.735677083333333, 0.1171875, 0.182291666666667);
		InitRect( out rAcceptButtonRect, 0.3681640625, 0.9375, 0.263671875, 0.0625);
		InitPoint( out pConsolationScreenStartCoord, 0.634765625, 1.11979166666667);
		InitPoint( out pConsolationScreenEndCoord, 0.5, 0.533854166666667);
		InitPoint( out pProgressiveAwardScreenStartCoord, 0.5, 1.15885416666667);
		InitPoint( out pProgressiveAwardScreenEndCoord, 0.5, 0.472005208333333);
		InitPoint( out pAwardScreenCoord, 0.5, 0.4296875);
		InitPoint( out pParrotAnimCoord, 0.87890625, 0.197916666666667);
		InitPoint( out pMultiplierCoords[0], 0.1875, 0.643229166666667);
		InitPoint( out pMultiplierCoords[1], 0.216796875, 0.6171875);
		InitPoint( out pMultiplierCoords[2], 0.2421875, 0.595052083333333);
		InitPoint( out pMultiplierCoords[3], 0.263671875, 0.572916666666667);
		InitPoint( out pMultiplierCoords[4], 0.2890625, 0.548177083333333);
		InitPoint( out pMultiplierCoords[5], 0.310546875, 0.524739583333333);
		InitPoint( out pMultiplierCoords[6], 0.333984375, 0.501302083333333);
		InitPoint( out pMultiplierCoords[7], 0.3564453125, 0.477864583333333);
		InitPoint( out pMultiplierCoords[8], 0.38671875, 0.454427083333333);
		InitPoint( out pMultiplierCoords[9], 0.41015625, 0.4296875);
		InitPoint( out pMultiplierCoords[10], 0.4345703125, 0.403645833333333);
		InitPoint( out pMultiplierCoords[11], 0.45703125, 0.381510416666667);
		InitPoint( out pMultiplierCoords[12], 0.4814453125, 0.359375);
		InitPoint( out pMultiplierCoords[13], 0.505859375, 0.3359375);
		InitPoint( out pMultiplierCoords[14], 0.5302734375, 0.311197916666667);
		InitPoint( out pMultiplierCoords[15], 0.552734375, 0.286458333333333);
		InitPoint( out pMultiplierCoords[16], 0.578125, 0.260416666666667);
		InitPoint( out pMultiplierCoords[17], 0.59765625, 0.240885416666667);
		InitPoint( out pMultiplierCoords[18], 0.625, 0.21875);
		InitRect( out rAwardScreenTextRect, 0.265625, 0.407552083333333, 0.46875, 0.0911458333333333);
		#endregion
	}

	public override void UpdateGameState()
	{
		base.UpdateGameState();
		UpdateFloatingMultiplier();
		// Progressive values stop ticking only while bonus 0 is running. In every other state they
		// advance each frame.
		if(m_eGameState != GameStates.DOING_BONUS || GetCurrentBonusID() != 0)
			UpdateProgressiveBankroll();
		// UpdateOnReelsSpecial calls both of these updates itself, so they are skipped here while
		// bonus 1 runs.
		if(m_eGameState != GameStates.DOING_BONUS || GetCurrentBonusID() != 1)
		{
			UpdatePickableSymbols();
			UpdateBankMeters();
		}
	}

	public override void RenderSymbolOverlayLayer()
	{
		base.RenderSymbolOverlayLayer();
		if(m_eGameState != GameStates.DOING_BONUS || GetCurrentBonusID() != 1)
			RenderPickableSymbols();
		
	}

	public override void RenderGameOverlay()
	{
		base.RenderGameOverlay();
		if(m_eGameState != GameStates.DOING_BONUS || GetCurrentBonusID() != 1)
			RenderBankMeters();
		RenderProgressiveBankroll();
		// Walks the whole 5×6 grid, including the rows outside the visible reel rows. Only landing
		// movies that are still playing get a frame step and a draw, each centred on its symbol's
		// coordinate.
		for(int x = 0; x < 5;++x)
		{
			for(int y = 0; y < 6; ++y)
			{
				if(m_pBinkBonusSymbolLand[x,y].IsPlaying())
				{
					m_pBinkBonusSymbolLand[x,y].Update();
					m_pBinkBonusSymbolLand[x,y].DrawMid(symbolCoords[x,y].x, symbolCoords[x,y].y, null);
				}
			}
		}
		// Drawn last so the floating multiplier sits above the meters, progressives and landing
		// movies.
		DrawFloatingMultiplier();
	}
	
	public void InitProgressiveBankroll()
	{
		// The four arrays are indexed by bank. They hold each bank's start value and the range of
		// update times its ProgressiveClass gets.
		int[] iStartValues = new int[4];
		float[] dwMinUpdateTimes = new float[4];
		float[] dwMaxUpdateTimes = new float[4];
		iStartValues[(int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SALT] = 1000;
		iStartValues[(int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SEASHELLS] = 5000;
		iStartValues[(int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_OBSIDIAN] = 15000;
		iStartValues[(int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_GOLD] = 50000;
		dwMinUpdateTimes[(int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SALT] = 400f;
		dwMinUpdateTimes[(int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SEASHELLS] = 450f;
		dwMinUpdateTimes[(int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_OBSIDIAN] = 500f;
		dwMinUpdateTimes[(int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_GOLD] = 500f;
		dwMaxUpdateTimes[(int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SALT] = 500f;
		dwMaxUpdateTimes[(int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SEASHELLS] = 600f;
		dwMaxUpdateTimes[(int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_OBSIDIAN] = 650f;
		dwMaxUpdateTimes[(int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_GOLD] = 750f;
		for(int iBank = 0; iBank < (int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_COUNT; ++iBank)
		{
			// Two jackpots per bank with the same settings. Index 1 is the set shown when
			// bDreamWorld is true, index 0 otherwise.
			for(int prog = 0; prog < 2; ++prog)
			{
				// The other arguments come from the start value. For the salt bank (1000) they are
				// 2000, 1000 and 2500 (2.5 × 1000 truncated to int).
				m_pProgressiveJackpot[prog, iBank] = new ProgressiveClass(	iStartValues[iBank], 
																			1, 
																			1, 
																			iStartValues[iBank] * 2, 
																			iStartValues[iBank], 
																			(int)(iStartValues[iBank] * 2.5), 
																			false,
																			dwMinUpdateTimes[iBank],
																			dwMaxUpdateTimes[iBank],
																			0.002441406);
			}
		}
	}

	public void UpdateProgressiveBankroll()
	{
		for(int iBank = 0; iBank < (int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_COUNT; ++iBank)
		{
			for(int prog = 0; prog < 2; ++prog)
			{
				// Slots that InitProgressiveBankroll has not filled are skipped here.
				// RenderProgressiveBankroll does not check for null, so it needs that init to have
				// run first.
				if(m_pProgressiveJackpot[prog, iBank] != null)
				{
					m_pProgressiveJackpot[prog, iBank].Update();
				}
			}
		}
	}

	public void RenderProgressiveBankroll()
	{
		for(int iBank = 0; iBank < (int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_COUNT; ++iBank)
		{
			// Only the set matching bDreamWorld is shown. Both sets keep updating in
			// UpdateProgressiveBankroll.
			m_pTextAreaProgressive[iBank].SetText(GetFormattedString(m_pProgressiveJackpot[(bDreamWorld?1:0), iBank].GetCurrentValue()));
			m_pTextAreaProgressive[iBank].Draw();
		}
	}

	public void InitPickableSymbols()
	{
		int row;
		int reel;
		// At least 1, so Random.Range below always has a non-empty range. The integer overload
		// excludes its upper bound, so the index runs from 0 to scatterCount-1. With three
		// scatters, fillChances gives 0.09, 0.15 or 0.2. scatterCount must stay at most five to
		// index the five-entry fillChances.
		int scatterCount = Math.Max(1, GetNumberOfSymbolsOnReels(GetScatterSymbol()));
		float[] fillChances = new float[]{0.09f, 0.15f, 0.2f, 0.5f, 1};
		float[] fillMultipliers = new float[]{2.5f, 2f, 1.5f, 0.5f};
		float fChainMultiplier = 2.0f;
		for(reel = 0; reel < 5; ++reel)
		{
			for(row = 0; row < 6; ++row)
			{
				m_PickableBonusSymbols[reel, row].fFillValue = fillChances[UnityEngine.Random.Range( 0,scatterCount)] * m_iCollapseMultiplier.GetValue();
				m_PickableBonusSymbols[reel, row].eBankType = MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_GOLD;
				m_PickableBonusSymbols[reel, row].texture.SnapToLocation(symbolCoords[reel, row]);
				m_PickableBonusSymbols[reel, row].texture.SetFadeLevel(0.0f);
				m_PickableBonusSymbols[reel, row].texture.InitForTexture(m_strSelectScatter[0]);
				m_PickableBonusSymbols[reel, row].texture.SetScale(1.0f);
				m_PickableBonusSymbols[reel, row].scatterKingTexture.SnapToLocation(symbolCoords[reel, row]);
				m_PickableBonusSymbols[reel, row].scatterKingTexture.SetFadeLevel(0.0f);
				// A cell is pickable only during bonus 1, only if it holds the scatter symbol, and
				// only in rows 1 to m_iNumberOfRows. Rows 0 and 5 of the grid are never pickable.
				// Every other cell is made unpickable and invisible.
				if(m_eGameState == GameStates.DOING_BONUS && 
				   GetCurrentBonusID() == 1 &&
				   GetSymbolImageIndex(reel, row) == GetScatterSymbol() &&
				   row >= 1 && row < m_iNumberOfRows + 1)
				{
					m_PickableBonusSymbols[reel, row].eState = MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_WAITING_FOR_PICK;
					m_PickableBonusSymbols[reel, row].texture.SetFadeLevel(1.0f);
				} else {
					m_PickableBonusSymbols[reel, row].eState = MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_UNPICKABLE;
					m_PickableBonusSymbols[reel, row].texture.SetFadeLevel(0.0f);
				}
			}
		}
		
		// These fixed assignments cover reels 0 to 4, rows 1 to 3. That is six salt, five
		// seashells, two obsidian and two gold. Every other cell keeps the gold default from the
		// loop above.
		m_PickableBonusSymbols[0, 1].eBankType = MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SALT;
		m_PickableBonusSymbols[0, 2].eBankType = MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SALT;
		m_PickableBonusSymbols[0, 3].eBankType = MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SALT;
		m_PickableBonusSymbols[1, 1].eBankType = MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SALT;
		m_PickableBonusSymbols[1, 2].eBankType = MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SALT;
		m_PickableBonusSymbols[1, 3].eBankType = MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SALT;
		m_PickableBonusSymbols[2, 1].eBankType = MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SEASHELLS;
		m_PickableBonusSymbols[2, 2].eBankType = MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SEASHELLS;
		m_PickableBonusSymbols[2, 3].eBankType = MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SEASHELLS;
		m_PickableBonusSymbols[3, 1].eBankType = MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SEASHELLS;
		m_PickableBonusSymbols[3, 2].eBankType = MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SEASHELLS;
		m_PickableBonusSymbols[3, 3].eBankType = MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_OBSIDIAN;
		m_PickableBonusSymbols[4, 1].eBankType = MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_OBSIDIAN;
		m_PickableBonusSymbols[4, 2].eBankType = MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_GOLD;
		m_PickableBonusSymbols[4, 3].eBankType = MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_GOLD;
		
		SSymbolSpot firstSpot = new SSymbolSpot();
		SSymbolSpot secondSpot = new SSymbolSpot();
		// Makes 100 random pair swaps inside the playable area. A swap only trades two cells'
		// banks, so the number of cells per bank across that area stays the same, and swapping a
		// cell with itself changes nothing.
		for(int i=0; i<100; ++i)
		{
			firstSpot.reel = UnityEngine.Random.Range(0, m_iNumberOfReels);
			firstSpot.row = 1 + UnityEngine.Random.Range(0, m_iNumberOfRows);
			secondSpot.reel = UnityEngine.Random.Range(0, m_iNumberOfReels);
			secondSpot.row = 1 + UnityEngine.Random.Range(0, m_iNumberOfRows);
			int tempBank = (int)m_PickableBonusSymbols[firstSpot.reel, firstSpot.row].eBankType;
			m_PickableBonusSymbols[firstSpot.reel, firstSpot.row].eBankType = m_PickableBonusSymbols[secondSpot.reel, secondSpot.row].eBankType;
			m_PickableBonusSymbols[secondSpot.reel, secondSpot.row].eBankType = (MAYAN_PP_PROGRESSIVE_BANKS)tempBank;
		}
		
		for(reel = 0; reel < 5; ++reel)
		{
			for(row = 0; row < 6; ++row)
			{
				// Recomputes the fill after the shuffle so it matches the final bank. For example,
				// a cell whose bank indexes fillMultipliers[0] (2.5), drawing fillChance 0.15 with
				// a collapse multiplier of 1, gets 2 × 2.5 × 0.15 × 1 = 0.75.
				m_PickableBonusSymbols[reel, row].fFillValue = fChainMultiplier * 
				fillMultipliers[(int)m_PickableBonusSymbols[reel, row].eBankType] * 
				fillChances[UnityEngine.Random.Range( 0, scatterCount)] *
				m_iCollapseMultiplier.GetValue();
			}
		}
	}

	public void ReadyPickableSymbolForReveal(SSymbolSpot spot)
	{
		m_pBinkScatterKing.SetCurrentFrame();
		// In development auto-insta mode the scatter-king movie is not played, and the prize is
		// revealed at the end of this method instead.
		if(!m_bDevelopmentModeEnabled || !m_bAutoInstaSpinsEnabled)
		{
			m_pBinkScatterKing.Play(false);
		}
		m_pSamplePickScatter.Play();
		// The picked cell hides its scatter texture and shows the movie through
		// scatterKingTexture. UpdatePickableSymbols then waits in the pre-reveal state for the
		// movie to reach frame 32.
		m_PickableBonusSymbols[spot.reel, spot.row].eState = MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_PLAYING_PREREVEAL_ANIM;
		m_PickableBonusSymbols[spot.reel, spot.row].texture.SetFadeLevel(0.0f);
		m_PickableBonusSymbols[spot.reel, spot.row].scatterKingTexture.InitForMovie(m_pBinkScatterKing);
		m_PickableBonusSymbols[spot.reel, spot.row].scatterKingTexture.SetFadeLevel(1.0f);
		for(int reel = 0; reel < 5; ++reel)
		{
			for(int row = 0; row < 6; ++row)
			{
				// Every other cell is locked out so only one pick can happen, and its texture
				// fades to zero over 250. In insta mode it is cleared at once.
				if(reel != spot.reel || row != spot.row)
				{
					m_PickableBonusSymbols[reel, row].eState = MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_UNPICKABLE;
					m_PickableBonusSymbols[reel, row].texture.Fade(m_PickableBonusSymbols[reel, row].texture.GetFadeLevel(), 0.0f, 250.0f);
					if(m_bDevelopmentModeEnabled && m_bAutoInstaSpinsEnabled)
					{
						m_PickableBonusSymbols[reel, row].texture.SetFadeLevel(0.0f);
					}
				}
			}
		}
		if(m_bDevelopmentModeEnabled && m_bAutoInstaSpinsEnabled)
		{
			RevealSelectedSymbolPrize(spot);
		}
	}
	
	/// <summary>
	/// Returns how many items are still busy: each texture that is moving, scaling or fading
	/// (checked before its Update), plus each cell in the reveal, fly or shrink states. Those
	/// states count even when their texture has stopped, so UpdateOnReelsSpecial cannot leave
	/// REVEALING_MINERAL until the cell reaches REVEALED and its value has gone into a meter.
	/// </summary>
	public int UpdatePickableSymbols()
	{
		int reel;
		int row;
		SSymbolSpot spot = new SSymbolSpot();
		int movingItems = 0;
		bool bSpeedyMovingSymbols = (m_bDevelopmentModeEnabled && m_bAutoInstaSpinsEnabled);
		for(reel = 0; reel < 5; ++reel)
		{
			for(row = 0; row < 6; ++row)
			{
				if(m_PickableBonusSymbols[reel, row].texture.IsMovingRotatingScalingOrFading())
					++movingItems;
				m_PickableBonusSymbols[reel, row].texture.Update();
				if(m_PickableBonusSymbols[reel, row].scatterKingTexture.IsMovingRotatingScalingOrFading())
					++movingItems;
				m_PickableBonusSymbols[reel, row].scatterKingTexture.Update();
				spot.reel = reel;
				spot.row = row;
				switch(m_PickableBonusSymbols[reel, row].eState)
				{
				case MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_IDLE:
				case MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_UNPICKABLE:
					break;
				case MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_MOUSED_OVER:
					// A hovered cell that the mouse has left goes back to waiting. A waiting cell
					// under the mouse switches to hovered in its own case below.
					if(!IsPointInRect(GetMousePosition(), GetSymbolBoundingRect(reel, row)))
						SetMousedOverStateForPickableSymbol(spot, false);
					break;
				case MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_PLAYING_PREREVEAL_ANIM:
					// The reveal is tied to movie frame 32 rather than to the movie's end. The
					// frame is read here, but the movie itself is advanced in
					// UpdateOnReelsSpecial.
					if(m_pBinkScatterKing.GetCurrentFrame() >= 32)
						RevealSelectedSymbolPrize(spot);
					break;
				case MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_WAITING_FOR_PICK:
					if(IsPointInRect(GetMousePosition(), GetSymbolBoundingRect(reel, row)))
						SetMousedOverStateForPickableSymbol(spot, true);
					break;
				case MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_REVEALING_PRIZE:
					++movingItems;
					// Once the 750 scale-in from RevealSelectedSymbolPrize finishes, the mineral
					// flies to the centre of its bank's text rect. In insta mode it snaps there at
					// once.
					if(!m_PickableBonusSymbols[reel, row].texture.IsMovingRotatingScalingOrFading())
					{
						m_PickableBonusSymbols[reel, row].eState = MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_MOVING_TO_METER;
						m_PickableBonusSymbols[reel, row].texture.MoveV(GetRectMidPoint(progressiveBankTextRect[(int)m_PickableBonusSymbols[reel, row].eBankType]), 0.75f);
						if(bSpeedyMovingSymbols)
						{
							m_PickableBonusSymbols[reel, row].texture.SnapToLocation(GetRectMidPoint(progressiveBankTextRect[(int)m_PickableBonusSymbols[reel, row].eBankType]));
						}
					}
					break;
				case MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_MOVING_TO_METER:
					++movingItems;
					// In insta mode the flight is treated as done right away. Otherwise the
					// texture shrinks to zero over 250 and the scatter-king overlay fades out
					// alongside it.
					if(!m_PickableBonusSymbols[reel, row].texture.IsMovingRotatingScalingOrFading() || 
					   bSpeedyMovingSymbols)
					{
						m_PickableBonusSymbols[reel, row].eState = MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_SCALING_DOWN;
						m_PickableBonusSymbols[reel, row].texture.Scale(m_PickableBonusSymbols[reel, row].texture.GetScale(), 0.0f, 250.0f);
						m_PickableBonusSymbols[reel, row].scatterKingTexture.Fade(m_PickableBonusSymbols[reel, row].scatterKingTexture.GetFadeLevel(), 0.0f, 250.0f);
						if(bSpeedyMovingSymbols)
						{
							m_PickableBonusSymbols[reel, row].texture.SetScale(0.0f);
							m_PickableBonusSymbols[reel, row].scatterKingTexture.SetFadeLevel(0.0f);
						}
					}
					break;
				case MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_SCALING_DOWN:
					++movingItems;
					if(!m_PickableBonusSymbols[reel, row].texture.IsMovingRotatingScalingOrFading() ||
					   bSpeedyMovingSymbols)
					{
						// The meter is credited only once the shrink ends, so each cell adds its
						// fill value a single time. After this it sits in REVEALED and is no
						// longer counted.
						m_PickableBonusSymbols[reel, row].eState = MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_REVEALED;
						AddValueToBankMeter(m_PickableBonusSymbols[reel, row].eBankType, m_PickableBonusSymbols[reel, row].fFillValue);
					}
					break;
				case MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_REVEALED:
					break;
				}
			}
		}
		return movingItems;
	}
	
	public void RenderPickableSymbols()
	{
		int reel;
		int row;
		// Only the visible rows 1 to m_iNumberOfRows are drawn, in three passes. First the
		// textures that are not in flight, then the scatter-king overlays, and last the revealing,
		// flying or shrinking minerals, so those sit on top of everything else.
		int nNumMaskedBits = -1;
		for(reel = 0; reel < 5; ++reel)
		{
			for(row = 1; row < m_iNumberOfRows + 1; ++row)
			{
				if(m_PickableBonusSymbols[reel,row].eState != MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_REVEALING_PRIZE &&
						m_PickableBonusSymbols[reel,row].eState != MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_SCALING_DOWN &&
						m_PickableBonusSymbols[reel,row].eState != MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_MOVING_TO_METER)
					m_PickableBonusSymbols[reel, row].texture.Draw(nNumMaskedBits);
			}
		}
		for(reel = 0; reel < 5; ++reel)
		{
			for(row = 1; row < m_iNumberOfRows + 1; ++row)
			{
				m_PickableBonusSymbols[reel, row].scatterKingTexture.Draw();
			}
		}
		for(reel = 0; reel < 5; ++reel)
		{
			for(row = 1; row < m_iNumberOfRows + 1; ++row)
			{
				if(m_PickableBonusSymbols[reel,row].eState == MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_REVEALING_PRIZE ||
						m_PickableBonusSymbols[reel,row].eState == MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_SCALING_DOWN ||
						m_PickableBonusSymbols[reel,row].eState == MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_MOVING_TO_METER)
					m_PickableBonusSymbols[reel, row].texture.Draw(nNumMaskedBits);
			}
		}
	}
	
	public void RevealSelectedSymbolPrize(SSymbolSpot spot)
	{
		m_PickableBonusSymbols[spot.reel, spot.row].eState = MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_REVEALING_PRIZE;
		// The cell's texture becomes the mineral for its bank. It is offset up and to the left of
		// the symbol coordinate and scaled from 0 to 1 over 750.
		m_PickableBonusSymbols[spot.reel, spot.row].texture.InitForTexture(m_strMinerals[(int)m_PickableBonusSymbols[spot.reel, spot.row].eBankType]);
		m_PickableBonusSymbols[spot.reel, spot.row].texture.SnapToLocation(symbolCoords[spot.reel, spot.row].x - 0.0107421875f, symbolCoords[spot.reel, spot.row].y - 0.071614586f);
		m_PickableBonusSymbols[spot.reel, spot.row].texture.SetFadeLevel(1.0f);
		m_PickableBonusSymbols[spot.reel, spot.row].texture.Scale(0.0f, 1.0f, 750.0f);
		if(m_bDevelopmentModeEnabled && m_bAutoInstaSpinsEnabled)
		{
			m_PickableBonusSymbols[spot.reel, spot.row].texture.SetScale(1.0f);
		}
	}
	
	public void SetMousedOverStateForPickableSymbol(SSymbolSpot spot, bool bMousedOver)
	{
		// SELECTED cells keep their look. Otherwise texture 1 is used when hovered and texture 0
		// when not, and the hover sound plays only on entering the hover state.
		if(m_PickableBonusSymbols[spot.reel, spot.row].eState == MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_SELECTED)
			return;
		m_PickableBonusSymbols[spot.reel, spot.row].texture.InitForTexture(m_strSelectScatter[bMousedOver?1:0]);
		if(bMousedOver)
		{
			m_PickableBonusSymbols[spot.reel, spot.row].eState = MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_MOUSED_OVER;
			m_pSampleMouseOver.Play();
		}
		else
		{
			m_PickableBonusSymbols[spot.reel, spot.row].eState = MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_WAITING_FOR_PICK;
		}
	}
	
	public void FadeOutPickableSymbols(float dwFadeTime)
	{
		for(int reel = 0; reel < 5; ++reel)
		{
			for(int row = 0; row < 6; ++row)
			{
				// Fades every one of the 30 cells from its current level to zero, including the
				// ones that are not drawn.
				m_PickableBonusSymbols[reel, row].texture.Fade(m_PickableBonusSymbols[reel, row].texture.GetFadeLevel(), 0.0f, dwFadeTime);
			}
		}
	}

	public override void InitOnReelsSpecial()
	{
		// A reel and row of -1 mean no symbol has been picked yet.
		m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_PICKING_SCATTER;
		m_i64BonusWinAmount = 0;
		m_SelectedSymbol.reel = -1;
		m_SelectedSymbol.row  = -1;
		InitPickableSymbols();
		// Insta mode picks by itself. It scans reel by reel, taking rows top to bottom within each
		// reel, selects the first waiting cell and stops after that one.
		if ( m_bDevelopmentModeEnabled && m_bAutoInstaSpinsEnabled )
		{
			for(int reel = 0; reel < 5; ++reel)
			{
				for(int row = 1; row < m_iNumberOfRows + 1; ++row)
				{
					if(m_PickableBonusSymbols[reel, row].eState == MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_WAITING_FOR_PICK)
					{
						m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_REVEALING_MINERAL;
						m_SelectedSymbol.reel = reel;
						m_SelectedSymbol.row = row;
						m_pSampleButtonPress.Play();
						ReadyPickableSymbolForReveal(m_SelectedSymbol);
						return;
					}
				}
			}
		}
	}

	public override void UpdateOnReelsSpecial()
	{
		// The movie's playing flag is sampled before its Update, so a movie that ends this frame
		// still holds REVEALING_MINERAL for one more frame.
		int iMovingItemCount = UpdatePickableSymbols();
		int iPlayingMovies = (m_pBinkScatterKing.IsPlaying()?1:0);
		int iMetersUpdating = UpdateBankMeters();
		m_pBinkScatterKing.Update();
		switch(m_eSubGameState)
		{
		case MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_PICKING_SCATTER:
			break;
		case MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_REVEALING_MINERAL:
			// Moves on only when no symbol is busy and the scatter-king movie has stopped. Then it
			// waits for the meters to finish filling.
			if(iMovingItemCount == 0 && iPlayingMovies == 0)
			{
				m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_FILLING_METER;
			}
			break;
		case MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_FILLING_METER:
			if(iMetersUpdating == 0)
			{
				m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_INITIAL_STATE;
				if(DoSecondScreenBonus())
				{
					// The task is pushed to the front of the queue so it runs before anything
					// already queued. It marks every symbol with image index 8 in rows 1 to 3 for
					// the payline display.
					BonusInformation secondScreenTask = new BonusInformation();
					secondScreenTask.eTaskType = BonusRoundTasks.BONUS;
					secondScreenTask.iUniqueID = 0;
					secondScreenTask.bNeedsToShowPaylineInfo = true;
					secondScreenTask.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
					secondScreenTask.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
					
					for(int reel = 0; reel < 5; ++reel)
					{
						for(int row = 1; row < 4; ++row)
						{
							if(GetSymbolImageIndex(reel, row) == 8)
							{
								secondScreenTask.line.AddSymbolOfInterest(reel, row);
							}
						}
					}
					GetRelevantTaskQueue().PushFront(secondScreenTask);
				}
				// Runs whether or not a second-screen task was queued.
				CheckPayoutStatus();
			}
			break;
		default:
			break;
		}
	}

	public override void RenderOnReelsSpecial()
	{
		// Layers are drawn back to front. RenderSymbolOverlayLayer and RenderGameOverlay leave out
		// the pickable symbols and bank meters while bonus 1 runs, so in that case the explicit
		// RenderBankMeters and the final RenderPickableSymbols are what draw them. The final call
		// also puts the symbols above every other layer.
		RenderReelPlateLayer();
		RenderCaseDenomination();
		RenderGameLogoAndInfoBanners();
		RenderSlotCaseButtons();
		RenderPreSymbolLayer();
		RenderSymbols();
		RenderSavedSymbolsLayer();
		RenderSymbolOverlayLayer();
		RenderPaylineLayer();
		RenderPaylineOverlayLayer();
		RenderCreditAndBetInformation();
		RenderDashboardInformationText();
		RenderSkittles();
		RenderInsertMoney();
		RenderPlayerInformation();
		RenderBankMeters();
		RenderGameOverlay();
		RenderJackpotMovie();
		RenderHandPayCheck();
		RenderPickableSymbols();
	}

	public void InitBankMeters()
	{
		for(int i=0; i < (int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_COUNT; ++i)
		{
			for(int p=0; p < 2; ++p)
			{
				m_BankMeters[p, i].bFilling = false;
				m_BankMeters[p, i].bDraining = false;
				m_BankMeters[p, i].fFillValue = 0.0f;
				// fillControl's x position holds the meter's fill as a fraction of the bar width,
				// and it starts at zero. RenderBankMeters reads it, and UpdateBankMeters reports
				// while it is still moving.
				m_BankMeters[p, i].fillControl = new PhantomFiveReelConvertedSlotGame.MoveableItem();
				m_BankMeters[p, i].fillControl.SnapToLocation(m_BankMeters[p, i].fFillValue, 0.0f);
			}
		}
	}
	
	public int UpdateBankMeters()
	{
		int i = 0;
		int p = 0;
		int itemsUpdating = 0;
		for(i=0; i < (int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_COUNT; ++i)
		{
			for(p=0; p < 2; ++p)
			{
				// The moving flag is sampled before Update, like in UpdatePickableSymbols.
				// FILLING_METER finishes only when this returns zero for all eight meters.
				if(m_BankMeters[p, i].fillControl.m_bMoving)
					++itemsUpdating;
				m_BankMeters[p, i].fillControl.Update();
			}
		}
		return itemsUpdating;
	}
	
	public void RenderBankMeters()
	{
		RenderTransform transform = new RenderTransform();
		transform.rotate = -90.0f;
		// The meter frame is drawn once, rotated by -90. The same rotation is reused for each fill
		// bar.
		m_strProgressMeters.DrawMid(0.4981250f, 0.0333333350f, transform);
		for(int i=0; i < (int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_COUNT; ++i)
		{
			PhantomRect clipRect;
			// The clip width is the fill fraction times the text rect width, so the bar shows from
			// its left edge. For example, a fill of 0.5 on a 0.1425-wide rect shows 0.07125.
			InitRect(out clipRect, progressiveBankTextRect[i].x, progressiveBankTextRect[i].y, m_BankMeters[(bDreamWorld?1:0), i].fillControl.m_pPosition.x * progressiveBankTextRect[i].w, progressiveBankTextRect[i].h);
			DrawUtils.SetClipRect(clipRect);
			// Banks 0 and 1 (the left column) use fill texture 0, and banks 2 and 3 use texture 1.
			// The clip is removed after each bar so it does not affect the next one or later
			// drawing.
			m_strProgressFill[i < 2?0:1].DrawMid(GetRectMidPoint(progressiveBankTextRect[i]).x, GetRectMidPoint(progressiveBankTextRect[i]).y, transform);
			DrawUtils.UnSetClipRect();
		}
	}
}
