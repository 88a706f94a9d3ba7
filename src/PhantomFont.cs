using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A bitmap font: a texture cut into a grid of equal cells, one character a cell in the order the
/// characters are added, each drawn from the left of its cell as wide as it was added. A
/// character the font does not hold takes a cell's width and draws nothing.
/// </summary>
public class PhantomFont
{
	protected Texture2D m_pTexture;
	protected int m_iCharacterWidth;
	protected int m_iCharacterHeight;
	protected int m_iNumberOfCharacters;
	protected int m_iTextureWidth;
	protected int m_iTextureHeight;
	protected Dictionary<char, int> m_CharacterCells = new Dictionary<char, int>();
	protected Dictionary<char, int> m_CharacterWidths = new Dictionary<char, int>();
	
	public PhantomFont(Texture2D tex, int charWidth, int charHeight, int numChars, int texWidth, int texHeight)
	{
		this.m_pTexture = tex;
		this.m_iCharacterWidth = charWidth;
		this.m_iCharacterHeight = charHeight;
		this.m_iNumberOfCharacters = numChars;
		this.m_iTextureWidth = texWidth;
		this.m_iTextureHeight = texHeight;
	}
	
	/// <summary>
	/// The character takes the next free cell; width is in texture pixels. Characters past the
	/// count given to the constructor are not taken.
	/// </summary>
	public void AddCharacter(char c, int width)
	{
		if (this.m_CharacterCells.Count >= this.m_iNumberOfCharacters)
		{
			return;
		}
		this.m_CharacterCells[c] = this.m_CharacterCells.Count;
		this.m_CharacterWidths[c] = width;
	}
	
	public int GetCharacterHeight()
	{
		return this.m_iCharacterHeight;
	}
	
	/// <summary>
	/// In texture pixels, which are logical screen pixels at scale 1.
	/// </summary>
	public float GetCharacterWidth(char c)
	{
		int width;
		if (this.m_CharacterWidths.TryGetValue(c, out width))
		{
			return width;
		}
		return this.m_iCharacterWidth;
	}
	
	public float GetPixelsPerScreenWidth()
	{
		return DrawUtils.GetLogicalScreenWidth();
	}
	
	public float GetPixelsPerScreenHeight()
	{
		return DrawUtils.GetLogicalScreenHeight();
	}
	
	/// <summary>
	/// The width of the text in normalised screen units, unscaled.
	/// </summary>
	protected float GetTextWidth(string text)
	{
		float fWidth = 0.0f;
		foreach (char c in text)
		{
			fWidth += this.GetCharacterWidth(c) / this.GetPixelsPerScreenWidth();
		}
		return fWidth;
	}
	
	/// <summary>
	/// Draws one line of text placed on the point by the PhantomText alignment flags: LEFT,
	/// CENTER or RIGHT says which part of the text stands on x, and TOP, MIDDLE or BOTTOM which
	/// part stands on y. With no flag for an axis the point is the text's top left.
	/// </summary>
	public void DrawText(string text, PhantomPoint point, int orientation, PhantomColor color, float fXScale, float fYScale)
	{
		float fWidth = this.GetTextWidth(text) * fXScale;
		float fHeight = this.m_iCharacterHeight / this.GetPixelsPerScreenHeight() * fYScale;
		float x = point.x;
		float y = point.y;
		if ((orientation & PhantomText.PHANTOM_TEXT_ALIGN_CENTER) != 0)
			x -= fWidth / 2.0f;
		if ((orientation & PhantomText.PHANTOM_TEXT_ALIGN_RIGHT) != 0)
			x -= fWidth;
		if ((orientation & PhantomText.PHANTOM_TEXT_ALIGN_MIDDLE) != 0)
			y -= fHeight / 2.0f;
		if ((orientation & PhantomText.PHANTOM_TEXT_ALIGN_BOTTOM) != 0)
			y -= fHeight;
		int iCellsPerLine = this.m_iTextureWidth / this.m_iCharacterWidth;
		foreach (char c in text)
		{
			float fCharWidth = this.GetCharacterWidth(c);
			float fDrawWidth = fCharWidth / this.GetPixelsPerScreenWidth() * fXScale;
			int iCell;
			if (this.m_CharacterCells.TryGetValue(c, out iCell))
			{
				PhantomRect sourceRect = new PhantomRect((float)(iCell % iCellsPerLine * this.m_iCharacterWidth) / this.m_iTextureWidth,
														 (float)(iCell / iCellsPerLine * this.m_iCharacterHeight) / this.m_iTextureHeight,
														 fCharWidth / this.m_iTextureWidth,
														 (float)this.m_iCharacterHeight / this.m_iTextureHeight);
				DrawUtils.DrawTexture(this.m_pTexture, new PhantomRect(x, y, fDrawWidth, fHeight), sourceRect, color);
			}
			x += fDrawWidth;
		}
	}
}
