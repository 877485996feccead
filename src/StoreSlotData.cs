/*
 * Drives one store category slot button: its icon, an optional owned-count label, a selection
 * frame, and a flag for whether the slot has several gacha choices. SetData stores the slot row
 * and the button target, then fills each part; buff slot types show the owned count of their
 * linked item, and raid-ticket slots show the ticket count. SetBuffItemCount and
 * SetRaidTicketCount are public and read the player's current data on each call.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoreSlotData : MonoBehaviour
{
	public UISprite m_SlotItemImage;
	public UILabel m_SlotItemCount;
	public UISprite m_SelectImage;
	public UIButtonMessage m_ButtonMsg;
	public Store_SlotData m_SlotData;
	public bool m_bIsOpenPopup;
	public bool m_bIsSelect;
    /// <summary>
    /// Not assigned in this class; SetData reads it to pick which count, if any, to fill in.
    /// </summary>
    public STORE_SLOT_TYPE m_eSlotType = STORE_SLOT_TYPE.NONE;

    public void SetData(Store_SlotData data, GameObject targetObject)
    {
        // A null row hides the count and leaves the previous slot data and target as they were.
        if (data == null)
        {
            m_SlotItemCount.enabled = false;
            return;
        }
        m_SlotData = data;
        m_ButtonMsg.target = targetObject;

        SetIsOpenPopup();
        SetItemCount();
        SetItemImage(data.text_SlotIconAtlasesBaseName, data.text_SlotIconAtlasesName);

        if (m_eSlotType == STORE_SLOT_TYPE.HPINCREASE ||
            m_eSlotType == STORE_SLOT_TYPE.MPINCREASE ||
            m_eSlotType == STORE_SLOT_TYPE.ATTACKINCREASE)
        {
            SetInitBuffItemCount();
        }
        else if(m_eSlotType == STORE_SLOT_TYPE.RAIDTICKET)
        {
            SetRaidTicketCount();
        }
    }
	/// <summary>
	/// m_bIsOpenPopup is true only when the gacha type list for this store and slot has two or more
	/// entries; a null or single-entry list clears it.
	/// </summary>
	void SetIsOpenPopup()
	{
        List<Store_BaseData> GachaTypeTmpList = Store_BaseDataManager.instance.GetGachaTypeList(m_SlotData.int_StoreTID,m_SlotData.int_SlotTID);
        if (GachaTypeTmpList == null)
        {
            m_bIsOpenPopup = false;
            return;
        }

        if (GachaTypeTmpList.Count < 2)
        {
            m_bIsOpenPopup = false;
            return;
        }

        m_bIsOpenPopup = true;
	}
    /// <summary>
    /// Assigns the atlas from the named icon prefab and enables the sprite with ImageName; a
    /// missing prefab logs an error and leaves the image as it was.
    /// </summary>
    void SetItemImage(string AtlasName, string ImageName)
	{
        GameObject PrefabObject = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
        if (PrefabObject == null)
        {
            Debug.LogError("Not Found IconPrefab");
            return;
        }
        UIAtlas TmpAtlas = PrefabObject.GetComponent<UIAtlas>();
		m_SlotItemImage.atlas = TmpAtlas;
        m_SlotItemImage.enabled = true;
        m_SlotItemImage.spriteName = ImageName;
	}
    /// <summary>
    /// Hides the count; the type-specific setters called later in SetData re-enable it when there
    /// is something to show.
    /// </summary>
    void SetItemCount()
	{
        m_SlotItemCount.enabled = false;
	}
	public void SetSelectImage(bool flag)
	{
		m_bIsSelect = flag;
		m_SelectImage.enabled = flag;
		m_SelectImage.MakePixelPerfect();
	}

    /// <summary>
    /// Finds the player's buff item matching the first store row linked to this slot, looked up in
    /// store 1001 with the slot TID cast to a slot type, and shows its count when above zero. The
    /// text starts at "0" but stays hidden, so a missing or zero item shows nothing.
    /// </summary>
    void SetInitBuffItemCount()
    {
        m_SlotItemCount.text = "0";

        List<Store_BaseData> LinkDataList = Store_BaseDataManager.instance.GetSlotLinkList(1001, (STORE_SLOT_TYPE)m_SlotData.int_SlotTID);
        List<TBuffItem> BuffList = DataMgr.instance.m_MyInfo.GetBuffItemList();

        foreach(TBuffItem data in BuffList)
        {
            if(data.m_nItemTID == LinkDataList[0].int_ItemTId)
            {
                int ItemCount = data.m_sItemCount;
                if (ItemCount > 0)
                {
                    m_SlotItemCount.enabled = true;
                    m_SlotItemCount.text = ItemCount.ToString();
                }
                return;
            }
        }
    }

    /// <summary>
    /// Sets the text from the matching buff item and toggles visibility by count; if the player has
    /// no matching item the label is left unchanged.
    /// </summary>
    public void SetBuffItemCount()
    {
        List<Store_BaseData> LinkDataList = Store_BaseDataManager.instance.GetSlotLinkList(1001, (STORE_SLOT_TYPE)m_SlotData.int_SlotTID);
        List<TBuffItem> BuffList = DataMgr.instance.m_MyInfo.GetBuffItemList();

        // 해당 아이템이 있는지 없는지 체크한다
        foreach (TBuffItem data in BuffList)
        {
            if (data.m_nItemTID == LinkDataList[0].int_ItemTId)
            {
                int ItemCount = data.m_sItemCount;
                m_SlotItemCount.text = ItemCount.ToString();

                if (ItemCount > 0)
                {
                    m_SlotItemCount.enabled = true;
                }
                else
                {
                    m_SlotItemCount.enabled = false;
                }

                return;
            }
        }
    }

    /// <summary>
    /// Shows the raid ticket count, hidden at zero or below.
    /// </summary>
    public void SetRaidTicketCount()
    {
        short RaidTicket = DataMgr.instance.m_MyInfo.GetRaidTicket();
        m_SlotItemCount.text = RaidTicket.ToString();

        if(RaidTicket > 0)
        {
            m_SlotItemCount.enabled = true;
        }
        else
        {
            m_SlotItemCount.enabled = false;
        }
    }
}
