/// <summary>
/// Plays a run of frames from a tile map at a fixed rate, and shows one still frame while it is
/// not playing. A looping animation can wait on its still frame between runs. With no animation
/// map only the still frame is ever shown.
/// </summary>
public class AnimatingTileMap
{
	protected PhantomTileMap m_pStaticTileMap;
	protected PhantomTileMap m_pAnimTileMap;
	protected int m_iStaticFrame;
	protected int m_iFirstAnimFrame;
	protected int m_iLastAnimFrame;
	protected float m_fFPS;
	protected bool m_bLoop;
	protected float m_fLoopDelay;
	
	protected bool m_bAnimating;
	protected bool m_bWaitingToLoop;
	protected int m_iCurrentFrame;
	protected float m_fFrameTime;
	
	/// <summary>
	/// fps is frames a second and fLoopDelay the milliseconds spent on the still frame between
	/// two runs of a looping animation.
	/// </summary>
	public AnimatingTileMap(PhantomTileMap staticTileMap, PhantomTileMap animTileMap, int staticFrame, int firstAnimFrame, int lastAnimFrame, float fps, bool bLoop = true, float fLoopDelay = 0)
		: this(staticTileMap, animTileMap, staticFrame, firstAnimFrame, lastAnimFrame, fps, bLoop, fLoopDelay, 0, firstAnimFrame)
	{
	}
	
	/// <summary>
	/// iStartFrame is the frame that the first run starts on; later runs start on the first frame.
	/// iReserved is 0 in every call and nothing reads it.
	/// </summary>
	public AnimatingTileMap(PhantomTileMap staticTileMap, PhantomTileMap animTileMap, int staticFrame, int firstAnimFrame, int lastAnimFrame, float fps, bool bLoop, float fLoopDelay, int iReserved, int iStartFrame)
	{
		this.m_pStaticTileMap = staticTileMap;
		this.m_pAnimTileMap = animTileMap;
		this.m_iStaticFrame = staticFrame;
		this.m_iFirstAnimFrame = firstAnimFrame;
		this.m_iLastAnimFrame = lastAnimFrame;
		this.m_fFPS = fps;
		this.m_bLoop = bLoop;
		this.m_fLoopDelay = fLoopDelay;
		this.m_iCurrentFrame = iStartFrame;
	}
	
	/// <summary>
	/// One tile map holds both the animation and, on the first frame, the still.
	/// </summary>
	public AnimatingTileMap(PhantomTileMap tileMap, int firstFrame, int lastFrame, float fps, bool bLoop, float fLoopDelay = 0)
		: this(tileMap, tileMap, firstFrame, firstFrame, lastFrame, fps, bLoop, fLoopDelay, 0, firstFrame)
	{
	}
	
	public AnimatingTileMap(PhantomTileMap tileMap, int firstFrame, int lastFrame, float fps, bool bLoop, float fLoopDelay, int iReserved, int iStartFrame)
		: this(tileMap, tileMap, firstFrame, firstFrame, lastFrame, fps, bLoop, fLoopDelay, iReserved, iStartFrame)
	{
	}
	
	/// <summary>
	/// Plays from the current frame. An animation with no animation map does not start.
	/// </summary>
	public void StartAnimating()
	{
		if (this.m_pAnimTileMap == null)
		{
			return;
		}
		this.m_bAnimating = true;
		this.m_bWaitingToLoop = false;
		this.m_fFrameTime = PhantomUtil.PhantomGetTimeMS();
	}
	
	/// <summary>
	/// A looping animation counts as animating while it waits between runs.
	/// </summary>
	public bool IsAnimating()
	{
		return this.m_bAnimating;
	}
	
	public void SetLoop(bool bLoop)
	{
		this.m_bLoop = bLoop;
	}
	
	public int GetCurrentFrame()
	{
		return this.m_iCurrentFrame;
	}
	
	/// <summary>
	/// Moves to a frame of the animation, kept within its first and last frames.
	/// </summary>
	public void SetCurrentFrame(int iFrame)
	{
		this.m_iCurrentFrame = System.Math.Min(System.Math.Max(iFrame, this.m_iFirstAnimFrame), this.m_iLastAnimFrame);
		this.m_fFrameTime = PhantomUtil.PhantomGetTimeMS();
	}
	
	/// <summary>
	/// Moves on as many frames as the time since the last frame allows. Past the last frame a
	/// looping animation waits its delay and starts again on the first frame; one that does not
	/// loop stops and shows the still.
	/// </summary>
	public void Update()
	{
		if (!this.m_bAnimating)
		{
			return;
		}
		float fNow = PhantomUtil.PhantomGetTimeMS();
		if (this.m_bWaitingToLoop)
		{
			if (fNow - this.m_fFrameTime < this.m_fLoopDelay)
			{
				return;
			}
			this.m_bWaitingToLoop = false;
			this.m_iCurrentFrame = this.m_iFirstAnimFrame;
			this.m_fFrameTime += this.m_fLoopDelay;
		}
		float fFrameLength = 1000.0f / this.m_fFPS;
		while (fNow - this.m_fFrameTime >= fFrameLength)
		{
			this.m_fFrameTime += fFrameLength;
			if (this.m_iCurrentFrame < this.m_iLastAnimFrame)
			{
				this.m_iCurrentFrame++;
			}
			else if (!this.m_bLoop)
			{
				this.m_bAnimating = false;
				this.m_iCurrentFrame = this.m_iFirstAnimFrame;
				return;
			}
			else if (this.m_fLoopDelay > 0)
			{
				this.m_bWaitingToLoop = true;
				return;
			}
			else
			{
				this.m_iCurrentFrame = this.m_iFirstAnimFrame;
			}
		}
	}
	
	public void DrawMid(float xMid, float yMid)
	{
		this.DrawMid(xMid, yMid, null);
	}
	
	public void DrawMid(float xMid, float yMid, RenderTransform transform)
	{
		if (this.m_bAnimating && !this.m_bWaitingToLoop)
		{
			this.m_pAnimTileMap.DrawMid(this.m_iCurrentFrame, xMid, yMid, transform);
		}
		else
		{
			this.m_pStaticTileMap.DrawMid(this.m_iStaticFrame, xMid, yMid, transform);
		}
	}
}
