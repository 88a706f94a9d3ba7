using UnityEngine;

/// <summary>
/// A texture, or a part of one, with the size it is drawn at in normalised screen units.
/// </summary>
public class PhantomTexture
{
	protected Texture2D m_pTexture;
	protected float m_fDrawWidth;
	protected float m_fDrawHeight;
	protected PhantomRect m_rSourceRect;
	
	/// <summary>
	/// The whole texture, drawn over the whole screen, as the full-screen art is.
	/// </summary>
	public PhantomTexture(Texture2D tex) : this(tex, 1.0f, 1.0f)
	{
	}
	
	public PhantomTexture(Texture2D tex, float drawWidth, float drawHeight) : this(tex, drawWidth, drawHeight, new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f))
	{
	}
	
	/// <summary>
	/// sourceRect is the part of the texture to draw, in fractions of the texture from its top
	/// left.
	/// </summary>
	public PhantomTexture(Texture2D tex, float drawWidth, float drawHeight, PhantomRect sourceRect)
	{
		this.m_pTexture = tex;
		this.m_fDrawWidth = drawWidth;
		this.m_fDrawHeight = drawHeight;
		this.m_rSourceRect = sourceRect;
	}
	
	/// <summary>
	/// Draws the image centred on the point, at its draw size times the transform's scales. A
	/// null transform draws it as it is.
	/// </summary>
	public void DrawMid(float xMid, float yMid, RenderTransform transform)
	{
		PhantomRect drawRect = PhantomUtil.CreateRectFromCenterCoord(xMid, yMid, this.m_fDrawWidth * ((transform != null) ? transform.xScale : 1.0f), this.m_fDrawHeight * ((transform != null) ? transform.yScale : 1.0f));
		this.Draw(drawRect, this.m_rSourceRect, transform);
	}
	
	/// <summary>
	/// Draws a part of the texture, given in fractions of the whole texture, into a screen rect,
	/// tinted and turned by the transform.
	/// </summary>
	public void Draw(PhantomRect drawRect, PhantomRect sourceRect, RenderTransform transform)
	{
		PhantomColor color = (transform != null) ? transform.color : new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
		DrawUtils.DrawTexture(this.m_pTexture, drawRect, sourceRect, color, (transform != null) ? transform.rotate : 0.0f);
	}
}
