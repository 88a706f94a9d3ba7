using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PhantomTileMapTests
{
	// Two pages of 4 by 2 tiles of 32 pixels with a 1 pixel border: the first 256 by 128, the
	// second 512 by 256, so a rect taken from the wrong page shows in its size.
	private static PhantomTileMap MakeTwoPageMap(PhantomTexture secondPage)
	{
		PhantomTileMap map = new PhantomTileMap(new Texture2D(256, 128), 0.1f, 0.1f, 32f, 32f, 4, 2, 1, 256f, 128f);
		map.AddTexture(secondPage, 4, 2, 512f, 256f);
		return map;
	}

	[Fact]
	public void FrameOnSecondPageFindsItsTextureAndRectAndDrawsThem()
	{
		Texture2D secondTexture = new Texture2D(512, 256);
		PhantomTexture secondPage = new PhantomTexture(secondTexture);
		PhantomTileMap map = MakeTwoPageMap(secondPage);

		// Frame 13 is frame 5 of the second page: column 1, row 1, starting at 1 * 34 + 1 = 35.
		Assert.Same(secondPage, map.GetTilemapTexture(map.GetTextureIndexFromFrame(13)));
		PhantomRect rect = map.GetFrameExtractionRect(13);
		Assert.Equal(35f / 512f, rect.x, 5);
		Assert.Equal(35f / 256f, rect.y, 5);
		Assert.Equal(32f / 512f, rect.w, 5);
		Assert.Equal(32f / 256f, rect.h, 5);

		// A later page may hold more frames than the first: on an 8 by 4 second page, frame 21 is
		// its frame 13, column 5 and row 1.
		PhantomTileMap largerPages = new PhantomTileMap(new Texture2D(256, 128), 0.1f, 0.1f, 32f, 32f, 4, 2, 1, 256f, 128f);
		largerPages.AddTexture(secondPage, 8, 4, 512f, 256f);
		PhantomRect deepRect = largerPages.GetFrameExtractionRect(21);
		Assert.Equal(5f * 34f + 1f, deepRect.x * 512f, 3);
		Assert.Equal(35f, deepRect.y * 256f, 3);

		// Drawn at 0.1 by 0.1 of the 800 by 600 screen round its middle; the engine's source
		// rect counts from the bottom of the texture.
		List<(Rect screen, Texture texture, Rect source)> draws = new List<(Rect, Texture, Rect)>();
		Graphics.onDrawTexture = (screen, texture, source, color, rotation, pivot) => draws.Add((screen, texture, source));
		try
		{
			map.DrawMid(13, 0.5f, 0.5f);
		}
		finally
		{
			Graphics.onDrawTexture = null;
		}
		var draw = Assert.Single(draws);
		Assert.Same(secondTexture, draw.texture);
		Assert.Equal(new Rect(360f, 270f, 80f, 60f), draw.screen);
		Assert.Equal(35f / 512f, draw.source.x, 5);
		Assert.Equal(1f - 67f / 256f, draw.source.y, 5);
		Assert.Equal(32f / 512f, draw.source.width, 5);
		Assert.Equal(32f / 256f, draw.source.height, 5);
	}

	[Fact]
	public void FramePastTheTotalStaysOnTheLastPage()
	{
		PhantomTileMap map = MakeTwoPageMap(new PhantomTexture(new Texture2D(512, 256)));

		Assert.Equal(0, map.GetTextureIndexFromFrame(7));
		Assert.Equal(1, map.GetTextureIndexFromFrame(8));
		Assert.Equal(1, map.GetTextureIndexFromFrame(40));
	}
}
