/*
 * Drives the lobby's bottom menu bar: each button handler checks a stage-tutorial gate, usually
 * plays a UI sound, and passes a dialog type to OpenDialog, which is public so other code can
 * switch panels through it too. OpenDialog looks up every lobby panel by name through NGUIMgr and
 * gives up with an error log if any one is missing. It then opens the requested panel and closes
 * the ones it would overlap; most panels act as toggles, so asking for one that is already open
 * falls back to the rank list or the character-info window. Update refreshes the post-heart count
 * every frame, and the Hidden region drives the new-achievement and new-friend badges.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIBottomMenuBar : MonoBehaviour
{
    public GameObject m_AchieveBtn;
    /// <summary>
    /// Rewritten every frame by Update with the player's post-heart count.
    /// </summary>
    public UILabel m_PostCount;
    /// <summary>
    /// Badge whose whole GameObject is shown or hidden by NewAchieve_Hidden; Open sets it from the
    /// quest manager's new-quest check.
    /// </summary>
    public UISprite m_NewAchieve;
    /// <summary>
    /// Badge whose GameObject is toggled by NewFriend_Hidden; Open also enables the sprite
    /// component itself, which is a separate switch from the GameObject's active state.
    /// </summary>
    public UISprite m_NewFriend;

    void OnDestory()
    {
        m_AchieveBtn = null;
        m_PostCount = null;
        m_NewAchieve = null;
        m_NewFriend = null;
    }

    /// <summary>
    /// Shows or hides the bar and all its children; on showing, it sets the achievement badge
    /// straight from the quest manager, raises the quest manager's NewFriendListCheck flag and
    /// requests the buddy list through MessageGenerator. Set_NewFriend is what turns such a list
    /// into the friend badge state.
    /// </summary>
    public void Open(bool flg)
    {
	    this.gameObject.SetActiveRecursively(flg);

        if (flg)
        {
            m_NewFriend.enabled = true;
            NewAchieve_Hidden(Quest_BaseDataManager.instance.Get_NewQuestListCheck());

            Quest_BaseDataManager.instance.NewFriendListCheck = true;
            MessageGenerator.instance.ReqBuddyInformList();
        }
    }

	/// <summary>
	/// Runs every frame, so the label mirrors the current count without needing any event from
	/// elsewhere.
	/// </summary>
	void Update()
	{
		m_PostCount.text = DataMgr.instance.m_MyInfo.GetPostHeartNum().ToString();
	}

	public void ClickRank (GameObject go)
    {
        // During the stage tutorial a button only responds if it has a child named
        // CheckTouchButton; a button without one ignores the click with no sound and no dialog.
        // Outside that mode, or when no tutorial manager singleton is active, the click goes
        // straight through. The other handlers repeat this same gate.
        if (GameTutorialManager.ActiveSingleton() && 
            (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial))
        {
            GameObject touchButton = Util.FindChildObjectFromParent(go, "CheckTouchButton");
            if (touchButton == null)
                return;
        }

        // No click sound here, unlike most of the other buttons.
        OpenDialog(OPEN_DIALOG_TYPE.RANK);
	}


	/// <summary>
	/// Plays the click sound only after the tutorial gate passes, then toggles the post panel, so a
	/// second click returns to the rank list.
	/// </summary>
	public void ClickLetter (GameObject go)
    {
        if (GameTutorialManager.ActiveSingleton() && 
            (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial))
        {
            GameObject touchButton = Util.FindChildObjectFromParent(go, "CheckTouchButton");
            if (touchButton == null)
                return;
        }
        SoundMgr.instance.UISoundPlay(2000);     
		OpenDialog(OPEN_DIALOG_TYPE.POST);
	}


	/// <summary>
	/// Shop button; OpenDialog(SHOP) may show a party message box instead of the store, or start
	/// the store tutorial first.
	/// </summary>
	public void ClickShop (GameObject go)
    {
        if (GameTutorialManager.ActiveSingleton() && 
            (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial))
        {
            GameObject touchButton = Util.FindChildObjectFromParent(go, "CheckTouchButton");
            if (touchButton == null)
                return;
        }
        SoundMgr.instance.UISoundPlay(2000);
        OpenDialog(OPEN_DIALOG_TYPE.SHOP);
    }


	/// <summary>
	/// The settings popup opens without closing the rank, friend or post panels.
	/// </summary>
	public void ClickSetting (GameObject go)
    {
        if (GameTutorialManager.ActiveSingleton() &&
            (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial))
        {
            GameObject touchButton = Util.FindChildObjectFromParent(go, "CheckTouchButton");
            if (touchButton == null)
                return;
        }
        SoundMgr.instance.UISoundPlay(2000);
        OpenDialog(OPEN_DIALOG_TYPE.SETTING);
    }

    
	/// <summary>
	/// Toggles the friend-join select panel, falling back to the rank list if it is already open.
	/// </summary>
	public void ClickFriendJoinSelect (GameObject go)
    {
        if (GameTutorialManager.ActiveSingleton() &&
            (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial))
        {
            GameObject touchButton = Util.FindChildObjectFromParent(go, "CheckTouchButton");
            if (touchButton == null)
                return;
        }
        SoundMgr.instance.UISoundPlay(2000);     
		OpenDialog(OPEN_DIALOG_TYPE.FRIENDJOINSELECT);
	} 


	/// <summary>
	/// Opens the achievement panel with the rank list beside it; this case has no toggle.
	/// </summary>
	public void ClickAchieve (GameObject go)
    {
        if (GameTutorialManager.ActiveSingleton() &&
            (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial))
        {
            GameObject touchButton = Util.FindChildObjectFromParent(go, "CheckTouchButton");
            if (touchButton == null)
                return;
        }
        SoundMgr.instance.UISoundPlay(2000);
        OpenDialog(OPEN_DIALOG_TYPE.ACHIEVE);
    }

	public void GetInputText(string text)
	{
		// Only text that begins with "..gm" (IndexOf returns 0) is forwarded as a cheat request;
		// any other text, including an empty string, is ignored.
		if( 0 == text.IndexOf("..gm") )
		{
			MessageGenerator.instance.ReqCheat( text );
		}
	}
    
    
	/// <summary>
	/// No tutorial gate and no sound; the CHARACTER case in OpenDialog leaves every panel as it is.
	/// </summary>
	public void ClickCharacter (GameObject go)
	{
		OpenDialog(OPEN_DIALOG_TYPE.CHARACTER);
	} 


	/// <summary>
	/// Opens the friend list panel through dialog type FRIENDKATOK, toggling back to the rank list
	/// if it is already open.
	/// </summary>
	public void ClickFriendJoin (GameObject go)
    {
        if (GameTutorialManager.ActiveSingleton() &&
            (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial))
        {
            GameObject touchButton = Util.FindChildObjectFromParent(go, "CheckTouchButton");
            if (touchButton == null)
                return;
        }
        OpenDialog(OPEN_DIALOG_TYPE.FRIENDKATOK);
    }


	/// <summary>
	/// Opens the previous-ranking panel through PRERANK, with the same toggle back to the rank
	/// list.
	/// </summary>
	public void OnPreRankList (GameObject go)
    {
        if (GameTutorialManager.ActiveSingleton() &&
            (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial))
        {
            GameObject touchButton = Util.FindChildObjectFromParent(go, "CheckTouchButton");
            if (touchButton == null)
                return;
        }
        OpenDialog(OPEN_DIALOG_TYPE.PRERANK);
    }

	/// <summary>
	/// Every component lookup runs on each call, including the recursive fallback calls, and a
	/// missing component aborts the whole call before the switch, so one absent panel blocks every
	/// dialog type. Panels not named in a branch keep their current state.
	/// </summary>
	public void	OpenDialog( OPEN_DIALOG_TYPE type )
	{
		GUIStore pPoint = NGUIMgr.instance.FindUIComponent("GUIStore") as GUIStore;
		if( null == pPoint )
		{
			Debug.LogError( "Not Found StoreMenu Component" );
			return;
		}
		
		RankList pRankList = NGUIMgr.instance.FindUIComponent("RankList") as RankList;
		if( null == pRankList )
		{
			Debug.LogError( "pRankList == null" );
			return;
		}

		FriendJoin pFriendJoin = NGUIMgr.instance.FindUIComponent("FriendJoin") as FriendJoin;
		if( null == pFriendJoin )
		{
			Debug.LogError( "pFriendJoin == null" );
			return;
		}

		Post post =  NGUIMgr.instance.FindUIComponent("Post") as Post;
		if( null == post )
		{
			Debug.LogError( "post == null" );
			return;
		}

		PreRankList pRankPreList = NGUIMgr.instance.FindUIComponent("PreRankList") as PreRankList;
		if( null == pRankPreList )
		{
			Debug.LogError( "PreRankList == null" );
			return;
		}

		FriendAlarm pFriendAlarm = NGUIMgr.instance.FindUIComponent("FriendAlarm") as FriendAlarm;
		if( null == pFriendAlarm )
		{
			Debug.LogError( "FriendAlarm == null" );
			return;
		}

		GUILobbySettingPopup pGUILobbySettingPopup = NGUIMgr.instance.FindUIComponent("GUILobbySettingPopup") as GUILobbySettingPopup;
		if( null == pGUILobbySettingPopup )
		{
			Debug.LogError( "GUILobbySettingPopup == null" );
			return;
		}

		Ready_For_Game pReadyForGame = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
		if( null == pReadyForGame )
		{
			Debug.LogError( "Ready_For_Game == null" );
			return;
		}

		GUIItemUpgrade pItemUpgrade = NGUIMgr.instance.FindUIComponent("GUIItemUpgrade") as GUIItemUpgrade;
		if( null == pItemUpgrade )
		{
			Debug.LogError( "GUIItemUpgrade == null" );
			return;
		}

		Skill_Window_Ui pSkill_Window_Ui = NGUIMgr.instance.FindUIComponent("Skill_Window_Ui") as Skill_Window_Ui;
		if( null == pSkill_Window_Ui )
		{
			Debug.LogError( "Skill_Window_Ui == null" );
			return;
		}

        StageSelectMap pStageSelectMap = NGUIMgr.instance.FindUIComponent("StageSelectMap") as StageSelectMap;
		if( null == pStageSelectMap )
		{
			Debug.LogError( "StageSelectMap == null" );
			return;
		}

		CharInfo_Friend pCharInfo_Friend = NGUIMgr.instance.FindUIComponent("CharInfo_Friend") as CharInfo_Friend;
		if( null == pCharInfo_Friend )
		{
			Debug.LogError( "CharInfo_Friend == null" );
			return;
		}

		PartyInvite	pPartyInvite = NGUIMgr.instance.FindUIComponent("PartyInvite") as PartyInvite;
		if( null == pPartyInvite )
		{
			Debug.LogError( "PartyInvite == null" );
			return;
		}
		
		Note pNote = NGUIMgr.instance.FindUIComponent("Note") as Note;
		if( null == pNote )
		{
			Debug.LogError( "Note == null" );
			return;
		}

		FriendJoinSelect pFriendJoinSelect = NGUIMgr.instance.FindUIComponent("FriendJoinSelect") as FriendJoinSelect;
		if( null == pFriendJoinSelect )
		{
			Debug.LogError( "FriendJoinSelect == null" );
			return;
		}

		Achieve pAchieve = NGUIMgr.instance.FindUIComponent("Achieve") as Achieve;
		if( null == pAchieve )
		{
			Debug.LogError( "Achieve == null" );
			return;
		}
        AchievePopup pAchievePopup = NGUIMgr.instance.FindUIComponent("AchievePopup") as AchievePopup;
        if (null == pAchievePopup)
        {
            Debug.LogError("AchievePopup == null");
            return;
        }

        RequestNPC pRequestNPC = NGUIMgr.instance.FindUIComponent("RequestNPC") as RequestNPC;
        if (null == pRequestNPC)
        {
            Debug.LogError("RequestNPC == null");
            return;
        }

		
		switch( type )
		{
		case OPEN_DIALOG_TYPE.RANK:
			// Opens the rank list and closes the rest only when it is inactive; a RANK request
			// while it is open changes nothing, which is why the toggles below can fall back to
			// it. This branch also closes PartyInvite, which POST and several others leave alone.
			if( !pRankList.gameObject.active )
			{
				pPartyInvite.Open( false, null );
				pReadyForGame.Open( false );
				pPoint.Open (false);
				pRankList.Open( true );
				pFriendJoin.Open( false );
				post.Open (false);
				pRankPreList.Open( false );
				pFriendAlarm.Open( false );
				pItemUpgrade.Open( false );
				pSkill_Window_Ui.Open( false );
                pStageSelectMap.Open( false );
                pCharInfo_Friend.Open( false, null );
				pFriendJoinSelect.Open( false );
			}
			break;	
		// Leaves every panel as it is.
		case OPEN_DIALOG_TYPE.CHARACTER:
            break;
		case OPEN_DIALOG_TYPE.POST:
			// Toggle example: with the rank list open, a first letter click opens post and closes
			// the rank list; a second click finds post active, routes to RANK, which sees the rank
			// list inactive, reopens it and closes post.
			if( !post.gameObject.active )
            {
				pPoint.Open (false);
				pRankList.Open( false );
				pFriendJoin.Open( false );
				post.Open( true );
				pRankPreList.Open( false );
				pFriendAlarm.Open( false );
				pReadyForGame.Open( false );
				pItemUpgrade.Open( false );
				pSkill_Window_Ui.Open( false );
                pCharInfo_Friend.Open( false, null );
				pFriendJoinSelect.Open( false );
			}
            else
            {
                OpenDialog(OPEN_DIALOG_TYPE.RANK);
            }
			break;
		case OPEN_DIALOG_TYPE.SETTING:
			// Opens unconditionally, with no toggle, and leaves the rank list, friend panels, post
			// and friend-join select in whatever state they were.
			pGUILobbySettingPopup.Open (true);
			pPoint.Open (false);
			pRankPreList.Open( false );
			pReadyForGame.Open (false);
			pItemUpgrade.Open( false );
			pCharInfo_Friend.Open( false, null );
			pAchieve.Open( false, ACHIEVEOPENTYPE.NONE );
            pStageSelectMap.Open( false );
			pNote.Open( false, NOTETYPE.NONE );
			pSkill_Window_Ui.Open( false );
			break;
		case OPEN_DIALOG_TYPE.SHOP:
			// Uses the store's own GetIsOpen flag rather than its GameObject's active state.
			if( !pPoint.GetIsOpen() )
			{
                // In the ready tutorial the store is only marked as the current section;
                // otherwise, if the store tutorial's progress flag is unset, the tutorial starts
                // here, unless GetPartyUserCheck is true, which shows a message box instead.
                if (GameTutorialManager.ActiveSingleton() &&
                    GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
                {
                    GameTutorialManager.instance.SetCurrentReadySection(GameTutorialManager.eReadyTutorialSection.eReadyTutorialSection_StoreScene);
                }
                else if (GameTutorialManager.ActiveSingleton() &&
                    !GameTutorialManager.instance.GetTutorialProgressData(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Store))
                {
                    if (PartyMgr.instance.GetPartyUserCheck())
                    {
                        // The return below skips opening the store entirely; the one-button box
                        // names OnNormal_CANCEL as its button handler and carries this bar's
                        // GameObject as its data object.
                        GUIMessageBoxElementAddMessageID pBoxElementAdd = new GUIMessageBoxElementAddMessageID();
                        pBoxElementAdd.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
                        pBoxElementAdd.m_DelayTime = 0.0f;

                        pBoxElementAdd.m_TitleMessageID = 198121;
                        pBoxElementAdd.m_LeftFuncName = "OnNormal_CANCEL";
                        pBoxElementAdd.m_TimeEndFuncName = string.Empty;
                        pBoxElementAdd.m_MessageID = 119021;
                        pBoxElementAdd.m_DataObject = this.gameObject;
                        NGUIMgr.OpenMessageBox(pBoxElementAdd);
                        return;
                    }
                    GameTutorialManager.instance.StartStoreTutorial();
                }

				pPoint.Open (true);
				pRankList.Open( false );
				pFriendJoin.Open( false );
				post.Open (false);
				pRankPreList.Open( false );
				pFriendAlarm.Open( false );
				pReadyForGame.Open( false );
				pItemUpgrade.Open( false );
				pSkill_Window_Ui.Open( false );
				pCharInfo_Friend.Open( false, null );
                pStageSelectMap.Open( false );
				pPartyInvite.Open( false, null );
				pNote.Open( false, NOTETYPE.NONE );
				pFriendJoinSelect.Open( false );
				
			}
            else
            {
                // Store already open: asking for the shop again returns to the rank list.
                OpenDialog(OPEN_DIALOG_TYPE.RANK);
            }
			break;
		case OPEN_DIALOG_TYPE.FRIENDKATOK:
			// Same open-or-return-to-rank toggle as POST, here for the friend list; FRIENDINGAME
			// and PRERANK below follow the same pattern.
			if( !pFriendJoin.gameObject.active )
            {
				pPoint.Open (false);
				pRankList.Open( false );
				pFriendJoin.Open( true );
				post.Open (false);
				pRankPreList.Open( false );
				pFriendAlarm.Open( false );
				pReadyForGame.Open( false );
				pItemUpgrade.Open( false );
				pSkill_Window_Ui.Open( false );
				pCharInfo_Friend.Open( false, null );
				pFriendJoinSelect.Open( false );
			}
            else
            {
                OpenDialog(OPEN_DIALOG_TYPE.RANK);
            }
			break;
		case OPEN_DIALOG_TYPE.PRERANK:
			if( !pRankPreList.gameObject.active )
			{
				pPoint.Open (false);
				pRankList.Open( false );
				pFriendJoin.Open( false );
				post.Open( false );
				pRankPreList.Open( true );
				pFriendAlarm.Open( false );
				pReadyForGame.Open( false );
				pItemUpgrade.Open( false );
				pSkill_Window_Ui.Open( false );
				pCharInfo_Friend.Open( false, null );
				pFriendJoinSelect.Open( false );
			}
			else
			{
                OpenDialog(OPEN_DIALOG_TYPE.RANK);
			}
			break;
		case OPEN_DIALOG_TYPE.FRIENDINGAME:
			if( !pFriendAlarm.gameObject.active )
			{
				pPoint.Open (false);
				pRankList.Open( false );
				pFriendJoin.Open( false );
				post.Open( false );
				pRankPreList.Open( false );
				pFriendAlarm.Open( true );
				pReadyForGame.Open( false );
				pItemUpgrade.Open( false );
				pSkill_Window_Ui.Open( false );
                pCharInfo_Friend.Open( false, null );
				pFriendJoinSelect.Open( false );
			}
			else
			{
                OpenDialog(OPEN_DIALOG_TYPE.RANK);
			}
			break;
		case OPEN_DIALOG_TYPE.CHARINFO:
                // Mirrors the SHOP tutorial handling for the ready tutorial: mark the ready scene
                // as the current section, or start the ready tutorial if its progress flag is
                // unset, unless GetPartyUserCheck blocks it with the same message box and returns.
                if (GameTutorialManager.ActiveSingleton())
                {
                    if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
                    {
                        GameTutorialManager.instance.SetCurrentReadySection(GameTutorialManager.eReadyTutorialSection.eReadyTutorialSection_ReadyScene);
                    }
                    else if (!GameTutorialManager.instance.GetTutorialProgressData(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Ready))
                    {
                        if (PartyMgr.instance.GetPartyUserCheck())
                        {
                            GUIMessageBoxElementAddMessageID pBoxElementAdd = new GUIMessageBoxElementAddMessageID();
                            pBoxElementAdd.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
                            pBoxElementAdd.m_DelayTime = 0.0f;

                            pBoxElementAdd.m_TitleMessageID = 198121;
                            pBoxElementAdd.m_LeftFuncName = "OnNormal_CANCEL";
                            pBoxElementAdd.m_TimeEndFuncName = string.Empty;
                            pBoxElementAdd.m_MessageID = 119021;
                            pBoxElementAdd.m_DataObject = this.gameObject;
                            NGUIMgr.OpenMessageBox(pBoxElementAdd);
                            return;
                        }

                        GameTutorialManager.instance.StartReadyTutorial();
                    }
                }

			// No toggle here: if the ready window is already open it only switches to its info
			// view and the other panels are not closed again.
			if( !pReadyForGame.gameObject.active )
			{
				pSkill_Window_Ui.Open( false );
				pReadyForGame.Open( true );
				pReadyForGame.SetInfoWindow();
				pPoint.Open (false);
				pRankList.Open( false );
				pFriendJoin.Open( false );
				post.Open( false );
				pRankPreList.Open( false );
				pFriendAlarm.Open( false );
				pItemUpgrade.Open( false );
				pFriendJoinSelect.Open( false );
            }
            else
            {
                pReadyForGame.SetInfoWindow();
            }
			break;
		case OPEN_DIALOG_TYPE.INVENTROY:
			if( null != pReadyForGame )
			{
				// When CheckMenuState reports the inventory state, nothing changes; otherwise
				// m_Current_OpenType is recorded before the window is shown or switched to its
				// inventory view.
				if( pReadyForGame.CheckMenuState(OPEN_DIALOG_TYPE.INVENTROY) )
					return;
				pReadyForGame.m_Current_OpenType = OPEN_DIALOG_TYPE.INVENTROY;
			}
			
			if( !pReadyForGame.gameObject.active )
			{
				pReadyForGame.Open( true );
				pReadyForGame.SetInvenWindow();
				pPoint.Open (false);
				pRankList.Open( false );
				pFriendJoin.Open( false );
				post.Open( false );
				pRankPreList.Open( false );
				pFriendAlarm.Open( false );
				pItemUpgrade.Open( false );
				pSkill_Window_Ui.Open( false );
				pFriendJoinSelect.Open( false );
			}
			else
			{
				pReadyForGame.SetInvenWindow();
			}
			break;
		case OPEN_DIALOG_TYPE.GAMEREADY:
			// Toggles between the two sides: an open ready window goes back to RANK, a closed one
			// opens through CHARINFO, including its tutorial checks.
			if( pReadyForGame.gameObject.active )
			{
                OpenDialog(OPEN_DIALOG_TYPE.RANK);
			}
			else
			{
                OpenDialog(OPEN_DIALOG_TYPE.CHARINFO);
			}
			
			break;
		case OPEN_DIALOG_TYPE.ITEMUPGRADE:
			// Toggle whose fallback is CHARINFO, so asking for the upgrade window again lands on
			// the ready window's info view rather than the rank list.
			if( !pItemUpgrade.gameObject.active )
			{
				pItemUpgrade.Open( true );
				pPoint.Open (false);
				pRankList.Open( false );
				pFriendJoin.Open( false );
				post.Open( false );
				pRankPreList.Open( false );
				pFriendAlarm.Open( false );
				pReadyForGame.Open( false );
				pSkill_Window_Ui.Open( false );
				pCharInfo_Friend.Open( false, null );
				pFriendJoinSelect.Open( false );
			}
			else
			{
                OpenDialog(OPEN_DIALOG_TYPE.CHARINFO); 
			}
			break;

		case OPEN_DIALOG_TYPE.SKILLMENU:
			if( !pSkill_Window_Ui.gameObject.active )
            {
                // The skill tutorial starts only outside the ready tutorial and only while its
                // progress flag is unset; when GetPartyUserCheck is true the same message box
                // appears and the skill window stays closed.
                if (GameTutorialManager.ActiveSingleton() &&
                    GameTutorialManager.instance.GetCurrentTutorialMode() != GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial &&
                    !GameTutorialManager.instance.GetTutorialProgressData(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Skill) )
                {

                    if (PartyMgr.instance.GetPartyUserCheck())
                    {
                        GUIMessageBoxElementAddMessageID pBoxElementAdd = new GUIMessageBoxElementAddMessageID();
                        pBoxElementAdd.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
                        pBoxElementAdd.m_DelayTime = 0.0f;

                        pBoxElementAdd.m_TitleMessageID = 198121;
                        pBoxElementAdd.m_LeftFuncName = "OnNormal_CANCEL";
                        pBoxElementAdd.m_TimeEndFuncName = string.Empty;
                        pBoxElementAdd.m_MessageID = 119021;
                        pBoxElementAdd.m_DataObject = this.gameObject;
                        NGUIMgr.OpenMessageBox(pBoxElementAdd);
                        return;
                    }

                    GameTutorialManager.instance.StartSkillTutorial();
                }

				pItemUpgrade.Open( false );
				pPoint.Open (false);
				pRankList.Open( false );
				pFriendJoin.Open( false );
				post.Open( false );
				pRankPreList.Open( false );
				pFriendAlarm.Open( false );
				pReadyForGame.Open( false );
				pCharInfo_Friend.Open( false, null );
                pSkill_Window_Ui.Open( true );
				pFriendJoinSelect.Open( false );
			} 
			else
			{
                // Skill window already open: return to the ready window's info view.
                OpenDialog(OPEN_DIALOG_TYPE.CHARINFO);
			}
			break;
        case OPEN_DIALOG_TYPE.STAGESELECTMAP:
            {
                // Always opens the map, with no toggle, and keeps the rank list visible beside it.
                pFriendJoin.Open( false );
				pNote.Open( false, NOTETYPE.NONE );
                pStageSelectMap.Open( true );
                post.Open( false );
				pFriendAlarm.Open( false );
				pFriendJoinSelect.Open( false );
				// Checking first means Open(true) is not called again on a rank list that is
				// already showing.
				if( !pRankList.gameObject.active )
				{
					pRankList.Open( true );
				}
				
				pPoint.Open( false );
				pReadyForGame.Open( false );
				pSkill_Window_Ui.Open( false );
            }
            break;
		case OPEN_DIALOG_TYPE.CHARINFOFRIEND:
            {
				// Only ever closes the friend's character info; this type never opens it.
				if( pCharInfo_Friend.gameObject.active )
				{
					pCharInfo_Friend.Open( false , null );
				}
            }
            break;
		case OPEN_DIALOG_TYPE.NOTE:
            {
				// Opens the note panel in MAIN mode without closing anything else.
				pNote.Open( true , NOTETYPE.MAIN);
            }
            break;
		
		case OPEN_DIALOG_TYPE.FRIENDJOINSELECT:
			// Same toggle back to the rank list as POST.
			if( !pFriendJoinSelect.gameObject.active )
			{
				pFriendJoinSelect.Open( true );
				pPoint.Open (false);
				pRankList.Open( false );
				pFriendJoin.Open( false );
				post.Open( false );
				pRankPreList.Open( false );
				pFriendAlarm.Open( false );
				pReadyForGame.Open( false );
				pItemUpgrade.Open( false );
				pSkill_Window_Ui.Open( false );
				pCharInfo_Friend.Open( false, null );
			}
			else
			{
                OpenDialog(OPEN_DIALOG_TYPE.RANK);
			}
			break;
		case OPEN_DIALOG_TYPE.ACHIEVE:
			// Like STAGESELECTMAP, keeps the rank list shown beside the achievement panel, but
			// closes the map together with the remaining panels.
			pAchieve.Open( true, ACHIEVEOPENTYPE.CONTENT );
			pFriendJoinSelect.Open( false );
				
			pPoint.Open( false );
			
			if( !pRankList.gameObject.active )
			{
				pRankList.Open( true );
			}
			
			pFriendJoin.Open( false );
			post.Open( false );
			pRankPreList.Open( false );
			pFriendAlarm.Open( false );
			pItemUpgrade.Open( false );
			pCharInfo_Friend.Open( false, null );
			pReadyForGame.Open( false );
			pNote.Open( false, NOTETYPE.NONE );
			pStageSelectMap.Open( false );
			pSkill_Window_Ui.Open( false );
			break;

        case OPEN_DIALOG_TYPE.RESET:
            // Closes the store and the game-side panels, tears down gotya state through
            // GotyaProcessManager, and re-initialises the achievement popup and the NPC request
            // object; the rank list, post and friend panels keep their state. AchievePopup and
            // RequestNPC are used only in this branch, though they are looked up for every type.
            pPartyInvite.Open(false, null);
            pReadyForGame.Open(false);
            pPoint.Open(false);
            pItemUpgrade.Open(false);
            pCharInfo_Friend.Open(false, null);
            pSkill_Window_Ui.Open(false);
            pStageSelectMap.Open(false);
            
            GotyaProcessManager.instance.DestoryGotya();
            pAchievePopup.Object_Init();
            pRequestNPC.Object_Init();
            break;

		}

	}

	#region Hidden
	/// <summary>
	/// Shows or hides the whole badge GameObject with its children, not just the sprite component.
	/// </summary>
	public void NewAchieve_Hidden( bool Flag )
	{
		m_NewAchieve. gameObject. SetActiveRecursively( Flag );
	}
	
	public void NewFriend_Hidden( bool Flag )
	{
		m_NewFriend. gameObject. SetActiveRecursively( Flag );
	}

    /// <summary>
    /// Shows the new-friend badge as soon as one user has m_cStatus 1 and stops scanning; an empty
    /// list hides it. Example: statuses [0, 1, 1] show it at the second entry, [0, 0] hide it. A
    /// null list throws in the foreach.
    /// </summary>
    public void Set_NewFriend(List<KakaoUser> vecBuddyInform)
	{
		foreach (KakaoUser user in vecBuddyInform)
		{
			if( user.m_cStatus == 1)
			{
				NewFriend_Hidden( true );
				return;
			}
		}
		
		NewFriend_Hidden( false );
	}
	#endregion

}
