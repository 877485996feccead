/*
 * Drives the lobby screen's buttons: the note alert, the party leave or cancel button, the
 * ready/exit entry into dungeon selection, and the character-info button. Each Open(true)
 * refreshes the party button and the note alert from PartyMgr and Note_DataManager. Before the
 * stage select map opens, ready/exit compares free inventory room against a fixed capacity of 80.
 * When room is short, it first asks through a two-button message box whose callbacks are method
 * names targeted at this game object. Start spawns the optional lobby effect once as a child.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUILobbyBase : MonoBehaviour {

	public UISprite     m_NoteNewSprite = null;
	public UISprite     m_AlarmBackground = null;
	public UILabel      m_NoteAlarmMsg = null;
	
	public GameObject		m_PartyCancel = null;
	public UILabel			m_PartyCancelLabel = null;

	public GameObject		m_LobbyEffect = null;

    void OnDestroy()
    {
        m_NoteNewSprite = null;
        m_AlarmBackground = null;
        m_NoteAlarmMsg = null;
        m_PartyCancel = null;
        m_PartyCancelLabel = null;
    }

	void Start() {
		StartCoroutine(StartLobbyEffect());
	}

	public void Open(bool flg) {
		gameObject.SetActiveRecursively(flg);

		if(flg) {
			PartyLeaveBtnChange();
			NoteBtnSetting();
		}
	}

    public void NoteBtnSetting()
    {
        // The notice type, user type and item TID are read together so Hidden_NoteNewBtn can
        // choose the alert text.
        NOTE_NEW_NTCTYPE NtcType = Note_DataManager.instance.Get_NoteNtcType();
        sbyte UserType = Note_DataManager.instance.Get_UserType();
        int ItemTID = Note_DataManager.instance.Get_ItemTID();

        // The alert is shown only while NewNoteFlag is set. Login notices with UserType 0 hide it,
        // dungeon notices always show it, and any other notice type leaves the alert as it was.
        if (Note_DataManager.instance.NewNoteFlag)
        {
            switch (NtcType)
            {
                case NOTE_NEW_NTCTYPE.NOTE_NEW_LOGIN:
                    if (UserType == 0)
                        Hidden_NoteNewBtn(false, 0, 0);
                    else
                        Hidden_NoteNewBtn(true, UserType, ItemTID);
                    break;
                case NOTE_NEW_NTCTYPE.NOTE_NEW_DUNGEON:
                    Hidden_NoteNewBtn(true, UserType, ItemTID);
                    break;
            }
        }
        else
        {
            Hidden_NoteNewBtn(false, 0, 0);
        }
    }

    public void PartyLeaveBtnChange()
    {
        // The button is hidden first so that it stays hidden when the player is not in a party.
        m_PartyCancel.SetActiveRecursively(false);

        if (PartyMgr.instance.GetPartyUserCheck())
        {
            MessageStringData PartyMsgData = null;
            if (PartyMgr.instance.IsIamRoomMaster())
            {
                PartyMsgData = MessageStringManager.instance.FindMessageTemplate(199120);
                // The label is set only when the template exists; otherwise the button keeps its
                // previous text.
                if (PartyMsgData != null)
                {
                    m_PartyCancelLabel.text = PartyMsgData.text_String;
                }
            }
            else
            {
                PartyMsgData = MessageStringManager.instance.FindMessageTemplate(199121);
                if (PartyMsgData != null)
                {
                    m_PartyCancelLabel.text = PartyMsgData.text_String;
                }
            }
            m_PartyCancel.SetActiveRecursively(true);
        }
    }

	public void ClickReadyORExit() {
		SoundMgr.instance.UISoundPlay(2001);
		// Nothing happens outside a wait room, but the click sound has already played.
		if(!PartyMgr.instance.IsJoinedWaitRoom()) {
			return;
		}

		int MaxCount = 80;
		int CurCount = ItemProcessManager.instance.InventoryItemContainer.Count;
		// Example: with 75 items held, ResultCount is 80 - 75 = 5. If 5 is below
		// DUNGEON_SELECT_INVEN_CHECK, the warning shows 5 and lets the player open the inventory
		// or continue to dungeon select.
		int ResultCount = MaxCount - CurCount;
		if(ResultCount < ClientGameDefine.DUNGEON_SELECT_INVEN_CHECK) {
			string str = string.Format(MessageStringManager.instance.FindMessageText(103143), ResultCount);
			GUIMessageBoxElementAddMessageString item = new GUIMessageBoxElementAddMessageString();
			item.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
			item.m_DelayTime = 0;
			item.m_TitleMessageID = 103142;
			// The button callbacks are given as method names, with this game object set as
			// m_DataObject.
			item.m_LeftFuncName = "OnOpenInventory";
			item.m_RightFuncName = "OnSelectDungeon";
			item.m_TimeEndFuncName = string.Empty;
			item.m_MessageString = str;
			item.m_DataObject = this.gameObject;
			NGUIMgr.OpenMessageBox(item);
		} else {
			SelectDungeon();
		}
	}

	public void SelectDungeon() {
        // During the stage tutorial, this records the dungeon button press and the next tutorial
        // section, then lifts the tutorial block before the map opens.
        if (GameTutorialManager.ActiveSingleton() && 
            GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
        {
            GameTutorialManager.instance.SetStageIndicateButtonCheck(GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_DungeonButton);
            GameTutorialManager.instance.SetKeepStageSection(GameTutorialManager.eStageTutorialSection.StageTutorialSection_SelectZoneMap);
            GameTutorialManager.instance.RemoveTutorialBlock();
        }

		GUIBottomMenuBar kBottomMenuUI = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
		if(kBottomMenuUI != null) {
			kBottomMenuUI.OpenDialog(OPEN_DIALOG_TYPE.STAGESELECTMAP);
		}
	}

	public void ClickReadBtn(GameObject go) {
        if (GameTutorialManager.ActiveSingleton() &&
            GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
        {
            // In the stage tutorial, the click is ignored unless the clicked object has a child
            // named CheckTouchButton.
            GameObject objCheck = Util.FindChildObjectFromParent(go, "CheckTouchButton");
            if (objCheck == null)
                return;
        }

		SoundMgr.instance.UISoundPlay(2001);
		// Character info opens only while the current zone's type is Town.
		if(MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town) {
			GUIBottomMenuBar kBottomMenuUI = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
			kBottomMenuUI.OpenDialog(OPEN_DIALOG_TYPE.CHARINFO);
		}
	}

	private void ClickNoteBtn() {
		SoundMgr.instance.UISoundPlay(2000);
		// The new-note alert is cleared before the note dialog opens.
		Hidden_NoteNewBtn(false, 0, 0);
		
		GUIBottomMenuBar kBottomMenuUI = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
		if(kBottomMenuUI == null) {
			Debug.LogError("GUIBottomMenuBar == null");
		}
		kBottomMenuUI.OpenDialog(OPEN_DIALOG_TYPE.NOTE);
	}

	private void ClickPartyCancelBtn() {
		SoundMgr.instance.UISoundPlay(2000);
		
		// This acts only while the cancel button is visible.
		if(m_PartyCancel.active) {
			// The room master must confirm through a message box before leaving. Other members
			// send the leave request at once, using their own user name.
			if(PartyMgr.instance.IsIamRoomMaster()) {
				GUIMessageBoxElementAddMessageID item = new GUIMessageBoxElementAddMessageID();
				item.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
				item.m_DelayTime = 0;
				item.m_TitleMessageID = 119007;
				item.m_LeftFuncName = "OnLeaveWaitRoom";
				item.m_RightFuncName = "OnNormal_CANCEL";
				item.m_TimeEndFuncName = string.Empty;
				item.m_MessageID = 119008;
				item.m_DataObject = this.gameObject;
				NGUIMgr.OpenMessageBox(item);
			} else {
				MessageGenerator.instance.ReqLeaveWaitRoom(DataMgr.instance.m_MyInfo.GetUserName());
			}
		}
	}

	/// 쪽지관련 버튼 처리
	public void Hidden_NoteNewBtn(bool Flag, sbyte UserType, int ItemTID) {
		// All three alert parts follow Flag together.
		m_AlarmBackground.enabled = Flag;
		m_NoteAlarmMsg.enabled = Flag;
		m_NoteNewSprite.enabled = Flag;

		if(Flag) {
			// A positive item TID takes precedence over UserType. UserType 1 and 2 pick different
			// texts, and any other value keeps the text already on the label.
			if(ItemTID > 0) {
				m_NoteAlarmMsg.text = MessageStringManager.instance.FindMessageText(128008);
				return;
			}

			switch(UserType) {
				case 1:
				{
					m_NoteAlarmMsg.text = MessageStringManager.instance.FindMessageText(128010);
					break;
				}
				case 2:
				{
					m_NoteAlarmMsg.text = MessageStringManager.instance.FindMessageText(128009);
					break;
				}
			}
		} else {
			m_NoteAlarmMsg.text = string.Empty;
		}
	}

	private void CreateIconImage(UISprite TmpSprite, string ImageName, string AtlasName) {
		// An empty image name hides the sprite. A missing prefab is logged and leaves the sprite
		// untouched.
		if(string.IsNullOrEmpty(ImageName)) {
			TmpSprite.enabled = false;
			return;
		}
		
		GameObject IconPrefab = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
		if(IconPrefab == null) {
			Debug.LogError("Not Found IconPrefab");
			return;
		}
		
		UIAtlas CreateAtlas = IconPrefab.GetComponent<UIAtlas>();
		TmpSprite.atlas = CreateAtlas;
		// The sprite is enabled and sized only when the atlas actually holds a sprite with that
		// name.
		if(TmpSprite.atlas != null) {
			UIAtlas.Sprite SprData = TmpSprite.atlas.GetSprite(ImageName);
			if(SprData != null) {
				TmpSprite.enabled = true;
				TmpSprite.spriteName = ImageName;
				TmpSprite.MakePixelPerfect();
			}
		}
	}

	private IEnumerator StartLobbyEffect() {
		if(m_LobbyEffect != null) {
			// The effect is instantiated once under this object; no code follows the two-second
			// wait.
			GameObject kEffectObj = NGUITools.AddChild(this.gameObject, m_LobbyEffect);
			if(kEffectObj == null) {
				Debug.LogError("obj == null");
			}

			yield return new WaitForSeconds(2.0f);
		}
	}

	public void ReviewItemPopUp(string strItemName, int iItemCnt) {
		// This one-button box formats the item name and count into the message template.
		GUIMessageBoxElementAddMessageString item = new GUIMessageBoxElementAddMessageString();
		item.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
		item.m_DelayTime = 0;
		item.m_TitleMessageID = 128021;
		item.m_LeftFuncName = "OnNormal_CANCEL";
		item.m_MessageString = string.Format(MessageStringManager.instance.FindMessageText(198129), strItemName, iItemCnt);
		item.m_DataObject = gameObject;
		NGUIMgr.OpenMessageBox(item);
	}
}
