/// <summary>
/// An int that the game keeps as a value of its own type; it converts to and from int freely.
/// </summary>
public struct GhostedInteger
{
	private int m_iValue;
	
	private GhostedInteger(int iValue)
	{
		this.m_iValue = iValue;
	}
	
	public int GetValue()
	{
		return this.m_iValue;
	}
	
	public static implicit operator GhostedInteger(int iValue)
	{
		return new GhostedInteger(iValue);
	}
	
	public static implicit operator int(GhostedInteger value)
	{
		return value.m_iValue;
	}
}
