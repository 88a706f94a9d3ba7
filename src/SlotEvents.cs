/// <summary>
/// Defines message objects passed between slot-game components. Each subclass's constructor sets
/// eventType to its own SlotEventTypes value and copies its payload into public fields. A receiver
/// can then switch on eventType and cast to the matching subclass to read the data. Nothing here
/// validates or interprets the values.
/// </summary>
public class SlotEvent
{
	public SlotEventTypes eventType;

	public SlotEvent()
	{
		this.eventType = SlotEventTypes.NONE;
	}
}
/// <summary>
/// Cash-out request with the credit count, the current denomination and two flags, copied as given.
/// </summary>
public class SlotEventCashOut : SlotEvent
{
	/// <summary>
	/// Held as long, but the constructor accepts only an int.
	/// </summary>
	public long credits;

	public int denom;

	public bool bDreamWorld;

	public bool bLeaveMachine;

	public SlotEventCashOut(int creditsIn, int currentDenom, bool bDreamWorld, bool bLeaveMachine)
	{
		this.eventType = SlotEventTypes.CASH_OUT;
		this.credits = creditsIn;
		this.denom = currentDenom;
		this.bDreamWorld = bDreamWorld;
		this.bLeaveMachine = bLeaveMachine;
	}
}
/// <summary>
/// Carries an ID and one integer argument; neither value is interpreted here.
/// </summary>
public class SlotEventSlotSpecialEvent : SlotEvent
{
	public int specialEventID;

	public int eventData;

	public SlotEventSlotSpecialEvent(int specialEventID, int eventData)
	{
		this.eventType = SlotEventTypes.SLOT_SPECIAL_EVENT;
		this.specialEventID = specialEventID;
		this.eventData = eventData;
	}
}
/// <summary>
/// Carries the current and maximum credits and the options for the insert-money display.
/// </summary>
public class SlotEventShowInsertMoney : SlotEvent
{
	public long currentCreditsIn;

	public long maxCreditsIn;

	public int denom;

	public bool bDreamWorld;

	public bool bWarnOnDenomChange;

	public bool bWarnOnOddsChange;

	public string strPopupFilename;

	public string strChangeButtonMO;

	public string strDoNOTChangeMO;

	/// <summary>
	/// Shortest form: bDreamWorld is true, both warnings are off, the maximum is 10000 credits and
	/// the three strings are empty.
	/// </summary>
	public SlotEventShowInsertMoney(long currentCredits, int denom)
	{
		this.eventType = SlotEventTypes.SHOW_INSERT_MONEY;
		this.currentCreditsIn = currentCredits;
		this.denom = denom;
		this.bDreamWorld = true;
		this.bWarnOnDenomChange = false;
		this.bWarnOnOddsChange = false;
		this.maxCreditsIn = 10000L;
		this.strPopupFilename = string.Empty;
		this.strChangeButtonMO = string.Empty;
		this.strDoNOTChangeMO = string.Empty;
	}

	/// <summary>
	/// Sets the flags and the maximum explicitly; the three strings are still left empty.
	/// </summary>
	public SlotEventShowInsertMoney(long currentCredits, int denom, bool bDreamWorld, bool bWarnOnDenomChange, bool bWarnOnOddsChange, long maxCredits)
	{
		this.eventType = SlotEventTypes.SHOW_INSERT_MONEY;
		this.currentCreditsIn = currentCredits;
		this.maxCreditsIn = maxCredits;
		this.denom = denom;
		this.bDreamWorld = bDreamWorld;
		this.bWarnOnDenomChange = bWarnOnDenomChange;
		this.bWarnOnOddsChange = bWarnOnOddsChange;
		this.strPopupFilename = string.Empty;
		this.strChangeButtonMO = string.Empty;
		this.strDoNOTChangeMO = string.Empty;
	}

	/// <summary>
	/// Sets every field from its arguments, strings included, so a null string passed in is stored
	/// as null.
	/// </summary>
	public SlotEventShowInsertMoney(long currentCredits, int denom, bool bDreamWorld, bool bWarnOnDenomChange, bool bWarnOnOddsChange, long maxCredits, string strPopupFilename, string strChangeButtonMO, string strDoNOTChangeMO)
	{
		this.eventType = SlotEventTypes.SHOW_INSERT_MONEY;
		this.currentCreditsIn = currentCredits;
		this.maxCreditsIn = maxCredits;
		this.denom = denom;
		this.bDreamWorld = bDreamWorld;
		this.bWarnOnDenomChange = bWarnOnDenomChange;
		this.bWarnOnOddsChange = bWarnOnOddsChange;
		this.strPopupFilename = strPopupFilename;
		this.strChangeButtonMO = strChangeButtonMO;
		this.strDoNOTChangeMO = strDoNOTChangeMO;
	}
}
/// <summary>
/// Carries the game type as a plain integer.
/// </summary>
public class SlotEventShowStats : SlotEvent
{
	public int gameType;

	public SlotEventShowStats(int gameType)
	{
		this.eventType = SlotEventTypes.SHOW_STATS;
		this.gameType = gameType;
	}
}
public class SlotEventShowAchievements : SlotEvent
{
	public SlotEventShowAchievements()
	{
		this.eventType = SlotEventTypes.SHOW_ACHIEVEMENTS;
	}
}
public class SlotEventChangeDenom : SlotEvent
{
	public int denom;

	public SlotEventChangeDenom(int denom)
	{
		this.eventType = SlotEventTypes.CHANGE_DENOM;
		this.denom = denom;
	}
}
/// <summary>
/// Carries the single flag given to the constructor.
/// </summary>
public class SlotEventChangePaybackOdds : SlotEvent
{
	public bool bDreamWorld;

	public SlotEventChangePaybackOdds(bool bDreamWorld)
	{
		this.eventType = SlotEventTypes.CHANGE_PAYBACK_ODDS;
		this.bDreamWorld = bDreamWorld;
	}
}
/// <summary>
/// Lines played and credits per line are kept separately; no total bet is computed here.
/// </summary>
public class SlotEventSpinStarted : SlotEvent
{
	public int linesPlayed;

	public int creditsPerLine;

	public bool bFreeSpin;

	public SlotEventSpinStarted(int linesPlayed, int creditsPerLine, bool bFreeSpin)
	{
		this.eventType = SlotEventTypes.SPIN_STARTED;
		this.linesPlayed = linesPlayed;
		this.creditsPerLine = creditsPerLine;
		this.bFreeSpin = bFreeSpin;
	}
}
public class SlotEventSpinEnded : SlotEvent
{
	public SlotEventSpinEnded()
	{
		this.eventType = SlotEventTypes.SPIN_ENDED;
	}
}
/// <summary>
/// Carries the integer game type to switch to.
/// </summary>
public class SlotEventLeaveMachine : SlotEvent
{
	public int nextGameType;

	public SlotEventLeaveMachine(int nextGameType)
	{
		this.eventType = SlotEventTypes.LEAVE_MACHINE;
		this.nextGameType = nextGameType;
	}
}
/// <summary>
/// Credits are taken as int and widened to long.
/// </summary>
public class SlotEventInsertMoney : SlotEvent
{
	public long credits;

	public int denom;

	public bool bDreamWorld;

	public bool bIsDelta;

	/// <summary>
	/// This three-argument form always sets bIsDelta to true; use the four-argument form to pass
	/// false.
	/// </summary>
	public SlotEventInsertMoney(int creditsToPutIn, int denom, bool bDreamWorld)
	{
		this.eventType = SlotEventTypes.INSERT_MONEY;
		this.credits = creditsToPutIn;
		this.denom = denom;
		this.bDreamWorld = bDreamWorld;
		this.bIsDelta = true;
	}

	public SlotEventInsertMoney(int creditsToPutIn, int denom, bool bDreamWorld, bool bIsDelta)
	{
		this.eventType = SlotEventTypes.INSERT_MONEY;
		this.credits = creditsToPutIn;
		this.denom = denom;
		this.bDreamWorld = bDreamWorld;
		this.bIsDelta = bIsDelta;
	}
}
public class SlotEventWinningSpin : SlotEvent
{
	public SlotEventWinningSpin()
	{
		this.eventType = SlotEventTypes.WINNING_SPIN;
	}
}
public class SlotEventLosingSpin : SlotEvent
{
	public SlotEventLosingSpin()
	{
		this.eventType = SlotEventTypes.LOSING_SPIN;
	}
}
public class SlotEventFreeSpinsStarted : SlotEvent
{
	public SlotEventFreeSpinsStarted()
	{
		this.eventType = SlotEventTypes.FREE_SPINS_STARTED;
	}
}
/// <summary>
/// Marks the start of a bonus; the parameterless form sets bHideHUDItems to true.
/// </summary>
public class SlotEventBonusStarted : SlotEvent
{
	public bool bHideHUDItems;

	public SlotEventBonusStarted()
	{
		this.eventType = SlotEventTypes.BONUS_STARTED;
		this.bHideHUDItems = true;
	}

	public SlotEventBonusStarted(bool bHideHUD)
	{
		this.eventType = SlotEventTypes.BONUS_STARTED;
		this.bHideHUDItems = bHideHUD;
	}
}
/// <summary>
/// Carries the new payline count as given.
/// </summary>
public class SlotEventChangePaylinesBet : SlotEvent
{
	public int paylinesBet;

	public SlotEventChangePaylinesBet(int paylinesBetCount)
	{
		this.eventType = SlotEventTypes.CHANGE_PAYLINES_BET;
		this.paylinesBet = paylinesBetCount;
	}
}
public class SlotEventChangeCoinsBet : SlotEvent
{
	public int coinsBet;

	public SlotEventChangeCoinsBet(int coinsBet)
	{
		this.eventType = SlotEventTypes.CHANGE_COINS_BET;
		this.coinsBet = coinsBet;
	}
}
/// <summary>
/// Carries the credits in and the denomination at the moment a new spin can begin.
/// </summary>
public class SlotEventReadyForNewSpin : SlotEvent
{
	public int creditsIn;
	public int denom;

	public SlotEventReadyForNewSpin(int creditsIn, int denom)
	{
		this.eventType = SlotEventTypes.READY_FOR_NEW_SPIN;
		this.creditsIn = creditsIn;
		this.denom = denom;
	}
}
/// <summary>
/// Reports one line win by the symbol's rank and how many matched, plus whether free spins are
/// running.
/// </summary>
public class SlotEventLinePay : SlotEvent
{
	public int symbolRank;

	public int symbolCount;

	public bool bDoingFreeSpins;

	public SlotEventLinePay(int symbolRank, int symbolCount, bool bDoingFreeSpins)
	{
		this.eventType = SlotEventTypes.LINE_PAY;
		this.symbolRank = symbolRank;
		this.symbolCount = symbolCount;
		this.bDoingFreeSpins = bDoingFreeSpins;
	}
}
/// <summary>
/// Scatter wins carry a symbol count and a credit amount, but no symbol rank.
/// </summary>
public class SlotEventScatterPay : SlotEvent
{
	public int symbolCount;

	public bool bDoingFreeSpins;

	public int credits;

	public SlotEventScatterPay(int symbolCount, bool bDoingFreeSpins, int credits)
	{
		this.eventType = SlotEventTypes.SCATTER_PAY;
		this.symbolCount = symbolCount;
		this.bDoingFreeSpins = bDoingFreeSpins;
		this.credits = credits;
	}
}
/// <summary>
/// Payout for a spin: credits won, credits bet and the settings in force.
/// </summary>
public class SlotEventPayout : SlotEvent
{
	public int creditsPaid;

	public int creditsBet;

	public int denom;

	public bool bDreamWorldOdds;

	public bool bDoingFreeSpins;

	public bool bPaidForSpin;

	/// <summary>
	/// Short form: denom is fixed at 500, both odds and free-spin flags are false and bPaidForSpin
	/// is true; use the six-argument form for other values.
	/// </summary>
	public SlotEventPayout(int creditsWon, int creditsBet)
	{
		this.eventType = SlotEventTypes.PAYOUT;
		this.creditsPaid = creditsWon;
		this.creditsBet = creditsBet;
		this.denom = 500;
		this.bDreamWorldOdds = false;
		this.bDoingFreeSpins = false;
		this.bPaidForSpin = true;
	}

	public SlotEventPayout(int creditsWon, int creditsBet, int denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
	{
		this.eventType = SlotEventTypes.PAYOUT;
		this.creditsPaid = creditsWon;
		this.creditsBet = creditsBet;
		this.denom = denom;
		this.bDreamWorldOdds = bDreamWorld;
		this.bDoingFreeSpins = bDoingFreeSpins;
		this.bPaidForSpin = bPaidForSpin;
	}
}
/// <summary>
/// Reports the credits from a finished free-spin round, with its denomination, odds flag and bonus
/// ID.
/// </summary>
public class SlotEventFreeSpinsEnded : SlotEvent
{
	public int creditsPaid;

	public int denom;

	public bool bDreamWorldOdds;

	public int bonusID;

	public SlotEventFreeSpinsEnded(int credits, int denom, bool bDreamWorld, int bonusID)
	{
		this.creditsPaid = credits;
		this.denom = denom;
		this.bDreamWorldOdds = bDreamWorld;
		this.bonusID = bonusID;
		// eventType is set after the payload here; the order makes no difference because the
		// fields are independent.
		this.eventType = SlotEventTypes.FREE_SPINS_ENDED;
	}
}
/// <summary>
/// Like the free-spins-ended event, with an extra flag for whether free spins were running.
/// </summary>
public class SlotEventBonusEnded : SlotEvent
{
	public int creditsPaid;

	public int denom;

	public bool bDreamWorldOdds;

	public bool bDoingFreeSpins;

	public int bonusID;

	public SlotEventBonusEnded(int credits, int denom, bool bDreamWorld, bool bDoingFreeSpins, int bonusID)
	{
		this.creditsPaid = credits;
		this.denom = denom;
		this.bDreamWorldOdds = bDreamWorld;
		this.bDoingFreeSpins = bDoingFreeSpins;
		this.bonusID = bonusID;
		this.eventType = SlotEventTypes.BONUS_ENDED;
	}
}
/// <summary>
/// An index paired with a 64-bit value, stored as given.
/// </summary>
public class SlotEventBonusSpecial : SlotEvent
{
	public int index;

	public long value;

	public SlotEventBonusSpecial(int index, long value)
	{
		this.eventType = SlotEventTypes.BONUS_SPECIAL;
		this.index = index;
		this.value = value;
	}
}
public class SlotEventShowPaycharts : SlotEvent
{
	public SlotEventShowPaycharts()
	{
		this.eventType = SlotEventTypes.SHOW_PAYCHARTS;
	}
}
public class SlotEventClosePaycharts : SlotEvent
{
	public SlotEventClosePaycharts()
	{
		this.eventType = SlotEventTypes.CLOSE_PAYCHARTS;
	}
}
/// <summary>
/// Carries a bankroll value for the player HUD as a long.
/// </summary>
public class SlotEventForcePlayerHUDBankroll : SlotEvent
{
	public long playerRoll;

	public SlotEventForcePlayerHUDBankroll(long bankroll)
	{
		this.eventType = SlotEventTypes.FORCE_PLAYER_HUD_BANKROLL;
		this.playerRoll = bankroll;
	}
}
/// <summary>
/// Its type value is WARNING_DECISION, not a name built from the class, so receivers match on that.
/// It pairs the yes/no choice with the kind of bet change.
/// </summary>
public class SlotEventChangeBetWarningDecision : SlotEvent
{
	public bool bChange;

	public SlotBetChangeTypes betChangeType;

	public SlotEventChangeBetWarningDecision(bool bChange, SlotBetChangeTypes type)
	{
		this.eventType = SlotEventTypes.WARNING_DECISION;
		this.bChange = bChange;
		this.betChangeType = type;
	}
}
public class SlotEventEnableInput : SlotEvent
{
	public SlotEventEnableInput()
	{
		this.eventType = SlotEventTypes.ENABLE_INPUT;
	}
}
public class SlotEventDisableInput : SlotEvent
{
	public SlotEventDisableInput()
	{
		this.eventType = SlotEventTypes.DISABLE_INPUT;
	}
}
public class SlotEventHandPay : SlotEvent
{
	public SlotEventHandPay()
	{
		this.eventType = SlotEventTypes.HAND_PAY;
	}
}
public class SlotEventDoCashout : SlotEvent
{
	public SlotEventDoCashout()
	{
		this.eventType = SlotEventTypes.DO_CASHOUT;
	}
}
public class SlotEventFinishedLoading : SlotEvent
{
	public SlotEventFinishedLoading()
	{
		this.eventType = SlotEventTypes.FINISHED_LOADING;
	}
}
/// <summary>
/// Carries a signed integer amount, stored without range checks.
/// </summary>
public class SlotEventAdjustPowerMultiplier : SlotEvent
{
	public int amount;

	public SlotEventAdjustPowerMultiplier(int amount)
	{
		this.eventType = SlotEventTypes.ADJUST_POWER_MULTIPLIER;
		this.amount = amount;
	}
}
/// <summary>
/// Its type value is HANDLE_POWER_DATA; it carries a single flag.
/// </summary>
public class SlotEventPowerData : SlotEvent
{
	public bool hyperspinsActive;

	public SlotEventPowerData(bool bHyperspins)
	{
		this.eventType = SlotEventTypes.HANDLE_POWER_DATA;
		this.hyperspinsActive = bHyperspins;
	}
}
/// <summary>
/// The array reference is stored, so sender and receiver share the same array.
/// </summary>
public class SlotEventSaveSpecialData : SlotEvent
{
	public byte[] byteArray;

	public SlotEventSaveSpecialData(byte[] byteArray)
	{
		this.eventType = SlotEventTypes.SAVE_SPECIAL_DATA;
		this.byteArray = byteArray;
	}
}
/// <summary>
/// Like the save event, it holds the caller's array reference rather than a copy.
/// </summary>
public class SlotEventLoadSpecialData : SlotEvent
{
	public byte[] byteArray;

	public SlotEventLoadSpecialData(byte[] byteArray)
	{
		this.eventType = SlotEventTypes.LOAD_SPECIAL_DATA;
		this.byteArray = byteArray;
	}
}
public class SlotEventInsufficientFundsBet : SlotEvent
{
	public SlotEventInsufficientFundsBet()
	{
		this.eventType = SlotEventTypes.INSUFFICIENT_FUNDS_BET;
	}
}
/// <summary>
/// Carries whether the denomination button should be visible.
/// </summary>
public class SlotEventChangeDenomButtonState : SlotEvent
{
	public bool visible;

	public SlotEventChangeDenomButtonState(bool visible)
	{
		this.eventType = SlotEventTypes.CHANGE_DENOM_BUTTON_STATE;
		this.visible = visible;
	}
}

/// <summary>
/// Carries five integer stop values, one per field, copied in argument order.
/// </summary>
public class SlotEventSetCheatForNextSpin : SlotEvent
{
	public int stop1;
	public int stop2;
	public int stop3;
	public int stop4;
	public int stop5;

	public SlotEventSetCheatForNextSpin(int stop1, int stop2, int stop3, int stop4, int stop5)
	{
		this.eventType = SlotEventTypes.SET_CHEAT_FOR_NEXT_SPIN;
		this.stop1 = stop1;
		this.stop2 = stop2;
		this.stop3 = stop3;
		this.stop4 = stop4;
		this.stop5 = stop5;
	}
}
