using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The five-reel slot engine. Unity sends Awake once, then Update and OnGUI every frame. A game
/// fills in the reels, pays and art through the Init hooks, which its own Init calls in order, and
/// its bonuses through the bonus hooks. Credits come and go through SlotEvents; the player acts
/// with the mouse on the slot-case buttons.
///
/// A spin takes its cost, stops every reel at once at random and shows them landing one by one.
/// When the last has landed, the pays and bonuses of the spin run as tasks of one queue: the
/// game's pre-pay bonuses, the payout, then its post-pay bonuses. A post-pay bonus that adds the
/// payout events pays the spin itself, in place of the payout task. Each payout is counted into
/// the credits while the winning lines are shown in turn.
/// </summary>
public partial class PhantomFiveReelConvertedSlotGame : PhantomGame, SlotEventListener
{
	protected const float REEL_SPIN_TIME = 1000.0f;
	protected const float REEL_STOP_INTERVAL = 250.0f;
	protected const float REEL_SYMBOL_SCROLL_TIME = 60.0f;
	protected const float WINNING_LINE_SHOW_TIME = 1000.0f;
	protected const int MAX_SYMBOL_TYPES = 32;
	
	/// <summary>
	/// The rows of each payline, from reel 0 to reel 4. Rows 1 to 3 are the window.
	/// </summary>
	protected static readonly int[,] s_iPaylines = new int[,]
	{
		{ 2, 2, 2, 2, 2 }, { 1, 1, 1, 1, 1 }, { 3, 3, 3, 3, 3 }, { 1, 2, 3, 2, 1 }, { 3, 2, 1, 2, 3 },
		{ 2, 1, 1, 1, 2 }, { 2, 3, 3, 3, 2 }, { 1, 1, 2, 3, 3 }, { 3, 3, 2, 1, 1 }, { 2, 3, 2, 1, 2 },
		{ 2, 1, 2, 3, 2 }, { 1, 2, 2, 2, 1 }, { 3, 2, 2, 2, 3 }, { 1, 2, 1, 2, 1 }, { 3, 2, 3, 2, 3 }
	};
	
	/// <summary>
	/// Cents a credit is worth, for each SlotMachineDenominations value.
	/// </summary>
	protected static readonly int[] s_iDenominationCents = new int[] { 1, 2, 5, 10, 25, 50, 100, 200, 500, 1000, 2500, 5000, 10000 };
	
	/// <summary>
	/// Where each slot-case button is, indexed by its SlotActions value: two rows along the bottom
	/// of the screen. NONE and INSERT_MONEY have no button.
	/// </summary>
	public static readonly PhantomRect[] slotCaseButtonRects = MakeSlotCaseButtonRects();
	
	public SlotTypes m_eSlotType = SlotTypes.PHANTOM_5X3;
	public GameStates m_eGameState = GameStates.INSERTING_MONEY;
	public RenderStates m_eRenderState = RenderStates.SHOWING_REELS;
	
	public SlotReel[] slotReels;
	public PhantomPoint[,] symbolCoords;
	public AnimatingTileMap[] animatingSymbols;
	public int[] iSymbolRank;
	public PhantomFont dashboardFont;
	public PhantomTexture pLeftSkittles;
	public PhantomTexture pRightSkittles;
	public PaylineRenderer paylineRenderer;
	
	public int m_iNumberOfReels;
	public int m_iNumberOfRows;
	public int[] m_iReelStartsOnRowIndex;
	public int[] m_iReelEndsOnRowIndex;
	public int m_iNumberOfPaylines;
	public int m_iPaylinesBetCount;
	public int m_iBetPerLine;
	public int m_iMaxBetPerLine;
	public int m_iNumberOfPaycharts;
	public int m_iCurrentPaychart;
	public int m_iNumberOfNormalPayCounterLoops;
	public int m_iNumberOfSmallPaySounds;
	public int m_iCurrentReel;
	public int m_iCurrentWinningLineIndex;
	public int m_nBonusTriggerSoundsPlayed;
	public int ej;
	
	public long m_i64Credits;
	public long m_i64WinAmount;
	public long m_i64CreditsToPayout;
	public long m_i64BonusWinAmount;
	public SlotMachineDenominations m_eDenomination = SlotMachineDenominations.PENNY;
	public bool bDreamWorld;
	public bool m_bDoingFreeSpins;
	public bool m_bNeedToPlayWinningWildSound;
	public bool m_bDevelopmentModeEnabled;
	public bool m_bAutoInstaSpinsEnabled;
	public float m_fStateUpdateTimer;
	public string m_strEncouragementText = string.Empty;
	
	public PhantomArrayList<WinningLineInfo> currentWinningLines = new PhantomArrayList<WinningLineInfo>();
	
	protected int[,] m_iSymbolPays = new int[MAX_SYMBOL_TYPES, 5];
	protected SymbolStates[,] m_eSymbolStates = new SymbolStates[5, SlotReel.MAX_ROWS];
	protected PhantomArrayList<BonusInformation> m_TaskQueue = new PhantomArrayList<BonusInformation>();
	protected BonusInformation m_pCurrentBonus;
	protected BonusInformation m_pTriggeredBonus;
	protected float m_fSpinStartTime;
	protected int m_iReelsLanded;
	protected long m_i64PayoutTotal;
	protected float m_fPayoutTime;
	protected float m_fPayoutDuration;
	protected float m_fWinningLineTime;
	protected bool m_bReturnToBonusAfterPayout;
	protected SlotCounterLoop m_pCounterLoop = new SlotCounterLoop();
	protected PhantomSample[] m_pSlotSounds = new PhantomSample[(int)SoundTypes.MAX_ENUM];
	protected PhantomSample m_pMusic;
	protected Dictionary<string, PhantomSample> m_PlayedSounds = new Dictionary<string, PhantomSample>();
	protected PhantomText m_pDashboardText;
	protected PhantomTexture m_pPanelTexture;
	
	/// <summary>
	/// The same list as currentWinningLines.
	/// </summary>
	public PhantomArrayList<WinningLineInfo> videoSlotWinningLinesVector
	{
		get { return this.currentWinningLines; }
	}
	
	private static PhantomRect[] MakeSlotCaseButtonRects()
	{
		PhantomRect[] rects = new PhantomRect[(int)SlotActions.FINISH_PAYOUTS + 1];
		for (int i = (int)SlotActions.MAX_BET; i < rects.Length; i++)
		{
			int k = i - (int)SlotActions.MAX_BET;
			rects[i] = new PhantomRect((k % 8) * 0.125f + 0.0025f, 0.86f + (k / 8) * 0.07f, 0.12f, 0.06f);
		}
		return rects;
	}
	
	#region Start
	
	/// <summary>
	/// The slot type is five-reel from the start; a game of another type sets its own before it
	/// calls this.
	/// </summary>
	public virtual void Awake()
	{
		this.Init();
	}
	
	/// <summary>
	/// Joins the game to the casino. The game's own Init goes on to call the other Init hooks.
	/// </summary>
	public virtual void Init()
	{
		SlotEventDispatcher.AddListener(this);
	}
	
	protected virtual void OnDestroy()
	{
		SlotEventDispatcher.RemoveListener(this);
	}
	
	public virtual void InitGameVariables()
	{
		this.m_iNumberOfReels = 5;
		this.m_iNumberOfRows = SlotUtilityFunctions.GetSlotRowCount(this.m_eSlotType);
		this.m_iReelStartsOnRowIndex = new int[] { 1, 1, 1, 1, 1 };
		this.m_iReelEndsOnRowIndex = new int[] { this.m_iNumberOfRows, this.m_iNumberOfRows, this.m_iNumberOfRows, this.m_iNumberOfRows, this.m_iNumberOfRows };
		this.m_iNumberOfPaylines = s_iPaylines.GetLength(0);
		this.m_iPaylinesBetCount = this.m_iNumberOfPaylines;
		this.m_iBetPerLine = 1;
		this.m_iMaxBetPerLine = 10;
		this.m_iNumberOfPaycharts = 1;
		this.m_iNumberOfNormalPayCounterLoops = 1;
		this.symbolCoords = new PhantomPoint[this.m_iNumberOfReels, SlotReel.MAX_ROWS];
		for (int reel = 0; reel < this.m_iNumberOfReels; reel++)
			for (int row = 0; row < SlotReel.MAX_ROWS; row++)
				this.symbolCoords[reel, row] = SlotUtilityFunctions.GetSymbolMidPosition(reel, row, this.m_eSlotType);
	}
	
	public void InitPaylineRenderer()
	{
		this.paylineRenderer = new PaylineRenderer(this);
	}
	
	/// <summary>
	/// Clears the pay table. Every symbol ranks by its own number until the game ranks it.
	/// </summary>
	public virtual void InitSymbolPays()
	{
		this.m_iSymbolPays = new int[MAX_SYMBOL_TYPES, 5];
		this.iSymbolRank = new int[MAX_SYMBOL_TYPES];
		for (int i = 0; i < MAX_SYMBOL_TYPES; i++)
			this.iSymbolRank[i] = i;
	}
	
	public void AddSymbolPay(int symbol, int pay1, int pay2, int pay3, int pay4, int pay5)
	{
		this.m_iSymbolPays[symbol, 0] = pay1;
		this.m_iSymbolPays[symbol, 1] = pay2;
		this.m_iSymbolPays[symbol, 2] = pay3;
		this.m_iSymbolPays[symbol, 3] = pay4;
		this.m_iSymbolPays[symbol, 4] = pay5;
	}
	
	public void InitReels()
	{
		this.slotReels = new SlotReel[this.m_iNumberOfReels];
		for (int reel = 0; reel < this.m_iNumberOfReels; reel++)
			this.slotReels[reel] = new SlotReel();
	}
	
	/// <summary>
	/// The strips are the game's own.
	/// </summary>
	public virtual void InitReelProbs()
	{
	}
	
	/// <summary>
	/// A new machine has nothing saved: every cell of the window shows its reel, still.
	/// </summary>
	public void SetSavedReels()
	{
		this.SetAllSymbolsState(SymbolStates.IDLE);
	}
	
	public virtual void InitBonusCoords()
	{
	}
	
	/// <summary>
	/// The dashboard font, the panel art and the text line that draws them. The art is missing,
	/// so the textures are blank.
	/// </summary>
	public virtual void InitGraphics()
	{
		string strCharacters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz:$.,/'!- ";
		this.dashboardFont = new PhantomFont(new Texture2D(512, 128), 16, 24, strCharacters.Length, 512, 128);
		for (int i = 0; i < strCharacters.Length; i++)
			this.dashboardFont.AddCharacter(strCharacters[i], 14);
		this.m_pDashboardText = new PhantomText(this.dashboardFont);
		this.m_pPanelTexture = new PhantomTexture(new Texture2D(1, 1), 1.0f, 1.0f);
	}
	
	/// <summary>
	/// Loads the machine sounds the game names and starts its music.
	/// </summary>
	public virtual void InitSounds()
	{
		for (int i = 0; i < (int)SoundTypes.NONE; i++)
		{
			string strName = this.GetSlotSoundFilename((SoundTypes)i);
			if (strName.Length > 0)
			{
				this.m_pSlotSounds[i] = new PhantomSample();
				this.m_pSlotSounds[i].LoadSound(strName);
			}
		}
		if (this.GetStoryboardMusicFilename().Length > 0)
		{
			this.m_pMusic = new PhantomSample();
			this.m_pMusic.LoadSound(this.GetStoryboardMusicFilename());
			this.m_pMusic.Loop();
		}
	}
	
	#endregion
	
	#region Game hooks
	
	public virtual void ResetSpinBasedVariables()
	{
	}
	
	public virtual bool PaidForSpin()
	{
		return true;
	}
	
	public virtual int GetMultiplierForPayout()
	{
		return 1;
	}
	
	public virtual void PlaySymbolLandingSound()
	{
	}
	
	public virtual int GetWildSymbol() { return -1; }
	public virtual int GetScatterSymbol() { return -1; }
	public virtual int GetBonusSymbol() { return -1; }
	public virtual int GetFreeSpinSymbol() { return -1; }
	public virtual int GetOnReelsSpecialSymbol() { return -1; }
	public virtual int GetJackpotPaySymbol() { return -1; }
	public virtual bool IsAWildSymbol(int symbol) { return symbol == this.GetWildSymbol(); }
	public virtual bool IsAScatterSymbol(int symbol) { return symbol == this.GetScatterSymbol(); }
	public virtual bool IsABonusSymbol(int symbol) { return symbol == this.GetBonusSymbol(); }
	public virtual bool IsAFreeSpinSymbol(int symbol) { return symbol == this.GetFreeSpinSymbol(); }
	public virtual bool IsAnOnReelsSpecialSymbol(int symbol) { return symbol == this.GetOnReelsSpecialSymbol(); }
	
	public virtual string GetSlotSoundFilename(SoundTypes eSoundType) { return string.Empty; }
	public virtual string GetStoryboardMusicFilename() { return string.Empty; }
	public virtual string GetSmallPaySFXFilename() { return string.Empty; }
	public virtual string GetWinningSymbolSoundFilename() { return string.Empty; }
	public virtual string GetWinningWildSoundFilename() { return string.Empty; }
	public virtual string GetTriggeredFeatureSoundFilename(int triggeringSymbol) { return string.Empty; }
	public virtual string GetCounterLoopSFXFilename(CreditCounterLoopTypes eType) { return string.Empty; }
	public virtual string GetStingerSFXFilename(CreditCounterLoopTypes eType) { return string.Empty; }
	public virtual float GetCounterLoopBeatTime(CreditCounterLoopTypes eType) { return 125.0f; }
	public virtual string GetEncouragementText() { return string.Empty; }
	
	protected virtual void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue)
	{
	}
	
	protected virtual void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue)
	{
	}
	
	public virtual void InitBonus() { }
	protected virtual void InitPostPayoutBonus() { }
	public virtual void UpdatePostPayoutBonus() { }
	public virtual void RenderPostPayoutBonus() { }
	public virtual void InitOnReelsSpecial() { }
	public virtual void UpdateOnReelsSpecial() { }
	public virtual void RenderOnReelsSpecial() { }
	public virtual void UpdateSecondScreenBonus() { }
	public virtual void RenderSecondScreenBonus() { }
	public virtual void HandleBonusRoundInputEvent(PhantomGUIEvent e) { }
	
	/// <summary>
	/// The bonus win counts up from nothing.
	/// </summary>
	public virtual void InitSecondScreenBonus()
	{
		this.m_i64BonusWinAmount = 0;
	}
	
	#endregion
	
	#region Helpers
	
	public float timeGetTime()
	{
		return PhantomUtil.PhantomGetTimeMS();
	}
	
	public void InitPoint(out PhantomPoint p, double x, double y)
	{
		p = new PhantomPoint((float)x, (float)y);
	}
	
	public void InitRect(out PhantomRect r, double x, double y, double w, double h)
	{
		r = new PhantomRect((float)x, (float)y, (float)w, (float)h);
	}
	
	public bool IsPointInRect(PhantomPoint p, PhantomRect r)
	{
		return PhantomUtil.IsPointInRect(p, r);
	}
	
	public PhantomPoint GetRectMidPoint(PhantomRect r)
	{
		return r.Center();
	}
	
	public PhantomPoint GetMousePosition()
	{
		return PhantomUtil.GetCurrentMouseCoord();
	}
	
	public float PHANTOM_MIN(float a, float b) { return Mathf.Min(a, b); }
	public float PHANTOM_MAX(float a, float b) { return Mathf.Max(a, b); }
	public int PHANTOM_MIN(int a, int b) { return System.Math.Min(a, b); }
	public int PHANTOM_MAX(int a, int b) { return System.Math.Max(a, b); }
	
	public string GetFormattedString(int value)
	{
		return StringConverter.ToString(value);
	}
	
	public int GetDenominationCents()
	{
		return s_iDenominationCents[(int)this.m_eDenomination];
	}
	
	public int GetTotalBet()
	{
		return this.m_iPaylinesBetCount * this.m_iBetPerLine;
	}
	
	public void PlaySlotSoundEffect(SoundTypes eSound)
	{
		if (this.m_pSlotSounds[(int)eSound] != null)
			this.m_pSlotSounds[(int)eSound].Play();
	}
	
	#endregion
	
	#region The window
	
	public virtual int GetSymbolImageIndex(int reel, int row)
	{
		return this.slotReels[reel].GetReelSymbol(row);
	}
	
	public PhantomRect GetSymbolBoundingRect(int reel, int row)
	{
		return PhantomUtil.CreateRectFromCenterCoord(this.symbolCoords[reel, row].x, this.symbolCoords[reel, row].y, SlotUtilityFunctions.GetSymbolWidth(this.m_eSlotType), SlotUtilityFunctions.GetSymbolHeight(this.m_eSlotType));
	}
	
	public virtual int GetPaylineRow(int reel, int paylineIndex)
	{
		return s_iPaylines[paylineIndex, reel];
	}
	
	public int GetNumberOfSymbolsOnThisReel(int reel, int symbol)
	{
		int iCount = 0;
		for (int row = this.m_iReelStartsOnRowIndex[reel]; row <= this.m_iReelEndsOnRowIndex[reel]; row++)
			if (this.GetSymbolImageIndex(reel, row) == symbol)
				iCount++;
		return iCount;
	}
	
	public int GetNumberOfSymbolsOnReels(int symbol)
	{
		int iCount = 0;
		for (int reel = 0; reel < this.m_iNumberOfReels; reel++)
			iCount += this.GetNumberOfSymbolsOnThisReel(reel, symbol);
		return iCount;
	}
	
	/// <summary>
	/// The top window row showing the symbol, or -1.
	/// </summary>
	public int GetSymbolsRowOnThisReel(int reel, int symbol)
	{
		for (int row = this.m_iReelStartsOnRowIndex[reel]; row <= this.m_iReelEndsOnRowIndex[reel]; row++)
			if (this.GetSymbolImageIndex(reel, row) == symbol)
				return row;
		return -1;
	}
	
	/// <summary>
	/// Animating and highlighted cells play their symbol's animation; the rest finish the run they
	/// are on and stay still.
	/// </summary>
	public void SetAllSymbolsState(SymbolStates state)
	{
		for (int reel = 0; reel < this.m_iNumberOfReels; reel++)
			for (int row = 0; row < SlotReel.MAX_ROWS; row++)
				this.m_eSymbolStates[reel, row] = state;
		if (this.animatingSymbols != null && state != SymbolStates.ANIMATING && state != SymbolStates.HIGHLIGHTING)
			for (int i = 0; i < this.animatingSymbols.Length; i++)
				this.animatingSymbols[i].SetLoop(false);
	}
	
	protected void SetSymbolToAnimate(int reel, int row)
	{
		this.m_eSymbolStates[reel, row] = SymbolStates.ANIMATING;
		AnimatingTileMap animation = this.animatingSymbols[this.GetSymbolImageIndex(reel, row)];
		animation.SetLoop(true);
		if (!animation.IsAnimating())
			animation.StartAnimating();
	}
	
	public virtual void SetAllWinningSymbolsToAnimate()
	{
		for (int i = 0; i < this.currentWinningLines.Size(); i++)
		{
			WinningLineInfo line = this.currentWinningLines[i];
			if (line.winningLineType == WinningLineTypes.PAYLINE)
			{
				for (int reel = 0; reel < line.winningSymbolCount; reel++)
					this.SetSymbolToAnimate(reel, this.GetPaylineRow(reel, line.paylineIndex));
			}
			for (int j = 0; j < line.symbolsOfInterest.Size(); j++)
				this.SetSymbolToAnimate(line.symbolsOfInterest[j].reel, line.symbolsOfInterest[j].row);
		}
	}
	
	public virtual void AdvanceWinningLines()
	{
		if (this.currentWinningLines.Size() > 0)
			this.m_iCurrentWinningLineIndex = (this.m_iCurrentWinningLineIndex + 1) % this.currentWinningLines.Size();
		this.m_fWinningLineTime = this.timeGetTime();
	}
	
	#endregion
	
	#region Pays
	
	public void ClearWinningLines()
	{
		this.currentWinningLines.Clear();
		this.m_iCurrentWinningLineIndex = 0;
	}
	
	public int GetTotalWinAmount()
	{
		int iTotal = 0;
		for (int i = 0; i < this.currentWinningLines.Size(); i++)
			iTotal += this.currentWinningLines[i].creditsWon;
		return iTotal;
	}
	
	/// <summary>
	/// Reads each bet line from reel 0 rightwards. The first symbol that is not wild names the line,
	/// and wilds stand in for it; a run of wilds at the start pays as wild when that pays more. A
	/// scatter pays only as a scatter. Each win is the table's pay times the bet per line times
	/// the game's multiplier.
	/// </summary>
	public void DoPaylinePayouts()
	{
		for (int line = 0; line < this.m_iPaylinesBetCount; line++)
		{
			int iSymbol = -1;
			int iCount = 0;
			int iWildCount = 0;
			bool bWildInRun = false;
			for (int reel = 0; reel < this.m_iNumberOfReels; reel++)
			{
				int iCell = this.GetSymbolImageIndex(reel, this.GetPaylineRow(reel, line));
				if (this.IsAWildSymbol(iCell))
				{
					if (iWildCount == reel)
						iWildCount++;
					bWildInRun = true;
				}
				else if (iSymbol < 0 && !this.IsAScatterSymbol(iCell))
				{
					iSymbol = iCell;
				}
				else if (iCell != iSymbol)
				{
					break;
				}
				iCount++;
			}
			int iPay = (iSymbol >= 0) ? this.m_iSymbolPays[iSymbol, iCount - 1] : 0;
			int iWildPay = (iWildCount > 0) ? this.m_iSymbolPays[this.GetWildSymbol(), iWildCount - 1] : 0;
			WinningLineInfo info = new WinningLineInfo();
			info.winningLineType = WinningLineTypes.PAYLINE;
			info.paylineIndex = line;
			if (iWildPay > iPay)
			{
				iPay = iWildPay;
				iCount = iWildCount;
				iSymbol = this.GetWildSymbol();
			}
			if (iPay <= 0)
				continue;
			info.winningSymbolCount = iCount;
			info.creditsWon = iPay * this.m_iBetPerLine * this.GetMultiplierForPayout();
			info.text = "Line " + StringConverter.ToString(line + 1) + " Pays " + StringConverter.ToString(info.creditsWon);
			info.AddWinningSymbol(iSymbol);
			if (bWildInRun)
			{
				info.AddWinningSymbol(this.GetWildSymbol());
				this.m_bNeedToPlayWinningWildSound = true;
			}
			this.currentWinningLines.PushBack(info);
			this.m_i64CreditsToPayout += info.creditsWon;
			SlotEventDispatcher.Broadcast(new SlotEventLinePay(this.iSymbolRank[iSymbol], iCount, this.m_bDoingFreeSpins));
		}
	}
	
	/// <summary>
	/// Scatters pay wherever they are in the window: the table's pay for their number times the
	/// total bet and the game's multiplier.
	/// </summary>
	public void SetScatterPayout()
	{
		int iScatter = this.GetScatterSymbol();
		if (iScatter < 0)
			return;
		WinningLineInfo info = new WinningLineInfo();
		info.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		info.AddWinningSymbol(iScatter);
		for (int reel = 0; reel < this.m_iNumberOfReels; reel++)
			for (int row = this.m_iReelStartsOnRowIndex[reel]; row <= this.m_iReelEndsOnRowIndex[reel]; row++)
				if (this.IsAScatterSymbol(this.GetSymbolImageIndex(reel, row)))
					info.AddSymbolOfInterest(reel, row);
		info.winningSymbolCount = info.symbolsOfInterest.Size();
		if (info.winningSymbolCount == 0)
			return;
		info.creditsWon = this.m_iSymbolPays[iScatter, System.Math.Min(info.winningSymbolCount, 5) - 1] * this.GetTotalBet() * this.GetMultiplierForPayout();
		if (info.creditsWon <= 0)
			return;
		info.text = "Scatter Pays " + StringConverter.ToString(info.creditsWon);
		this.currentWinningLines.PushBack(info);
		this.m_i64CreditsToPayout += info.creditsWon;
		SlotEventDispatcher.Broadcast(new SlotEventScatterPay(info.winningSymbolCount, this.m_bDoingFreeSpins, info.creditsWon));
	}
	
	/// <summary>
	/// Counts m_i64CreditsToPayout into the credits over the game's counter loops, showing the
	/// winning lines in turn. A small pay uses the game's small pay sound when it has one. The count
	/// goes back to the running bonus, or on to the next task, when it is done.
	/// </summary>
	protected void StartPayouts(bool bReturnToBonus)
	{
		if (this.m_i64CreditsToPayout <= 0)
		{
			if (!bReturnToBonus)
				this.CheckPayoutStatus();
			return;
		}
		this.m_eGameState = GameStates.SHOWING_PAYOUTS;
		this.m_bReturnToBonusAfterPayout = bReturnToBonus;
		this.m_i64PayoutTotal = this.m_i64CreditsToPayout;
		this.m_fPayoutTime = this.timeGetTime();
		this.m_fWinningLineTime = this.m_fPayoutTime;
		this.m_iCurrentWinningLineIndex = 0;
		this.m_fPayoutDuration = this.m_iNumberOfNormalPayCounterLoops * this.GetCounterLoopBeatTime(CreditCounterLoopTypes.NORMAL);
		if (this.GetSmallPaySFXFilename().Length > 0 && this.m_i64PayoutTotal <= this.m_iNumberOfPaylines * this.m_iMaxBetPerLine)
		{
			this.m_fPayoutDuration = this.m_iNumberOfSmallPaySounds * this.GetCounterLoopBeatTime(CreditCounterLoopTypes.NORMAL);
			this.m_pCounterLoop.Start(this.GetSmallPaySFXFilename(), string.Empty, this.GetCounterLoopBeatTime(CreditCounterLoopTypes.NORMAL));
		}
		else
		{
			this.m_pCounterLoop.Start(this.GetCounterLoopSFXFilename(CreditCounterLoopTypes.NORMAL), this.GetStingerSFXFilename(CreditCounterLoopTypes.NORMAL), this.GetCounterLoopBeatTime(CreditCounterLoopTypes.NORMAL));
		}
		string strWinSound = this.GetWinningSymbolSoundFilename();
		if (strWinSound.Length > 0)
			this.PlaySound(strWinSound);
		if (this.m_bNeedToPlayWinningWildSound && this.GetWinningWildSoundFilename().Length > 0)
			this.PlaySound(this.GetWinningWildSoundFilename());
		this.m_bNeedToPlayWinningWildSound = false;
		if (this.currentWinningLines.Size() > 0)
			this.SetAllWinningSymbolsToAnimate();
	}
	
	/// <summary>
	/// Loads the sound the first time it is played and plays it again after that.
	/// </summary>
	protected void PlaySound(string strName)
	{
		PhantomSample sample;
		if (!this.m_PlayedSounds.TryGetValue(strName, out sample))
		{
			sample = new PhantomSample();
			sample.LoadSound(strName);
			this.m_PlayedSounds[strName] = sample;
		}
		sample.Play();
	}
	
	protected void UpdatePayouts()
	{
		long i64Counted = (long)(this.m_i64PayoutTotal * PhantomUtil.GetTimedProgress(this.m_fPayoutTime, this.m_fPayoutDuration));
		this.CountCredits(i64Counted - (this.m_i64PayoutTotal - this.m_i64CreditsToPayout));
		if (this.currentWinningLines.Size() > 1 && this.timeGetTime() - this.m_fWinningLineTime >= WINNING_LINE_SHOW_TIME)
			this.AdvanceWinningLines();
		if (this.m_i64CreditsToPayout <= 0)
			this.FinishPayouts();
	}
	
	protected void CountCredits(long i64Credits)
	{
		this.m_i64Credits += i64Credits;
		this.m_i64WinAmount += i64Credits;
		this.m_i64CreditsToPayout -= i64Credits;
	}
	
	/// <summary>
	/// Puts the rest of the payout into the credits at once.
	/// </summary>
	protected void FinishPayouts()
	{
		this.CountCredits(this.m_i64CreditsToPayout);
		this.m_pCounterLoop.Stop();
		SlotEventDispatcher.Broadcast(new SlotEventPayout((int)this.m_i64PayoutTotal, this.GetTotalBet(), this.GetDenominationCents(), this.bDreamWorld, this.m_bDoingFreeSpins, this.PaidForSpin()));
		if (this.m_bReturnToBonusAfterPayout)
			this.m_eGameState = GameStates.DOING_BONUS;
		else
			this.CheckPayoutStatus();
	}
	
	#endregion
	
	#region Tasks and bonuses
	
	public PhantomArrayList<BonusInformation> GetRelevantTaskQueue()
	{
		return this.m_TaskQueue;
	}
	
	public void AddBonusToQueue(BonusInformation bonus, PhantomArrayList<BonusInformation> queue)
	{
		queue.PushBack(bonus);
	}
	
	/// <summary>
	/// The ID of the running bonus, or -1.
	/// </summary>
	public int GetCurrentBonusID()
	{
		return (this.m_pCurrentBonus != null) ? this.m_pCurrentBonus.iUniqueID : -1;
	}
	
	/// <summary>
	/// Queues what the landed reels pay and trigger, then starts the first task.
	/// </summary>
	protected void EvaluateSpin()
	{
		this.ClearWinningLines();
		this.m_i64CreditsToPayout = 0;
		PhantomArrayList<BonusInformation> queue = this.GetRelevantTaskQueue();
		this.AddPrePayBonusRoundsToQueue(queue);
		BonusInformation payout = new BonusInformation();
		payout.eTaskType = BonusRoundTasks.PAYOUT;
		queue.PushBack(payout);
		int iPayoutIndex = queue.Size() - 1;
		this.AddPostPayBonusRoundsToQueue(queue);
		for (int i = iPayoutIndex + 1; i < queue.Size(); i++)
		{
			if (queue[i].bAddPaylinePayoutsEvent || queue[i].bAddScatterPayoutsEvent)
			{
				queue.RemoveAt(iPayoutIndex);
				break;
			}
		}
		this.CheckPayoutStatus();
	}
	
	/// <summary>
	/// Ends the running bonus, if any, and starts the next task; with none left the spin is over.
	/// A bonus with a time to show its trigger shows it first, with its line if it asks for it.
	/// </summary>
	public void CheckPayoutStatus()
	{
		this.EndCurrentBonus(0);
		PhantomArrayList<BonusInformation> queue = this.GetRelevantTaskQueue();
		if (queue.Size() == 0)
		{
			this.EndSpin();
			return;
		}
		BonusInformation task = queue[0];
		queue.RemoveAt(0);
		if (task.eTaskType == BonusRoundTasks.PAYOUT)
		{
			this.DoPaylinePayouts();
			this.SetScatterPayout();
			this.StartPayouts(false);
			return;
		}
		if (task.line.symbolsOfInterest.Size() > 0)
		{
			int iSymbol = (task.line.winningSymbolTypes.Size() > 0) ? task.line.winningSymbolTypes[0] : this.GetBonusSymbol();
			string strTriggeredSound = this.GetTriggeredFeatureSoundFilename(iSymbol);
			if (strTriggeredSound.Length > 0)
				this.PlaySound(strTriggeredSound);
		}
		if (task.fTimeToShowTriggered > 0)
		{
			this.m_pTriggeredBonus = task;
			this.m_eGameState = GameStates.SHOWING_BONUS_TRIGGERED;
			this.m_fStateUpdateTimer = this.timeGetTime();
			return;
		}
		this.StartBonus(task);
	}
	
	/// <summary>
	/// Starts a bonus task, once its trigger has been shown.
	/// </summary>
	protected void StartBonus(BonusInformation task)
	{
		this.m_pTriggeredBonus = null;
		this.m_pCurrentBonus = task;
		this.m_eGameState = GameStates.DOING_BONUS;
		this.m_fStateUpdateTimer = this.timeGetTime();
		SlotEventDispatcher.Broadcast(new SlotEventBonusStarted(task.bHideHUDItems));
		this.InitBonus();
		// The bonus may have ended already inside InitBonus.
		if (this.m_pCurrentBonus == task && (task.bAddPaylinePayoutsEvent || task.bAddScatterPayoutsEvent))
			this.StartPayouts(true);
	}
	
	/// <summary>
	/// Ends the second-screen bonus and counts its win into the credits.
	/// </summary>
	public void CheckPostSecondScreenBonusStatus()
	{
		this.EndCurrentBonus(this.m_i64BonusWinAmount);
		this.m_i64CreditsToPayout += this.m_i64BonusWinAmount;
		this.m_i64BonusWinAmount = 0;
		this.StartPayouts(false);
	}
	
	protected virtual void EndCurrentBonus(long i64CreditsPaid)
	{
		if (this.m_pCurrentBonus == null)
			return;
		int iBonusID = this.m_pCurrentBonus.iUniqueID;
		this.m_pCurrentBonus = null;
		SlotEventDispatcher.Broadcast(new SlotEventBonusEnded((int)i64CreditsPaid, this.GetDenominationCents(), this.bDreamWorld, this.m_bDoingFreeSpins, iBonusID));
	}
	
	protected void EndSpin()
	{
		this.m_eGameState = (this.m_i64Credits > 0) ? GameStates.PLACING_BETS : GameStates.INSERTING_MONEY;
		if (this.m_i64WinAmount > 0)
			SlotEventDispatcher.Broadcast(new SlotEventWinningSpin());
		else
			SlotEventDispatcher.Broadcast(new SlotEventLosingSpin());
		SlotEventDispatcher.Broadcast(new SlotEventSpinEnded());
		SlotEventDispatcher.Broadcast(new SlotEventReadyForNewSpin((int)this.m_i64Credits, this.GetDenominationCents()));
	}
	
	#endregion
	
	#region Spins and buttons
	
	/// <summary>
	/// Takes the bet and spins, unless the credits are too few: then the player is asked for
	/// money. Each reel's stop is chosen now; the reels show it as they land.
	/// </summary>
	protected void Spin()
	{
		this.ResetSpinBasedVariables();
		int iCost = this.PaidForSpin() ? this.GetTotalBet() : 0;
		if (this.m_i64Credits < iCost)
		{
			SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
			SlotEventDispatcher.Broadcast(new SlotEventShowInsertMoney(this.m_i64Credits, this.GetDenominationCents()));
			return;
		}
		this.m_i64Credits -= iCost;
		this.m_i64WinAmount = 0;
		this.m_nBonusTriggerSoundsPlayed = 0;
		this.m_iReelsLanded = 0;
		this.m_fSpinStartTime = this.timeGetTime();
		this.m_strEncouragementText = this.GetEncouragementText();
		this.SetAllSymbolsState(SymbolStates.IDLE);
		for (int reel = 0; reel < this.m_iNumberOfReels; reel++)
			this.slotReels[reel].SetReelPosition(Random.Range(0, this.slotReels[reel].GetNumberOfStops()));
		this.m_eGameState = GameStates.SPINNING_REELS;
		this.PlaySlotSoundEffect(SoundTypes.LEVER_PULL);
		SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(this.m_iPaylinesBetCount, this.m_iBetPerLine, iCost == 0));
	}
	
	protected float GetReelLandingTime(int reel)
	{
		return this.m_fSpinStartTime + REEL_SPIN_TIME + reel * REEL_STOP_INTERVAL;
	}
	
	protected void UpdateReels()
	{
		while (this.m_iReelsLanded < this.m_iNumberOfReels && this.timeGetTime() >= this.GetReelLandingTime(this.m_iReelsLanded))
		{
			this.m_iCurrentReel = this.m_iReelsLanded;
			this.m_iReelsLanded++;
			this.PlaySlotSoundEffect(SoundTypes.REEL_STOP);
			this.PlaySymbolLandingSound();
		}
		if (this.m_iReelsLanded == this.m_iNumberOfReels)
			this.EvaluateSpin();
	}
	
	protected bool IsIdle()
	{
		return this.m_eGameState == GameStates.PLACING_BETS || this.m_eGameState == GameStates.INSERTING_MONEY;
	}
	
	/// <summary>
	/// Runs a slot-case button. Bets, pay charts, the denomination, the odds and cash-outs change
	/// only between spins; FINISH_PAYOUTS works only while a payout is counted.
	/// </summary>
	public void HandleSlotAction(SlotActions eAction)
	{
		if (eAction == SlotActions.FINISH_PAYOUTS)
		{
			if (this.m_eGameState == GameStates.SHOWING_PAYOUTS)
				this.FinishPayouts();
			return;
		}
		if (!this.IsIdle())
			return;
		if (this.m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
		{
			if (eAction == SlotActions.SHOW_NEXT_PAYCHART)
				this.m_iCurrentPaychart = (this.m_iCurrentPaychart + 1) % this.m_iNumberOfPaycharts;
			else if (eAction == SlotActions.SHOW_PREVIOUS_PAYCHART)
				this.m_iCurrentPaychart = (this.m_iCurrentPaychart + this.m_iNumberOfPaycharts - 1) % this.m_iNumberOfPaycharts;
			else if (eAction == SlotActions.CLOSE_PAYCHARTS || eAction == SlotActions.SHOW_PAYCHART)
			{
				this.m_eRenderState = RenderStates.SHOWING_REELS;
				SlotEventDispatcher.Broadcast(new SlotEventClosePaycharts());
			}
			return;
		}
		switch (eAction)
		{
		case SlotActions.PLAY_REPEAT_BET:
			this.Spin();
			break;
		case SlotActions.MAX_BET:
			this.SetBet(this.m_iNumberOfPaylines, this.m_iMaxBetPerLine);
			break;
		case SlotActions.BET_ONE_PAYLINE:
			this.SetBet(this.m_iPaylinesBetCount + 1, this.m_iBetPerLine);
			break;
		case SlotActions.BET_ONE_LESS_PAYLINE:
			this.SetBet(this.m_iPaylinesBetCount - 1, this.m_iBetPerLine);
			break;
		case SlotActions.BET_ONE_CREDIT:
			this.SetBet(this.m_iPaylinesBetCount, this.m_iBetPerLine + 1);
			break;
		case SlotActions.BET_ONE_LESS_CREDIT:
			this.SetBet(this.m_iPaylinesBetCount, this.m_iBetPerLine - 1);
			break;
		case SlotActions.SHOW_PAYCHART:
			this.m_iCurrentPaychart = 0;
			this.m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
			SlotEventDispatcher.Broadcast(new SlotEventShowPaycharts());
			break;
		case SlotActions.CHANGE_DENOMINATION:
			this.m_eDenomination = (SlotMachineDenominations)(((int)this.m_eDenomination + 1) % (int)SlotMachineDenominations.MAX_ENUM);
			SlotEventDispatcher.Broadcast(new SlotEventChangeDenom(this.GetDenominationCents()));
			break;
		case SlotActions.CHANGE_PAYBACK_ODDS:
			this.SetDreamWorld(!this.bDreamWorld);
			SlotEventDispatcher.Broadcast(new SlotEventChangePaybackOdds(this.bDreamWorld));
			break;
		case SlotActions.SHOW_INSERT_MONEY:
			SlotEventDispatcher.Broadcast(new SlotEventShowInsertMoney(this.m_i64Credits, this.GetDenominationCents()));
			break;
		case SlotActions.CASH_OUT:
			SlotEventDispatcher.Broadcast(new SlotEventCashOut((int)this.m_i64Credits, this.GetDenominationCents(), this.bDreamWorld, false));
			this.m_i64Credits = 0;
			this.m_eGameState = GameStates.INSERTING_MONEY;
			break;
		}
	}
	
	/// <summary>
	/// Lines stay within 1 to m_iNumberOfPaylines and the bet per line within 1 to m_iMaxBetPerLine.
	/// </summary>
	protected void SetBet(int iLines, int iBetPerLine)
	{
		iLines = System.Math.Clamp(iLines, 1, this.m_iNumberOfPaylines);
		iBetPerLine = System.Math.Clamp(iBetPerLine, 1, this.m_iMaxBetPerLine);
		if (iLines != this.m_iPaylinesBetCount)
		{
			this.m_iPaylinesBetCount = iLines;
			SlotEventDispatcher.Broadcast(new SlotEventChangePaylinesBet(iLines));
		}
		if (iBetPerLine != this.m_iBetPerLine)
		{
			this.m_iBetPerLine = iBetPerLine;
			SlotEventDispatcher.Broadcast(new SlotEventChangeCoinsBet(iBetPerLine));
		}
	}
	
	/// <summary>
	/// The dream-world odds have reel strips of their own.
	/// </summary>
	protected void SetDreamWorld(bool bNewDreamWorld)
	{
		if (bNewDreamWorld == this.bDreamWorld)
			return;
		this.bDreamWorld = bNewDreamWorld;
		this.InitReelProbs();
	}
	
	public void HandleSlotEvent(SlotEvent e)
	{
		switch (e.eventType)
		{
		case SlotEventTypes.INSERT_MONEY:
			SlotEventInsertMoney insert = (SlotEventInsertMoney)e;
			this.m_i64Credits = insert.bIsDelta ? this.m_i64Credits + insert.credits : insert.credits;
			if (this.IsIdle())
			{
				this.m_eGameState = (this.m_i64Credits > 0) ? GameStates.PLACING_BETS : GameStates.INSERTING_MONEY;
				SlotEventDispatcher.Broadcast(new SlotEventReadyForNewSpin((int)this.m_i64Credits, this.GetDenominationCents()));
			}
			break;
		case SlotEventTypes.CHANGE_DENOM:
			int iIndex = System.Array.IndexOf(s_iDenominationCents, ((SlotEventChangeDenom)e).denom);
			if (iIndex >= 0)
				this.m_eDenomination = (SlotMachineDenominations)iIndex;
			break;
		case SlotEventTypes.CHANGE_PAYBACK_ODDS:
			if (this.IsIdle())
				this.SetDreamWorld(((SlotEventChangePaybackOdds)e).bDreamWorld);
			break;
		}
	}
	
	#endregion
	
	#region Frames
	
	/// <summary>
	/// Unity's frame: the sound fades, the game state, then the mouse.
	/// </summary>
	public void Update()
	{
		PhantomSample.UpdateFades();
		this.UpdateGameState();
		if (Input.GetMouseButtonUp(0))
		{
			PhantomGUIEvent e = new PhantomGUIEvent();
			e.eventType = PHANTOM_LB_RELEASED;
			this.HandleInputEvent(e);
		}
	}
	
	/// <summary>
	/// During a bonus the clicks go to the game; otherwise a click on a slot-case button runs it.
	/// </summary>
	protected void HandleInputEvent(PhantomGUIEvent e)
	{
		if (this.m_eGameState == GameStates.DOING_BONUS)
		{
			this.HandleBonusRoundInputEvent(e);
			return;
		}
		for (int i = (int)SlotActions.MAX_BET; i < slotCaseButtonRects.Length; i++)
		{
			if (this.IsPointInRect(this.GetMousePosition(), slotCaseButtonRects[i]))
			{
				this.HandleSlotAction((SlotActions)i);
				return;
			}
		}
	}
	
	public virtual void UpdateGameState()
	{
		this.m_pCounterLoop.Update();
		this.UpdateSymbolOverlayLayer();
		switch (this.m_eGameState)
		{
		case GameStates.SPINNING_REELS:
			this.UpdateReels();
			break;
		case GameStates.SHOWING_PAYOUTS:
			this.UpdatePayouts();
			break;
		case GameStates.SHOWING_BONUS_TRIGGERED:
			if (this.timeGetTime() - this.m_fStateUpdateTimer >= this.m_pTriggeredBonus.fTimeToShowTriggered)
				this.StartBonus(this.m_pTriggeredBonus);
			break;
		case GameStates.DOING_BONUS:
			this.UpdateBonus();
			break;
		}
	}
	
	/// <summary>
	/// The bonus families by the running bonus's ID: 3 after the payout, 1 on the reels, 0 on a
	/// second screen.
	/// </summary>
	public virtual void UpdateBonus()
	{
		switch (this.GetCurrentBonusID())
		{
		case 3: this.UpdatePostPayoutBonus(); break;
		case 1: this.UpdateOnReelsSpecial(); break;
		case 0: this.UpdateSecondScreenBonus(); break;
		}
	}
	
	public virtual void RenderBonusRound()
	{
		switch (this.GetCurrentBonusID())
		{
		case 3: this.RenderPostPayoutBonus(); break;
		case 1: this.RenderOnReelsSpecial(); break;
		case 0: this.RenderSecondScreenBonus(); break;
		}
	}
	
	/// <summary>
	/// Moves the symbol animations on.
	/// </summary>
	public virtual void UpdateSymbolOverlayLayer()
	{
		if (this.animatingSymbols == null)
			return;
		for (int i = 0; i < this.animatingSymbols.Length; i++)
			this.animatingSymbols[i].Update();
	}
	
	/// <summary>
	/// Unity's drawing message: the pay charts, the running bonus's screen, or the reels.
	/// </summary>
	public virtual void OnGUI()
	{
		if (this.m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
		{
			this.RenderPaycharts();
			return;
		}
		if (this.GetCurrentBonusID() >= 0)
		{
			this.RenderBonusRound();
			return;
		}
		this.RenderReelPlateLayer();
		this.RenderCaseDenomination();
		this.RenderGameLogoAndInfoBanners();
		this.RenderSlotCaseButtons();
		this.RenderPreSymbolLayer();
		this.RenderSymbols();
		this.RenderSavedSymbolsLayer();
		this.RenderSymbolOverlayLayer();
		this.RenderPaylineLayer();
		this.RenderPaylineOverlayLayer();
		this.RenderCreditAndBetInformation();
		this.RenderDashboardInformationText();
		this.RenderSkittles();
		this.RenderInsertMoney();
		this.RenderPlayerInformation();
		this.RenderGameOverlay();
		this.RenderJackpotMovie();
		this.RenderHandPayCheck();
	}
	
	#endregion
	
	#region Render layers
	
	/// <summary>
	/// A plain panel of one colour: the art for panels, buttons and lines is missing.
	/// </summary>
	public void DrawPanel(PhantomRect r, PhantomColor color)
	{
		RenderTransform transform = new RenderTransform();
		transform.color = color;
		this.m_pPanelTexture.Draw(r, new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f), transform);
	}
	
	protected void DrawDashboardText(string strText, float x, float y)
	{
		this.m_pDashboardText.SetText(strText);
		this.m_pDashboardText.SetPosition(x, y);
		this.m_pDashboardText.Draw(1.0f);
	}
	
	/// <summary>
	/// The plate art is missing; the window is a dark panel behind the symbols.
	/// </summary>
	public virtual void RenderReelPlateLayer()
	{
		PhantomRect first = this.GetSymbolBoundingRect(0, 1);
		PhantomRect last = this.GetSymbolBoundingRect(this.m_iNumberOfReels - 1, this.m_iNumberOfRows);
		this.DrawPanel(new PhantomRect(first.x, first.y, last.x + last.w - first.x, last.y + last.h - first.y), new PhantomColor(0.1f, 0.1f, 0.1f, 1.0f));
	}
	
	public void RenderCaseDenomination()
	{
		this.DrawDashboardText(StringConverter.ToString(this.GetDenominationCents()) + " CENTS", 0.9f, 0.08f);
	}
	
	/// <summary>
	/// The logo and banners are the game's own art.
	/// </summary>
	public virtual void RenderGameLogoAndInfoBanners()
	{
	}
	
	/// <summary>
	/// Each button is a panel with its action's name; the one under the mouse is lit.
	/// </summary>
	public void RenderSlotCaseButtons()
	{
		PhantomPoint mouse = this.GetMousePosition();
		for (int i = (int)SlotActions.MAX_BET; i < slotCaseButtonRects.Length; i++)
		{
			float fShade = this.IsPointInRect(mouse, slotCaseButtonRects[i]) ? 0.8f : 0.5f;
			this.DrawPanel(slotCaseButtonRects[i], new PhantomColor(fShade, fShade, fShade, 1.0f));
			PhantomPoint mid = slotCaseButtonRects[i].Center();
			this.DrawDashboardText(((SlotActions)i).ToString().Replace('_', ' '), mid.x, mid.y);
		}
	}
	
	public void RenderPreSymbolLayer()
	{
	}
	
	/// <summary>
	/// The window's symbols. A spinning reel scrolls its strip; a landed one shows its cells, less
	/// the hidden ones.
	/// </summary>
	public void RenderSymbols()
	{
		for (int reel = 0; reel < this.m_iNumberOfReels; reel++)
		{
			PhantomRect top = this.GetSymbolBoundingRect(reel, this.m_iReelStartsOnRowIndex[reel]);
			DrawUtils.SetClipRect(new PhantomRect(top.x, top.y, top.w, top.h * (this.m_iReelEndsOnRowIndex[reel] - this.m_iReelStartsOnRowIndex[reel] + 1)));
			bool bSpinning = this.m_eGameState == GameStates.SPINNING_REELS && reel >= this.m_iReelsLanded;
			int iScroll = (int)((this.timeGetTime() - this.m_fSpinStartTime) / REEL_SYMBOL_SCROLL_TIME);
			for (int row = this.m_iReelStartsOnRowIndex[reel]; row <= this.m_iReelEndsOnRowIndex[reel]; row++)
			{
				if (bSpinning)
				{
					SlotReel pReel = this.slotReels[reel];
					int iStop = ((pReel.GetReelPosition() + row - iScroll) % pReel.GetNumberOfStops() + pReel.GetNumberOfStops()) % pReel.GetNumberOfStops();
					this.animatingSymbols[pReel.iReelStrip[iStop]].DrawMid(this.symbolCoords[reel, row].x, this.symbolCoords[reel, row].y);
				}
				else if (!this.slotReels[reel].IsSymbolInvisible(row) && this.m_eSymbolStates[reel, row] != SymbolStates.NOT_SHOWN)
				{
					this.animatingSymbols[this.GetSymbolImageIndex(reel, row)].DrawMid(this.symbolCoords[reel, row].x, this.symbolCoords[reel, row].y);
				}
			}
			DrawUtils.UnSetClipRect();
		}
	}
	
	public void RenderSavedSymbolsLayer()
	{
	}
	
	public virtual void RenderSymbolOverlayLayer()
	{
	}
	
	/// <summary>
	/// While a payout is counted, the winning line shown now; while a bonus's trigger is shown,
	/// its line if it asks for it.
	/// </summary>
	public void RenderPaylineLayer()
	{
		WinningLineInfo line;
		if (this.m_eGameState == GameStates.SHOWING_PAYOUTS && this.currentWinningLines.Size() > 0)
			line = this.currentWinningLines[this.m_iCurrentWinningLineIndex];
		else if (this.m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED && this.m_pTriggeredBonus.bNeedsToShowPaylineInfo)
			line = this.m_pTriggeredBonus.line;
		else
			return;
		if (line.winningLineType == WinningLineTypes.PAYLINE)
			this.paylineRenderer.DrawPayline(line.paylineIndex, line.winningSymbolCount, line.creditsWon, false);
		for (int i = 0; i < line.symbolsOfInterest.Size(); i++)
			this.paylineRenderer.DrawPaybox(line.symbolsOfInterest[i].reel, line.symbolsOfInterest[i].row, (i == 0) ? line.creditsWon : 0, line.payboxColor);
	}
	
	public void RenderPaylineOverlayLayer()
	{
	}
	
	public virtual void RenderCreditAndBetInformation()
	{
		this.DrawDashboardText("CREDITS " + StringConverter.ToString(this.m_i64Credits), 0.15f, 0.82f);
		this.DrawDashboardText("LINES " + StringConverter.ToString(this.m_iPaylinesBetCount) + " BET " + StringConverter.ToString(this.m_iBetPerLine), 0.5f, 0.82f);
		this.DrawDashboardText("WIN " + StringConverter.ToString(this.m_i64WinAmount), 0.85f, 0.82f);
	}
	
	public virtual void RenderDashboardInformationText()
	{
		if (this.m_eGameState == GameStates.SHOWING_PAYOUTS && this.currentWinningLines.Size() > 0)
			this.DrawDashboardText(this.currentWinningLines[this.m_iCurrentWinningLineIndex].text, 0.5f, 0.78f);
		else if (this.m_eGameState == GameStates.SPINNING_REELS)
			this.DrawDashboardText(this.m_strEncouragementText, 0.5f, 0.78f);
	}
	
	/// <summary>
	/// The line bet overlays either side of the reels.
	/// </summary>
	public void RenderSkittles()
	{
		float fOffset = (this.m_iNumberOfReels / 2.0f) * SlotUtilityFunctions.GetSymbolWidth(this.m_eSlotType) + 0.0625f;
		if (this.pLeftSkittles != null)
			this.pLeftSkittles.DrawMid(0.5f - fOffset, 0.5f, null);
		if (this.pRightSkittles != null)
			this.pRightSkittles.DrawMid(0.5f + fOffset, 0.5f, null);
	}
	
	public void RenderInsertMoney()
	{
		if (this.m_eGameState == GameStates.INSERTING_MONEY)
			this.DrawDashboardText("INSERT MONEY", 0.5f, 0.5f);
	}
	
	public void RenderPlayerInformation()
	{
		this.DrawDashboardText("$" + (this.m_i64Credits * this.GetDenominationCents() / 100.0).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), 0.15f, 0.78f);
	}
	
	public virtual void RenderGameOverlay()
	{
	}
	
	/// <summary>
	/// This engine has no jackpot video and no hand pays, so these layers show nothing.
	/// </summary>
	public void RenderJackpotMovie()
	{
	}
	
	public void RenderHandPayCheck()
	{
	}
	
	/// <summary>
	/// One page of the pay table: the pays of every m_iNumberOfPaycharts-th symbol, from the
	/// page's own.
	/// </summary>
	protected void RenderPaycharts()
	{
		this.DrawDashboardText("PAYCHART " + StringConverter.ToString(this.m_iCurrentPaychart + 1) + "/" + StringConverter.ToString(this.m_iNumberOfPaycharts), 0.5f, 0.1f);
		float y = 0.2f;
		for (int symbol = this.m_iCurrentPaychart; symbol < MAX_SYMBOL_TYPES; symbol += this.m_iNumberOfPaycharts)
		{
			if (this.m_iSymbolPays[symbol, 4] == 0)
				continue;
			if (this.animatingSymbols != null && symbol < this.animatingSymbols.Length)
				this.animatingSymbols[symbol].DrawMid(0.3f, y);
			this.DrawDashboardText(StringConverter.ToString(this.m_iSymbolPays[symbol, 2]) + " " + StringConverter.ToString(this.m_iSymbolPays[symbol, 3]) + " " + StringConverter.ToString(this.m_iSymbolPays[symbol, 4]), 0.6f, y);
			y += 0.12f;
		}
		this.RenderSlotCaseButtons();
	}
	
	#endregion
}
