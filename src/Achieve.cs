/*
 * Drives the achievement window, which switches between a contents panel and a list panel. Open
 * shows or hides the whole window, and when showing it Open_Init picks the panel: CONTENT replays
 * the contents panel and refreshes its markers, while LIST clears the stored quest list and shows
 * the list panel. Each category handler switches to the list and requests quests with its own
 * category number. AckSetDataList hands a UI type to the list panel. AchieveContents reads
 * m_NewQuestCheck and may clear it.
 */
using UnityEngine;

public class Achieve : MonoBehaviour
{
    public GameObject m_AchieveContents;
	public GameObject m_AchieveList;
	public GameObject m_BacBlock;
	
	public AchieveContents m_ContentsInfo;
	public AchieveList m_ListInfo;
	
	private bool m_NewQuestCheck = false;
	
	
	void Start()
	{
		// The window starts hidden, and Open(true, ...) is what shows it.
		this.gameObject.SetActiveRecursively(false);
	}
	
	void OnDestroy()
	{
		m_AchieveContents = null;
		m_AchieveList = null;
		
		m_ContentsInfo = null;
		m_ListInfo = null;
	}
	
	public void Open(bool Flag, ACHIEVEOPENTYPE OpenType)
	{
		this.gameObject.SetActiveRecursively(Flag);
		if(Flag)
		{
			Open_Init(OpenType);
		}
	}
	
	/// <summary>
	/// Open has just activated every child recursively, so the CONTENT case must hide the list
	/// panel again. The contents panel stays active from that call.
	/// </summary>
	void Open_Init(ACHIEVEOPENTYPE OpenType)
	{
		switch(OpenType)
		{
		case ACHIEVEOPENTYPE.CONTENT:
			m_AchieveList.SetActiveRecursively(false);
			m_ContentsInfo.SetData_Content();
			break;
		case ACHIEVEOPENTYPE.LIST:
			// The stored quest list is cleared before each category request is sent, so entries
			// from a previously viewed category are dropped.
			Quest_BaseDataManager.instance.Clear_MyfQuestList();
			m_AchieveContents.SetActiveRecursively(false);
			m_AchieveList.SetActiveRecursively(true);
			break;
		}
	}
	
	public void Set_NewQuestCheck(bool Flag)
	{
		// The flag is stored before the zone check, so it is kept outside a town or when the
		// bottom menu bar is missing. Only in a town zone is it also passed to the bar.
		m_NewQuestCheck = Flag;
		
		if(MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
		{
			GUIBottomMenuBar refPointGuiBottomMenuBar = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
			if (refPointGuiBottomMenuBar == null)
			{
				Debug.LogError("GUIBottomMenuBar is null");
				return;
			}
			refPointGuiBottomMenuBar.NewAchieve_Hidden(Flag);
		}
	}
	
	public bool Get_NewQuestCheck()
	{
		return m_NewQuestCheck;
	}
	
	//////////////////////////////////////////////////////////////////////////////////
	//>> UI Event
	//////////////////////////////////////////////////////////////////////////////////
    void Click_CloseBtn(GameObject Obj)
    {
		SoundMgr.instance.UISoundPlay(2003);
		m_ListInfo.m_TweenPostion.Reset();
		// Opening with false only hides the window and skips Open_Init, so NONE is never switched
		// on.
		Open(false, ACHIEVEOPENTYPE.NONE);
    }
	
	void Click_BackBtn(GameObject Obj)
    {
		SoundMgr.instance.UISoundPlay(2001);
		m_ListInfo.m_TweenPostion.Reset();
		Open(true, ACHIEVEOPENTYPE.CONTENT);
    }
	
	void Click_DailyEvent()
	{		
		SoundMgr.instance.UISoundPlay(2000);

		Open_Init(ACHIEVEOPENTYPE.LIST);
		MessageGenerator.instance.ReqQuestList(1);
	}
	
	void Click_Advanture()
	{
		SoundMgr.instance.UISoundPlay(2000);

		Open_Init(ACHIEVEOPENTYPE.LIST);
		MessageGenerator.instance.ReqQuestList(2);
	}
	
	void Click_Monster()
	{
		SoundMgr.instance.UISoundPlay(2000);

		Open_Init(ACHIEVEOPENTYPE.LIST);
		MessageGenerator.instance.ReqQuestList(3);
	}
	
	void Click_Item()
	{
		SoundMgr.instance.UISoundPlay(2000);

		Open_Init(ACHIEVEOPENTYPE.LIST);
		MessageGenerator.instance.ReqQuestList(4);
	}
	
	void Click_Challenge()
	{
		SoundMgr.instance.UISoundPlay(2000);

		Open_Init(ACHIEVEOPENTYPE.LIST);
		MessageGenerator.instance.ReqQuestList(5);
	}
	
	void Click_Social()
	{
		SoundMgr.instance.UISoundPlay(2000);
		Open_Init(ACHIEVEOPENTYPE.LIST);
		MessageGenerator.instance.ReqQuestList(6);
	}
	
	//////////////////////////////////////////////////////////////////////////////////
	//>> UI Event
	//////////////////////////////////////////////////////////////////////////////////
	public void AckSetDataList(int UIType)
	{
		m_ListInfo.SetData_List(UIType);
	}
}
