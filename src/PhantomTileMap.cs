/*
 * Draws tiles from one or more grid textures and treats them as a single run of frame numbers, in
 * the order the textures were added. A global frame index goes to GetTextureIndexFromFrame, which
 * finds the texture that holds it. The frame counts of earlier textures are then subtracted to get
 * the local index that PhantomTileMapTexture draws. Tile size, border size and draw size are
 * shared by every texture in the map, while each texture keeps its own grid layout and size. Both
 * constructors add the first texture.
 */
using UnityEngine;

public class PhantomTileMap
{
	/// <summary>
	/// Wraps the Unity texture in a PhantomTexture and otherwise sets up the same state as the
	/// other constructor. textureWidth and textureHeight become the divisors that turn tile
	/// positions into fractions of the texture.
	/// </summary>
	public PhantomTileMap(Texture2D tex2D, float drawWidth, float drawHeight, float tileWidth, float tileHeight, int tilesPerLine, int numLines, int borderSize, float textureWidth, float textureHeight)
	{
		textures = new PhantomArrayList<PhantomTileMapTexture> ();
		this.drawWidth = drawWidth;
		this.drawHeight = drawHeight;
		this.tileWidth = tileWidth;
		this.tileHeight = tileHeight;
		this.borderSize =borderSize;
		this.AddTexture (new PhantomTexture (tex2D), tilesPerLine, numLines, textureWidth, textureHeight);
	}
	public PhantomTileMap(PhantomTexture tex, float drawWidth, float drawHeight, float tileWidth, float tileHeight, int tilesPerLine, int numLines, int borderSize, float textureWidth, float textureHeight)
	{
		textures = new PhantomArrayList<PhantomTileMapTexture> ();
		this.drawWidth = drawWidth;
		this.drawHeight = drawHeight;
		this.tileWidth = tileWidth;
		this.tileHeight = tileHeight;
		this.borderSize =borderSize;
		this.AddTexture(tex, tilesPerLine, numLines, textureWidth, textureHeight);
	}
	
	public void DrawMid(int tileIdx, float xMid, float yMid, RenderTransform transform = null)
	{
		this.DrawMid (tileIdx, xMid,yMid, new PhantomRect(0f, 0f, 0f, 0f), transform);
	}
	public void DrawMid(int tileIdx, PhantomPoint mid, RenderTransform transform)
	{
		this.DrawMid (tileIdx, mid.x, mid.y, transform);
	}
	public void DrawMid(int tileIdx, float xMid, float yMid, PhantomRect rectModifier, RenderTransform transform)
	{
		// Global index to local index. Example: with textures of 16 and 8 frames, tileIdx 20 maps
		// to texture 1 with local index 20 - 16 = 4.
		int texIndex = this.GetTextureIndexFromFrame (tileIdx);
		int newTileIdx = tileIdx;
		for (int i = 0; i < texIndex; i++) 
		{
			newTileIdx -= this.textures[i].GetNumFrames();
		}
		// GetTextureIndexFromFrame never returns an index past the last texture, so this check
		// only fails on an empty list. An index beyond the total frame count is not rejected: it
		// lands on the last texture with a local index past that texture's frames.
		if (texIndex < this.textures.Size ()) 
		{
			this.textures[texIndex].DrawMid (newTileIdx, xMid, yMid, this.drawWidth, this.drawHeight, this.tileWidth, this.tileHeight, this.borderSize, rectModifier, transform);
		}
	}
	public void Draw(int tileIdx, PhantomRect drawRect, RenderTransform transform)
	{
		int texIndex = this.GetTextureIndexFromFrame (tileIdx);
		int newTileIdx = tileIdx;
		for (int i = 0; i < texIndex; i++) 
		{
			newTileIdx -= this.textures[i].GetNumFrames();
		}
		if (texIndex < this.textures.Size ()) 
		{
			this.textures[texIndex].Draw (newTileIdx, drawRect, this.tileWidth, this.tileHeight, this.borderSize, transform);
		}
	}
	
	public float GetDrawWidth()
	{
		return this.drawWidth;
	}
	public float GetDrawHeight()
	{
		return this.drawHeight;
	}
	public void AddTexture(Texture2D tex2D, int tilesPerLine, int numLines, float width, float height)
	{
		this.textures.PushBack (new PhantomTileMapTexture (new PhantomTexture (tex2D), tilesPerLine, numLines, width, height));
	}
	public void AddTexture(PhantomTexture tex, int tilesPerLine, int numLines, float width, float height)
	{
		this.textures.PushBack (new PhantomTileMapTexture (tex, tilesPerLine, numLines, width, height));	
	}
	/// <summary>
	/// Walks the textures in order, subtracting each one's frame count until the remainder fits.
	/// The texIndex + 1 bound stops at the last texture, so the result is at most Size() - 1, or 0
	/// for an empty list or a negative frame. Example: with counts 16 and 8, frame 16 is not below
	/// 16, so it moves on to index 1, which is last, and returns 1.
	/// </summary>
	public int GetTextureIndexFromFrame(int frame)
	{
		int texIndex = 0;
		
		while (texIndex + 1 < this.textures.Size () && frame >= this.textures[texIndex].GetNumFrames()) 
		{
			frame -= this.textures[texIndex].GetNumFrames();
			texIndex++;
		}
		return texIndex;
	}

	public int GetNumFrames()
	{
		int numFrames = 0;
		for (int i = 0; i < this.textures.Size (); i++) 
		{
			numFrames += this.textures[i].GetNumFrames();
		}
		return numFrames;
	}

	public void SetDrawSize(PhantomPoint p)
	{
		drawWidth = p.x;
		drawHeight = p.y;
	}
	public void SetDrawSize(float x, float y)
	{
		drawWidth = x;
		drawHeight = y;
	}
	public PhantomTexture GetTilemapTexture(int textureIndex)
	{
		return this.textures [textureIndex].texture;
	}
	
	/// <summary>
	/// Returns where the tile sits as fractions of its texture's size. w and h are tileWidth / texW
	/// and tileHeight / texH. x and y skip one bordered cell (a tile plus a border on each side)
	/// per earlier column or row, plus the leading border.
	/// </summary>
	public PhantomRect GetFrameExtractionRect(int tileIdx)
	{
		int textureIndex = this.GetTextureIndexFromFrame (tileIdx);
		
		PhantomTileMapTexture texData = this.textures [textureIndex];
		
		float texW = texData.w;
		float texH = texData.h;
		
		PhantomRect rect = new PhantomRect (0.0f, 0.0f, tileWidth / texW, tileHeight / texH);
		
		// The frame counts of the textures before the one that holds the frame are taken off, as
		// the draw methods do, to give the index local to that texture.
		for (int i = 0; i < textureIndex; i++)
		{
			tileIdx -= this.textures[i].GetNumFrames();
		}
		
		// Example: tileWidth 32, borderSize 1, tilesPerLine 4, texW 256, local index 6 gives
		// column 2, so x = (2 * 34 + 1) / 256 = 69/256. Row 1 gives y = (tileHeight + 2 + 1) /
		// texH.
		rect.x = (tileIdx % texData.tilesPerLine * (tileWidth + borderSize * 2) + borderSize) / texW;
		rect.y = (tileIdx / texData.tilesPerLine * (tileHeight + borderSize * 2) + borderSize) / texH;
		
		return rect;
	}
	
	
	/// <summary>
	/// Textures in the order added; that order defines the global frame numbering.
	/// </summary>
	protected PhantomArrayList<PhantomTileMapTexture> textures;
	protected float drawWidth;
	protected float drawHeight;
	
	/// <summary>
	/// The tile size, like borderSize, is shared by every texture in the map.
	/// </summary>
	protected float tileWidth;
	protected float tileHeight;
	
	protected int tilesPerLine;
	protected int numLines;
	protected int borderSize;
}
