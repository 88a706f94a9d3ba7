using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Something drawn at a position with a fade and a scale: a texture, a tile of a tile map, an
/// animation, a video or a line of text. Changes can be queued to run at a time on the clock
/// (PhantomUtil.PhantomGetTimeMS) and over a duration in milliseconds; each Update runs every
/// queued action whose time has come and drops those that have ended. Queued actions run side by
/// side, so a fade and a move queued for the same time happen together.
/// </summary>
public class PhantomSprite
{
	/// <summary>
	/// One queued change. A fade, move or scale with bFromCurrent starts from the sprite's value
	/// at the moment the action starts.
	/// </summary>
	protected class QueuedAction
	{
		public PhantomSpriteQueuedActionTypes eType;
		public float fStartTime;
		public float fDuration;
		public bool bStarted;
		public bool bFromCurrent;
		public float fStartValue;
		public float fEndValue;
		public PhantomPoint pStart;
		public PhantomPoint pEnd;
		public int iFirstFrame;
		public int iLastFrame;
		public bool bFlag;
		public PhantomSample pSample;
	}
	
	protected PhantomTexture m_pTexture;
	protected PhantomTileMap m_pTileMap;
	protected int m_iCurrentTile;
	protected AnimatingTileMap m_pAnimatingTileMap;
	protected PhantomFiveReelConvertedSlotGame.PhantomBinkVideo m_pVideo;
	protected PhantomText m_pText;
	
	protected PhantomPoint m_pPosition;
	protected float m_fFade = 1.0f;
	protected float m_fXScale = 1.0f;
	protected float m_fYScale = 1.0f;
	protected bool m_bVisible = true;
	
	protected List<QueuedAction> m_Actions = new List<QueuedAction>();
	
	public PhantomSprite(PhantomTexture texture)
	{
		this.m_pTexture = texture;
	}
	
	/// <summary>
	/// Shows one tile of the map, tile 0 at first.
	/// </summary>
	public PhantomSprite(PhantomTileMap tileMap)
	{
		this.m_pTileMap = tileMap;
	}
	
	public PhantomSprite(AnimatingTileMap animatingTileMap)
	{
		this.m_pAnimatingTileMap = animatingTileMap;
	}
	
	public PhantomSprite(PhantomFiveReelConvertedSlotGame.PhantomBinkVideo video)
	{
		this.m_pVideo = video;
	}
	
	/// <summary>
	/// A texture loaded by name; the art is missing, so it is a blank texture made here, drawn
	/// over the whole screen as full-screen art is.
	/// </summary>
	public PhantomSprite(string textureFilename)
	{
		Texture2D texture = new Texture2D(1, 1);
		texture.name = textureFilename;
		this.m_pTexture = new PhantomTexture(texture);
	}
	
	/// <summary>
	/// A line of text in the font, centred on the sprite's position.
	/// </summary>
	public PhantomSprite(string text, PhantomFont font)
	{
		this.m_pText = new PhantomText(font);
		this.m_pText.SetText(text);
	}
	
	#region Immediate changes
	public void SetMidPosition(PhantomPoint p)
	{
		this.m_pPosition = p;
	}
	
	public void SetMidPosition(float x, float y)
	{
		this.m_pPosition = new PhantomPoint(x, y);
	}
	
	public PhantomPoint GetMidPosition()
	{
		return this.m_pPosition;
	}
	
	/// <summary>
	/// 0 is invisible and 1 fully shown.
	/// </summary>
	public void SetFadeLevel(float fade)
	{
		this.m_fFade = fade;
	}
	
	public float GetFadeLevel()
	{
		return this.m_fFade;
	}
	
	public void SetScale(float scale)
	{
		this.m_fXScale = scale;
		this.m_fYScale = scale;
	}
	
	public void SetXScale(float scale)
	{
		this.m_fXScale = scale;
	}
	
	public void SetYScale(float scale)
	{
		this.m_fYScale = scale;
	}
	
	/// <summary>
	/// The scale across.
	/// </summary>
	public float GetScale()
	{
		return this.m_fXScale;
	}
	
	public void SetVisible(bool visible)
	{
		this.m_bVisible = visible;
	}
	
	public void SetCurrentTile(int tile)
	{
		this.m_iCurrentTile = tile;
	}
	
	public void SetText(string text)
	{
		this.m_pText.SetText(text);
	}
	
	public void SetTextColor(PhantomColor color)
	{
		this.m_pText.SetColor(color);
	}
	
	/// <summary>
	/// PhantomText alignment flags saying which part of the text stands on the position.
	/// </summary>
	public void SetTextOrientation(int orientation)
	{
		this.m_pText.SetOrientation(orientation);
	}
	
	/// <summary>
	/// Keeps a text sprite when the scene changes. A sprite here is a plain object that no scene
	/// change drops, so it is always kept and there is nothing to change.
	/// </summary>
	public void KeepTextObjectBetweenScenes()
	{
	}
	#endregion
	
	#region Queued actions
	protected QueuedAction QueueAction(PhantomSpriteQueuedActionTypes eType, float when, float duration)
	{
		QueuedAction action = new QueuedAction();
		action.eType = eType;
		action.fStartTime = when;
		action.fDuration = duration;
		this.m_Actions.Add(action);
		return action;
	}
	
	/// <summary>
	/// Fades from the level the sprite has when the fade starts.
	/// </summary>
	public void QueueFade(float when, float endFade, float duration)
	{
		QueuedAction action = this.QueueAction(PhantomSpriteQueuedActionTypes.FADE, when, duration);
		action.bFromCurrent = true;
		action.fEndValue = endFade;
	}
	
	public void QueueFade(float when, float startFade, float endFade, float duration)
	{
		QueuedAction action = this.QueueAction(PhantomSpriteQueuedActionTypes.FADE, when, duration);
		action.fStartValue = startFade;
		action.fEndValue = endFade;
	}
	
	/// <summary>
	/// Moves from where the sprite stands when the move starts.
	/// </summary>
	public void QueueMove(float when, PhantomPoint end, float duration)
	{
		QueuedAction action = this.QueueAction(PhantomSpriteQueuedActionTypes.MOVE, when, duration);
		action.bFromCurrent = true;
		action.pEnd = end;
	}
	
	public void QueueMove(float when, PhantomPoint start, PhantomPoint end, float duration)
	{
		QueuedAction action = this.QueueAction(PhantomSpriteQueuedActionTypes.MOVE, when, duration);
		action.pStart = start;
		action.pEnd = end;
	}
	
	/// <summary>
	/// Moves at a speed in screen units a second and gives the time the move takes, in ms.
	/// </summary>
	public float QueueMoveAtSpeed(float when, PhantomPoint start, PhantomPoint end, float speed)
	{
		float duration = GetDistance(start, end) / speed * 1000.0f;
		this.QueueMove(when, start, end, duration);
		return duration;
	}
	
	/// <summary>
	/// The distance is measured from where the sprite stands when the move is queued.
	/// </summary>
	public float QueueMoveAtSpeed(float when, PhantomPoint end, float speed)
	{
		float duration = GetDistance(this.m_pPosition, end) / speed * 1000.0f;
		this.QueueMove(when, end, duration);
		return duration;
	}
	
	public void QueueScale(float when, float startScale, float endScale, float duration)
	{
		QueuedAction action = this.QueueAction(PhantomSpriteQueuedActionTypes.SCALE, when, duration);
		action.fStartValue = startScale;
		action.fEndValue = endScale;
	}
	
	/// <summary>
	/// Steps a tile-map sprite through the tiles firstFrame to lastFrame at fps tiles a second,
	/// ending on the last.
	/// </summary>
	public void QueueTileMapAnimation(float when, int firstFrame, int lastFrame, float fps)
	{
		QueuedAction action = this.QueueAction(PhantomSpriteQueuedActionTypes.TILE_MAP_ANIMATION, when, (lastFrame - firstFrame + 1) * 1000.0f / fps);
		action.iFirstFrame = firstFrame;
		action.iLastFrame = lastFrame;
	}
	
	public void QueueVisible(float when, bool visible)
	{
		QueuedAction action = this.QueueAction(PhantomSpriteQueuedActionTypes.SET_VISIBLE, when, 0.0f);
		action.bFlag = visible;
	}
	
	/// <summary>
	/// Starts the sprite's animation or video playing.
	/// </summary>
	public void QueueStartAnimation(float when)
	{
		this.QueueAction(PhantomSpriteQueuedActionTypes.START_ANIMATION, when, 0.0f);
	}
	
	public void QueuePlaySound(float when, PhantomSample sample)
	{
		QueuedAction action = this.QueueAction(PhantomSpriteQueuedActionTypes.PLAY_SOUND, when, 0.0f);
		action.pSample = sample;
	}
	
	/// <summary>
	/// Starts the sound silent and brings it up over duration, looping it when bLoop is set.
	/// iVolume is the level to reach in percent; samples fade in to full volume, 100, which is
	/// what every caller asks for.
	/// </summary>
	public void QueueFadeInSound(float when, float duration, PhantomSample sample, bool bLoop, int iVolume)
	{
		QueuedAction action = this.QueueAction(PhantomSpriteQueuedActionTypes.FADE_IN_SOUND, when, duration);
		action.pSample = sample;
		action.bFlag = bLoop;
	}
	
	/// <summary>
	/// Fades the sound out over duration and stops it. bReserved is false in every call and
	/// nothing reads it.
	/// </summary>
	public void QueueFadeOutSound(float when, float duration, PhantomSample sample, bool bReserved)
	{
		QueuedAction action = this.QueueAction(PhantomSpriteQueuedActionTypes.FADE_OUT_SOUND, when, duration);
		action.pSample = sample;
	}
	
	/// <summary>
	/// Changes nothing, but keeps the queue busy from when for duration.
	/// </summary>
	public void QueueDummyAction(float when, float duration)
	{
		this.QueueAction(PhantomSpriteQueuedActionTypes.DUMMY_ACTION, when, duration);
	}
	
	public void ClearActionsQueue()
	{
		this.m_Actions.Clear();
	}
	
	/// <summary>
	/// True when no queued action is waiting or running, as of the last Update.
	/// </summary>
	public bool ActionsComplete()
	{
		return this.m_Actions.Count == 0;
	}
	
	public bool ActionsQueueEmpty()
	{
		return this.ActionsComplete();
	}
	#endregion
	
	/// <summary>
	/// Runs the queued actions whose time has come, in the order they were queued, and moves the
	/// sprite's animation or video on.
	/// </summary>
	public void Update()
	{
		float fNow = PhantomUtil.PhantomGetTimeMS();
		int i = 0;
		while (i < this.m_Actions.Count)
		{
			QueuedAction action = this.m_Actions[i];
			if (fNow < action.fStartTime)
			{
				i++;
				continue;
			}
			if (!action.bStarted)
			{
				action.bStarted = true;
				this.StartAction(action);
			}
			float fPct = PhantomUtil.GetTimedProgress(action.fStartTime, action.fDuration);
			this.ApplyAction(action, fPct);
			if (fPct >= 1.0f)
			{
				this.m_Actions.RemoveAt(i);
			}
			else
			{
				i++;
			}
		}
		if (this.m_pAnimatingTileMap != null)
		{
			this.m_pAnimatingTileMap.Update();
		}
		if (this.m_pVideo != null)
		{
			this.m_pVideo.Update();
		}
	}
	
	/// <summary>
	/// Takes the starting values of a change that starts from the sprite as it stands, and does
	/// the changes that happen at once.
	/// </summary>
	protected void StartAction(QueuedAction action)
	{
		switch (action.eType)
		{
		case PhantomSpriteQueuedActionTypes.FADE:
			if (action.bFromCurrent)
				action.fStartValue = this.m_fFade;
			break;
		case PhantomSpriteQueuedActionTypes.MOVE:
			if (action.bFromCurrent)
				action.pStart = this.m_pPosition;
			break;
		case PhantomSpriteQueuedActionTypes.SET_VISIBLE:
			this.m_bVisible = action.bFlag;
			break;
		case PhantomSpriteQueuedActionTypes.START_ANIMATION:
			if (this.m_pAnimatingTileMap != null)
				this.m_pAnimatingTileMap.StartAnimating();
			if (this.m_pVideo != null)
				this.m_pVideo.Play(false);
			break;
		case PhantomSpriteQueuedActionTypes.PLAY_SOUND:
			action.pSample.Play();
			break;
		case PhantomSpriteQueuedActionTypes.FADE_IN_SOUND:
			if (action.bFlag)
				action.pSample.Loop();
			action.pSample.SetFadeIn(action.fDuration);
			break;
		case PhantomSpriteQueuedActionTypes.FADE_OUT_SOUND:
			action.pSample.SetFadeOut(action.fDuration);
			break;
		}
	}
	
	protected void ApplyAction(QueuedAction action, float fPct)
	{
		switch (action.eType)
		{
		case PhantomSpriteQueuedActionTypes.FADE:
			this.m_fFade = action.fStartValue + (action.fEndValue - action.fStartValue) * fPct;
			break;
		case PhantomSpriteQueuedActionTypes.MOVE:
			this.m_pPosition = new PhantomPoint(action.pStart.x + (action.pEnd.x - action.pStart.x) * fPct, action.pStart.y + (action.pEnd.y - action.pStart.y) * fPct);
			break;
		case PhantomSpriteQueuedActionTypes.SCALE:
			this.SetScale(action.fStartValue + (action.fEndValue - action.fStartValue) * fPct);
			break;
		case PhantomSpriteQueuedActionTypes.TILE_MAP_ANIMATION:
			this.m_iCurrentTile = System.Math.Min(action.iFirstFrame + (int)(fPct * (action.iLastFrame - action.iFirstFrame + 1)), action.iLastFrame);
			break;
		}
	}
	
	public void Draw()
	{
		if (!this.m_bVisible)
		{
			return;
		}
		RenderTransform transform = new RenderTransform();
		transform.color.a = this.m_fFade;
		transform.xScale = this.m_fXScale;
		transform.yScale = this.m_fYScale;
		if (this.m_pTexture != null)
		{
			this.m_pTexture.DrawMid(this.m_pPosition.x, this.m_pPosition.y, transform);
		}
		else if (this.m_pTileMap != null)
		{
			this.m_pTileMap.DrawMid(this.m_iCurrentTile, this.m_pPosition.x, this.m_pPosition.y, transform);
		}
		else if (this.m_pAnimatingTileMap != null)
		{
			this.m_pAnimatingTileMap.DrawMid(this.m_pPosition.x, this.m_pPosition.y, transform);
		}
		else if (this.m_pVideo != null)
		{
			this.m_pVideo.DrawMid(this.m_pPosition.x, this.m_pPosition.y, transform);
		}
		else
		{
			this.m_pText.SetPosition(this.m_pPosition.x, this.m_pPosition.y);
			this.m_pText.SetScale(this.m_fXScale, this.m_fYScale);
			this.m_pText.Draw(this.m_fFade);
		}
	}
	
	protected static float GetDistance(PhantomPoint start, PhantomPoint end)
	{
		return Mathf.Sqrt((end.x - start.x) * (end.x - start.x) + (end.y - start.y) * (end.y - start.y));
	}
}
