using UnityEngine;

/// <summary>
/// A point in normalised screen units: 0 to 1 across and down the logical screen.
/// </summary>
public struct PhantomPoint
{
	public PhantomPoint(float newX, float newY)
	{
		this.x = newX; this.y = newY;
	}
	
	public void Init(float newX, float newY)
	{
		this.x = newX; this.y = newY;
	}
	
	/// <summary>
	/// Turns this point about the pivot by the angle in radians, counter-clockwise in a y-up
	/// frame; a quarter turn takes (1, 0) about the origin to (0, 1).
	/// </summary>
	public PhantomPoint RotateAroundPoint(PhantomPoint pivot, float fAngle)
	{
		float fCos = Mathf.Cos(fAngle);
		float fSin = Mathf.Sin(fAngle);
		float dx = this.x - pivot.x;
		float dy = this.y - pivot.y;
		return new PhantomPoint(pivot.x + dx * fCos - dy * fSin, pivot.y + dx * fSin + dy * fCos);
	}
	
	public float x;
	public float y;
};
