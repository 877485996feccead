/*
 * Keeps a newest-first list of dungeon pickups and shows them in a grid of InvenItemSlot rows that
 * grows one row at a time. RefreshUIItem matches the rows to the list and updates the inventory
 * count. The panel can be toggled until SetDungeonClear(true) locks it. Leaving the dungeon zone
 * clears the list and destroys the rows, and grade 2 items can be sold together after a
 * confirmation box.
 */
using UnityEngine;
using System.Collections.Generic;

public class StagePickUpItem : MonoBehaviour {

	public GameObject m_ItemPerfab;
	
	public UIDraggablePanel m_UIListPanel;
	public UIGrid			m_UIGrid;
	
	public CustomUILabel	m_UIName;
	public CustomUILabel	m_UIItemSell;
	public UILabel			m_UIInvenItemCount;
	
	private List<CItem> m_listStagePickUpItem = new List<CItem>();
	public List<InvenItemSlot>	m_ListItem = new List<InvenItemSlot>();
	
	public Vector3 m_vScale = new Vector3(0.0f, 0.0f, 0.0f);
	
	private bool m_bShow;
	private bool m_bDungeonClear;
	private int	m_iItemSellCount;
	
	void Awake() 
	{
		gameObject.SetActiveRecursively(false);
		Color UpMessageColor = new Color(226 / 255f, 202 / 255f, 149 / 255f);
		// The title is wrapped in NGUI colour markup: the encoded colour in brackets starts the
		// colour and [-] ends it.
		m_UIName.text = "[" + NGUITools.EncodeColor(UpMessageColor) + "]" + MessageStringManager.instance.FindMessageText(199099) + "[-]";
		m_UIItemSell.text = MessageStringManager.instance.FindMessageText(199100);
	}

	public void SetStagePickUpItem(CItem kPickUpItem)
	{
		if ( kPickUpItem == null)
		{
			Debug.LogError("Stage Pick Up Item is NULL !!!!!!!!!!!!");
			return;
		}	
	
		// Only dungeon pickups that are neither consumables nor gold are listed; any other pickup
		// is ignored without a refresh.
		if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Dungeon &&
			kPickUpItem.pItemTemplateData.int_ItemType != ITEM_TYPE.ITEM_TYPE_CONSUMPTION  &&
			kPickUpItem.pItemTemplateData.int_ItemType != ITEM_TYPE.ITEM_TYPE_GOLD ) 
		{
			// Inserting at index 0 keeps the newest pickup in the first row.
			m_listStagePickUpItem.Insert(0, kPickUpItem);
			
			// Each call adds one item, so adding one row whenever items outnumber rows keeps the
			// row count at least the item count.
			if (m_listStagePickUpItem.Count > m_ListItem.Count) // 최대개수 넘어섰음, 등록슬롯추가.
				AddPickUpItemList();
			
			RefreshUIItem();
		}
	}
	void AddPickUpItemList()
	{
		GameObject kTempObj = NGUITools.AddChild(m_UIGrid.gameObject, m_ItemPerfab);
		
	    if (kTempObj == null)
	    {
	        Debug.LogError("kTempObj == null");
	        return;
	    }		
		
		kTempObj.transform.parent = m_UIGrid.transform;
		kTempObj.transform.localScale = m_vScale;	
		
		InvenItemSlot kTempItem = kTempObj.GetComponent("InvenItemSlot") as InvenItemSlot;
		
		m_ListItem.Add(kTempItem);
	}
	
	public void InvenItemCount()
	{
		if( m_UIInvenItemCount != null)
		{
			// The count is shown against a fixed 80. Up to 70% is white, up to 90% orange and
			// above that red: 56 items give 0.7 and white, 57 give about 0.71 and orange, and 73
			// give about 0.91 and red.
			int maxItemCount = 80;
			int currentInvenItemCount = ItemProcessManager.instance.InventoryItemContainer.Count;
			
			Color color = new Color();
			
	        if (((double)currentInvenItemCount / maxItemCount <= 0.7))
			{			
				color = Color.white;
			}
	        else if (((double)currentInvenItemCount / maxItemCount <= 0.9))
			{
			    color = new Color(1.0f, 128 / 255f, 0.0f);
			}
	        else		
			{
			    color = Color.red;
			}
			
			m_UIInvenItemCount.text = "[" + NGUITools.EncodeColor(color) + "]" + currentInvenItemCount + "[-]/" + maxItemCount;
		}	
	}
	
	void RefreshUIItem()
	{		
		InvenItemCount();
		
		// Rows beyond the item count are hidden, working back from the end. With 5 rows and 3
		// items, rows 0 to 2 are shown and filled, and rows 4 and 3 are hidden.
		for (int i = 0 ; i < m_listStagePickUpItem.Count;i++) {
			ActiveListItem(i);
		}	
		
		int tmp_listItemnum = m_ListItem.Count;
		while (tmp_listItemnum > m_listStagePickUpItem.Count)
		{
			DeActiveListItem(--tmp_listItemnum);
		}
		
		for (int i = 0 ; i < m_listStagePickUpItem.Count;i++) {
			m_ListItem[i].SetItemData(m_listStagePickUpItem[i]);
		}	
		
		// The grid is laid out again and the scroll panel reset, so hidden rows leave no gaps and
		// the list returns to its start.
		m_UIGrid.Reposition();
		m_UIListPanel.ResetPosition();
	}
	void ActiveListItem(int index)
	{
		m_ListItem[index].gameObject.SetActiveRecursively(true);
	}
	
	void DeActiveListItem(int index)
	{
		m_ListItem[index].gameObject.SetActiveRecursively(false);
	}
	
	void ClickClose()
	{
		m_bShow = false;
		gameObject.SetActiveRecursively(false);
		SoundMgr.instance.UISoundPlay(2003);
	}
	
	public void ShowPickItemList()
	{
		if (m_bDungeonClear)
			return;
		
		m_bShow = !m_bShow;
		
		gameObject.SetActiveRecursively(m_bShow);
		
		RefreshUIItem();
	}
	
	//Zone_BaseData.ZoneType.Dungeon 던전 아닐때 Clear
	public void DeletePickUpItem()
	{
		// Runs only outside a dungeon zone. The rows are destroyed, so the next pickup builds the
		// grid again from one row, and the dungeon-clear lock is released.
		if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType != Zone_BaseData.ZoneType.Dungeon)
		{
			m_listStagePickUpItem.Clear();
			ClickClose();
			
			AllDeleteItemList();
			
			RefreshUIItem();	
			
			m_bDungeonClear = false;
		}
	}
	
	public void AllDeleteItemList()
	{
		if(m_ListItem == null)
			return;
		
		
		foreach(var socket in m_ListItem)
		{
			NGUITools.Destroy(socket.gameObject);
		}	
		
		m_ListItem.Clear();
	}
	
	public void SetDungeonClear(bool bClear)
	{
		m_bDungeonClear = bClear;
		if (m_bDungeonClear)
		{
			ClickClose();	
		}		
	}	
	
	void OnClickItemSell()
	{
		SoundMgr.instance.UISoundPlay(2001);
		
		m_iItemSellCount = 0;
		// Counts grade 2 entries only to decide whether to ask. The box's left button is set to
		// OnStageItemSell, with this object as data.
		for (int i = m_listStagePickUpItem.Count; i > 0; i--)
		{
			if( m_listStagePickUpItem[i -1].ItemGrade == 2 )
			{
				m_iItemSellCount++;
			}
		}
		
		if (m_iItemSellCount != 0)
		{			
			GUIMessageBoxElementAddMessageString kNoticeMsgBoxAlameEdge = new GUIMessageBoxElementAddMessageString();
			
			kNoticeMsgBoxAlameEdge.m_Type			= GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
            kNoticeMsgBoxAlameEdge.m_DelayTime      = 0.0f;
			kNoticeMsgBoxAlameEdge.m_TitleMessageID = 135001;
			kNoticeMsgBoxAlameEdge.m_LeftFuncName   = "OnStageItemSell";
            kNoticeMsgBoxAlameEdge.m_RightFuncName  = "OnNormal_CANCEL";
			kNoticeMsgBoxAlameEdge.m_MessageString  = MessageStringManager.instance.FindMessageText(135002);
            kNoticeMsgBoxAlameEdge.m_DataObject     = gameObject;
			
			NGUIMgr.OpenMessageBox(kNoticeMsgBoxAlameEdge);	
		}
	}
	
	public void OnItemSell()
	{
		m_iItemSellCount = 0;
		// Walks from the end so RemoveAt never shifts an entry not yet visited. For grades
		// [2,1,2], index 2 and then index 0 are sold and removed, leaving [1] and a count of 2.
		for (int i = m_listStagePickUpItem.Count; i > 0; i--)
		{
			if( m_listStagePickUpItem[i -1].ItemGrade == 2 )
			{
				MessageGenerator.instance.ReqSellItem(m_listStagePickUpItem[i -1]);
				m_listStagePickUpItem.RemoveAt(i -1);
				m_iItemSellCount++;
			}
		}
		
		RefreshUIItem();
		
		if (m_iItemSellCount != 0)
		{
			ItemSellMessage();
		}
		
		SoundMgr.instance.UISoundPlay(2001);
	}			
		
	public void ItemSellMessage()
	{
		string messageStr = string.Empty;
		
		MessageStringData sellMessage = MessageStringManager.instance.FindMessageTemplate(103144);
		
		if (sellMessage == null)
		{
			UnityEngine.Debug.LogError("Not found MessageStringData : 103144");
			return;
		}
		
		// The message template's format text is filled in with the number of items just sold.
		messageStr = string.Format(sellMessage.text_String, m_iItemSellCount);
		
		HUDMessage hudMessage = NGUIMgr.instance.FindUIComponent( "HUDMessage" ) as HUDMessage;
		if (hudMessage == null)
		{
			UnityEngine.Debug.LogError("Not found HUDMessage");
			return;
		}
		
		hudMessage.AddMessage(messageStr, -1, 0, "-1", -1.0f);
	}
}
