using UnityEngine;

/// <summary>
/// The hexagonal slot engine: a five-reel game whose reels show three, four, five, four and three
/// cells of a 5 by 7 grid, around the centre cell on reel 2, row 3. A line steps from each reel to
/// a touching cell of the next, and every such path from reel 0 to reel 4 is one of its 36 lines.
///
/// A landing reel reports each of its cells to the game. The game runs its bonuses whole through
/// InitBonus, UpdateBonus, RenderBonusRound and HandleBonusInput, and counts their pays into
/// m_i64BonusWinAmount, which is paid with the spin when the bonus ends. The game draws the
/// dashboard itself from the text fields made here.
/// </summary>
public class PhantomHexSlotGame : PhantomFiveReelConvertedSlotGame
{
	protected const float PAYLINE_SHOW_TIME = 2000.0f;
	
	protected static readonly int[] s_iHexReelStartsOnRow = new int[] { 2, 2, 1, 2, 2 };
	protected static readonly int[] s_iHexReelEndsOnRow = new int[] { 4, 5, 5, 5, 4 };
	
	/// <summary>
	/// The rows of each line, from reel 0 to reel 4.
	/// </summary>
	protected static readonly int[,] s_iHexPaylines = MakeHexPaylines();
	
	public int animatingSymbolCount;
	public PhantomSprite leftStatusText;
	public PhantomSprite centerStatusText;
	public PhantomSprite rightStatusText;
	public PhantomSprite creditsText;
	public PhantomTextArea winText;
	public PhantomTextArea linesText;
	public PhantomTextArea betPerLineText;
	public PhantomTextArea totalBetText;
	public PhantomRect[] dashboardInfoTextRect;
	public PhantomPoint pDashInfoOverlayCoord;
	public PhantomTexture reelPlateFramesTexture;
	
	public bool m_bChangedPaylines;
	public bool m_bShownAllWinningPaylines;
	public bool m_bTournamentMode;
	public float m_fCreditPaidOutTimer;
	public float m_fPaylineChangedTimer;
	public long m_i64FreeSpinWinAmount;
	public int m_iNumberOfFreeSpins;
	protected bool m_bCountingBonusPays;
	
	// The credits and the spin's win, under the names the game reads them by.
	public int m_iCredits { get { return (int)this.m_i64Credits; } }
	public int m_iWinAmount { get { return (int)this.m_i64WinAmount; } }
	
	/// <summary>
	/// A cell of an even reel touches rows r and r + 1 of the next reel, and a cell of an odd reel
	/// rows r - 1 and r. The lines come in the order of their rows.
	/// </summary>
	private static int[,] MakeHexPaylines()
	{
		int[,] lines = new int[36, 5];
		int iLine = 0;
		for (int first = s_iHexReelStartsOnRow[0]; first <= s_iHexReelEndsOnRow[0]; first++)
		{
			for (int steps = 0; steps < 16; steps++)
			{
				int[] rows = new int[5];
				rows[0] = first;
				bool bOnGrid = true;
				for (int reel = 1; reel < 5; reel++)
				{
					rows[reel] = rows[reel - 1] + ((steps >> (4 - reel)) & 1) - ((reel - 1) % 2);
					bOnGrid = bOnGrid && rows[reel] >= s_iHexReelStartsOnRow[reel] && rows[reel] <= s_iHexReelEndsOnRow[reel];
				}
				if (!bOnGrid)
					continue;
				for (int reel = 0; reel < 5; reel++)
					lines[iLine, reel] = rows[reel];
				iLine++;
			}
		}
		return lines;
	}
	
	#region Start
	
	public override void InitGameVariables()
	{
		base.InitGameVariables();
		this.m_iNumberOfPaylines = s_iHexPaylines.GetLength(0);
		this.m_iPaylinesBetCount = this.m_iNumberOfPaylines;
		this.m_iReelStartsOnRowIndex = (int[])s_iHexReelStartsOnRow.Clone();
		this.m_iReelEndsOnRowIndex = (int[])s_iHexReelEndsOnRow.Clone();
	}
	
	/// <summary>
	/// The dashboard's texts: the status line in three parts over the credit and bet figures. The
	/// plate's frame art is missing, so its texture is blank.
	/// </summary>
	public override void InitGraphics()
	{
		base.InitGraphics();
		this.dashboardInfoTextRect = new PhantomRect[] { new PhantomRect(0.0f, 0.74f, 0.33f, 0.05f), new PhantomRect(0.33f, 0.74f, 0.34f, 0.05f), new PhantomRect(0.67f, 0.74f, 0.33f, 0.05f) };
		this.pDashInfoOverlayCoord = this.dashboardInfoTextRect[1].Center();
		this.leftStatusText = this.MakeDashboardSprite(this.dashboardInfoTextRect[0].Center());
		this.centerStatusText = this.MakeDashboardSprite(this.pDashInfoOverlayCoord);
		this.rightStatusText = this.MakeDashboardSprite(this.dashboardInfoTextRect[2].Center());
		this.creditsText = this.MakeDashboardSprite(new PhantomPoint(0.15f, 0.82f));
		this.linesText = this.MakeDashboardTextArea(0.4f);
		this.betPerLineText = this.MakeDashboardTextArea(0.5f);
		this.totalBetText = this.MakeDashboardTextArea(0.6f);
		this.winText = this.MakeDashboardTextArea(0.85f);
		PhantomRect first = this.GetSymbolBoundingRect(0, 1);
		PhantomRect last = this.GetSymbolBoundingRect(this.m_iNumberOfReels - 1, this.m_iNumberOfRows);
		this.reelPlateFramesTexture = new PhantomTexture(new Texture2D(1, 1), last.x + last.w - first.x, last.y + last.h - first.y);
	}
	
	protected PhantomSprite MakeDashboardSprite(PhantomPoint mid)
	{
		PhantomSprite sprite = new PhantomSprite("", this.dashboardFont);
		sprite.SetMidPosition(mid);
		return sprite;
	}
	
	protected PhantomTextArea MakeDashboardTextArea(float x)
	{
		PhantomTextArea text = new PhantomTextArea();
		text.Create(PhantomUtil.CreateRectFromCenterCoord(x, 0.82f, 0.1f, 0.04f));
		text.SetFont(this.dashboardFont);
		return text;
	}
	
	#endregion
	
	#region Game hooks
	
	public virtual void PreSpinCleanUp()
	{
	}
	
	public override void ResetSpinBasedVariables()
	{
		base.ResetSpinBasedVariables();
		this.PreSpinCleanUp();
	}
	
	/// <summary>
	/// A landing reel reports each of its cells, then plays its landing sound once, with its top
	/// row.
	/// </summary>
	public override void PlaySymbolLandingSound()
	{
		int reel = this.m_iCurrentReel;
		for (int row = this.m_iReelStartsOnRowIndex[reel]; row <= this.m_iReelEndsOnRowIndex[reel]; row++)
			this.HandleReelLandedEvent(reel, row);
		this.PlaySymbolLandingSound(reel, this.m_iReelStartsOnRowIndex[reel]);
	}
	
	public virtual void PlaySymbolLandingSound(int reel, int row)
	{
	}
	
	public virtual void HandleReelLandedEvent(int reel, int row)
	{
	}
	
	public virtual bool SymbolAnimatesOnSecondLayer(int symbolType)
	{
		return false;
	}
	
	public virtual string GetFreeSpinMusicSoundFilename()
	{
		return string.Empty;
	}
	
	public virtual string GetTriggeredBonusText()
	{
		return "Bonus Triggered";
	}
	
	public string GetTriggeredFreeSpinsText()
	{
		return "Free Spins Triggered";
	}
	
	public virtual void UpdateFreeSpinsTriggeredState()
	{
	}
	
	#endregion
	
	#region The window and its lines
	
	public override int GetPaylineRow(int reel, int paylineIndex)
	{
		return s_iHexPaylines[paylineIndex, reel];
	}
	
	public int GetTotalNumberOfSymbolsOnReels(int symbol) { return this.GetNumberOfSymbolsOnReels(symbol); }
	public int GetNumberOfSymbolsOnReel(int reel, int symbol, bool bReserved) { return this.GetNumberOfSymbolsOnThisReel(reel, symbol); }
	public int GetSymbolRowOnReel(int reel, int symbol) { return this.GetSymbolsRowOnThisReel(reel, symbol); }
	
	/// <summary>
	/// The animating symbols start their animations again from the first frame.
	/// </summary>
	public void RestartSymbolAnimations()
	{
		for (int i = 0; i < this.animatingSymbols.Length; i++)
		{
			if (this.animatingSymbols[i].IsAnimating())
			{
				this.animatingSymbols[i].SetCurrentFrame(0);
				this.animatingSymbols[i].StartAnimating();
			}
		}
	}
	
	/// <summary>
	/// The game shows its winning lines in turn, PAYLINE_SHOW_TIME each from m_fPaylineChangedTimer;
	/// once the last has had its time, all have been shown. A new set starts from its first.
	/// </summary>
	public void UpdatePaylineLayer()
	{
		if (this.m_bChangedPaylines)
		{
			this.m_bChangedPaylines = false;
			this.m_iCurrentWinningLineIndex = 0;
		}
		if (this.m_iCurrentWinningLineIndex == this.currentWinningLines.Size() - 1 && this.timeGetTime() - this.m_fPaylineChangedTimer >= PAYLINE_SHOW_TIME)
			this.m_bShownAllWinningPaylines = true;
	}
	
	#endregion
	
	#region Bonuses
	
	/// <summary>
	/// The bonus win counts up from nothing.
	/// </summary>
	public override void InitBonus()
	{
		this.m_i64BonusWinAmount = 0;
	}
	
	/// <summary>
	/// The game counts its bonus pays itself; the counter loop plays while there are pays left to
	/// count.
	/// </summary>
	public override void UpdateBonus()
	{
		if (this.m_i64CreditsToPayout > 0 && !this.m_bCountingBonusPays)
		{
			this.m_pCounterLoop.Start(this.GetCounterLoopSFXFilename(CreditCounterLoopTypes.NORMAL), this.GetStingerSFXFilename(CreditCounterLoopTypes.NORMAL), this.GetCounterLoopBeatTime(CreditCounterLoopTypes.NORMAL));
			this.m_bCountingBonusPays = true;
		}
		else if (this.m_i64CreditsToPayout <= 0 && this.m_bCountingBonusPays)
		{
			this.StopCreditCounterLoop();
		}
	}
	
	public void StopCreditCounterLoop()
	{
		this.m_pCounterLoop.Stop();
		this.m_bCountingBonusPays = false;
	}
	
	/// <summary>
	/// The game draws its bonus frames whole.
	/// </summary>
	public override void RenderBonusRound()
	{
	}
	
	/// <summary>
	/// The game reads the mouse itself.
	/// </summary>
	public virtual void HandleBonusInput()
	{
	}
	
	public override void HandleBonusRoundInputEvent(PhantomGUIEvent e)
	{
		this.HandleBonusInput();
	}
	
	/// <summary>
	/// What the bonus counted is paid with the spin's payout, which comes next.
	/// </summary>
	protected override void EndCurrentBonus(long i64CreditsPaid)
	{
		if (this.GetCurrentBonusID() < 0)
			return;
		base.EndCurrentBonus(this.m_i64BonusWinAmount);
		this.m_i64CreditsToPayout += this.m_i64BonusWinAmount;
	}
	
	public float GetLastStateUpdateTimeMS()
	{
		return this.timeGetTime() - this.m_fStateUpdateTimer;
	}
	
	#endregion
	
	#region Render layers
	
	/// <summary>
	/// The hexagonal plate is a frame over the symbols, so the window's dark panel comes first
	/// and the plate after the symbols.
	/// </summary>
	public override void OnGUI()
	{
		if (this.m_eRenderState == RenderStates.SHOWING_PAYCHARTS || this.GetCurrentBonusID() >= 0)
		{
			base.OnGUI();
			return;
		}
		this.RenderPreReelPlateLayer();
		this.RenderPreSymbolLayer();
		this.RenderSymbolsLayer();
		this.RenderSavedSymbolsLayer();
		this.RenderSymbolOverlayLayer();
		this.RenderReelPlateLayer();
		// Where the game draws the frame in its bonus frames.
		this.reelPlateFramesTexture.DrawMid(0.5f, 0.3528646f, null);
		this.RenderCaseDenomination();
		this.RenderGameLogoAndInfoBanners();
		this.RenderSlotCaseButtons();
		this.RenderPaylineLayer();
		this.RenderPaylineOverlayLayer();
		this.RenderCreditAndBetInformation();
		this.RenderDashboardInformationText();
		this.RenderSkittles();
		this.RenderGameOverlay();
	}
	
	public void RenderPreReelPlateLayer()
	{
		base.RenderReelPlateLayer();
	}
	
	/// <summary>
	/// The plate's art is missing.
	/// </summary>
	public override void RenderReelPlateLayer()
	{
	}
	
	public void RenderSymbolsLayer()
	{
		this.RenderSymbols();
	}
	
	/// <summary>
	/// Symbols that animate on the second layer are drawn again over their neighbours.
	/// </summary>
	public override void RenderSymbolOverlayLayer()
	{
		for (int reel = 0; reel < this.m_iNumberOfReels; reel++)
		{
			for (int row = this.m_iReelStartsOnRowIndex[reel]; row <= this.m_iReelEndsOnRowIndex[reel]; row++)
			{
				int iSymbol = this.GetSymbolImageIndex(reel, row);
				if (this.m_eSymbolStates[reel, row] == SymbolStates.ANIMATING && this.SymbolAnimatesOnSecondLayer(iSymbol))
					this.animatingSymbols[iSymbol].DrawMid(this.symbolCoords[reel, row].x, this.symbolCoords[reel, row].y);
			}
		}
	}
	
	#endregion
}
