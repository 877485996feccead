/*
 * Pops up a list of candidates for a quick slot: either the selected character's learned skills or
 * the consumable items in the inventory. Open builds m_ListData, resizes the pooled rows in
 * m_ListItem to the same count and binds them. It then preselects the row matching the inventory
 * item or skill selected elsewhere. Picking a row hands its entry to m_SlotManager. CloseWindow
 * plays the hide animation, empties both lists and resets the slot manager, and Update deactivates
 * the object once the hide animation ends or a one-second timer runs out.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuickRegisterList : MonoBehaviour
{
	public enum eANITYPE
	{
		eANITYPEE_Common,
		eANITYPE_Hide,
	}
	private bool ISOpenWindow;
	public bool GetIsOpenWindow(){return ISOpenWindow;}
	private void SetIsOpenWindow(bool IsOpen){ISOpenWindow = IsOpen;}
	
	private SLOT_ITEM_TYPE m_CurSlotType;
	public GameObject m_prefabListItem;
	public UIGrid m_List_UIGrid;
	public UIDraggablePanel m_SlotPanel;
	public LinkSlotManager m_SlotManager;
	public NewCharQuickSlot m_QuickSlotPage;
	/// <summary>
	/// Kept parallel to m_ListItem: entry i belongs to the row named i.
	/// </summary>
	private List<TQuickSlot> m_ListData = new List<TQuickSlot>();
	private List<GameObject> m_ListItem = new List<GameObject>();	//슬롯을 미리 만들어놓고 사용하자. 
	/// <summary>
	/// Seconds counted by IsPlayAnimation while the closed window waits to deactivate.
	/// </summary>
	private float fCloseWindowTime;
	public void Open(SLOT_ITEM_TYPE SlotType)
	{
		m_CurSlotType = SlotType;
		gameObject.SetActiveRecursively(true);

		PlayAnimation(eANITYPE.eANITYPEE_Common);
		SetIsOpenWindow(true);
		
		//데이터를 생성.
		SetItemData();

		// A selected inventory item takes priority over the current skill-learn data. The match
		// compares m_llValue, which holds an item UUID or a skill key depending on which list was
		// built.
		if( ItemProcessManager.instance.SelectInvenItem != null)
		{
			for (int i = 0 ; i < m_ListItem.Count; ++i)
			{
				if( m_ListData[i].m_llValue == ItemProcessManager.instance.SelectInvenItem.m_llItemUUID)
				{
					ClickSelectItem(m_ListItem[i]);
					break;
				}
			}
		}
		else if( Character_SkillLearnDataManager.instance.m_Current_SkilLearnData != null)
		{
			for (int i = 0 ; i < m_ListItem.Count; ++i)
			{
				
				if( m_ListData[i].m_llValue == Character_SkillLearnDataManager.instance.m_Current_SkilLearnData.int_KeyTID)
				{
					ClickSelectItem(m_ListItem[i]);
					break;
				}
			}
		}
	}

	private void ClickCloseWindow(GameObject go)
	{
		CloseWindow();
	}

	private void ClickSelectItem(GameObject go)
	{
		// AddListItem names each row by its index, so clicking row "2" registers m_ListData[2],
		// and only that row keeps its highlight.
		int index= int.Parse(go.name);

		for (int i = 0 ; i < m_ListItem.Count; ++i)
		{
			RegisterItem ri = m_ListItem[i].GetComponent<RegisterItem>();
			if( index == i)
			{
				m_SlotManager.SetRegisterData(m_ListData[i]);
				ri.SetSelectIcon(true);
			}
			else
			{
				ri.SetSelectIcon(false);
			}
		}
	}
	public void CloseWindow()
	{
		PlayAnimation(eANITYPE.eANITYPE_Hide);
		SetIsOpenWindow(false);
		ClearListItem();
		m_SlotManager.SetRegisterData(null);
		m_SlotManager.SetSlotState(QUICK_SLOT_STATE.NORMAL);
	}

	private void PlayAnimation(eANITYPE Mode)
	{
		string AnimationName = string.Empty;
		switch(Mode)
		{
		case eANITYPE.eANITYPEE_Common:
		{
			AnimationName= "MySkillList_Common";	
		}break;
		case eANITYPE.eANITYPE_Hide:
		{
			AnimationName= "MySkillList_Hide";	
		}break;
		}
		
		if(gameObject.animation)
		{
			gameObject.animation.wrapMode = WrapMode.ClampForever;
			gameObject.animation.CrossFade(AnimationName);
		}

	}

	private bool IsPlayAnimation(eANITYPE Mode)
	{
		string AnimationName = string.Empty;
		switch(Mode)
		{
		case eANITYPE.eANITYPEE_Common:
		{
			AnimationName= "MySkillList_Common";	
		}break;
		case eANITYPE.eANITYPE_Hide:
		{
			AnimationName= "MySkillList_Hide";	
		}break;
		}
		// Update calls this only while the window is closed. Past one second it reports false even
		// if the animation is still playing, then restarts the count. Time under one second
		// carries into the next close.
		fCloseWindowTime += Time.deltaTime;
		if(fCloseWindowTime > 1.0f)
		{
			fCloseWindowTime = 0.0f;
			return false;
		}
		return gameObject.animation.IsPlaying(AnimationName);
	}

	//데이터는 인벤토리에 들어있는 아이템 데이터. 
	private void SetItemData()
	{
		m_ListData.Clear();

		//슬롯정보를 만들어서 m_ListData에 넣어줍시다.
		if( m_CurSlotType == SLOT_ITEM_TYPE.SLOT_TYPE_SKILL)
		{
			// Builds one entry per skill in the character's dictionary, valued by its key; the
			// item branch keeps consumables only and stores their UUIDs. For other slot types the
			// list stays empty and the rows are not rebuilt.
			long CharSerial = RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN;
			Dictionary<int, CSkill>SkillDic = SkillDataMgr.instance.FindDicBySerialNum(CharSerial);

			foreach(KeyValuePair<int, CSkill> item in SkillDic)
			{
				TQuickSlot que = new TQuickSlot();
				que.m_cType = (sbyte)SLOT_ITEM_TYPE.SLOT_TYPE_SKILL;
				que.m_llValue = item.Key;
				m_ListData.Add(que);
			}
			SetListItem();

		}
		else if( m_CurSlotType == SLOT_ITEM_TYPE.SLOT_TYPE_ITEM)
		{
			foreach (CItem item in ItemProcessManager.instance.InventoryItemContainer) //인벤토리에 있는 아이템th을 
			{
				if( item.pItemTemplateData.int_ItemType !=  ITEM_TYPE.ITEM_TYPE_CONSUMPTION )continue;
				TQuickSlot que = new TQuickSlot();
				que.m_cType = (sbyte)SLOT_ITEM_TYPE.SLOT_TYPE_ITEM;
				que.m_llValue = item.llItemUUID;
				m_ListData.Add(que);
			}	
			SetListItem();
		}
	}

	private void AddListItem(int index)
	{
		GameObject add = NGUITools.AddChild(m_List_UIGrid.gameObject,m_prefabListItem);
		if(add == null)
		{
			Debug.LogError("add == null");
			return;
		}
		add.transform.parent = m_List_UIGrid.transform;
		add.transform.localPosition = new Vector3(0.0f, 0.0f,-6);
		add.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		// ClickSelectItem parses this name back into the index.
		add.name = index.ToString();
		
		m_ListItem.Add(add);
		
	}
	private void DeleteListItem(int index)
	{
		NGUITools.Destroy(m_ListItem[index]);
		m_ListItem.RemoveAt(index);
	}
	
	private void ClearListItem()
	{
		if(m_ListItem == null)return;
		foreach (GameObject obj in m_ListItem)
		{	
			UnityEngine.Object.Destroy (obj);
		}
		m_ListItem.Clear();
		m_ListData.Clear();
	}
	
	private void SetListItem()
	{
		if(m_ListData == null)return;
		// For example, 3 rows and 5 entries adds rows "3" and "4". With 5 rows and 2 entries, rows
		// 4, 3 and 2 are deleted from the end, so the remaining names still equal their indices.
		if(m_ListData.Count != m_ListItem.Count)
		{
			if(m_ListData.Count > m_ListItem.Count)
			{
				for (int i= m_ListItem.Count ; i < m_ListData.Count; ++i)
				{
					AddListItem(i);
				}
			}
			else
			{
				for (int i= m_ListItem.Count ; i > m_ListData.Count;)
				{
					DeleteListItem(--i);
				}
			}
		}
		
		for (int i= 0 ; i < m_ListItem.Count; ++i)
		{
			RegisterItem ri = m_ListItem[i].GetComponent<RegisterItem>();
			ri.SetItemData(m_ListData[i], gameObject);
		}
		m_List_UIGrid.Reposition();
		m_SlotPanel.ResetPosition();
	}

	private void Update() 
	{
		// Once the object is deactivated it stops receiving Update, so this runs only until the
		// first frame the hide has finished.
		if(GetIsOpenWindow() == false && IsPlayAnimation(eANITYPE.eANITYPE_Hide)== false)
		{
			gameObject.SetActiveRecursively(false);
			
			//2번 이상떠버릴경우 닫혀짐.
			if(m_QuickSlotPage.m_CurState == QUICKSLOTPAGE.BUTTON)
			{
				m_QuickSlotPage.CloseQuickSlot();
			}
		}
	}

	private void OnDestroy()
	{
		m_prefabListItem= null;
		m_List_UIGrid = null;
		m_SlotPanel = null;
		ClearListItem();
	}



}
