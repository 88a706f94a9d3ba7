/// <summary>
/// Loops a counter sound and ends it on a beat boundary with an optional stinger. Start loads,
/// loops and timestamps the loop. Stop works out which beat is in progress. Update, called each
/// frame, waits for that beat to end, then plays the stinger and fades the loop over
/// fFadeLoopDelay.
/// </summary>
public class SlotCounterLoop
{
	protected SlotCreditCounterStates eState;

	/// <summary>
	/// Time at which the loop started; beat numbers are counted from it.
	/// </summary>
	protected float fEnderTimer;

	protected float fFadeLoopDelay;

	/// <summary>
	/// Beat length in milliseconds; it stays at 125 until Start replaces it.
	/// </summary>
	protected float fBeatTime;

	protected int iEnderBeatPoint;

	protected PhantomSample pLoop;

	protected PhantomSample pStinger;

	public SlotCounterLoop()
	{
		this.pLoop = null;
		this.pStinger = null;
		this.eState = SlotCreditCounterStates.IDLE;
		this.fEnderTimer = PhantomUtil.PhantomGetTimeMS();
		this.fBeatTime = 125f;
		this.fFadeLoopDelay = 100f;
		this.iEnderBeatPoint = 0;
	}

	public void Update()
	{
		switch (this.eState)
		{
		case SlotCreditCounterStates.IDLE:
			break;
		case SlotCreditCounterStates.LOOPING:
			break;
		case SlotCreditCounterStates.PLAYING_STINGER:
			// Fires at the end of the beat in which Stop was called. With 125 ms beats and Stop at
			// 430 ms, the beat point is 3 and the stinger plays at 500 ms.
			if (PhantomUtil.PhantomGetTimeMS() - this.fEnderTimer >= (this.iEnderBeatPoint + 1) * this.fBeatTime)
			{
				this.eState = SlotCreditCounterStates.IDLE;
				if (this.pStinger != null)
				{
					this.pStinger.Play();
				}
				this.pLoop.SetFadeOut(this.fFadeLoopDelay);
			}
			break;
		}
	}

	public void Start(string strLoopSFXFilename, string strStingerSFXFilename, float loopBeatTime)
	{
		this.pLoop = null;
		this.pStinger = null;
		this.eState = SlotCreditCounterStates.IDLE;
		// An empty loop filename leaves the state IDLE with no sample, so later Stop calls do
		// nothing.
		if (strLoopSFXFilename.Length == 0)
		{
			return;
		}
		this.pLoop = new PhantomSample();
		this.pLoop.LoadSound(strLoopSFXFilename);
		if (strStingerSFXFilename.Length > 0)
		{
			this.pStinger = new PhantomSample();
			this.pStinger.LoadSound(strStingerSFXFilename);
		}
		this.pLoop.Loop();
		this.eState = SlotCreditCounterStates.LOOPING;
		this.fBeatTime = loopBeatTime;
		this.fEnderTimer = PhantomUtil.PhantomGetTimeMS();
	}

	public void Stop()
	{
		if (this.pLoop == null)
		{
			return;
		}
		// Stop acts only while looping, so repeated calls do not move the chosen beat.
		if (this.eState == SlotCreditCounterStates.LOOPING)
		{
			this.eState = SlotCreditCounterStates.PLAYING_STINGER;
			this.iEnderBeatPoint = (int)((PhantomUtil.PhantomGetTimeMS() - this.fEnderTimer) / this.fBeatTime);
		}
	}
}
