/// <summary>
/// One reel: its strip of symbols, the stop it shows and the cells of its window that a game has
/// changed or hidden. Row 0 is the cell just above the window; row r shows the strip entry r places
/// after the stop.
/// </summary>
public class SlotReel
{
	/// <summary>
	/// More rows than any window shows, the cell above it included.
	/// </summary>
	public const int MAX_ROWS = 8;
	
	public int[] iReelStrip;
	protected int m_iNumberOfStops;
	protected int m_iPosition;
	protected int[] m_iChangedSymbols = new int[MAX_ROWS];
	protected bool[] m_bInvisible = new bool[MAX_ROWS];
	
	public void InitReelStrip(int[] strip, int numberOfStops)
	{
		this.iReelStrip = strip;
		this.m_iNumberOfStops = numberOfStops;
		this.SetReelPosition(0);
	}
	
	public int GetNumberOfStops()
	{
		return this.m_iNumberOfStops;
	}
	
	/// <summary>
	/// A new stop shows the strip again: changed and hidden cells are cleared.
	/// </summary>
	public void SetReelPosition(int position)
	{
		this.m_iPosition = ((position % this.m_iNumberOfStops) + this.m_iNumberOfStops) % this.m_iNumberOfStops;
		for (int row = 0; row < MAX_ROWS; row++)
		{
			this.m_iChangedSymbols[row] = -1;
			this.m_bInvisible[row] = false;
		}
	}
	
	public int GetReelPosition()
	{
		return this.m_iPosition;
	}
	
	public int GetReelSymbol(int row)
	{
		if (this.m_iChangedSymbols[row] >= 0)
			return this.m_iChangedSymbols[row];
		return this.iReelStrip[(this.m_iPosition + row) % this.m_iNumberOfStops];
	}
	
	/// <summary>
	/// Puts a symbol in a cell until the next stop; a hidden cell shows again.
	/// </summary>
	public void SetSymbolType(int row, int symbolType)
	{
		this.m_iChangedSymbols[row] = symbolType;
		this.m_bInvisible[row] = false;
	}
	
	public bool IsSymbolInvisible(int row)
	{
		return this.m_bInvisible[row];
	}
	
	public void SetSymbolInvisible(int row)
	{
		this.m_bInvisible[row] = true;
	}
}
