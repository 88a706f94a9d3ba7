/*
 * Declares the nested state enums and plain data structs that the rest of the partial class uses
 * to describe its pieces: dropping and shattering reel symbols, four progressive bank meters,
 * eight selectable items, a climber figure, a large parrot, floating and pyramid multipliers, and
 * pickable bonus symbols. No behaviour lives here; each struct only groups a state enum with
 * textures, positions, timing values or fill amounts that other code reads and updates.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class MayanClimberSlotGame : PhantomFiveReelConvertedSlotGame {
	/// <summary>
	/// Members take the values 0, 1 and 2 in declared order, so a zero-initialised
	/// SMayanClimberDroppingSymbol starts out INVISIBLE.
	/// </summary>
	public enum MAYAN_CLIMBER_DROPPING_SYMBOL_STATES {
		MAYAN_CLIMBER_DROPPING_SYMBOL_STATE_INVISIBLE,
		MAYAN_CLIMBER_DROPPING_SYMBOL_STATE_IDLE,
		MAYAN_CLIMBER_DROPPING_SYMBOL_STATE_DROPPING
	}

	/// <summary>
	/// Holds one symbol's drop: its state, symbol id, speed, a timing value, current and target
	/// positions, and a sprite. As a struct, assignment copies every field, so an edited copy
	/// changes nothing until it is stored back.
	/// </summary>
	private struct SMayanClimberDroppingSymbol {
		public MayanClimberSlotGame.MAYAN_CLIMBER_DROPPING_SYMBOL_STATES eState;
		public int symbolType;
		public float fSpeed;
		public float dwDropUpdateTime;
		public PhantomPoint position;
		public PhantomPoint targetPosition;
		public PhantomSprite accelerator;
	}

	/// <summary>
	/// In a default value bIsShattering is false, so a fresh entry is not shattering.
	/// </summary>
	private struct SMayanClimberShatteringSymbol {
		public bool bIsShattering;
		public int symbolType;
		public PhantomSprite texture;
		public PhantomSprite symbolTexture;
	}

	/// <summary>
	/// IDLE is 0, so a default S_MPPClimberGuy starts idle.
	/// </summary>
	public enum MAYAN_PP_CLIMBER_STATES {
		MAYAN_PP_CLIMBER_STATE_IDLE,
		MAYAN_PP_CLIMBER_STATE_MOVING_TO_START,
		MAYAN_PP_CLIMBER_STATE_CLIMBING,
		MAYAN_PP_CLIMBER_STATE_GOING_IN_PYRAMID,
		MAYAN_PP_CLIMBER_STATE_FALLING_OFF
	}

	/// <summary>
	/// The twenty states take the values 0 to 19 in declared order, from the initial state to
	/// dropping in replacements. Any code that stores or compares them as integers relies on that
	/// order, so inserting a member shifts every later value.
	/// </summary>
	public enum MAYAN_PP_GAME_STATES {
		MAYAN_PP_INITIAL_STATE,
		MAYAN_PP_STATE_PICKING_SCATTER,
		MAYAN_PP_STATE_REVEALING_MINERAL,
		MAYAN_PP_STATE_FILLING_METER,
		MAYAN_PP_STATE_BONUS_SHOWING_INTRO,
		MAYAN_PP_STATE_BONUS_MOVING_OUT_FOREGROUND_GUY,
		MAYAN_PP_STATE_BONUS_MOVING_GUY_TO_CLIMB_POSITION,
		MAYAN_PP_STATE_BONUS_WAITING_FOR_ITEM_SELECTION,
		MAYAN_PP_STATE_BONUS_REVEALING_ITEM_VALUE,
		MAYAN_PP_STATE_BONUS_REVEALING_UNPICKED_ITEMS,
		MAYAN_PP_STATE_BONUS_CLIMBING,
		MAYAN_PP_STATE_BONUS_RESETTING_ITEMS,
		MAYAN_PP_STATE_BONUS_CLIMBER_FALLING_DOWN,
		MAYAN_PP_STATE_BONUS_CLIMBER_GOING_IN_TEMPLE,
		MAYAN_PP_STATE_BONUS_SHOOTING_COINS,
		MAYAN_PP_STATE_BONUS_SHOWING_CONSOLATION_PRIZE,
		MAYAN_PP_STATE_BONUS_SHOWING_WON_PROGRESSIVE,
		MAYAN_PP_STATE_BONUS_SHOWING_NANCIED_OUT,
		MAYAN_PP_STATE_SHATTERING_SYMBOLS,
		MAYAN_PP_STATE_DROPPING_IN_REPLACEMENTS
	}

	/// <summary>
	/// BANK_COUNT equals 4, the number of real banks before it, so the banks are 0 to 3 and the
	/// count is not a bank itself.
	/// </summary>
	public enum MAYAN_PP_PROGRESSIVE_BANKS {
		MAYAN_PP_PROGRESSIVE_BANK_SALT,
		MAYAN_PP_PROGRESSIVE_BANK_SEASHELLS,
		MAYAN_PP_PROGRESSIVE_BANK_OBSIDIAN,
		MAYAN_PP_PROGRESSIVE_BANK_GOLD,
		MAYAN_PP_PROGRESSIVE_BANK_COUNT
	}

	/// <summary>
	/// Tracks one bank's meter through two flags, a fill amount and a fillControl; both flags start
	/// false in a default value.
	/// </summary>
	public struct S_MPPBankMeter {
		public bool bFilling;
		public bool bDraining;
		public float fFillValue;
		public PhantomFiveReelConvertedSlotGame.MoveableItem fillControl;
	}

	/// <summary>
	/// ITEM_COUNT equals 8: four item kinds, two of each, numbered 0 to 7.
	/// </summary>
	public enum MAYAN_PP_SELECTION_ITEMS {
		MAYAN_PP_SELECTION_ITEM_DAGGER_1,
		MAYAN_PP_SELECTION_ITEM_DAGGER_2,
		MAYAN_PP_SELECTION_ITEM_MASK_1,
		MAYAN_PP_SELECTION_ITEM_MASK_2,
		MAYAN_PP_SELECTION_ITEM_NECKLACE_1,
		MAYAN_PP_SELECTION_ITEM_NECKLACE_2,
		MAYAN_PP_SELECTION_ITEM_POTTERY_1,
		MAYAN_PP_SELECTION_ITEM_POTTERY_2,
		MAYAN_PP_SELECTION_ITEM_COUNT
	}

	/// <summary>
	/// SELECTION_TYPE_COUNT equals 3, one past the last real type.
	/// </summary>
	public enum MAYAN_PP_SELECTION_TYPES {
		MAYAN_PP_SELECTION_TYPE_NORMAL,
		MAYAN_PP_SELECTION_TYPE_GRAY,
		MAYAN_PP_SELECTION_TYPE_MOUSE_OVER,
		MAYAN_PP_SELECTION_TYPE_COUNT
	}

	public enum MPP_BONUS_ITEM_STATES {
		MPP_BONUS_ITEM_STATE_IDLE,
		MPP_BONUS_ITEM_STATE_WAITING_FOR_PICK,
		MPP_BONUS_ITEM_STATE_MOUSED_OVER,
		MPP_BONUS_ITEM_STATE_REVEALING_PRIZE,
		MPP_BONUS_ITEM_STATE_AWARDING_PRIZE,
		MPP_BONUS_ITEM_STATE_FADING_OUT_PRIZE_VALUE,
		MPP_BONUS_ITEM_STATE_REVEALED
	}

	/// <summary>
	/// LINE_COUNT equals 5, the number of spoken lines declared before it.
	/// </summary>
	public enum MPP_BONUS_LARGE_PARROT_LINES {
		MPP_BONUS_LARGE_PARROT_LINE_FAIL,
		MPP_BONUS_LARGE_PARROT_LINE_PICK_ITEM,
		MPP_BONUS_LARGE_PARROT_LINE_TAKE_WIN,
		MPP_BONUS_LARGE_PARROT_LINE_WELCOME,
		MPP_BONUS_LARGE_PARROT_LINE_WIN_PROGRESSIVE,
		MPP_BONUS_LARGE_PARROT_LINE_COUNT
	}

	public enum MPP_BONUS_LARGE_PARROT_STATES {
		MPP_BONUS_LARGE_PARROT_STATE_IDLE,
		MPP_BONUS_LARGE_PARROT_STATE_SPEAKING
	}

	/// <summary>
	/// A default value is IDLE, DAGGER_1 and NORMAL, because each of those is the zero member of
	/// its enum.
	/// </summary>
	public struct S_MPPBonusItem {
		public MayanClimberSlotGame.MPP_BONUS_ITEM_STATES eState;
		public MayanClimberSlotGame.MAYAN_PP_SELECTION_ITEMS eItemType;
		public MayanClimberSlotGame.MAYAN_PP_SELECTION_TYPES eSelectionType;
		public GhostedInteger iPrizeType;
		public GhostedInteger iValue;
		public PhantomFiveReelConvertedSlotGame.PhantomMovingTexture texture;
		public PhantomFiveReelConvertedSlotGame.PhantomMovingTexture prizeTexture;
	}

	/// <summary>
	/// iCurrentStep and iTargetStep are separate fields, so the current and target steps can differ
	/// while the figure moves between them.
	/// </summary>
	public struct S_MPPClimberGuy {
		public MayanClimberSlotGame.MAYAN_PP_CLIMBER_STATES eState;
		public int iCurrentStep;
		public int iTargetStep;
		public int iStepSoundIndex;
		public float dwLastStepCrossedTime;
		public float dwStepClimbTime;
		public PhantomFiveReelConvertedSlotGame.PhantomMovingTexture texture;
	}

	/// <summary>
	/// Pairs a state with two MoveableItem fields, a timing pair and two completion flags; a
	/// default value is MPP_FLOATING_MULT_IDLE.
	/// </summary>
	public struct S_MPPFloatingMultiplierValue {
		public MayanClimberSlotGame.MPP_FLOATING_MULTIPLIER_STATE eState;
		public PhantomFiveReelConvertedSlotGame.MoveableItem position;
		public PhantomFiveReelConvertedSlotGame.MoveableItem trans;
		public float dwLastStateChangedTime;
		public float dwStateDuration;
		public bool bFadingIn;
		public bool bDoneFloating;
	}

	/// <summary>
	/// A default value is IDLE with iAnimFrame 0.
	/// </summary>
	public struct S_MPPLargeParrot {
		public MayanClimberSlotGame.MPP_BONUS_LARGE_PARROT_STATES eState;
		public int iAnimFrame;
		public float dwAnimTime;
		public float dwStateDuration;
		public float dwUpdateTime;
		public PhantomFiveReelConvertedSlotGame.PhantomMovingTexture texture;
	}

	/// <summary>
	/// The five states take the values 0 to 4, with REVEALED last.
	/// </summary>
	public enum MPP_BONUS_MULTIPLIER_STATES {
		MPP_BONUS_MULTIPLIER_STATE_IDLE,
		MPP_BONUS_MULTIPLIER_STATE_SCALING_UP,
		MPP_BONUS_MULTIPLIER_STATE_SCALING_UP_AND_DOWN,
		MPP_BONUS_MULTIPLIER_STATE_SCALING_DOWN,
		MPP_BONUS_MULTIPLIER_STATE_REVEALED
	}

	public enum MPP_FLOATING_MULTIPLIER_STATE {
		MPP_FLOATING_MULT_IDLE,
		MPP_FLOATING_MULT_WAITING_TO_FLOAT,
		MPP_FLOATING_MULT_FLOATING
	}

	public enum MPP_FLYING_PARROT_STATES {
		MPP_FLYING_PARROT_STATE_IDLE,
		MPP_FLYING_PARROT_STATE_WAITING_TO_FLY,
		MPP_FLYING_PARROT_STATE_FLYING
	}

	/// <summary>
	/// The ten states take the values 0 to 9; IDLE is 0 and REVEALED is 9.
	/// </summary>
	public enum MPP_PICKABLE_SYMBOL_STATES {
		MPP_PICKABLE_SYMBOL_STATE_IDLE,
		MPP_PICKABLE_SYMBOL_STATE_UNPICKABLE,
		MPP_PICKABLE_SYMBOL_STATE_PLAYING_PREREVEAL_ANIM,
		MPP_PICKABLE_SYMBOL_STATE_WAITING_FOR_PICK,
		MPP_PICKABLE_SYMBOL_STATE_MOUSED_OVER,
		MPP_PICKABLE_SYMBOL_STATE_SELECTED,
		MPP_PICKABLE_SYMBOL_STATE_REVEALING_PRIZE,
		MPP_PICKABLE_SYMBOL_STATE_MOVING_TO_METER,
		MPP_PICKABLE_SYMBOL_STATE_SCALING_DOWN,
		MPP_PICKABLE_SYMBOL_STATE_REVEALED
	}

	/// <summary>
	/// Links a pickable symbol to one of the four banks through eBankType and carries its own
	/// fFillValue.
	/// </summary>
	public struct S_MPPPickableBonusSymbol {
		public MayanClimberSlotGame.MPP_PICKABLE_SYMBOL_STATES eState;
		public MayanClimberSlotGame.MAYAN_PP_PROGRESSIVE_BANKS eBankType;
		public float fFillValue;
		public PhantomFiveReelConvertedSlotGame.PhantomMovingTexture scatterKingTexture;
		public PhantomFiveReelConvertedSlotGame.PhantomMovingTexture texture;
	}

	/// <summary>
	/// Holds only a multiplier state and its texture; a default value is IDLE.
	/// </summary>
	public struct S_MPPPyramidMultiplier {
		public MayanClimberSlotGame.MPP_BONUS_MULTIPLIER_STATES eState;
		public PhantomFiveReelConvertedSlotGame.PhantomMovingTexture texture;
	}
}
