/// <summary>
/// One texture page of a tile map: a grid of tilesPerLine by numLines tiles, each with a border
/// on every side, on a texture w by h pixels.
/// </summary>
public class PhantomTileMapTexture
{
	public PhantomTexture texture;
	public int tilesPerLine;
	public int numLines;
	public float w;
	public float h;
	
	public PhantomTileMapTexture(PhantomTexture tex, int tilesPerLine, int numLines, float width, float height)
	{
		this.texture = tex;
		this.tilesPerLine = tilesPerLine;
		this.numLines = numLines;
		this.w = width;
		this.h = height;
	}
	
	public int GetNumFrames()
	{
		return this.tilesPerLine * this.numLines;
	}
	
	/// <summary>
	/// The part of the texture that holds a tile, in fractions of the texture. Tiles run along
	/// each line from the top left, and each starts one border into its cell.
	/// </summary>
	private PhantomRect GetTileSourceRect(int tileIdx, float tileWidth, float tileHeight, int borderSize)
	{
		return new PhantomRect((tileIdx % this.tilesPerLine * (tileWidth + borderSize * 2) + borderSize) / this.w,
							   (tileIdx / this.tilesPerLine * (tileHeight + borderSize * 2) + borderSize) / this.h,
							   tileWidth / this.w,
							   tileHeight / this.h);
	}
	
	/// <summary>
	/// An all-zero modifier draws the whole tile. Otherwise it picks a part of the tile, as
	/// fractions of the tile from its top left, and only that part is drawn where it would stand.
	/// </summary>
	public void DrawMid(int tileIdx, float xMid, float yMid, float drawWidth, float drawHeight, float tileWidth, float tileHeight, int borderSize, PhantomRect rectModifier, RenderTransform transform)
	{
		PhantomRect drawRect = PhantomUtil.CreateRectFromCenterCoord(xMid, yMid, drawWidth * ((transform != null) ? transform.xScale : 1.0f), drawHeight * ((transform != null) ? transform.yScale : 1.0f));
		PhantomRect sourceRect = this.GetTileSourceRect(tileIdx, tileWidth, tileHeight, borderSize);
		if (rectModifier.w > 0.0f && rectModifier.h > 0.0f)
		{
			drawRect = new PhantomRect(drawRect.x + rectModifier.x * drawRect.w, drawRect.y + rectModifier.y * drawRect.h, rectModifier.w * drawRect.w, rectModifier.h * drawRect.h);
			sourceRect = new PhantomRect(sourceRect.x + rectModifier.x * sourceRect.w, sourceRect.y + rectModifier.y * sourceRect.h, rectModifier.w * sourceRect.w, rectModifier.h * sourceRect.h);
		}
		this.texture.Draw(drawRect, sourceRect, transform);
	}
	
	public void Draw(int tileIdx, PhantomRect drawRect, float tileWidth, float tileHeight, int borderSize, RenderTransform transform)
	{
		this.texture.Draw(drawRect, this.GetTileSourceRect(tileIdx, tileWidth, tileHeight, borderSize), transform);
	}
}
