/*
 * Shows an achievement popup in one of two forms: a new-quest notice, or a completion notice with
 * a reward. Set_PopupData picks the form, plays a sound, fills the matching panel and hides the
 * other one. The completion form fills its reward row through Set_RewardItem and CreateIconImage.
 * Start routes the position tween's notifications to this object and starts a five-second timer
 * that replays that tween and arms m_DestoryCheck. After that, DestoryPopup destroys the popup;
 * before it, open type 3 runs the reward reveal in BoomEffectStart.
 */
using UnityEngine;
using System.Collections;

public class AchievePopupInfo : MonoBehaviour
{
	public TweenPosition	m_TweenPos;
	public GameObject	    m_CompleteObj;
	public GameObject	    m_NewObj;
	public GameObject	    m_RewardItemObj;
	public GameObject	    m_ItemEffect;
	public GameObject	    m_EffectPos;
	public UILabel			m_ItemNormalLabel;
	public UILabel			m_ItemNormalCount;

	public	UILabel			m_CompleteTitle;
	public	UILabel			m_CompleteText;

	public	UILabel			m_NewTitle;
	public	UILabel			m_NewText;

	public	UISprite		m_RewardIcon;
	public	UISprite		m_CompleteIcon;
	public	UISprite		m_NewIcon;

	public	UISprite		m_CompleteStamp;

	/// <summary>
	/// Stays false until ObjDestory has waited five seconds and restarted the tween. DestoryPopup
	/// destroys the object only while this is true.
	/// </summary>
	private bool			m_DestoryCheck = false;
	private int				m_OpenType;

	private void OnDestory()
	{
		m_TweenPos			= null;
		m_CompleteObj		= null;
		m_NewObj			= null;
		m_RewardItemObj		= null;
		m_ItemEffect		= null;
		m_EffectPos			= null;
		m_ItemNormalLabel	= null;
		m_ItemNormalCount	= null;
		m_CompleteTitle		= null;
		m_CompleteText		= null;
		m_NewTitle			= null;
		m_NewText			= null;
		m_RewardIcon		= null;
		m_CompleteIcon		= null;
		m_NewIcon			= null;
		m_CompleteStamp		= null;
	}

	// Use this for initialization
	void Start ()
	{
		m_TweenPos.eventReceiver = gameObject;	
		StartCoroutine(ObjDestory());
	}
	
	IEnumerator ObjDestory()
	{
		// After the wait the tween gets new endpoints. Reset before Play makes it start again from
		// the new from value even if it has already run.
		yield return new WaitForSeconds(5f);
		m_TweenPos.from		= new Vector3(0f, -236f ,0f);
		m_TweenPos.to		= new Vector3(0f,  0f ,0f);
		m_TweenPos.Reset();
		m_TweenPos.Play(true);
		m_DestoryCheck = true;
	}

	/// <summary>
	/// Any OpenType other than the two handled here only records the type. QuestData may be null
	/// for POPUP_NEW, but POPUP_COMPLETE reads it in Set_Complete without a check.
	/// </summary>
	public void Set_PopupData(ACHIEVEOPENTYPE OpenType, Quest_BaseData QuestData, QUEST_KIND QuestKInd)
	{
		m_OpenType = (int)OpenType;
		switch (OpenType)
		{
		case ACHIEVEOPENTYPE.POPUP_NEW :
			SoundPlay(1137);
			Set_New(QuestKInd, QuestData);
			m_CompleteObj.SetActiveRecursively(false);
			break;
		case ACHIEVEOPENTYPE.POPUP_COMPLETE :
			SoundPlay(1138);
			Set_Complete(QuestData);
			m_NewObj.SetActiveRecursively(false);
			m_RewardItemObj.SetActiveRecursively(false);
			break;
		}
	}

	private void SoundPlay(int index)
	{
		// The sound is skipped when its data is missing or a 2D sound of that name is already
		// playing. The owner object is read before this check, so a selected character must exist.
		Sound_BaseData SoundData = Sound_BaseDataManager.instance.FindSoundData(index);
		GameObject tmpOwnerObj = RegistrationCharacterManager.instance.m_CurSelectCharData.GetOwnerRuntimeObjectData().m_LinkedEffectList;
		if (SoundData != null && SoundMgr.instance.IsPlay2D(SoundData.PlaySoundName) == false)
		{
			EffectProcessManager.instance.PlaySound(SoundData.int_SoundTID, 0.0f, tmpOwnerObj, false, 0.0f);
		}
	}
	//============================================================
	//	New Popup Info 
	//============================================================
	private void Set_New(QUEST_KIND QuestKInd, Quest_BaseData QuestData)
	{
		// NORMAL uses a fixed message when there is no quest data, and the stage and title
		// otherwise. DAILY and EVENT share one icon and use fixed messages only. Other kinds leave
		// the icon and labels unchanged.
		switch(QuestKInd)
		{
		case QUEST_KIND.NORMAL :
			m_NewIcon.spriteName = "achievement_Pop_Up_New_Icon";
			m_NewTitle.text		 = MessageStringManager.instance.FindMessageText(199023);

			if(null == QuestData)
			{
				m_NewText.text		 = MessageStringManager.instance.FindMessageText(199024);	
			}
			else
			{
				Set_QuestText(m_NewText, QuestData.int_StageGroupTID, QuestData.text_QuestTitle);
			}	
			break;
		case QUEST_KIND.DAILY :
			m_NewIcon.spriteName = "achievement_Pop_Up_New_Icon_Day";
			m_NewTitle.text		 = MessageStringManager.instance.FindMessageText(199025);
			m_NewText.text		 = MessageStringManager.instance.FindMessageText(199026);		
			break;
		case QUEST_KIND.EVENT :
			m_NewIcon.spriteName = "achievement_Pop_Up_New_Icon_Day";
			m_NewTitle.text		 = MessageStringManager.instance.FindMessageText(199027);
			m_NewText.text		 = MessageStringManager.instance.FindMessageText(199028);		
			break;
		}
		m_NewIcon.MakePixelPerfect();
	}
	//============================================================
	//	Complete Popup Info 
	//============================================================

	private void Set_Complete(Quest_BaseData QuestData)
	{
		// Branches on the raw int_QuestKind values 0, 1 or 2. Any other value keeps the previous
		// icon and title.
		switch(QuestData.int_QuestKind)
		{
		case 0 :
			m_CompleteIcon.spriteName = "achievement_Pop_Up_Clear_Icon";	
			m_CompleteTitle.text = MessageStringManager.instance.FindMessageText(199029);
			break;
		case 1 :
			m_CompleteIcon.spriteName = "achievement_Pop_Up_Clear_Icon_Day";	
			m_CompleteTitle.text = MessageStringManager.instance.FindMessageText(199030);
			break;
		case 2 :
			m_CompleteIcon.spriteName = "achievement_Pop_Up_Clear_Icon_Day";	
			m_CompleteTitle.text =  MessageStringManager.instance.FindMessageText(199031);
			break;
		}
		m_CompleteIcon.MakePixelPerfect();
	    Set_RewardItem(QuestData.int_RewardItemTID, QuestData.int_RewardItemTIDCount, QuestData.int_RewardEXPCount);
		Set_QuestText(m_CompleteText, QuestData.int_StageGroupTID, QuestData.text_QuestTitle);

	}

	private void Set_QuestText(UILabel DataText, int StageGroupTID, string QuestTitle)
	{
		// A StageGroupTID of -1 means there is no stage line. Otherwise stage name S and title T
		// give the two-line text S, newline, T.
		string MissionText = string.Empty;
		if (StageGroupTID != -1)
		{
			MissionText = Stage_BaseDataManager.instance.Get_StageNameText(StageGroupTID) + "\n";
		}
		DataText.text = MissionText + QuestTitle;
	}

	private void Set_RewardItem(int RewardItemTid, int RewardItemCount, int Exp)
	{
		// The template is looked up even for an experience reward, so an unknown RewardItemTid
		// leaves the icon and labels untouched whatever Exp is.
		ItemTemplateData TmpTemplateData = ItemTemplateManager.instance.FindItemTemplate(RewardItemTid);
		if (TmpTemplateData == null)
		{
			Debug.LogError("Not Found ItemTemplateData");
			return;
		}

		// Experience takes precedence over the item icon and the item labels below.
		if (Exp > 0)
		{
			m_ItemNormalLabel.text = Exp.ToString();
			CreateIconImage(m_RewardIcon, "Friend_Invitation_S","MainUI");
		}
		else if(TmpTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_GOLD)
		{
			// Gold subtypes 1, 2, 3 and 5 use the template's icon, and subtype 4 uses a fixed
			// SlotIcon sprite. Any other subtype leaves the icon as it was.
			if (TmpTemplateData.int_ItemSubType == 1)
			{
				CreateIconImage(m_RewardIcon, TmpTemplateData.text_IconAtlasesName, TmpTemplateData.text_IconAtlasesBaseName);
			}
			else if (TmpTemplateData.int_ItemSubType == 2)
			{
				CreateIconImage(m_RewardIcon, TmpTemplateData.text_IconAtlasesName, TmpTemplateData.text_IconAtlasesBaseName);
			}
			else if (TmpTemplateData.int_ItemSubType == 3)
			{
				CreateIconImage(m_RewardIcon, TmpTemplateData.text_IconAtlasesName, TmpTemplateData.text_IconAtlasesBaseName);
			}
			else if (TmpTemplateData.int_ItemSubType == 4)
			{
				CreateIconImage(m_RewardIcon, "RaidTicket", "SlotIcon");
			}
			else if (TmpTemplateData.int_ItemSubType == 5)
			{
				CreateIconImage(m_RewardIcon, TmpTemplateData.text_IconAtlasesName, TmpTemplateData.text_IconAtlasesBaseName);
			}
		}
		else
		{
			switch(RewardItemTid)
			{
			case 40100010 :
				CreateIconImage(m_RewardIcon, "HpIncrease", "SlotIcon");				
				break;
			case 40100011 :
				CreateIconImage(m_RewardIcon, "MpIncrease", "SlotIcon");	
				break;
			case 40100012 :
				CreateIconImage(m_RewardIcon, "AttackIncrease", "SlotIcon");	
				break;
			default :
				CreateIconImage(m_RewardIcon, TmpTemplateData.text_IconAtlasesName,TmpTemplateData.text_IconAtlasesBaseName);
				break;
			}
		}

		// Labels follow the same precedence as the icon. Experience clears the count. Gold subtype
		// 1 joins amount and subtype name in one label, so 500 and Gold read 500Gold. Every other
		// reward puts the name in the label and x500 in the count.
		if (Exp > 0)
		{
			m_ItemNormalCount.text = string.Empty;
		}
		else if (TmpTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_GOLD)
		{
			if (TmpTemplateData.int_ItemSubType == 1)
			{
				m_ItemNormalLabel.text   = RewardItemCount.ToString() + TmpTemplateData.text_ItemSubTypeName;
				m_ItemNormalCount.text = string.Empty;
			}
			else
			{
				m_ItemNormalLabel.text   = TmpTemplateData.text_ItemSubTypeName;
				m_ItemNormalCount.text = "x" + RewardItemCount.ToString();
			}
		}
		else
		{
			m_ItemNormalLabel.text   = TmpTemplateData.text_ItemSubTypeName;
			m_ItemNormalCount.text = "x" + RewardItemCount.ToString();
		}
	}

	private void CreateIconImage(UISprite TmpSprite, string ImageName, string AtlasName)
	{
		if (string.IsNullOrEmpty(ImageName))
		{
			TmpSprite.enabled = false;
			return;
		}

		GameObject atlasobj = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
		if (atlasobj == null)
		{
			Debug.LogError("Not Found IconPrefab");
			return;
		}

		UIAtlas atlas = atlasobj.GetComponent<UIAtlas>();
		TmpSprite.atlas = atlas;
		// If the atlas has no sprite of that name, the new atlas stays assigned but the sprite
		// name and enabled state are not changed.
		if (TmpSprite.atlas != null)
		{
			UIAtlas.Sprite Tmpsprite = TmpSprite.atlas.GetSprite(ImageName);
			if (Tmpsprite != null)
			{
				TmpSprite.enabled = true;
				TmpSprite.spriteName = ImageName;
				TmpSprite.MakePixelPerfect();
			}
		}
	}

	private void DestoryPopup()
	{
		// Destroys the popup once ObjDestory has armed m_DestoryCheck. Before that, open type 3
		// starts the reward reveal and other types do nothing; each further call before arming
		// starts another reveal.
		if (m_DestoryCheck)
		NGUITools.Destroy(this.gameObject);
		else
		{
			if (m_OpenType == 3)
			{
				StartCoroutine(BoomEffectStart());
			}
		}
	}

	IEnumerator BoomEffectStart()
	{
		// Waits one second, spawns the item effect under m_EffectPos and shows the reward row
		// hidden by Set_PopupData. Two seconds later it shows the stamp and removes the effect.
		yield return new WaitForSeconds(1);
		GameObject obj = NGUITools.AddChild(m_EffectPos, m_ItemEffect);
		
		if (obj == null) 
			Debug.LogError("obj == null");
		m_RewardItemObj.SetActiveRecursively(true);
		
		yield return new WaitForSeconds(2);
		m_CompleteStamp.enabled = true;
		NGUITools.Destroy(obj);
	}
}
