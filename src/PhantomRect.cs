/// <summary>
/// A rectangle in normalised screen units, from its top left corner (x, y) with width w and
/// height h.
/// </summary>
public struct PhantomRect
{
	public PhantomRect(float newX, float newY, float newW, float newH)
	{
		this.x = newX; this.y = newY; this.w = newW; this.h = newH;
	}
	
	public PhantomPoint Center()
	{
		return new PhantomPoint(this.x + this.w / 2.0f, this.y + this.h / 2.0f);
	}
	
	public float x;
	public float y;
	public float w;
	public float h;
};
