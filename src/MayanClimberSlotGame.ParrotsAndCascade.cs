/*
 * Runs the game's cascade after a win, plus its ambient effects. After payouts,
 * InitPostPayoutBonus marks winning symbols to shatter and hides them on the reels.
 * UpdatePostPayoutBonus then steps a sub-state from shattering to dropping, where SetSymbolsToDrop
 * slides surviving symbols down into the gaps and fills the rest with random reel-strip symbols
 * falling from above; once every drop lands, the collapse multiplier rises (capped at 4), wins are
 * cleared and the payout check runs again. The [reel, row] grids m_ShatteringSymbols and
 * m_DroppingSymbols and the reels' invisible-symbol flags are the state these steps share, while a
 * speaking bonus parrot, a timed flying parrot and per-reel multiplier labels that float up after
 * a collapse run beside them.
 */
using System;

public partial class MayanClimberSlotGame : PhantomFiveReelConvertedSlotGame
{
    #region PublicFunctions

    /// <summary>
    /// Restarts the large parrot's speaking animation and plays one of three recorded variants of
    /// the requested line, then sets how long the speaking state lasts from a per-line, per-variant
    /// table.
    /// </summary>
    public void SetParrotToSpeak(MPP_BONUS_LARGE_PARROT_LINES line)
    {
        // The previous line is stopped first because the new line is loaded into this same sample
        // object.
        m_pSampleParrotLine.Stop();

        m_BonusPolly.eState = MPP_BONUS_LARGE_PARROT_STATES.MPP_BONUS_LARGE_PARROT_STATE_SPEAKING;
        m_BonusPolly.iAnimFrame = 0;
        m_BonusPolly.dwAnimTime = timeGetTime();
        m_BonusPolly.dwUpdateTime = timeGetTime();
        m_BonusPolly.texture.InitForTexture(m_strParrotSpeakingAnim[m_BonusPolly.iAnimFrame]);

        //set voice line and duration
        String strSampleFileNameString = String.Empty;
        // Range with int arguments excludes the upper bound, so iVox is 0, 1 or 2; it picks both
        // the file suffix and the duration column.
        int iVox = UnityEngine.Random.Range(0, 3);

        if (line == MPP_BONUS_LARGE_PARROT_LINES.MPP_BONUS_LARGE_PARROT_LINE_FAIL)
            strSampleFileNameString += "MCParrotFail";
        else if (line == MPP_BONUS_LARGE_PARROT_LINES.MPP_BONUS_LARGE_PARROT_LINE_PICK_ITEM)
            strSampleFileNameString += "MCParrotPickItem";
        else if (line == MPP_BONUS_LARGE_PARROT_LINES.MPP_BONUS_LARGE_PARROT_LINE_TAKE_WIN)
            strSampleFileNameString += "MCParrotTakeWin";
        else if (line == MPP_BONUS_LARGE_PARROT_LINES.MPP_BONUS_LARGE_PARROT_LINE_WELCOME)
            strSampleFileNameString += "MCParrotWelcome";
        else if (line == MPP_BONUS_LARGE_PARROT_LINES.MPP_BONUS_LARGE_PARROT_LINE_WIN_PROGRESSIVE)
            strSampleFileNameString += "MCParrotWinProgressive";

        // The suffix is the variant number counted from 1, e.g. iVox 2 with the take-win line
        // gives MCParrotTakeWin3.
        strSampleFileNameString += StringConverter.ToString(iVox + 1);
        m_pSampleParrotLine.LoadSound(strSampleFileNameString);
        m_pSampleParrotLine.Play();

        // Rows are selected by the integer value of line and columns by iVox, so the row order
        // must follow the enum's numbering and each row needs three entries.
        float[,] dwStateDurations =
        {
            {  750f, 1000f,  750f },
            {  630f,  700f,  775f },
            {  900f, 1175f,  875f },
            {  370f,  330f,  330f },
            { 1250f,  550f, 1625f }
        };

        // Example: a line whose enum value is 1 with iVox 2 reads row 1, column 2, which is 775.
        m_BonusPolly.dwStateDuration = dwStateDurations[(int)line, iVox];
    }

    /// <summary>
    /// Empties the flying-parrot list and schedules the first release relative to now.
    /// </summary>
    public void InitFlyingParrots()
    {
        m_FlyingParrots.Clear();

        m_dwLastParrotReleaseTime = timeGetTime();
        // Random.Range(0, 5) yields 0 to 4, so the wait is 5000, 5500, 6000, 6500 or 7000 time
        // units.
        m_dwTimeTillNextReleasedParrot = 5000 + UnityEngine.Random.Range(0, 5) * 500;
    }

    /// <summary>
    /// Advances the flying parrots by one frame: deletes finished ones, releases a new one when the
    /// list has been empty long enough, and steps each parrot's state. A parrot adds one to the
    /// returned count while its texture is moving and one more while it is waiting or flying, so
    /// the value measures activity rather than counting parrots.
    /// </summary>
    public int UpdateFlyingParrots()
    {	//return how many parrots are flying
        int iFlyingParrots = 0;     // return
        int c = 0;                  // loop counter

        //remove parrots queued for deletion
        c = 0;
        // Parrots flagged by an earlier call are removed here, before the release check, so the
        // list can empty and a new wait start within the same call.
        while (c < m_FlyingParrots.Size())
        {
            if (m_FlyingParrots[c].bQueuedForDeletion)
            {
                m_FlyingParrots.RemoveAt(c);

                // Removing the last parrot restarts the release timer, so the 5000 to 7000 wait
                // counts from when the previous parrot finished, not from when it was released.
                if (m_FlyingParrots.Size() == 0)
                {
                    m_dwLastParrotReleaseTime = timeGetTime();
                    m_dwTimeTillNextReleasedParrot = 5000 + UnityEngine.Random.Range(0, 5) * 500;
                }

                continue;   // continue so that c is not incremented.
            }

            ++c;
        }

        //check for need to release a parrot
        if (m_FlyingParrots.Size() == 0 && timeGetTime() - m_dwLastParrotReleaseTime > m_dwTimeTillNextReleasedParrot)
        {
            // A new parrot is created only when the list is empty and the wait has passed, so at
            // most one is in the air at a time.
            SetFlyingParrotToFly();
        }

        for (c = 0; c < m_FlyingParrots.Size(); c++)
        {
            if (m_FlyingParrots[c].texture.IsMovingRotatingScalingOrFading())
                ++iFlyingParrots;

            m_FlyingParrots[c].texture.Update();

            switch (m_FlyingParrots[c].eState)
            {
                case MPP_FLYING_PARROT_STATES.MPP_FLYING_PARROT_STATE_IDLE:
                    break;

                // A new parrot's release delay is 0, so it leaves as soon as any time has elapsed
                // since it was created.
                case MPP_FLYING_PARROT_STATES.MPP_FLYING_PARROT_STATE_WAITING_TO_FLY:
                    ++iFlyingParrots;

                    if (timeGetTime() - m_FlyingParrots[c].m_dwMoveStartTime > m_FlyingParrots[c].m_dwReleaseDelayTime)
                    {
                        m_FlyingParrots[c].eState = MPP_FLYING_PARROT_STATES.MPP_FLYING_PARROT_STATE_FLYING;
                        // Type 0 was snapped just past x = 1 and now heads to just below x = 0;
                        // type 1 does the opposite, so each crosses the full width. The target y
                        // is a fresh random value in 0 to 1, so the path is usually a diagonal.
                        if (m_FlyingParrots[c].iImageType == 0)
                        {
                            m_FlyingParrots[c].texture.MoveV(-0.0786132812f, UnityEngine.Random.Range(0, 100.0f) / 100f, 0.3f);
                        }
                        else
                        {
                            m_FlyingParrots[c].texture.MoveV(1.0786132812f, UnityEngine.Random.Range(0, 100.0f) / 100f, 0.3f);
                        }
                        m_FlyingParrots[c].pBink.SetCurrentFrame();
                        m_FlyingParrots[c].pBink.Play(true);
                        // Resetting the start time makes the sine wave below begin at phase 0 when
                        // the flight begins.
                        m_FlyingParrots[c].m_dwMoveStartTime = timeGetTime();
                    }
                    break;

                case MPP_FLYING_PARROT_STATES.MPP_FLYING_PARROT_STATE_FLYING:
                    ++iFlyingParrots;

                    m_FlyingParrots[c].pBink.Update();
                    // Offset = sin(elapsed / waveCycleTime) * amplitude; e.g. waveCycleTime 120
                    // and amplitude 12 after 188 elapsed gives sin(1.57) ≈ 1, an offset of about
                    // 12. The division is in floating point because elapsed is a float.
                    m_FlyingParrots[c].fYVisiblePosition = (float)(Math.Sin((timeGetTime() - m_FlyingParrots[c].m_dwMoveStartTime) / m_FlyingParrots[c].waveCycleTime) * m_FlyingParrots[c].currentAmplitude);

                    // Reaching the destination only flags the parrot; the removal loop at the top
                    // of the next call deletes it.
                    if (m_FlyingParrots[c].texture.GetPctToDestination() >= 1f)
                        m_FlyingParrots[c].bQueuedForDeletion = true;
                    break;
            };
        }

        return iFlyingParrots;
    }

    /// <summary>
    /// Draws each parrot's current animation frame centred on its moving texture's position.
    /// </summary>
    public void RenderFlyingParrots()
    {
        for (int c = 0; c < m_FlyingParrots.Size(); c++)
        {
            m_FlyingParrots[c].pBink.DrawMid(m_FlyingParrots[c].texture.m_pPosition.x, m_FlyingParrots[c].texture.m_pPosition.y);
        }
    }

    /// <summary>
    /// Builds one parrot in the waiting state at a random height just outside one edge, with its
    /// own tile-map animation; UpdateFlyingParrots releases and moves it.
    /// </summary>
    public void SetFlyingParrotToFly()
    {
        S_MPPFlyingParrot newFlyingParrot = new S_MPPFlyingParrot();
        // This loop body runs exactly once, since c starts at 1 and the loop stops at 0.
        for (int c = 1; c > 0; c--)
        {
            newFlyingParrot.eState = MPP_FLYING_PARROT_STATES.MPP_FLYING_PARROT_STATE_WAITING_TO_FLY;
            // 0 or 1 with equal chance; it decides the starting edge and the animation arguments.
            newFlyingParrot.iImageType = UnityEngine.Random.Range(0, 2);
            newFlyingParrot.m_dwMoveStartTime = timeGetTime();
            newFlyingParrot.m_dwReleaseDelayTime = 0f;
            // waveCycleTime is 100 to 149 and the amplitude is a tenth of it, 10.0 to 14.9, so
            // slower waves are also taller.
            newFlyingParrot.waveCycleTime = 100 + UnityEngine.Random.Range(0, 50);
            newFlyingParrot.currentAmplitude = newFlyingParrot.waveCycleTime * 0.1f;
            newFlyingParrot.fYVisiblePosition = 0;
            newFlyingParrot.bQueuedForDeletion = false;
            newFlyingParrot.pBink = new PhantomBinkVideo();
            newFlyingParrot.texture = new PhantomMovingTexture();
            // Both types load the same tile map; they differ only in the start x and in the frame
            // range handed to MakeATM.
            if (newFlyingParrot.iImageType == 0)
            {
                newFlyingParrot.texture.SnapToLocation(1.0786133f, UnityEngine.Random.Range(0, 100.0f) / 100.0f);
                newFlyingParrot.pBink = new PhantomBinkVideo();
                newFlyingParrot.pBink.LoadTileMap(ParrotFlight000Texture, 0.125f, 0.16666667f, 128, 128, 8, 3, 1, 1024, 512);
                newFlyingParrot.pBink.MakeATM(0, 8, 15f);
            }
            else
            {
                newFlyingParrot.texture.SnapToLocation(-0.07861328f, UnityEngine.Random.Range(0, 100.0f) / 100.0f);
                newFlyingParrot.pBink = new PhantomBinkVideo();
                newFlyingParrot.pBink.LoadTileMap(ParrotFlight000Texture, 0.125f, 0.16666667f, 128, 128, 8, 3, 1, 1024, 512);
                newFlyingParrot.pBink.MakeATM(9, 17, 15f);
            }

            newFlyingParrot.texture.InitForMovie(newFlyingParrot.pBink);
            m_FlyingParrots.PushBack(newFlyingParrot);
        }
    }

    /// <summary>
    /// Drops all parrots at once without touching the release timer, so if the previous wait has
    /// already run out, the next UpdateFlyingParrots call releases a new parrot straight away.
    /// </summary>
    public void KillFlyingParrots()
    {
        m_FlyingParrots.Clear();
    }

    /// <summary>
    /// Resets the five per-reel multiplier labels to idle. Each label sits at its reel's row-2
    /// coordinate, and trans, whose x is used as the label's alpha, starts at 0.
    /// </summary>
    public void InitFloatingMultiplier()
    {
        for (int c = 0; c < 5; c++)
        {
            sMultiplierValue[c].eState = MPP_FLOATING_MULTIPLIER_STATE.MPP_FLOATING_MULT_IDLE;
            sMultiplierValue[c].position = new MoveableItem();
            sMultiplierValue[c].trans = new MoveableItem();
            sMultiplierValue[c].position.SnapToLocation(symbolCoords[c, 2]);
            sMultiplierValue[c].trans.SnapToLocation(0.0f, 0.0f);
            sMultiplierValue[c].dwLastStateChangedTime = timeGetTime();
            sMultiplierValue[c].dwStateDuration = 2000.0f;
            sMultiplierValue[c].bDoneFloating = false;
            sMultiplierValue[c].bFadingIn = true;
        }
    }

    /// <summary>
    /// Prepares the labels that belong to the current winning line. Every label gets the current
    /// collapse multiplier as text, but only reels involved in the line are put into the waiting
    /// state; the rest keep whatever state they had.
    /// </summary>
    public void SetFloatingMultipliersToFloatUp()
    {
        for (int c = 0; c < 5; c++)
        {
            sMultiplierValue[c].trans.SnapToLocation(0.0f, 0.0f);
            // Text is the multiplier value followed by a colon, e.g. 3 gives 3:.
            m_pTextAreaFloatingMultiplier[c].SetText(StringConverter.ToString(m_iCollapseMultiplier.GetValue()) + ":");
        }

        // Payline wins light the first winningSymbolCount reels, starting at reel 0, and place
        // each label at that reel's payline row.
        if (videoSlotWinningLinesVector.at(m_iCurrentWinningLineIndex).winningLineType == WinningLineTypes.PAYLINE)
        {
            for (int c = 0; c < videoSlotWinningLinesVector.at(m_iCurrentWinningLineIndex).winningSymbolCount; c++)
            {
                sMultiplierValue[c].eState = MPP_FLOATING_MULTIPLIER_STATE.MPP_FLOATING_MULT_WAITING_TO_FLOAT;
                // A zero duration means UpdateFloatingMultiplier starts the float on its next
                // call, as soon as any time has passed.
                sMultiplierValue[c].dwStateDuration = 0.0f;
                sMultiplierValue[c].dwLastStateChangedTime = timeGetTime();
                sMultiplierValue[c].position.SnapToLocation(sMultiplierValue[c].position.m_pPosition.x,
                                                            symbolCoords[c, GetPaylineRow(c, videoSlotWinningLinesVector.at(m_iCurrentWinningLineIndex).paylineIndex)].y);
            }
        }
        else if (videoSlotWinningLinesVector.at(m_iCurrentWinningLineIndex).winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
        {
            // Specific-symbol wins can sit anywhere, so every row of every reel is checked against
            // every winning symbol type. If more than one row of a reel matches, later rows
            // overwrite the label's y, so it ends up at the match with the largest r.
            for (int c = 0; c < 5; c++)
            {
                for (int r = 1; r < (m_iNumberOfRows + 1); r++)
                {
                    for (int s = 0; s < videoSlotWinningLinesVector.at(m_iCurrentWinningLineIndex).winningSymbolTypes.Size(); s++)
                    {
                        if (GetSymbolImageIndex(c, r) == videoSlotWinningLinesVector.at(m_iCurrentWinningLineIndex).winningSymbolTypes[s])
                        {
                            sMultiplierValue[c].eState = MPP_FLOATING_MULTIPLIER_STATE.MPP_FLOATING_MULT_WAITING_TO_FLOAT;
                            sMultiplierValue[c].dwStateDuration = 0.0f;
                            sMultiplierValue[c].dwLastStateChangedTime = timeGetTime();
                            sMultiplierValue[c].position.SnapToLocation(sMultiplierValue[c].position.m_pPosition.x, symbolCoords[c, r].y);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Steps each label's state machine once per call. Waiting labels start floating; floating
    /// labels fade in during the first half of the rise and fade out during the second half, then
    /// go idle when they arrive.
    /// </summary>
    public void UpdateFloatingMultiplier()
    {
        int iIndex = UnityEngine.Random.Range(0, 5);
        int iNumDoneFloating = 0;

        for (int c = 0; c < 5; c++)
            if (sMultiplierValue[c].bDoneFloating)
                ++iNumDoneFloating;

        for (int c = 0; c < 5; c++)
        {
            switch (sMultiplierValue[c].eState)
            {
                case MPP_FLOATING_MULTIPLIER_STATE.MPP_FLOATING_MULT_IDLE:
                    break;

                case MPP_FLOATING_MULTIPLIER_STATE.MPP_FLOATING_MULT_WAITING_TO_FLOAT:
                    if (timeGetTime() - sMultiplierValue[c].dwLastStateChangedTime > sMultiplierValue[c].dwStateDuration)
                    {
                        sMultiplierValue[c].eState = MPP_FLOATING_MULTIPLIER_STATE.MPP_FLOATING_MULT_FLOATING;
                        sMultiplierValue[c].bFadingIn = true;
                        // trans serves as a fade value: its x goes from 0 to 1 over 250, while the
                        // label rises from its symbol row to y = -0.0442708325, just above 0.
                        sMultiplierValue[c].trans.Move(1.0f, 0.0f, 250.0f);
                        sMultiplierValue[c].position.MoveV(sMultiplierValue[c].position.m_pPosition.x, -0.0442708325f, 0.15f);
                        sMultiplierValue[c].dwLastStateChangedTime = timeGetTime();
                    }
                    break;

                case MPP_FLOATING_MULTIPLIER_STATE.MPP_FLOATING_MULT_FLOATING:
                    if (sMultiplierValue[c].bFadingIn)
                    {
                        sMultiplierValue[c].trans.Update();
                        // At halfway to the destination the fade reverses, moving trans x back to
                        // 0 over 250.
                        if (sMultiplierValue[c].position.GetPctToDestination() >= 0.5f)
                        {
                            sMultiplierValue[c].bFadingIn = false;
                            sMultiplierValue[c].trans.Move(0.0f, 0.0f, 250.0f);
                        }
                    }
                    else
                    {
                        sMultiplierValue[c].trans.Update();
                    }

                    // On arrival the label goes idle and is marked done; its position is not
                    // updated again in that case.
                    if (sMultiplierValue[c].position.GetPctToDestination() >= 1.0f)
                    {
                        sMultiplierValue[c].eState = MPP_FLOATING_MULTIPLIER_STATE.MPP_FLOATING_MULT_IDLE;
                        sMultiplierValue[c].bDoneFloating = true;
                    }
                    else
                        sMultiplierValue[c].position.Update();

                    // The text follows the tween every frame, so drawing needs no position logic.
                    m_pTextAreaFloatingMultiplier[c].SetMidPosition(sMultiplierValue[c].position.m_pPosition.x, sMultiplierValue[c].position.m_pPosition.y);
                    break;
            }
        }
    }

    /// <summary>
    /// Only floating labels are drawn, with their alpha taken from trans's x, so waiting and idle
    /// labels stay hidden.
    /// </summary>
    public void DrawFloatingMultiplier()
    {
        for (int c = 0; c < 5; c++)
        {
            switch (sMultiplierValue[c].eState)
            {
                case MPP_FLOATING_MULTIPLIER_STATE.MPP_FLOATING_MULT_IDLE:
                    break;

                case MPP_FLOATING_MULTIPLIER_STATE.MPP_FLOATING_MULT_WAITING_TO_FLOAT:
                    break;

                case MPP_FLOATING_MULTIPLIER_STATE.MPP_FLOATING_MULT_FLOATING:
                    RenderTransform mutliplierRenderTransform = new RenderTransform();
                    mutliplierRenderTransform.color.a = sMultiplierValue[c].trans.m_pPosition.x;
                    m_pTextAreaFloatingMultiplier[c].Draw(mutliplierRenderTransform);
                    break;
            }
        }
    }
    #endregion PublicFunctions

    #region ProtectedFunctions
    /// <summary>
    /// After the base class moves to the next winning line, multipliers float over that line's
    /// symbols, but only once m_bDoneACollapse has been set by a finished cascade.
    /// </summary>
    public override void AdvanceWinningLines()
    {
        base.AdvanceWinningLines();

        if (m_bDoneACollapse == true)
            SetFloatingMultipliersToFloatUp();
    }

    /// <summary>
    /// Applies the same rule as AdvanceWinningLines when all winning symbols animate together.
    /// </summary>
    public override void SetAllWinningSymbolsToAnimate()
    {
        base.SetAllWinningSymbolsToAnimate();

        if (m_bDoneACollapse == true)
            SetFloatingMultipliersToFloatUp();
    }

    /// <summary>
    /// Returns paidForSpin, which InitPostPayoutBonus sets to false at the start of each
    /// post-payout phase.
    /// </summary>
    public override bool PaidForSpin()
    {
        return paidForSpin;
    }

    /// <summary>
    /// Runs once per frame during the post-payout phase, calling both update helpers every frame
    /// regardless of sub-state. In the shattering state it waits until UpdateShatteringSymbols
    /// reports 0, then starts the drops. In the dropping state, once no symbol is still falling, it
    /// ends the cascade, raises the collapse multiplier and hands the new board back to the win
    /// checks.
    /// </summary>
    public override void UpdatePostPayoutBonus()
    {
        int iDroppingSymbols = UpdateDroppingSymbols();
        int iShatteringSymbols = UpdateShatteringSymbols();

        bool bCanLeave = false;

        UpdateSymbolOverlayLayer();

        if (MayanClimberSlotGame.MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_SHATTERING_SYMBOLS == m_eSubGameState)
        {
            // Shatter textures are turned off once UpdateShatteringSymbols has raised
            // m_bReadyToTurnOffShatters.
            if (bCanLeave || m_bReadyToTurnOffShatters)
                TurnOffShatteringSymbolTextures();

            // UpdateShatteringSymbols returns 1 on the call that raises the ready flag, so the
            // state always stays here for at least one more frame before the drop begins.
            if (iShatteringSymbols == 0)
            {
                m_eSubGameState = MayanClimberSlotGame.MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_DROPPING_IN_REPLACEMENTS;
                SetSymbolsToDrop();
            }
        }
        else if (MayanClimberSlotGame.MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_DROPPING_IN_REPLACEMENTS == m_eSubGameState && iDroppingSymbols == 0)
        {
            PlaySlotSoundEffect(SoundTypes.REEL_STOP);

            //reset the state of the game so that the reel end can go on to play anticipate sounds
            m_eSubGameState = MayanClimberSlotGame.MAYAN_PP_GAME_STATES.MAYAN_PP_INITIAL_STATE;
            m_eRenderState = RenderStates.SHOWING_REELS;
            SetAllSymbolsState(SymbolStates.IDLE);

            // Example: 1 becomes 2; a value already at 4 becomes 5 and is clamped back to 4 below.
            m_iCollapseMultiplier = (GhostedInteger)(m_iCollapseMultiplier.GetValue() + 1);

            if (m_iCollapseMultiplier > 4)
                m_iCollapseMultiplier = (GhostedInteger)4;

            // Setting this flag makes AdvanceWinningLines and SetAllWinningSymbolsToAnimate show
            // the floating multiplier for the wins that follow.
            m_bDoneACollapse = true;
            // Old wins and the pending credit amount are cleared before the bonus rounds are
            // queued again and CheckPayoutStatus runs.
            ClearWinningLines();
            m_i64CreditsToPayout = 0;
            AddPrePayBonusRoundsToQueue(GetRelevantTaskQueue());
            AddPostPayBonusRoundsToQueue(GetRelevantTaskQueue());

            //Call to start job for remaining win presentation
            CheckPayoutStatus();
        }
    }

    /// <summary>
    /// Prepares the shatter effects for every symbol in the current winning lines and hides those
    /// symbols on the reels. InitDroppingSymbols and SetSymbolsToDrop later read the hidden flags
    /// set here to find gaps.
    /// </summary>
    protected void InitShatteringSymbols()
    {
        float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

        // Every cell of the 5 by 6 grid, including rows outside the visible range, is reset to not
        // shattering and fully faded, so leftovers from an earlier cascade are hidden.
        for (int iReel = 0; iReel < 5; iReel++)
        {
            for (int iRow = 0; iRow < 6; iRow++)
            {
                m_ShatteringSymbols[iReel, iRow].bIsShattering = false;
                m_ShatteringSymbols[iReel, iRow].symbolType = 0;
                m_ShatteringSymbols[iReel, iRow].texture.SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(iReel, iRow, m_eSlotType));
                m_ShatteringSymbols[iReel, iRow].texture.SetFadeLevel(0.0f);
                m_ShatteringSymbols[iReel, iRow].symbolTexture.SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(iReel, iRow, m_eSlotType));
                m_ShatteringSymbols[iReel, iRow].symbolTexture.SetFadeLevel(0.0f);
            }
        }

        for (int c = 0; c < currentWinningLines.Size(); c++)
        {
            WinningLineInfo info = currentWinningLines[c];
            if (info.winningLineType == WinningLineTypes.PAYLINE)
            {
                // A payline win covers reels 0 to winningSymbolCount - 1, one symbol each at the
                // line's row.
                for (int iWin = 0; iWin < info.winningSymbolCount; iWin++)
                {
                    int iPaylineRow = GetPaylineRow(iWin, info.paylineIndex);
                    m_ShatteringSymbols[iWin, iPaylineRow].texture.SetCurrentTile(0);
                    // Tiles 0 to 5 are queued starting now; UpdateShatteringSymbols treats the
                    // shatter as finished when the texture's queued actions complete.
                    m_ShatteringSymbols[iWin, iPaylineRow].texture.QueueTileMapAnimation(fCurrentTime, 0, 5, 15.0f);
                    m_ShatteringSymbols[iWin, iPaylineRow].texture.SetFadeLevel(1.0f);
                    slotReels[iWin].SetSymbolInvisible(iPaylineRow);
                    m_ShatteringSymbols[iWin, iPaylineRow].bIsShattering = true;
                }
            }
            else if (info.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
            {
                // For specific-symbol wins, every visible row (1 to the slot's row count) of every
                // reel is matched against the winning types. A cell hit by several winning lines
                // is simply marked again.
                for (int iReel = 0; iReel < 5; iReel++)
                {
                    for (int iSymbolRow = 1; iSymbolRow <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); iSymbolRow++)
                    {
                        for (int i = 0; i < info.winningSymbolTypes.Size(); i++)
                        {
                            if (GetSymbolImageIndex(iReel, iSymbolRow) == info.winningSymbolTypes[i])
                            {
                                m_ShatteringSymbols[iReel, iSymbolRow].texture.SetCurrentTile(0);
                                m_ShatteringSymbols[iReel, iSymbolRow].texture.QueueTileMapAnimation(fCurrentTime, 0, 5, 15.0f);
                                m_ShatteringSymbols[iReel, iSymbolRow].texture.SetFadeLevel(1.0f);
                                slotReels[iReel].SetSymbolInvisible(iSymbolRow);
                                m_ShatteringSymbols[iReel, iSymbolRow].bIsShattering = true;
                            }
                        }
                    }
                }
            }
        }

        //Play a number of sounds to indicate how many symbols are shattering:
        int iShatteringSymbols = 0;
        for (int iReel = 0; iReel < 5; iReel++)
        {
            for (int iSymbolRow = 1; iSymbolRow <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); iSymbolRow++)
            {
                if (m_ShatteringSymbols[iReel, iSymbolRow].bIsShattering)
                    ++iShatteringSymbols;
            }
        }

        // (5 * n) / 15 is integer division clamped to 0..4: 2 shattering gives 0, 3 gives 1, 7
        // gives 2, 12 gives 4, and 15 or more gives 5, which is clamped to 4.
        m_pSampleSymbolShatter[PHANTOM_MIN(PHANTOM_MAX(0, (5 * iShatteringSymbols) / 15), 4)].Play();
    }

    /// <summary>
    /// Steps every visible shatter texture and returns how many are still playing. When a shatter
    /// finishes, its flag is cleared and the texture fades out over 250.
    /// </summary>
    protected int UpdateShatteringSymbols()
    {
        int iReel;
        int iShatteringSymbols = 0;

        for (iReel = 0; iReel < 5; iReel++)
        {
            for (int iRow = 1; iRow <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); iRow++)
            {
                m_ShatteringSymbols[iReel, iRow].texture.Update();

                if (m_ShatteringSymbols[iReel, iRow].bIsShattering)
                {
                    if (m_ShatteringSymbols[iReel, iRow].texture.ActionsComplete())
                    {
                        m_ShatteringSymbols[iReel, iRow].bIsShattering = false;
                        m_ShatteringSymbols[iReel, iRow].texture.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0, 250);
                    }
                    else
                        ++iShatteringSymbols;
                }
            }
        }

        // The first time the count reaches 0, this raises m_bReadyToTurnOffShatters and reports 1
        // instead, so the caller sees one more non-zero frame; later calls return the true count.
        if (!m_bReadyToTurnOffShatters && iShatteringSymbols == 0)
        {
            m_bReadyToTurnOffShatters = true;
            return 1;
        }

        return iShatteringSymbols;
    }

    /// <summary>
    /// For each visible cell, the symbol image is drawn first so the shatter animation appears on
    /// top of it.
    /// </summary>
    protected void RenderShatteringSymbols()
    {
        for (int iReel = 0; iReel < 5; iReel++)
        {
            for (int iRow = 1; iRow <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); iRow++)
            {
                m_ShatteringSymbols[iReel, iRow].symbolTexture.Draw();
                m_ShatteringSymbols[iReel, iRow].texture.Draw();
            }
        }
    }

    protected void TurnOffShatteringSymbolTextures()
    {
        for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
        {
            for (int iRow = 1; iRow <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); iRow++)
            {
                if (m_ShatteringSymbols[iReel, iRow].bIsShattering)
                {
                    m_ShatteringSymbols[iReel, iRow].symbolTexture.SetFadeLevel(0.0f);
                }
            }
        }
    }

    /// <summary>
    /// Entered after the spin's payouts. If any winning line exists, the shatter and drop grids are
    /// set up and the sub-state moves to shattering; otherwise the payout check runs directly and
    /// no cascade happens.
    /// </summary>
    protected override void InitPostPayoutBonus()
    {
        paidForSpin = false;

        DoPaylinePayouts();

        // scatter?
        SetScatterPayout();

        if (currentWinningLines.Size() > 0)
        {
            // InitShatteringSymbols must run first, because it hides the winning symbols and
            // InitDroppingSymbols reads those hidden flags to decide which cells start invisible.
            InitShatteringSymbols();
            InitDroppingSymbols();
            // The flag is cleared after setup so UpdateShatteringSymbols can raise it again when
            // this cascade's shatters end.
            m_bReadyToTurnOffShatters = false;
            m_eSubGameState = MayanClimberSlotGame.MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_SHATTERING_SYMBOLS;
        }
        else
        {
            CheckPayoutStatus();
        }
    }

    /// <summary>
    /// Builds the drop grid from the current board. Cells in rows 1 to 3 that still show a symbol
    /// start idle and are drawn as static symbols, while hidden cells and rows 0, 4 and 5 start
    /// invisible.
    /// </summary>
    protected void InitDroppingSymbols()
    {
        for (int iReel = 0; iReel < 5; iReel++)
        {
            for (int iRow = 0; iRow < 6; iRow++)
            {
                if (slotReels[iReel].IsSymbolInvisible(iRow) || iRow == 0 || iRow > 3)
                    m_DroppingSymbols[iReel, iRow].eState = MAYAN_CLIMBER_DROPPING_SYMBOL_STATES.MAYAN_CLIMBER_DROPPING_SYMBOL_STATE_INVISIBLE;
                else
                    m_DroppingSymbols[iReel, iRow].eState = MAYAN_CLIMBER_DROPPING_SYMBOL_STATES.MAYAN_CLIMBER_DROPPING_SYMBOL_STATE_IDLE;

                m_DroppingSymbols[iReel, iRow].symbolType = GetSymbolImageIndex(iReel, iRow);
                // fSpeed is the full speed in position units per time unit, reached when the
                // accelerator's x gets to 1.
                m_DroppingSymbols[iReel, iRow].fSpeed = 0.005f;
                m_DroppingSymbols[iReel, iRow].dwDropUpdateTime = PhantomUtil.PhantomGetTimeMS();
                m_DroppingSymbols[iReel, iRow].position = SlotUtilityFunctions.GetSymbolMidPosition(iReel, iRow, m_eSlotType);

                // The accelerator sprite is used only as a ramp: its x position is read as a
                // 0-to-1 speed factor that SetSymbolsToDrop animates.
                m_DroppingSymbols[iReel, iRow].accelerator = new PhantomSprite(String.Empty, dashboardFont);
                m_DroppingSymbols[iReel, iRow].accelerator.SetMidPosition(0.0f, 0.0f);
                m_DroppingSymbols[iReel, iRow].targetPosition = SlotUtilityFunctions.GetSymbolMidPosition(iReel, iRow, m_eSlotType);
            }
        }
    }

    /// <summary>
    /// Moves every dropping symbol down by elapsed time × fSpeed × accelerator x, and returns how
    /// many are still falling.
    /// </summary>
    protected int UpdateDroppingSymbols()
    {
        int	iReel, iRow;
        int iActiveDroppingSymbols = 0;
        float fTimeDiff = 0;

        for (iReel = 0; iReel < 5; iReel++)
        {
            for (iRow = 0; iRow < 6; iRow++)
            {
                switch (m_DroppingSymbols[iReel, iRow].eState)
                {
                    case MAYAN_CLIMBER_DROPPING_SYMBOL_STATES.MAYAN_CLIMBER_DROPPING_SYMBOL_STATE_INVISIBLE:
                        break;

                    case MAYAN_CLIMBER_DROPPING_SYMBOL_STATES.MAYAN_CLIMBER_DROPPING_SYMBOL_STATE_IDLE:
                        break;

                    case MAYAN_CLIMBER_DROPPING_SYMBOL_STATES.MAYAN_CLIMBER_DROPPING_SYMBOL_STATE_DROPPING:
                        iActiveDroppingSymbols++;
                        m_DroppingSymbols[iReel, iRow].accelerator.Update();
                        fTimeDiff = (PhantomUtil.PhantomGetTimeMS() - m_DroppingSymbols[iReel, iRow].dwDropUpdateTime);
                        if (fTimeDiff > 0.0f)
                        {
                            // Example: 16 elapsed with the accelerator at 0.5 moves 16 × 0.005 ×
                            // 0.5 = 0.04; at full ramp the same 16 moves 0.08. The ramp starts at
                            // 0, so symbols begin at rest.
                            float fMove = fTimeDiff * (m_DroppingSymbols[iReel, iRow].fSpeed * m_DroppingSymbols[iReel, iRow].accelerator.GetMidPosition().x);
                            m_DroppingSymbols[iReel, iRow].position.y += fMove;

                            // Overshoot is clamped to the target, and the symbol is written into
                            // the reel so the board matches what was drawn.
                            if (m_DroppingSymbols[iReel, iRow].position.y >= m_DroppingSymbols[iReel, iRow].targetPosition.y)
                            {
                                m_DroppingSymbols[iReel, iRow].eState = MAYAN_CLIMBER_DROPPING_SYMBOL_STATES.MAYAN_CLIMBER_DROPPING_SYMBOL_STATE_IDLE;
                                m_DroppingSymbols[iReel, iRow].position.y = m_DroppingSymbols[iReel, iRow].targetPosition.y;
                                slotReels[iReel].SetSymbolType(iRow, m_DroppingSymbols[iReel, iRow].symbolType);
                            }

                            // The last-update time advances only when time has actually passed,
                            // which keeps the next step's elapsed value correct.
                            m_DroppingSymbols[iReel, iRow].dwDropUpdateTime = PhantomUtil.PhantomGetTimeMS();
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        return iActiveDroppingSymbols;
    }

    /// <summary>
    /// Draws the drop grid over the reels for the visible rows in two passes.
    /// </summary>
    protected void RenderDroppingSymbols()
    {
        //draw the tumbling symbols 1st so that the static symbols are on top.
        for (int iReel = 0; iReel < 5; iReel++)
        {
            for (int iRow = 1; iRow <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); iRow++)
            {
                MAYAN_CLIMBER_DROPPING_SYMBOL_STATES eState = m_DroppingSymbols[iReel, iRow].eState;

                if (eState != MAYAN_CLIMBER_DROPPING_SYMBOL_STATES.MAYAN_CLIMBER_DROPPING_SYMBOL_STATE_DROPPING)
                    continue;

                m_pStaticSymbols.DrawMid(m_DroppingSymbols[iReel, iRow].symbolType, m_DroppingSymbols[iReel, iRow].position.x, m_DroppingSymbols[iReel, iRow].position.y);
            }
        }

        for (int iReel = 0; iReel < 5; iReel++)
        {
            for (int iRow = 1; iRow <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); iRow++)
            {
                switch (m_DroppingSymbols[iReel, iRow].eState)
                {
                    case MAYAN_CLIMBER_DROPPING_SYMBOL_STATES.MAYAN_CLIMBER_DROPPING_SYMBOL_STATE_INVISIBLE:
                        break;

                    case MAYAN_CLIMBER_DROPPING_SYMBOL_STATES.MAYAN_CLIMBER_DROPPING_SYMBOL_STATE_IDLE:
                        m_pStaticSymbols.DrawMid(m_DroppingSymbols[iReel, iRow].symbolType, m_DroppingSymbols[iReel, iRow].position.x, m_DroppingSymbols[iReel, iRow].position.y);
                        break;
                }
            }

            DrawUtils.UnSetClipRect(); //clear clipping set after each reel is rendered
        }

    }

    /// <summary>
    /// Works out what falls into each gap, scanning each reel from the bottom row up. A gap takes
    /// the nearest visible symbol above it if there is one; otherwise it gets a new random symbol
    /// from the reel strip that starts above the reel. Afterwards, every falling symbol's speed
    /// ramp is started.
    /// </summary>
    protected void SetSymbolsToDrop()
    {
        int iReel, iRow, iCurrentHeightOffscreen;
        iCurrentHeightOffscreen = 0;
        bool bFoundSymbolToDropDown = false;

        for (iReel = 0; iReel < m_iNumberOfReels; iReel++)
        {
            iCurrentHeightOffscreen = 0;

            for (iRow = SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); iRow > 0; iRow--)
            {
                if (slotReels[iReel].IsSymbolInvisible(iRow))
                {
                    bFoundSymbolToDropDown = false;
                    // Rows above are searched from nearest to farthest, stopping at row 1. The
                    // symbol found is hidden at its old row, so that row becomes a gap to fill
                    // when the upward scan reaches it.
                    for (int c = iRow - 1; !bFoundSymbolToDropDown && c > 0; c--)
                    {
                        if (!slotReels[iReel].IsSymbolInvisible(c))
                        {
                            bFoundSymbolToDropDown = true;
                            m_DroppingSymbols[iReel, iRow].eState = MAYAN_CLIMBER_DROPPING_SYMBOL_STATES.MAYAN_CLIMBER_DROPPING_SYMBOL_STATE_DROPPING;
                            m_DroppingSymbols[iReel, iRow].symbolType = slotReels[iReel].GetReelSymbol(c);
                            m_DroppingSymbols[iReel, iRow].position = SlotUtilityFunctions.GetSymbolMidPosition(iReel, c, m_eSlotType);
                            m_DroppingSymbols[iReel, iRow].targetPosition = SlotUtilityFunctions.GetSymbolMidPosition(iReel, iRow, m_eSlotType);

                            slotReels[iReel].SetSymbolInvisible(c);
                        }
                    }

                    // Example with three rows where rows 2 and 3 shattered: row 3 takes row 1's
                    // symbol and row 1 is hidden; row 2 finds nothing above and gets a new symbol
                    // starting at row 0's position; row 1 then gets a second new symbol starting
                    // 0.16927084 higher.
                    if (!bFoundSymbolToDropDown)
                    {
                        m_DroppingSymbols[iReel, iRow].eState = MAYAN_CLIMBER_DROPPING_SYMBOL_STATES.MAYAN_CLIMBER_DROPPING_SYMBOL_STATE_DROPPING;
                        // Random.Range excludes the upper bound, so any stop index on the strip
                        // can be chosen.
                        m_DroppingSymbols[iReel, iRow].symbolType = slotReels[iReel].iReelStrip[UnityEngine.Random.Range(0, slotReels[iReel].GetNumberOfStops())];
                        m_DroppingSymbols[iReel, iRow].position = new PhantomPoint(SlotUtilityFunctions.GetSymbolMidPosition(iReel, 0, m_eSlotType).x,
                                                                                  (SlotUtilityFunctions.GetSymbolMidPosition(iReel, 0, m_eSlotType).y - (iCurrentHeightOffscreen * 0.16927084f)));
                        m_DroppingSymbols[iReel, iRow].targetPosition = SlotUtilityFunctions.GetSymbolMidPosition(iReel, iRow, m_eSlotType);

                        // Each new symbol in the same reel starts one step of 0.16927084 higher,
                        // so they arrive stacked above one another.
                        ++iCurrentHeightOffscreen;
                    }
                }
            }
        }

        for (iReel = 0; iReel < m_iNumberOfReels; iReel++)
        {
            for (iRow = 0; iRow < 6; iRow++)
            {
                if (m_DroppingSymbols[iReel, iRow].eState == MAYAN_CLIMBER_DROPPING_SYMBOL_STATES.MAYAN_CLIMBER_DROPPING_SYMBOL_STATE_DROPPING)
                {
                    m_DroppingSymbols[iReel, iRow].accelerator.SetMidPosition(0.0f, 0.0f);
                    // The ramp moves the accelerator's x from 0 to 1 over 900, so falling symbols
                    // speed up from rest to full fSpeed.
                    m_DroppingSymbols[iReel, iRow].accelerator.QueueMove(PhantomUtil.PhantomGetTimeMS(), new PhantomPoint(1.0f, 0.0f), 900.0f);
                    m_DroppingSymbols[iReel, iRow].dwDropUpdateTime = PhantomUtil.PhantomGetTimeMS();
                }
            }
        }
    }

    /// <summary>
    /// Reports whether a board cell belongs to any current winning line, stopping at the first hit.
    /// Payline wins match reel indexes below winningSymbolCount at the line's row. A
    /// specific-symbol win matches any cell in reels 0 to 4 and rows 1 to the row count, without
    /// checking its symbol.
    /// </summary>
    protected bool SymbolSpotWasInvolvedInPay(int reel, int row)
    {
        bool bResult = false;

        for (int c = 0; !bResult && c < currentWinningLines.Size(); c++)
        {
            WinningLineInfo info = currentWinningLines[c];
            if (info.winningLineType == WinningLineTypes.PAYLINE)
            {
                for (int iWin = 0; !bResult && iWin < info.winningSymbolCount; iWin++)
                {
                    if (iWin == reel && row == GetPaylineRow(iWin, info.paylineIndex))
                        bResult = true;
                }
            }
            else if (info.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
            {
                for (int iReel = 0; !bResult && iReel < 5; iReel++)
                {
                    for (int iSymbolRow = 1; iSymbolRow <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); iSymbolRow++)
                    {
                        if (iReel == reel && iSymbolRow == row)
                            bResult = true;
                    }
                }
            }
        }

        return bResult;
    }

    /// <summary>
    /// Restarting the animation whenever it stops keeps the logo looping; it is drawn horizontally
    /// centred near the top.
    /// </summary>
    public override void RenderGameLogoAndInfoBanners()
    {
        base.RenderGameLogoAndInfoBanners();

        if (!gameLogo.IsAnimating())
            gameLogo.StartAnimating();
        gameLogo.Update();
        gameLogo.DrawMid(0.5f, 0.0325520821f);
    }
    #endregion ProtectedFunctions

    #region StructsAndDefines

    public class S_MPPFlippingCoin
    {
        public bool bQueuedForDeletion;

        public bool bWaitingToLaunch;
        public int iAnimFrame;
        public float dwUpdateTime;
        public float dwLaunchDelay;
        public float fTrajectory;
        public PhantomMovingTexture texture;
    }

    /// <summary>
    /// Per-parrot data used by UpdateFlyingParrots. The timing fields hold timeGetTime values, and
    /// bQueuedForDeletion defers removal to the next update.
    /// </summary>
    public class S_MPPFlyingParrot
    {
        public MPP_FLYING_PARROT_STATES eState;
        /// <summary>
        /// 0 starts past x = 1 and 1 starts below x = 0; the value also selects the animation's
        /// frame arguments.
        /// </summary>
        public int iImageType;
        public float m_dwMoveStartTime;
        public float m_dwReleaseDelayTime;
        public float currentAmplitude;
        public int waveCycleTime;
        public float fYVisiblePosition;
        public bool bQueuedForDeletion;
        public PhantomBinkVideo pBink;
        public PhantomMovingTexture texture;
    }
    #endregion StructsAndDefines

} // class MayanClimberSlotGame
