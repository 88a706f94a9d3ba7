/*
 * Runs a five-reel hexagonal slot game with two bonus rounds, both chosen after a spin by where a
 * bonus symbol lands on the middle reel. A bonus in the center cell (reel 2, row 3) starts a
 * rotation bonus. The center turns wild, and the twelve cells around it shift one step along a
 * fixed ring up to twelve times, with lines repaid after each shift. A bonus elsewhere on that
 * reel, with a wild showing, makes each wild spread to one random neighbor cell. Init builds
 * reels, graphics and sounds in an order the later steps rely on. InitBonus sets up a round,
 * UpdateBonus and HandleBonusInput advance it, and the render overrides draw it.
 */
using UnityEngine;
using System;

/// <summary>
/// Every 5x7 grid below is indexed [reel, row]. For each reel only the rows from
/// m_iReelStartsOnRowIndex to m_iReelEndsOnRowIndex are used, and every loop over sprites keeps to
/// those bounds because cells outside them are never filled.
/// </summary>
public class RichesofRaSlotGame : PhantomHexSlotGame
{
		/// <summary>
		/// Symbol ids index m_strLiftedSymbolTextures, m_strRegularSymbolTextures,
		/// animatingSymbols, iSymbolRank and the sound table in GetWinningSymbolSoundFilename, so
		/// all of these must keep the same order.
		/// </summary>
		public const int RICHES_OF_RA_SYMBOL_ANKH = 0;
		public const int RICHES_OF_RA_SYMBOL_BIRD = 1;
		public const int RICHES_OF_RA_SYMBOL_BONUS = 2;
		public const int RICHES_OF_RA_SYMBOL_FIREPOT = 3;
		public const int RICHES_OF_RA_SYMBOL_RA_EYE = 4;
		public const int RICHES_OF_RA_SYMBOL_RA_TABLET = 5;
		public const int RICHES_OF_RA_SYMBOL_SCARAB = 6;
		public const int RICHES_OF_RA_SYMBOL_SCATTER = 7;
		public const int RICHES_OF_RA_SYMBOL_SNAKE = 8;
		public const int RICHES_OF_RA_SYMBOL_SUN = 9;
		public const int RICHES_OF_RA_SYMBOL_WILD = 10;
		public const int RICHES_OF_RA_SYMBOL_COUNT = 11;
		/// <summary>
		/// Integer forms of the sub-game states. m_eSubGameState itself is stored as the
		/// RichesofRaStates enum, and the code here assigns the enum values directly.
		/// </summary>
		public const int RICHES_OF_RA_INITIAL_STATE = 0;
		public const int RICHES_OF_RA_STATE_SPREADING_WILDS = 1;
		public const int RICHES_OF_RA_STATE_ROTATING = 2;
		public const int RICHES_OF_RA_STATE_PAYING = 3;
		public const int RICHES_OF_RA_STATE_SHOWING_TOTAL_WON = 4;
		public const int RICHES_OF_RA_STATE_FADING_BACK_TO_NORMAL_PLAY = 5;
		/// <summary>
		/// Bonus ids are stored in BonusInformation.iUniqueID when a round is queued, and they are
		/// compared with GetCurrentBonusID to pick which branch of InitBonus, UpdateBonus,
		/// RenderBonusRound and HandleBonusInput runs.
		/// </summary>
		public const int RICHES_OF_RA_BONUS_WILD_SPREAD = 0;
		public const int RICHES_OF_RA_BONUS_ROTATE_REPAY = 1;
		/// <summary>
		/// Values held in m_iBonusRotateState during the rotation bonus: PAYING_OUT while lines
		/// pay, SPINNING while the ring sprites move.
		/// </summary>
		public const int ROR_ROTATE_STATE_PAYING_OUT = 0;
		public const int ROR_ROTATE_STATE_SPINNING = 1;
		/// <summary>
		/// These two counts are copied into the base class fields m_iNumberOfNormalPayCounterLoops
		/// and m_iNumberOfSmallPaySounds by InitGameVariables.
		/// </summary>
		public const int RICHES_OF_RA_NUMBER_OF_COUNTER_LOOPS = 3;
		public const int RICHES_OF_RA_NUMBER_OF_SMALL_PAY_SOUNDS = 3;
		public const int RICHES_OF_RA_NUMBER_OF_BONUS_TRIGGERS = 5;
		// Member variables
		protected RichesofRaStates m_eSubGameState;
		protected Boolean m_bDevelopmentModeEnabled;
		protected Boolean m_bAutoInstaSpinsEnabled;
		/// <summary>
		/// Number of ring rotations started in the current rotation bonus. It runs from 0 to 12,
		/// and the on-screen counter shows 12 minus this value.
		/// </summary>
		protected Int32 m_iCurrentRaRotationIndex;
		/// <summary>
		/// Switches to SPINNING while any rotating sprite is fully opaque, and back to PAYING_OUT
		/// once they have all faded out and the rotation has been written to the reels.
		/// </summary>
		protected Int32 m_iBonusRotateState;
		/// <summary>
		/// True while the reels hold the committed result of the last rotation. It is cleared when
		/// a rotation animation starts and set again when UpdateBonus writes the shifted symbols
		/// back. Payout and the next rotation both wait on it.
		/// </summary>
		protected Boolean bUpdatedRotatedSymbols;
		protected PhantomTileMap m_pStaticSymbolTilemap;
		protected PhantomTileMap m_pSymbolTilemap;
		protected PhantomTileMap m_pBonusSymbolTilemap;
		/// <summary>
		/// The light beam shown over the middle reel when a bonus symbol lands there. It is faded
		/// out before each spin and when a bonus starts.
		/// </summary>
		protected PhantomTileMap m_pmtLightBeamTilemap;
		protected PhantomSprite m_pmtLightBeam;
		protected PhantomSample m_pSampleBonusTrigger;
		protected PhantomSample m_pSampleInGameTrigger;
		protected PhantomSample m_pSampleBonusMusic;
		protected PhantomSample m_pSampleTilesMoveLoop;
		protected PhantomSample m_pSampleTilesStop;
		protected PhantomTexture m_pAwardScreenTexture;
		protected PhantomSprite m_pAwardScreenSprite;
		protected PhantomSprite m_pAwardScreenText;
		protected PhantomTexture m_pBonusMeterTexture;
		protected PhantomSprite m_pBonusMeterSprite;
		protected PhantomSprite m_pBonusMeterText;
		/// <summary>
		/// A single animating tilemap shared by all 35 overlay sprites, so every wild overlay shows
		/// the same frame at the same time.
		/// </summary>
		protected AnimatingTileMap m_pWildOverlayAnimTilemap;
		protected PhantomTileMap m_pGameLogoTilemap;
		protected AnimatingTileMap m_pGameLogoAnimTilemap;
		protected PhantomSprite m_pGameLogoSprite;
		protected PhantomSprite m_pRemainingRotationSprite;
		/// <summary>
		/// Cells that show a wild on top of their real symbol. GetSymbolImageIndex reads this grid,
		/// the spread bonus sets it, and ResetSpinBasedVariables clears it before each spin.
		/// </summary>
		protected Boolean[,] m_bSymbolHasTurnedWild = new Boolean[5, 7];
		/// <summary>
		/// Marks the twelve ring cells that move in the rotation bonus. These cells are drawn with
		/// the lifted texture while rotating, and all other cells use the regular one.
		/// </summary>
		protected Boolean[,] m_bSymbolSpotsRotate = new Boolean[5, 7];
		/// <summary>
		/// Both of these grids are cleared at the start of each spread bonus and then set for each
		/// cell a wild spreads onto.
		/// </summary>
		protected Boolean[,] m_bWaitingToSpreadWild = new Boolean[5, 7];
		protected Boolean[,] m_bNeedToPlayWildLand = new Boolean[5, 7];
		/// <summary>
		/// Snapshot of the visible reel symbols taken before a rotation. The commit in UpdateBonus
		/// reads it so that each ring cell takes its predecessor's old symbol and is not affected
		/// by writes made earlier in the same loop.
		/// </summary>
		protected Int32[,] m_iPreRotateSymbols = new Int32[5, 7];
		/// <summary>
		/// For each source cell, the list of neighbor cells a wild there may spread to, as (reel,
		/// row) points. Cells with no entries keep an empty list, and CanWildSpread then returns
		/// false for them.
		/// </summary>
		protected PhantomArrayList<PhantomPoint>[,] m_AvailableSpreadToSpots = new PhantomArrayList<PhantomPoint>[5, 7];
		/// <summary>
		/// The twelve ring cells around the center, in the order symbols travel. Entry k moves to
		/// entry (k+1) mod 12, so the last entry wraps back to the first.
		/// </summary>
		protected PhantomPoint[] m_RaRotationPath = new PhantomPoint[12];
		/// <summary>
		/// One sprite per visible cell, used to draw the rotation animation over the reels. Cells
		/// outside the reel row ranges stay null.
		/// </summary>
		protected PhantomSprite[,] m_pmtRotatingSymbols = new PhantomSprite[5, 7];
		/// <summary>
		/// Two images per symbol cut from the same sheet. Each lifted rect sits one tile width
		/// (0.15429688) to the right of its regular rect.
		/// </summary>
		protected PhantomTexture[] m_strLiftedSymbolTextures = new PhantomTexture[RICHES_OF_RA_SYMBOL_COUNT];
		protected PhantomTexture[] m_strRegularSymbolTextures = new PhantomTexture[RICHES_OF_RA_SYMBOL_COUNT];
		/// <summary>
		/// One sample per cell. It is played when a wild spreads onto that cell.
		/// </summary>
		protected PhantomSample[,] m_pSampleWildLand = new PhantomSample[5, 7];
		/// <summary>
		/// Loaded by InitSounds under the names RORWin1 to RORWin3.
		/// </summary>
		protected PhantomSample[] m_pSampleSliderWin = new PhantomSample[3];
		protected PhantomSprite m_pWinTextSprite;
		protected PhantomSprite[,] m_pmtWildOverlays = new PhantomSprite[5, 7];
		/// <summary>
		/// Source textures for InitGraphics. They must be assigned before Init runs, since the
		/// tilemaps and sub-textures are built from them there.
		/// </summary>
		public Texture2D texture_StaticSymbol;
		public Texture2D texture_SymbolAnim0;
		public Texture2D texture_SymbolAnim1;
		public Texture2D texture_SymbolAnim2;
		public Texture2D texture_BonusSymbolAnim0;
		public Texture2D texture_BonusSymbolAnim1;
		public Texture2D texture_LightBeam0;
		public Texture2D texture_LightBeam1;
		public Texture2D texture_AssetSheet;
		public Texture2D texture_GameLogoAnim0;
		public Texture2D texture_GameLogoAnim1;
		public Texture2D texture_GameLogoAnim2;
		public RichesofRaSlotGame () : base()
		{
		}

		/// <summary>
		/// Only id 0 has a stats name. Any other id returns an empty string.
		/// </summary>
		public static String GetBonusStatsName (Int32 iUniqueID)
		{
				switch (iUniqueID) {
				case 0:
						return "Bonus";
				}
				return "";
		}

		// Virtual function overrides
		public override void Awake ()
		{
				// The slot type is set before base.Awake runs, so anything base.Awake does with
				// m_eSlotType sees the hex type.
				this.m_eSlotType = SlotTypes.PHANTOM_HEX;
				base.Awake ();
		}

		public override void Init ()
		{
				// The order matters: InitGraphics reads each reel's visible symbols to build the
				// rotating sprites, so it must come after InitReels, InitReelProbs and
				// SetSavedReels.
				base.Init ();
				this.InitGameVariables ();
				this.InitPaylineRenderer ();
				this.InitSymbolPays ();
				this.InitReels ();
				this.InitReelProbs ();
				this.SetSavedReels ();
				this.InitBonusCoords ();
				this.InitGraphics ();
				this.InitSounds ();
		}

		public override void InitGameVariables ()
		{
				base.InitGameVariables ();
				this.m_eSubGameState = RichesofRaStates.INITIAL_STATE;
				this.animatingSymbolCount = RICHES_OF_RA_SYMBOL_COUNT;
				// 36 lines at 5 per line, so the full bet shown by RenderCreditAndBetInformation
				// is 36 * 5 = 180.
				this.m_iNumberOfPaylines = 36;
				this.m_iNumberOfPaycharts = 3;
				this.m_iPaylinesBetCount = 36;
				this.m_iBetPerLine = 5;
				this.m_iNumberOfSmallPaySounds = RICHES_OF_RA_NUMBER_OF_SMALL_PAY_SOUNDS;
				this.m_iNumberOfNormalPayCounterLoops = RICHES_OF_RA_NUMBER_OF_COUNTER_LOOPS;
				this.m_bDevelopmentModeEnabled = false;
				this.m_bAutoInstaSpinsEnabled = false;
				// A fresh list is made for every cell each time this runs, so repeated
				// initialization cannot stack duplicate spread targets.
				Int32 i = 0;
				while (i < 5) {
						Int32 j = 0;
						while (j < 7) {
								this.m_bSymbolHasTurnedWild [i, j] = false;
								this.m_AvailableSpreadToSpots [i, j] = new PhantomArrayList<PhantomPoint> ();
								this.m_AvailableSpreadToSpots [i, j].Clear ();
								j++;
						}
						i++;
				}
				// These must run after the loop above, because they PushBack into the lists it
				// creates.
				this.FillReel1SpreadPaths ();
				this.FillReel2SpreadPaths ();
				this.FillReel3SpreadPaths ();
				this.FillReel4SpreadPaths ();
				this.FillReel5SpreadPaths ();
		}

		public override void InitSymbolPays ()
		{
				base.InitSymbolPays ();
				// Ranks are set for nine symbols. Bonus (2) and snake (8) get no rank here and
				// keep whatever the base class gave them.
				this.iSymbolRank [10] = 0;
				this.iSymbolRank [4] = 1;
				this.iSymbolRank [5] = 2;
				this.iSymbolRank [0] = 3;
				this.iSymbolRank [9] = 4;
				this.iSymbolRank [6] = 5;
				this.iSymbolRank [3] = 6;
				this.iSymbolRank [1] = 7;
				this.iSymbolRank [7] = 8;
				// Each call registers a symbol id followed by five pay values. The bonus symbol
				// gets all zeros, and the wild has the largest values.
				this.AddSymbolPay (0, 0, 0, 8, 40, 175);
				this.AddSymbolPay (1, 0, 1, 2, 10, 75);
				this.AddSymbolPay (2, 0, 0, 0, 0, 0);
				this.AddSymbolPay (3, 0, 0, 5, 10, 100);
				this.AddSymbolPay (4, 0, 0, 10, 75, 200);
				this.AddSymbolPay (5, 0, 0, 10, 75, 200);
				this.AddSymbolPay (6, 0, 0, 5, 30, 125);
				this.AddSymbolPay (7, 0, 2, 5, 20, 75);
				this.AddSymbolPay (8, 0, 1, 2, 5, 50);
				this.AddSymbolPay (9, 0, 0, 8, 30, 150);
				this.AddSymbolPay (10, 0, 0, 50, 1000, 2000);
		}

		public override void InitReelProbs ()
		{
				base.InitReelProbs ();
				// Each strip has 128 symbol ids from the constants above, and 128 is passed to
				// InitReelStrip below. Only the third strip (iMixedReel3) contains symbol 2, so a
				// bonus can land only on reel 2. That is the reel PlaySymbolLandingSound and
				// AddPrePayBonusRoundsToQueue check.
				Int32[] iMixedReel = new Int32[]{
						4,
						4,
						4,
						10,
						6,
						3,
						8,
						1,
						3,
						10,
						9,
						4,
						8,
						5,
						5,
						5,
						8,
						4,
						9,
						8,
						3,
						5,
						1,
						0,
						0,
						0,
						0,
						0,
						6,
						1,
						8,
						3,
						8,
						10,
						5,
						1,
						5,
						3,
						9,
						9,
						9,
						9,
						6,
						8,
						0,
						3,
						3,
						3,
						6,
						1,
						6,
						8,
						1,
						1,
						7,
						1,
						6,
						4,
						9,
						5,
						7,
						4,
						0,
						6,
						4,
						4,
						4,
						10,
						6,
						3,
						8,
						1,
						3,
						10,
						9,
						4,
						8,
						5,
						5,
						5,
						8,
						4,
						9,
						8,
						3,
						5,
						1,
						0,
						0,
						0,
						0,
						0,
						6,
						1,
						8,
						3,
						8,
						10,
						5,
						1,
						5,
						3,
						9,
						9,
						9,
						9,
						6,
						8,
						0,
						3,
						3,
						3,
						6,
						1,
						6,
						8,
						1,
						1,
						7,
						1,
						6,
						4,
						9,
						5,
						7,
						4,
						0,
						6};
				Int32[] iMixedReel2 = new Int32[]{
						4,
						0,
						3,
						10,
						8,
						4,
						8,
						1,
						3,
						5,
						9,
						4,
						6,
						5,
						3,
						5,
						0,
						4,
						9,
						8,
						3,
						6,
						1,
						9,
						10,
						0,
						1,
						5,
						1,
						9,
						8,
						3,
						8,
						10,
						5,
						1,
						5,
						3,
						8,
						3,
						9,
						0,
						6,
						8,
						0,
						3,
						1,
						10,
						8,
						6,
						1,
						6,
						9,
						1,
						4,
						0,
						6,
						4,
						9,
						5,
						7,
						4,
						0,
						6,
						4,
						0,
						3,
						10,
						8,
						4,
						8,
						1,
						3,
						5,
						9,
						4,
						6,
						5,
						3,
						5,
						0,
						4,
						9,
						8,
						3,
						6,
						1,
						9,
						10,
						0,
						1,
						5,
						1,
						9,
						8,
						3,
						8,
						10,
						5,
						1,
						5,
						3,
						8,
						3,
						9,
						0,
						6,
						8,
						0,
						3,
						1,
						10,
						8,
						6,
						1,
						6,
						9,
						1,
						4,
						0,
						6,
						4,
						9,
						5,
						7,
						4,
						0,
						6};
				Int32[] iMixedReel3 = new Int32[]{
						10,
						4,
						3,
						0,
						2,
						6,
						1,
						8,
						10,
						5,
						9,
						4,
						4,
						5,
						3,
						5,
						0,
						4,
						9,
						8,
						3,
						5,
						1,
						9,
						8,
						8,
						1,
						1,
						1,
						8,
						8,
						3,
						2,
						0,
						5,
						1,
						5,
						3,
						8,
						3,
						9,
						0,
						6,
						8,
						0,
						3,
						1,
						10,
						9,
						9,
						6,
						6,
						6,
						1,
						4,
						0,
						6,
						4,
						9,
						5,
						7,
						4,
						0,
						6,
						10,
						4,
						3,
						0,
						2,
						6,
						1,
						8,
						10,
						5,
						9,
						4,
						4,
						5,
						3,
						5,
						0,
						4,
						9,
						8,
						3,
						5,
						1,
						9,
						8,
						8,
						1,
						1,
						1,
						8,
						8,
						3,
						2,
						0,
						5,
						1,
						5,
						3,
						8,
						3,
						9,
						0,
						6,
						8,
						0,
						3,
						1,
						10,
						9,
						9,
						6,
						6,
						6,
						1,
						4,
						0,
						6,
						4,
						9,
						5,
						7,
						4,
						0,
						6};
				Int32[] iMixedReel4 = new Int32[]{
						4,
						0,
						3,
						10,
						8,
						4,
						8,
						1,
						3,
						5,
						9,
						4,
						6,
						5,
						3,
						5,
						0,
						4,
						9,
						8,
						3,
						6,
						1,
						9,
						10,
						0,
						1,
						5,
						1,
						9,
						8,
						3,
						8,
						10,
						5,
						1,
						5,
						3,
						8,
						3,
						9,
						0,
						6,
						8,
						0,
						3,
						1,
						10,
						8,
						6,
						1,
						6,
						9,
						1,
						4,
						0,
						6,
						4,
						9,
						5,
						7,
						4,
						0,
						6,
						4,
						0,
						3,
						10,
						8,
						4,
						8,
						1,
						3,
						5,
						9,
						4,
						6,
						5,
						3,
						5,
						0,
						4,
						9,
						8,
						3,
						6,
						1,
						9,
						10,
						0,
						1,
						5,
						1,
						9,
						8,
						3,
						8,
						10,
						5,
						1,
						5,
						3,
						8,
						3,
						9,
						0,
						6,
						8,
						0,
						3,
						1,
						10,
						8,
						6,
						1,
						6,
						9,
						1,
						4,
						0,
						6,
						4,
						9,
						5,
						7,
						4,
						0,
						6};
				Int32[] iMixedReel5 = new Int32[]{
						4,
						4,
						4,
						10,
						6,
						3,
						8,
						1,
						3,
						10,
						9,
						4,
						8,
						5,
						5,
						5,
						8,
						4,
						9,
						8,
						10,
						5,
						1,
						0,
						0,
						0,
						0,
						0,
						6,
						1,
						8,
						3,
						8,
						10,
						5,
						1,
						5,
						3,
						9,
						9,
						9,
						9,
						6,
						8,
						0,
						3,
						3,
						3,
						6,
						1,
						6,
						8,
						1,
						1,
						7,
						1,
						6,
						4,
						9,
						5,
						7,
						4,
						0,
						6,
						4,
						4,
						4,
						10,
						6,
						3,
						8,
						1,
						3,
						10,
						9,
						4,
						8,
						5,
						5,
						5,
						8,
						4,
						9,
						8,
						10,
						5,
						1,
						0,
						0,
						0,
						0,
						0,
						6,
						1,
						8,
						3,
						8,
						10,
						5,
						1,
						5,
						3,
						9,
						9,
						9,
						9,
						6,
						8,
						0,
						3,
						3,
						3,
						6,
						1,
						6,
						8,
						1,
						1,
						7,
						1,
						6,
						4,
						9,
						5,
						7,
						4,
						0,
						6};
				// The integer overload of UnityEngine.Random.Range excludes its maximum, so each
				// starting position is 0 to 127, a valid index into the 128-entry strip.
				this.slotReels [0].InitReelStrip (iMixedReel, 128);
				this.slotReels [0].SetReelPosition (UnityEngine.Random.Range (0, 128));
				this.slotReels [1].InitReelStrip (iMixedReel2, 128);
				this.slotReels [1].SetReelPosition (UnityEngine.Random.Range (0, 128));
				this.slotReels [2].InitReelStrip (iMixedReel3, 128);
				this.slotReels [2].SetReelPosition (UnityEngine.Random.Range (0, 128));
				this.slotReels [3].InitReelStrip (iMixedReel4, 128);
				this.slotReels [3].SetReelPosition (UnityEngine.Random.Range (0, 128));
				this.slotReels [4].InitReelStrip (iMixedReel5, 128);
				this.slotReels [4].SetReelPosition (UnityEngine.Random.Range (0, 128));
		}

		public override void InitGraphics ()
		{
				base.InitGraphics ();
				// The static tilemap holds the still images of the symbols. The animation tilemap
				// spans three textures added in order, and the bonus animation has its own
				// two-texture tilemap.
				this.m_pStaticSymbolTilemap = new PhantomTileMap (new PhantomTexture (this.texture_StaticSymbol), SlotUtilityFunctions.GetSymbolWidth (this.m_eSlotType), SlotUtilityFunctions.GetSymbolHeight (this.m_eSlotType), 156f, 100f, 6, 4, 1, 1024f, 512f);
				this.m_pSymbolTilemap = new PhantomTileMap (new PhantomTexture (this.texture_SymbolAnim0), SlotUtilityFunctions.GetSymbolWidth (this.m_eSlotType), SlotUtilityFunctions.GetSymbolHeight (this.m_eSlotType), 156f, 100f, 6, 10, 1, 1024f, 1024f);
				this.m_pSymbolTilemap.AddTexture (this.texture_SymbolAnim1, 6, 10, 1024f, 1024f);
				this.m_pSymbolTilemap.AddTexture (this.texture_SymbolAnim2, 6, 10, 1024f, 1024f);
				this.m_pBonusSymbolTilemap = new PhantomTileMap (this.texture_BonusSymbolAnim0, 0.24804688f, 0.33072916f, 254f, 254f, 4, 4, 1, 1024f, 1024f);
				this.m_pBonusSymbolTilemap.AddTexture (this.texture_BonusSymbolAnim1, 4, 4, 1024f, 1024f);
				this.animatingSymbolCount = RICHES_OF_RA_SYMBOL_COUNT;
				// One AnimatingTileMap per symbol id. Symbols 1, 3 and 8 pass null for the
				// animation tilemap and only show their static tile. Symbol 2 animates from the
				// bonus tilemap, which matches SymbolAnimatesOnSecondLayer.
				this.animatingSymbols = new AnimatingTileMap[RICHES_OF_RA_SYMBOL_COUNT];
				this.animatingSymbols [0] = new AnimatingTileMap (this.m_pStaticSymbolTilemap, this.m_pSymbolTilemap, 0, 0, 14, 16f, true, 0f, 0, 0);
				this.animatingSymbols [1] = new AnimatingTileMap (this.m_pStaticSymbolTilemap, null, 2, 0, 0, 16f, true, 0f, 0, 0);
				this.animatingSymbols [2] = new AnimatingTileMap (this.m_pStaticSymbolTilemap, this.m_pBonusSymbolTilemap, 4, 0, 29, 16f, true, 0f, 0, 0);
				this.animatingSymbols [3] = new AnimatingTileMap (this.m_pStaticSymbolTilemap, null, 6, 0, 0, 16f, true, 0f, 0, 0);
				this.animatingSymbols [4] = new AnimatingTileMap (this.m_pStaticSymbolTilemap, this.m_pSymbolTilemap, 8, 15, 29, 16f, true, 0f, 0, 15);
				this.animatingSymbols [5] = new AnimatingTileMap (this.m_pStaticSymbolTilemap, this.m_pSymbolTilemap, 10, 30, 59, 16f, true, 0f, 0, 30);
				this.animatingSymbols [6] = new AnimatingTileMap (this.m_pStaticSymbolTilemap, this.m_pSymbolTilemap, 12, 60, 74, 16f, true, 0f, 0, 60);
				this.animatingSymbols [7] = new AnimatingTileMap (this.m_pStaticSymbolTilemap, this.m_pSymbolTilemap, 14, 75, 104, 16f, true, 0f, 0, 75);
				this.animatingSymbols [8] = new AnimatingTileMap (this.m_pStaticSymbolTilemap, null, 16, 0, 0, 16f, true, 0f, 0, 0);
				this.animatingSymbols [9] = new AnimatingTileMap (this.m_pStaticSymbolTilemap, this.m_pSymbolTilemap, 18, 105, 119, 16f, true, 0f, 0, 105);
				this.animatingSymbols [10] = new AnimatingTileMap (this.m_pStaticSymbolTilemap, this.m_pSymbolTilemap, 21, 136, 165, 16f, true, 0f, 0, 136);
				// Uses the same frame numbers (136 to 165) as the wild entry at index 10, so a
				// spread overlay looks like the wild symbol's animation.
				this.m_pWildOverlayAnimTilemap = new AnimatingTileMap (this.m_pSymbolTilemap, 136, 165, 16f, true);
				Int32 i = 0;
				while (i < 5) {
						Int32 j = 0;
						while (j < 7) {
								// Overlays start invisible at their own cell. The spread bonus
								// moves each one to its source wild's position before sliding it
								// home.
								this.m_pmtWildOverlays [i, j] = new PhantomSprite (this.m_pWildOverlayAnimTilemap);
								this.m_pmtWildOverlays [i, j].SetMidPosition (SlotUtilityFunctions.GetSymbolMidPosition (i, j, this.m_eSlotType));
								this.m_pmtWildOverlays [i, j].SetFadeLevel (0f);
								j++;
						}
						i++;
				}
				// The second texture is added with a 3x2 grid, while the first uses 3x3.
				this.m_pmtLightBeamTilemap = new PhantomTileMap (this.texture_LightBeam0, 0.5126953f, 0.78125f, 265f, 302f, 3, 3, 0, 1024f, 1024f);
				this.m_pmtLightBeamTilemap.AddTexture (this.texture_LightBeam1, 3, 2, 1024f, 1024f);
				this.m_pmtLightBeam = new PhantomSprite (this.m_pmtLightBeamTilemap);
				this.m_pmtLightBeam.SetMidPosition (0.6430664f, 0.11458334f);
				this.m_pmtLightBeam.SetFadeLevel (0f);
				// Lifted images are drawn for the twelve ring cells while they rotate, as chosen
				// in RotateRaSymbolsToNextSpot.
				this.m_strLiftedSymbolTextures [0] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.15429688f, 0f, 0.15429688f, 0.19921875f));
				this.m_strLiftedSymbolTextures [1] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.46289062f, 0f, 0.15429688f, 0.19921875f));
				this.m_strLiftedSymbolTextures [2] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.7714844f, 0f, 0.15429688f, 0.19921875f));
				this.m_strLiftedSymbolTextures [3] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.15429688f, 0.19921875f, 0.15429688f, 0.19921875f));
				this.m_strLiftedSymbolTextures [4] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.46289062f, 0.19921875f, 0.15429688f, 0.19921875f));
				this.m_strLiftedSymbolTextures [5] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.7714844f, 0.19921875f, 0.15429688f, 0.19921875f));
				this.m_strLiftedSymbolTextures [6] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.15429688f, 0.3984375f, 0.15429688f, 0.19921875f));
				this.m_strLiftedSymbolTextures [7] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.46289062f, 0.3984375f, 0.15429688f, 0.19921875f));
				this.m_strLiftedSymbolTextures [8] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.7714844f, 0.3984375f, 0.15429688f, 0.19921875f));
				this.m_strLiftedSymbolTextures [9] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.15429688f, 0.59765625f, 0.15429688f, 0.19921875f));
				this.m_strLiftedSymbolTextures [10] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.6171875f, 0.59765625f, 0.15429688f, 0.19921875f));
				this.m_strRegularSymbolTextures [0] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0f, 0f, 0.15429688f, 0.19921875f));
				this.m_strRegularSymbolTextures [1] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.30859375f, 0f, 0.15429688f, 0.19921875f));
				this.m_strRegularSymbolTextures [2] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.6171875f, 0f, 0.15429688f, 0.19921875f));
				this.m_strRegularSymbolTextures [3] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0f, 0.19921875f, 0.15429688f, 0.19921875f));
				this.m_strRegularSymbolTextures [4] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.30859375f, 0.19921875f, 0.15429688f, 0.19921875f));
				this.m_strRegularSymbolTextures [5] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.6171875f, 0.19921875f, 0.15429688f, 0.19921875f));
				this.m_strRegularSymbolTextures [6] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0f, 0.3984375f, 0.15429688f, 0.19921875f));
				this.m_strRegularSymbolTextures [7] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.30859375f, 0.3984375f, 0.15429688f, 0.19921875f));
				this.m_strRegularSymbolTextures [8] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.6171875f, 0.3984375f, 0.15429688f, 0.19921875f));
				this.m_strRegularSymbolTextures [9] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0f, 0.59765625f, 0.15429688f, 0.19921875f));
				this.m_strRegularSymbolTextures [10] = new PhantomTexture (this.texture_StaticSymbol, 0.15429688f, 0.1328125f, new PhantomRect (0.46289062f, 0.59765625f, 0.15429688f, 0.19921875f));
				// Builds the rotating sprites for every visible cell from the reels' current
				// symbols so the arrays are never null when RenderGameOverlay or UpdateBonus read
				// them. The sprites are rebuilt when a rotation bonus starts.
				Int32 k = 0;
				while (k < 5) {
						Int32 row = this.m_iReelStartsOnRowIndex [k];
						while (row <= this.m_iReelEndsOnRowIndex [k]) {
								this.m_iPreRotateSymbols [k, row] = this.slotReels [k].GetReelSymbol (row);
								this.m_pmtRotatingSymbols [k, row] = new PhantomSprite (this.m_strLiftedSymbolTextures [this.m_iPreRotateSymbols [k, row]]);
								row++;
						}
						k++;
				}
				// The award panel is centered on cell (2,3) and starts invisible. It fades in when
				// the rotation bonus finishes, and its text follows its fade level in
				// RenderGameOverlay.
				this.m_pAwardScreenTexture = new PhantomTexture (this.texture_AssetSheet, 0.41015625f, 0.40625f, new PhantomRect (0.20996094f, 0.53125f, 0.41015625f, 0.3046875f));
				this.m_pAwardScreenSprite = new PhantomSprite (this.m_pAwardScreenTexture);
				this.m_pAwardScreenSprite.SetMidPosition (SlotUtilityFunctions.GetSymbolMidPosition (2, 3, this.m_eSlotType));
				this.m_pAwardScreenSprite.SetFadeLevel (0f);
				this.m_pAwardScreenText = new PhantomSprite ("", this.dashboardFont);
				this.m_pAwardScreenText.SetMidPosition (this.m_pAwardScreenSprite.GetMidPosition ());
				this.m_pAwardScreenText.SetFadeLevel (0f);
				// The bonus meter shows m_i64BonusWinAmount. It is faded in by the rotation bonus
				// and out when that bonus is dismissed.
				this.m_pBonusMeterTexture = new PhantomTexture (this.texture_AssetSheet, 0.34179688f, 0.091145836f, new PhantomRect (0.001953125f, 0.83984375f, 0.34179688f, 0.068359375f));
				this.m_pBonusMeterSprite = new PhantomSprite (this.m_pBonusMeterTexture);
				this.m_pBonusMeterSprite.SetMidPosition (0.75f, 0.05f);
				this.m_pBonusMeterSprite.SetFadeLevel (0f);
				this.m_pBonusMeterText = new PhantomSprite ("", this.dashboardFont);
				this.m_pBonusMeterText.SetMidPosition (0.81f, 0.079f);
				this.m_pBonusMeterText.SetFadeLevel (0f);
				this.m_pGameLogoTilemap = new PhantomTileMap (this.texture_GameLogoAnim0, 0.2734375f, 0.1953125f, 280f, 150f, 3, 6, 1, 1024f, 1024f);
				this.m_pGameLogoTilemap.AddTexture (this.texture_GameLogoAnim1, 3, 6, 1024f, 1024f);
				this.m_pGameLogoTilemap.AddTexture (this.texture_GameLogoAnim2, 3, 3, 1024f, 512f);
				// The game logo loops animation frames 0 to 44 across three textures, the last one
				// with a 3x3 grid on a 1024x512 sheet.
				this.m_pGameLogoAnimTilemap = new AnimatingTileMap (this.m_pGameLogoTilemap, 0, 44, 16f, true);
				this.m_pGameLogoSprite = new PhantomSprite (this.m_pGameLogoAnimTilemap);
				this.m_pGameLogoSprite.SetMidPosition (0.1875f, 0.072916664f);
				this.m_pGameLogoSprite.QueueStartAnimation (PhantomUtil.PhantomGetTimeMS ());
				// Shows the remaining rotation count during the rotation bonus. It starts
				// invisible.
				this.m_pRemainingRotationSprite = new PhantomSprite ("", this.dashboardFont);
				this.m_pRemainingRotationSprite.SetFadeLevel (0f);
				this.m_pRemainingRotationSprite.SetMidPosition (0.78f, 0.023f);
				this.m_pWinTextSprite = new PhantomSprite ("", this.dashboardFont);
				// Positioned 0.0078125 above the base class's win text anchor.
				// RenderCreditAndBetInformation draws it at double scale.
				this.m_pWinTextSprite.SetMidPosition (SlotUtilityFunctions.GetWinTextAnchorPoint (this.m_eSlotType).x, SlotUtilityFunctions.GetWinTextAnchorPoint (this.m_eSlotType).y + 0.0078125f);
		}

		public override Boolean SymbolAnimatesOnSecondLayer (Int32 symbolType)
		{
				// Only the bonus symbol animates on the second layer, matching its separate
				// tilemap in InitGraphics.
				return symbolType == RICHES_OF_RA_SYMBOL_BONUS;
		}

		public override void InitSounds ()
		{
				base.InitSounds ();
				// Each sample is created and then loaded by name. Every one of the 35 cells gets
				// its own wild-land sample, all loaded from the same sound.
				this.m_pSampleBonusTrigger = new PhantomSample ();
				this.m_pSampleBonusTrigger.LoadSound ("RORBonusTrig");
				this.m_pSampleBonusMusic = new PhantomSample ();
				this.m_pSampleBonusMusic.LoadSound ("RORBonusMusic");
				this.m_pSampleInGameTrigger = new PhantomSample ();
				this.m_pSampleInGameTrigger.LoadSound ("RORInGameTrig");
				this.m_pSampleTilesMoveLoop = new PhantomSample ();
				this.m_pSampleTilesMoveLoop.LoadSound ("RORTilesMoveLoop");
				this.m_pSampleTilesStop = new PhantomSample ();
				this.m_pSampleTilesStop.LoadSound ("RORTilesStop");
				Int32 i = 0;
				while (i < 5) {
						Int32 j = 0;
						while (j < 7) {
								this.m_pSampleWildLand [i, j] = new PhantomSample ();
								this.m_pSampleWildLand [i, j].LoadSound ("RORWildsLand");
								j++;
						}
						i++;
				}
				i = 0;
				while (i < 3) {
						this.m_pSampleSliderWin [i] = new PhantomSample ();
						// Produces the names RORWin1, RORWin2 and RORWin3 from i = 0, 1, 2.
						this.m_pSampleSliderWin [i].LoadSound (string.Concat ("RORWin", (i + 1).ToString ()));
						i++;
				}
		}

		public override String GetSlotSoundFilename (SoundTypes eSoundType)
		{
				// INTRO returns RORIntro, LEVER_PULL returns RORLeverPull and REEL_STOP falls
				// through to RORReelStop. Every other type, the jackpots included, returns an
				// empty string.
				if (eSoundType != SoundTypes.INTRO) {
						if (eSoundType != SoundTypes.LEVER_PULL) {
								if (eSoundType != SoundTypes.REEL_STOP) {
										if (eSoundType != SoundTypes.SMALL_JACKPOT) {
												if (eSoundType != SoundTypes.LARGE_JACKPOT) {
														return "";
												}
												return "";
										} else {
												return "";
										}
								}
						} else {
								return "RORLeverPull";
						}
				} else {
						return "RORIntro";
				}
				return "RORReelStop";
		}

		public override String GetStoryboardMusicFilename ()
		{
				return "RORStoryboard";
		}

		public override String GetFreeSpinMusicSoundFilename ()
		{
				return "RORSpinMusic";
		}

		public override String GetWinningWildSoundFilename ()
		{
				return "";
		}

		public override String GetTriggeredFeatureSoundFilename (Int32 triggeringSymbol)
		{
				if (triggeringSymbol == RICHES_OF_RA_SYMBOL_BONUS) {
						return "RORBonus";
				}
				return "";
		}

		public override String GetWinningSymbolSoundFilename ()
		{
				String result = "";
				// Tracks the single highest-paying line whose symbol has a sound. Both start at
				// -1, so any line paying 0 or more with a sound can replace them, but only a best
				// above 0 is used.
				Int32 iBestSymbol = -1;
				Int32 iBestCredits = -1;
				// Sound names indexed by symbol id. The bonus entry is empty, and because the
				// checks below need a non-empty name, a bonus win never picks a sound.
				String[] strSymbolSounds = new String[]{
						"RORAnkh",
						"RORBird",
						"",
						"RORFirePot",
						"RORRaEye",
						"RORRaTablet",
						"RORScarab",
						"RORScatter",
						"RORSnake",
						"RORSun",
						"RORWildQueen"
				};
				// No symbol sound plays during free spins.
				if (this.m_bDoingFreeSpins) {
						return "";
				}
				// A total win no larger than 36 lines times the maximum bet per line stays silent
				// here whenever a small-pay sound exists. The 64-bit product keeps that limit from
				// overflowing.
				if ((Int64)this.GetTotalWinAmount () <= (Int64)this.m_iNumberOfPaylines * (Int64)this.m_iMaxBetPerLine && this.GetSmallPaySFXFilename ().Length > 0) {
						return "";
				}
				// AWARD lines use the first symbol type the line reports as winning and then stop,
				// via the break, whether or not that line became the best. SPECIFIC_SYMBOLS lines
				// count only when the scatter is among their winning symbols. The comparison is
				// strictly greater, so when two lines pay the same, the earlier one is kept.
				for (Int32 i = 0; i < this.currentWinningLines.Size (); i++) {
						if (this.currentWinningLines [i].winningLineType == WinningLineTypes.AWARD) {
								for (Int32 j = 0; j < RICHES_OF_RA_SYMBOL_COUNT; j++) {
										if (this.currentWinningLines [i].IsWinningSymbolType (j)) {
												if (this.currentWinningLines [i].creditsWon > iBestCredits && strSymbolSounds [j].Length > 0) {
														iBestCredits = this.currentWinningLines [i].creditsWon;
														iBestSymbol = j;
												}
												break;
										}
								}
						} else if (this.currentWinningLines [i].winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS && this.currentWinningLines [i].IsWinningSymbolType (this.GetScatterSymbol ()) && this.currentWinningLines [i].creditsWon > iBestCredits && strSymbolSounds [this.GetScatterSymbol ()].Length > 0) {
								iBestCredits = this.currentWinningLines [i].creditsWon;
								iBestSymbol = this.GetScatterSymbol ();
						}
				}
				// For example, an ankh line paying 40 and a wild line paying 50 give RORWildQueen.
				// Choosing the wild also clears m_bNeedToPlayWinningWildSound.
				if (iBestCredits > 0) {
						if (iBestSymbol == this.GetWildSymbol ()) {
								this.m_bNeedToPlayWinningWildSound = false;
						}
						result = strSymbolSounds [iBestSymbol];
				}
				return result;
		}

		public override void PlaySymbolLandingSound (Int32 reel, Int32 row)
		{
				base.PlaySymbolLandingSound (reel, row);
				// Only a landing on reel 2 is checked, since that is the only strip that carries
				// the bonus symbol.
				if (reel == 2) {
						// A bonus in the center row shows the beam at the fixed position used in
						// InitGraphics.
						if (this.GetSymbolImageIndex (reel, 3) == RICHES_OF_RA_SYMBOL_BONUS) {
								this.m_pSampleBonusTrigger.Play ();
								this.m_pmtLightBeam.SetMidPosition (0.6430664f, 0.11458334f);
								this.m_pmtLightBeam.QueueFade (PhantomUtil.PhantomGetTimeMS (), 1f, 250f);
								this.m_pmtLightBeam.QueueTileMapAnimation (PhantomUtil.PhantomGetTimeMS (), 0, 14, 16f);
						} else if (this.GetNumberOfSymbolsOnReel (reel, this.GetBonusSymbol (), false) > 0) {
								this.m_pSampleInGameTrigger.Play ();
								// The beam is raised 0.13802083 for each row below 5. Row 3 gives
								// 0.390625 - 2 * 0.13802083 = 0.11458334, the same as the center
								// case. Row 4 gives 0.25260417.
								this.m_pmtLightBeam.SetMidPosition (0.6430664f, 0.390625f - 0.13802083f * (5f - (float)this.GetSymbolRowOnReel (reel, this.GetBonusSymbol ())));
								this.m_pmtLightBeam.QueueFade (PhantomUtil.PhantomGetTimeMS (), 1f, 250f);
								this.m_pmtLightBeam.QueueTileMapAnimation (PhantomUtil.PhantomGetTimeMS (), 0, 14, 16f);
						}
				}
		}

		public override Single GetCounterLoopBeatTime (CreditCounterLoopTypes eType)
		{
				// GENERIC_DING and any type without a case share the default of 125.
				switch (eType) {
				case CreditCounterLoopTypes.GENERIC_DING:
						return 125f;
				case CreditCounterLoopTypes.NORMAL:
						return 374f;
				case CreditCounterLoopTypes.SMALL_JACKPOT:
						return 631f;
				case CreditCounterLoopTypes.LARGE_JACKPOT:
						return 662f;
				default:
						return 125f;
				}
		}

		public override String GetCounterLoopSFXFilename (CreditCounterLoopTypes eType)
		{
				// GENERIC_DING and any other type get no loop sound.
				switch (eType) {
				case CreditCounterLoopTypes.NORMAL:
						return "RORCounterLoop";
				case CreditCounterLoopTypes.SMALL_JACKPOT:
						return "RORSmallJackLoop";
				case CreditCounterLoopTypes.LARGE_JACKPOT:
						return "RORLargeJackLoop";
				}
				return "";
		}

		public override String GetStingerSFXFilename (CreditCounterLoopTypes eType)
		{
				switch (eType) {
				case CreditCounterLoopTypes.NORMAL:
						return "RORStinger";
				case CreditCounterLoopTypes.SMALL_JACKPOT:
						return "RORSmallJackStinger";
				case CreditCounterLoopTypes.LARGE_JACKPOT:
						return "RORLargeJackStinger";
				}
				return "";
		}

		public override Int32 GetWildSymbol ()
		{
				return RICHES_OF_RA_SYMBOL_WILD;
		}

		public override Int32 GetBonusSymbol ()
		{
				return RICHES_OF_RA_SYMBOL_BONUS;
		}

		public override Int32 GetScatterSymbol ()
		{
				return RICHES_OF_RA_SYMBOL_SCATTER;
		}

		public override String GetEncouragementText ()
		{
				// The index is 0 to 12 because the integer Range excludes 13. "Good Luck" sits at
				// 7 of the 13 indices, so it is chosen 7 times in 13.
				Int32 iTextIndex = UnityEngine.Random.Range (0, 13);
				String[] strTexts = new String[]{
						"Good Luck",
						"Gather the Riches",
						"Worship the Sun god",
						"Riches of Ra",
						"Ancient Awards",
						"Spinning Ra Bonus",
						"Shifting Wilds",
						"Good Luck",
						"Good Luck",
						"Good Luck",
						"Good Luck",
						"Good Luck",
						"Good Luck"
				};
				return strTexts [iTextIndex];
		}

		public override void RenderGameLogoAndInfoBanners ()
		{
				base.RenderGameLogoAndInfoBanners ();
				// The animated logo is updated and drawn after the base banners, so it appears on
				// top of them.
				this.m_pGameLogoSprite.Update ();
				this.m_pGameLogoSprite.Draw ();
		}

		public override void RenderGameOverlay ()
		{
				base.RenderGameOverlay ();
				// Once any rotating sprite with a non-zero fade is met in reel-then-row order, it
				// and every later sprite are drawn, even ones already faded to 0.
				Boolean bFoundVisibleSprite = false;
				Int32 i = 0;
				while (i < 5) {
						Int32 row = this.m_iReelStartsOnRowIndex [i];
						while (row <= this.m_iReelEndsOnRowIndex [i]) {
								// Update is called on every sprite each frame, drawn or not, so
								// their queued moves and fades keep running.
								this.m_pmtRotatingSymbols [i, row].Update ();
								// Rotating sprites are drawn only during the rotation bonus.
								if (this.GetCurrentBonusID () == RICHES_OF_RA_BONUS_ROTATE_REPAY) {
										if (this.m_pmtRotatingSymbols [i, row].GetFadeLevel () > 0f) {
												bFoundVisibleSprite = true;
										}
										if (bFoundVisibleSprite) {
												this.m_pmtRotatingSymbols [i, row].Draw ();
										}
								}
								row++;
						}
						i++;
				}
				this.m_pmtLightBeam.Update ();
				this.m_pmtLightBeam.Draw ();
				this.m_pAwardScreenSprite.Update ();
				this.m_pAwardScreenSprite.Draw ();
				// The award text is refreshed from m_i64BonusWinAmount every frame and takes the
				// award panel's fade level, so it appears and disappears with the panel.
				this.m_pAwardScreenText.SetText (this.m_i64BonusWinAmount.ToString ());
				this.m_pAwardScreenText.SetFadeLevel (this.m_pAwardScreenSprite.GetFadeLevel ());
				this.m_pAwardScreenText.Update ();
				this.m_pAwardScreenText.Draw ();
		}

		public override void InitBonusCoords ()
		{
		}

		protected override void AddPrePayBonusRoundsToQueue (PhantomArrayList<BonusInformation> pQueue)
		{
				// A bonus in the center cell always wins: the rotation bonus is queued and the
				// method returns, so a spread bonus is never queued on the same spin.
				if (this.GetSymbolImageIndex (2, 3) == RICHES_OF_RA_SYMBOL_BONUS) {
						BonusInformation bonusInformation = new BonusInformation ();
						bonusInformation.fTimeToShowTriggered = 2000f;
						bonusInformation.eTaskType = BonusRoundTasks.BONUS;
						bonusInformation.iUniqueID = RICHES_OF_RA_BONUS_ROTATE_REPAY;
						bonusInformation.bHideHUDItems = false;
						bonusInformation.bNeedsToShowPaylineInfo = true;
						bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
						bonusInformation.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor (this.m_eSlotType);
						bonusInformation.line.AddWinningSymbol (RICHES_OF_RA_SYMBOL_BONUS);
						// The payline display highlights the triggering center cell.
						bonusInformation.line.AddSymbolOfInterest (2, 3);
						this.AddBonusToQueue (bonusInformation, pQueue);
						return;
				}
				// A bonus elsewhere on reel 2 queues the spread bonus only when at least one wild
				// is visible. Whether any wild can actually spread is checked later in InitBonus.
				if (this.GetNumberOfSymbolsOnReel (2, this.GetBonusSymbol (), false) > 0) {
						if (this.GetTotalNumberOfSymbolsOnReels (this.GetWildSymbol ()) > 0) {
								BonusInformation spreadBonusInformation = new BonusInformation ();
								spreadBonusInformation.fTimeToShowTriggered = 2000f;
								spreadBonusInformation.eTaskType = BonusRoundTasks.BONUS;
								spreadBonusInformation.iUniqueID = RICHES_OF_RA_BONUS_WILD_SPREAD;
								spreadBonusInformation.bHideHUDItems = false;
								spreadBonusInformation.bNeedsToShowPaylineInfo = false;
								spreadBonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
								spreadBonusInformation.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor (this.m_eSlotType);
								spreadBonusInformation.line.AddWinningSymbol (RICHES_OF_RA_SYMBOL_BONUS);
								// The highlighted cell is the row where the bonus symbol sits on
								// reel 2.
								spreadBonusInformation.line.AddSymbolOfInterest (2, this.GetSymbolRowOnReel (2, this.GetBonusSymbol ()));
								this.AddBonusToQueue (spreadBonusInformation, pQueue);
								return;
						}
						// The bonus landed off center but no wild is showing, so no round is
						// queued and the beam lit at landing is faded out.
						this.m_pmtLightBeam.QueueFade (PhantomUtil.PhantomGetTimeMS (), 0f, 250f);
				}
		}

		protected override void AddPostPayBonusRoundsToQueue (PhantomArrayList<BonusInformation> pQueue)
		{
		}

		public override void InitBonus ()
		{
				base.InitBonus ();
				// Rotation bonus setup: it makes the center a permanent wild, resets the rotating
				// sprites, defines the ring, and pays the current reels once before the first
				// rotation.
				if (this.GetCurrentBonusID () == RICHES_OF_RA_BONUS_ROTATE_REPAY) {
						this.bUpdatedRotatedSymbols = true;
						this.m_pmtLightBeam.QueueFade (PhantomUtil.PhantomGetTimeMS (), 0f, 1000f);
						this.m_iCurrentRaRotationIndex = 0;
						this.m_i64BonusWinAmount = 0L;
						// The center is marked wild both in this grid and, below, in the reel
						// data, so both the image lookup and the payouts see a wild there.
						// HandleBonusInput puts the bonus symbol back when the round is dismissed.
						this.m_bSymbolHasTurnedWild [2, 3] = true;
						for (Int32 i = 0; i < 5; i++) {
								Int32 row = this.m_iReelStartsOnRowIndex [i];
								while (row <= this.m_iReelEndsOnRowIndex [i]) {
										this.m_iPreRotateSymbols [i, row] = this.slotReels [i].GetReelSymbol (row);
										// Sprites are rebuilt from the current reel symbols and
										// kept invisible, so nothing covers the reels until the
										// first rotation sets them opaque.
										this.m_pmtRotatingSymbols [i, row] = new PhantomSprite (this.m_strRegularSymbolTextures [this.m_iPreRotateSymbols [i, row]]);
										this.m_pmtRotatingSymbols [i, row].SetFadeLevel (0f);
										this.m_pmtRotatingSymbols [i, row].Update ();
										row++;
								}
						}
						for (Int32 j = 0; j < 5; j++) {
								for (Int32 k = 0; k < 7; k++) {
										this.m_bSymbolSpotsRotate [j, k] = false;
								}
						}
						this.slotReels [2].SetSymbolType (3, RICHES_OF_RA_SYMBOL_WILD);
						// These twelve cells are exactly the cells listed in m_RaRotationPath. The
						// center (2,3) is not among them, so the wild never moves.
						this.m_bSymbolSpotsRotate [0, 2] = true;
						this.m_bSymbolSpotsRotate [0, 3] = true;
						this.m_bSymbolSpotsRotate [0, 4] = true;
						this.m_bSymbolSpotsRotate [1, 2] = true;
						this.m_bSymbolSpotsRotate [1, 5] = true;
						this.m_bSymbolSpotsRotate [2, 1] = true;
						this.m_bSymbolSpotsRotate [2, 5] = true;
						this.m_bSymbolSpotsRotate [3, 2] = true;
						this.m_bSymbolSpotsRotate [3, 5] = true;
						this.m_bSymbolSpotsRotate [4, 2] = true;
						this.m_bSymbolSpotsRotate [4, 3] = true;
						this.m_bSymbolSpotsRotate [4, 4] = true;
						// The ring starts above the center at (2,1), goes down the left side,
						// across the bottom, and up the right side to (3,2), which then wraps back
						// to (2,1).
						this.m_RaRotationPath [0] = new PhantomPoint (2f, 1f);
						this.m_RaRotationPath [1] = new PhantomPoint (1f, 2f);
						this.m_RaRotationPath [2] = new PhantomPoint (0f, 2f);
						this.m_RaRotationPath [3] = new PhantomPoint (0f, 3f);
						this.m_RaRotationPath [4] = new PhantomPoint (0f, 4f);
						this.m_RaRotationPath [5] = new PhantomPoint (1f, 5f);
						this.m_RaRotationPath [6] = new PhantomPoint (2f, 5f);
						this.m_RaRotationPath [7] = new PhantomPoint (3f, 5f);
						this.m_RaRotationPath [8] = new PhantomPoint (4f, 4f);
						this.m_RaRotationPath [9] = new PhantomPoint (4f, 3f);
						this.m_RaRotationPath [10] = new PhantomPoint (4f, 2f);
						this.m_RaRotationPath [11] = new PhantomPoint (3f, 2f);
						this.m_pSampleBonusMusic.SetFadeIn (1000f);
						this.m_iBonusRotateState = ROR_ROTATE_STATE_PAYING_OUT;
						this.ClearWinningLines ();
						// The first payout also includes the scatter payout. Later payouts after
						// each rotation call only DoPaylinePayouts.
						this.DoPaylinePayouts ();
						this.SetScatterPayout ();
						// UpdateBonus counts this amount into m_i64BonusWinAmount step by step.
						// Resetting the timers starts the payline cycling and the 2000 ms holds
						// from now.
						this.m_i64CreditsToPayout = (Int64)this.GetTotalWinAmount ();
						this.m_bShownAllWinningPaylines = false;
						this.m_bChangedPaylines = true;
						this.m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS ();
						this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS ();
						this.SetAllWinningSymbolsToAnimate ();
						this.RestartSymbolAnimations ();
						// Fades the bonus meter from 0 to 1 over 250 ms so the running bonus total
						// is visible for the whole round.
						this.m_pBonusMeterSprite.QueueFade (PhantomUtil.PhantomGetTimeMS (), 0f, 1f, 250f);
				}
				// Spread bonus: each visible wild that has a free neighbor sends a wild overlay to
				// one random neighbor. The target cell is flagged wild so it displays as one.
				if (this.GetCurrentBonusID () == RICHES_OF_RA_BONUS_WILD_SPREAD) {
						this.m_pmtLightBeam.QueueFade (PhantomUtil.PhantomGetTimeMS (), 0f, 500f);
						Int32 iSpreadIndex = 0;
						for (Int32 l = 0; l < 5; l++) {
								for (Int32 m = 0; m < 7; m++) {
										this.m_bNeedToPlayWildLand [l, m] = false;
										this.m_bWaitingToSpreadWild [l, m] = false;
								}
						}
						for (Int32 n = 0; n < 5; n++) {
								Int32 row = this.m_iReelStartsOnRowIndex [n];
								while (row <= this.m_iReelEndsOnRowIndex [n]) {
										// CanWildSpread is checked against flags already set
										// earlier in this pass. A later wild therefore cannot pick
										// a cell an earlier wild took, and two wilds never share a
										// target.
										if (this.slotReels [n].GetReelSymbol (row) == this.GetWildSymbol () && this.CanWildSpread (n, row)) {
												// Random retry: indices are drawn until the neighbor
												// is not already flagged wild and does not hold a
												// bonus, scatter or wild. These are the same tests
												// CanWildSpread made, so at least one neighbor
												// passes and the list is never empty here, which
												// keeps Range(0, 0) from being reached.
												for (iSpreadIndex = UnityEngine.Random.Range (0, this.m_AvailableSpreadToSpots [n, row].Size ()); this.m_bSymbolHasTurnedWild [(int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].x, (int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].y] || (this.slotReels [(int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].x].GetReelSymbol ((int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].y) == this.GetBonusSymbol () || (this.slotReels [(int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].x].GetReelSymbol ((int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].y) == this.GetScatterSymbol () || this.slotReels [(int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].x].GetReelSymbol ((int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].y) == this.GetWildSymbol ())); iSpreadIndex = UnityEngine.Random.Range (0, this.m_AvailableSpreadToSpots [n, row].Size ())) {
												}
												// Flagging the target here is what makes
												// GetSymbolImageIndex report it as wild, and it
												// keeps later wilds in this loop from choosing it.
												this.m_bSymbolHasTurnedWild [(int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].x, (int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].y] = true;
												this.m_bNeedToPlayWildLand [(int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].x, (int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].y] = true;
												this.m_bWaitingToSpreadWild [(int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].x, (int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].y] = true;
												// The shared overlay tilemap is restarted, so every
												// overlay's animation restarts together.
												this.m_pWildOverlayAnimTilemap.StartAnimating ();
												// The target's overlay is first placed on the source
												// wild's cell, so it appears to travel out of that
												// wild.
												this.m_pmtWildOverlays [(int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].x, (int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].y].SetMidPosition (SlotUtilityFunctions.GetSymbolMidPosition (n, row, this.m_eSlotType));
												this.m_pmtWildOverlays [(int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].x, (int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].y].QueueFade (PhantomUtil.PhantomGetTimeMS (), 0f, 1f, 250f);
												// The overlay moves to its own cell over 500 ms.
												this.m_pmtWildOverlays [(int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].x, (int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].y].QueueMove (PhantomUtil.PhantomGetTimeMS (), SlotUtilityFunctions.GetSymbolMidPosition ((Int32)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].x, (Int32)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].y, this.m_eSlotType), 500f);
												// The dummy action keeps the overlay's queue busy
												// for 1250 ms. UpdateBonus waits for every queue to
												// empty before ending the round.
												this.m_pmtWildOverlays [(int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].x, (int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].y].QueueDummyAction (PhantomUtil.PhantomGetTimeMS (), 1250f);
												this.m_pSampleWildLand [(int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].x, (int)this.m_AvailableSpreadToSpots [n, row] [iSpreadIndex].y].Play ();
										}
										row++;
								}
						}
				}
		}

		public override void UpdateBonus ()
		{
				base.UpdateBonus ();
				if (this.GetCurrentBonusID () == RICHES_OF_RA_BONUS_ROTATE_REPAY) {
						// The payline layer is updated by hand here so the line display keeps
						// cycling during the rotation bonus.
						this.UpdatePaylineLayer ();
						// After the first rotation the index is 1, so this reads "Ra Rotations:
						// 11".
						this.m_pRemainingRotationSprite.SetText ("Ra Rotations: " + (12 - this.m_iCurrentRaRotationIndex).ToString ());
						// Any fully opaque rotating sprite means a rotation animation is in
						// progress. RotateRaSymbolsToNextSpot sets them all to 1 and queues them
						// to fade out 1500 ms later.
						Int32 iFullyShownCount = 0;
						for (Int32 i = 0; i < 5; i++) {
								Int32 row = this.m_iReelStartsOnRowIndex [i];
								while (row <= this.m_iReelEndsOnRowIndex [i]) {
										if (this.m_pmtRotatingSymbols [i, row].GetFadeLevel () == 1f) {
												iFullyShownCount++;
										}
										row++;
								}
						}
						if (iFullyShownCount > 0) {
								this.m_iBonusRotateState = ROR_ROTATE_STATE_SPINNING;
						}
						// Paying continues only after the last rotation has been written to the
						// reels, so the lines being paid always match the symbols shown.
						if (this.m_iBonusRotateState == ROR_ROTATE_STATE_PAYING_OUT && this.bUpdatedRotatedSymbols) {
								// With no winning lines there is nothing to cycle, so all lines
								// count as shown at once. Otherwise the displayed line advances
								// every 2000 ms.
								if (this.currentWinningLines.Size () < 1) {
										this.m_bShownAllWinningPaylines = true;
								} else if (PhantomUtil.PhantomGetTimeMS () - this.m_fPaylineChangedTimer > 2000f) {
										this.AdvanceWinningLines ();
										this.m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS ();
								}
								// Credits move into the bonus total once per 125 ms tick.
								if (PhantomUtil.PhantomGetTimeMS () - this.m_fCreditPaidOutTimer > 125f) {
										if (this.m_i64CreditsToPayout > 0L) {
												// Larger remaining amounts move in larger steps. For
												// example, 537 moves by 50 for ten ticks down to 37,
												// then by 5 down to 17, then by 1, for 31 ticks, or
												// about 3.9 seconds.
												Int32 iPayoutStep = 1;
												if (this.m_i64CreditsToPayout >= 20L) {
														iPayoutStep = 5;
												}
												if (this.m_i64CreditsToPayout >= 50L) {
														iPayoutStep = 10;
												}
												if (this.m_i64CreditsToPayout >= 500L) {
														iPayoutStep = 50;
												}
												if (this.m_i64CreditsToPayout >= (Int64)iPayoutStep) {
														this.m_i64BonusWinAmount += (Int64)iPayoutStep;
														this.m_i64CreditsToPayout -= (Int64)iPayoutStep;
												} else {
														this.m_i64BonusWinAmount += (Int64)iPayoutStep;
														this.m_i64CreditsToPayout = 0L;
												}
												this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS ();
										} else {
												// Once the credits are paid, the 2000 ms hold below
												// starts counting only after every winning line has
												// been shown.
												if (!this.m_bShownAllWinningPaylines) {
														this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS ();
												}
												if (PhantomUtil.PhantomGetTimeMS () - this.m_fStateUpdateTimer > 2000f) {
														this.ClearWinningLines ();
														this.SetAllSymbolsState (SymbolStates.IDLE);
														// After the hold, the next rotation starts if fewer
														// than 12 have run. Otherwise the round moves to the
														// total-won state and the award panel fades in,
														// unless it is already showing.
														if (this.m_iCurrentRaRotationIndex < 12 && this.bUpdatedRotatedSymbols) {
																this.m_iBonusRotateState = ROR_ROTATE_STATE_SPINNING;
																this.RotateRaSymbolsToNextSpot ();
														} else {
																this.m_eSubGameState = RichesofRaStates.SHOWING_TOTAL_WON;
																if (this.m_pAwardScreenSprite.GetFadeLevel () == 0f) {
																		this.m_pAwardScreenSprite.QueueFade (PhantomUtil.PhantomGetTimeMS (), 1f, 750f);
																}
																this.m_pRemainingRotationSprite.SetFadeLevel (0f);
														}
												}
										}
										// This is reset on every tick, paying or not, so ticks
										// stay 125 ms apart.
										this.m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS ();
								}
						}
						// All sprites have faded out, so the animation is over: the rotation is
						// written to the reels and the new result is paid.
						if (this.m_iBonusRotateState == ROR_ROTATE_STATE_SPINNING && iFullyShownCount == 0) {
								this.m_iBonusRotateState = ROR_ROTATE_STATE_PAYING_OUT;
								// The first ring cell takes the old symbol of the last cell,
								// closing the loop. Each later cell j takes the old symbol of cell
								// j-1, one step along the path, matching the direction the sprites
								// moved.
								this.slotReels [(int)this.m_RaRotationPath [0].x].SetSymbolType ((int)this.m_RaRotationPath [0].y, this.m_iPreRotateSymbols [(int)this.m_RaRotationPath [11].x, (int)this.m_RaRotationPath [11].y]);
								for (Int32 j = 1; j < 12; j++) {
										this.slotReels [(int)this.m_RaRotationPath [j].x].SetSymbolType ((int)this.m_RaRotationPath [j].y, this.m_iPreRotateSymbols [(int)this.m_RaRotationPath [j - 1].x, (int)this.m_RaRotationPath [j - 1].y]);
								}
								// Setting this flag lets the paying-out branch above run for the
								// new result on the next frame.
								this.bUpdatedRotatedSymbols = true;
								this.ClearWinningLines ();
								// Only line payouts are recalculated after a rotation. The scatter
								// pay from InitBonus is not repeated.
								this.DoPaylinePayouts ();
								this.m_i64CreditsToPayout = (Int64)this.GetTotalWinAmount ();
								this.m_bShownAllWinningPaylines = false;
								this.m_bChangedPaylines = true;
								this.m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS ();
								this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS ();
								this.SetAllWinningSymbolsToAnimate ();
								this.RestartSymbolAnimations ();
						}
				}
				if (this.GetCurrentBonusID () == RICHES_OF_RA_BONUS_WILD_SPREAD) {
						// Counts overlays whose queued fade, move or dummy action has not
						// finished.
						Int32 iBusyOverlayCount = 0;
						for (Int32 k = 0; k < 5; k++) {
								Int32 row = this.m_iReelStartsOnRowIndex [k];
								while (row <= this.m_iReelEndsOnRowIndex [k]) {
										if (!this.m_pmtWildOverlays [k, row].ActionsQueueEmpty ()) {
												iBusyOverlayCount++;
										}
										row++;
								}
						}
						// The round ends 250 ms after the last overlay's queue empties, then
						// payouts are checked with the new wilds showing. If no wild could spread,
						// no overlay is busy, and the round ends as soon as 250 ms have passed
						// since m_fStateUpdateTimer was last set.
						if (iBusyOverlayCount == 0) {
								if (PhantomUtil.PhantomGetTimeMS () - this.m_fStateUpdateTimer > 250f) {
										this.m_eSubGameState = RichesofRaStates.INITIAL_STATE;
										this.SetAllSymbolsState (SymbolStates.IDLE);
										this.CheckPayoutStatus ();
								}
						} else {
								// The timer is reset on every frame while any overlay is busy, so
								// the 250 ms only counts after they are all done.
								this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS ();
						}
				}
		}

		public override void PreSpinCleanUp ()
		{
				base.PreSpinCleanUp ();
				// The light beam from the previous spin is faded out before the new spin.
				this.m_pmtLightBeam.QueueFade (PhantomUtil.PhantomGetTimeMS (), 0f, 250f);
		}

		public override Int32 GetMultiplierForPayout ()
		{
				// Payouts here are never multiplied.
				return 1;
		}

		public override String GetTriggeredBonusText ()
		{
				return base.GetTriggeredBonusText ();
		}

		public override Boolean PaidForSpin ()
		{
				return true;
		}

		public override void ResetSpinBasedVariables ()
		{
				base.ResetSpinBasedVariables ();
				for (Int32 i = 0; i < 5; i++) {
						for (Int32 j = 0; j < 7; j++) {
								// All overlays fade out, and all wild flags clear before the next
								// spin, so spread wilds last for only one spin.
								this.m_pmtWildOverlays [i, j].QueueFade (PhantomUtil.PhantomGetTimeMS (), 0f, 250f);
								this.m_bSymbolHasTurnedWild [i, j] = false;
						}
				}
		}

		public override void RenderDashboardInformationText ()
		{
				// Text is narrowed and the right-hand status text moves 0.01171875 right of its
				// box's center.
				this.leftStatusText.SetXScale (0.75f);
				this.rightStatusText.SetXScale (0.75f);
				this.leftStatusText.SetYScale (0.9f);
				this.rightStatusText.SetYScale (0.9f);
				this.rightStatusText.SetMidPosition (this.dashboardInfoTextRect [2].Center ().x + 0.01171875f, this.rightStatusText.GetMidPosition ().y);
				String text = "";
				RenderTransform renderTransform = new RenderTransform ();
				RenderTransform fadeInTransform = new RenderTransform ();
				// "Insert Money" is shown when the credits cannot cover the full bet of 5 per line
				// times 36 lines = 180. It is not shown in tournament mode.
				if (this.m_eGameState == GameStates.INSERTING_MONEY || (this.m_eGameState == GameStates.PLACING_BETS && this.m_iCredits < this.m_iBetPerLine * this.m_iPaylinesBetCount)) {
						if (!this.m_bTournamentMode) {
								text = "Insert Money";
								this.centerStatusText.SetMidPosition (this.pDashInfoOverlayCoord);
								this.centerStatusText.SetText (text);
								this.centerStatusText.SetTextColor (new PhantomColor (1f, 1f, 1f, 1f));
						}
				} else if (this.m_eGameState == GameStates.SPINNING_REELS && !this.m_bDoingFreeSpins) {
						// Most branches only set the text. The block after this chain draws it,
						// except while showing payouts or during free spins.
						text = this.m_strEncouragementText;
						this.centerStatusText.SetMidPosition (this.pDashInfoOverlayCoord);
						this.centerStatusText.SetText (text);
						this.centerStatusText.SetTextColor (new PhantomColor (1f, 1f, 1f, 1f));
				} else if (this.m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED) {
						text = this.GetTriggeredBonusText ();
						this.centerStatusText.SetMidPosition (this.pDashInfoOverlayCoord);
						this.centerStatusText.SetTextColor (SlotUtilityFunctions.GetBonusPayboxColor (this.m_eSlotType));
				} else if (this.m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED) {
						text = this.GetTriggeredFreeSpinsText ();
						this.centerStatusText.SetMidPosition (this.pDashInfoOverlayCoord);
						this.centerStatusText.SetTextColor (SlotUtilityFunctions.GetBonusPayboxColor (this.m_eSlotType));
				} else if (this.currentWinningLines.Size () < 1) {
						// During free spins with no winning lines, the remaining count is drawn
						// here directly.
						if (this.m_bDoingFreeSpins && this.m_eGameState != GameStates.SHOWING_BONUS_TRIGGERED) {
								renderTransform.color.a = 1f;
								this.centerStatusText.SetFadeLevel (1f);
								if (this.m_eGameState == GameStates.TRANSITION_OUT_OF_FREE_SPINS) {
										// During the transition out, the text fades over 2000 ms.
										// For example, 500 ms gives 0.25, so the fade level is
										// 0.75.
										renderTransform.color.a = Mathf.Min (Mathf.Max (0f, this.GetLastStateUpdateTimeMS () / 2000f), 1f);
										renderTransform.color.a = 1f - renderTransform.color.a;
										this.centerStatusText.SetFadeLevel (renderTransform.color.a);
								}
								this.centerStatusText.SetMidPosition (this.pDashInfoOverlayCoord);
								this.centerStatusText.SetTextColor (SlotUtilityFunctions.GetBonusPayboxColor (this.m_eSlotType));
								this.centerStatusText.SetText ("Free Spins Remaining: " + this.m_iNumberOfFreeSpins.ToString ());
								this.centerStatusText.Update ();
								this.centerStatusText.Draw ();
						}
				} else if (this.m_eGameState == GameStates.SHOWING_PAYOUTS && this.m_iCurrentWinningLineIndex >= 0 && this.m_iCurrentWinningLineIndex < this.currentWinningLines.Size ()) {
						this.leftStatusText.SetTextColor (this.currentWinningLines [this.m_iCurrentWinningLineIndex].payboxColor);
						this.leftStatusText.SetText (this.currentWinningLines [this.m_iCurrentWinningLineIndex].text);
						this.leftStatusText.Update ();
						this.leftStatusText.Draw ();
						if (this.GetTotalWinAmount () > 0) {
								text = "Total Paid:" + this.GetTotalWinAmount ().ToString ();
								this.centerStatusText.SetMidPosition (this.dashboardInfoTextRect [1].Center ());
								this.centerStatusText.SetTextColor (new PhantomColor (0f, 1f, 0f, 1f));
								this.centerStatusText.SetText (text);
								this.centerStatusText.Update ();
								this.centerStatusText.Draw ();
						}
				}
				// Draws the text chosen above when the branches did not draw it themselves.
				if (this.m_eGameState != GameStates.SHOWING_PAYOUTS) {
						if (!this.m_bDoingFreeSpins || this.m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED) {
								this.centerStatusText.SetText (text);
								this.centerStatusText.Update ();
								this.centerStatusText.Draw ();
						}
				}
				this.rightStatusText.SetTextColor (SlotUtilityFunctions.GetBonusPayboxColor (this.m_eSlotType));
				// The free spins win is drawn only in free-spin states. It fades in over 2000 ms
				// after free spins trigger and fades out over 2000 ms during the transition out.
				this.rightStatusText.SetText ("Free Spins Win:" + this.m_i64FreeSpinWinAmount.ToString ());
				this.rightStatusText.SetFadeLevel (1f);
				if (this.m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED) {
						renderTransform.color.a = (fadeInTransform.color.a = Mathf.Min (Mathf.Max (0f, this.GetLastStateUpdateTimeMS () / 2000f), 1f));
						renderTransform.color.a = 1f - renderTransform.color.a;
						this.rightStatusText.SetFadeLevel (fadeInTransform.color.a);
						this.rightStatusText.Update ();
						this.rightStatusText.Draw ();
				} else if (this.m_eGameState == GameStates.TRANSITION_OUT_OF_FREE_SPINS) {
						renderTransform.color.a = (fadeInTransform.color.a = Mathf.Min (Mathf.Max (0f, this.GetLastStateUpdateTimeMS () / 2000f), 1f));
						renderTransform.color.a = 1f - renderTransform.color.a;
						this.rightStatusText.SetFadeLevel (renderTransform.color.a);
						this.rightStatusText.Update ();
						this.rightStatusText.Draw ();
				} else if (this.m_bDoingFreeSpins) {
						this.rightStatusText.Update ();
						this.rightStatusText.Draw ();
				}
				this.m_pBonusMeterSprite.Update ();
				this.m_pBonusMeterSprite.Draw ();
				// The bonus total follows the meter sprite's fade, so it appears only while the
				// meter is faded in.
				this.m_pBonusMeterText.SetText ("Bonus Total: " + this.m_i64BonusWinAmount.ToString ());
				this.m_pBonusMeterText.SetFadeLevel (this.m_pBonusMeterSprite.GetFadeLevel ());
				this.m_pBonusMeterText.Update ();
				this.m_pBonusMeterText.Draw ();
		}

		public override void RenderBonusRound ()
		{
				base.RenderBonusRound ();
				// The spread bonus redraws the normal layer stack so the reels and the sliding
				// wild overlays stay visible.
				if (this.GetCurrentBonusID () == RICHES_OF_RA_BONUS_WILD_SPREAD) {
						this.RenderPreReelPlateLayer ();
						this.RenderPreSymbolLayer ();
						this.RenderSymbolsLayer ();
						this.RenderSavedSymbolsLayer ();
						this.RenderSymbolOverlayLayer ();
						this.RenderReelPlateLayer ();
						this.reelPlateFramesTexture.DrawMid (0.5f, 0.3528646f, null);
						this.RenderCaseDenomination ();
						this.RenderGameLogoAndInfoBanners ();
						this.RenderSlotCaseButtons ();
						this.RenderPaylineLayer ();
						this.RenderPaylineOverlayLayer ();
						this.RenderCreditAndBetInformation ();
						this.RenderDashboardInformationText ();
						this.RenderSkittles ();
						this.RenderGameOverlay ();
				}
				if (this.GetCurrentBonusID () == RICHES_OF_RA_BONUS_ROTATE_REPAY) {
						// While any rotating sprite is fully opaque, the real symbols layer is
						// skipped and only the moving sprites show. Otherwise the reels would show
						// the symbols both before and after the move.
						Boolean bShowReelSymbols = true;
						for (Int32 i = 0; i < 5; i++) {
								Int32 row = this.m_iReelStartsOnRowIndex [i];
								while (row <= this.m_iReelEndsOnRowIndex [i]) {
										if (this.m_pmtRotatingSymbols [i, row].GetFadeLevel () == 1f) {
												bShowReelSymbols = false;
										}
										row++;
								}
						}
						this.RenderPreReelPlateLayer ();
						this.RenderPreSymbolLayer ();
						if (bShowReelSymbols) {
								this.RenderSymbolsLayer ();
						}
						this.RenderSavedSymbolsLayer ();
						this.RenderSymbolOverlayLayer ();
						this.RenderReelPlateLayer ();
						this.reelPlateFramesTexture.DrawMid (0.5f, 0.3528646f, null);
						this.RenderCaseDenomination ();
						this.RenderGameLogoAndInfoBanners ();
						this.RenderSlotCaseButtons ();
						this.RenderPaylineLayer ();
						// While paying out, the current winning line is drawn here: AWARD lines as
						// a payline, SPECIFIC_SYMBOLS lines as a box on each cell of interest.
						if (this.m_iBonusRotateState == ROR_ROTATE_STATE_PAYING_OUT) {
								if (this.m_iCurrentWinningLineIndex >= 0 && this.currentWinningLines.Size () > 0) {
										WinningLineInfo winningLineInfo = this.currentWinningLines [this.m_iCurrentWinningLineIndex];
										if (winningLineInfo.winningLineType == WinningLineTypes.AWARD) {
												this.paylineRenderer.DrawPayline (winningLineInfo.paylineIndex, winningLineInfo.winningSymbolCount, winningLineInfo.creditsWon, false);
										} else if (winningLineInfo.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS) {
												for (Int32 j = 0; j < winningLineInfo.symbolsOfInterest.Size (); j++) {
														SlotSymbolPosition slotSymbolPosition = winningLineInfo.symbolsOfInterest [j];
														this.paylineRenderer.DrawPaybox (slotSymbolPosition.reel, slotSymbolPosition.row, winningLineInfo.creditsWon, winningLineInfo.payboxColor);
												}
										}
								}
						}
						this.RenderPaylineOverlayLayer ();
						this.RenderCreditAndBetInformation ();
						this.RenderDashboardInformationText ();
						// This repeats the payout text after the dashboard, because
						// RenderDashboardInformationText draws it only in the SHOWING_PAYOUTS game
						// state.
						if (this.m_iBonusRotateState == ROR_ROTATE_STATE_PAYING_OUT && this.m_iCurrentWinningLineIndex >= 0 && this.m_iCurrentWinningLineIndex < this.currentWinningLines.Size ()) {
								this.leftStatusText.SetTextColor (this.currentWinningLines [this.m_iCurrentWinningLineIndex].payboxColor);
								this.leftStatusText.SetText (this.currentWinningLines [this.m_iCurrentWinningLineIndex].text);
								this.leftStatusText.Update ();
								this.leftStatusText.Draw ();
								if (this.GetTotalWinAmount () > 0) {
										String text = "Total Paid:" + this.GetTotalWinAmount ().ToString ();
										this.centerStatusText.SetMidPosition (this.dashboardInfoTextRect [1].Center ());
										this.centerStatusText.SetTextColor (new PhantomColor (0f, 1f, 0f, 1f));
										this.centerStatusText.SetText (text);
										this.centerStatusText.Update ();
										this.centerStatusText.Draw ();
								}
						}
						this.RenderSkittles ();
						this.RenderGameOverlay ();
						this.m_pRemainingRotationSprite.Update ();
						this.m_pRemainingRotationSprite.Draw ();
				}
		}

		public override void HandleReelLandedEvent (Int32 reel, Int32 row)
		{
				base.HandleReelLandedEvent (reel, row);
		}

		public override void RenderSymbolOverlayLayer ()
		{
				// Overlays are updated and drawn on top of the symbols on every visible cell,
				// including ones faded to 0.
				base.RenderSymbolOverlayLayer ();
				for (Int32 i = 0; i < 5; i++) {
						Int32 row = this.m_iReelStartsOnRowIndex [i];
						while (row <= this.m_iReelEndsOnRowIndex [i]) {
								this.m_pmtWildOverlays [i, row].Update ();
								this.m_pmtWildOverlays [i, row].Draw ();
								row++;
						}
				}
		}

		public override void UpdateSymbolOverlayLayer ()
		{
				base.UpdateSymbolOverlayLayer ();
		}

		public override void UpdateFreeSpinsTriggeredState ()
		{
				base.UpdateFreeSpinsTriggeredState ();
		}

		public override void HandleBonusInput ()
		{
				base.HandleBonusInput ();
				PhantomPoint currentMouseCoord = PhantomUtil.GetCurrentMouseCoord ();
				if (Input.GetMouseButtonUp (0)) {
						// A click on the fully shown award panel closes the rotation bonus. It
						// hides the panel and meter, puts the bonus symbol back in the center cell
						// that InitBonus made wild, fades the music out, and lets payouts proceed.
						if (this.m_pAwardScreenSprite.GetFadeLevel () == 1f && this.GetCurrentBonusID () == RICHES_OF_RA_BONUS_ROTATE_REPAY) {
								this.m_pAwardScreenSprite.QueueFade (PhantomUtil.PhantomGetTimeMS (), 0f, 250f);
								this.m_pBonusMeterSprite.QueueFade (PhantomUtil.PhantomGetTimeMS (), 0f, 250f);
								this.slotReels [2].SetSymbolType (3, RICHES_OF_RA_SYMBOL_BONUS);
								this.m_pSampleBonusMusic.SetFadeOut (500f);
								this.CheckPayoutStatus ();
						}
						// A click during payout skips the count-up. It needs every rotating
						// sprite's actions to be done, so a click while the ring is moving does
						// nothing.
						if (this.GetCurrentBonusID () == RICHES_OF_RA_BONUS_ROTATE_REPAY && this.bUpdatedRotatedSymbols && this.m_iBonusRotateState == ROR_ROTATE_STATE_PAYING_OUT) {
								Boolean bAllActionsComplete = true;
								for (Int32 i = 0; i < 5; i++) {
										Int32 row = this.m_iReelStartsOnRowIndex [i];
										while (row <= this.m_iReelEndsOnRowIndex [i]) {
												if (!this.m_pmtRotatingSymbols [i, row].ActionsComplete ()) {
														bAllActionsComplete = false;
												}
												row++;
										}
								}
								if (this.m_i64CreditsToPayout > 0L && bAllActionsComplete) {
										this.StopCreditCounterLoop ();
										// The remaining credits go straight into the bonus total
										// and the counter loop stops. The round then continues as
										// in UpdateBonus, but without its 2000 ms hold.
										this.m_i64BonusWinAmount += this.m_i64CreditsToPayout;
										this.m_bShownAllWinningPaylines = true;
										this.m_i64CreditsToPayout = 0L;
										this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS ();
										this.ClearWinningLines ();
										this.SetAllSymbolsState (SymbolStates.IDLE);
										// The next step matches UpdateBonus: rotate again if fewer
										// than 12 rotations have run, otherwise show the award
										// panel.
										if (this.m_iCurrentRaRotationIndex < 12) {
												this.m_iBonusRotateState = ROR_ROTATE_STATE_SPINNING;
												this.RotateRaSymbolsToNextSpot ();
										} else {
												this.m_eSubGameState = RichesofRaStates.SHOWING_TOTAL_WON;
												if (this.m_pAwardScreenSprite.GetFadeLevel () == 0f) {
														this.m_pAwardScreenSprite.QueueFade (PhantomUtil.PhantomGetTimeMS (), 1f, 750f);
												}
												this.m_pRemainingRotationSprite.SetFadeLevel (0f);
										}
										this.m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS ();
								}
						}
				}
		}

		public override Int32 GetSymbolImageIndex (Int32 reel, Int32 row)
		{
				// Throughout the rotation bonus the center shows a wild. Outside it, only cells
				// flagged by a wild spread are replaced, and every other cell uses the base
				// lookup.
				if (this.GetCurrentBonusID () == RICHES_OF_RA_BONUS_ROTATE_REPAY && reel == 2 && row == 3) {
						return this.GetWildSymbol ();
				}
				if (this.m_bSymbolHasTurnedWild [reel, row]) {
						return this.GetWildSymbol ();
				}
				return base.GetSymbolImageIndex (reel, row);
		}

		public override void RenderCreditAndBetInformation ()
		{
				// Replaces the base drawing entirely. Every credit and bet label gets the same
				// gold color, and the win amount is drawn at double scale.
				PhantomColor phantomColor = new PhantomColor (0.9254902f, 0.8117647f, 0.15686275f, 1f);
				this.creditsText.SetTextColor (phantomColor);
				this.winText.SetColor (phantomColor);
				this.linesText.SetColor (phantomColor);
				this.betPerLineText.SetColor (phantomColor);
				this.totalBetText.SetColor (phantomColor);
				this.m_pWinTextSprite.SetTextColor (phantomColor);
				this.m_pWinTextSprite.SetScale (2f);
				this.creditsText.SetText (this.m_iCredits.ToString ());
				this.creditsText.Update ();
				this.creditsText.Draw ();
				this.m_pWinTextSprite.SetText (this.m_iWinAmount.ToString ());
				this.m_pWinTextSprite.Update ();
				this.m_pWinTextSprite.Draw ();
				this.linesText.SetText (this.m_iPaylinesBetCount.ToString ());
				this.linesText.Draw (null);
				this.betPerLineText.SetText (this.m_iBetPerLine.ToString ());
				this.betPerLineText.Draw (null);
				// The total bet is computed here as lines times bet per line, 36 * 5 = 180 with
				// the defaults.
				this.totalBetText.SetText ((this.m_iPaylinesBetCount * this.m_iBetPerLine).ToString ());
				this.totalBetText.Draw (null);
		}

		/// <summary>
		/// Spread targets for the three visible cells of reel 0 (rows 2 to 4). Each cell lists its
		/// neighbors on the same reel and on reel 1. One PhantomPoint is reused, and each PushBack
		/// stores its current x and y.
		/// </summary>
		public void FillReel1SpreadPaths ()
		{
				PhantomPoint item;
				item.x = 0f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [0, 2].PushBack (item);
				item.x = 1f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [0, 2].PushBack (item);
				item.x = 1f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [0, 2].PushBack (item);
				item.x = 0f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [0, 3].PushBack (item);
				item.x = 1f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [0, 3].PushBack (item);
				item.x = 1f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [0, 3].PushBack (item);
				item.x = 0f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [0, 3].PushBack (item);
				item.x = 0f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [0, 4].PushBack (item);
				item.x = 1f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [0, 4].PushBack (item);
				item.x = 1f;
				item.y = 5f;
				this.m_AvailableSpreadToSpots [0, 4].PushBack (item);
		}

		/// <summary>
		/// Spread targets for reel 1, rows 2 to 5. Each cell lists neighbors on reels 0, 1 and 2.
		/// </summary>
		public void FillReel2SpreadPaths ()
		{
				PhantomPoint item;
				item.x = 0f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [1, 2].PushBack (item);
				item.x = 1f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [1, 2].PushBack (item);
				item.x = 2f;
				item.y = 1f;
				this.m_AvailableSpreadToSpots [1, 2].PushBack (item);
				item.x = 2f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [1, 2].PushBack (item);
				item.x = 0f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [1, 3].PushBack (item);
				item.x = 1f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [1, 3].PushBack (item);
				item.x = 2f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [1, 3].PushBack (item);
				item.x = 2f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [1, 3].PushBack (item);
				item.x = 1f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [1, 3].PushBack (item);
				item.x = 0f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [1, 3].PushBack (item);
				item.x = 0f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [1, 4].PushBack (item);
				item.x = 1f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [1, 4].PushBack (item);
				item.x = 2f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [1, 4].PushBack (item);
				item.x = 2f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [1, 4].PushBack (item);
				item.x = 1f;
				item.y = 5f;
				this.m_AvailableSpreadToSpots [1, 4].PushBack (item);
				item.x = 0f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [1, 4].PushBack (item);
				item.x = 0f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [1, 5].PushBack (item);
				item.x = 1f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [1, 5].PushBack (item);
				item.x = 2f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [1, 5].PushBack (item);
				item.x = 2f;
				item.y = 5f;
				this.m_AvailableSpreadToSpots [1, 5].PushBack (item);
		}

		/// <summary>
		/// Spread targets for reel 2, rows 1 to 5. An inner cell such as (2,2) lists all six
		/// neighbors: (2,1), (3,2), (3,3), (2,3), (1,3) and (1,2).
		/// </summary>
		public void FillReel3SpreadPaths ()
		{
				PhantomPoint item;
				item.x = 1f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [2, 1].PushBack (item);
				item.x = 2f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [2, 1].PushBack (item);
				item.x = 3f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [2, 1].PushBack (item);
				item.x = 2f;
				item.y = 1f;
				this.m_AvailableSpreadToSpots [2, 2].PushBack (item);
				item.x = 3f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [2, 2].PushBack (item);
				item.x = 3f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [2, 2].PushBack (item);
				item.x = 2f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [2, 2].PushBack (item);
				item.x = 1f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [2, 2].PushBack (item);
				item.x = 1f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [2, 2].PushBack (item);
				item.x = 2f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [2, 3].PushBack (item);
				item.x = 3f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [2, 3].PushBack (item);
				item.x = 3f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [2, 3].PushBack (item);
				item.x = 2f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [2, 3].PushBack (item);
				item.x = 1f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [2, 3].PushBack (item);
				item.x = 1f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [2, 3].PushBack (item);
				item.x = 2f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [2, 4].PushBack (item);
				item.x = 3f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [2, 4].PushBack (item);
				item.x = 3f;
				item.y = 5f;
				this.m_AvailableSpreadToSpots [2, 4].PushBack (item);
				item.x = 2f;
				item.y = 5f;
				this.m_AvailableSpreadToSpots [2, 4].PushBack (item);
				item.x = 1f;
				item.y = 5f;
				this.m_AvailableSpreadToSpots [2, 4].PushBack (item);
				item.x = 1f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [2, 4].PushBack (item);
				item.x = 1f;
				item.y = 5f;
				this.m_AvailableSpreadToSpots [2, 5].PushBack (item);
				item.x = 2f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [2, 5].PushBack (item);
				item.x = 3f;
				item.y = 5f;
				this.m_AvailableSpreadToSpots [2, 5].PushBack (item);
		}

		/// <summary>
		/// Spread targets for reel 3, rows 2 to 5. Each cell lists neighbors on reels 2, 3 and 4.
		/// </summary>
		public void FillReel4SpreadPaths ()
		{
				PhantomPoint item;
				item.x = 4f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [3, 2].PushBack (item);
				item.x = 3f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [3, 2].PushBack (item);
				item.x = 2f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [3, 2].PushBack (item);
				item.x = 2f;
				item.y = 1f;
				this.m_AvailableSpreadToSpots [3, 2].PushBack (item);
				item.x = 3f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [3, 3].PushBack (item);
				item.x = 4f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [3, 3].PushBack (item);
				item.x = 4f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [3, 3].PushBack (item);
				item.x = 3f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [3, 3].PushBack (item);
				item.x = 2f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [3, 3].PushBack (item);
				item.x = 2f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [3, 3].PushBack (item);
				item.x = 3f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [3, 4].PushBack (item);
				item.x = 4f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [3, 4].PushBack (item);
				item.x = 4f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [3, 4].PushBack (item);
				item.x = 3f;
				item.y = 5f;
				this.m_AvailableSpreadToSpots [3, 4].PushBack (item);
				item.x = 2f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [3, 4].PushBack (item);
				item.x = 2f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [3, 4].PushBack (item);
				item.x = 4f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [3, 5].PushBack (item);
				item.x = 2f;
				item.y = 5f;
				this.m_AvailableSpreadToSpots [3, 5].PushBack (item);
				item.x = 2f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [3, 5].PushBack (item);
				item.x = 3f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [3, 5].PushBack (item);
		}

		/// <summary>
		/// Spread targets for reel 4, rows 2 to 4. Each cell lists neighbors on reel 4 and reel 3.
		/// </summary>
		public void FillReel5SpreadPaths ()
		{
				PhantomPoint item;
				item.x = 4f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [4, 2].PushBack (item);
				item.x = 3f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [4, 2].PushBack (item);
				item.x = 3f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [4, 2].PushBack (item);
				item.x = 4f;
				item.y = 2f;
				this.m_AvailableSpreadToSpots [4, 3].PushBack (item);
				item.x = 4f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [4, 3].PushBack (item);
				item.x = 3f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [4, 3].PushBack (item);
				item.x = 3f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [4, 3].PushBack (item);
				item.x = 4f;
				item.y = 3f;
				this.m_AvailableSpreadToSpots [4, 4].PushBack (item);
				item.x = 3f;
				item.y = 5f;
				this.m_AvailableSpreadToSpots [4, 4].PushBack (item);
				item.x = 3f;
				item.y = 4f;
				this.m_AvailableSpreadToSpots [4, 4].PushBack (item);
		}

		public Boolean CanWildSpread (Int32 reel, Int32 row)
		{
				// Returns true at the first neighbor that is not already flagged wild and does not
				// hold a wild, scatter or bonus. A cell with an empty list returns false, so
				// InitBonus never draws a random index from it.
				for (Int32 i = 0; i < this.m_AvailableSpreadToSpots [reel, row].Size (); i++) {
						if (!this.m_bSymbolHasTurnedWild [(int)this.m_AvailableSpreadToSpots [reel, row] [i].x, (int)this.m_AvailableSpreadToSpots [reel, row] [i].y] && this.slotReels [(int)this.m_AvailableSpreadToSpots [reel, row] [i].x].GetReelSymbol ((int)this.m_AvailableSpreadToSpots [reel, row] [i].y) != RICHES_OF_RA_SYMBOL_WILD && this.slotReels [(int)this.m_AvailableSpreadToSpots [reel, row] [i].x].GetReelSymbol ((int)this.m_AvailableSpreadToSpots [reel, row] [i].y) != RICHES_OF_RA_SYMBOL_SCATTER && this.slotReels [(int)this.m_AvailableSpreadToSpots [reel, row] [i].x].GetReelSymbol ((int)this.m_AvailableSpreadToSpots [reel, row] [i].y) != RICHES_OF_RA_SYMBOL_BONUS) {
								return true;
						}
				}
				return false;
		}

		/// <summary>
		/// Starts one ring rotation. It snapshots the reels, rebuilds the sprites, animates each
		/// ring sprite one step along the path over 1500 ms, then fades all sprites out.
		/// UpdateBonus sees the fade-out end and commits the shift to the reels.
		/// </summary>
		public void RotateRaSymbolsToNextSpot ()
		{
				for (Int32 i = 0; i < 5; i++) {
						Int32 row = this.m_iReelStartsOnRowIndex [i];
						while (row <= this.m_iReelEndsOnRowIndex [i]) {
								// The snapshot must hold the reels as they are now, since the
								// commit in UpdateBonus copies symbols from it.
								this.m_iPreRotateSymbols [i, row] = this.slotReels [i].GetReelSymbol (row);
								row++;
						}
				}
				for (Int32 j = 0; j < 5; j++) {
						Int32 row = this.m_iReelStartsOnRowIndex [j];
						while (row <= this.m_iReelEndsOnRowIndex [j]) {
								// Ring cells use the lifted image and all other cells the regular
								// one. Every cell gets a sprite so the whole grid can be drawn
								// while the real symbols layer is hidden.
								if (this.m_bSymbolSpotsRotate [j, row]) {
										this.m_pmtRotatingSymbols [j, row] = new PhantomSprite (this.m_strLiftedSymbolTextures [this.m_iPreRotateSymbols [j, row]]);
								} else {
										this.m_pmtRotatingSymbols [j, row] = new PhantomSprite (this.m_strRegularSymbolTextures [this.m_iPreRotateSymbols [j, row]]);
								}
								this.m_pmtRotatingSymbols [j, row].SetMidPosition (SlotUtilityFunctions.GetSymbolMidPosition (j, row, this.m_eSlotType));
								row++;
						}
				}
				for (Int32 k = 0; k < 12; k++) {
						// Sprite k moves to the position of path entry (k+1) mod 12, so the sprite
						// on (3,2) travels to (2,1). This matches the symbol copy in UpdateBonus.
						this.m_pmtRotatingSymbols [(int)this.m_RaRotationPath [k].x, (int)this.m_RaRotationPath [k].y].QueueMove (PhantomUtil.PhantomGetTimeMS (), SlotUtilityFunctions.GetSymbolMidPosition ((Int32)this.m_RaRotationPath [(k + 1) % 12].x, (Int32)this.m_RaRotationPath [(k + 1) % 12].y, this.m_eSlotType), 1500f);
						// A dummy action starting 125 ms later keeps each ring sprite's queue busy
						// for 1500 ms. HandleBonusInput ignores clicks until all actions are
						// complete.
						this.m_pmtRotatingSymbols [(int)this.m_RaRotationPath [k].x, (int)this.m_RaRotationPath [k].y].QueueDummyAction (PhantomUtil.PhantomGetTimeMS () + 125f, 1500f);
				}
				for (Int32 l = 0; l < 5; l++) {
						Int32 row = this.m_iReelStartsOnRowIndex [l];
						while (row <= this.m_iReelEndsOnRowIndex [l]) {
								// All sprites become fully opaque at once. That makes UpdateBonus
								// switch to SPINNING and RenderBonusRound hide the real symbols
								// until the queued fade at +1500 ms brings them back to 0.
								this.m_pmtRotatingSymbols [l, row].SetFadeLevel (1f);
								this.m_pmtRotatingSymbols [l, row].Update ();
								this.m_pmtRotatingSymbols [l, row].QueueFade (PhantomUtil.PhantomGetTimeMS () + 1500f, 0f, 125f);
								row++;
						}
				}
				// All movement sounds are queued on one sprite: the move loop fades in now and
				// fades out at +1500 ms, when the stop sound plays.
				this.m_pmtRotatingSymbols [0, 2].QueuePlaySound (PhantomUtil.PhantomGetTimeMS () + 1500f, this.m_pSampleTilesStop);
				this.m_pmtRotatingSymbols [0, 2].QueueFadeInSound (PhantomUtil.PhantomGetTimeMS (), 250f, this.m_pSampleTilesMoveLoop, true, 100);
				this.m_pmtRotatingSymbols [0, 2].QueueFadeOutSound (PhantomUtil.PhantomGetTimeMS () + 1500f, 250f, this.m_pSampleTilesMoveLoop, false);
				// The count goes up when a rotation starts, so the twelfth rotation still pays
				// before the round ends.
				this.m_iCurrentRaRotationIndex++;
				this.m_pRemainingRotationSprite.SetFadeLevel (1f);
				this.m_pRemainingRotationSprite.QueueFade (PhantomUtil.PhantomGetTimeMS () + 1500f, 0f, 250f);
				// Clearing this holds payout and the next rotation until UpdateBonus has written
				// the shifted symbols to the reels.
				this.bUpdatedRotatedSymbols = false;
		}
}
