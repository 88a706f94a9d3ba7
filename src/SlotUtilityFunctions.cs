/// <summary>
/// The screen layout of each slot type, in normalised screen units. A five-reel game shows rows 1
/// to 3 of each reel, with row 0 just above the window. The hexagonal game shows 19 cells, three
/// to five a reel, around the centre cell on reel 2, row 3; its odd reels sit half a row higher.
/// </summary>
public static class SlotUtilityFunctions
{
	/// <summary>
	/// Symbol art is sized against a base cell of 128 by 128 pixels on a 1024 by 768 screen.
	/// </summary>
	private const float BASE_SYMBOL_WIDTH = 0.125f;
	private const float BASE_SYMBOL_HEIGHT = 0.16666667f;
	
	public static float GetSymbolWidth(SlotTypes eSlotType)
	{
		if (eSlotType == SlotTypes.PHANTOM_HEX)
			return 0.15429688f;
		return 0.12695313f;
	}
	
	/// <summary>
	/// Also the distance between two rows of a reel.
	/// </summary>
	public static float GetSymbolHeight(SlotTypes eSlotType)
	{
		if (eSlotType == SlotTypes.PHANTOM_HEX)
			return 0.1328125f;
		return 0.16927084f;
	}
	
	public static PhantomPoint GetSymbolSizeRatio(SlotTypes eSlotType)
	{
		return new PhantomPoint(GetSymbolWidth(eSlotType) / BASE_SYMBOL_WIDTH, GetSymbolHeight(eSlotType) / BASE_SYMBOL_HEIGHT);
	}
	
	/// <summary>
	/// The most rows any reel shows.
	/// </summary>
	public static int GetSlotRowCount(SlotTypes eSlotType)
	{
		if (eSlotType == SlotTypes.PHANTOM_HEX)
			return 5;
		return 3;
	}
	
	/// <summary>
	/// The window is centred on the screen. Five-reel reels stand side by side, one symbol wide;
	/// hexagonal reels overlap by a quarter of a symbol, as hexagons do.
	/// </summary>
	public static PhantomPoint GetSymbolMidPosition(int reel, int row, SlotTypes eSlotType)
	{
		if (eSlotType == SlotTypes.PHANTOM_HEX)
		{
			float fRowOffset = (reel % 2 == 1) ? 3.5f : 3.0f;
			return new PhantomPoint(0.5f + (reel - 2) * GetSymbolWidth(eSlotType) * 0.75f, 0.5f + (row - fRowOffset) * GetSymbolHeight(eSlotType));
		}
		return new PhantomPoint(0.5f + (reel - 2) * GetSymbolWidth(eSlotType), 0.5f + (row - 2) * GetSymbolHeight(eSlotType));
	}
	
	/// <summary>
	/// Where the amount won is shown, in the middle of the dashboard under the reels.
	/// </summary>
	public static PhantomPoint GetWinTextAnchorPoint(SlotTypes eSlotType)
	{
		return new PhantomPoint(0.5f, 0.9375f);
	}
	
	/// <summary>
	/// Bonus triggers are boxed and lettered in gold.
	/// </summary>
	public static PhantomColor GetBonusPayboxColor(SlotTypes eSlotType)
	{
		return new PhantomColor(1.0f, 0.84f, 0.0f, 1.0f);
	}
}
