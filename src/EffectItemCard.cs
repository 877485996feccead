/// <summary>
/// Shows the result card after an item upgrade: it compares the item before the upgrade (the
/// tutorial's selected card or the inventory copy) with the reward item after it, fills in stat
/// labels and sprites, then animates the experience, level and awakening bars frame by frame.
/// SetItemData must run first, because it sets both item snapshots, the list of experience
/// thresholds and the start percent that every animation reads. Flags pass control between steps:
/// PlayExpBar starts the experience bar, and StartCardEffect or EndAwakenTween starts the level
/// bar. The level bar hands over to the awakening bar when the new level passes the old cap, and
/// both finish by fading in the plus-level sprites. Update runs every step once per frame in a
/// fixed order.
/// </summary>
public class EffectItemCard : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Snapshot of the item before the upgrade, set in SetItemData; every gain shown on the card is
    /// after minus this.
    /// </summary>
    public CItem m_BeforeData;

    /// <summary>
    /// The reward item passed to SetItemData; it supplies grade, icon, job and the final level and
    /// experience.
    /// </summary>
    public CItem m_AfterData;

    public float m_fLevelPointDelayTime;

    /// <summary>
    /// Root of the card; SetItemData hides it, EnableCard shows it, and SetBlendingEffect fades its
    /// active children.
    /// </summary>
    public UnityEngine.GameObject m_Dialog;

    public UnityEngine.GameObject m_ItemExpBar;

    public UnityEngine.GameObject m_LinkLevelUp;

    /// <summary>
    /// Copied under m_LinkLevelUp each time the animated experience crosses into a new level.
    /// </summary>
    public UnityEngine.GameObject m_LevelUpTweenPrefab;

    public UISlider m_ExpBarSlider;

    public UILabel m_BeforeLevel;

    public UILabel m_AfterLevel;

    public UILabel m_PlusExp;

    public UISlicedSprite m_PlusExpImg;

    public UnityEngine.GameObject m_AwakenObj;

    public UISlider m_AwakenLevelSlider;

    public UISlicedSprite m_Awaken_Ten;

    public UISlicedSprite m_Awaken_One;

    public UISprite m_AwakenPlus;

    public UnityEngine.GameObject m_AwakenTen_Pos;

    public UnityEngine.GameObject m_AwakenOne_Pos;

    public UISprite m_EquipBase;

    public UILabel m_Char_Text;

    public UISprite m_ItemTier;

    public UISprite m_ItemIcon;

    public UISprite m_AbilityIcon_1;

    public UISprite m_AbilityIcon_2;

    public UILabel m_Ability1Label;

    public UILabel m_Ability1PlusLabel;

    public UILabel m_Ability2Label;

    public UILabel m_Ability2PlusLabel;

    public UnityEngine.GameObject m_PlusEffectObj;

    /// <summary>
    /// Filled from m_PlusEffectObj's children when a level or awaken animation finishes; both fade
    /// steps change these sprites' alpha.
    /// </summary>
    public UISprite[] m_PlusUISpriteList;

    public UISprite m_PlusTen;

    public UISprite m_PlusOne;

    public UILabel m_MaxLevel_Count;

    public UILabel m_PointLevel_Count;

    public UISlider m_LevelSlider;

    public UISprite m_AwakendImage;

    public string m_strPlaySoundName;

    private UILabel[] UILabelDataList;

    private UISprite[] UISpriteDataList;

    private UISlicedSprite[] UISlicedSpriteDataList;

    /// <summary>
    /// Arms ExpProgressUpdate; set by PlayExpBar and cleared on completion or by SkipExpProgress.
    /// </summary>
    private bool m_bIsPlayExpBar;

    /// <summary>
    /// Arms AwakenProcess; set only when LevelEffectProcess fills past the old cap.
    /// </summary>
    private bool m_bIsPlayAwaken;

    private bool m_bIsPlayLevel;

    private bool m_bFadeInStart;

    /// <summary>
    /// Levels gained (after minus before); PlayLevelEffect does nothing when it is below 1.
    /// </summary>
    private int m_nPlusLevel;

    /// <summary>
    /// Level bar fill, starting at before level over before cap; LevelEffectProcess grows it by
    /// 0.01 each frame.
    /// </summary>
    private float m_fStartPercent;

    /// <summary>
    /// Seconds the experience bar takes to cover the whole gain; zero keeps the bar still.
    /// </summary>
    private float m_fAnimatinoLength;

    /// <summary>
    /// Experience value currently shown, moving from the before total towards the after total.
    /// </summary>
    private float m_fStartExp;

    /// <summary>
    /// Threshold for the level just below the after item's cap; once the animated value reaches it
    /// the label reads MaxLv.
    /// </summary>
    private int m_MaxLevelExp;

    private bool bFadeOutPlus;

    /// <summary>
    /// Alpha on a 0–255 scale shared by the fade-in and fade-out, moved 15 per frame.
    /// </summary>
    private float fFadeStartValue;

    private float fAwakenPercent;

    private float fPercent;

    /// <summary>
    /// Upper and lower bounds of the segment the experience bar is currently filling, plus the
    /// level shown.
    /// </summary>
    private int nCurMaxExp;

    private int nBeforeMaxExp;

    private int nCurLelvel;

    /// <summary>
    /// One threshold per level from the before level to the after level, inclusive; for example,
    /// levels 3 to 5 give three entries. SetItemData appends to it.
    /// </summary>
    private System.Collections.Generic.List<int> m_ExpList;

    private void OnDestroy()
    {
        m_PlusExpImg = null;
        m_EquipBase = null;
        m_Char_Text = null;
        m_ItemIcon = null;
        m_AbilityIcon_1 = null;
        m_AbilityIcon_2 = null;
        m_AfterData = null;
        m_BeforeData = null;
        UILabelDataList = null;
        UISpriteDataList = null;
        UISlicedSpriteDataList = null;
        m_MaxLevel_Count = null;
    }

    private void Start()
    {
        // Leaves the component lists empty until SetBlendingEffect fetches them.
        UILabelDataList = null;
        UISpriteDataList = null;
        UISlicedSpriteDataList = null;
    }

    /// <summary>
    /// Alpha is on a 0–255 scale; for example, 128 gives 0.502. The lists are fetched again on each
    /// call, and GetComponentsInChildren skips inactive objects by default, so only currently
    /// active parts fade.
    /// </summary>
    public void SetBlendingEffect(float Alpha)
    {
        UILabelDataList = m_Dialog.GetComponentsInChildren<UILabel>();
        UISpriteDataList = m_Dialog.GetComponentsInChildren<UISprite>();
        UISlicedSpriteDataList = m_Dialog.GetComponentsInChildren<UISlicedSprite>();
        if (UILabelDataList != null)
        {
            foreach (UILabel uILabel in UILabelDataList)
            {
                UnityEngine.Color color = uILabel.color;
                color.a = Alpha / 255f;
                uILabel.color = color;
            }
        }
        if (UISpriteDataList != null)
        {
            foreach (UISprite uISprite in UISpriteDataList)
            {
                UnityEngine.Color color2 = uISprite.color;
                color2.a = Alpha / 255f;
                uISprite.color = color2;
            }
        }
        if (UISlicedSpriteDataList != null)
        {
            UISlicedSprite[] array2 = UISlicedSpriteDataList;
            foreach (UISlicedSprite uISlicedSprite in array2)
            {
                UnityEngine.Color color3 = uISlicedSprite.color;
                color3.a = Alpha / 255f;
                uISlicedSprite.color = color3;
            }
        }
    }

    /// <summary>
    /// Jumps the experience bar to its final state; it only acts while the bar is playing.
    /// </summary>
    public void SkipExpProgress()
    {
        if (m_bIsPlayExpBar)
        {
            m_bIsPlayExpBar = false;
            m_BeforeLevel.text = "Lv." + m_AfterData.UpgradeLevel;
            // At the cap the label shows MaxLv against the max-level threshold and the bar is
            // full.
            if (m_AfterData.UpgradeLevel >= this.GetUpgradeMaxLevel(m_AfterData))
            {
                m_AfterLevel.text = "[ffffff]" + m_AfterData.ItemExp + "/" + m_MaxLevelExp + " [ffbe00]MaxLv";
                SetExpProgress(1f);
            }
            else
            {
                // Otherwise the bar shows progress toward the next level; for example, exp 150
                // against threshold 200 fills 0.75.
                int num = Item_NeedUpgradeExpDataMgr.instance.FindGradeMaxExp(m_AfterData.UpgradeLevel, m_AfterData.ItemGrade);
                int num2 = m_AfterData.UpgradeLevel + 1;
                m_AfterLevel.text = "[ffffff]" + m_AfterData.ItemExp + "/" + num + " [ffbe00]Lv." + num2;
                SetExpProgress((float)m_AfterData.ItemExp / (float)num);
            }
            // The gain is the difference in total experience, so this reads +300 when exp goes
            // from 100 to 400.
            int nPlusExp = m_AfterData.ItemExp - m_BeforeData.ItemExp;
            m_PlusExp.text = "+" + nPlusExp;
            m_PlusExp.gameObject.SetActiveRecursively(true);
            m_PlusExpImg.gameObject.SetActiveRecursively(false);
        }
    }

    public void PlayExpBar(float fAnimatinoLength)
    {
        // An empty list means SetItemData has not filled the thresholds, so the bar never starts.
        if (m_ExpList.Count == 0)
        {
            return;
        }
        m_bIsPlayExpBar = true;
        m_fAnimatinoLength = fAnimatinoLength;
        m_fStartExp = m_BeforeData.ItemExp;
    }

    public void StartCardEffect()
    {
        // When the awaken count rose, only the awaken image appears here; the level effect waits
        // for EndAwakenTween.
        if (m_AfterData.AwakenCount > m_BeforeData.AwakenCount)
        {
            m_AwakendImage.gameObject.SetActiveRecursively(true);
        }
        else
        {
            PlayLevelEffect();
        }
    }

    private void SetAwakenLevelProgress(float fPercent)
    {
        m_AwakenLevelSlider.sliderValue = fPercent;
    }

    /// <summary>
    /// Shows the awaken bar from zero and the awaken bonus as 5 levels per awaken gained, matching
    /// GetUpgradeMaxLevel. For example, 2 awakens show +10. The level effect then starts one second
    /// later.
    /// </summary>
    private void EndAwakenTween(UITweener tween)
    {
        m_AwakenObj.SetActiveRecursively(true);
        SetAwakenLevelProgress(0f);
        SetPlusAwakenCount((m_AfterData.AwakenCount - m_BeforeData.AwakenCount) * 5);
        StartCoroutine(CorutinPlayLevelEffect());
    }

    private System.Collections.IEnumerator CorutinPlayLevelEffect()
    {
        yield return new UnityEngine.WaitForSeconds(1f);
        PlayLevelEffect();
    }

    private void PlayLevelEffect()
    {
        // With no levels gained there is nothing to animate, so the plus sprites never fade in.
        if (m_nPlusLevel < 1)
        {
            return;
        }
        m_bIsPlayLevel = true;
    }

    public void EnableCard()
    {
        // The sound name is set by SetItemData, so a card that never got data plays nothing.
        if (!string.IsNullOrEmpty(m_strPlaySoundName))
        {
            SoundMgr.instance.Play2D(m_strPlaySoundName, UnityEngine.Vector3.zero, true, true);
        }
        m_Dialog.SetActiveRecursively(true);
        // Awaken parts and the plus effect start hidden, and the later animations reveal them.
        m_AwakenObj.SetActiveRecursively(false);
        m_AwakendImage.gameObject.SetActiveRecursively(false);
        m_bFadeInStart = false;
        m_PlusEffectObj.SetActiveRecursively(false);
    }

    /// <summary>
    /// Must run before EnableCard and the Play methods. It records both items, builds the threshold
    /// list and fills every static part of the card.
    /// </summary>
    public void SetItemData(CItem RewardItem)
    {
        // Replaces any sound name set in the inspector.
        m_strPlaySoundName = "Ganghoa_Effect_VeryGood";
        m_Dialog.SetActiveRecursively(false);
        m_ItemExpBar.SetActiveRecursively(true);
        m_PlusExp.gameObject.SetActiveRecursively(false);
        m_AfterData = RewardItem;
        CItem cItem = null;
        // During the ready tutorial the before item is the upgrade screen's selected card;
        // otherwise it is the inventory item with the same UUID. If either is missing, the method
        // logs and returns with m_AfterData set but m_BeforeData not set.
        if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
        {
            GUIItemUpgrade gUIItemUpgrade = NGUIMgr.instance.FindUIComponent("GUIItemUpgrade") as GUIItemUpgrade;
            if (gUIItemUpgrade == null)
            {
                UnityEngine.Debug.LogError("GUIItemUpgrade == null");
                return;
            }
            cItem = gUIItemUpgrade.m_SelectItemCard;
        }
        else
        {
            cItem = ItemProcessManager.instance.FindItem(RewardItem.m_llItemUUID);
            if (cItem == null)
            {
                UnityEngine.Debug.LogError("BeforeItem Not Found In Inven");
                return;
            }
        }
        m_BeforeData = cItem;
        // All thresholds use the after item's grade, including the before level's own threshold.
        int gradeMaxExp = Item_NeedUpgradeExpDataMgr.instance.FindGradeMaxExp(m_BeforeData.UpgradeLevel, m_AfterData.ItemGrade);
        m_ExpList.Add(gradeMaxExp);
        // Adds one threshold per level gained; with before level 3 and after level 5 this adds
        // levels 4 and 5 after level 3's entry.
        for (int i = m_BeforeData.UpgradeLevel + 1; i <= m_AfterData.UpgradeLevel; i++)
        {
            gradeMaxExp = Item_NeedUpgradeExpDataMgr.instance.FindGradeMaxExp(i, m_AfterData.ItemGrade);
            m_ExpList.Add(gradeMaxExp);
        }
        // One below the cap, because a level's threshold is the experience needed to leave it.
        m_MaxLevelExp = Item_NeedUpgradeExpDataMgr.instance.FindGradeMaxExp(this.GetUpgradeMaxLevel(m_AfterData) - 1, m_AfterData.ItemGrade);
        SetStartLevelPercent();
        SetLevelProgress(m_fStartPercent);
        m_PointLevel_Count.text = m_BeforeData.UpgradeLevel.ToString();
        SetItemCharType();
        SetItemGrade();
        SetItemIcon();
        SetItemPhyData();
        SetOptionData();
        SetPlusLevel();
        // The cap label uses the before item, so an awaken-raised cap is not shown here.
        m_MaxLevel_Count.text = this.GetUpgradeMaxLevel(m_BeforeData).ToString();
        SetItemTier();
    }

    public void SetItemTier()
    {
        // The tier sprite is optional on the card.
        if (!(m_ItemTier != null))
        {
            return;
        }
        ItemTemplateData itemTemplateData = ItemTemplateManager.instance.FindItemTemplate(m_BeforeData.m_nItemTemplateID);
        if (itemTemplateData.int_ItemType != ITEM_TYPE.ITEM_TYPE_CONSUMPTION)
        {
            // For example, base level 3 selects sprite "Tier_3"; consumables hide the tier
            // instead.
            m_ItemTier.spriteName = "Tier_" + itemTemplateData.int_ItemBaseLevel;
            m_ItemTier.enabled = true;
            m_ItemTier.MakePixelPerfect();
        }
        else
        {
            m_ItemTier.enabled = false;
        }
    }

    /// <summary>
    /// Cap = awaken count × 5 + template max level. Template grade 2 items get +5 at item grade 3
    /// and +10 at grade 4. For example, 2 awakens, max 20, template grade 2 at grade 4 gives
    /// 10+20+10 = 40.
    /// </summary>
    private int GetUpgradeMaxLevel(CItem pItem)
    {
        int num = pItem.m_cAwakenCount * 5 + pItem.pItemTemplateData.int_MaxUpgradeLv;
        if (pItem.pItemTemplateData.int_ItemGrade == 2)
        {
            if (pItem.ItemGrade == 3)
            {
                num += 5;
            }
            else if (pItem.ItemGrade == 4)
            {
                num += 10;
            }
        }
        return num;
    }

    private void SetStartLevelPercent()
    {
        float num = m_BeforeData.UpgradeLevel;
        int num2 = this.GetUpgradeMaxLevel(m_BeforeData);
        // Float division; for example, level 10 of cap 40 starts the bar at 0.25.
        m_fStartPercent = num / (float)num2;
    }

    /// <summary>
    /// Only the after item is cleared; the before item and the threshold list keep their values.
    /// </summary>
    public void SetResetData()
    {
        m_AfterData = null;
    }

    private void SetItemIcon()
    {
        m_ItemIcon.enabled = true;
        string text_IconAtlasesName = m_AfterData.pItemTemplateData.text_IconAtlasesName;
        string text_IconAtlasesBaseName = m_AfterData.pItemTemplateData.text_IconAtlasesBaseName;
        // "none" in either name means no icon, but the sprite stays enabled.
        if (text_IconAtlasesName != "none" && text_IconAtlasesBaseName != "none")
        {
            ItemCardManager.instance.CreateIconImage(text_IconAtlasesName, text_IconAtlasesBaseName, m_ItemIcon);
        }
    }

    /// <summary>
    /// The option icon comes from the after item's first option. The gain is (after option + after
    /// grade bonus) − (before option + before grade bonus); for example, (30+5) − (20+3) shows
    /// (+12).
    /// </summary>
    private void SetOptionData()
    {
        int num = 0;
        int num2 = 0;
        int nOptionAbility = 0;
        if (m_AfterData.m_vecAddItemOptionData.Count > 0)
        {
            string spriteName = ItemCardManager.instance.CheckOptionIconSpriteName(m_AfterData.m_vecAddItemOptionData[0].m_nOptionID);
            m_AbilityIcon_2.spriteName = spriteName;
            m_AbilityIcon_2.enabled = true;
            m_AbilityIcon_2.MakePixelPerfect();
            nOptionAbility = ItemCardManager.instance.Get_OptionAbility(m_AfterData);
            m_Ability2Label.text = nOptionAbility.ToString();
        }
        else
        {
            // Without options the after value stays 0 and the labels are hidden, though the plus
            // text is still written.
            m_AbilityIcon_2.enabled = false;
            m_Ability2Label.enabled = false;
            m_Ability2PlusLabel.enabled = false;
        }
        if (m_BeforeData.m_vecAddItemOptionData.Count > 0)
        {
            num2 = ItemCardManager.instance.Get_OptionAbility(m_BeforeData);
        }
        num = nOptionAbility + ItemCardManager.instance.GetGradeBonus(m_AfterData) - (num2 + ItemCardManager.instance.GetGradeBonus(m_BeforeData));
        m_Ability2PlusLabel.text = "(+" + num + ")";
    }

    private void SetItemPhyData()
    {
        string text = string.Empty;
        int num = 0;
        // Picks the base stat and its icon by item type and subtype, adding the after item's grade
        // bonus. Accessories take both value and icon name from ItemCardManager.
        switch (m_AfterData.pItemTemplateData.int_ItemType)
        {
            case ITEM_TYPE.ITEM_TYPE_WEAPON:
                num = m_AfterData.pItemTemplateData.int_PhyAtk + ItemCardManager.instance.GetGradeBonus(m_AfterData);
                text = "Atk";
                break;
            case ITEM_TYPE.ITEM_TYPE_ARMOR:
                if (m_AfterData.pItemTemplateData.int_ItemSubType == 1)
                {
                    num = m_AfterData.pItemTemplateData.int_MaxMP + ItemCardManager.instance.GetGradeBonus(m_AfterData);
                    text = "MaxMp";
                    break;
                }
                if (m_AfterData.pItemTemplateData.int_ItemSubType == 3)
                {
                    num = m_AfterData.pItemTemplateData.int_MaxHP + ItemCardManager.instance.GetGradeBonus(m_AfterData);
                    text = "MaxHp";
                    break;
                }
                num = m_AfterData.pItemTemplateData.int_PhyDef + ItemCardManager.instance.GetGradeBonus(m_AfterData);
                text = "Def";
                break;
            case ITEM_TYPE.ITEM_TYPE_ACCESSORY:
                num = ItemCardManager.instance.DataSubItemPhyData(m_AfterData);
                text = ItemCardManager.instance.DataIconName(m_AfterData);
                break;
            case ITEM_TYPE.ITEM_TYPE_COSTUME_WEAPON:
            case ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR:
                if (m_AfterData.pItemTemplateData.int_ItemSubType == 1)
                {
                    num = m_AfterData.pItemTemplateData.int_PhyAtk + ItemCardManager.instance.GetGradeBonus(m_AfterData);
                    text = "Atk";
                    break;
                }
                if (m_AfterData.pItemTemplateData.int_ItemSubType == 2)
                {
                    num = m_AfterData.pItemTemplateData.int_PhyDef + ItemCardManager.instance.GetGradeBonus(m_AfterData);
                    text = "Def";
                    break;
                }
                // Any other costume subtype logs and leaves the base at 0 with no icon.
                UnityEngine.Debug.LogError("Costume Ablity is Not Atk/Def");
                break;
        }
        // Upgraded value = base + truncated base × rate, or base + level − 1 when the level
        // exceeds base × rate. For example, base 100 at rate 0.05 gives 105, but level 8 (> 5)
        // gives 107.
        float upgradeTypeData = ItemCardManager.instance.GetUpgradeTypeData(m_AfterData);
        int num2 = num + (int)((float)num * upgradeTypeData);
        if ((float)m_AfterData.UpgradeLevel > (float)num * upgradeTypeData)
        {
            num2 = num + m_AfterData.UpgradeLevel - 1;
        }
        // The before value uses the same after-based base with the before item's rate, and only
        // switches to the level formula above level 1.
        float upgradeTypeData2 = ItemCardManager.instance.GetUpgradeTypeData(m_BeforeData);
        int num3 = num + (int)((float)num * upgradeTypeData2);
        if (m_BeforeData.UpgradeLevel > 1 && (float)m_BeforeData.UpgradeLevel > (float)num * upgradeTypeData2)
        {
            num3 = num + m_BeforeData.UpgradeLevel - 1;
        }
        int num4 = num2 - num3;
        // The main number comes from GetItemPhyData, so only the bracketed gain uses the local
        // formula.
        m_Ability1Label.text = ItemCardManager.instance.GetItemPhyData(m_AfterData, m_AbilityIcon_1).ToString();
        m_Ability1PlusLabel.text = "(+" + num4 + ")";
        if (!string.IsNullOrEmpty(text))
        {
            m_AbilityIcon_1.enabled = true;
            m_AbilityIcon_1.spriteName = text;
            m_AbilityIcon_1.MakePixelPerfect();
        }
        else
        {
            m_AbilityIcon_1.enabled = false;
        }
    }

    /// <summary>
    /// Converts 0–255 channels to Unity's 0–1 range at full opacity; for example, 255,190,0 becomes
    /// 1, 0.745, 0.
    /// </summary>
    private void SetColorLabel(UILabel pUILabel, float Red, float Green, float Blue)
    {
        if (!(pUILabel != null))
        {
            return;
        }
        UnityEngine.Color color = default(UnityEngine.Color);
        color.r = Red / 255f;
        color.g = Green / 255f;
        color.b = Blue / 255f;
        color.a = 1f;
        pUILabel.color = color;
    }

    /// <summary>
    /// Splits the count into digit sprites and moves the plus sign beside the leftmost visible
    /// digit. For example, 15 gives ItemUp_1 and ItemUp_5; 5 hides the tens sprite and shows
    /// ItemUp_5.
    /// </summary>
    private void SetPlusAwakenCount(int nPoint)
    {
        int num = 0;
        int num2 = 0;
        if (nPoint >= 10)
        {
            num = nPoint / 10;
            num2 = nPoint % 10;
            m_Awaken_Ten.enabled = true;
            m_Awaken_One.enabled = true;
            m_AwakenPlus.transform.localPosition = m_AwakenTen_Pos.transform.localPosition;
        }
        else
        {
            num2 = nPoint;
            m_Awaken_Ten.enabled = false;
            m_Awaken_One.enabled = true;
            m_AwakenPlus.transform.localPosition = m_AwakenOne_Pos.transform.localPosition;
        }
        string text = "ItemUp_";
        m_Awaken_Ten.spriteName = text + num;
        m_Awaken_One.spriteName = text + num2;
    }

    /// <summary>
    /// Same digit split as SetPlusAwakenCount, but with "Level_" sprites and caller-supplied
    /// objects.
    /// </summary>
    private void SetPointCount(int Point, UISprite Ten, UISprite One, UnityEngine.GameObject TenPos, UnityEngine.GameObject OnePos, UnityEngine.GameObject Position)
    {
        int num = 0;
        int num2 = 0;
        if (Point >= 10)
        {
            num = Point / 10;
            num2 = Point % 10;
            Ten.enabled = true;
            One.enabled = true;
            Position.transform.localPosition = TenPos.transform.localPosition;
        }
        else
        {
            num2 = Point;
            Ten.enabled = false;
            One.enabled = true;
            Position.transform.localPosition = OnePos.transform.localPosition;
        }
        string text = "Level_";
        Ten.spriteName = text + num;
        One.spriteName = text + num2;
    }

    private void SetLevelProgress(float fPercent)
    {
        m_LevelSlider.sliderValue = fPercent;
    }

    /// <summary>
    /// Shows the level gain as digit sprites. For two digits, 12 gives ItemUp_1 and ItemUp_2. A
    /// single digit such as 7 uses m_PlusTen alone as ItemUp_7. No gain hides the plus effect.
    /// </summary>
    private void SetPlusLevel()
    {
        m_nPlusLevel = m_AfterData.UpgradeLevel - m_BeforeData.UpgradeLevel;
        if (m_nPlusLevel > 9)
        {
            int num = m_nPlusLevel / 10;
            int num2 = m_nPlusLevel % 10;
            m_PlusTen.enabled = true;
            m_PlusTen.spriteName = "ItemUp_" + num;
            m_PlusTen.MakePixelPerfect();
            m_PlusOne.enabled = true;
            m_PlusOne.spriteName = "ItemUp_" + num2;
            m_PlusOne.MakePixelPerfect();
        }
        else if (m_nPlusLevel > 0)
        {
            m_PlusTen.enabled = true;
            m_PlusTen.spriteName = "ItemUp_" + m_nPlusLevel;
            m_PlusTen.MakePixelPerfect();
            m_PlusOne.enabled = false;
        }
        else
        {
            m_PlusEffectObj.SetActiveRecursively(false);
        }
    }

    private void SetExpProgress(float fPercent)
    {
        m_ExpBarSlider.sliderValue = fPercent;
    }

    private void SetItemCharType()
    {
        string empty = string.Empty;
        // Jobs not listed here leave the label empty.
        switch ((JOB_ID)m_AfterData.pItemTemplateData.int_UseJobID)
        {
            case JOB_ID.NONE:
                empty = "Common";
                break;
            case JOB_ID.BERSERKER:
                empty = "Bersker";
                break;
            case JOB_ID.STEAMSHOOTER:
                empty = "SteamShooter";
                break;
            case JOB_ID.BATTLESISTER:
                empty = "BattleSister";
                break;
        }
        m_Char_Text.text = empty;
    }

    private void SetItemGrade()
    {
        string text = string.Empty;
        switch ((ITEM_GRADE)m_AfterData.m_cItemGrade)
        {
            case ITEM_GRADE.ITEM_GRADE_GENERAL:
                text = "Normal_Base";
                break;
            case ITEM_GRADE.ITEM_GRADE_ADVANCED:
                text = "Elite_Base";
                break;
            case ITEM_GRADE.ITEM_GRADE_RARE:
                text = "Rare_Base";
                break;
            case ITEM_GRADE.ITEM_GRADE_HERO:
                text = "Hero_Base";
                break;
            case ITEM_GRADE.ITEM_GRADE_LEGEND:
                text = "Legend_Base";
                break;
        }
        // An unknown grade, or a card without a base sprite, keeps the current sprite.
        if (!string.IsNullOrEmpty(text) && !(m_EquipBase == null))
        {
            m_EquipBase.spriteName = text;
        }
    }

    private void PlusEffectEnd()
    {
        // Starts the fade run by PlusFadeOutUpdate from the current fFadeStartValue.
        bFadeOutPlus = true;
    }

    private void PlusFadeOutUpdate()
    {
        if (!bFadeOutPlus)
        {
            return;
        }
        if (m_PlusUISpriteList == null)
        {
            return;
        }
        // From 255 the alpha reaches 0 after 17 frames. The next frame goes below zero and
        // disables every plus sprite instead of just leaving it transparent.
        fFadeStartValue -= 15f;
        if (fFadeStartValue < 0f)
        {
            fFadeStartValue = 0f;
            bFadeOutPlus = false;
            UISprite[] array = m_PlusUISpriteList;
            foreach (UISprite uISprite in array)
            {
                uISprite.enabled = false;
            }
            return;
        }
        UISprite[] array2 = m_PlusUISpriteList;
        foreach (UISprite uISprite2 in array2)
        {
            UnityEngine.Color color = uISprite2.color;
            color.a = fFadeStartValue / 255f;
            uISprite2.color = color;
        }
    }

    private void PlusFadeInUpdate()
    {
        if (!m_bFadeInStart)
        {
            return;
        }
        if (m_PlusUISpriteList == null)
        {
            return;
        }
        // Starts from the current fFadeStartValue rather than 0. From 0 the sprites reach full
        // alpha on frame 17 and the flag clears on frame 18.
        fFadeStartValue += 15f;
        if (fFadeStartValue > 255f)
        {
            fFadeStartValue = 255f;
            m_bFadeInStart = false;
            return;
        }
        UISprite[] array = m_PlusUISpriteList;
        foreach (UISprite uISprite in array)
        {
            UnityEngine.Color color = uISprite.color;
            color.a = fFadeStartValue / 255f;
            uISprite.color = color;
        }
    }

    /// <summary>
    /// Fills the awaken bar across the levels gained past the old cap. For example, old cap 40, new
    /// cap 45 and level 43 give a target of 3/5 = 0.6, reached in about 20 frames at 0.03 each.
    /// </summary>
    private void AwakenProcess()
    {
        if (!m_bIsPlayAwaken)
        {
            return;
        }
        int upgradeLevel = m_AfterData.UpgradeLevel;
        int upgradeMaxLevel = this.GetUpgradeMaxLevel(m_BeforeData);
        int num = upgradeLevel - upgradeMaxLevel;
        int num2 = this.GetUpgradeMaxLevel(m_AfterData);
        int num3 = num2 - upgradeMaxLevel;
        // On reaching the target the fill is clamped, the final level number shows and the plus
        // sprites start fading in.
        if (fAwakenPercent >= (float)num / (float)num3)
        {
            fAwakenPercent = (float)num / (float)num3;
            m_PointLevel_Count.text = m_AfterData.UpgradeLevel.ToString();
            m_PlusEffectObj.SetActiveRecursively(true);
            m_PlusUISpriteList = m_PlusEffectObj.GetComponentsInChildren<UISprite>();
            m_bFadeInStart = true;
            m_bIsPlayAwaken = false;
        }
        SetAwakenLevelProgress(fAwakenPercent);
        fAwakenPercent += 0.03f;
    }

    /// <summary>
    /// The fill is read from m_fStartPercent, which grows 0.01 each frame, so the bar moves one
    /// percent per frame.
    /// </summary>
    private void LevelEffectProcess()
    {
        if (!m_bIsPlayLevel)
        {
            return;
        }
        fPercent = m_fStartPercent;
        float num = m_AfterData.UpgradeLevel;
        int num2 = this.GetUpgradeMaxLevel(m_BeforeData);
        // If the new level fits under the old cap, the bar stops at after level over after cap;
        // for example, from 10/40 to 20/40 takes 25 frames.
        if (num <= (float)num2)
        {
            float num3 = m_AfterData.UpgradeLevel;
            int num4 = this.GetUpgradeMaxLevel(m_AfterData);
            if (fPercent >= num3 / (float)num4)
            {
                float num5 = m_AfterData.UpgradeLevel;
                int num6 = this.GetUpgradeMaxLevel(m_AfterData);
                fPercent = num5 / (float)num6;
                m_PointLevel_Count.text = m_AfterData.UpgradeLevel.ToString();
                m_PlusEffectObj.SetActiveRecursively(true);
                m_PlusUISpriteList = m_PlusEffectObj.GetComponentsInChildren<UISprite>();
                m_bFadeInStart = true;
                m_bIsPlayLevel = false;
            }
        }
        else if (fPercent >= 1f)
        {
            m_bIsPlayLevel = false;
            m_bIsPlayAwaken = true;
        }
        SetLevelProgress(fPercent);
        m_fStartPercent += 0.01f;
    }

    /// <summary>
    /// Moves the shown experience linearly so the whole gain takes m_fAnimatinoLength seconds. For
    /// example, +300 over 1.5 s at 0.02 s per frame adds 4 per frame.
    /// </summary>
    private void ExpProgressUpdate()
    {
        if (!m_bIsPlayExpBar)
        {
            return;
        }
        if (m_fAnimatinoLength == 0f)
        {
            return;
        }
        m_fStartExp += (float)(m_AfterData.ItemExp - m_BeforeData.ItemExp) * UnityEngine.Time.deltaTime / m_fAnimatinoLength;
        // Finds the first threshold not yet passed; that level's segment is the one being filled.
        for (int i = 0; i < m_ExpList.Count; i++)
        {
            if (m_fStartExp <= (float)m_ExpList[i])
            {
                nCurMaxExp = m_ExpList[i];
                int num = Item_NeedUpgradeExpDataMgr.instance.FindGradeLevelByEXP(m_AfterData.ItemGrade, (int)m_fStartExp);
                // A level-up popup spawns only when the level changes, never on the first frame
                // while nCurLelvel is still 0.
                if (nCurLelvel != 0 && nCurLelvel != num)
                {
                    PlayPlusLevelUpTween();
                }
                nCurLelvel = num;
                // The segment's lower bound is the previous entry, or for the first entry the
                // table value one level down, or 0 at level 1.
                if (i != 0)
                {
                    nBeforeMaxExp = m_ExpList[i - 1];
                }
                else if (nCurLelvel > 1)
                {
                    nBeforeMaxExp = Item_NeedUpgradeExpDataMgr.instance.FindGradeMaxExp(nCurLelvel - 1, m_AfterData.ItemGrade);
                }
                else
                {
                    nBeforeMaxExp = 0;
                }
                break;
            }
        }
        m_BeforeLevel.text = "Lv." + nCurLelvel;
        int num2 = (int)m_fStartExp;
        int num3 = nCurLelvel + 1;
        // Past the max-level threshold the label shows MaxLv instead of the next level.
        if ((float)m_MaxLevelExp <= m_fStartExp)
        {
            m_AfterLevel.text = "[ffffff]" + num2 + "/" + m_MaxLevelExp + " [ffbe00]MaxLv";
        }
        else
        {
            m_AfterLevel.text = "[ffffff]" + num2 + "/" + nCurMaxExp + " [ffbe00]Lv." + num3;
        }
        // Once the value overshoots the after total it is clamped, the gain label replaces the
        // image and the bar stops. At the cap it stays full.
        if ((float)m_AfterData.ItemExp < m_fStartExp)
        {
            int nPlusExp = m_AfterData.ItemExp - m_BeforeData.ItemExp;
            m_PlusExp.text = "+" + nPlusExp;
            m_PlusExp.gameObject.SetActiveRecursively(true);
            m_PlusExpImg.gameObject.SetActiveRecursively(false);
            m_fStartExp = m_AfterData.ItemExp;
            m_bIsPlayExpBar = false;
            if (m_AfterData.UpgradeLevel >= this.GetUpgradeMaxLevel(m_AfterData))
            {
                SetExpProgress(1f);
                return;
            }
        }
        // Fill within the segment; for example, lower 100, upper 300 and value 200 give 0.5.
        float num4 = m_fStartExp - (float)nBeforeMaxExp;
        float num5 = (float)nCurMaxExp - (float)nBeforeMaxExp;
        SetExpProgress(num4 / num5);
    }

    private void PlayPlusLevelUpTween()
    {
        // The copy is parented under m_LinkLevelUp with a reset position and rotation but the
        // prefab's own scale.
        UnityEngine.Object @object = UnityEngine.Object.Instantiate(m_LevelUpTweenPrefab, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
        UnityEngine.GameObject gameObject = (UnityEngine.GameObject)@object;
        if (gameObject != null)
        {
            UnityEngine.GameObject linkLevelUp = m_LinkLevelUp;
            if (linkLevelUp != null)
            {
                gameObject.transform.parent = linkLevelUp.transform;
                gameObject.transform.localPosition = UnityEngine.Vector3.zero;
                gameObject.transform.localScale = m_LevelUpTweenPrefab.transform.localScale;
                gameObject.transform.localRotation = UnityEngine.Quaternion.identity;
            }
            TweenPosition component = gameObject.GetComponent<TweenPosition>();
            if (component != null)
            {
                // Sends the tween's events to this card's object, where EndLevelUpTween removes
                // the copy.
                component.eventReceiver = base.gameObject;
            }
        }
    }

    private void EndLevelUpTween(UITweener tweener)
    {
        // Destroys only the child that is the finished tween's object; Object.Destroy takes effect
        // after the frame, so indices stay valid during the loop.
        for (int i = 0; i < m_LinkLevelUp.transform.childCount; i++)
        {
            UnityEngine.Transform child = m_LinkLevelUp.transform.GetChild(i);
            UnityEngine.Transform transform = tweener.transform;
            if (transform == child)
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
        }
    }

    /// <summary>
    /// Order matters: a handover flag set by LevelEffectProcess is seen by AwakenProcess only on
    /// the next frame, and fade-in runs before fade-out.
    /// </summary>
    private void Update()
    {
        ExpProgressUpdate();
        AwakenProcess();
        LevelEffectProcess();
        PlusFadeInUpdate();
        PlusFadeOutUpdate();
    }

    /// <summary>
    /// Inspector values for serialized public fields replace these defaults after construction; the
    /// threshold list is created only here.
    /// </summary>
    public EffectItemCard()
    {
        m_fLevelPointDelayTime = 0.5f;
        m_strPlaySoundName = string.Empty;
        m_ExpList = new System.Collections.Generic.List<int>();
    }
}
