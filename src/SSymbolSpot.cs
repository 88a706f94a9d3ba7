/// <summary>
/// One cell of the reels: the reel counted from the left and the row counted from the top.
/// </summary>
public struct SSymbolSpot
{
	public int reel;
	public int row;
}
