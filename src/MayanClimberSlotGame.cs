using System;
using UnityEngine;
using System.Xml.Serialization;
using Random = UnityEngine.Random;

public partial class MayanClimberSlotGame : PhantomFiveReelConvertedSlotGame
{


    /// <summary>
    /// This is public so other code can read the counter loop count. InitGameVariables copies it
    /// into m_iNumberOfNormalPayCounterLoops.
    /// </summary>
    public const  int 			MAYAN_PP_NUMBER_OF_COUNTER_LOOPS    = 5;
	
    /// <summary>
    /// These are the numbers of bonus items (8) and pyramid steps (19). They size the arrays kept
    /// per bonus item and per pyramid step.
    /// </summary>
    private const int 			MAYAN_PP_BONUS_ITEM_COUNT           = 8;
    private const int 			MAYAN_PP_PYRAMID_STEP_COUNT         = 19;
	
    /// <summary>
    /// These indices are shared by the pay table, the reel strips, iSymbolRank and
    /// animatingSymbols.
    /// </summary>
    private const int 			MAYAN_PP_SYMBOL_ACE             = 0;
    private const int 			MAYAN_PP_SYMBOL_DAGGER          = 1;
    private const int 			MAYAN_PP_SYMBOL_JACK            = 2;
    private const int 			MAYAN_PP_SYMBOL_KING            = 3;
    private const int 			MAYAN_PP_SYMBOL_MASK            = 4;
    private const int 			MAYAN_PP_SYMBOL_NECKLACE        = 5;
    private const int 			MAYAN_PP_SYMBOL_PARROT          = 6;
    private const int 			MAYAN_PP_SYMBOL_QUEEN           = 7;
    private const int 			MAYAN_PP_SYMBOL_SCATTER         = 8;
    private const int 			MAYAN_PP_SYMBOL_WILD            = 9;
    /// <summary>
    /// This is the number of symbol types. It sizes animatingSymbols, so any new symbol needs an
    /// index below it.
    /// </summary>
    private const int 			MAYAN_PP_MAX_SYMBOL_ENUM        = 10;	
	
	public Texture2D _12X18ProgMeterFontTexture	                        = null;
	public Texture2D _32X44MineralAwardFontTexture                      = null;
	public Texture2D _18X26MeterFontTexture                             = null;
	public Texture2D _48X70AwardScreenFontTexture                       = null;
	public Texture2D _50X68NumberFontTexture                            = null;
	public Texture2D _126Symbols000Texture                              = null;
	public Texture2D _126Symbols001Texture                              = null;
	public Texture2D _126Symbols002Texture                              = null;
	public Texture2D _256Symbols000Texture                              = null;
	public Texture2D _256Symbols001Texture                              = null;
	public Texture2D _256Symbols002Texture                              = null;
	public Texture2D BaseAssetsTexture                                  = null;
	public Texture2D CollMultipliers000Texture                          = null;
	public Texture2D CollMultipliers001Texture                          = null;
	public Texture2D CollMultipliers002Texture                          = null;
	public Texture2D LandSymbols000Texture                              = null;
	public Texture2D LineBetOverlayLTexture                             = null;
	public Texture2D LineBetOverlayRTexture                             = null;
	public Texture2D PlateLogo000Texture                                = null;
	public Texture2D BonusAssets1Texture                                = null;
	public Texture2D BonusAssets2Texture                                = null;
	public Texture2D ParrotFlight000Texture                             = null;
	public Texture2D ParrotOnBranch000Texture                           = null;
	public Texture2D ParrotOnBranch001Texture                           = null;
	public Texture2D ParrotOnBranch002Texture                           = null;
	public Texture2D ParrotOnBranch003Texture                           = null;
	public Texture2D MayanBonusBKGTexture                               = null;
	public Texture2D FrontTableTexture                                  = null;
	public Texture2D CoinSprite_64x64_6Texture                          = null;
	public Texture2D GenericShatter000Texture                           = null;
	                                                                    
	protected PhantomTileMap m_pStaticSymbols                           = null;
	protected PhantomTileMap m_pSymbolAnims                             = null;
	protected PhantomTileMap m_pLargeSymbolAnims                        = null;
	
	private bool    m_bDoneACollapse                                    = false;
	private bool    m_bReadyToTurnOffShatters                           = false;
	
	private PhantomTileMap m_pCollapseTileMap                           = null;
	
	private GhostedInteger m_iCollapseMultiplier;
	
	private MAYAN_PP_GAME_STATES m_eSubGameState                        = MAYAN_PP_GAME_STATES.MAYAN_PP_INITIAL_STATE;
	
	private PhantomFont m_pFont12X18ProgMeterFont                       = null;
	private PhantomFont m_pFont18X26MeterFont                           = null;
	private PhantomFont m_pFont48X70AwardScreenFont                     = null;
	private PhantomFont m_pFont50X68NumberFont                          = null;
	
	
	private PhantomBinkVideo m_pBinkScatterKing                         = null;
	
	
	private PhantomSprite m_pSpriteFallDownSteps                        = null;
	private PhantomSprite m_pSpriteIntoTheTemple                        = null;
	
	private PhantomTexture[] m_strSelectScatter                         = new PhantomTexture[2];
	private PhantomTexture m_strProgressMeters                          = null;
	private PhantomTexture[] m_strProgressFill                          = new PhantomTexture[2];
	private PhantomTexture[] m_strMinerals                              = new PhantomTexture[4];
	private PhantomTexture m_strAwardScreen                             = null;
	private PhantomTexture m_strConsolationAwardScreen                  = null;
	private PhantomTexture m_strForegroundGuy                           = null;
	private PhantomTexture[] m_strParrotIdleAnim                        = new PhantomTexture[30];
	private PhantomTexture[] m_strParrotSpeakingAnim                    = new PhantomTexture[30];
	private PhantomTexture m_strFrontTable                              = null;
	private PhantomTexture[] m_strTempleCoinAnim                        = new PhantomTexture[6];
	private PhantomTexture m_strIntroScreen                             = null;
	
	/// <summary>
	/// There are 8 selection items with 3 textures each.
	/// </summary>
	private PhantomTexture[,] m_strSelectionItems                       = new PhantomTexture[8,3];
	private PhantomTexture m_strMayanBonusBackground                    = null;
	private PhantomTexture[] m_strStepMultipliers                       = new PhantomTexture[MAYAN_PP_PYRAMID_STEP_COUNT];
	private PhantomTexture m_strProgressiveAwardScreen                  = null;

    //The fonts we need for text areas
    private PhantomTexture m_strSelectAnItem = null;
	
    //These are the moving things on the screen that we need to track
	private PhantomTexture m_strTempleClimberGuy                        = null;

    //Shattering symbols
	private SMayanClimberShatteringSymbol[,] m_ShatteringSymbols        = new SMayanClimberShatteringSymbol[5, 6];
    /// <summary>
    /// These grids are indexed by reel (5) and row (6), the same as the shattering and landing
    /// grids.
    /// </summary>
    private SMayanClimberDroppingSymbol[,] m_DroppingSymbols            = new SMayanClimberDroppingSymbol[5, 6];
	private PhantomBinkVideo[] m_pBinkSymbolShatters                    = new PhantomBinkVideo[10];

    //Climbers
	private S_MPPClimberGuy m_Climber;

    // Bonus Stuff
    private MAYAN_PP_PROGRESSIVE_BANKS m_eBonusProgressiveBank          = MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SALT;

    private PhantomTexture m_strTempleProgLabel                         = null;
	
	private PhantomTextArea m_pTextBonusAmount                          = null;
	private PhantomTextArea m_pTextBonusProgressiveAmount               = null;
	private PhantomTextArea m_pTextAwardScreenAmount                    = null;
	private PhantomTextArea m_pTextProgressiveWinScreenAmount           = null;
	
	private S_MPPLargeParrot m_BonusPolly;
    private float m_dwLastParrotReleaseTime         = 0;
	private float m_dwTimeTillNextReleasedParrot    = 0;
	
	//These are the on-screen positions for our moving guys
	private PhantomPoint pForegroundGuyStartCoord;
	private PhantomPoint pForegroundGuyEndCoord;
	private PhantomPoint pSelectAnItemCoord;
	private PhantomPoint pClimberOffScreenStartCoord;
	private PhantomPoint pClimberOnFirstStepCoord;
	private PhantomPoint pClimberOnTopCoord;
	private PhantomPoint pBinkFallDownStepsCoord;
	private PhantomPoint pBinkIntoTempleCoord;
	
	private PhantomPoint pConsolationScreenStartCoord;
	private PhantomPoint pConsolationScreenEndCoord;
	private PhantomPoint pProgressiveAwardScreenStartCoord;
	private PhantomPoint pProgressiveAwardScreenEndCoord;
	private PhantomPoint pAwardScreenCoord;
	private PhantomPoint pParrotAnimCoord;
	
	//Come here and fetch me my rects!
	private PhantomRect[] progressiveBankTextRect       = new PhantomRect[4];
	private PhantomRect rAcceptButtonRect;
	private PhantomRect rAwardScreenTextRect;
	private PhantomRect[] rBonusItemRects               = new PhantomRect[MAYAN_PP_BONUS_ITEM_COUNT];
	
	//These ones have been seen to go and fetch their own ball with a stick
	PhantomTextArea[] m_pTextAreaProgressive            = new PhantomTextArea[4];
    
    //These guys are just born to fly
    private PhantomTexture[] m_strClimbToTopPrize       = new PhantomTexture[2];

    //Most multifaceted type of texture yet
    private PhantomTexture[,] m_strPositions            = new PhantomTexture[8, 2];
    private PhantomTexture[] m_strAcceptButton          = new PhantomTexture[2];

    //Because button bank meters are great
    private ProgressiveClass[,] m_pProgressiveJackpot   = new ProgressiveClass[2, 4];
    
    // Choice functionality stuff
    private SSymbolSpot m_SelectedSymbol                = new SSymbolSpot ();
	private S_MPPPickableBonusSymbol[,] m_PickableBonusSymbols  = new S_MPPPickableBonusSymbol[5, 6];
	private S_MPPBankMeter[,] m_BankMeters              = new S_MPPBankMeter[2, 4];
	private S_MPPBonusItem[] m_BonusItems               = new S_MPPBonusItem[MAYAN_PP_BONUS_ITEM_COUNT];
	private GhostedInteger m_iSelectedBonusItem;
    
    //The mutiplier values
	private PhantomFont m_pFontMultiplier               = null;
	

    //This one has moforing textures. I'm not judgingnow. Not judging.
    //Though I really am.
	private PhantomMovingTexture m_pmtBackground        = new PhantomMovingTexture();
	private PhantomMovingTexture m_pmtBonusPopup        = new PhantomMovingTexture();
	private PhantomMovingTexture m_pmtForegroundGuy     = new PhantomMovingTexture();
	private PhantomMovingTexture m_pmtClimberGuy        = new PhantomMovingTexture();
	private PhantomMovingTexture m_pmtBonusAwardScreenAmount = new PhantomMovingTexture();


    //Floating mutiplier values		
	private PhantomArrayList<S_MPPFlippingCoin> m_Coins = new PhantomArrayList<S_MPPFlippingCoin >();
	private PhantomArrayList<S_MPPFlyingParrot> m_FlyingParrots = new PhantomArrayList<S_MPPFlyingParrot >();
	
	/// <summary>
	/// There is one entry per pyramid step, matching MAYAN_PP_PYRAMID_STEP_COUNT, m_pSampleSteps
	/// and pMultiplierCoords.
	/// </summary>
	private S_MPPPyramidMultiplier[] m_PyramidMultipliers = new S_MPPPyramidMultiplier[MAYAN_PP_PYRAMID_STEP_COUNT];

	private GhostedInteger m_iCreditsWonInBonus;
	
    //Whether it was a consolation or a big win
    private bool m_bWonProgressive                               = false;

    //The coordinates for all the multipliers
    private PhantomPoint[] pMultiplierCoords = new PhantomPoint[MAYAN_PP_PYRAMID_STEP_COUNT] ;
    private PhantomRect floatingMultiplierTextRect;
	
    //Text areas to draw floating multipliers on screen
    PhantomTextArea[] m_pTextAreaFloatingMultiplier             = new PhantomTextArea[5];
	
	/// <summary>
	/// There are five floating multiplier slots, matching m_pTextAreaFloatingMultiplier.
	/// </summary>
	private S_MPPFloatingMultiplierValue[] sMultiplierValue     = new S_MPPFloatingMultiplierValue[5];

	private bool[] m_bPlayedStepSound                           = new bool[MAYAN_PP_PYRAMID_STEP_COUNT];

    /***************    VOICE - AMBIENT - SFX  **************
	    m_pSampleGameMusic				Game Music
	    m_pSampleAmb1					Ambient (Background)
	    m_pSampleBonusMusic				Bonus Round Pyramid Music
	    m_pSampleBonusAmb				Bonus Round Ambient Sound

	------------------------------------------
	   SFX SOUND SAMPLES
	------------------------------------------

		m_pSampleScat				-	Scatter Sound		- three reels with scatters
	    m_pSamplePickScatter		-	Scatter making a choice - when player makes a selection
		m_pSampleFallDownStairs		-	When scatter king falls down the stairs during bonus choice
		m_pSampleWinProgressive		-	When player wins the progressive
		m_pSampleParrotLine			-	When parrots say the amount of money player won
		
		m_pSampleBonusTrigger		-	Bonus Trigger Sound - once for every bonus triggering symbol
		m_pSampleSteps				-	When the character moves to the next step - once for every step
		m_pSampleSymbolShatter		-	As the blocks shatter the top two rows - once for every bonus trigger symbol in a row
		m_pSampleRevealItemNumber	-	Plays when the item number is shown during the intro bonus loop -once for every item visible

		m_pSampleBonusPrizeClimbToTop	Played when the prize climbs to the top of the bonus round
		m_pSampleMouseOver				mouse rests over a button or point of interest = mouse solo
		m_pSampleButtonPress			button pressed
	
	**********************************************/
	
	private PhantomSample   m_pSampleBonusMusic                         = null;
	private PhantomSample   m_pSamplePickScatter                        = null;
	private PhantomSample m_pSampleBonusAmb								= null;
	private PhantomSample[] m_pSampleBonusTriggers						= new PhantomSample[5];
	private PhantomSample m_pSampleFallDownStairs						= null;
	private PhantomSample m_pSampleWinProgressive						= null;
	private PhantomSample m_pSampleParrotLine							= null;
	private PhantomSample[] m_pSampleSteps                              = new PhantomSample[MAYAN_PP_PYRAMID_STEP_COUNT];
	private PhantomSample[] m_pSampleSymbolShatter						= new PhantomSample[5];
	private PhantomSample[]	m_pSampleRevealItemNumber					= new PhantomSample[3];
	private PhantomSample m_pSampleBonusPrizeClimbToTop					= null;
	private PhantomSample m_pSampleMouseOver							= null;
	private PhantomSample m_pSampleButtonPress							= null;
	
	
	
	private PhantomBinkVideo[,] m_pBinkBonusSymbolLand                  = new PhantomBinkVideo[5,6];

    private AnimatingTileMap gameLogo;

    /// <summary>
    /// This is set back to true at the start of every spin.
    /// </summary>
    private bool paidForSpin = true;

    public MayanClimberSlotGame()
	{

	}
	
	/// <summary>
	/// Only ID 0 has a name. Every other ID gets an empty string rather than an error.
	/// </summary>
	public static string GetBonusStatsName(int iUniqueID)
	{
		switch(iUniqueID)
		{
			case 0:
				return "Bonus";

			default:
				return string.Empty;
		}
	}
	
	public override void Init()
	{	
		base.Init();

		//Create the symbol selection array
		for (int i = 0; i < 5; i++)
		{
			for (int iYCounter = 0; iYCounter < 6; iYCounter++)
			{
				m_PickableBonusSymbols [i, iYCounter] = new S_MPPPickableBonusSymbol ();
				m_PickableBonusSymbols [i, iYCounter].scatterKingTexture = new PhantomMovingTexture ();
				m_PickableBonusSymbols [i, iYCounter].texture = new PhantomMovingTexture ();

			}
		}

		InitGameVariables();
		
		InitPaylineRenderer();
		
		InitSymbolPays();

		// InitReelProbs indexes slotReels 0 to 4, so the reels must exist before it runs.
		InitReels();
		
		// InitReelProbs gives every reel a random start position.
		InitReelProbs();

	
		SetSavedReels();

		
		InitBonusCoords();
		
		// InitGraphics calls InitBonusGraphics at its end, after the symbol tile maps it may share
		// have been built.
		InitGraphics();
		

		InitSounds();   
		
		InitProgressiveBankroll();

	}


    /*	Reset Spin Based Variables, called once per spin
	    params:
	    return:
    */
	public override void ResetSpinBasedVariables()
	{
		// This runs once per spin. The collapse multiplier restarts at 1, so a multiplier built up
		// by collapses never carries into the next spin.
		m_bDoneACollapse = false;
		m_iCollapseMultiplier = 1;
        paidForSpin = true;
        InitFloatingMultiplier ();
	}
	/*	This function inits game specific variables
		params:
		return:
	*/
	public override void InitGameVariables()
	{
		base.InitGameVariables();
		
		m_eSubGameState = MAYAN_PP_GAME_STATES.MAYAN_PP_INITIAL_STATE;
		
		//default number of bet lines	- 15
		m_iNumberOfPaylines = 15;							
		
		//number of paycharts
		m_iNumberOfPaycharts = 2;
		
		m_iPaylinesBetCount = 15;
		
		//initial bet level per line
		m_iBetPerLine = 5;						
		
		//number of ticks when counter is counting given prize
		m_iNumberOfNormalPayCounterLoops = MAYAN_PP_NUMBER_OF_COUNTER_LOOPS;		
		
		//number of ticks when counter is counting given prize and small sound should be played
		m_iNumberOfSmallPaySounds = 0;			
		
		ej = -1;
		
		m_bDoneACollapse = false;
		
		m_iCollapseMultiplier = 1;
		
        InitFloatingMultiplier ();
	}
	
	/*	This function inits symbol pay values for each symbol
		params:
		return:
	*/
	public override void InitSymbolPays()
	{
		base.InitSymbolPays();
		
		// Each symbol gets five pay values in increasing order of matches. Only parrot and wild
		// have a non-zero value in the second column, and the first column is zero for every
		// symbol.
		AddSymbolPay (MAYAN_PP_SYMBOL_ACE, 0, 0, 5, 25, 50);
		AddSymbolPay (MAYAN_PP_SYMBOL_DAGGER, 0, 0, 5, 35, 75);
		AddSymbolPay (MAYAN_PP_SYMBOL_JACK, 0, 0, 3, 5, 15);
		AddSymbolPay (MAYAN_PP_SYMBOL_KING, 0, 0, 3, 15, 40);
		AddSymbolPay (MAYAN_PP_SYMBOL_MASK, 0, 0, 10, 50, 100);
		AddSymbolPay (MAYAN_PP_SYMBOL_NECKLACE, 0, 0, 10, 75, 125);
		AddSymbolPay (MAYAN_PP_SYMBOL_PARROT, 0, 2, 15, 100, 150);
		AddSymbolPay (MAYAN_PP_SYMBOL_QUEEN, 0, 0, 3, 10, 20);
		AddSymbolPay (MAYAN_PP_SYMBOL_SCATTER, 0, 0, 2, 8, 40);
		AddSymbolPay (MAYAN_PP_SYMBOL_WILD, 0, 5, 25, 200, 750);

		// Only eight symbols are ranked here, from wild (0) down to queen (7). Jack and scatter
		// keep whatever rank the base class set.
		iSymbolRank [9] = 0;
		iSymbolRank [6] = 1;
		iSymbolRank [5] = 2;		
		iSymbolRank [4] = 3;
		iSymbolRank [1] = 4;
		iSymbolRank [0] = 5;
		iSymbolRank [3] = 6;
		iSymbolRank [7] = 7;
	}
	
	/*	Inits the reel odds
		params:
		return:
	*/
	public override void InitReelProbs()
	{   
		base.InitReelProbs ();

		// VALIDATION MODIFICATIONS
		if (bDreamWorld == true)
		{
			// This set of strips is used only when bDreamWorld is true. It differs from the normal
			// set in a handful of positions, such as extra 9 and 8 entries. The pay table and
			// symbol indices are shared, so every value must stay within 0 to 9.
			int[][] reelStrips = new int [][]
			{
				new int [] { 8, 1, 3, 6, 0, 3, 2, 7, 3, 5, 4, 9, 2, 0, 3, 5, 2, 6, 4, 9, 3, 5, 6, 4, 2, 1, 8, 5, 0, 7, 2, 3, 2, 9, 1, 7, 5, 3, 1, 3, 4, 1, 0, 2, 6, 3, 7, 4, 0, 7, 0, 2, 9, 7, 8, 7, 0, 6, 4, 5, 7, 6, 1, 0 },
				new int [] { 8, 1, 3, 6, 9, 3, 2, 7, 3, 5, 4, 9, 2, 0, 8, 5, 2, 6, 4, 9, 3, 5, 6, 4, 2, 1, 7, 5, 0, 7, 2, 3, 2, 9, 1, 7, 5, 3, 1, 3, 4, 1, 0, 2, 6, 3, 7, 4, 0, 7, 0, 2, 0, 7, 8, 7, 0, 6, 4, 5, 7, 6, 1, 0 },
				new int [] { 8, 1, 3, 6, 9, 3, 2, 7, 3, 5, 4, 9, 2, 0, 8, 5, 2, 6, 4, 9, 3, 5, 6, 4, 2, 1, 7, 5, 0, 9, 2, 3, 2, 9, 1, 7, 5, 3, 1, 3, 4, 1, 0, 2, 6, 3, 7, 4, 0, 7, 0, 2, 0, 7, 8, 7, 0, 6, 4, 5, 7, 6, 1, 0 },
				new int [] { 8, 1, 3, 6, 9, 3, 2, 7, 3, 5, 4, 7, 2, 0, 9, 5, 2, 6, 4, 9, 3, 5, 6, 4, 2, 1, 8, 5, 0, 8, 2, 3, 2, 9, 1, 7, 5, 3, 1, 3, 4, 1, 0, 2, 6, 3, 7, 4, 0, 7, 0, 2, 0, 7, 8, 7, 0, 6, 4, 5, 7, 6, 1, 0 },
				new int [] { 8, 1, 3, 6, 0, 3, 2, 7, 3, 5, 4, 9, 2, 0, 3, 5, 2, 6, 4, 2, 3, 5, 6, 4, 8, 1, 7, 5, 0, 7, 2, 3, 2, 9, 1, 9, 5, 3, 1, 3, 4, 1, 0, 2, 6, 3, 7, 4, 0, 7, 0, 2, 0, 7, 8, 7, 0, 6, 4, 5, 7, 6, 1, 0 },
			};
			
			// Each strip holds 64 entries, so the length passed here must match the array.
			// Random.Range with int arguments excludes the upper bound, so the start position is 0
			// to 63.
			slotReels [0].InitReelStrip (reelStrips [0], 64);
			slotReels [0].SetReelPosition (Random.Range (0, 64));
			
			slotReels [1].InitReelStrip (reelStrips [1], 64);
			slotReels [1].SetReelPosition (Random.Range (0, 64));
			
			slotReels [2].InitReelStrip (reelStrips [2], 64);
			slotReels [2].SetReelPosition (Random.Range (0, 64));
			
			slotReels [3].InitReelStrip (reelStrips [3], 64);
			slotReels [3].SetReelPosition (Random.Range (0, 64));
			
			slotReels [4].InitReelStrip (reelStrips [4], 64);
			slotReels [4].SetReelPosition (Random.Range (0, 64));

		}
		else
		{
			// These are the normal reel strips. Every value is a symbol index from the
			// MAYAN_PP_SYMBOL constants, and each strip is exactly 64 entries long.
			int[][] reelStrips = new int [][]
			{
				new int [] { 8, 1, 3, 6, 0, 3, 2, 7, 3, 5, 4, 9, 2, 0, 3, 5, 2, 6, 4, 9, 3, 5, 6, 4, 2, 1, 8, 5, 0, 7, 2, 3, 2, 9, 1, 7, 5, 3, 1, 3, 4, 1, 0, 2, 6, 3, 7, 4, 0, 7, 0, 2, 0, 7, 8, 7, 0, 6, 4, 5, 7, 6, 1, 0 },
				new int [] { 8, 1, 3, 6, 0, 3, 2, 7, 3, 5, 4, 9, 2, 0, 8, 5, 2, 6, 4, 9, 3, 5, 6, 4, 2, 1, 7, 5, 0, 8, 2, 3, 2, 9, 1, 7, 5, 3, 1, 3, 4, 1, 0, 2, 6, 3, 7, 4, 0, 7, 0, 2, 0, 7, 8, 7, 0, 6, 4, 5, 7, 6, 1, 0 },
				new int [] { 8, 1, 3, 6, 0, 3, 2, 7, 3, 5, 4, 9, 2, 0, 8, 5, 2, 6, 4, 9, 3, 5, 6, 4, 2, 1, 7, 5, 0, 8, 2, 3, 2, 9, 1, 7, 5, 3, 1, 3, 4, 1, 0, 2, 6, 3, 7, 4, 0, 7, 0, 2, 0, 7, 8, 7, 0, 6, 4, 5, 7, 6, 1, 0 },
				new int [] { 8, 1, 3, 6, 0, 3, 2, 7, 3, 5, 4, 7, 2, 0, 3, 5, 2, 6, 4, 9, 3, 5, 6, 4, 2, 1, 8, 5, 0, 8, 2, 3, 2, 9, 1, 7, 5, 3, 1, 3, 4, 1, 0, 2, 6, 3, 7, 4, 0, 7, 0, 2, 0, 7, 8, 7, 0, 6, 4, 5, 7, 6, 1, 0 },
				new int [] { 8, 1, 3, 6, 0, 3, 2, 7, 3, 5, 4, 9, 2, 0, 3, 5, 2, 6, 4, 2, 3, 5, 6, 4, 8, 1, 7, 5, 0, 7, 2, 3, 2, 9, 1, 7, 5, 3, 1, 3, 4, 1, 0, 2, 6, 3, 7, 4, 0, 7, 0, 2, 0, 7, 8, 7, 0, 6, 4, 5, 7, 6, 1, 0 },
			};
			
			slotReels [0].InitReelStrip (reelStrips [0], 64);
			slotReels [0].SetReelPosition (Random.Range (0, 64));
			
			slotReels [1].InitReelStrip (reelStrips [1], 64);
			slotReels [1].SetReelPosition (Random.Range (0, 64));
			
			slotReels [2].InitReelStrip (reelStrips [2], 64);
			slotReels [2].SetReelPosition (Random.Range (0, 64));
			
			slotReels [3].InitReelStrip (reelStrips [3], 64);
			slotReels [3].SetReelPosition (Random.Range (0, 64));
			
			slotReels [4].InitReelStrip (reelStrips [4], 64);
			slotReels [4].SetReelPosition (Random.Range (0, 64));
		
        }
	}
	
	/*	This function sets all graphics for the game
		params:
		return:
	*/
	public override void InitGraphics() {
		
		base.InitGraphics();
		
		int iCounter;
		int iXCounter;
		int iYCounter = 0;
		
		// 0.16666667 times 4 gives a height of about 0.667 of the screen for the line bet
		// overlays.
		pLeftSkittles = new PhantomTexture (LineBetOverlayLTexture, 0.125f, 0.16666667f * 4);
		pRightSkittles = new PhantomTexture (LineBetOverlayRTexture, 0.125f, 0.16666667f * 4);

		// MAYAN - load the number 126 symbol files
		m_pStaticSymbols = new PhantomTileMap (new PhantomTexture (LandSymbols000Texture), SlotUtilityFunctions.GetSymbolWidth (m_eSlotType), SlotUtilityFunctions.GetSymbolHeight (m_eSlotType), 126, 126, 8, 2, 1, 1024, 256);
		
        //Make the animated symbols
        //These symbols are an 8 by 8 layout.
		m_pSymbolAnims = new PhantomTileMap (new PhantomTexture (_126Symbols000Texture), SlotUtilityFunctions.GetSymbolWidth (m_eSlotType), SlotUtilityFunctions.GetSymbolHeight (m_eSlotType), 126, 126, 8, 8, 1, 1024, 1024);
        
		m_pSymbolAnims.AddTexture( new PhantomTexture(_126Symbols001Texture), 8, 8, 1024, 1024);
        
		m_pSymbolAnims.AddTexture( new PhantomTexture(_126Symbols002Texture), 8, 8, 1024, 1024);
		
		// MAYAN - load the number 256 symbol files
		m_pLargeSymbolAnims = new PhantomTileMap (new PhantomTexture (_256Symbols000Texture), (0.25f * SlotUtilityFunctions.GetSymbolSizeRatio (m_eSlotType).x), (0.333333343f * SlotUtilityFunctions.GetSymbolSizeRatio (m_eSlotType).y), 254, 254, 4, 4, 1, 1024, 1024);
       
        //These symbols are a 4 by 4 layout and have a total size of 254 by 254 pixels
		m_pLargeSymbolAnims.AddTexture (new PhantomTexture (_256Symbols001Texture), 4, 4, 1024, 1024);
		m_pLargeSymbolAnims.AddTexture (new PhantomTexture (_256Symbols002Texture), 4, 4, 1024, 1024);

        //Animated symbols have to be initialized, and we have to make a new one of each type
        animatingSymbols = new AnimatingTileMap[MAYAN_PP_MAX_SYMBOL_ENUM];
		
		// MAYAN - load the symbol files - some have a static only, some a static with anims
		animatingSymbols[0] = new AnimatingTileMap(m_pStaticSymbols, m_pSymbolAnims, 0, 0, 15, 15);
		animatingSymbols[1] = new AnimatingTileMap(m_pStaticSymbols, m_pSymbolAnims, 1, 16, 31, 15);
		// This symbol has no animation map, so only its static tile is ever drawn.
		animatingSymbols[2] = new AnimatingTileMap(m_pStaticSymbols, null, 2, 0, 30, 15);	// STILL
		animatingSymbols[3] = new AnimatingTileMap(m_pStaticSymbols, m_pSymbolAnims, 3, 32, 47, 15);
		animatingSymbols[4] = new AnimatingTileMap(m_pStaticSymbols, m_pSymbolAnims, 4, 48, 63, 15);
		animatingSymbols[5] = new AnimatingTileMap(m_pStaticSymbols, m_pSymbolAnims, 5, 64, 79, 15);
		animatingSymbols[6] = new AnimatingTileMap(m_pStaticSymbols, m_pSymbolAnims, 6, 80, 111, 15);
		animatingSymbols[7] = new AnimatingTileMap(m_pStaticSymbols, null, 7, 0, -1, 15);	// STILL
		// The scatter is the only symbol that animates from the large tile map. It plays frames 15
		// to 40 there instead of from the 126 pixel sheets.
		animatingSymbols[8] = new AnimatingTileMap(m_pStaticSymbols, m_pLargeSymbolAnims, 8, 15, 40, 15);
		animatingSymbols[9] = new AnimatingTileMap(m_pStaticSymbols, m_pSymbolAnims, 9, 112, 143, 15);

	    	iCounter = 0;
	
		//Init the symbol smash prebuffer.
		//As you can see this is just a group of 30 symbols for the bink
		for (iXCounter = 0; iXCounter < 5; iXCounter++)
		{
			for(iYCounter = 0; iYCounter < 6; iYCounter++)
			{
				m_pBinkBonusSymbolLand [iXCounter, iYCounter] = new PhantomBinkVideo ();
				// Each of the 30 grid positions gets its own video, so landing effects on
				// different cells can play independently. It loads only the first two large
				// sheets.
				m_pBinkBonusSymbolLand[iXCounter, iYCounter].LoadTileMap (_256Symbols000Texture, (0.25f * SlotUtilityFunctions.GetSymbolSizeRatio (m_eSlotType).x), (0.333333343f * SlotUtilityFunctions.GetSymbolSizeRatio (m_eSlotType).y), 256, 256, 4, 4, 1, 1024, 1024);
				m_pBinkBonusSymbolLand[iXCounter, iYCounter].AddTexture (_256Symbols001Texture, 4, 4, 1024, 1024);
				m_pBinkBonusSymbolLand[iXCounter, iYCounter].MakeATM(0, 14, 15, false);
				iCounter++;
			}
		}

        //New plate logo instance. Because we are domestic. And we do what we want.
        gameLogo = new AnimatingTileMap(new PhantomTileMap(PlateLogo000Texture, 0.248046875f, 0.049479168f, 254, 38, 4, 11, 1, 1024, 512), 0, 41, 15f, true, 5000, 0, 0);

        //Make the collapse tilemap for the reels.
        //This is a 4 by 2 grid so the animeted symbols for the reels can fit properly.
        m_pCollapseTileMap = new PhantomTileMap(GenericShatter000Texture, 0.25f * SlotUtilityFunctions.GetSymbolSizeRatio(m_eSlotType).x, 0.666666687f * SlotUtilityFunctions.GetSymbolSizeRatio(m_eSlotType).y, 256, 512, 4, 2, 1, 1024, 1024);

        //Give every shattering symbol its shatter sprite and its symbol sprite.
        for (iXCounter = 0; iXCounter < 30; iXCounter++)
		{
			// Maps a flat counter 0..29 onto the 5 by 6 grid: the column is iXCounter / 6 and the
			// row is iXCounter % 6. For example, 13 becomes [2, 1] and 29 becomes [4, 5]. Changing
			// the grid size means changing both the 30 and the 6.
			m_ShatteringSymbols [iXCounter / 6, iXCounter % 6].texture = new PhantomSprite (m_pCollapseTileMap);
			m_ShatteringSymbols[iXCounter / 6, iXCounter % 6].symbolTexture = new PhantomSprite (m_pStaticSymbols);
		}
		
		//Load the static and moving graphics
		InitBonusGraphics();
	}
	
	
}
