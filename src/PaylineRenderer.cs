/// <summary>
/// Shows a win on the reels: a line through the cells of a payline, or a box around one cell, with
/// the credits won beside it. The line art is missing, so both are drawn as the game's plain panels.
/// </summary>
public class PaylineRenderer
{
	protected PhantomFiveReelConvertedSlotGame m_pGame;
	protected PhantomText m_pCreditsText;
	
	public PhantomColor lineColor = new PhantomColor(1.0f, 0.0f, 0.0f, 1.0f);
	
	public PaylineRenderer(PhantomFiveReelConvertedSlotGame game)
	{
		this.m_pGame = game;
		this.m_pCreditsText = new PhantomText(null);
	}
	
	/// <summary>
	/// Marks the winning cells of the line, from reel 0, and the rest of the line more faintly.
	/// bReserved is false in every call and nothing reads it.
	/// </summary>
	public void DrawPayline(int paylineIndex, int winningSymbolCount, int creditsWon, bool bReserved)
	{
		for (int reel = 0; reel < this.m_pGame.m_iNumberOfReels; reel++)
		{
			PhantomPoint mid = this.m_pGame.symbolCoords[reel, this.m_pGame.GetPaylineRow(reel, paylineIndex)];
			PhantomColor color = this.lineColor;
			color.a = (reel < winningSymbolCount) ? 1.0f : 0.35f;
			this.DrawBar(mid.x, mid.y, SlotUtilityFunctions.GetSymbolWidth(this.m_pGame.m_eSlotType), 0.01f, color);
		}
		PhantomPoint first = this.m_pGame.symbolCoords[0, this.m_pGame.GetPaylineRow(0, paylineIndex)];
		this.DrawCredits(creditsWon, first.x, first.y);
	}
	
	public void DrawPaybox(int reel, int row, int creditsWon, PhantomColor color)
	{
		PhantomPoint mid = this.m_pGame.symbolCoords[reel, row];
		float w = SlotUtilityFunctions.GetSymbolWidth(this.m_pGame.m_eSlotType);
		float h = SlotUtilityFunctions.GetSymbolHeight(this.m_pGame.m_eSlotType);
		this.DrawBar(mid.x, mid.y - h / 2.0f, w, 0.005f, color);
		this.DrawBar(mid.x, mid.y + h / 2.0f, w, 0.005f, color);
		this.DrawBar(mid.x - w / 2.0f, mid.y, 0.005f, h, color);
		this.DrawBar(mid.x + w / 2.0f, mid.y, 0.005f, h, color);
		this.DrawCredits(creditsWon, mid.x, mid.y);
	}
	
	protected void DrawBar(float x, float y, float w, float h, PhantomColor color)
	{
		this.m_pGame.DrawPanel(PhantomUtil.CreateRectFromCenterCoord(x, y, w, h), color);
	}
	
	protected void DrawCredits(int creditsWon, float x, float y)
	{
		if (creditsWon <= 0)
			return;
		// The game makes its dashboard font after the renderer.
		this.m_pCreditsText.SetFont(this.m_pGame.dashboardFont);
		this.m_pCreditsText.SetText(StringConverter.ToString(creditsWon));
		this.m_pCreditsText.SetPosition(x, y);
		this.m_pCreditsText.Draw(1.0f);
	}
}
