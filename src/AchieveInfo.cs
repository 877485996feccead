/*
 * Fills one achievement row of the list from a Quest_BaseData record and handles its replay
 * button. Set_InfoData is the single entry point. It asks Quest_BaseDataManager whether the quest
 * is new or complete, then runs the private setters for the progress bar, state badge, reward icon
 * and labels, stage name, title, medal and end day. Their order matters because the title layout
 * reads the stage label. The resulting eQuestState is public so the owning list can filter rows,
 * and m_QuestData is kept for the replay click.
 */
using System;
using UnityEngine;

public class AchieveInfo : MonoBehaviour
{
	public TQuest m_MyQuest;

	private Quest_BaseData m_QuestData;

	public UIButtonMessage m_ReplayNPT_Msg;

	public UISprite m_ReplayNPT_Bg;

	public UISprite m_QuestStateImg;

	public UISprite m_MedalImg;

	public UISprite m_ItemIcon;

	public UISprite m_CompleteStamp;

	public UISlicedSprite m_ProgressBar;

	public UISlicedSprite m_ProgressComplete;

	public UILabel m_ItemNormalLabel;

	public UILabel m_ItemNormalCount;

	public UILabel m_QuestLocal;

	public UILabel m_QuestText;

	public UILabel m_QuestTask;

	public UILabel m_QuestEndDay;

	/// <summary>
	/// Set on each binding from NewCheck before Set_QuestState runs; Set_QuestState reads it to
	/// decide whether state 1 shows the new badge.
	/// </summary>
	private bool m_NewCheckFlag;

	/// <summary>
	/// State shown by this row: 2 when the quest is complete, otherwise the TQuest's m_cQuestState.
	/// AchieveList compares it with 2 and 1 to filter rows.
	/// </summary>
	public int eQuestState;

	/// <summary>
	/// Drops the references to widgets when the row is destroyed; m_MyQuest and m_QuestData are
	/// left as they are.
	/// </summary>
	public void OnDestroy()
	{
		this.m_ReplayNPT_Msg = null;
		this.m_ReplayNPT_Bg = null;
		this.m_MedalImg = null;
		this.m_ItemIcon = null;
		this.m_ProgressBar = null;
		this.m_ProgressComplete = null;
		this.m_QuestStateImg = null;
		this.m_QuestLocal = null;
		this.m_QuestText = null;
		this.m_QuestTask = null;
		this.m_QuestEndDay = null;
		this.m_ItemNormalLabel = null;
		this.m_ItemNormalCount = null;
		this.m_CompleteStamp = null;
	}

	public void Set_InfoData(Quest_BaseData QuestData)
	{
		// Reset first because AchieveList reuses rows for different quests, and a leftover true
		// would put the new badge on the wrong quest.
		this.m_NewCheckFlag = false;
		this.m_QuestData = QuestData;
		if (Quest_BaseDataManager.instance.NewCheck(QuestData.int_QuestTID))
		{
			this.m_NewCheckFlag = true;
		}
		// The replay button and its background start hidden. In either branch below they are shown
		// only when the request-NPC check for the quest's request TID passes.
		this.m_ReplayNPT_Msg.enabled = false;
		this.m_ReplayNPT_Bg.enabled = false;
		// A completed quest uses no TQuest. The bar is drawn full by passing the task count as
		// both values, and the state is fixed at 2.
		if (Quest_BaseDataManager.instance.Get_CompleteCheck(QuestData.int_QuestTID))
		{
			this.Set_ProressBar(QuestData.int_TaskCount, QuestData.int_TaskCount);
			this.Set_QuestState(2);
			this.eQuestState = 2;
			if (RequestString_DataMgr.instance.Get_RequestNPC_Check(QuestData.int_RequestTID))
			{
				this.m_ReplayNPT_Msg.enabled = true;
				this.m_ReplayNPT_Bg.enabled = true;
			}
		}
		else
		{
			// In-progress quests read their live task count and state from the TQuest held by the
			// manager, and the row keeps that object in m_MyQuest.
			this.m_MyQuest = Quest_BaseDataManager.instance.Get_TQuest(QuestData.int_QuestTID);
			this.Set_ProressBar(this.m_MyQuest.m_sTaskCount, QuestData.int_TaskCount);
			this.Set_QuestState(this.m_MyQuest.m_cQuestState);
			this.eQuestState = this.m_MyQuest.m_cQuestState;
			if (RequestString_DataMgr.instance.Get_RequestNPC_Check(QuestData.int_RequestTID))
			{
				this.m_ReplayNPT_Msg.enabled = true;
				this.m_ReplayNPT_Bg.enabled = true;
			}
		}
		this.Set_RewardItem(QuestData.int_RewardItemTID, QuestData.int_RewardItemTIDCount, QuestData.int_RewardEXPCount);
		// Must run before Set_QuestTitle, which places the title according to whether this stage
		// label ended up empty.
		this.Set_StageInfoText(QuestData.int_StageGroupTID);
		this.Set_QuestTitle(QuestData.text_QuestTitle);
		this.m_MedalImg.spriteName = QuestData.text_SubIconAtlas;
		// Quest kinds 1 and 2 swap the medal for the clear medal once complete; other kinds keep
		// the sprite name from the data.
		if (QuestData.int_QuestKind == 2 || QuestData.int_QuestKind == 1)
		{
			if (this.eQuestState == 2)
			{
				this.m_MedalImg.spriteName = "achievement_Day_Medal_Clear";
			}
		}
		this.m_MedalImg.MakePixelPerfect();
		// Only kind 2 shows an end day. For other kinds the label is cleared so a reused row shows
		// no old day.
		if (QuestData.int_QuestKind == 2)
		{
			this.Set_QuestEndDay(QuestData.int_QuestTID);
		}
		else
		{
			this.m_QuestEndDay.text = string.Empty;
		}
	}

	/// <summary>
	/// Writes the "current/total" label and scales the bar's x to a share of 254. The
	/// multiplication comes before the integer division, so 3 of 10 tasks gives 762 / 10 = 76. A
	/// TaskCount of zero throws DivideByZeroException.
	/// </summary>
	private void Set_ProressBar(int CurrentTask, int TaskCount)
	{
		this.m_QuestTask.text = CurrentTask.ToString() + "/" + TaskCount.ToString();
		this.m_ProgressBar.transform.localScale = new Vector3((float)(254 * CurrentTask / TaskCount), this.m_ProgressBar.transform.localScale.y, 1f);
	}

	/// <summary>
	/// With no stage name the title moves up to y 13.14 to fill the space; with a stage name it
	/// sits at 0.72. x and z are kept.
	/// </summary>
	private void Set_QuestTitle(string QuestText)
	{
		if (string.IsNullOrEmpty(this.m_QuestLocal.text))
		{
			this.m_QuestText.transform.localPosition = new Vector3(this.m_QuestText.transform.localPosition.x, 13.14f, this.m_QuestText.transform.localPosition.z);
		}
		else
		{
			this.m_QuestText.transform.localPosition = new Vector3(this.m_QuestText.transform.localPosition.x, 0.72f, this.m_QuestText.transform.localPosition.z);
		}
		this.m_QuestText.text = QuestText;
	}

	private void Set_StageInfoText(int QuestStageGroupTID)
	{
		// -1 marks a quest with no stage group, and the label is left empty.
		if (QuestStageGroupTID == -1)
		{
			this.m_QuestLocal.text = string.Empty;
			return;
		}
		this.m_QuestLocal.text = Stage_BaseDataManager.instance.Get_StageNameText(QuestStageGroupTID);
	}

	/// <summary>
	/// State 1 hides the badge unless the quest is new, and hides the completion fill and stamp.
	/// State 2 shows the complete badge, fill and stamp. Any other value leaves these widgets as
	/// the previous binding set them.
	/// </summary>
	private void Set_QuestState(int QuestState)
	{
		switch (QuestState)
		{
		case 1:
			this.m_QuestStateImg.enabled = false;
			if (this.m_NewCheckFlag)
			{
				this.m_QuestStateImg.enabled = true;
				this.m_QuestStateImg.spriteName = "achievement_New";
			}
			this.m_ProgressComplete.enabled = false;
			this.m_CompleteStamp.enabled = false;
			break;
		case 2:
			this.m_QuestStateImg.enabled = true;
			this.m_QuestStateImg.spriteName = "achievement_Complete";
			this.m_ProgressComplete.enabled = true;
			this.m_CompleteStamp.enabled = true;
			break;
		}
		this.m_QuestStateImg.MakePixelPerfect();
	}

	/// <summary>
	/// Chooses the reward icon and then the labels, each in the same three-way order: experience,
	/// gold-type item, other item. A missing item template logs an error and returns before either
	/// step. The row then keeps its previous reward display, even when the reward is experience.
	/// </summary>
	private void Set_RewardItem(int RewardItemTid, int RewardItemCount, int Exp)
	{
		ItemTemplateData itemTemplateData = ItemTemplateManager.instance.FindItemTemplate(RewardItemTid);
		if (itemTemplateData == null)
		{
			UnityEngine.Debug.LogError("Not Found ItemTemplateData");
			return;
		}
		// EXP takes precedence over the item icon and the item labels below.
		if (Exp > 0)
		{
			this.m_ItemNormalLabel.text = Exp.ToString();
			this.CreateIconImage(this.m_ItemIcon, "Friend_Invitation_S", "MainUI");
		}
		else if (itemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_GOLD)
		{
			// Subtypes 1, 2, 3 and 5 use the template's own atlas names, and subtype 4 takes a
			// fixed icon. Any other gold subtype leaves the icon unchanged.
			if (itemTemplateData.int_ItemSubType == 1)
			{
				this.CreateIconImage(this.m_ItemIcon, itemTemplateData.text_IconAtlasesName, itemTemplateData.text_IconAtlasesBaseName);
			}
			else if (itemTemplateData.int_ItemSubType == 2)
			{
				this.CreateIconImage(this.m_ItemIcon, itemTemplateData.text_IconAtlasesName, itemTemplateData.text_IconAtlasesBaseName);
			}
			else if (itemTemplateData.int_ItemSubType == 3)
			{
				this.CreateIconImage(this.m_ItemIcon, itemTemplateData.text_IconAtlasesName, itemTemplateData.text_IconAtlasesBaseName);
			}
			else if (itemTemplateData.int_ItemSubType == 4)
			{
				this.CreateIconImage(this.m_ItemIcon, "RaidTicket", "SlotIcon");
			}
			else if (itemTemplateData.int_ItemSubType == 5)
			{
				this.CreateIconImage(this.m_ItemIcon, itemTemplateData.text_IconAtlasesName, itemTemplateData.text_IconAtlasesBaseName);
			}
		}
		else
		{
			int iconID;
			iconID = RewardItemTid;
			// Three item TIDs get fixed icons from the SlotIcon atlas. All other items use the
			// template's icon name, also looked up in SlotIcon rather than in the template's
			// atlas.
			switch (iconID)
			{
			case 40100010:
				this.CreateIconImage(this.m_ItemIcon, "HpIncrease", "SlotIcon");
				break;
			case 40100011:
				this.CreateIconImage(this.m_ItemIcon, "MpIncrease", "SlotIcon");
				break;
			case 40100012:
				this.CreateIconImage(this.m_ItemIcon, "AttackIncrease", "SlotIcon");
				break;
			default:
				this.CreateIconImage(this.m_ItemIcon, itemTemplateData.text_IconAtlasesName, "SlotIcon");
				break;
			}
		}
		// Experience keeps its number with an empty count. Otherwise gold subtype 1 joins the count
		// to the name in one label, and every other reward shows the name and a separate "x" count.
		if (Exp > 0)
		{
			this.m_ItemNormalCount.text = string.Empty;
		}
		else if (itemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_GOLD)
		{
			if (itemTemplateData.int_ItemSubType == 1)
			{
				this.m_ItemNormalLabel.text = RewardItemCount.ToString() + itemTemplateData.text_ItemSubTypeName;
				this.m_ItemNormalCount.text = string.Empty;
			}
			else
			{
				this.m_ItemNormalLabel.text = itemTemplateData.text_ItemSubTypeName;
				this.m_ItemNormalCount.text = "x" + RewardItemCount.ToString();
			}
		}
		else
		{
			this.m_ItemNormalLabel.text = itemTemplateData.text_ItemSubTypeName;
			this.m_ItemNormalCount.text = "x" + RewardItemCount.ToString();
		}
	}

	/// <summary>
	/// Gets the event's day string, which must be exactly in yyyyMMdd form or ParseExact throws
	/// FormatException. It then shows the month and day, each without a leading zero, joined with
	/// two message texts.
	/// </summary>
	private void Set_QuestEndDay(int QuestTID)
	{
		string text = string.Empty;
		text = Quest_EventDataManager.instance.Get_EventDay(QuestTID);
		DateTime dateTime = DateTime.ParseExact(text, "yyyyMMdd", null);
		this.m_QuestEndDay.text = dateTime.Month.ToString() + MessageStringManager.instance.FindMessageText(199012) + dateTime.Day.ToString() + MessageStringManager.instance.FindMessageText(199013);
	}

	/// <summary>
	/// Assigns the atlas from the icon prefab found under AtlasName and shows ImageName from it. An
	/// empty name hides the sprite. A missing prefab, atlas or sprite name leaves the sprite's
	/// enabled state and name unchanged, though a prefab without a UIAtlas still sets atlas to
	/// null.
	/// </summary>
	private void CreateIconImage(UISprite TmpSprite, string ImageName, string AtlasName)
	{
		if (string.IsNullOrEmpty(ImageName))
		{
			TmpSprite.enabled = false;
			return;
		}
		GameObject iconPrefabObject = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
		if (iconPrefabObject == null)
		{
			UnityEngine.Debug.LogError("Not Found IconPrefab");
			return;
		}
		UIAtlas component = iconPrefabObject.GetComponent<UIAtlas>();
		TmpSprite.atlas = component;
		if (TmpSprite.atlas != null)
		{
			UIAtlas.Sprite sprite = TmpSprite.atlas.GetSprite(ImageName);
			if (sprite != null)
			{
				TmpSprite.enabled = true;
				TmpSprite.spriteName = ImageName;
				TmpSprite.MakePixelPerfect();
			}
		}
	}

	/// <summary>
	/// Handler for the replay button, which only Set_InfoData enables. It reopens the RequestNPC
	/// window in replay mode for the request TID of the quest last bound to this row.
	/// </summary>
	private void Click_RequestNPCReplay()
	{
		SoundMgr.instance.UISoundPlay(2000);
		RequestNPC requestNPC = NGUIMgr.instance.FindUIComponent("RequestNPC") as RequestNPC;
		if (requestNPC == null)
		{
			UnityEngine.Debug.LogError("RequestNPC == null");
		}
		requestNPC.Open(this.m_QuestData.int_RequestTID, REQUESTNPC_OPENTYPE.REPLAY);
	}
}
