/*
 * Represents one quick-slot button that shows its number, the icon and count of what is stored in
 * it, and a fading background while slots wait for a registration. LinkSlotManager numbers, fills,
 * clears and sets the state of each slot. A click in the register state stamps this slot's number
 * into the manager's pending TQuickSlot and sends it as a request, so the manager must hold that
 * data before the click.
 */
using UnityEngine;

public class LinkSlot : MonoBehaviour {

    public LinkSlotManager m_SlotManager = null;
    public UISlicedSprite m_SlotNumber_Ten = null;  //10의 자리
    public UISlicedSprite m_SlotNumber_One = null;  //1 의 자리
    public GameObject m_TenPos = null;           // position 1
    public GameObject m_OnlyOnePos = null;       // position 2

    public UISprite m_ItemImage = null;          // 슬롯 이미지
    public UILabel m_ItemCount = null;           // 아이템 카운트
    public TweenColor m_TweenBackgroundColor = null;    //슬롯 뒷배경 페이드 효과

    /// <summary>
    /// -1 marks an empty slot. For skills the value holds the skill key ID; for items it holds the
    /// item's key.
    /// </summary>
    private long m_llValue = -1;                // 슬롯에 채워저 있는 아이템의 Key값
    /// <summary>
    /// Holds the 1-based number that is shown to the player and sent as the quick slot index; it
    /// stays -1 until SetSlotNumber runs.
    /// </summary>
    private int m_nSlotNumber = -1;             //슬롯 번호
    private SLOT_ITEM_TYPE m_eItemType;         //슬롯에 채워저있는 아이템의 타입

    private QUICK_SLOT_STATE m_eCurState;

    public void SetSlotState(QUICK_SLOT_STATE eState) {
        // Outside a town zone the state is forced to NORMAL and the background tween is left as it
        // was, so registration works only in towns.
        if ((Zone_BaseData.ZoneType)MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType != Zone_BaseData.ZoneType.Town) {
            m_eCurState = QUICK_SLOT_STATE.NORMAL;
            return;
        }

        m_eCurState = eState;

        SetFadeInSlot();
    }
    private void SetFadeInSlot() {
        // The tween is reset and its color cleared to fully transparent before the state is
        // checked, so a slot leaving the register state stops fading at once.
        m_TweenBackgroundColor.Reset();
        m_TweenBackgroundColor.enabled = false;
        m_TweenBackgroundColor.color = new Vector4(0,0,0,0);
        if (m_eCurState == QUICK_SLOT_STATE.REGISTER) {
            m_TweenBackgroundColor.enabled = true;
            m_TweenBackgroundColor.Play(true);
        }
    }

    private void ClickSlot(GameObject go) {
        TQuickSlot data = m_SlotManager.GetRegisterData();
        if (data == null) return;

        // Clicks outside the register state do nothing. The index is written into the manager's
        // own data object, so every slot click changes the same pending entry.
        if (m_eCurState == QUICK_SLOT_STATE.REGISTER) {
            data.m_cIndex = (sbyte)m_nSlotNumber;
            
            MessageGenerator.instance.ReqQuickSlot(data);
        }
    }

    public void ClearSlotData() {
        m_llValue = -1;
        m_eItemType = SLOT_ITEM_TYPE.SLOT_TYPE_NONE;

        // The empty image name makes ChageBtnImage hide the icon, so a cleared slot shows only its
        // number and background.
        m_ItemCount.enabled = false;
        ChangeSlotIcon(string.Empty, string.Empty);

        SetFadeInSlot();
    }

    public void HideSlotNumber() {
        m_SlotNumber_One.enabled = false;
        m_SlotNumber_Ten.enabled = false;
    }

    /// <summary>
    /// 슬롯들의 번호 정하기
    /// </summary>
    /// <param name="nIndex"></param>
    public void SetSlotNumber(int nIndex) {
        // For example, index 0 shows "1" alone at m_OnlyOnePos. Index 9 becomes 10 and shows
        // Number_1 in the tens sprite and Number_0 in the ones sprite, which moves to m_TenPos.
        m_nSlotNumber = nIndex + 1;
        if (m_nSlotNumber < 10) {
            m_SlotNumber_One.transform.localPosition = m_OnlyOnePos.transform.localPosition;
            m_SlotNumber_One.spriteName = "Number_" + m_nSlotNumber.ToString();

            m_SlotNumber_One.enabled = true;
            m_SlotNumber_Ten.enabled = false;

        }
        else {
            int nTenNum = m_nSlotNumber / 10;
            int nOneNum = m_nSlotNumber % 10;

            m_SlotNumber_One.transform.localPosition = m_TenPos.transform.localPosition;
            m_SlotNumber_Ten.spriteName = "Number_" + nTenNum.ToString();
            m_SlotNumber_One.spriteName = "Number_" + nOneNum.ToString();

            m_SlotNumber_One.enabled = true;
            m_SlotNumber_Ten.enabled = true;
        }
    }

    public void SetCurSlotData(TQuickSlot data) {
        if (data == null) return;

        m_llValue = data.m_llValue;
        m_eItemType = ((SLOT_ITEM_TYPE)data.m_cType);

        // Items are looked up by key and drawn with their template icon plus the current count. A
        // missing item leaves the slot looking cleared, and a missing template logs and returns.
        if (m_eItemType == SLOT_ITEM_TYPE.SLOT_TYPE_ITEM) {
            CItem Item = ItemProcessManager.instance.FindItem(m_llValue);
            if (Item != null) {
                ItemTemplateData ItemData = ItemTemplateManager.instance.FindItemTemplate(Item.itemTemplateID);
                if (ItemData == null) {
                    Util.DebugLog("Error! no ItemTemplateData");
                    return;
                }

                ChangeSlotIcon(ItemData.text_IconAtlasesBaseName, ItemData.text_IconAtlasesName);
                m_ItemCount.text = Item.itemCount.ToString();
                m_ItemCount.enabled = true;
            }
        }
        else if (m_eItemType == SLOT_ITEM_TYPE.SLOT_TYPE_SKILL) {
            // Skills use the icon atlas whose base name has a "_Q" suffix added, and they never
            // show a count.
            CSkill Skill = SkillDataMgr.instance.FindLearnSkillByKeyID(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, (int)m_llValue);
            if (Skill != null) {
                ChangeSlotIcon(Skill.m_SkillTemplate.text_IconAtlasesBaseName + "_Q", Skill.m_SkillTemplate.text_IconAtlasesName);
                m_ItemCount.enabled = false;
            }
        }
        else {
            Util.DebugLog("선택한 아이템 정보가 없다.");
        }
    }

    /// <summary>
    /// 슬롯의 이미지 바꾸기
    /// </summary>
    /// <param name="AtlasName"></param>
    /// <param name="IconName"></param>
    public void ChangeSlotIcon(string AtlasName, string IconName) {
        GameObject pIconAtalsObj = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
        ChageBtnImage(this.gameObject, pIconAtalsObj, IconName);
    }

    private void ChageBtnImage(GameObject OrgButtonObj, GameObject ChangeImage, string ImageName) {
        if (string.IsNullOrEmpty(ImageName)) {
            m_ItemImage.enabled = false;
            return;
        }

        // This holds the image's local scale, not a position. It is restored after
        // MakePixelPerfect so the icon keeps the size set in the layout.
        Vector3 pos = m_ItemImage.gameObject.transform.localScale;

        UIAtlas tempAtlas = ChangeImage.GetComponent<UIAtlas>();
        m_ItemImage.atlas = tempAtlas;

        // If the atlas has no sprite of that name, the previous sprite name and enabled state are
        // kept even though the atlas has already been replaced.
        if (m_ItemImage.atlas != null) {
            UIAtlas.Sprite isItem = m_ItemImage.atlas.GetSprite(ImageName);
            if (isItem != null) {
                m_ItemImage.enabled = true;
                m_ItemImage.spriteName = ImageName;
                m_ItemImage.depth = 10;
                m_ItemImage.MakePixelPerfect();
                m_ItemImage.gameObject.transform.localScale = pos;
            }
        }
    }
}
