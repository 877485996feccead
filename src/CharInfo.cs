/*
 * Drives a character info panel with a cloned avatar of the selected character and twelve
 * equipment slots. It also holds an upgrade card for the chosen slot, labels for weight, inventory
 * count and potions, and a stat panel of six CharDataSlot rows. Open clears the old avatar and,
 * when showing, runs init, which loads the equipped list, fills the slots through SetData and
 * selects the equipped weapon. Slot clicks store the chosen EQUIP_SLOT_ID in m_Select_ItemSlot_ID,
 * which the equip button later passes to Ready_For_Game. The costume check box and
 * ObjectMgr.instance.Check_Box are kept in step by SetData and by Update every frame.
 */
using UnityEngine;
using System.Collections.Generic;


public class CharInfo : MonoBehaviour {

	//장비 업그레이드
	public ItemCard m_EquipItemSlot = null;                    // 장비 슬롯

    //장산 장비 슬롯
    public EquipItem m_WeaponSlot = null;                      // 무기
    public EquipItem m_HelmeSlot = null;                       // 투구
    public EquipItem m_ArmorSlot = null;                       // 갑주
    public EquipItem m_PantsSlot = null;                       // 하의
    public EquipItem m_ShoesSlot = null;                       // 신발
    public EquipItem m_CostumeSlot = null;                     // 코스튬
    public EquipItem m_NecklaceSlot = null;                    // 목걸이
    public EquipItem m_RingSlot = null;                        // 반지
    public EquipItem m_EarringSlot = null;                     // 귀걸이
    public EquipItem m_InsigniaSlot = null;                    // 휘장
    public EquipItem m_JewelSlot = null;                       // 보옥
    public EquipItem m_ScrollSlot = null;                      // 부적


    public CharDataSlot m_AtkData = null;                       // 공격력
    public CharDataSlot m_DefData = null;                       // 방어력
    public CharDataSlot m_CriData = null;                       // 크리티컬
    public CharDataSlot m_HitData = null;                       // 명중율

    public CharDataSlot m_MaxHPData = null;                     // Max HP
    public CharDataSlot m_MaxMPData = null;                     // Max MP

    public GameObject m_Slot_Item = null;                        // 캐릭터 장비 슬롯
    public GameObject m_Slot_Accessroy = null;                   // 캐릭터 장신구 슬롯
    public GameObject m_Slot_CharData = null;                    // 캐릭터 데이터 슬롯

    /// <summary>
    /// True while the stat panel is shown in place of the equipment slots; only ClickCharData flips
    /// it.
    /// </summary>
    private bool m_ClickCharData = false;                       // 캐릭터 데이터 버튼을 눌려 졌는지

    public UILabel User_Name = null;

    public UILabel Item_Weigth_Label = null;
    public UILabel Item_Count_Label = null;

    public UILabel HP_CountLabel = null;
    public UILabel MP_CountLabel = null;

    public CustomUILabel m_ItemEquipLabel = null;				// 장비장착 텍스트

    // 착용중 아이템 정보
    List<CItem> m_EquipItemList = new List<CItem>();     

	// 선택중인 장비슬롯
	EQUIP_SLOT_ID m_Select_ItemSlot_ID = EQUIP_SLOT_ID.EQUIP_SLOT_WEAPON;		// 기본 무기

    /// <summary>
    /// Only clears references held by this component; no object is destroyed or unregistered here.
    /// </summary>
    void OnDestroy()
    {
        m_EquipItemList = null;
        m_EquipItemSlot = null;                    // 장비 슬롯

        //장산 장비 슬롯
        m_WeaponSlot = null;                      // 무기
        m_HelmeSlot = null;                       // 투구
        m_ArmorSlot = null;                       // 갑주
        m_PantsSlot = null;                       // 하의
        m_ShoesSlot = null;                       // 신발
        m_CostumeSlot = null;                     // 코스튬
        m_NecklaceSlot = null;                    // 목걸이
        m_RingSlot = null;                        // 반지
        m_EarringSlot = null;                     // 귀걸이
        m_InsigniaSlot = null;                    // 휘장
        m_JewelSlot = null;                       // 보옥
        m_ScrollSlot = null;                      // 부적


        m_AtkData = null;                       // 공격력
        m_DefData = null;                       // 방어력
        m_CriData = null;                       // 크리티컬
        m_HitData = null;                       // 명중율

        m_MaxHPData = null;                     // Max HP
        m_MaxMPData = null;                     // Max MP

        m_Slot_Item = null;                        // 캐릭터 장비 슬롯
        m_Slot_Accessroy = null;                   // 캐릭터 장신구 슬롯
        m_Slot_CharData = null;                    // 캐릭터 데이터 슬롯

        User_Name = null;
        Item_Weigth_Label = null;
        Item_Count_Label = null;

        HP_CountLabel = null;
        MP_CountLabel = null;
    }

    void Start()
    {
       
    }
	
    /// <summary>
    /// DeleteAvatar runs on both open and close, so any earlier clone is removed before init
    /// creates a new one, and none remains while the panel is hidden.
    /// </summary>
    public void Open(bool flg)
    {
        DeleteAvatar();

        gameObject.SetActiveRecursively(flg);

        if (flg)
        {
            // init runs only when showing, and only after the panel objects have been switched on.
            init();
        }
    }

    void init()
    {
        CreateAvatar();
        CheckCostum();
        // The equipped list has to be loaded before SetItemWeigth and SetData, because both read
        // m_EquipItemList.
        m_EquipItemList = ItemProcessManager.instance.FindEquipItemList(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN);    // 인벤토리에 착용중 아이템 리스트.    

        SetUserName();
        SetItemCount();
        SetItemWeigth();
        m_ItemEquipLabel.text = MessageStringManager.instance.FindMessageText(199032);      // 장비장착

        SetData();
        PotionCountLabel();

        // 현재 선택중인 슬롯
        for (int i = 0; i < m_EquipItemList.Count; i++)
        {
            // The first equipped weapon, if there is one, becomes the selected slot and is loaded
            // into the upgrade card. With no weapon equipped, the card and m_Select_ItemSlot_ID
            // keep their earlier state, while the weapon box is still highlighted below.
            if (m_EquipItemList[i].pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_WEAPON)
            {
                m_Select_ItemSlot_ID = EQUIP_SLOT_ID.EQUIP_SLOT_WEAPON;
                SelectItemSlot(m_EquipItemList[i]);
                break;
            }
        }

        m_WeaponSlot.SelectBox(true);

		// 능력치 창
		m_Slot_CharData.SetActiveRecursively(false);
	}

    /// <summary>
    /// 선택 캐릭터 아바타 생성
    /// </summary>
    void CreateAvatar()
    {
        // The clone is built from the selected character's data and then parented under GUIMgr's
        // link object.
        CAvatar pAvatar = ObjectMgr.instance.CreateCloneAvatar(RegistrationCharacterManager.instance.m_CurSelectCharData);
        Transform pLinkTrans = GUIMgr.instance.m_LinkObject.transform;

        if (pLinkTrans != null)
        {
            var pRuntimeData = pAvatar.GetOwnerRuntimeObjectData();
            // The runtime data object is cast to Component to reach its Transform and GameObject.
            Transform pAvatarTrans = ((Component)pRuntimeData).transform;

            pAvatarTrans.parent = pLinkTrans;
            // Fixed local placement under the link object: scaled by 190 on each axis and turned
            // 180 degrees about the Y axis. Gravity use is switched off for the clone.
            pAvatarTrans.localPosition = new Vector3(20f, 0f, -930f);
            pAvatarTrans.localScale = new Vector3(190f, 190f, 190f);
            pAvatarTrans.localRotation = Quaternion.AngleAxis(180f, new Vector3(0f, 1f, 0f));
            pRuntimeData.IsUseGravity = USE_GRAVITY.NOT_USE;

            // Every child also gets the link object's layer, since Unity cameras select what they
            // draw by layer.
            SetLayerRecursively(((Component)pRuntimeData).gameObject, pLinkTrans.gameObject.layer);
        }
    }

    /// <summary>
    /// Depth-first: sets the layer on obj, then recurses into each child Transform. A null obj or
    /// child ends that branch.
    /// </summary>
    void SetLayerRecursively(GameObject obj, int newLayer)
    {
        if (obj == null)
        {
            return;
        }

        obj.layer = newLayer;

        foreach (Transform child in obj.transform)
        {
            if (child == null)
            {
                continue;
            }
            SetLayerRecursively(child.gameObject, newLayer);
        }
    }

    void DeleteAvatar()
    {
        ObjectMgr.instance.DeleteCloneAvater();
    }

    /// <summary>
    /// 선택중인 슬롯 저장
    /// </summary>
    /// <returns></returns>
	public EQUIP_SLOT_ID GetSelectItemSlotID()
	{
		return m_Select_ItemSlot_ID;
	}

	/// <summary>
	/// 인벤토리에서 아이템 장착하기 전 아이템 선택 표시
	/// </summary>
	/// <param name="pItem"></param>
	public void SetSelectEquiSlot(CItem pItem)
	{
        // Slots are compared by reference against the given item. The first match in this order is
        // clicked, and no match does nothing. Because this goes through ClickSlot, the click sound
        // plays and the ready tutorial blocks the selection.
        if (m_WeaponSlot.GetItemData() == pItem)
        {
			ClickSlot(m_WeaponSlot.gameObject);
        }
		else if (m_HelmeSlot.GetItemData() == pItem)
		{
			ClickSlot(m_HelmeSlot.gameObject);
		}
		else if (m_ArmorSlot.GetItemData() == pItem)
		{
			ClickSlot(m_ArmorSlot.gameObject);
		}
		else if (m_PantsSlot.GetItemData() == pItem)
		{
			ClickSlot(m_PantsSlot.gameObject);
		}
		else if (m_ShoesSlot.GetItemData() == pItem)
		{
			ClickSlot(m_ShoesSlot.gameObject);
		}
		else if (m_CostumeSlot.GetItemData() == pItem)
		{
			ClickSlot(m_CostumeSlot.gameObject);
		}
		else if (m_NecklaceSlot.GetItemData() == pItem)
		{
			ClickSlot(m_NecklaceSlot.gameObject);
		}
		else if (m_RingSlot.GetItemData() == pItem)
		{ 
			ClickSlot(m_RingSlot.gameObject);
		}
		else if (m_EarringSlot.GetItemData() == pItem)
		{
			ClickSlot(m_EarringSlot.gameObject);
		}
		else if (m_InsigniaSlot.GetItemData() == pItem)
		{
			ClickSlot(m_InsigniaSlot.gameObject);
		}
		else if (m_JewelSlot.GetItemData() == pItem)
		{
			ClickSlot(m_JewelSlot.gameObject);
		}
		else if (m_ScrollSlot.GetItemData() == pItem)
		{
			ClickSlot(m_ScrollSlot.gameObject);
		}           
    }

	/// <summary>
	/// Returns the live list rather than a copy, so changes made by the caller are shared with this
	/// panel.
	/// </summary>
	public List<CItem> GetEquiItemList()
	{
		return m_EquipItemList;
	}

    void SetUserName()
    {
        string szName = DataMgr.instance.m_MyInfo.GetUserName();
		// Names longer than 9 characters are cut to 9 plus "..". For example, "ABCDEFGHIJK" at
		// level 12 shows as "Lv.12 ABCDEFGHI..".
		if (szName.Length > 9)
		{
			szName = szName.Substring(0, 9) + "..";
		}
		if (User_Name != null) User_Name.text = "Lv." + RegistrationCharacterManager.instance.m_CurSelectCharData.level + " " + szName;
    }

    void SetItemCount()
    {
        // Capacity is fixed at 80 in this method, whatever size the inventory container has.
        int maxitem = 80;      // 최대 아이템 수
        int ItemCount = ItemProcessManager.instance.InventoryItemContainer.Count;

        Color tempColor = new Color();

        // The fill ratio picks the color: 56 of 80 is 0.7 and stays white, 57 (0.7125) through 72
        // (0.9) show orange, and 73 or more show red.
        if ((float)ItemCount / (float)maxitem <= 0.7)
        {
            tempColor = Color.white;
        }
        else if ((float)ItemCount / (float)maxitem <= 0.9)
        {
            tempColor = new Color(1f, 128f / 255f, 0f);
        }
        else
        {
            tempColor = Color.red;
        }

        // The count is wrapped in NGUI color markup; [-] restores the previous color before the
        // slash and the capacity.
        if (Item_Count_Label != null) Item_Count_Label.text = MessageStringManager.instance.FindMessageText(199033) + "[" + NGUITools.EncodeColor(tempColor) + "]" + ItemCount.ToString() + "[-]/" + maxitem.ToString();
    }

    /// <summary>
    /// Compares equipped weight against the character's capacity. Only weight strictly above
    /// capacity turns red, so weight equal to capacity stays white.
    /// </summary>
    public void SetItemWeigth()
    {
        // 최대 무게
        int Item_Weight = GetCharWeight();

        // 아이템 무게
        int ItemWeight = GetItemWeight();   // 착용중인 아이템 무게
        Color tempColor = new Color();

        if (Item_Weight < ItemWeight)
        {
            tempColor = Color.red;
        }
        else
        {
            tempColor = Color.white;
        }
        if (Item_Weigth_Label != null) Item_Weigth_Label.text = MessageStringManager.instance.FindMessageText(199034) + "[" + NGUITools.EncodeColor(tempColor) + "]" + ItemWeight.ToString() + "[-]/" + Item_Weight.ToString();
    }

    /// <summary>
    /// Sums int_Weigth over m_EquipItemList, so it reflects whichever list init or
    /// SetEquipItemContainer last set; an empty list gives 0.
    /// </summary>
    int GetItemWeight()
    {
        int Item_Weight = 0;

        foreach (CItem cItem in m_EquipItemList)
        {
            Item_Weight += cItem.pItemTemplateData.int_Weigth;
        }
        return Item_Weight;
    }

    /// <summary>
    /// 캐릭터 최대 무게
    /// </summary>
    /// <returns></returns>
    public int GetCharWeight()
    {
        int Item_Weight = 0;

        int Class_Weight = RegistrationCharacterManager.instance.m_CurSelectCharData.avatarTemplate.int_Weight;   // 클래스 기본 무게
        int Level_Weight = RegistrationCharacterManager.instance.m_CurSelectCharData.avatarLevelTemplate.int_Weight;     // 레벨 무게
        int Friend_Weight = DataMgr.instance.m_MyInfo.GetFriendNum();    // 친구 수 무게

        // Capacity adds the class base weight, the level weight and one point per friend. For
        // example, 50 + 20 with 7 friends gives 77.
        Item_Weight = Class_Weight + Level_Weight + Friend_Weight;
        return Item_Weight;
    }

    /// <summary>
    /// Clears all twelve slots, then places each equipped item by type and sub type. Items whose
    /// type or sub type matches no case stay unplaced.
    /// </summary>
    void SetData()
    {
        DefultItemSlot();
        bool check = false;

        foreach (CItem cItem in m_EquipItemList)
        {
             // The costume check stays on only if it was already on and some equipped item has
             // slot index 14; in every other case it is forced off.
             if (cItem.slotIndex == 14 && ObjectMgr.instance.Check_Box)
            {
                check = true;
            }
            switch (cItem.pItemTemplateData.int_ItemType)
            {
                case ITEM_TYPE.ITEM_TYPE_WEAPON:

                    m_WeaponSlot.SetItemData(cItem);

                    break;
                case ITEM_TYPE.ITEM_TYPE_ARMOR:

                    SetArmorData(cItem);

                    break;
                case ITEM_TYPE.ITEM_TYPE_ACCESSORY:

                    SetAccessoryData(cItem);

                    break;
                case ITEM_TYPE.ITEM_TYPE_COSTUME_WEAPON:
                case ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR:


                    m_CostumeSlot.SetItemData(cItem);
                    break;
            }           
        }
         // The chained assignment sets ObjectMgr.instance.Check_Box and the check box together;
         // CheckCostum then hands the box to ObjectMgr.
         m_CostumeSlot.m_CheckBox.isChecked = ObjectMgr.instance.Check_Box = check;
         ObjectMgr.instance.Check_Box = check;        

        CheckCostum();
    }

    /// <summary>
    /// Armor sub types map to the chest, helmet, pants and shoes slots; other sub types are not
    /// placed.
    /// </summary>
    void SetArmorData(CItem tempItem)
    {
        switch (tempItem.pItemTemplateData.int_ItemSubType)
        {
            case (short)ITEM_SUB_TYPE_ARMOR.CHEST:

                m_ArmorSlot.SetItemData(tempItem);

                break;
            case (short)ITEM_SUB_TYPE_ARMOR.HAIR:
                m_HelmeSlot.SetItemData(tempItem);

                break;
            case (short)ITEM_SUB_TYPE_ARMOR.REGS:
                m_PantsSlot.SetItemData(tempItem);

                break;
            case (short)ITEM_SUB_TYPE_ARMOR.FOOT:
                m_ShoesSlot.SetItemData(tempItem);

                break;
        }
    }

    void SetAccessoryData(CItem tempItem)
    {
        switch (tempItem.pItemTemplateData.int_ItemSubType)
        {
            case (short)ITEM_SUB_TYPE_ACCESSORY.NECKLACE:

                m_NecklaceSlot.SetItemData(tempItem);

                break;
            case (short)ITEM_SUB_TYPE_ACCESSORY.RING:

                m_RingSlot.SetItemData(tempItem);

                break;
            case (short)ITEM_SUB_TYPE_ACCESSORY.EARRING:

                m_EarringSlot.SetItemData(tempItem);

                break;
            case (short)ITEM_SUB_TYPE_ACCESSORY.BADGE:

                m_InsigniaSlot.SetItemData(tempItem);

                break;
            case (short)ITEM_SUB_TYPE_ACCESSORY.JEWEL:

                m_JewelSlot.SetItemData(tempItem);

                break;
            case (short)ITEM_SUB_TYPE_ACCESSORY.SCROLL:

                m_ScrollSlot.SetItemData(tempItem);

                break;
        }
    }

    /// <summary>
    /// Loads the item into the upgrade card that the upgrade button reads. A null item resets the
    /// card and puts it in its default selection instead.
    /// </summary>
    public void SelectItemSlot(CItem tempItem)
    {
        if( tempItem != null )
        {
            m_EquipItemSlot.SetItemData(tempItem);
        }
        else
        {
            m_EquipItemSlot.SetResetData();
            m_EquipItemSlot.DefultSelectItem();
        }
    }
    
    void ClickSlot(GameObject go)
    {
        SoundMgr.instance.UISoundPlay(2010);

        // During the ready tutorial every slot click is ignored after the sound plays. The buttons
        // below differ: they let a click through when the object has a CheckTouchButton child.
        if (GameTutorialManager.ActiveSingleton()
            && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
        {
            return;
        }

        EquipItem tempItem = go.GetComponent<EquipItem>();

		if (tempItem != null)
        {
            // The slot ID is stored even for an empty slot, so the equip button still passes this
            // slot's ID on.
            m_Select_ItemSlot_ID = tempItem.EquipItem_SlotID;

            // Both branches clear every highlight before marking the clicked slot, so exactly one
            // of the twelve boxes ends up highlighted. They differ only in what the upgrade card
            // shows.
            if (tempItem.GetItemData() != null)
            {
                HideSelectBox();
                SelectItemSlot(tempItem.GetItemData());
                tempItem.SelectBox(true);
            }
            else
            {
                HideSelectBox();
                SelectItemSlot(null);
                tempItem.SelectBox(true);
            }
        }
    }

    void HideSelectBox()
    {
        m_WeaponSlot.SelectBox(false);
        m_HelmeSlot.SelectBox(false);
        m_ArmorSlot.SelectBox(false);
        m_PantsSlot.SelectBox(false);
        m_ShoesSlot.SelectBox(false);
        m_CostumeSlot.SelectBox(false);
        m_NecklaceSlot.SelectBox(false);
        m_RingSlot.SelectBox(false);
        m_EarringSlot.SelectBox(false);
        m_InsigniaSlot.SelectBox(false);
        m_JewelSlot.SelectBox(false);
        m_ScrollSlot.SelectBox(false);
    }

    /// <summary>
    /// Both counts come from the selected character's quick slots.
    /// </summary>
    public void PotionCountLabel()
    {
        HP_CountLabel.text = HPItemCount().ToString();
        MP_CountLabel.text = MPItemCount().ToString();
    }

    int HPItemCount()
    {
        int ItemCount = 0;

        List<TQuickSlot> HPSlotList = QuickSlotMgr.instance.FindQuickSlotContainer(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN);

        foreach (TQuickSlot Potion in HPSlotList)
        {
            // Only the quick slot entry with index 14 counts. Its m_llValue is looked up as an
            // item, and that item's m_sItemCount is used. If several entries match, the last one
            // with an existing item wins; no match or a missing item gives 0.
            if (Potion.m_cIndex == 14)
            {
                CItem tempitem = ItemProcessManager.instance.FindItem(Potion.m_llValue);

                if (tempitem != null)
                {
                    ItemCount = tempitem.m_sItemCount;
                }
            }
        }
        return ItemCount;
    }

    int MPItemCount()
    {
        int ItemCount = 0;

        List<TQuickSlot> MPSlotList = QuickSlotMgr.instance.FindQuickSlotContainer(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN);

        foreach (TQuickSlot Potion in MPSlotList)
        {
            // Same lookup as HPItemCount, but for quick slot index 15.
            if (Potion.m_cIndex == 15)
            {
                CItem tempitem = ItemProcessManager.instance.FindItem(Potion.m_llValue);

                if (tempitem != null)
                {
                    ItemCount = tempitem.m_sItemCount;
                }
            }
        }
        return ItemCount;
    }

    /// <summary>
    /// Takes 0 to 255 color components and scales them to Unity's 0 to 1 range with full alpha. For
    /// example, 255, 128, 0 becomes (1, 0.502, 0, 1). A null label is skipped.
    /// </summary>
    void SetLabel(UILabel pUILabel, float Red, float Green, float Blue)
    {
        if (pUILabel != null)
        {
            Color Col = new Color();
            Col.r = Red / 255;
            Col.g = Green / 255;
            Col.b = Blue / 255;
            Col.a = 1;

            pUILabel.color = Col;
        }
    }
    void ClickCharData(GameObject go)
    {
        SoundMgr.instance.UISoundPlay(2000);
        // In the ready tutorial, the toggle only proceeds for an object that has a
        // CheckTouchButton child.
        if (GameTutorialManager.ActiveSingleton()
            && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
        {
            GameObject pCheckTouchButton = Util.FindChildObjectFromParent(go, "CheckTouchButton");
            if (pCheckTouchButton == null)
            {
                return;
            }
        }
        // Opening the stat panel hides the equipment slots and fills the six stat rows. Closing it
        // restores the slots and redraws the highlight for the stored slot ID.
        if( m_ClickCharData == false )
        {
            m_Slot_Item.SetActiveRecursively(false);
            m_Slot_CharData.SetActiveRecursively(true);
            m_ClickCharData = true;
            CreateCharData();
        }
        else
        {
            m_Slot_Item.SetActiveRecursively(true);
            m_Slot_CharData.SetActiveRecursively(false);
            m_ClickCharData = false;
            HideSelectBox();
            SetSelectSlotBox();
        }
    }

    void SetSelectSlotBox()
    {
        // Only the weapon, hair, chest, regs, foot and costume IDs highlight a box again. Any
        // other stored ID leaves all boxes cleared after HideSelectBox.
        switch (m_Select_ItemSlot_ID)
        {
            case EQUIP_SLOT_ID.EQUIP_SLOT_WEAPON:
                m_WeaponSlot.SelectBox(true);
                break;
            case EQUIP_SLOT_ID.EQUIP_SLOT_HAIR:
                m_HelmeSlot.SelectBox(true);
                break;
            case EQUIP_SLOT_ID.EQUIP_SLOT_CHEST:
                m_ArmorSlot.SelectBox(true);
                break;
            case EQUIP_SLOT_ID.EQUIP_SLOT_REGS:
                m_PantsSlot.SelectBox(true);
                break;
            case EQUIP_SLOT_ID.EQUIP_SLOT_FOOT:
                m_ShoesSlot.SelectBox(true);
                break;
            case EQUIP_SLOT_ID.EQUIP_SLOT_COSTUME:
                m_CostumeSlot.SelectBox(true);
                break;
        }
    }

    /// <summary>
    /// Each row recomputes the item bonuses by itself before showing its stat.
    /// </summary>
    void CreateCharData()
    {
        m_AtkData.CreateDataSlot(ABILITY_TYPE.ATK);
        m_DefData.CreateDataSlot(ABILITY_TYPE.DEF);
        m_CriData.CreateDataSlot(ABILITY_TYPE.CRI);
        m_HitData.CreateDataSlot(ABILITY_TYPE.HIT);
        m_MaxHPData.CreateDataSlot(ABILITY_TYPE.MAX_HP);
        m_MaxMPData.CreateDataSlot(ABILITY_TYPE.MAX_MP);
    }

    void DefultItemSlot()
    {
        m_WeaponSlot.SlotDefultState();             // 무기
        m_HelmeSlot.SlotDefultState();              // 투구
        m_ArmorSlot.SlotDefultState();              // 갑주
        m_PantsSlot.SlotDefultState();              // 하의
        m_ShoesSlot.SlotDefultState();              // 신발
        m_CostumeSlot.SlotDefultState();            // 코스튬
        m_NecklaceSlot.SlotDefultState();           // 목걸이
        m_RingSlot.SlotDefultState();               // 반지
        m_EarringSlot.SlotDefultState();            // 귀걸이 
        m_InsigniaSlot.SlotDefultState();           // 휘장 
        m_JewelSlot.SlotDefultState();              // 보옥
        m_ScrollSlot.SlotDefultState();             // 부적
    }

    /// <summary>
    /// Stores the caller's list by reference. Labels and slots are not refreshed by this call.
    /// </summary>
    public void SetEquipItemContainer(List<CItem> List)
    {
        m_EquipItemList = List;
    }

	public void Click_Item_Equip_Btn(GameObject go)
	{
        SoundMgr.instance.UISoundPlay(2001);

        // In the ready tutorial, the press counts only for an object with a CheckTouchButton
        // child, and it is then reported to the tutorial as the item change step.
        if (GameTutorialManager.ActiveSingleton())
        {
            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
            {
                GameObject pCheckTouchButton = Util.FindChildObjectFromParent(go, "CheckTouchButton");
                if (pCheckTouchButton == null)
                {
                    return;
                }
                GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelItemChageButton);
            }
        }

        // The stored slot ID is handed to Ready_For_Game's SelectSlotOpenInven; nothing happens if
        // that component is not found.
        Ready_For_Game pUIComponent = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
        if (pUIComponent != null )
        {
            pUIComponent.SelectSlotOpenInven(m_Select_ItemSlot_ID);
        }
	}

    public void Click_PotionChange(GameObject go)
    {
        SoundMgr.instance.UISoundPlay(2000);
        // Tutorial gating works as on the equip button, but it reports the potion select step
        // instead.
        if (GameTutorialManager.ActiveSingleton())
        {
            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
            {
                GameObject pCheckTouchButton = Util.FindChildObjectFromParent(go, "CheckTouchButton");
                if (pCheckTouchButton == null)
                {
                    return;
                }
                GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_PotionSelectButton);
            }
        }

        Ready_For_Game pUIComponent = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
		if (pUIComponent != null)
		{
            pUIComponent.ChangePotion();
		}
    }
    void Update()
    {
        // Copies the costume check box into ObjectMgr every frame while this component updates, so
        // the box's state is the one ObjectMgr sees.
        ObjectMgr.instance.Check_Box = m_CostumeSlot.m_CheckBox.isChecked;
    }
    /// <summary>
    /// 강화 버튼
    /// </summary>
    /// <param name="go"></param>
    void Click_Item_Strength_Btn(GameObject go)
    {
        SoundMgr.instance.UISoundPlay(2000);
        CItem m_SelectItem = null;

        // 튜토리얼
        if (GameTutorialManager.ActiveSingleton()
            && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
        {
            GameObject pCheckTouchButton = Util.FindChildObjectFromParent(go, "CheckTouchButton");
            if (pCheckTouchButton == null)
            {
                return;
            }
        }
        // Acts on the item currently shown in the upgrade card; an empty card ends the click here.
        m_SelectItem = m_EquipItemSlot.m_SlotItemData;

        if( m_SelectItem == null )
        {
            return;
        }
		GUIBottomMenuBar GUIBlind = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
		if (GUIBlind == null)
		{
			Debug.LogError("GUIBottomMenuBar == null");
			return;
		}

		// The upgrade dialog is opened through the bottom menu bar first. GUIItemUpgrade is looked
		// up afterwards and receives the item with CHARINFO as its second argument.
		GUIBlind.OpenDialog(OPEN_DIALOG_TYPE.ITEMUPGRADE);

		GUIItemUpgrade pUIComponent = NGUIMgr.instance.FindUIComponent("GUIItemUpgrade") as GUIItemUpgrade;
		if (pUIComponent == null)
		{
			Debug.LogError("GUIItemUpgrade == null");
			return;
		}
        pUIComponent.SetData(m_SelectItem, OPEN_DIALOG_TYPE.CHARINFO);
    }
	public void CheckCostum()
	{
        // Hands the costume check box to ObjectMgr only when both the slot and its box are set.
        if (m_CostumeSlot != null && m_CostumeSlot.m_CheckBox != null)
        {
            ObjectMgr.instance.CheckCostum(m_CostumeSlot.m_CheckBox);
        }
	}
}
