/// <summary>
/// One cell of the reels that a win points at: the reel counted from the left and the row
/// counted from the top.
/// </summary>
public struct SlotSymbolPosition
{
	public int reel;
	public int row;
}
