using UnityEngine;

/// <summary>
/// The helper types of the five-reel slot engine: things that move, fade and scale over time,
/// tile-map animations standing in for videos, text areas and mouse events.
/// </summary>
public partial class PhantomFiveReelConvertedSlotGame : PhantomGame
{
	/// <summary>
	/// Text area alignment; the same flags as PhantomText's.
	/// </summary>
	public const int PHANTOM_H_ALIGN_CENTER = PhantomText.PHANTOM_TEXT_ALIGN_CENTER;
	public const int PHANTOM_V_ALIGN_MIDDLE = PhantomText.PHANTOM_TEXT_ALIGN_MIDDLE;
	
	/// <summary>
	/// The event type of a release of the left mouse button.
	/// </summary>
	public const int PHANTOM_LB_RELEASED = 1;
	
	public class PhantomGUIEvent
	{
		public int eventType;
	}
	
	/// <summary>
	/// A point that moves in a straight line to a destination, over a time or at a speed. Times
	/// are milliseconds and speeds screen units a second. Games also use it as an animated pair
	/// of numbers, such as a meter's fill in x.
	/// </summary>
	public class MoveableItem
	{
		public PhantomPoint m_pPosition;
		public PhantomPoint m_pOrigin;
		public PhantomPoint m_pDestination;
		public bool m_bMoving;
		/// <summary>
		/// How long the current move takes, set by every Move and MoveV.
		/// </summary>
		public float m_dwTravelTime;
		protected float m_dwMoveStartTime;
		
		public MoveableItem()
		{
		}
		
		public void SnapToLocation(PhantomPoint p)
		{
			this.SnapToLocation(p.x, p.y);
		}
		
		/// <summary>
		/// Stands still at the point, ending any move.
		/// </summary>
		public void SnapToLocation(double x, double y)
		{
			this.m_pPosition = new PhantomPoint((float)x, (float)y);
			this.m_pOrigin = this.m_pPosition;
			this.m_pDestination = this.m_pPosition;
			this.m_bMoving = false;
		}
		
		/// <summary>
		/// Moves from where it stands now to the point, arriving after durationMS.
		/// </summary>
		public void Move(float x, float y, float durationMS)
		{
			this.m_pOrigin = this.m_pPosition;
			this.m_pDestination = new PhantomPoint(x, y);
			this.m_dwTravelTime = durationMS;
			this.m_dwMoveStartTime = PhantomUtil.PhantomGetTimeMS();
			this.m_bMoving = true;
		}
		
		public void Move(PhantomPoint destination, float durationMS)
		{
			this.Move(destination.x, destination.y, durationMS);
		}
		
		/// <summary>
		/// Moves to the point at a speed in screen units a second.
		/// </summary>
		public void MoveV(float x, float y, float speed)
		{
			float dx = x - this.m_pPosition.x;
			float dy = y - this.m_pPosition.y;
			this.Move(x, y, Mathf.Sqrt(dx * dx + dy * dy) / speed * 1000.0f);
		}
		
		public void MoveV(PhantomPoint destination, float speed)
		{
			this.MoveV(destination.x, destination.y, speed);
		}
		
		/// <summary>
		/// From 0 where the move started to 1 at its destination; 1 when it is not moving.
		/// </summary>
		public float GetPctToDestination()
		{
			if (!this.m_bMoving)
			{
				return 1.0f;
			}
			return PhantomUtil.GetTimedProgress(this.m_dwMoveStartTime, this.m_dwTravelTime);
		}
		
		public virtual void Update()
		{
			if (!this.m_bMoving)
			{
				return;
			}
			float fPct = this.GetPctToDestination();
			this.m_pPosition.x = this.m_pOrigin.x + (this.m_pDestination.x - this.m_pOrigin.x) * fPct;
			this.m_pPosition.y = this.m_pOrigin.y + (this.m_pDestination.y - this.m_pOrigin.y) * fPct;
			if (fPct >= 1.0f)
			{
				this.m_bMoving = false;
			}
		}
	}
	
	/// <summary>
	/// A texture, animation or text area that moves, fades, scales and turns over time. It shows
	/// whichever of the three it was last given with InitFor.
	/// </summary>
	public class PhantomMovingTexture : MoveableItem
	{
		protected PhantomTexture m_pTexture;
		protected PhantomBinkVideo m_pMovie;
		protected PhantomTextArea m_pTextArea;
		
		protected float m_fFade = 1.0f;
		protected float m_fScale = 1.0f;
		protected float m_fRotation;
		
		protected bool m_bFading;
		protected float m_fFadeStart;
		protected float m_fFadeEnd;
		protected float m_fFadeDuration;
		protected float m_fFadeStartTime;
		
		/// <summary>
		/// Where a fade in and out stands: 0 not running, 1 fading in, 2 holding, 3 fading out.
		/// </summary>
		protected int m_iFadeInAndOutPhase;
		protected float m_fFadeLow;
		protected float m_fFadeHigh;
		protected float m_fFadeInDuration;
		protected float m_fFadeHoldDuration;
		protected float m_fFadeOutDuration;
		protected bool m_bRepeatFadeInAndOut;
		
		protected bool m_bScaling;
		protected bool m_bScalingInAndOut;
		protected float m_fScaleStart;
		protected float m_fScaleEnd;
		protected float m_fScaleDuration;
		protected float m_fScaleStartTime;
		
		public PhantomMovingTexture()
		{
		}
		
		public void InitForTexture(PhantomTexture texture)
		{
			this.m_pTexture = texture;
			this.m_pMovie = null;
			this.m_pTextArea = null;
		}
		
		public void InitForMovie(PhantomBinkVideo movie)
		{
			this.m_pTexture = null;
			this.m_pMovie = movie;
			this.m_pTextArea = null;
		}
		
		public void InitForTextArea(PhantomTextArea textArea)
		{
			this.m_pTexture = null;
			this.m_pMovie = null;
			this.m_pTextArea = textArea;
		}
		
		public float GetFadeLevel()
		{
			return this.m_fFade;
		}
		
		public void SetFadeLevel(float fade)
		{
			this.m_fFade = fade;
		}
		
		public float GetScale()
		{
			return this.m_fScale;
		}
		
		public void SetScale(float scale)
		{
			this.m_fScale = scale;
		}
		
		public void SetRotationalDegree(float degrees)
		{
			this.m_fRotation = degrees;
		}
		
		/// <summary>
		/// Fades from startFade to endFade over durationMS, 0 being invisible.
		/// </summary>
		public void Fade(float startFade, float endFade, float durationMS)
		{
			this.m_iFadeInAndOutPhase = 0;
			this.StartFade(startFade, endFade, durationMS);
		}
		
		/// <summary>
		/// Shows the new texture and fades it as Fade does.
		/// </summary>
		public void FadeToNewTexture(float startFade, float endFade, float durationMS, PhantomTexture newTexture)
		{
			this.InitForTexture(newTexture);
			this.Fade(startFade, endFade, durationMS);
		}
		
		/// <summary>
		/// Fades from startFade to endFade, holds, and fades back to startFade; with bRepeat it
		/// goes on until StopFadeInFadeOutAction.
		/// </summary>
		public void FadeInAndOut(float startFade, float endFade, float fadeInMS, float holdMS, float fadeOutMS, bool bRepeat)
		{
			this.m_iFadeInAndOutPhase = 1;
			this.m_fFadeLow = startFade;
			this.m_fFadeHigh = endFade;
			this.m_fFadeInDuration = fadeInMS;
			this.m_fFadeHoldDuration = holdMS;
			this.m_fFadeOutDuration = fadeOutMS;
			this.m_bRepeatFadeInAndOut = bRepeat;
			this.StartFade(startFade, endFade, fadeInMS);
		}
		
		/// <summary>
		/// Ends a fade in and out where it stands.
		/// </summary>
		public void StopFadeInFadeOutAction()
		{
			this.m_iFadeInAndOutPhase = 0;
			this.m_bFading = false;
		}
		
		public void Scale(float startScale, float endScale, float durationMS)
		{
			this.StartScale(startScale, endScale, durationMS, false);
		}
		
		/// <summary>
		/// Scales as Scale does, but easing in at the start and out at the end.
		/// </summary>
		public void ScaleInAndOut(float startScale, float endScale, float durationMS)
		{
			this.StartScale(startScale, endScale, durationMS, true);
		}
		
		/// <summary>
		/// Nothing turns over time, so only moves, scales and fades count.
		/// </summary>
		public bool IsMovingRotatingScalingOrFading()
		{
			return this.m_bMoving || this.m_bScaling || this.m_bFading || this.m_iFadeInAndOutPhase != 0;
		}
		
		protected void StartFade(float startFade, float endFade, float durationMS)
		{
			this.m_fFade = startFade;
			this.m_fFadeStart = startFade;
			this.m_fFadeEnd = endFade;
			this.m_fFadeDuration = durationMS;
			this.m_fFadeStartTime = PhantomUtil.PhantomGetTimeMS();
			this.m_bFading = true;
		}
		
		protected void StartScale(float startScale, float endScale, float durationMS, bool bEase)
		{
			this.m_fScale = startScale;
			this.m_fScaleStart = startScale;
			this.m_fScaleEnd = endScale;
			this.m_fScaleDuration = durationMS;
			this.m_fScaleStartTime = PhantomUtil.PhantomGetTimeMS();
			this.m_bScalingInAndOut = bEase;
			this.m_bScaling = true;
		}
		
		public override void Update()
		{
			base.Update();
			float fNow = PhantomUtil.PhantomGetTimeMS();
			if (this.m_bFading)
			{
				float fPct = PhantomUtil.GetTimedProgress(this.m_fFadeStartTime, this.m_fFadeDuration);
				this.m_fFade = this.m_fFadeStart + (this.m_fFadeEnd - this.m_fFadeStart) * fPct;
				if (fPct >= 1.0f)
				{
					this.m_bFading = false;
					if (this.m_iFadeInAndOutPhase == 1)
					{
						this.m_iFadeInAndOutPhase = 2;
						this.m_fFadeStartTime = fNow;
					}
					else if (this.m_iFadeInAndOutPhase == 3)
					{
						this.m_iFadeInAndOutPhase = this.m_bRepeatFadeInAndOut ? 1 : 0;
						if (this.m_bRepeatFadeInAndOut)
						{
							this.StartFade(this.m_fFadeLow, this.m_fFadeHigh, this.m_fFadeInDuration);
						}
					}
				}
			}
			else if (this.m_iFadeInAndOutPhase == 2 && fNow - this.m_fFadeStartTime >= this.m_fFadeHoldDuration)
			{
				this.m_iFadeInAndOutPhase = 3;
				this.StartFade(this.m_fFadeHigh, this.m_fFadeLow, this.m_fFadeOutDuration);
			}
			if (this.m_bScaling)
			{
				float fPct = PhantomUtil.GetTimedProgress(this.m_fScaleStartTime, this.m_fScaleDuration);
				if (this.m_bScalingInAndOut)
				{
					fPct = fPct * fPct * (3.0f - 2.0f * fPct);
				}
				this.m_fScale = this.m_fScaleStart + (this.m_fScaleEnd - this.m_fScaleStart) * fPct;
				if (fPct >= 1.0f)
				{
					this.m_bScaling = false;
				}
			}
			if (this.m_pMovie != null)
			{
				this.m_pMovie.Update();
			}
		}
		
		public void Draw()
		{
			this.Draw(-1);
		}
		
		/// <summary>
		/// -1 draws without a mask; the drawing stand-in has no mask buffer, so every value draws
		/// the same.
		/// </summary>
		public void Draw(int nNumMaskedBits)
		{
			RenderTransform transform = new RenderTransform();
			transform.color.a = this.m_fFade;
			transform.xScale = this.m_fScale;
			transform.yScale = this.m_fScale;
			transform.rotate = this.m_fRotation;
			if (this.m_pTexture != null)
			{
				this.m_pTexture.DrawMid(this.m_pPosition.x, this.m_pPosition.y, transform);
			}
			else if (this.m_pMovie != null)
			{
				this.m_pMovie.DrawMid(this.m_pPosition.x, this.m_pPosition.y, transform);
			}
			else if (this.m_pTextArea != null)
			{
				this.m_pTextArea.SetMidPosition(this.m_pPosition.x, this.m_pPosition.y);
				this.m_pTextArea.Draw(transform);
			}
		}
	}
	
	/// <summary>
	/// An animation played from tile-map pages, in place of a video file: LoadTileMap gives the
	/// first page, AddTexture the next ones in frame order, and MakeATM the frames to play.
	/// </summary>
	public class PhantomBinkVideo
	{
		protected PhantomTileMap m_pTileMap;
		protected AnimatingTileMap m_pAnimation;
		
		public PhantomBinkVideo()
		{
		}
		
		public void LoadTileMap(Texture2D tex, float drawWidth, float drawHeight, float tileWidth, float tileHeight, int tilesPerLine, int numLines, int borderSize, float texWidth, float texHeight)
		{
			this.m_pTileMap = new PhantomTileMap(tex, drawWidth, drawHeight, tileWidth, tileHeight, tilesPerLine, numLines, borderSize, texWidth, texHeight);
		}
		
		public void AddTexture(Texture2D tex, int tilesPerLine, int numLines, float texWidth, float texHeight)
		{
			this.m_pTileMap.AddTexture(tex, tilesPerLine, numLines, texWidth, texHeight);
		}
		
		/// <summary>
		/// Plays frames firstFrame to lastFrame at fps frames a second; the first frame shows while
		/// the video is not playing.
		/// </summary>
		public void MakeATM(int firstFrame, int lastFrame, float fps, bool bLoop = true)
		{
			this.m_pAnimation = new AnimatingTileMap(this.m_pTileMap, firstFrame, lastFrame, fps, bLoop);
		}
		
		public void Play(bool bLoop)
		{
			this.m_pAnimation.SetLoop(bLoop);
			this.m_pAnimation.StartAnimating();
		}
		
		public bool IsPlaying()
		{
			return this.m_pAnimation.IsAnimating();
		}
		
		/// <summary>
		/// The tile-map frame showing now.
		/// </summary>
		public int GetCurrentFrame()
		{
			return this.m_pAnimation.GetCurrentFrame();
		}
		
		/// <summary>
		/// Moves to a tile-map frame, kept within the video's frames; with no frame given it goes
		/// back to the first.
		/// </summary>
		public void SetCurrentFrame(int iFrame = 0)
		{
			this.m_pAnimation.SetCurrentFrame(iFrame);
		}
		
		public void Update()
		{
			this.m_pAnimation.Update();
		}
		
		public void DrawMid(float x, float y, RenderTransform transform = null)
		{
			this.m_pAnimation.DrawMid(x, y, transform);
		}
	}
	
	/// <summary>
	/// One line of text placed in a rectangle by its justification flags.
	/// </summary>
	public class PhantomTextArea
	{
		protected PhantomRect m_rRect;
		protected int m_iJustification = PHANTOM_H_ALIGN_CENTER | PHANTOM_V_ALIGN_MIDDLE;
		protected PhantomText m_pText = new PhantomText(null);
		
		public PhantomTextArea()
		{
		}
		
		public void Create(PhantomRect rect)
		{
			this.m_rRect = rect;
		}
		
		public void SetFont(PhantomFont font)
		{
			this.m_pText.SetFont(font);
		}
		
		public void SetJustification(int flags)
		{
			this.m_iJustification = flags;
		}
		
		public void SetText(string text)
		{
			this.m_pText.SetText(text);
		}
		
		public void SetColor(PhantomColor color)
		{
			this.m_pText.SetColor(color);
		}
		
		/// <summary>
		/// Moves the rectangle so that its middle is on the point.
		/// </summary>
		public void SetMidPosition(float x, float y)
		{
			this.m_rRect.x = x - this.m_rRect.w / 2.0f;
			this.m_rRect.y = y - this.m_rRect.h / 2.0f;
		}
		
		public void Draw()
		{
			this.Draw(null);
		}
		
		/// <summary>
		/// The transform's alpha fades the text and its scales size it.
		/// </summary>
		public void Draw(RenderTransform transform)
		{
			PhantomPoint anchor = new PhantomPoint(this.m_rRect.x, this.m_rRect.y);
			if ((this.m_iJustification & PhantomText.PHANTOM_TEXT_ALIGN_CENTER) != 0)
				anchor.x = this.m_rRect.Center().x;
			if ((this.m_iJustification & PhantomText.PHANTOM_TEXT_ALIGN_RIGHT) != 0)
				anchor.x = this.m_rRect.x + this.m_rRect.w;
			if ((this.m_iJustification & PhantomText.PHANTOM_TEXT_ALIGN_MIDDLE) != 0)
				anchor.y = this.m_rRect.Center().y;
			if ((this.m_iJustification & PhantomText.PHANTOM_TEXT_ALIGN_BOTTOM) != 0)
				anchor.y = this.m_rRect.y + this.m_rRect.h;
			this.m_pText.SetPosition(anchor.x, anchor.y);
			this.m_pText.SetOrientation(this.m_iJustification);
			this.m_pText.SetScale((transform != null) ? transform.xScale : 1.0f, (transform != null) ? transform.yScale : 1.0f);
			this.m_pText.Draw((transform != null) ? transform.color.a : 1.0f);
		}
	}
}
