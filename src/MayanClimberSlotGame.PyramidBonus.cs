using System;
using UnityEngine;

public partial class MayanClimberSlotGame : PhantomFiveReelConvertedSlotGame{
    public void AddValueToBankMeter(MAYAN_PP_PROGRESSIVE_BANKS eBank, float fValue){
        m_BankMeters[bDreamWorld?1:0,(int)eBank].fFillValue = PHANTOM_MIN(PHANTOM_MAX(0,m_BankMeters[bDreamWorld?1:0,(int)eBank].fFillValue+fValue),1);
        m_BankMeters[bDreamWorld?1:0,(int)eBank].fillControl.MoveV(m_BankMeters[bDreamWorld?1:0,(int)eBank].fFillValue,0,0.55f);
        if (m_bDevelopmentModeEnabled&&m_bAutoInstaSpinsEnabled)
        {
            m_BankMeters[bDreamWorld?1:0, (int)eBank].fillControl.SnapToLocation(m_BankMeters[bDreamWorld?1:0, (int)eBank].fFillValue, 0.0f);
        }
    }
    public void DrainBankMeters()
    {
        for (int i = 0; i < (int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_COUNT; ++i)
        {
            m_BankMeters[(bDreamWorld ? 1 : 0), i].fFillValue = 0.0f;
            m_BankMeters[(bDreamWorld ? 1 : 0), i].fillControl.MoveV(m_BankMeters[(bDreamWorld ? 1 : 0), i].fFillValue, 0.0f, 1.0f);
        }
    }
    // ---------------------------------------------------------climber guy
    public void InitClimberGuy()
    {
        m_Climber.eState = MAYAN_PP_CLIMBER_STATES.MAYAN_PP_CLIMBER_STATE_IDLE;
        m_Climber.iCurrentStep = 0;
        m_Climber.iTargetStep = 0;
        m_Climber.iStepSoundIndex = 0;
        m_Climber.dwLastStepCrossedTime = timeGetTime();
        m_Climber.dwStepClimbTime = 0;
        m_Climber.texture = new PhantomMovingTexture();
        m_Climber.texture.InitForTexture(m_strTempleClimberGuy);
        m_Climber.texture.SnapToLocation(pClimberOffScreenStartCoord);
        m_Climber.texture.SetScale(1.0f);
	}
	
	public int UpdateClimberGuy(){
        int iAnimatingThings = 0;
        if (m_Climber.texture.IsMovingRotatingScalingOrFading()){
            ++iAnimatingThings;
        }

        bool bPlayedSoundLastTime = false;
        m_Climber.texture.Update();
        m_pSpriteIntoTheTemple.Update();
        m_pSpriteFallDownSteps.Update();
        switch (m_Climber.eState){
            case MAYAN_PP_CLIMBER_STATES.MAYAN_PP_CLIMBER_STATE_IDLE:{
                // do nothing
                break;
            }
            case MAYAN_PP_CLIMBER_STATES.MAYAN_PP_CLIMBER_STATE_MOVING_TO_START:{
                ++iAnimatingThings;
                if (!m_Climber.texture.IsMovingRotatingScalingOrFading()){
                    m_Climber.eState = MAYAN_PP_CLIMBER_STATES.MAYAN_PP_CLIMBER_STATE_IDLE;
                    m_Climber.iCurrentStep = 0;
                }
                break;
            }
            case MAYAN_PP_CLIMBER_STATES.MAYAN_PP_CLIMBER_STATE_CLIMBING:{
                ++iAnimatingThings;
                //  check to see if we should play the next step sound
                if (m_Climber.iStepSoundIndex < MAYAN_PP_PYRAMID_STEP_COUNT){
                    if (timeGetTime() - m_Climber.dwLastStepCrossedTime >= m_Climber.dwStepClimbTime){
                        if (!m_bPlayedStepSound[m_Climber.iStepSoundIndex]){
                            m_pSampleSteps[m_Climber.iStepSoundIndex].Play();
                            m_bPlayedStepSound[m_Climber.iStepSoundIndex] = true;
                            ++m_Climber.iStepSoundIndex;
                            bPlayedSoundLastTime = true;
                            m_Climber.dwLastStepCrossedTime = timeGetTime();
                        }
                    }
                }
                if (!m_Climber.texture.IsMovingRotatingScalingOrFading()){
                    if (!bPlayedSoundLastTime){     //  just in case a step animation was skipped
                        if (m_Climber.iStepSoundIndex < MAYAN_PP_PYRAMID_STEP_COUNT){
                            if (m_Climber.iStepSoundIndex > 0){
                                if (!m_bPlayedStepSound[m_Climber.iStepSoundIndex]){
                                    m_pSampleSteps[m_Climber.iStepSoundIndex].Play();
                                    m_bPlayedStepSound[m_Climber.iStepSoundIndex] = true;
                                    ++m_Climber.iStepSoundIndex;
                                }
                            }
                        }
                    }
                    m_Climber.eState = MAYAN_PP_CLIMBER_STATES.MAYAN_PP_CLIMBER_STATE_IDLE;
                    m_Climber.iCurrentStep = m_Climber.iTargetStep;
                }
                break;
            }
            case MAYAN_PP_CLIMBER_STATES.MAYAN_PP_CLIMBER_STATE_GOING_IN_PYRAMID:{
                ++iAnimatingThings;
                if (m_pSpriteIntoTheTemple.ActionsComplete()){
                    m_Climber.eState = MAYAN_PP_CLIMBER_STATES.MAYAN_PP_CLIMBER_STATE_IDLE;
                }
                break;
            }
            case MAYAN_PP_CLIMBER_STATES.MAYAN_PP_CLIMBER_STATE_FALLING_OFF:{
                ++iAnimatingThings;
                if (m_pSpriteFallDownSteps.ActionsComplete()){
                    m_Climber.eState = MAYAN_PP_CLIMBER_STATES.MAYAN_PP_CLIMBER_STATE_IDLE;
                }
                break;
            }
        }
        return iAnimatingThings;
	}
	
	public void RenderClimberGuy(){
		m_Climber.texture.Draw();
        if (!m_pSpriteIntoTheTemple.ActionsComplete()){
            m_pSpriteIntoTheTemple.Draw();
        }
        if (!m_pSpriteFallDownSteps.ActionsComplete()){
            m_pSpriteFallDownSteps.Draw();
        }
	}
    public void MoveClimberToBaseOfPyramid(){
        m_Climber.eState = MAYAN_PP_CLIMBER_STATES.MAYAN_PP_CLIMBER_STATE_MOVING_TO_START;
        m_Climber.texture.Move(pClimberOnFirstStepCoord,500.0f);
    }
    public void SetClimberToClimb(){
        float fStepXShift = (pClimberOnTopCoord.x-pClimberOnFirstStepCoord.x)/MAYAN_PP_PYRAMID_STEP_COUNT;
        float fStepYShift = (pClimberOnTopCoord.y-pClimberOnFirstStepCoord.y)/MAYAN_PP_PYRAMID_STEP_COUNT;
        int iSelectedPrize = m_BonusItems[m_iSelectedBonusItem.GetValue()].iValue.GetValue();
        m_Climber.eState = MAYAN_PP_CLIMBER_STATES.MAYAN_PP_CLIMBER_STATE_CLIMBING;
        m_Climber.iTargetStep = m_Climber.iCurrentStep+iSelectedPrize;
        if (m_BonusItems[m_iSelectedBonusItem.GetValue()].iPrizeType==1){    //  this signifies all the way up bonus
            m_Climber.iTargetStep = 20;      //  returns the climber to the top and subsequently in front of the temple
        }
        if (m_Climber.iTargetStep>=MAYAN_PP_PYRAMID_STEP_COUNT){
            m_Climber.texture.MoveV(pClimberOnTopCoord,0.1f);
            m_Climber.texture.Scale(m_Climber.texture.GetScale(),0.6f,m_Climber.texture.m_dwTravelTime);
        }
        else{
            m_Climber.texture.MoveV(m_Climber.texture.m_pPosition.x+(fStepXShift*(float)iSelectedPrize),m_Climber.texture.m_pPosition.y+(fStepYShift*(float)iSelectedPrize),0.1f);
            float fPct = ((float)m_Climber.iTargetStep/MAYAN_PP_PYRAMID_STEP_COUNT);
            m_Climber.texture.Scale(m_Climber.texture.GetScale(),PHANTOM_MIN(PHANTOM_MAX(0.6f,1-(0.4f*fPct)),1),m_Climber.texture.m_dwTravelTime);
        }
        if (m_Climber.iCurrentStep < MAYAN_PP_PYRAMID_STEP_COUNT){
            if (m_BonusItems[m_iSelectedBonusItem.GetValue()].iPrizeType==1){     //  this signifies all the way up bonus
                iSelectedPrize = MAYAN_PP_PYRAMID_STEP_COUNT-m_Climber.iCurrentStep;
            }
            if (m_Climber.iTargetStep>MAYAN_PP_PYRAMID_STEP_COUNT){
                iSelectedPrize -= (m_Climber.iTargetStep-MAYAN_PP_PYRAMID_STEP_COUNT);
            }
            if (iSelectedPrize>0)
            {
                m_Climber.dwStepClimbTime = m_Climber.texture.m_dwTravelTime/iSelectedPrize;
            }
            m_Climber.dwLastStepCrossedTime = timeGetTime();

        }

    }
    public void SetClimberToFallOff(){
        m_pSpriteFallDownSteps.SetMidPosition(new PhantomPoint(0.71777344f,0.16796875f));
        m_pSpriteFallDownSteps.SetScale(0.5f);
        m_pSpriteFallDownSteps.QueueMove(PhantomUtil.PhantomGetTimeMS(),new PhantomPoint(0.7324219f,0.8880208f),2000);
        m_pSpriteFallDownSteps.QueueScale(PhantomUtil.PhantomGetTimeMS(),0.5f,1,2000);
        m_Climber.eState = MAYAN_PP_CLIMBER_STATES.MAYAN_PP_CLIMBER_STATE_FALLING_OFF;
        m_Climber.texture.SetScale(0.0f);
        m_Climber.texture.SnapToLocation(pBinkFallDownStepsCoord);
        m_pSampleFallDownStairs.Play();
    }
    public void SetClimberToGoIn(){
        m_pSpriteIntoTheTemple.SetMidPosition(m_Climber.texture.m_pPosition);
        m_pSpriteIntoTheTemple.SetScale(m_Climber.texture.GetScale());
        m_pSpriteIntoTheTemple.QueueMove(PhantomUtil.PhantomGetTimeMS(),new PhantomPoint(0.7167969f,0.1796875f),500);
        m_pSpriteIntoTheTemple.QueueScale(PhantomUtil.PhantomGetTimeMS(),m_Climber.texture.GetScale(),m_Climber.texture.GetScale()*0.44f,500);
        m_Climber.eState = MAYAN_PP_CLIMBER_STATES.MAYAN_PP_CLIMBER_STATE_GOING_IN_PYRAMID;
        m_Climber.texture.SetScale(0.0f);
        m_Climber.texture.SnapToLocation(pBinkIntoTempleCoord);
    }
    // -----------------------------------------------------------selection bonus
    public void InitBonusItems(){
        MAYAN_PP_SELECTION_ITEMS[] eItemTypes = {   MAYAN_PP_SELECTION_ITEMS.MAYAN_PP_SELECTION_ITEM_DAGGER_1,MAYAN_PP_SELECTION_ITEMS.MAYAN_PP_SELECTION_ITEM_DAGGER_2,
                                                    MAYAN_PP_SELECTION_ITEMS.MAYAN_PP_SELECTION_ITEM_MASK_1,MAYAN_PP_SELECTION_ITEMS.MAYAN_PP_SELECTION_ITEM_MASK_2,
                                                    MAYAN_PP_SELECTION_ITEMS.MAYAN_PP_SELECTION_ITEM_NECKLACE_1,MAYAN_PP_SELECTION_ITEMS.MAYAN_PP_SELECTION_ITEM_NECKLACE_2,
                                                    MAYAN_PP_SELECTION_ITEMS.MAYAN_PP_SELECTION_ITEM_POTTERY_1,MAYAN_PP_SELECTION_ITEMS.MAYAN_PP_SELECTION_ITEM_POTTERY_2 };
        int[] iValues = { 0,1,2,3,4,5,6,7};
        int i;
        for ( i = 0; i < 100; ++i)
        {
            int iSwapA = UnityEngine.Random.Range(0,MAYAN_PP_BONUS_ITEM_COUNT);
            int iSwapB = UnityEngine.Random.Range(0,MAYAN_PP_BONUS_ITEM_COUNT);
            MAYAN_PP_SELECTION_ITEMS eItemTemp = eItemTypes[iSwapA];
            eItemTypes[iSwapA] = eItemTypes[iSwapB];
            eItemTypes[iSwapB] = eItemTemp;
        }
        for (i = 0; i < 100; ++i)
        {
            int iSwapA = UnityEngine.Random.Range(0,MAYAN_PP_BONUS_ITEM_COUNT);
            int iSwapB = UnityEngine.Random.Range(0,MAYAN_PP_BONUS_ITEM_COUNT);
            int iValueTemp = iValues[iSwapA];
            iValues[iSwapA] = iValues[iSwapB];
            iValues[iSwapB] = iValueTemp;
        }

        int iBigPrize = UnityEngine.Random.Range(0,MAYAN_PP_BONUS_ITEM_COUNT);
        if (m_eBonusProgressiveBank == MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_GOLD){
            if (UnityEngine.Random.Range(0,3)!=0)
            {
                iBigPrize = -1;
            }
        }
        else if (m_eBonusProgressiveBank == MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_OBSIDIAN){
            if (UnityEngine.Random.Range(0,2)!=0){
                iBigPrize = -1;
            }
        }
        else if (m_eBonusProgressiveBank == MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_SEASHELLS){
            if (UnityEngine.Random.Range(0,3)>0)
            {
                iBigPrize = -1;
            }
        }

        for (i=0;i<MAYAN_PP_BONUS_ITEM_COUNT;++i){
            m_BonusItems[i].eState = MPP_BONUS_ITEM_STATES.MPP_BONUS_ITEM_STATE_WAITING_FOR_PICK;
            if (m_iSelectedBonusItem.GetValue() == -1){
                m_BonusItems[i].eItemType = eItemTypes[i];
            }
            m_BonusItems[i].eSelectionType = MAYAN_PP_SELECTION_TYPES.MAYAN_PP_SELECTION_TYPE_NORMAL;

            m_BonusItems[i].iValue = (GhostedInteger)(iValues[i]+1);
            m_BonusItems[i].iPrizeType = (GhostedInteger)0;
            if (i==iBigPrize){
                m_BonusItems[i].iPrizeType = (GhostedInteger)1;
            }

            m_BonusItems[i].texture = new PhantomMovingTexture();
            m_BonusItems[i].texture.SnapToLocation(GetRectMidPoint(rBonusItemRects[i]));
            m_BonusItems[i].texture.InitForTexture(m_strSelectionItems[(int)m_BonusItems[i].eItemType,(int)m_BonusItems[i].eSelectionType]);
            m_BonusItems[i].texture.SetScale(1.0f);
            m_BonusItems[i].texture.SetFadeLevel(1.0f);
            m_BonusItems[i].prizeTexture = new PhantomMovingTexture();
            m_BonusItems[i].prizeTexture.SnapToLocation(GetRectMidPoint(rBonusItemRects[i]));
            if (m_BonusItems[i].iPrizeType==1){
                m_BonusItems[i].prizeTexture.InitForTexture(m_strClimbToTopPrize[0]);
            }
            else{
                m_BonusItems[i].prizeTexture.InitForTexture(m_strPositions[m_BonusItems[i].iValue.GetValue()-1,0]);
            }
            m_BonusItems[i].prizeTexture.SetFadeLevel(0.0f);
            m_BonusItems[i].prizeTexture.SetScale(1.0f);
        }
    }
    public int UpdateBonusItems(){
        int i,iStillAnimatingThings = 0;
        for (i=0;i<MAYAN_PP_BONUS_ITEM_COUNT;++i){
            if (m_BonusItems[i].texture.IsMovingRotatingScalingOrFading()){
                ++iStillAnimatingThings;
            }
            m_BonusItems[i].texture.Update();
            if (m_BonusItems[i].prizeTexture.IsMovingRotatingScalingOrFading()){
                ++iStillAnimatingThings;
            }
            m_BonusItems[i].prizeTexture.Update();
            switch (m_BonusItems[i].eState){
                case MPP_BONUS_ITEM_STATES.MPP_BONUS_ITEM_STATE_IDLE:{
                    // do nothing
                    break;
                }
                case MPP_BONUS_ITEM_STATES.MPP_BONUS_ITEM_STATE_WAITING_FOR_PICK:{
                    if (m_eSubGameState == MAYAN_PP_GAME_STATES.MAYAN_PP_STATE_BONUS_WAITING_FOR_ITEM_SELECTION)
                    {
                        if (IsPointInRect(GetMousePosition(),rBonusItemRects[i])){
                            m_BonusItems[i].eState = MPP_BONUS_ITEM_STATES.MPP_BONUS_ITEM_STATE_MOUSED_OVER;
                            m_BonusItems[i].eSelectionType = MAYAN_PP_SELECTION_TYPES.MAYAN_PP_SELECTION_TYPE_MOUSE_OVER;
                            m_BonusItems[i].texture.InitForTexture(m_strSelectionItems[(int)m_BonusItems[i].eItemType,(int)m_BonusItems[i].eSelectionType]);
                            m_pSampleMouseOver.Play();
                        }
                    }
                    break;
                }
                case MPP_BONUS_ITEM_STATES.MPP_BONUS_ITEM_STATE_MOUSED_OVER:{
                    if (!IsPointInRect(GetMousePosition(),rBonusItemRects[i])){
                        m_BonusItems[i].eState = MPP_BONUS_ITEM_STATES.MPP_BONUS_ITEM_STATE_WAITING_FOR_PICK;
                        m_BonusItems[i].eSelectionType = MAYAN_PP_SELECTION_TYPES.MAYAN_PP_SELECTION_TYPE_NORMAL;
                        m_BonusItems[i].texture.InitForTexture(m_strSelectionItems[(int)m_BonusItems[i].eItemType,(int)m_BonusItems[i].eSelectionType]);
                    }
                    break;
                }
                case MPP_BONUS_ITEM_STATES.MPP_BONUS_ITEM_STATE_REVEALING_PRIZE:{
                    ++iStillAnimatingThings;
                    if (!m_BonusItems[i].prizeTexture.IsMovingRotatingScalingOrFading()){
                        m_BonusItems[i].eState = MPP_BONUS_ITEM_STATES.MPP_BONUS_ITEM_STATE_REVEALED;
                    }
                    break;
                }
                case MPP_BONUS_ITEM_STATES.MPP_BONUS_ITEM_STATE_AWARDING_PRIZE:{
                    ++iStillAnimatingThings;
                    if (!m_BonusItems[i].prizeTexture.IsMovingRotatingScalingOrFading()){
                        m_BonusItems[i].eState = MPP_BONUS_ITEM_STATES.MPP_BONUS_ITEM_STATE_REVEALED;
                    }
                    break;
                }
                case MPP_BONUS_ITEM_STATES.MPP_BONUS_ITEM_STATE_FADING_OUT_PRIZE_VALUE:{
                    ++iStillAnimatingThings;
                    if (!m_BonusItems[i].prizeTexture.IsMovingRotatingScalingOrFading()){
                        m_BonusItems[i].eState = MPP_BONUS_ITEM_STATES.MPP_BONUS_ITEM_STATE_IDLE;
                    }
                    break;
                }
                case MPP_BONUS_ITEM_STATES.MPP_BONUS_ITEM_STATE_REVEALED:{
                    // do nothing, item just sits here until bonus ends
                    break;
                }
            }
        }
        return iStillAnimatingThings;

    }
    public void RenderBonusItems(){
        int i;
        for (i=0;i<MAYAN_PP_BONUS_ITEM_COUNT;++i){
            m_BonusItems[i].texture.Draw();
        }
        for (i=0;i<MAYAN_PP_BONUS_ITEM_COUNT;++i){
            m_BonusItems[i].prizeTexture.Draw();
        }
    }
    public void RevealBonusItemPrize(int item,bool bWasSelected){
        if (bWasSelected){
            m_BonusItems[item].eState = MPP_BONUS_ITEM_STATES.MPP_BONUS_ITEM_STATE_AWARDING_PRIZE;
            m_BonusItems[item].eSelectionType = MAYAN_PP_SELECTION_TYPES.MAYAN_PP_SELECTION_TYPE_NORMAL;
            m_BonusItems[item].texture.InitForTexture(m_strSelectionItems[(int)m_BonusItems[item].eItemType,(int)m_BonusItems[item].eSelectionType]);
            if (m_BonusItems[item].iPrizeType==0){
                m_BonusItems[item].prizeTexture.InitForTexture(m_strPositions[m_BonusItems[item].iValue.GetValue()-1,1]);
                m_pSampleRevealItemNumber[UnityEngine.Random.Range(0,3)].Play();
            }
            else{
                m_BonusItems[item].prizeTexture.InitForTexture(m_strClimbToTopPrize[1]);
                m_pSampleBonusPrizeClimbToTop.Play();
            }
            m_BonusItems[item].prizeTexture.SetFadeLevel(1);
            m_BonusItems[item].prizeTexture.Scale(0,1,500);
        }
        else{
            m_BonusItems[item].eState = MPP_BONUS_ITEM_STATES.MPP_BONUS_ITEM_STATE_REVEALING_PRIZE;
            m_BonusItems[item].eSelectionType = MAYAN_PP_SELECTION_TYPES.MAYAN_PP_SELECTION_TYPE_GRAY;
            m_BonusItems[item].texture.FadeToNewTexture(0,1,500,m_strSelectionItems[(int)m_BonusItems[item].eItemType,(int)m_BonusItems[item].eSelectionType]);
            m_BonusItems[item].prizeTexture.Fade(0,1,500);
        }
    }
    public void FadeOutBonusItemPrizeValues(){
        for (int i=0;i<MAYAN_PP_BONUS_ITEM_COUNT;++i){
            m_BonusItems[i].texture.FadeToNewTexture(0,1,500,m_strSelectionItems[(int)m_BonusItems[i].eItemType,(int)MAYAN_PP_SELECTION_TYPES.MAYAN_PP_SELECTION_TYPE_NORMAL]);
            m_BonusItems[i].prizeTexture.Fade(m_BonusItems[i].prizeTexture.GetFadeLevel(),0,500);
        }
    }
    // ---------------------------------------------------------------step mult bonus
    public void InitBonusMultipliers(){
        for (int i=0;i<MAYAN_PP_PYRAMID_STEP_COUNT;++i){
            m_PyramidMultipliers[i].eState = MPP_BONUS_MULTIPLIER_STATES.MPP_BONUS_MULTIPLIER_STATE_IDLE;
            m_PyramidMultipliers[i].texture = new PhantomMovingTexture();
            m_PyramidMultipliers[i].texture.InitForTexture(m_strStepMultipliers[i]);
            m_PyramidMultipliers[i].texture.SnapToLocation(pMultiplierCoords[i]);
            m_PyramidMultipliers[i].texture.SetFadeLevel(0);
        }
    }
    public int UpdateBonusMultipliers(){
        int iMovingTextures = 0;
        for (int i=0;i<MAYAN_PP_PYRAMID_STEP_COUNT;++i){
            if (m_PyramidMultipliers[i].texture.IsMovingRotatingScalingOrFading()){
                ++iMovingTextures;
            }
            m_PyramidMultipliers[i].texture.Update();
            switch (m_PyramidMultipliers[i].eState){
                case MPP_BONUS_MULTIPLIER_STATES.MPP_BONUS_MULTIPLIER_STATE_IDLE:{
                    // do nothing, waiting for the animation queu
                    break;
                }
                case MPP_BONUS_MULTIPLIER_STATES.MPP_BONUS_MULTIPLIER_STATE_SCALING_UP:{
                    if (!m_PyramidMultipliers[i].texture.IsMovingRotatingScalingOrFading()){
                        m_PyramidMultipliers[i].eState = MPP_BONUS_MULTIPLIER_STATES.MPP_BONUS_MULTIPLIER_STATE_SCALING_DOWN;
                        m_PyramidMultipliers[i].texture.ScaleInAndOut(m_PyramidMultipliers[i].texture.GetScale(),0.4f,350);
                    }
                    break;
                }
                case MPP_BONUS_MULTIPLIER_STATES.MPP_BONUS_MULTIPLIER_STATE_SCALING_UP_AND_DOWN:
                {
                    if (!m_PyramidMultipliers[i].texture.IsMovingRotatingScalingOrFading()){
                    }
                    break;
                }
                case MPP_BONUS_MULTIPLIER_STATES.MPP_BONUS_MULTIPLIER_STATE_SCALING_DOWN:{
                    if (!m_PyramidMultipliers[i].texture.IsMovingRotatingScalingOrFading()){
                        m_PyramidMultipliers[i].eState = MPP_BONUS_MULTIPLIER_STATES.MPP_BONUS_MULTIPLIER_STATE_REVEALED;
                        m_PyramidMultipliers[i].texture.Scale(m_PyramidMultipliers[i].texture.GetScale(),0.4f,350);
                    }
                    break;
                }
                case MPP_BONUS_MULTIPLIER_STATES.MPP_BONUS_MULTIPLIER_STATE_REVEALED:{
                    // do nothing, sit like a patient lion waiting to devour his mouse, ahem, prey
                    break;
                }
            }
        }
        return iMovingTextures;
    }
    public void RenderBonusMultipliers(){
        for (int i=0;i<MAYAN_PP_PYRAMID_STEP_COUNT;++i){
            m_PyramidMultipliers[i].texture.Draw();
        }
    }
    public void RevealBonusMultiplier(int step){
        m_PyramidMultipliers[step].eState = MPP_BONUS_MULTIPLIER_STATES.MPP_BONUS_MULTIPLIER_STATE_SCALING_UP;
        m_PyramidMultipliers[step].texture.SetFadeLevel(1);
        m_PyramidMultipliers[step].texture.SetScale(0);
        m_PyramidMultipliers[step].texture.Scale(m_PyramidMultipliers[step].texture.GetScale(),1,500);
    }
    // -----------------------------------------------------------------jackpot bonus
    public void InitFlippingCoins(){
        m_Coins.Clear();
    }
    public int UpdateFlippingCoins(){
        int iMovingTextures = 0;
        int i;
        for (i=0;i<m_Coins.Size();){
            if (m_Coins[i].bQueuedForDeletion){
                m_Coins.RemoveAt(i);
            }
            else{
                ++i;
            }
        }

        for (i=0;i<m_Coins.Size();++i){
            if (m_Coins[i].texture.IsMovingRotatingScalingOrFading()||m_Coins[i].bWaitingToLaunch){
                ++iMovingTextures;
            }
            else{
                m_Coins[i].bQueuedForDeletion = true;
            }
            if (m_Coins[i].bWaitingToLaunch){
                ++iMovingTextures;
                if (timeGetTime()-m_Coins[i].dwUpdateTime>m_Coins[i].dwLaunchDelay){
                    m_Coins[i].bWaitingToLaunch = false;
                    m_Coins[i].dwUpdateTime = timeGetTime();
                    m_Coins[i].texture.Move(UnityEngine.Random.Range(0.0f,1.0f),1.0976562f,750+(UnityEngine.Random.Range(0,601)));
                    m_Coins[i].texture.Scale(0,0.5f+0.5f*UnityEngine.Random.Range(0.0f,1.0f),m_Coins[i].texture.m_dwTravelTime*0.8f);
                }
            }
            else{
                m_Coins[i].texture.Update();
                
                m_Coins[i].texture.m_pPosition.y = PhantomUtil.SkewedParabola(m_Coins[i].texture.m_pOrigin.y,m_Coins[i].texture.m_pDestination.y,-m_Coins[i].fTrajectory,m_Coins[i].texture.GetPctToDestination());

                if (timeGetTime()-m_Coins[i].dwUpdateTime>20){
                    if (++m_Coins[i].iAnimFrame>5){
                        m_Coins[i].iAnimFrame = 0;
                    }
                    m_Coins[i].texture.InitForTexture(m_strTempleCoinAnim[m_Coins[i].iAnimFrame]);
                    m_Coins[i].dwUpdateTime = timeGetTime();
                }
            }
        }

        return iMovingTextures;

    }
    public void RenderFlippingCoins(){
        for (int i=0;i<m_Coins.Size();++i){
            m_Coins[i].texture.Draw();
        }
    }
    public void LaunchCoinsFromPyramid(){
        int iTotalAnimCount =
	#if (UNITY_ANDROID||UNITY_IPHONE)
                30
	#else
                75
	#endif
        ;
        int i;
        for (i=0;i<iTotalAnimCount;++i){
                S_MPPFlippingCoin pNewCoin = new S_MPPFlippingCoin();
            pNewCoin.bWaitingToLaunch = true;
            pNewCoin.bQueuedForDeletion = false;
            pNewCoin.iAnimFrame = UnityEngine.Random.Range(0,6);
            pNewCoin.dwUpdateTime = timeGetTime();
            pNewCoin.fTrajectory = 0.45f+0.4f*UnityEngine.Random.Range(0.0f,1.0f);
            pNewCoin.dwLaunchDelay = UnityEngine.Random.Range(0,501);
            pNewCoin.texture = new PhantomMovingTexture();
            pNewCoin.texture.InitForTexture(m_strTempleCoinAnim[pNewCoin.iAnimFrame]);
            pNewCoin.texture.SnapToLocation(0.7158203f,0.16666667f);
            pNewCoin.texture.SetScale(0);
            m_Coins.PushBack(pNewCoin);
        }
        m_pSampleWinProgressive.Play();
    }
    // -------------------------------------------------------------------large parrot
    public void InitLargeBonusParrot(){
        m_BonusPolly.eState = MPP_BONUS_LARGE_PARROT_STATES.MPP_BONUS_LARGE_PARROT_STATE_IDLE;
        m_BonusPolly.iAnimFrame = 0;
        m_BonusPolly.texture = new PhantomMovingTexture();
        m_BonusPolly.texture.InitForTexture(m_strParrotIdleAnim[m_BonusPolly.iAnimFrame]);
        m_BonusPolly.texture.SnapToLocation(pParrotAnimCoord);
        m_BonusPolly.texture.SetScale(1);
        m_BonusPolly.texture.SetFadeLevel(1);
        m_BonusPolly.dwAnimTime = timeGetTime();
        m_BonusPolly.dwStateDuration = 0;
        m_BonusPolly.dwUpdateTime = timeGetTime();

    }
    public int UpdateLargeBonusParrot(){
        int iMovingTextures = 0;
        if (m_BonusPolly.texture.IsMovingRotatingScalingOrFading()){
            ++iMovingTextures;
        }
        m_BonusPolly.texture.Update();
        if (m_BonusPolly.eState == MPP_BONUS_LARGE_PARROT_STATES.MPP_BONUS_LARGE_PARROT_STATE_IDLE){
            if (timeGetTime()-m_BonusPolly.dwAnimTime>134){
                if (++m_BonusPolly.iAnimFrame>14){
                    m_BonusPolly.iAnimFrame = 0;
                }
                m_BonusPolly.texture.InitForTexture(m_strParrotIdleAnim[m_BonusPolly.iAnimFrame]);
                m_BonusPolly.dwAnimTime = timeGetTime();
            }
        }
        else if (m_BonusPolly.eState == MPP_BONUS_LARGE_PARROT_STATES.MPP_BONUS_LARGE_PARROT_STATE_SPEAKING){
            if (timeGetTime()-m_BonusPolly.dwUpdateTime>m_BonusPolly.dwStateDuration){
                m_BonusPolly.eState = MPP_BONUS_LARGE_PARROT_STATES.MPP_BONUS_LARGE_PARROT_STATE_IDLE;
                m_BonusPolly.iAnimFrame = 0;
                m_BonusPolly.texture.InitForTexture(m_strParrotIdleAnim[m_BonusPolly.iAnimFrame]);
            }
            else if (timeGetTime()-m_BonusPolly.dwAnimTime>134){
                if (++m_BonusPolly.iAnimFrame>14){
                    m_BonusPolly.iAnimFrame = 0;
                }
                m_BonusPolly.texture.InitForTexture(m_strParrotSpeakingAnim[m_BonusPolly.iAnimFrame]);
                m_BonusPolly.dwAnimTime = timeGetTime();
            }
        }
        return iMovingTextures;
    }
    public void RenderLargeBonusParrot(){
        m_BonusPolly.texture.Draw();
    }
}
