/*
 * Builds the bonus-round fonts, text areas, animations and atlas texture regions for the slot
 * game, and loads its bonus sounds. InitBonusGraphics first builds digit fonts from per-glyph
 * width tables. It then creates text areas that draw with those fonts, a tile-map animation, two
 * sprites and many PhantomTexture regions cut from shared atlas textures, and finishes by calling
 * InitPickableSymbols and InitBankMeters. InitSounds runs the base class's sound setup first, then
 * creates PhantomSample objects, loading numbered clips in loops that append the loop index plus
 * one to a base name. Both methods write into class fields and arrays that must already be
 * allocated with enough slots, or indexing throws IndexOutOfRangeException.
 */
using UnityEngine;

public partial class MayanClimberSlotGame : PhantomFiveReelConvertedSlotGame
{
    /// <summary>
    /// Every call builds fresh font, text-area, texture and sprite objects and overwrites the
    /// fields that held the previous ones. Fonts are built before the text areas because each text
    /// area is handed a font reference through SetFont, and m_pFontMultiplier is built before the
    /// floating multiplier loop that uses it.
    /// </summary>
    public void InitBonusGraphics()
    {
        int i;
        PhantomRect textRect;
        // Index n holds the width registered for the digit character 'n', so these ten entries
        // cover '0' to '9'. Changing one value changes only that glyph in
        // m_pFont12X18ProgMeterFont; the same index-to-digit pattern holds for meterWidths and
        // awardScreenWidths below.
        int[] progMeterWidths = new int[]
        {	10, 7, 11, 10, 12, 12, 10, 11, 9, 10	};
        int[] meterWidths = new int[]
        {	14, 10, 16, 15, 17, 16, 13, 16, 13, 14	};
        int[] awardScreenWidths = new int[]
        {	39, 26, 44, 40, 47, 45, 38, 44, 36, 39	};
        // This table has eleven entries. The extra entry, index 10, is the width of ':'.
        int[] numberWidths = new int[]
        {	50, 33, 41, 36, 44, 37, 42, 39, 42, 41, 47	};
        // Holds the same eleven values as numberWidths, so m_pFontMultiplier gets the same glyph
        // widths as m_pFont50X68NumberFont; the two tables have to be edited together to keep the
        // fonts matching.
        int[] multiplierWidths = new int[]
        {	50, 33, 41, 36, 44, 37, 42, 39, 42, 41, 47	};
        // The fourth constructor argument is 10 for the fonts that register only the digits and 11
        // for the two that also register ':', matching the number of AddCharacter calls that
        // follow each constructor.
        m_pFont12X18ProgMeterFont = new PhantomFont(_12X18ProgMeterFontTexture, 12, 18, 10, 128, 32);
        m_pFont12X18ProgMeterFont.AddCharacter('0', progMeterWidths[0]);
        m_pFont12X18ProgMeterFont.AddCharacter('1', progMeterWidths[1]);
        m_pFont12X18ProgMeterFont.AddCharacter('2', progMeterWidths[2]);
        m_pFont12X18ProgMeterFont.AddCharacter('3', progMeterWidths[3]);
        m_pFont12X18ProgMeterFont.AddCharacter('4', progMeterWidths[4]);
        m_pFont12X18ProgMeterFont.AddCharacter('5', progMeterWidths[5]);
        m_pFont12X18ProgMeterFont.AddCharacter('6', progMeterWidths[6]);
        m_pFont12X18ProgMeterFont.AddCharacter('7', progMeterWidths[7]);
        m_pFont12X18ProgMeterFont.AddCharacter('8', progMeterWidths[8]);
        m_pFont12X18ProgMeterFont.AddCharacter('9', progMeterWidths[9]);
        // Built the same way as the progressive meter font, with meterWidths and the 18X26
        // texture; it is shared by both bonus amount text areas below.
        m_pFont18X26MeterFont = new PhantomFont(_18X26MeterFontTexture, 18, 26, 10, 256, 32);
        m_pFont18X26MeterFont.AddCharacter('0', meterWidths[0]);
        m_pFont18X26MeterFont.AddCharacter('1', meterWidths[1]);
        m_pFont18X26MeterFont.AddCharacter('2', meterWidths[2]);
        m_pFont18X26MeterFont.AddCharacter('3', meterWidths[3]);
        m_pFont18X26MeterFont.AddCharacter('4', meterWidths[4]);
        m_pFont18X26MeterFont.AddCharacter('5', meterWidths[5]);
        m_pFont18X26MeterFont.AddCharacter('6', meterWidths[6]);
        m_pFont18X26MeterFont.AddCharacter('7', meterWidths[7]);
        m_pFont18X26MeterFont.AddCharacter('8', meterWidths[8]);
        m_pFont18X26MeterFont.AddCharacter('9', meterWidths[9]);
        // Award-screen digits; used by both the award amount and the progressive win amount text
        // areas.
        m_pFont48X70AwardScreenFont = new PhantomFont(_48X70AwardScreenFontTexture, 48, 70, 10, 512, 128);
        m_pFont48X70AwardScreenFont.AddCharacter('0', awardScreenWidths[0]);
        m_pFont48X70AwardScreenFont.AddCharacter('1', awardScreenWidths[1]);
        m_pFont48X70AwardScreenFont.AddCharacter('2', awardScreenWidths[2]);
        m_pFont48X70AwardScreenFont.AddCharacter('3', awardScreenWidths[3]);
        m_pFont48X70AwardScreenFont.AddCharacter('4', awardScreenWidths[4]);
        m_pFont48X70AwardScreenFont.AddCharacter('5', awardScreenWidths[5]);
        m_pFont48X70AwardScreenFont.AddCharacter('6', awardScreenWidths[6]);
        m_pFont48X70AwardScreenFont.AddCharacter('7', awardScreenWidths[7]);
        m_pFont48X70AwardScreenFont.AddCharacter('8', awardScreenWidths[8]);
        m_pFont48X70AwardScreenFont.AddCharacter('9', awardScreenWidths[9]);
        // Passes 11 because this font registers ':' after the ten digits.
        m_pFont50X68NumberFont = new PhantomFont(_50X68NumberFontTexture, 50, 68, 11, 1024, 128);
        m_pFont50X68NumberFont.AddCharacter('0', numberWidths[0]);
        m_pFont50X68NumberFont.AddCharacter('1', numberWidths[1]);
        m_pFont50X68NumberFont.AddCharacter('2', numberWidths[2]);
        m_pFont50X68NumberFont.AddCharacter('3', numberWidths[3]);
        m_pFont50X68NumberFont.AddCharacter('4', numberWidths[4]);
        m_pFont50X68NumberFont.AddCharacter('5', numberWidths[5]);
        m_pFont50X68NumberFont.AddCharacter('6', numberWidths[6]);
        m_pFont50X68NumberFont.AddCharacter('7', numberWidths[7]);
        m_pFont50X68NumberFont.AddCharacter('8', numberWidths[8]);
        m_pFont50X68NumberFont.AddCharacter('9', numberWidths[9]);
        // The ':' width is the extra entry at index 10; see the note on numberWidths.
        m_pFont50X68NumberFont.AddCharacter(':', numberWidths[10]);
        // One rect, at 0,0 with size 0.25 by 0.041666668, is built here and passed to both bonus
        // text areas that follow, so they are created with the same bounds.
        InitRect(out textRect, 0f, 0f, 0.25f, 0.041666668f);
        m_pTextBonusAmount = new PhantomFiveReelConvertedSlotGame.PhantomTextArea();
        m_pTextBonusAmount.Create(textRect);
        // Only digit glyphs are registered in this font, so the characters it has widths for are
        // '0' to '9'.
        m_pTextBonusAmount.SetFont(m_pFont18X26MeterFont);
        m_pTextBonusAmount.SetJustification(PHANTOM_H_ALIGN_CENTER | PHANTOM_V_ALIGN_MIDDLE);
        // Text areas start with empty text; every text area in this method is initialised the same
        // way.
        m_pTextBonusAmount.SetText(string.Empty);
        m_pTextBonusProgressiveAmount = new PhantomFiveReelConvertedSlotGame.PhantomTextArea();
        m_pTextBonusProgressiveAmount.Create(textRect);
        m_pTextBonusProgressiveAmount.SetFont(m_pFont18X26MeterFont);
        m_pTextBonusProgressiveAmount.SetJustification(PHANTOM_H_ALIGN_CENTER | PHANTOM_V_ALIGN_MIDDLE);
        m_pTextBonusProgressiveAmount.SetText(string.Empty);
        m_pTextAwardScreenAmount = new PhantomFiveReelConvertedSlotGame.PhantomTextArea();
        // rAwardScreenTextRect is shared with the progressive win text area below, and both use
        // the 48X70 award-screen font.
        m_pTextAwardScreenAmount.Create(rAwardScreenTextRect);
        m_pTextAwardScreenAmount.SetFont(m_pFont48X70AwardScreenFont);
        m_pTextAwardScreenAmount.SetJustification(PHANTOM_H_ALIGN_CENTER | PHANTOM_V_ALIGN_MIDDLE);
        m_pTextAwardScreenAmount.SetText(string.Empty);
        m_pTextProgressiveWinScreenAmount = new PhantomFiveReelConvertedSlotGame.PhantomTextArea();
        m_pTextProgressiveWinScreenAmount.Create(rAwardScreenTextRect);
        m_pTextProgressiveWinScreenAmount.SetFont(m_pFont48X70AwardScreenFont);
        m_pTextProgressiveWinScreenAmount.SetJustification(PHANTOM_H_ALIGN_CENTER | PHANTOM_V_ALIGN_MIDDLE);
        m_pTextProgressiveWinScreenAmount.SetText(string.Empty);
        // A separate PhantomFont instance from m_pFont50X68NumberFont, with the same texture,
        // dimensions and glyph widths.
        m_pFontMultiplier = new PhantomFont(_50X68NumberFontTexture, 50, 68, 11, 1024, 128);
        m_pFontMultiplier.AddCharacter('0', multiplierWidths[0]);
        m_pFontMultiplier.AddCharacter('1', multiplierWidths[1]);
        m_pFontMultiplier.AddCharacter('2', multiplierWidths[2]);
        m_pFontMultiplier.AddCharacter('3', multiplierWidths[3]);
        m_pFontMultiplier.AddCharacter('4', multiplierWidths[4]);
        m_pFontMultiplier.AddCharacter('5', multiplierWidths[5]);
        m_pFontMultiplier.AddCharacter('6', multiplierWidths[6]);
        m_pFontMultiplier.AddCharacter('7', multiplierWidths[7]);
        m_pFontMultiplier.AddCharacter('8', multiplierWidths[8]);
        m_pFontMultiplier.AddCharacter('9', multiplierWidths[9]);
        m_pFontMultiplier.AddCharacter(':', multiplierWidths[10]);
        m_pBinkScatterKing = new PhantomFiveReelConvertedSlotGame.PhantomBinkVideo();
        // The tile size is derived from GetSymbolSizeRatio for the current m_eSlotType, scaled by
        // 0.25 horizontally and by 0.33333334 vertically, so it follows the slot type's symbol
        // proportions.
        m_pBinkScatterKing.LoadTileMap(_256Symbols000Texture, 0.25f * SlotUtilityFunctions.GetSymbolSizeRatio(m_eSlotType).x, 0.33333334f * SlotUtilityFunctions.GetSymbolSizeRatio(m_eSlotType).y, 254f, 254f, 4, 4, 1, 1024f, 1024f);
        // Each extra sheet is declared with the same 4 by 4 grid and 1024 by 1024 size as the
        // first sheet loaded above.
        m_pBinkScatterKing.AddTexture(_256Symbols001Texture, 4, 4, 1024f, 1024f);
        m_pBinkScatterKing.AddTexture(_256Symbols002Texture, 4, 4, 1024f, 1024f);
        m_pBinkScatterKing.MakeATM(15, 40, 15f);
        m_pSpriteFallDownSteps = new PhantomSprite(new PhantomTexture(BonusAssets1Texture, 0.17578125f, 0.18489583f, new PhantomRect(0.001953125f, 0.001953125f, 0.17578125f, 0.13867188f)));
        // Uses the same texture and the same region numbers as m_strTempleClimberGuy assigned near
        // the end of this method.
        m_pSpriteIntoTheTemple = new PhantomSprite(new PhantomTexture(BonusAssets1Texture, 0.09667969f, 0.36328125f, new PhantomRect(0.1796875f, 0.001953125f, 0.09667969f, 0.27246094f)));
        i = 0;
        // Five floating multiplier text areas, all with the same rect floatingMultiplierTextRect
        // and the shared m_pFontMultiplier; m_pTextAreaFloatingMultiplier must have at least five
        // slots.
        while (i < 5)
        {
            m_pTextAreaFloatingMultiplier[i] = new PhantomFiveReelConvertedSlotGame.PhantomTextArea();
            m_pTextAreaFloatingMultiplier[i].Create(floatingMultiplierTextRect);
            m_pTextAreaFloatingMultiplier[i].SetFont(m_pFontMultiplier);
            m_pTextAreaFloatingMultiplier[i].SetJustification(PHANTOM_H_ALIGN_CENTER | PHANTOM_V_ALIGN_MIDDLE);
            m_pTextAreaFloatingMultiplier[i].SetText(string.Empty);
            i++;
        }
        i = 0;
        // One text area per progressive bank, counted by the enum's count member cast to int.
        // progressiveBankTextRect is indexed with the same i, so it needs an entry for every bank,
        // and each bank meter uses the small 12X18 font.
        while (i < (int)MAYAN_PP_PROGRESSIVE_BANKS.MAYAN_PP_PROGRESSIVE_BANK_COUNT)
        {
            m_pTextAreaProgressive[i] = new PhantomFiveReelConvertedSlotGame.PhantomTextArea();
            m_pTextAreaProgressive[i].Create(progressiveBankTextRect[i]);
            m_pTextAreaProgressive[i].SetFont(m_pFont12X18ProgMeterFont);
            m_pTextAreaProgressive[i].SetJustification(PHANTOM_H_ALIGN_CENTER | PHANTOM_V_ALIGN_MIDDLE);
            m_pTextAreaProgressive[i].SetText(string.Empty);
            i++;
        }
        // The four mineral regions share the display size 0.1875 by 0.25 and the region size
        // 0.29296875 by 0.14648438; only their offsets in BaseAssetsTexture differ.
        m_strMinerals[0] = new PhantomTexture(BaseAssetsTexture, 0.1875f, 0.25f, new PhantomRect(0.3984375f, 0.45507813f, 0.29296875f, 0.14648438f));
        m_strMinerals[1] = new PhantomTexture(BaseAssetsTexture, 0.1875f, 0.25f, new PhantomRect(0.1015625f, 0.4453125f, 0.29296875f, 0.14648438f));
        m_strMinerals[2] = new PhantomTexture(BaseAssetsTexture, 0.1875f, 0.25f, new PhantomRect(0.1015625f, 0.59375f, 0.29296875f, 0.14648438f));
        m_strMinerals[3] = new PhantomTexture(BaseAssetsTexture, 0.1875f, 0.25f, new PhantomRect(0.6953125f, 0.45507812f, 0.29296875f, 0.14648438f));
        m_strProgressMeters = new PhantomTexture(BaseAssetsTexture, 0.06f, 1.26166666f, new PhantomRect(0.00390625f, 0.24804688f, 0.09375f, 0.7392578f));
        // Both fill images have the same size; index 1's region starts at 0.91015625, which is
        // 0.033203125 to the left of index 0's.
        m_strProgressFill[0] = new PhantomTexture(BaseAssetsTexture, 0.01875f, 0.19f, new PhantomRect(0.94335938f, 0.001953125f, 0.029296875f, 0.111328125f));
        m_strProgressFill[1] = new PhantomTexture(BaseAssetsTexture, 0.01875f, 0.19f, new PhantomRect(0.91015625f, 0.001953125f, 0.029296875f, 0.111328125f));
        // These rect values are written as percentages divided by 100, so 49.609375 / 100 gives an
        // offset of 0.49609375 and 39.0625 / 100 gives a width of 0.390625.
        m_strSelectScatter[0] = new PhantomTexture(BaseAssetsTexture, 0.1953125f, 0.26041666666666663f, new PhantomRect(49.609375f / 100f, 25.78125f / 100f, 39.0625f / 100f, 19.53125f / 100f));
        m_strSelectScatter[1] = new PhantomTexture(BaseAssetsTexture, 0.1953125f, 0.26041666666666663f, new PhantomRect(10.15625f / 100f, 24.804687500000004f / 100f, 39.0625f / 100f, 19.53125f / 100f));
        i = 0;
        // Idle frames 0 to 7 come from the first parrot sheet, laid out four per row in 250 by 350
        // cells offset by 1 on a 1024 grid. For i = 5: column 5 % 4 = 1 and row 5 / 4 = 1, so x =
        // 251 / 1024 and y = 351 / 1024.
        while (i < 8)
        {
            m_strParrotIdleAnim[i] = new PhantomTexture(ParrotOnBranch000Texture, 0.24414063f, 0.45572916666666663f, new PhantomRect((250f * (float)(i % 4) + 1f) / 1024f, (350f * (float)(i / 4) + 1f) / 1024f, 0.2421875f, 0.33984375f));
            i++;
        }
        i = 8;
        // Frames 8 to 14 come from a second sheet; subtracting 8 restarts the grid at its top-left
        // cell. For i = 14: 14 - 8 = 6, column 2, row 1, so x = 501 / 1024 and y = 351 / 1024.
        // m_strParrotIdleAnim needs at least fifteen slots.
        while (i < 15)
        {
            m_strParrotIdleAnim[i] = new PhantomTexture(ParrotOnBranch001Texture, 0.24414063f, 0.45572916666666663f, new PhantomRect((250f * (float)((i - 8) % 4) + 1f) / 1024f, (350f * (float)((i - 8) / 4) + 1f) / 1024f, 0.2421875f, 0.33984375f));
            i++;
        }
        // Index 1 is assigned before index 0; the two assignments are independent, so their order
        // has no effect.
        m_strClimbToTopPrize[1] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229166666666666f, new PhantomRect(0.69531251f, 0.55664063f, 0.13671875f, 0.13671875f));
        m_strClimbToTopPrize[0] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229166666666666f, new PhantomRect(0.79296875f, 0.27929688f, 0.13671875f, 0.13671875f));
        m_strTempleProgLabel = new PhantomTexture(BonusAssets1Texture, 0.030273438f, 0.13151041666666666f, new PhantomRect(0.099609375f, 0.14257812f, 0.030273438f, 0.09863281f));
        i = 0;
        // The speaking animation uses the same fifteen-frame, two-sheet cell layout as the idle
        // loops above, with the third and fourth parrot sheets.
        while (i < 8)
        {
            m_strParrotSpeakingAnim[i] = new PhantomTexture(ParrotOnBranch002Texture, 0.24414063f, 0.45572916666666663f, new PhantomRect((250f * (float)(i % 4) + 1f) / 1024f, (350f * (float)(i / 4) + 1f) / 1024f, 0.2421875f, 0.33984375f));
            i++;
        }
        i = 8;
        while (i < 15)
        {
            m_strParrotSpeakingAnim[i] = new PhantomTexture(ParrotOnBranch003Texture, 0.24414063f, 0.45572916666666663f, new PhantomRect((250f * (float)((i - 8) % 4) + 1f) / 1024f, (350f * (float)((i - 8) / 4) + 1f) / 1024f, 0.2421875f, 0.33984375f));
            i++;
        }
        i = 0;
        // Six coin frames sit side by side in 64-pixel steps across a 512-wide strip. For i = 3
        // the offset is 192 / 512 = 0.375; the width 1 / 8 equals 64 / 512, and the height 1 takes
        // the full strip.
        while (i < 6)
        {
            m_strTempleCoinAnim[i] = new PhantomTexture(CoinSprite_64x64_6Texture, 0.0625f, 0.083333336f, new PhantomRect((float)(64 * i) / 512f, 0f, 1f / 8f, 1f));
            i++;
        }
        // The first index runs 0 to 7 and the second 0 to 2, so m_strSelectionItems must be at
        // least 8 by 3. Every entry uses the same display size, where 0.18229167 is four thirds of
        // 0.13671875, and a 0.13671875 square region.
        m_strSelectionItems[0, 0] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.83300781f, 0.001953125f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[0, 1] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.79296875f, 0.140625f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[0, 2] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.6953125f, 0.41796875f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[1, 0] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.654296875f, 0.27929688f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[1, 1] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.69433594f, 0.001953125f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[1, 2] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.654296875f, 0.140625f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[2, 0] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.55664063f, 0.51757813f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[2, 1] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.515625f, 0.37890625f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[2, 2] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.515625f, 0.24023438f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[3, 0] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.41796875f, 0.51757813f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[3, 1] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.515625f, 0.37890625f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[3, 2] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.140625f, 0.55371094f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[4, 0] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.001953125f, 0.55371094f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[4, 1] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.27929688f, 0.51757813f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[4, 2] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.55566406f, 0.001953125f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[5, 0] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.140625f, 0.41503906f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[5, 1] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.001953125f, 0.41503906f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[5, 2] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.37695313f, 0.37890625f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[6, 0] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.4169922f, 0.001953125f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[6, 1] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.37695313f, 0.24023438f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[6, 2] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.278320312f, 0.001953125f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[7, 0] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.23828125f, 0.27636719f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[7, 1] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.37695313f, 0.24023438f, 0.13671875f, 0.13671875f));
        m_strSelectionItems[7, 2] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.099609375f, 0.27636719f, 0.13671875f, 0.13671875f));
        // There are 19 step multiplier images, indexed 0 to 18.
        m_strStepMultipliers[0] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.77050781f, 0.88671875f, 0.09765625f, 0.09765625f));
        // All nineteen multiplier images share one display size and one square region size; only
        // the atlas offsets differ, and they do not follow index order, so each index keeps its
        // own offset.
        m_strStepMultipliers[1] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.571289062f, 0.8886719f, 0.09765625f, 0.09765625f));
        m_strStepMultipliers[2] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.471679688f, 0.8886719f, 0.09765625f, 0.09765625f));
        m_strStepMultipliers[3] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.670898438f, 0.88671875f, 0.09765625f, 0.09765625f));
        m_strStepMultipliers[4] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.571289062f, 0.7890625f, 0.09765625f, 0.09765625f));
        m_strStepMultipliers[5] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.571289062f, 0.6894531f, 0.09765625f, 0.09765625f));
        m_strStepMultipliers[6] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.471679688f, 0.7890625f, 0.09765625f, 0.09765625f));
        m_strStepMultipliers[7] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.471679688f, 0.6894531f, 0.09765625f, 0.09765625f));
        m_strStepMultipliers[8] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.889648438f, 0.5f, 0.09765625f, 0.09765625f));
        m_strStepMultipliers[9] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.889648438f, 0.400390625f, 0.09765625f, 0.09765625f));
        m_strStepMultipliers[10] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.8642578f, 0.30078125f, 0.09765625f, 0.09765625f));
        m_strStepMultipliers[11] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.8642578f, 0.201171875f, 0.09765625f, 0.09765625f));
        m_strStepMultipliers[12] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.8642578f, 0.1015625f, 0.09765625f, 0.09765625f));
        m_strStepMultipliers[13] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.8642578f, 0.001953125f, 0.09765625f, 0.09765625f));
        m_strStepMultipliers[14] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.8701172f, 0.8730469f, 0.09765625f, 0.09765625f));
        m_strStepMultipliers[15] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.790039062f, 0.7734375f, 0.09765625f, 0.09765625f));
        m_strStepMultipliers[16] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.790039062f, 0.6738281f, 0.09765625f, 0.09765625f));
        m_strStepMultipliers[17] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.790039062f, 0.574218750f, 0.09765625f, 0.09765625f));
        m_strStepMultipliers[18] = new PhantomTexture(BonusAssets2Texture, 0.09765625f, 0.13020833333333331f, new PhantomRect(0.790039062f, 0.474609375f, 0.09765625f, 0.09765625f));
        // The first index runs 0 to 7 and the second 0 to 1. Within each pair, [n, 1] is assigned
        // before [n, 0]; the assignments are independent, so this order has no effect.
        m_strPositions[0, 1] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.8339844f, 0.8339844f, 0.13671875f, 0.13671875f));
        m_strPositions[0, 0] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.8339844f, 0.6953125f, 0.13671875f, 0.13671875f));
        m_strPositions[1, 1] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.8339844f, 0.5566406f, 0.13671875f, 0.13671875f));
        m_strPositions[1, 0] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.8339844f, 0.41796875f, 0.13671875f, 0.13671875f));
        m_strPositions[2, 1] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.6953125f, 0.8339844f, 0.13671875f, 0.13671875f));
        m_strPositions[2, 0] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.5566406f, 0.7949219f, 0.13671875f, 0.13671875f));
        m_strPositions[3, 1] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.41796875f, 0.7949219f, 0.13671875f, 0.13671875f));
        m_strPositions[3, 0] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.140625f, 0.8310547f, 0.13671875f, 0.13671875f));
        m_strPositions[4, 1] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.001953125f, 0.8310547f, 0.13671875f, 0.13671875f));
        m_strPositions[4, 0] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.27929688f, 0.7949219f, 0.13671875f, 0.13671875f));
        m_strPositions[5, 1] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.6953125f, 0.6953125f, 0.13671875f, 0.13671875f));
        m_strPositions[5, 0] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.5566406f, 0.65625f, 0.13671875f, 0.13671875f));
        m_strPositions[6, 1] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.41796875f, 0.65625f, 0.13671875f, 0.13671875f));
        m_strPositions[6, 0] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.140625f, 0.6923828f, 0.13671875f, 0.13671875f));
        m_strPositions[7, 1] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.001953125f, 0.6923828f, 0.13671875f, 0.13671875f));
        m_strPositions[7, 0] = new PhantomTexture(BonusAssets1Texture, 0.13671875f, 0.18229167f, new PhantomRect(0.27929688f, 0.65625f, 0.13671875f, 0.13671875f));
        // Two same-size button images; index 1's region lies directly left of index 0's, at
        // 0.001953125 instead of 0.05078125.
        m_strAcceptButton[0] = new PhantomTexture(BonusAssets1Texture, 0.046875f, 0.3515625f, new PhantomRect(0.05078125f, 0.14257812f, 0.046875f, 0.26367188f));
        m_strAcceptButton[1] = new PhantomTexture(BonusAssets1Texture, 0.046875f, 0.3515625f, new PhantomRect(0.001953125f, 0.14257812f, 0.046875f, 0.26367188f));
        // Same display and region size as m_strIntroScreen below. The intro region starts at
        // 0.001953125 + 0.234375 + 0.001953125 = 0.23828125, directly under this one.
        m_strAwardScreen = new PhantomTexture(BonusAssets2Texture, 0.41210938f, 0.3125f, new PhantomRect(0.4501953f, 0.001953125f, 0.41210938f, 0.234375f));
        m_strConsolationAwardScreen = new PhantomTexture(BonusAssets2Texture, 0.46777344f, 0.5703125f, new PhantomRect(0.001953125f, 0.53808594f, 0.46777344f, 0.42773438f));
        m_strForegroundGuy = new PhantomTexture(BonusAssets2Texture, 0.23925781f, 0.28385416f, new PhantomRect(0.4716797f, 0.474609375f, 0.23925781f, 0.21289062f));
        // Unlike the atlas regions, this texture and the bonus background are built from whole
        // textures, with no size or region given.
        m_strFrontTable = new PhantomTexture(FrontTableTexture);
        m_strIntroScreen = new PhantomTexture(BonusAssets2Texture, 0.41210938f, 0.3125f, new PhantomRect(0.4501953f, 0.23828125f, 0.41210938f, 0.234375f));
        m_strMayanBonusBackground = new PhantomTexture(MayanBonusBKGTexture);
        m_strProgressiveAwardScreen = new PhantomTexture(BonusAssets2Texture, 0.44628906f, 0.712239583f, new PhantomRect(0.001953125f, 0.001953125f, 0.44628906f, 0.5341797f));
        m_strSelectAnItem = new PhantomTexture(BonusAssets2Texture, 0.07519531f, 0.546875f, new PhantomRect(0.7128906f, 0.474609375f, 0.07519531f, 0.41015625f));
        m_strTempleClimberGuy = new PhantomTexture(BonusAssets1Texture, 0.09667969f, 0.36328125f, new PhantomRect(0.1796875f, 0.001953125f, 0.09667969f, 0.27246094f));
        // Called last, after every font, text area, sprite and texture region above has been
        // assigned.
        InitPickableSymbols();
        InitBankMeters();
    }

    /// <summary>
    /// Calls base.InitSounds before loading anything else, so the base class's samples are set up
    /// first.
    /// </summary>
    public override void InitSounds()
    {
        base.InitSounds();
        int i = 0;
        while (i < 5)
        {
            m_pSampleBonusTriggers[i] = new PhantomSample();
            // The name gets the index plus one, so the loop loads "MCScatterTrig1" through
            // "MCScatterTrig5" into slots 0 to 4.
            m_pSampleBonusTriggers[i].LoadSound("MCScatterTrig" + StringConverter.ToString(i + 1));
            i++;
        }
        i = 0;
        while (i < 5)
        {
            m_pSampleSymbolShatter[i] = new PhantomSample();
            // Loads "MCSymbolExplode1" through "MCSymbolExplode5"; m_pSampleSymbolShatter needs at
            // least five slots.
            m_pSampleSymbolShatter[i].LoadSound("MCSymbolExplode" + StringConverter.ToString(i + 1));
            i++;
        }
        m_pSampleMouseOver = new PhantomSample();
        m_pSampleMouseOver.LoadSound("MouseOver");
        m_pSampleButtonPress = new PhantomSample();
        m_pSampleButtonPress.LoadSound("ButtonPress");
        m_pSampleBonusMusic = new PhantomSample();
        // The bonus music is the only sample here loaded with a second argument, 1.
        m_pSampleBonusMusic.LoadSound("MCBonusMusic", 1);
        m_pSamplePickScatter = new PhantomSample();
        m_pSamplePickScatter.LoadSound("MCScatter");
        m_pSampleBonusAmb = new PhantomSample();
        m_pSampleBonusAmb.LoadSound("MCBonusAmb");
        m_pSampleFallDownStairs = new PhantomSample();
        m_pSampleFallDownStairs.LoadSound("MCFallDownStairs");
        i = 0;
        // Loads one step sound per pyramid step, "MCStep1" upward, so m_pSampleSteps must hold
        // MAYAN_PP_PYRAMID_STEP_COUNT samples.
        while (i < MAYAN_PP_PYRAMID_STEP_COUNT)
        {
            m_pSampleSteps[i] = new PhantomSample();
            m_pSampleSteps[i].LoadSound("MCStep" + StringConverter.ToString(i + 1));
            i++;
        }
        m_pSampleWinProgressive = new PhantomSample();
        m_pSampleWinProgressive.LoadSound("MCWinProgressive");
        m_pSampleParrotLine = new PhantomSample();
        i = 0;
        // Loads "MCReveal1" through "MCReveal3" into three slots.
        while (i < 3)
        {
            m_pSampleRevealItemNumber[i] = new PhantomSample();
            m_pSampleRevealItemNumber[i].LoadSound("MCReveal" + StringConverter.ToString(i + 1));
            i++;
        }
        m_pSampleBonusPrizeClimbToTop = new PhantomSample();
        m_pSampleBonusPrizeClimbToTop.LoadSound("MCClimbToTop");
    }
}
