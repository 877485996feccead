/*
 * Queues achievement popups for completed quests and for newly available quests. CreatePopup
 * routes POPUP_COMPLETE to a coroutine that spawns one popup per completed quest, six seconds
 * apart. It routes POPUP_NEW to Start_Setting, which sorts new quests into request-NPC quests and
 * normal, event and daily flags. Request-NPC quests are stepped through with the RequestNPC window
 * and the RequestCheck_Second pair, which share m_NewRequestCount, and the flag popups follow once
 * all are handled. CompletePopup_StandBy and Update hold back a completed batch until the popup
 * anchor is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AchievePopup : MonoBehaviour
{
	private ACHIEVEOPENTYPE m_OpenType;

	public GameObject m_PopupInfoPrefab;

	public GameObject m_PopupInfoNPCPrefab;

	public GameObject m_PopupPos;

	public GameObject m_PopupPos_NPC;

	public GameObject m_FrontBlock;

	/// <summary>
	/// Set by CompletePopup_StandBy and cleared by Update when the held-back batch starts.
	/// </summary>
	private bool m_PopupStandBy_Check;

	private bool m_Daily;

	private bool m_Event;

	private bool m_Normal;

	/// <summary>
	/// Index into m_NewRequestNPCList of the next NPC popup, reset to zero when the sequence starts
	/// and when it ends.
	/// </summary>
	private int m_NewRequestCount;

	private List<Quest_BaseData> m_NewRequestNPCList = new List<Quest_BaseData>();

	private List<Quest_BaseData> m_NewList = new List<Quest_BaseData>();

	private void Start()
	{
		this.m_FrontBlock.SetActiveRecursively(false);
		// A z of -200 places the blocker in front of the popup widgets. It stays hidden until
		// Set_DelayCollider shows it.
		this.m_FrontBlock.transform.localPosition = new Vector3(0f, 0f, -200f);
	}

	private void OnDestory()
	{
		this.m_NewRequestNPCList.Clear();
		this.m_NewList.Clear();
		this.m_PopupInfoPrefab = null;
		this.m_PopupPos = null;
		this.m_PopupPos_NPC = null;
		this.m_FrontBlock = null;
	}

	/// <summary>
	/// Stops any running popup sequence first, so no coroutine spawns into the anchors after they
	/// are cleared, then destroys every popup under both anchors.
	/// </summary>
	public void Object_Init()
	{
		base.StopAllCoroutines();
		AchievePopupInfo[] componentsInChildren = this.m_PopupPos.GetComponentsInChildren<AchievePopupInfo>();
		if (componentsInChildren.Length > 0)
		{
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				NGUITools.Destroy(componentsInChildren[i].gameObject);
			}
		}
		AchievePopupInfo_NPC[] componentsInChildren2 = this.m_PopupPos_NPC.GetComponentsInChildren<AchievePopupInfo_NPC>();
		if (componentsInChildren2.Length > 0)
		{
			for (int j = 0; j < componentsInChildren2.Length; j++)
			{
				NGUITools.Destroy(componentsInChildren2[j].gameObject);
			}
		}
	}

	public void CreatePopup(ACHIEVEOPENTYPE OpenType)
	{
		switch (OpenType)
		{
		case ACHIEVEOPENTYPE.POPUP_COMPLETE:
			base.StartCoroutine(this.CompletePopupShow_Start(OpenType));
			break;
		case ACHIEVEOPENTYPE.POPUP_NEW:
			// The lists are cleared here because NewListCheckAndSetting only appends to the NPC
			// list.
			this.m_NewRequestNPCList.Clear();
			this.m_NewList.Clear();
			this.Start_Setting(OpenType);
			break;
		}
	}

	/// <summary>
	/// Waits six seconds after each popup before the next. At the end, if no other batch is held
	/// back and the player is in a Town zone, it moves on to new-quest popups. A held-back batch
	/// skips this step, and its own run checks again when it finishes.
	/// </summary>
	private IEnumerator CompletePopupShow_Start(ACHIEVEOPENTYPE OpenType)
	{
		List<Quest_BaseData> CompleteList = new List<Quest_BaseData>();
		CompleteList = Quest_BaseDataManager.instance.Get_CompleteQuestList();
		foreach (Quest_BaseData data in CompleteList)
		{
			GameObject obj = NGUITools.AddChild(this.m_PopupPos, this.m_PopupInfoPrefab);
			if (obj == null)
			{
				UnityEngine.Debug.LogError("obj == null");
			}
			AchievePopupInfo pAchievePopupInfo = obj.GetComponent<AchievePopupInfo>();
			pAchievePopupInfo.Set_PopupData(OpenType, data, QUEST_KIND.INVALID);
			yield return new WaitForSeconds(6f);
		}
		if (!this.m_PopupStandBy_Check && MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
		{
			this.OpenAchievePopupCehck();
		}
		yield break;
	}

	private void Start_Setting(ACHIEVEOPENTYPE OpenType)
	{
		this.m_OpenType = OpenType;
		this.m_NewList = Quest_BaseDataManager.instance.Get_NewQuestList();
		this.NewListCheckAndSetting();
		// Request-NPC quests come first. Only the first one is opened here and later ones through
		// RequestCheck_Second_Delay, and the normal, event and daily popups wait until all are
		// done.
		if (this.m_NewRequestNPCList.Count > 0)
		{
			RequestNPC requestNPC = NGUIMgr.instance.FindUIComponent("RequestNPC") as RequestNPC;
			if (requestNPC == null)
			{
				UnityEngine.Debug.LogError("RequestNPC == null");
			}
			requestNPC.Open(this.m_NewRequestNPCList[0].int_RequestTID, REQUESTNPC_OPENTYPE.NEW);
		}
		else
		{
			base.StartCoroutine(this.NewPopupShow_Start(OpenType));
		}
	}

	/// <summary>
	/// Shows at most three popups, in the fixed order normal, event, daily, six seconds apart. They
	/// carry only the kind, not quest data.
	/// </summary>
	private IEnumerator NewPopupShow_Start(ACHIEVEOPENTYPE OpenType)
	{
		if (this.m_Normal)
		{
			GameObject obj = NGUITools.AddChild(this.m_PopupPos, this.m_PopupInfoPrefab);
			if (obj == null)
			{
				UnityEngine.Debug.LogError("obj == null");
			}
			AchievePopupInfo pAchievePopupInfo = obj.GetComponent<AchievePopupInfo>();
			pAchievePopupInfo.Set_PopupData(this.m_OpenType, null, QUEST_KIND.NORMAL);
			yield return new WaitForSeconds(6f);
		}
		if (this.m_Event)
		{
			GameObject obj = NGUITools.AddChild(this.m_PopupPos, this.m_PopupInfoPrefab);
			if (obj == null)
			{
				UnityEngine.Debug.LogError("obj == null");
			}
			AchievePopupInfo pAchievePopupInfo = obj.GetComponent<AchievePopupInfo>();
			pAchievePopupInfo.Set_PopupData(this.m_OpenType, null, QUEST_KIND.EVENT);
			yield return new WaitForSeconds(6f);
		}
		if (this.m_Daily)
		{
			GameObject obj = NGUITools.AddChild(this.m_PopupPos, this.m_PopupInfoPrefab);
			if (obj == null)
			{
				UnityEngine.Debug.LogError("obj == null");
			}
			AchievePopupInfo pAchievePopupInfo = obj.GetComponent<AchievePopupInfo>();
			pAchievePopupInfo.Set_PopupData(this.m_OpenType, null, QUEST_KIND.DAILY);
			yield return new WaitForSeconds(6f);
		}
		yield break;
	}

	private void NewListCheckAndSetting()
	{
		this.m_Daily = false;
		this.m_Event = false;
		this.m_Normal = false;
		foreach (Quest_BaseData current in this.m_NewList)
		{
			// Kinds 0 and 2 go to the NPC list when they have a request TID, where -1 means none.
			// Kind 1 always counts as daily, and other kinds are ignored.
			switch (current.int_QuestKind)
			{
			case 0:
				if (current.int_RequestTID != -1)
				{
					this.m_NewRequestNPCList.Add(current);
				}
				else
				{
					this.m_Normal = true;
				}
				break;
			case 1:
				this.m_Daily = true;
				break;
			case 2:
				if (current.int_RequestTID != -1)
				{
					this.m_NewRequestNPCList.Add(current);
				}
				else
				{
					this.m_Event = true;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Spawns the NPC popup for the current index and advances it, so it must run before
	/// RequestCheck_Second_Delay for that entry. With two NPC quests, index 0 is shown and the
	/// count becomes 1, then Delay opens the window for index 1. After index 1 is shown the count
	/// is 2, which equals the list size, so Delay starts the flag popups.
	/// </summary>
	public void RequestCheck_Second()
	{
		GameObject gameObject = NGUITools.AddChild(this.m_PopupPos_NPC, this.m_PopupInfoNPCPrefab);
		AchievePopupInfo_NPC component = gameObject.GetComponent<AchievePopupInfo_NPC>();
		if (gameObject == null)
		{
			UnityEngine.Debug.LogError("obj == null");
		}
		component.Set_PopupData_NPC(this.m_NewRequestNPCList[this.m_NewRequestCount]);
		this.m_NewRequestCount++;
	}

	/// <summary>
	/// When every NPC quest has been shown, starts the flag popups, resets the index and hides the
	/// front blocker; otherwise opens the RequestNPC window for the next NPC quest.
	/// </summary>
	public void RequestCheck_Second_Delay()
	{
		if (this.m_NewRequestNPCList.Count == this.m_NewRequestCount)
		{
			base.StartCoroutine(this.NewPopupShow_Start(ACHIEVEOPENTYPE.POPUP_NEW));
			this.m_NewRequestCount = 0;
			this.Set_DelayCollider(false);
		}
		else
		{
			RequestNPC requestNPC = NGUIMgr.instance.FindUIComponent("RequestNPC") as RequestNPC;
			if (requestNPC == null)
			{
				UnityEngine.Debug.LogError("RequestNPC == null");
			}
			requestNPC.Open(this.m_NewRequestNPCList[this.m_NewRequestCount].int_RequestTID, REQUESTNPC_OPENTYPE.NEW);
		}
	}

	/// <summary>
	/// Resets the index before starting, so a new sequence begins at the first NPC quest.
	/// </summary>
	public void OpenAchievePopupCehck()
	{
		if (Quest_BaseDataManager.instance.Get_NewQuestListCheck())
		{
			this.m_NewRequestCount = 0;
			this.CreatePopup(ACHIEVEOPENTYPE.POPUP_NEW);
		}
	}

	public void OpenFirstRequetNPC()
	{
		base.StartCoroutine(this.OpenFirstRequetNPC_Enumerator());
	}

	/// <summary>
	/// Waits two seconds, then starts the new-quest sequence if any new quests exist. Unlike
	/// OpenAchievePopupCehck, it keeps m_NewRequestCount as it is.
	/// </summary>
	private IEnumerator OpenFirstRequetNPC_Enumerator()
	{
		yield return new WaitForSeconds(2f);
		if (Quest_BaseDataManager.instance.Get_NewQuestListCheck())
		{
			this.CreatePopup(ACHIEVEOPENTYPE.POPUP_NEW);
		}
		yield break;
	}

	public void CompletePopup_StandBy()
	{
		this.m_PopupStandBy_Check = true;
	}

	/// <summary>
	/// Starts the held-back completed batch only once every popup under m_PopupPos is gone, and
	/// clears the flag so the batch starts only once.
	/// </summary>
	private void Update()
	{
		if (this.m_PopupStandBy_Check && this.m_PopupPos.gameObject.transform.childCount == 0)
		{
			this.CreatePopup(ACHIEVEOPENTYPE.POPUP_COMPLETE);
			this.m_PopupStandBy_Check = false;
		}
	}

	public void Set_DelayCollider(bool Flag)
	{
		this.m_FrontBlock.SetActiveRecursively(Flag);
	}

	/// <summary>
	/// Spawns one completion popup with data from Quest_BaseDataManager.instance.Test().
	/// </summary>
	public void Test()
	{
		GameObject gameObject = NGUITools.AddChild(this.m_PopupPos, this.m_PopupInfoPrefab);
		if (gameObject == null)
		{
			UnityEngine.Debug.LogError("obj == null");
		}
		AchievePopupInfo component = gameObject.GetComponent<AchievePopupInfo>();
		component.Set_PopupData(ACHIEVEOPENTYPE.POPUP_COMPLETE, Quest_BaseDataManager.instance.Test(), QUEST_KIND.INVALID);
	}

	/// <summary>
	/// Spawns one new-quest popup of the event kind with no quest data.
	/// </summary>
	public void Test2()
	{
		GameObject gameObject = NGUITools.AddChild(this.m_PopupPos, this.m_PopupInfoPrefab);
		if (gameObject == null)
		{
			UnityEngine.Debug.LogError("obj == null");
		}
		AchievePopupInfo component = gameObject.GetComponent<AchievePopupInfo>();
		component.Set_PopupData(ACHIEVEOPENTYPE.POPUP_NEW, null, QUEST_KIND.EVENT);
	}

	/// <summary>
	/// Spawns one NPC popup with data from Quest_BaseDataManager.instance.Test().
	/// </summary>
	public void Test3()
	{
		GameObject gameObject = NGUITools.AddChild(this.m_PopupPos_NPC, this.m_PopupInfoNPCPrefab);
		if (gameObject == null)
		{
			UnityEngine.Debug.LogError("obj == null");
		}
		AchievePopupInfo_NPC component = gameObject.GetComponent<AchievePopupInfo_NPC>();
		component.Set_PopupData_NPC(Quest_BaseDataManager.instance.Test());
	}
}
