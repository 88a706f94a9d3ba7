/*
 * Supplies the Mayan climber slot's sound names, counter timings and symbol roles, and runs its
 * bonus rounds. Spin results queue an on-reels scatter bonus (ID 1) when three or more scatters
 * land, and a post-payout bonus (ID 3) on every spin outside free spins; InitBonus then routes by
 * ID. The pyramid bonus (ID 0) is a state machine kept in m_eSubGameState. Mouse releases in
 * HandleBonusRoundInputEvent move it forward, while UpdateSecondScreenBonus advances it each frame
 * once the animations it is waiting on report zero active elements. Winnings are tracked twice, in
 * m_i64BonusWinAmount for the award screens and in m_iCreditsWonInBonus for the in-bonus meter.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public partial class MayanClimberSlotGame : PhantomFiveReelConvertedSlotGame
{
	public override string GetSlotSoundFilename(SoundTypes eSoundType)
	{
		switch(eSoundType)
		{
			case SoundTypes.INTRO: return "MCIntro";
			case SoundTypes.LEVER_PULL: return "MCLeverPull";
			case SoundTypes.REEL_STOP: return "MCReelStop";
			case SoundTypes.SMALL_JACKPOT: return string.Empty;
			case SoundTypes.LARGE_JACKPOT:  return string.Empty;
			default: return string.Empty;
		}
	}

	/// <summary>
	/// Gives each credit-counter loop its beat length; any type not listed falls back to the same
	/// value as GENERIC_DING.
	/// </summary>
	public override float GetCounterLoopBeatTime(CreditCounterLoopTypes eType )
	{
		switch(eType)
		{
			case CreditCounterLoopTypes.GENERIC_DING:	return 125.0f;
			case CreditCounterLoopTypes.NORMAL:			return 500.0f;
			case CreditCounterLoopTypes.SMALL_JACKPOT:	return 480.0f;
			case CreditCounterLoopTypes.LARGE_JACKPOT:	return 477.0f;
			default:									return 125.0f;
		}
	}

	/// <summary>
	/// An empty name is returned for GENERIC_DING and any unlisted type, so only the three listed
	/// loops have a counter sound.
	/// </summary>
	public override string GetCounterLoopSFXFilename( CreditCounterLoopTypes eType)
	{
		switch(eType)
		{
			case CreditCounterLoopTypes.NORMAL: return "MCCounterLoop";
			case CreditCounterLoopTypes.SMALL_JACKPOT: return "MCSmallJackLoop";
			case CreditCounterLoopTypes.LARGE_JACKPOT: return "MCLargeJackLoop";
			default: return string.Empty;
		}
	}
	
	public override string GetStingerSFXFilename( CreditCounterLoopTypes eType)
	{
		switch(eType)
		{
			case CreditCounterLoopTypes.NORMAL: return "MCStinger";
			case CreditCounterLoopTypes.SMALL_JACKPOT: return "MCSmallJackStinger";
			case CreditCounterLoopTypes.LARGE_JACKPOT: return "MCLargeJackStinger";
			default: return string.Empty;
		}
	}

	public override string GetSmallPaySFXFilename()
	{
		return string.Empty;
	}

	public override string GetStoryboardMusicFilename()
	{
		return "MCStoryboard";
	}

	public override string GetWinningWildSoundFilename()
	{
		return "MCWild";
	}

	public override string GetTriggeredFeatureSoundFilename( int triggeringSymbol )
	{
		return "MCBonus";
	}

	/// <summary>
	/// Picks the sound of the best-paying winning symbol. The sound table is indexed by symbol id,
	/// so index 9 (wild) and 8 (scatter) match GetWildSymbol and GetScatterSymbol further down.
	/// Entries left empty can never be chosen.
	/// </summary>
	public override string GetWinningSymbolSoundFilename()
	{
		int iBestSymbolSoFar = 0;
		int iBestPayoutSoFar = -1;
		string szFilename = string.Empty;
		string[] pSymbolSounds = new string[MAYAN_PP_MAX_SYMBOL_ENUM];
		pSymbolSounds[0] = "MCAce";
		pSymbolSounds[1] = "MCDagger";
		pSymbolSounds[2] = string.Empty;
		pSymbolSounds[3] = "MCKing";
		pSymbolSounds[4] = "MCMask";
		pSymbolSounds[5] = "MCNecklace";
		pSymbolSounds[6] = "MCParrot";
		pSymbolSounds[7] = string.Empty;
		pSymbolSounds[8] = string.Empty;
		pSymbolSounds[9] = "MCWild";
			
		// No win sound when doing free spins
		if(m_bDoingFreeSpins)
			return string.Empty;
			
		// No win sound when win is less than default bet
		if(GetTotalWinAmount() <= (1 * (m_iNumberOfPaylines * m_iMaxBetPerLine)) && (GetSmallPaySFXFilename().Length >  0))
			return string.Empty;

		// Starting the best payout at -1 lets a zero-credit line be recorded, but the check after
		// the loop still requires a positive payout. Comparing with strict greater-than means that
		// on a tie the earlier line keeps its symbol.
		for(int i = 0; i < currentWinningLines.Size(); i++)
		{
			if(currentWinningLines[i].winningLineType == WinningLineTypes.REGULAR_PAYLINE)
			{
				for(int j = 0; j < MAYAN_PP_MAX_SYMBOL_ENUM; j++)
				{
					// Only the first symbol id the line reports as winning is considered, because
					// the break ends the search whether or not that symbol replaced the best.
					// Example: lines paying 40 on Mask (4) and 100 on King (3) give "MCKing".
					if(currentWinningLines[i].IsWinningSymbolType(j))
					{
						if(currentWinningLines[i].creditsWon > iBestPayoutSoFar)
						{
							if(pSymbolSounds[j].Length > 0)
							{
								iBestPayoutSoFar = currentWinningLines[i].creditsWon;
								iBestSymbolSoFar = j;
							}
						}
						break;
					}
				}
			}
			else if(currentWinningLines[i].winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
			{
				if(currentWinningLines[i].IsWinningSymbolType(GetScatterSymbol()))
				{
					if(currentWinningLines[i].creditsWon > iBestPayoutSoFar)
					{
						if(pSymbolSounds[GetScatterSymbol()].Length > 0)
						{
							iBestPayoutSoFar = currentWinningLines[i].creditsWon;
							iBestSymbolSoFar = GetScatterSymbol();
						}
					}
				}
			}
		}

		if(iBestPayoutSoFar > 0)
		{
			// When the chosen sound is the wild's own, the separate winning-wild flag is cleared.
			if(iBestSymbolSoFar == GetWildSymbol())
				m_bNeedToPlayWinningWildSound = false;
			
			szFilename = pSymbolSounds[iBestSymbolSoFar];

		}
			
			
		return szFilename;
	}

	/// <summary>
	/// Plays the next bonus-trigger sample and the landing animation when a scatter stops on the
	/// current reel. Each play advances m_nBonusTriggerSoundsPlayed, so successive scatters use
	/// successive samples.
	/// </summary>
	public override void PlaySymbolLandingSound()
	{
		// On reels 0 to 2 any scatter counts. On later reels the count of earlier trigger sounds
		// must be at least the reel index minus 2, so reel 3 needs one earlier and reel 4 needs
		// two. That is what keeps three scatters, the DoOnReelsBonus threshold, still reachable.
		if(m_iCurrentReel <= 2)
		{
			if(GetNumberOfSymbolsOnThisReel(m_iCurrentReel, GetScatterSymbol()) > 0)
			{
				m_pSampleBonusTriggers[m_nBonusTriggerSoundsPlayed].Play();
				m_nBonusTriggerSoundsPlayed++;
			
				// The animation cell is picked by the reel and by the row the scatter landed in.
				// It is re-framed with SetCurrentFrame before Play(false) is called.
				m_pBinkBonusSymbolLand[m_iCurrentReel, GetSymbolsRowOnThisReel(m_iCurrentReel, GetScatterSymbol())].SetCurrentFrame();
				m_pBinkBonusSymbolLand[m_iCurrentReel, GetSymbolsRowOnThisReel(m_iCurrentReel, GetScatterSymbol())].Play(false);
			}
		}
		else
		{
			if((GetNumberOfSymbolsOnThisReel(m_iCurrentReel, GetScatterSymbol()) > 0) 
				&& (m_nBonusTriggerSoundsPlayed >= (m_iCurrentReel - 2))
				)
			{
				
			m_pSampleBonusTriggers[m_nBonusTriggerSoundsPlayed].Play();
			m_nBonusTriggerSoundsPlayed++;
				
				m_pBinkBonusSymbolLand[m_iCurrentReel, GetSymbolsRowOnThisReel(m_iCurrentReel, GetScatterSymbol())].SetCurrentFrame();
				m_pBinkBonusSymbolLand[m_iCurrentReel, GetSymbolsRowOnThisReel(m_iCurrentReel, GetScatterSymbol())].Play(false);
			}
		}
	}

    /// <summary>
    /// Line payouts are scaled by the collapse multiplier's current value.
    /// </summary>
    public override int GetMultiplierForPayout()
    {
        return m_iCollapseMultiplier.GetValue();
    }

    /// <summary>
    /// Symbol 9 is the wild and symbol 8 is the scatter. The bonus and on-reels special symbols are
    /// the scatter as well, and -1 from GetFreeSpinSymbol means no symbol grants free spins.
    /// </summary>
    public override bool IsAWildSymbol(int symbol)
    {
        return (symbol == 9);
    }

    public override bool IsAScatterSymbol(int symbol)
    {
        return (symbol == 8);
    }

    public override bool IsABonusSymbol(int symbol)
    {
        return IsAScatterSymbol(symbol);
    }

    public override bool IsAFreeSpinSymbol( int symbol )
    {
        return false;
    }

    public override bool IsAnOnReelsSpecialSymbol(int symbol)
    {
        return IsAScatterSymbol(symbol);
    }

    public override int GetWildSymbol()
    {
        return 9;
    }

    public override int GetScatterSymbol()
    {
        return 8;
    }

    public override int GetBonusSymbol()
    {
        return GetScatterSymbol();
    }

    public override int GetFreeSpinSymbol()
    {
        return -1;
    }

    public override int GetOnReelsSpecialSymbol()
    {
        return GetScatterSymbol();
    }

    public override int GetJackpotPaySymbol()
    {
        return 9; // Wild
    }

	public override string GetEncouragementText()
	{
		// Random.Range with int arguments excludes the upper bound, so iRand runs from 0 to 12,
		// matching the 13 entries. "Good Luck" fills 11 of them; for example, iRand 1 gives "Climb
		// to the Top".
		int iRand = UnityEngine.Random.Range(0, 13);
		string[] pTexts = new string[]
    	{
	       	"Good Luck",
	       	"Climb to the Top",
			"Don't fall off",
			"Good Luck",
			"Good Luck",
			"Good Luck",
			"Good Luck",
			"Good Luck",
			"Good Luck",
			"Good Luck",
			"Good Luck",
			"Good Luck",
			"Good Luck",
    	};

		

		return pTexts[iRand];
	}	

	/// <summary>
	/// Counts scatters across all visible reels; three or more start the on-reels bonus.
	/// </summary>
	public bool DoOnReelsBonus()
	{
		int iNumberOnReels = GetNumberOfSymbolsOnReels(GetScatterSymbol());
		if(iNumberOnReels >= 3)
			return true;
		return false;
	}

	/// <summary>
	/// Scans the progressive banks in enum order and stops at the first whose meter fill has
	/// reached 1.0. The meter row is chosen by bDreamWorld. The chosen bank is stored in
	/// m_eBonusProgressiveBank, which the jackpot display, payout and reset in the pyramid bonus
	/// later read.
	/// </summary>
	public bool DoSecondScreenBonus()
	{
		bool bDoSecondScreenBonus = false;
		int iBank = 0;
		while(!bDoSecondScreenBonus && iBank < (int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_COUNT)
		{
			if(m_BankMeters[ bDreamWorld ? 1 : 0, iBank].fillControl.m_pPosition.x >= 1.0f)
			{
				bDoSecondScreenBonus = true;
				m_eBonusProgressiveBank = (MAYAN_PP_PROGRESSIVE_BANKS)iBank;	
			}		
			iBank++;
		}
		return bDoSecondScreenBonus;
	}

	/// <summary>
	/// Queues bonus ID 1, the on-reels scatter bonus, before line payouts. It is only queued when
	/// DoOnReelsBonus finds three or more scatters.
	/// </summary>
	protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue)
	{
		if(DoOnReelsBonus())
		{
			BonusInformation pBonus = new BonusInformation();
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = 1;
			pBonus.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
			pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			pBonus.bHideHUDItems = false;
			pBonus.bNeedsToShowPaylineInfo = false;
			AddBonusToQueue(pBonus, pQueue);
		}
	}

	/// <summary>
	/// Queues bonus ID 3 after every spin that is not a free spin. The payline and scatter payout
	/// events are attached to it.
	/// </summary>
	protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue)
	{
		if(!m_bDoingFreeSpins)
		{
			BonusInformation pBonus = new BonusInformation();
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = 3;
			pBonus.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
			pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			pBonus.fTimeToShowTriggered = 0.0f;
			pBonus.bHideHUDItems = false;
			pBonus.bNeedsToShowPaylineInfo = false;
			pBonus.bAddPaylinePayoutsEvent = true;
			pBonus.bAddScatterPayoutsEvent = true;
			AddBonusToQueue(pBonus, pQueue);
		}
	}

	/// <summary>
	/// Bonus IDs map to their init routines here. An ID not listed does nothing.
	/// </summary>
	public override void InitBonus()
	{
		switch(GetCurrentBonusID())
		{
			case 3: { InitPostPayoutBonus(); } break;
			case 1: { InitOnReelsSpecial(); } break;
			case 0: { InitSecondScreenBonus(); } break;
		}
	}


	/// <summary>
	/// Resets the pyramid bonus to its intro: both win totals go to zero, no item is selected (-1),
	/// and every sub-animation and every step-sound flag is reset. Popups and text are placed in
	/// screen-fraction coordinates. The foreground figure is rotated -90 and snapped to its start
	/// point, and HandleBonusRoundInputEvent later moves it to its end point.
	/// </summary>
	public override void InitSecondScreenBonus()
	{
		base.InitSecondScreenBonus();
		m_i64BonusWinAmount = 0;
		m_iCreditsWonInBonus = (GhostedInteger)0;

		m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOWING_INTRO;
		m_iSelectedBonusItem = (GhostedInteger)(-1);

		InitClimberGuy();
		InitBonusItems();
		InitBonusMultipliers();
		InitFlippingCoins();
		InitLargeBonusParrot();
		InitFlyingParrots();

		for(int i = 0; i < MAYAN_PP_PYRAMID_STEP_COUNT; i++)
			m_bPlayedStepSound[i] = false;

		SetParrotToSpeak(MPP_BONUS_LARGE_PARROT_LINES.MPP_BONUS_LARGE_PARROT_LINE_WELCOME);

		m_pmtBackground.SnapToLocation(0.5, 0.5);
		m_pmtBackground.InitForTexture(m_strMayanBonusBackground);
		m_pmtBackground.SetFadeLevel(1.0f);

		m_pmtBonusPopup.SnapToLocation(0.5, 0.4296875);
		m_pmtBonusPopup.InitForTexture(m_strIntroScreen);
		m_pmtBonusPopup.SetRotationalDegree(0.0f);
		m_pmtBonusPopup.SetFadeLevel(1.0f);

		m_pmtForegroundGuy.InitForTexture(m_strForegroundGuy);
		m_pmtForegroundGuy.SetRotationalDegree(-90.0f);
		m_pmtForegroundGuy.SnapToLocation(pForegroundGuyStartCoord);
		m_pmtForegroundGuy.SetFadeLevel(1.0f);

		m_pTextBonusProgressiveAmount.SetMidPosition(0.13867188f, 0.1015625f);
		m_pTextBonusAmount.SetMidPosition(0.1171875f, 0.20833333f);
		m_pmtBonusAwardScreenAmount.SnapToLocation(0.5f, 0.5f);
		// The award amount starts invisible and is only faded in on a result screen.
		m_pmtBonusAwardScreenAmount.SetFadeLevel(0.0f);
		m_pmtBonusAwardScreenAmount.InitForTextArea(m_pTextAwardScreenAmount);

		m_pSampleBonusAmb.SetFadeIn(1000.0f);
		m_pSampleBonusMusic.SetFadeIn(1000.0f);
		m_bWonProgressive = false;
	}

	/// <summary>
	/// Runs once per frame. The first block updates every animation group and keeps its count of
	/// active elements; the state checks below depend on these counts being zero. The text fields
	/// are then refreshed from the current win totals and the chosen bank's jackpot.
	/// </summary>
	public override void UpdateSecondScreenBonus()
	{
		int i;
		int iActiveSkitCount = 0;
		int iActiveBonusItems = 0;
		int iActiveBonusMultipliers = 0;
		int iActiveCoins = 0;
		int iActiveBonusParrot = 0;
		int iActiveFlyingParrotCount = 0;
		iActiveSkitCount = UpdateClimberGuy();
		iActiveBonusItems = UpdateBonusItems();
		iActiveBonusMultipliers = UpdateBonusMultipliers();
		iActiveCoins = UpdateFlippingCoins();
		iActiveBonusParrot = UpdateLargeBonusParrot();
		iActiveFlyingParrotCount = UpdateFlyingParrots();
		m_pmtBackground.Update();
		m_pmtBonusPopup.Update();
		m_pmtForegroundGuy.Update();
		m_pmtBonusAwardScreenAmount.Update();
		m_pTextBonusProgressiveAmount.SetText(StringConverter.ToString((Int64)m_pProgressiveJackpot[ (bDreamWorld ? 1 : 0), (int)m_eBonusProgressiveBank].GetCurrentValue()));
		m_pTextBonusAmount.SetText(StringConverter.ToString(m_iCreditsWonInBonus.GetValue()));
		m_pTextAwardScreenAmount.SetText(StringConverter.ToString(m_i64BonusWinAmount));
		m_pTextProgressiveWinScreenAmount.SetText(StringConverter.ToString(m_i64BonusWinAmount));

		switch(m_eSubGameState)
		{
			case MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOWING_INTRO:
				break;
			// Leaves the intro only after both the figure's move and the popup's fade, started by
			// the intro click, have finished.
			case MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_MOVING_OUT_FOREGROUND_GUY:
				if(!m_pmtForegroundGuy.IsMovingRotatingScalingOrFading() && !m_pmtBonusPopup.IsMovingRotatingScalingOrFading())
				{
					m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_MOVING_GUY_TO_CLIMB_POSITION;
					MoveClimberToBaseOfPyramid();
				}
				break;
			case MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_MOVING_GUY_TO_CLIMB_POSITION:
				if(iActiveSkitCount == 0)
				{
					m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_WAITING_FOR_ITEM_SELECTION;
					SetParrotToSpeak(MPP_BONUS_LARGE_PARROT_LINES.MPP_BONUS_LARGE_PARROT_LINE_PICK_ITEM);
					m_pmtBonusPopup.InitForTexture(m_strSelectAnItem);
					m_pmtBonusPopup.SetRotationalDegree(-90.0f);
					m_pmtBonusPopup.SnapToLocation(pSelectAnItemCoord);
					m_pmtBonusPopup.FadeInAndOut(0.0f, 1.0f, 500.0f, 500.0f, 500.0f, true);
				}
				break;
			case MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_WAITING_FOR_ITEM_SELECTION:
				break;
			case MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_REVEALING_ITEM_VALUE:
				if(iActiveBonusItems == 0)
				{
					m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_REVEALING_UNPICKED_ITEMS;

					for(i=0; i<MAYAN_PP_BONUS_ITEM_COUNT; i++)
					{
						if(m_BonusItems[i].eState != MPP_BONUS_ITEM_STATES.MPP_BONUS_ITEM_STATE_REVEALED)
						{
							RevealBonusItemPrize(i, false);
						}
					}
				}
				break;
			// m_fStateUpdateTimer is refreshed on every frame while items are still animating.
			// This makes the 500 delay count from the frame the last unpicked item settles.
			case MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_REVEALING_UNPICKED_ITEMS:
				if(iActiveBonusItems == 0)
				{
					if(timeGetTime() - m_fStateUpdateTimer > 500.0f)
					{
						m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_CLIMBING;
						SetClimberToClimb();
					}
				}
				else
				{
					m_fStateUpdateTimer = timeGetTime();
				}
				break;
			case MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_CLIMBING:
				if(iActiveSkitCount == 0)
				{
					// Step 20 means the climber reached the temple, which leads to the
					// progressive. A target within MAYAN_PP_PYRAMID_STEP_COUNT pays for the step
					// and resets the items; anything beyond it sends the climber falling.
					if(m_Climber.iTargetStep == 20)
					{
						m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_CLIMBER_GOING_IN_TEMPLE;
						SetClimberToGoIn();
					}
					else
					{
						if(m_Climber.iTargetStep <= MAYAN_PP_PYRAMID_STEP_COUNT)
						{
							// Pays the step number plus one, times the total bet. For example, at
							// step 3 with 20 lines at 2 per line, the award is 4 × 40 = 160, added
							// to both totals.
							m_i64BonusWinAmount += (m_Climber.iCurrentStep + 1) * (m_iPaylinesBetCount * m_iBetPerLine);
							m_iCreditsWonInBonus += (m_Climber.iCurrentStep + 1) * (m_iPaylinesBetCount * m_iBetPerLine);
							RevealBonusMultiplier(m_Climber.iCurrentStep - 1);
							m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_RESETTING_ITEMS;
							FadeOutBonusItemPrizeValues();
						}
						else
						{
							m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_CLIMBER_FALLING_DOWN;
							SetClimberToFallOff();
						}
					}
				}
				break;
			// Returns to item picking only once the multiplier reveal and the item fade-out have
			// both finished. The items are then re-initialised and the selection is cleared so a
			// new pick can be made.
			case MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_RESETTING_ITEMS:
				if(iActiveBonusMultipliers == 0 && iActiveBonusItems == 0)
				{
					m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_WAITING_FOR_ITEM_SELECTION;
					SetParrotToSpeak(MPP_BONUS_LARGE_PARROT_LINES.MPP_BONUS_LARGE_PARROT_LINE_PICK_ITEM);
					m_pmtBonusPopup.InitForTexture(m_strSelectAnItem);
					m_pmtBonusPopup.SetRotationalDegree(-90.0f);
					m_pmtBonusPopup.SnapToLocation(pSelectAnItemCoord);
					m_pmtBonusPopup.FadeInAndOut(0.0f, 1.0f, 500.0f, 500.0f, 500.0f, true);
					InitBonusItems();
					m_iSelectedBonusItem = (GhostedInteger)(-1);
				}
				break;
			case MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_CLIMBER_FALLING_DOWN:
				if(iActiveSkitCount == 0 && m_pSpriteFallDownSteps.ActionsComplete())
				{
					SetParrotToSpeak(MPP_BONUS_LARGE_PARROT_LINES.MPP_BONUS_LARGE_PARROT_LINE_FAIL);
					m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOWING_CONSOLATION_PRIZE;

					// Falling replaces rather than adds to the totals: both become twice the total
					// bet, so 20 lines at 2 pay 80 whatever was earned before.
					m_iCreditsWonInBonus = (GhostedInteger)(2 * (m_iPaylinesBetCount * m_iBetPerLine));
					m_i64BonusWinAmount = 2 * (m_iPaylinesBetCount * m_iBetPerLine);
					m_pmtBonusPopup.InitForTexture(m_strConsolationAwardScreen);
					m_pmtBonusPopup.SetRotationalDegree(-90.0f);
					m_pmtBonusPopup.SnapToLocation(pConsolationScreenStartCoord);
					m_pmtBonusPopup.Move(pConsolationScreenEndCoord, 650.0f);
					m_pmtBonusPopup.SetFadeLevel(1.0f);
				}
				break;
			case MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_CLIMBER_GOING_IN_TEMPLE:
				if(iActiveSkitCount == 0 && m_pSpriteIntoTheTemple.ActionsComplete())
				{
					m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOOTING_COINS;
					LaunchCoinsFromPyramid();
				}
				break;
			// Once every coin has landed, the chosen bank's jackpot value is added to the bonus
			// win. m_bWonProgressive is set so that the jackpot is reset when the result screen is
			// dismissed.
			case MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOOTING_COINS:
				if(iActiveCoins == 0)
				{
					m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOWING_WON_PROGRESSIVE;
					SetParrotToSpeak(MPP_BONUS_LARGE_PARROT_LINES.MPP_BONUS_LARGE_PARROT_LINE_WIN_PROGRESSIVE);

					m_i64BonusWinAmount += (Int64)m_pProgressiveJackpot[ (bDreamWorld ? 1 : 0), (int)m_eBonusProgressiveBank].GetCurrentValue();
					
					//Broadcast big win event
					if(m_eBonusProgressiveBank == MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_OBSIDIAN)
					{
						SlotEventDispatcher.Broadcast(new SlotEventBonusSpecial(0, 1));
					}
					else if(m_eBonusProgressiveBank == MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_GOLD)
					{
						SlotEventDispatcher.Broadcast(new SlotEventBonusSpecial(1, 1));
					}
					
					m_bWonProgressive = true;

					m_pmtBonusPopup.InitForTexture(m_strProgressiveAwardScreen);
					m_pmtBonusPopup.SetRotationalDegree(0.0f);
					m_pmtBonusPopup.SnapToLocation(pProgressiveAwardScreenStartCoord);
					m_pmtBonusPopup.Move(pProgressiveAwardScreenEndCoord, 650.0f);
					m_pmtBonusPopup.SetFadeLevel(1.0f);
					m_pmtBonusAwardScreenAmount.InitForTextArea(m_pTextProgressiveWinScreenAmount);
					// The amount text is kept 0.16927083 below the popup at both ends of its move,
					// so the two travel together.
					m_pmtBonusAwardScreenAmount.SnapToLocation(pProgressiveAwardScreenStartCoord.x, pProgressiveAwardScreenStartCoord.y - 0.16927083f);
					m_pmtBonusAwardScreenAmount.SetFadeLevel(1.0f);
					m_pmtBonusAwardScreenAmount.Move(pProgressiveAwardScreenEndCoord.x, pProgressiveAwardScreenEndCoord.y - 0.16927083f, 650.0f);
				}
				break;
			case MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOWING_WON_PROGRESSIVE:
				break;
		}
	}
	
	/// <summary>
	/// Draws the normal slot screen during the post-payout bonus. The calls run back to front, so
	/// each later layer is drawn over the earlier ones.
	/// </summary>
	public override void RenderPostPayoutBonus()
    {
		RenderReelPlateLayer();

		RenderCaseDenomination();

		RenderGameLogoAndInfoBanners();

		RenderSlotCaseButtons();

		RenderPreSymbolLayer();

		RenderDroppingSymbols();
		RenderShatteringSymbols();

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
	}

	/// <summary>
	/// Draw order sets the layering. On the three result screens the popup and amount are drawn
	/// beneath the front table and items. In every other state the popup is drawn later, over the
	/// text.
	/// </summary>
	public override void RenderSecondScreenBonus()
	{
		m_pmtBackground.Draw();

		RenderTransform rTransform = new RenderTransform();
		rTransform.rotate = -90.0f;
		m_strTempleProgLabel.DrawMid(0.7163086f, 0.1282552f, rTransform);

		RenderClimberGuy();
		RenderBonusMultipliers();
		RenderFlyingParrots();

		m_pmtForegroundGuy.Draw();

		if(m_eSubGameState == MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOWING_CONSOLATION_PRIZE
			|| m_eSubGameState == MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOWING_WON_PROGRESSIVE
			|| m_eSubGameState == MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOWING_NANCIED_OUT)
		{
			m_pmtBonusPopup.Draw();
			m_pmtBonusAwardScreenAmount.Draw();
		}

		m_strFrontTable.DrawMid(0.5f, 0.5f, null);

		RenderBonusItems();


		// The accept button appears only while the game waits for a pick and the climber has
		// climbed at least one step. Its alpha is the inverse of the popup's fade unless the
		// cursor is over it, and the hovered sprite is index 1.
		if(m_Climber.iCurrentStep > 0 && m_eSubGameState == MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_WAITING_FOR_ITEM_SELECTION)
		{
			RenderTransform rBonusButtonTransform = new RenderTransform();
			rBonusButtonTransform.rotate = -90.0f;
			if(!IsPointInRect(GetMousePosition(), rAcceptButtonRect))
				rBonusButtonTransform.color.a = 1.0f - m_pmtBonusPopup.GetFadeLevel();
			else
				rBonusButtonTransform.color.a = 1.0f;
			m_strAcceptButton[(IsPointInRect(GetMousePosition(), rAcceptButtonRect)) ? 1 : 0].DrawMid(GetRectMidPoint(rAcceptButtonRect).x, GetRectMidPoint(rAcceptButtonRect).y, rBonusButtonTransform);
		}

		m_pTextBonusProgressiveAmount.Draw();
		m_pTextBonusAmount.Draw();

		if(m_eSubGameState != MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOWING_CONSOLATION_PRIZE
			&& m_eSubGameState != MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOWING_WON_PROGRESSIVE
			&& m_eSubGameState != MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOWING_NANCIED_OUT)
			m_pmtBonusPopup.Draw();


		RenderLargeBonusParrot();
		RenderFlippingCoins();
	}

    /// <summary>
    /// Handles a left-button release for the active bonus. In bonus ID 1, while a scatter is being
    /// picked, reels 0 to 4 and rows 1 to m_iNumberOfRows are scanned; row 0 is skipped. The first
    /// symbol under the cursor that is already in the moused-over state becomes m_SelectedSymbol.
    /// </summary>
    public override void HandleBonusRoundInputEvent(PhantomFiveReelConvertedSlotGame.PhantomGUIEvent e)
    {
        int iBonusNum = 0, i = 0;
        bool bNoLongerNeedToLookForEvent = false;

        if (GetCurrentBonusID() == 1)
        {
            if (e.eventType == PHANTOM_LB_RELEASED)
            {
                if (m_eSubGameState == MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_PICKING_SCATTER)
                {
                    for (iBonusNum = 0; !bNoLongerNeedToLookForEvent && iBonusNum < 5; iBonusNum++)
                    {
                        for (i = 1; !bNoLongerNeedToLookForEvent && i < m_iNumberOfRows + 1; i++)
                        {
                            if (IsPointInRect(GetMousePosition(), GetSymbolBoundingRect(iBonusNum, i)))
                            {
                                if (m_PickableBonusSymbols[iBonusNum, i].eState == MPP_PICKABLE_SYMBOL_STATES.MPP_PICKABLE_SYMBOL_STATE_MOUSED_OVER)
                                {
                                    m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_REVEALING_MINERAL;
                                    bNoLongerNeedToLookForEvent = true;
                                    m_SelectedSymbol.reel = iBonusNum;
                                    m_SelectedSymbol.row = i;
                                    m_pSampleButtonPress.Play();
                                    ReadyPickableSymbolForReveal(m_SelectedSymbol);
                                }
                            }
                        }
                    }
                }
                else if (m_eSubGameState == MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_REVEALING_MINERAL) { }
                else if (m_eSubGameState == MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_FILLING_METER) { }
            }
        }
        else if (GetCurrentBonusID() == 0)
        {
            if (e.eventType == PHANTOM_LB_RELEASED)
            {
                // The intro click starts the popup fade and the figure move that
                // UpdateSecondScreenBonus waits on before moving the climber.
                if (m_eSubGameState == MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOWING_INTRO)
                {
                    m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_MOVING_OUT_FOREGROUND_GUY;
                    m_pSampleButtonPress.Play();
                    m_pmtBonusPopup.Fade(m_pmtBonusPopup.GetFadeLevel(), 0.0f, 500.0f);
                    m_pmtForegroundGuy.Move(pForegroundGuyEndCoord, 500.0f);
                }
                else if (m_eSubGameState == MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_WAITING_FOR_ITEM_SELECTION)
                {
                    // The accept button is checked before the items. Setting the flag stops the
                    // item loop, so one click cannot both take the win and pick an item.
                    if (m_Climber.iCurrentStep > 0 && IsPointInRect(GetMousePosition(), rAcceptButtonRect))
                    {
                        bNoLongerNeedToLookForEvent = true;
                        m_pSampleButtonPress.Play();
                        m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOWING_NANCIED_OUT;
                        SetParrotToSpeak(MPP_BONUS_LARGE_PARROT_LINES.MPP_BONUS_LARGE_PARROT_LINE_TAKE_WIN);

                        // The looping select-an-item fade is stopped and the popup is set to zero
                        // before the award texture fades in from that level.
                        m_pmtBonusPopup.StopFadeInFadeOutAction();
                        m_pmtBonusPopup.SetFadeLevel(0.0f);
                        m_pmtBonusPopup.InitForTexture(m_strAwardScreen);
                        m_pmtBonusPopup.SetRotationalDegree(0.0f);
                        m_pmtBonusPopup.SnapToLocation(pAwardScreenCoord);
                        m_pmtBonusPopup.Fade(m_pmtBonusPopup.GetFadeLevel(), 1.0f, 650.0f);

                        m_pmtBonusAwardScreenAmount.InitForTextArea(m_pTextAwardScreenAmount);
                        m_pmtBonusAwardScreenAmount.SnapToLocation(GetRectMidPoint(rAwardScreenTextRect));
                        m_pmtBonusAwardScreenAmount.Fade(0.0f, 1.0f, 650.0f);
                    }
                    

                    for (iBonusNum = 0; !bNoLongerNeedToLookForEvent && iBonusNum < MAYAN_PP_BONUS_ITEM_COUNT; iBonusNum++)
                    {
                        // An item is only picked if it is already in the moused-over state and the
                        // cursor is inside its rectangle.
                        if (m_BonusItems[iBonusNum].eState == MPP_BONUS_ITEM_STATES.MPP_BONUS_ITEM_STATE_MOUSED_OVER
                            && IsPointInRect(GetMousePosition(), rBonusItemRects[iBonusNum]))
                        {
                            bNoLongerNeedToLookForEvent = true;
                            m_iSelectedBonusItem = (GhostedInteger)iBonusNum;
                            RevealBonusItemPrize(iBonusNum, true);
                            m_pmtBonusPopup.StopFadeInFadeOutAction();
                            m_pmtBonusPopup.Fade(m_pmtBonusPopup.GetFadeLevel(), 0.0f, 250.0f);
                            m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_REVEALING_ITEM_VALUE;
                            m_pSampleButtonPress.Play();
                        }
                    }
                }
                else if (m_eSubGameState == MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOWING_CONSOLATION_PRIZE
                    || m_eSubGameState == MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOWING_WON_PROGRESSIVE
                    || m_eSubGameState == MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_SHOWING_NANCIED_OUT)
                {
                    // Result screens can be dismissed only after the popup stops animating. The
                    // jackpot is reset only when it was actually won; the bank meters are then
                    // drained, the bonus audio fades out and post-bonus handling runs.
                    if (!m_pmtBonusPopup.IsMovingRotatingScalingOrFading())
                    {
                        m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_INITIAL_STATE;
                        if (m_bWonProgressive)
                        {
                            m_pProgressiveJackpot[(bDreamWorld ? 1 : 0), (int)m_eBonusProgressiveBank].ResetCurrentValue();
                        }
                        DrainBankMeters();
                        KillFlyingParrots();
                        m_pSampleButtonPress.Play();
                        m_pSampleBonusAmb.SetFadeOut(1000.0f);
                        m_pSampleBonusMusic.SetFadeOut(1000.0f);

                        CheckPostSecondScreenBonusStatus();
                    }
                }
            }
        }
    }
};
