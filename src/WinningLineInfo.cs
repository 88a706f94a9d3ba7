/// <summary>
/// One win of a spin, or one bonus trigger, with what the screen needs to show it.
/// </summary>
public class WinningLineInfo
{
	public WinningLineTypes winningLineType;
	public int paylineIndex;
	public int winningSymbolCount;
	public int creditsWon;
	public PhantomColor payboxColor = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
	public string text = string.Empty;
	public PhantomArrayList<int> winningSymbolTypes = new PhantomArrayList<int>();
	public PhantomArrayList<SlotSymbolPosition> symbolsOfInterest = new PhantomArrayList<SlotSymbolPosition>();
	
	/// <summary>
	/// A symbol is listed once, however often it is added.
	/// </summary>
	public void AddWinningSymbol(int symbol)
	{
		if (!this.IsWinningSymbolType(symbol))
		{
			this.winningSymbolTypes.PushBack(symbol);
		}
	}
	
	public bool IsWinningSymbolType(int symbol)
	{
		for (int i = 0; i < this.winningSymbolTypes.Size(); i++)
		{
			if (this.winningSymbolTypes[i] == symbol)
			{
				return true;
			}
		}
		return false;
	}
	
	public void AddSymbolOfInterest(int reel, int row)
	{
		SlotSymbolPosition position;
		position.reel = reel;
		position.row = row;
		this.symbolsOfInterest.PushBack(position);
	}
}
