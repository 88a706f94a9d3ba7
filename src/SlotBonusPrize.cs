/// <summary>
/// One prize pop-up of SlotBonusPrizeDisplay: what it shows, how it moves and what it is worth.
/// Times are in milliseconds and positions in normalised screen units.
/// </summary>
public class SlotBonusPrize
{
	public SlotPrizeTypes eType;
	public SlotPrizeStates eState;
	public int iValue;
	public string strText;
	public PhantomFont pFont;
	public string strTextureFilename;
	public string strSecondaryFilename;
	public PhantomFiveReelConvertedSlotGame.PhantomBinkVideo pBinkVideo;
	public string strSFXFilename;
	public PhantomSample pSample;
	public PhantomSprite movingTexture;
	public PhantomSprite secondaryTexture;
	public bool bUsesSecondaryTexture;
	public PhantomPoint pSpawnPoint;
	public PhantomRect rTextRect;
	public PhantomRect rCounterRect;
	public float fMoveStartTime;
	public float fReleaseDelayTime;
	public float fFadeInDuration;
	public float fScaleUpDuration;
	public float fMinimumScale;
	public float fMaximumScale;
	/// <summary>
	/// Screen units per second; zero or less moves in fFloatToCounterTime instead.
	/// </summary>
	public float fFloatToCounterSpeed;
	public float fFloatToCounterTime;
	public bool bWasSelected;
	public bool bMovesToTotalRect;
	public bool bFadeOutWhenFinished;
	public bool bDeleteAfterAddition;
	public bool bQueuedForDeletion;
}
