/// <summary>
/// One line of text in a font, placed on its position by its alignment flags.
/// </summary>
public class PhantomText
{
	/// <summary>
	/// Alignment values are bit flags, one bit each, meant to be combined with | as one horizontal
	/// and one vertical choice; LEFT | TOP gives 1 + 8 = 9.
	/// </summary>
	public const int PHANTOM_TEXT_ALIGN_LEFT = 1;
	public const int PHANTOM_TEXT_ALIGN_CENTER = 2;
	public const int PHANTOM_TEXT_ALIGN_RIGHT = 4;
	public const int PHANTOM_TEXT_ALIGN_TOP = 8;
	public const int PHANTOM_TEXT_ALIGN_MIDDLE = 16;
	public const int PHANTOM_TEXT_ALIGN_BOTTOM = 32;
	
	protected PhantomFont m_pFont;
	/// <summary>
	/// Starts empty rather than null, so drawing before SetText hands the font an empty line.
	/// </summary>
	protected string m_strText = string.Empty;
	protected PhantomPoint m_pPosition;
	/// <summary>
	/// CENTER | MIDDLE is 2 + 16 = 18, so by default the text is centred both ways on its position.
	/// </summary>
	protected int m_iOrientation = PHANTOM_TEXT_ALIGN_CENTER | PHANTOM_TEXT_ALIGN_MIDDLE;
	/// <summary>
	/// Opaque white; Draw scales only the alpha of this colour.
	/// </summary>
	protected PhantomColor m_Color = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
	protected float m_fXScale = 1.0f;
	protected float m_fYScale = 1.0f;
	
	public PhantomText(PhantomFont font)
	{
		this.m_pFont = font;
	}
	
	public virtual void SetText(string text)
	{
		this.m_strText = text;
	}
	
	public void SetFont(PhantomFont font)
	{
		this.m_pFont = font;
	}
	
	public void SetPosition(float x, float y)
	{
		this.m_pPosition = new PhantomPoint(x, y);
	}
	
	public void SetOrientation(int orientation)
	{
		this.m_iOrientation = orientation;
	}
	
	public void SetColor(PhantomColor color)
	{
		this.m_Color = color;
	}
	
	public void SetScale(float fXScale, float fYScale)
	{
		this.m_fXScale = fXScale;
		this.m_fYScale = fYScale;
	}
	
	/// <summary>
	/// The colour's alpha is multiplied by fAlpha.
	/// </summary>
	public void Draw(float fAlpha)
	{
		PhantomColor color = this.m_Color;
		color.a *= fAlpha;
		// The font receives the position, flags, colour and both scales, and does the placing
		// itself.
		this.m_pFont.DrawText(this.m_strText, this.m_pPosition, this.m_iOrientation, color, this.m_fXScale, this.m_fYScale);
	}
}
