/// <summary>
/// Animates bonus prizes (text, image or video sprites) from a spawn point through a fixed series
/// of states, and reports each selected prize's type and value to a registered callback. A Spawn
/// method builds a prize's sprites at zero fade and appends it to the list in the
/// waiting-to-release state. Update runs once per frame: it advances every prize's sprites and
/// state and returns a count of work still in progress. Selected prizes fade in, can float to the
/// counter rectangle and shrink out, and then invoke the delegate stored by SetCallback, so
/// SetCallback has to run before any selected prize reaches that stage. Finished prizes marked for
/// deletion are removed at the start of a later Update, after any sound they own stops playing.
/// </summary>
public class SlotBonusPrizeDisplay
{
	/// <summary>
	/// Handler called once per selected prize as it completes; it receives the object registered in
	/// SetCallback, the prize's type and its value.
	/// </summary>
	public delegate void AddPrizeValueCallback(PhantomGame pGame, SlotPrizeTypes prize, int iValue);

	private SlotBonusPrizeDisplay.AddPrizeValueCallback m_EventCallback;

	private PhantomGame m_pCallbackCallee;

	/// <summary>
	/// Live prizes in spawn order; entries leave only through the deletion pass in Update or
	/// through InitPrizes.
	/// </summary>
	private PhantomArrayList<SlotBonusPrize> m_Prizes;

	public SlotBonusPrizeDisplay()
	{
		this.m_Prizes = new PhantomArrayList<SlotBonusPrize>();
		this.InitPrizes();
	}

	/// <summary>
	/// The return value counts busy items, not prizes: each prize can add up to three (primary
	/// sprite actions pending, secondary sprite actions pending, and an active state). For example,
	/// a prize fading in whose two sprites are both still fading adds 3. Zero means every prize is
	/// idle or finished and no sprite has queued actions.
	/// </summary>
	public int Update()
	{
		int activeCount = 0;
		int i = 0;
		// The index advances only when nothing is removed, so the element that shifts into slot i
		// is checked too; with [keep, del, del, keep], both deletions happen while i stays at 1.
		while (i < this.m_Prizes.Size())
		{
			SlotBonusPrize queuedPrize = this.m_Prizes[i];
			if (queuedPrize.bQueuedForDeletion)
			{
				this.m_Prizes.RemoveAt(i);
			}
			else
			{
				i++;
			}
		}
		for (int j = 0; j < this.m_Prizes.Size(); j++)
		{
			SlotBonusPrize prize = this.m_Prizes[j];
			// Busy state is read before the sprite's Update, so a sprite whose actions end this
			// frame still counts once more.
			if (!prize.movingTexture.ActionsComplete())
			{
				activeCount++;
			}
			prize.movingTexture.Update();
			if (prize.secondaryTexture != null && !prize.secondaryTexture.ActionsComplete())
			{
				activeCount++;
			}
			if (prize.secondaryTexture != null)
			{
				prize.secondaryTexture.Update();
			}
			switch (prize.eState)
			{
			case SlotPrizeStates.SLOT_PRIZE_STATE_IDLE:
				break;
			case SlotPrizeStates.SLOT_PRIZE_STATE_WAITING_TO_RELEASE:
				activeCount++;
				// The delay is measured in PhantomGetTimeMS milliseconds from fMoveStartTime,
				// which the Spawn methods do not set, so the caller supplies it along with
				// fReleaseDelayTime.
				if (PhantomUtil.PhantomGetTimeMS() - prize.fMoveStartTime > prize.fReleaseDelayTime)
				{
					prize.eState = SlotPrizeStates.SLOT_PRIZE_STATE_FADING_IN;
					// A zero or negative duration snaps the sprite to full opacity instead of
					// queuing a fade.
					if (prize.fFadeInDuration > 0f)
					{
						prize.movingTexture.QueueFade(PhantomUtil.PhantomGetTimeMS(), prize.movingTexture.GetFadeLevel(), 1f, prize.fFadeInDuration);
					}
					else
					{
						prize.movingTexture.SetFadeLevel(1f);
					}
					if (prize.pBinkVideo != null)
					{
						// The video is rewound to frame 0 so it plays from its start when the
						// prize appears.
						prize.pBinkVideo.SetCurrentFrame(0);
						prize.movingTexture.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
					}
					if (prize.fScaleUpDuration > 0f)
					{
						prize.movingTexture.QueueScale(PhantomUtil.PhantomGetTimeMS(), prize.fMinimumScale, prize.fMaximumScale, prize.fScaleUpDuration);
					}
					if (prize.bUsesSecondaryTexture)
					{
						if (prize.fFadeInDuration > 0f)
						{
							prize.secondaryTexture.QueueFade(PhantomUtil.PhantomGetTimeMS(), prize.secondaryTexture.GetFadeLevel(), 1f, prize.fFadeInDuration);
						}
						else
						{
							prize.secondaryTexture.SetFadeLevel(1f);
						}
						if (prize.fScaleUpDuration > 0f)
						{
							prize.secondaryTexture.QueueScale(PhantomUtil.PhantomGetTimeMS(), prize.fMinimumScale, prize.fMaximumScale, prize.fScaleUpDuration);
						}
					}
					if (prize.pSample != null)
					{
						prize.pSample.Play();
					}
				}
				break;
			case SlotPrizeStates.SLOT_PRIZE_STATE_FADING_IN:
				activeCount++;
				// While the primary sprite still has queued actions, fMoveStartTime is reset every
				// frame, so the 450 ms hold counts from when fade-in and scale-up finish. If they
				// end at t=1000, the prize moves on once the time passes 1450.
				if (prize.movingTexture.ActionsComplete())
				{
					if (PhantomUtil.PhantomGetTimeMS() - prize.fMoveStartTime > 450f)
					{
						if (prize.bWasSelected)
						{
							prize.eState = SlotPrizeStates.SLOT_PRIZE_STATE_FLOATING_TO_TOTAL;
							// If bMovesToTotalRect is false, nothing is queued, so on the next
							// frame FLOATING_TO_TOTAL sees no pending actions and goes straight on
							// to adding.
							if (prize.bMovesToTotalRect)
							{
								this.MovePrizeToCounter(prize);
							}
						}
						else
						{
							prize.eState = SlotPrizeStates.SLOT_PRIZE_STATE_FINISHED;
							if (prize.bFadeOutWhenFinished)
							{
								prize.movingTexture.QueueFade(PhantomUtil.PhantomGetTimeMS(), prize.movingTexture.GetFadeLevel(), 0f, 250f);
							}
						}
					}
				}
				else
				{
					prize.fMoveStartTime = PhantomUtil.PhantomGetTimeMS();
				}
				break;
			case SlotPrizeStates.SLOT_PRIZE_STATE_FLOATING_TO_TOTAL:
				activeCount++;
				// Arrival is judged only by the primary sprite's queued actions.
				if (prize.movingTexture.ActionsComplete())
				{
					prize.eState = SlotPrizeStates.SLOT_PRIZE_STATE_ADDING_TO_TOTAL;
					if (prize.bFadeOutWhenFinished)
					{
						// The fade-out takes half the fade-in time, and the shrink always takes
						// 350 ms; with fFadeInDuration 500, the fade lasts 250 ms.
						prize.movingTexture.QueueFade(PhantomUtil.PhantomGetTimeMS(), prize.movingTexture.GetFadeLevel(), 0f, prize.fFadeInDuration / 2f);
						prize.movingTexture.QueueScale(PhantomUtil.PhantomGetTimeMS(), prize.movingTexture.GetScale(), 0f, 350f);
						if (prize.bUsesSecondaryTexture)
						{
							prize.secondaryTexture.QueueFade(PhantomUtil.PhantomGetTimeMS(), prize.secondaryTexture.GetFadeLevel(), 0f, prize.fFadeInDuration / 2f);
							prize.secondaryTexture.QueueScale(PhantomUtil.PhantomGetTimeMS(), prize.secondaryTexture.GetScale(), 0f, 350f);
						}
					}
				}
				break;
			case SlotPrizeStates.SLOT_PRIZE_STATE_ADDING_TO_TOTAL:
				activeCount++;
				if (prize.movingTexture.ActionsComplete())
				{
					// The state changes in the same step as the callback, so each prize reports
					// its value exactly once.
					prize.eState = SlotPrizeStates.SLOT_PRIZE_STATE_FINISHED;
					this.AddPrizeToCounter(prize);
				}
				break;
			// Only FadeOutAllPrizes puts a prize in this state.
			case SlotPrizeStates.SLOT_PRIZE_STATE_FADING_OUT:
				activeCount++;
				if (prize.movingTexture.ActionsComplete())
				{
					prize.eState = SlotPrizeStates.SLOT_PRIZE_STATE_FINISHED;
				}
				break;
			case SlotPrizeStates.SLOT_PRIZE_STATE_FINISHED:
				// When the prize owns a sample, deletion waits until IsPlaying(0) reports false.
				// Prizes without bDeleteAfterAddition stay in FINISHED and remain in the list.
				if (prize.pSample != null)
				{
					if (!prize.pSample.IsPlaying(0) && prize.bDeleteAfterAddition)
					{
						prize.bQueuedForDeletion = true;
					}
				}
				else if (prize.bDeleteAfterAddition)
				{
					prize.bQueuedForDeletion = true;
				}
				break;
			}
		}
		return activeCount;
	}

	/// <summary>
	/// Draws each prize's primary sprite in list order.
	/// </summary>
	public void Draw(float fYoffset, float fXOffset)
	{
		for (int i = 0; i < this.m_Prizes.Size(); i++)
		{
			this.m_Prizes[i].movingTexture.Draw();
		}
	}

	public void DrawMidClipped(PhantomRect rClipRect, float fYOffset, float fXOffset)
	{
		for (int i = 0; i < this.m_Prizes.Size(); i++)
		{
			this.m_Prizes[i].movingTexture.Draw();
		}
	}

	public void DrawInRect(PhantomRect rDrawRect)
	{
		for (int i = 0; i < this.m_Prizes.Size(); i++)
		{
			this.m_Prizes[i].movingTexture.Draw();
		}
	}

	/// <summary>
	/// Stores the callee and the handler as a pair; AddPrizeToCounter passes the callee back as the
	/// handler's first argument.
	/// </summary>
	public void SetCallback(PhantomGame pCallee, SlotBonusPrizeDisplay.AddPrizeValueCallback pCallbackFn)
	{
		this.m_EventCallback = pCallbackFn;
		this.m_pCallbackCallee = pCallee;
	}

	/// <summary>
	/// Empties the list without stopping any sprite or sample held by the prizes.
	/// </summary>
	public void InitPrizes()
	{
		this.m_Prizes.Clear();
	}

	/// <summary>
	/// Forces every prize into FADING_OUT from any stage and marks it for deletion; once its
	/// primary fade ends it becomes FINISHED and is removed. A prize still floating to the total
	/// skips ADDING_TO_TOTAL, so its callback never fires. The duration uses the same milliseconds
	/// as the other fades.
	/// </summary>
	public void FadeOutAllPrizes(float dwFadeDuration)
	{
		for (int i = 0; i < this.m_Prizes.Size(); i++)
		{
			SlotBonusPrize prize = this.m_Prizes[i];
			prize.eState = SlotPrizeStates.SLOT_PRIZE_STATE_FADING_OUT;
			prize.bDeleteAfterAddition = true;
			if (prize.movingTexture != null)
			{
				prize.movingTexture.QueueFade(PhantomUtil.PhantomGetTimeMS(), prize.movingTexture.GetFadeLevel(), 0f, dwFadeDuration);
			}
			if (prize.secondaryTexture != null)
			{
				prize.secondaryTexture.QueueFade(PhantomUtil.PhantomGetTimeMS(), prize.secondaryTexture.GetFadeLevel(), 0f, dwFadeDuration);
			}
			this.m_Prizes[i] = prize;
		}
	}

	/// <summary>
	/// The caller fills in pFont, pSpawnPoint, rTextRect, strText and strSFXFilename; both strings
	/// have their Length read, so they need to be non-null. The sprite shows strText, or iValue as
	/// a number when strText is empty.
	/// </summary>
	public void SpawnTextPrize(SlotBonusPrize prize)
	{
		prize.eState = SlotPrizeStates.SLOT_PRIZE_STATE_WAITING_TO_RELEASE;
		// An empty filename leaves pSample unset, so the release step plays no sound.
		if (prize.strSFXFilename.Length != 0)
		{
			prize.pSample = new PhantomSample();
			prize.pSample.LoadSound(prize.strSFXFilename);
		}
		prize.movingTexture = new PhantomSprite(string.Empty, prize.pFont);
		prize.movingTexture.SetMidPosition(prize.rTextRect.Center());
		prize.movingTexture.SetTextOrientation(PhantomText.PHANTOM_TEXT_ALIGN_CENTER | PhantomText.PHANTOM_TEXT_ALIGN_MIDDLE);
		if (prize.strText.Length != 0)
		{
			prize.movingTexture.SetText(prize.strText);
		}
		else
		{
			prize.movingTexture.SetText(prize.iValue.ToString());
		}
		prize.movingTexture.SetMidPosition(prize.pSpawnPoint);
		// Prizes start invisible; the release step in Update fades them in.
		prize.movingTexture.SetFadeLevel(0f);
		this.m_Prizes.PushBack(prize);
	}

	public void SpawnImagePrize(SlotBonusPrize prize)
	{
		prize.eState = SlotPrizeStates.SLOT_PRIZE_STATE_WAITING_TO_RELEASE;
		if (prize.strSFXFilename.Length != 0)
		{
			prize.pSample = new PhantomSample();
			prize.pSample.LoadSound(prize.strSFXFilename);
		}
		// The primary sprite is created only when a texture filename is given. The secondary
		// sprite needs both bUsesSecondaryTexture and a filename.
		if (prize.strTextureFilename != null)
		{
			prize.movingTexture = new PhantomSprite(prize.strTextureFilename);
			prize.movingTexture.SetMidPosition(prize.pSpawnPoint);
			prize.movingTexture.SetFadeLevel(0f);
		}
		if (prize.bUsesSecondaryTexture && prize.strSecondaryFilename != null)
		{
			prize.secondaryTexture = new PhantomSprite(prize.strSecondaryFilename);
			prize.secondaryTexture.SetMidPosition(prize.pSpawnPoint);
			prize.secondaryTexture.SetFadeLevel(0f);
		}
		this.m_Prizes.PushBack(prize);
	}

	public void SpawnBinkPrize(SlotBonusPrize prize)
	{
		prize.eState = SlotPrizeStates.SLOT_PRIZE_STATE_WAITING_TO_RELEASE;
		if (prize.strSFXFilename.Length > 0)
		{
			prize.pSample = new PhantomSample();
			prize.pSample.LoadSound(prize.strSFXFilename);
		}
		if (prize.pBinkVideo != null)
		{
			prize.movingTexture = new PhantomSprite(prize.pBinkVideo);
			prize.movingTexture.SetMidPosition(prize.pSpawnPoint);
			prize.movingTexture.SetFadeLevel(0f);
			// Playback is queued here at spawn; the release step in Update rewinds the video to
			// frame 0 and queues it again.
			prize.movingTexture.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
		}
		if (prize.bUsesSecondaryTexture && prize.strSecondaryFilename != null)
		{
			prize.secondaryTexture = new PhantomSprite(prize.strSecondaryFilename);
			prize.secondaryTexture.SetMidPosition(prize.pSpawnPoint);
			prize.secondaryTexture.SetFadeLevel(0f);
		}
		this.m_Prizes.PushBack(prize);
	}

	public void AddPrizeToCounter(SlotBonusPrize prize)
	{
		this.m_EventCallback(this.m_pCallbackCallee, prize.eType, prize.iValue);
	}

	public void MovePrizeToCounter(SlotBonusPrize prize)
	{
		// A positive speed moves the sprite at that rate; otherwise the move takes the fixed
		// fFloatToCounterTime. Either way the sprite heads for the centre of rCounterRect.
		if (prize.fFloatToCounterSpeed > 0f)
		{
			prize.movingTexture.QueueMoveAtSpeed(PhantomUtil.PhantomGetTimeMS(), prize.rCounterRect.Center(), prize.fFloatToCounterSpeed);
		}
		else
		{
			prize.movingTexture.QueueMove(PhantomUtil.PhantomGetTimeMS(), prize.rCounterRect.Center(), prize.fFloatToCounterTime);
		}
	}
}
