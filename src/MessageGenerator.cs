/*
 * A Unity singleton component that turns button, keyboard and finger input into calls on the
 * controlled player's PlayerCtrl, and that sends zone, stage and combat requests to the server
 * through NetworkMng's c2sProxy. Each input handler first stores that message's data (pending
 * skill ID, stick directions, path points) in fields, then GenerateInpuMessage reads those fields
 * and dispatches, so nothing reaches the player until SetTagetPlayer has supplied a target with a
 * PlayerCtrl. For a zone move, ReqMoveOutZone or ReqMoveInZone sends the request, and
 * AckMoveInZone passes the TMoveInZone result to ResetMoveInZoneData. ResetMoveInZoneData places
 * the character and swaps between the town and dungeon HUD sets. NtcZoneReadyToRun then switches
 * AI and play on for the current zone, and NtcZoneClear chooses between town cleanup and the
 * portal.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Nettention.Proud;

public partial class MessageGenerator : MonoBehaviour {

	public bool IsNetworkMode = false;
	/// <summary>
	/// Gates the trace logs, which bracket each handler as "[Name]" on entry and "]Name[" on exit.
	/// </summary>
	public bool DebugMessage = true;
	/// <summary>
	/// While true, GenerateInpuMessage drops every input, presses and releases alike, before the
	/// auto-attack flag or PlayerCtrl is touched.
	/// </summary>
	public bool m_IsInputPause = false;

	/// <summary>
	/// Controlled object set by SetTagetPlayer; while it is null all input is dropped and
	/// RequestInputChange ends at once.
	/// </summary>
	GameObject Me = null;
	PlayerCtrl playerCtrl = null;
	
    /// <summary>
    /// Stick direction stored by OnFingerObject for MoveDirection and Dash presses and zeroed by
    /// OffFingerObject on release; the MoveDirection case reads it.
    /// </summary>
    Vector3 Direction = Vector3.zero;
    /// <summary>
    /// Dodge direction stored and zeroed together with Direction; only the Avoid case reads it.
    /// </summary>
    Vector3 AvoidDirection = Vector3.zero;

	/// <summary>
	/// Pending skill ID, where -1 means none; the On* handlers set it for Skill messages and the
	/// Skill case uses it once and resets it.
	/// </summary>
	int m_SkillID = -1;

	/// <summary>
	/// Points from the latest MovePosition or MovePath finger gesture, replaced as a whole on each
	/// one; MovePosition uses only the last point, MovePath the whole list.
	/// </summary>
	ArrayList MovePaths = new ArrayList();

	public string PickingCameraName = string.Empty;

    /// <summary>
    /// ResetMoveInZoneData clears this at its start and sets it when it copies the costume checkbox
    /// into Ready_For_Game.
    /// </summary>
    public bool Pass_Costum=false;
    bool m_FirstJoinCheck=false;
	private static MessageGenerator s_instance = null;

	/// <summary>
	/// Lazy singleton: it returns the cached instance, otherwise searches the scene, and as a last
	/// resort logs an error and builds a container object with a new component, whose Awake runs
	/// inside AddComponent and registers it.
	/// </summary>
	public static MessageGenerator instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = FindObjectOfType(typeof(MessageGenerator)) as MessageGenerator;
				if (s_instance ==null)
				{
					Debug.LogError("MessageGenerator");
					var obj = new GameObject("MessageGeneratorContainer");
					s_instance = obj.AddComponent(typeof(MessageGenerator)) as MessageGenerator;
				}
			}
			return s_instance;
		}
	}
	
	/// <summary>
	/// Drops the singleton and all player references on quit, so a later instance access searches
	/// the scene or creates a component again.
	/// </summary>
	void OnApplicationQuit()
	{
		if (DebugMessage)
			Util.DebugLog ("[OnApplicationQuit] MessageGenerator");
		s_instance = null;
		Me = null;
		playerCtrl = null;
		MovePaths.Clear();
		MovePaths = null;
		
		if (DebugMessage)
			Util.DebugLog ("]OnApplicationQuit[ MessageGenerator");
	}

	/// <summary>
	/// The first component to wake claims the singleton and survives scene loads; a later one
	/// leaves s_instance unchanged.
	/// </summary>
	void Awake ()
	{
		if (DebugMessage)
			Util.DebugLog ("[Awake] MessageGenerator");		
		if (s_instance == null)
		{
			DontDestroyOnLoad(this);
			s_instance = this; 
		}
		if (DebugMessage)
			Util.DebugLog ("]Awake[ MessageGenerator");		
	}

	/// <summary>
	/// 위치에 입력 메세지 생성
	/// </summary>
	void GenerateInpuMessage(InputMessages inputMessage, bool bCancle)
	{
		// Dispatch needs a target, its PlayerCtrl and no pause; any missing condition silently
		// drops the message.
		if (null == Me)
		{
			return;	
		}
		if (null == playerCtrl)
		{
			return;	
		}
		if (m_IsInputPause ==true)
		{
			return;
		}

		// Runs before the switch for every message, releases included: the first input after load
		// moves the auto-attack flag from FIRST_LOAD to LEVELDAMY and stamps Refresh_State with
		// the current time.
		AutoAttack AA = playerCtrl.gameObject.GetComponent("AutoAttack") as AutoAttack;
		if (AA.Auto_Attack_Falg == (int)AutoAttack.AUTO_ATTACK_FLAG.FIRST_LOAD)
		{
			AA.Auto_Attack_Falg = (int)AutoAttack.AUTO_ATTACK_FLAG.LEVELDAMY;
			AA.Refresh_State = Time.time;	
		}


		// bCancle reaches PlayerCtrl only for Attack, Jump and the four move directions; the other
		// cases ignore it or act on press only.
		switch (inputMessage)
		{
			case InputMessages.Attack:
				playerCtrl.OnAttack(bCancle);
				break;
			case InputMessages.Jump:
				playerCtrl.OnJump(bCancle);
				break;
			case InputMessages.MoveDown:
				playerCtrl.OnMoveDown(bCancle);
				break;
			case InputMessages.MoveLeft:
				playerCtrl.OnMoveLeft(bCancle);
				break;
			case InputMessages.MoveRight:
				playerCtrl.OnMoveRight(bCancle);
				break;
			case InputMessages.MoveUp:
				playerCtrl.OnMoveUp(bCancle);
				break;
			case InputMessages.Skill:
				// A Skill release does nothing, so a pending ID set by a press that found no skill
				// stays in place.
				if (bCancle)
				{
					
				}
				else
				{
					// With no pending ID a Skill press is ignored, so pressing twice without a new
					// ID fires the skill only once.
					if (-1 == m_SkillID)
					{
						break;
					}
					else
					{
						playerCtrl.OnSkill(m_SkillID);
						// Reset after use so the same skill is not cast again by a later Skill
						// message that carries no ID.
						m_SkillID = -1;
					}
				}
				break;
			case InputMessages.MoveDirection:
				// On release OffFingerObject has already zeroed Direction, so the release sends
				// Vector3.zero, which is the stop signal this path has.
				playerCtrl.OnMoveDirection(Direction);
				break;
			case InputMessages.WalkMovingMode:
				// SendMessage calls the named method on every MonoBehaviour of the player object,
				// not only on PlayerCtrl.
				playerCtrl.SendMessage("OnWalkMovingMode");
				break;
			case InputMessages.RunMovingMode:
				playerCtrl.SendMessage("OnRunMovingMode");
				break;
			case InputMessages.ToggleMovingMode:
				playerCtrl.SendMessage("OnToggleMovingMode");
				break;
			case InputMessages.MovePosition:
				// Only the final point is the target: with 3 stored points the element at index 2
				// is sent.
				int nPosIndex = MovePaths.Count;
				if (nPosIndex > 0)
				{
					playerCtrl.SendMessage("OnMoveTo", MovePaths[nPosIndex -1] );
				}
				else
				{
					// Also reached on every MovePosition or MovePath release, because
					// OffFingerObject empties MovePaths before dispatching.
					Util.DebugLog("Not set MovePath");	
				}
				break;
			case InputMessages.MovePath:
				int nMoveIndex = MovePaths.Count;
				if (nMoveIndex > 0)
				{
					// Sends the same ArrayList object that OnFingerObject later clears and
					// refills.
					playerCtrl.SendMessage("OnMoveToPath", MovePaths );
				}
				else
				{
					Util.DebugLog("Not set MovePath");	
				}
				break;
            case InputMessages.Dash:
                // Dash goes through the skill system, so it obeys learned skills and cool time
                // rather than calling PlayerCtrl directly.
                OnDoubleTabAvoid();
                break;
            case InputMessages.Avoid:
                playerCtrl.SendMessage("OnAvoid", AvoidDirection);
                break;
			default:
				break;
		}
	}

    /// <summary>
    /// Uses the avoid skill of the selected character: it looks up the learned skill keyed by the
    /// avatar template's int_Avoid_Down, and uses it as an Avoid input only if the cool-time check
    /// passes; a missing avatar or skill logs and returns.
    /// </summary>
    void OnDoubleTabAvoid()
    {
        CAvatar cAV    = RegistrationCharacterManager.instance.m_CurSelectCharData;
        if (cAV == null)
        {
            Util.DebugLog("avatar == null");
            return;
        }
        CSkill skill = SkillDataMgr.instance.FindLearnSkillByKeyID(cAV.CharSN, cAV.avatarTemplate.int_Avoid_Down);
        if (skill == null)
        {
            Util.DebugLog("This Item is no in SkillDataMgr");
            return;
        }        
        if (!SkillDataMgr.instance.IsCheckSkillCoolTime(skill))     //실행할 수 없을 땐 실행 안 함.
         {
	
	            return;
         }
         SkillDataMgr.instance.UseSkill(skill, InputMessages.Avoid);  
    }
	
	/// <summary>
	/// 기본 버튼 오브젝트 업력처리 함수
	/// </summary>
	public void OnButtonObject(ButtonObject obj)
	{
		if (DebugMessage)
			Util.DebugLog ("[OnButtonObject] MessageGenerator");

		if (DebugMessage)
		{
			Util.DebugLog (obj.Contents +" " +obj.InputMessage);
		}
		if (InputMessages.Skill == obj.InputMessage)
		{
			m_SkillID = obj.m_SkillID;
		}

		GenerateInpuMessage(obj.InputMessage, false);
		
		if (DebugMessage)
			Util.DebugLog ("]OnButtonObject[ MessageGenerator");
	}

    /// <summary>
	/// 기본 버튼 오브젝트 업력처리 함수
	/// </summary>
	public void OnKeyboardObject(KeyboardObject obj)
	{
		if (DebugMessage)
			Util.DebugLog ("[OnKeyboardObject] MessageGenerator");

		if (DebugMessage)
		{
			Util.DebugLog (obj.Key +" " +obj.KeyType + " " + obj.InputMessage);
		}
		
		if (InputMessages.Skill == obj.InputMessage)
		{
			m_SkillID = obj.m_SkillID;
		}

		GenerateInpuMessage(obj.InputMessage, false);
		
		if (DebugMessage)
			Util.DebugLog ("]OnKeyboardObject[ MessageGenerator");
	}
	
	/// <summary>
	/// 핑거 오브젝트 입력처리
	/// </summary>
	public void OnFingerObject(FingerObject obj)
	{
		if (DebugMessage)
			Util.DebugLog ("[OnFingerObject] MessageGenerator");
		
		if (DebugMessage)
		{
			Util.DebugLog (obj.FingerType + " " + obj.InputMessage);
		}
		
		if (InputMessages.MoveDirection == obj.InputMessage || InputMessages.Dash == obj.InputMessage)
        {
			Direction = obj.Direction;
            AvoidDirection = obj.AvoidDirection;
        }
		else if (InputMessages.MovePosition == obj.InputMessage
			|| InputMessages.MovePath == obj.InputMessage)
		{
			// Clear before AddRange so only the current gesture's points remain: 5 old points
			// followed by 2 new ones leave 2.
			MovePaths.Clear();
			MovePaths.AddRange(obj.paths);
		}
		else if (InputMessages.Skill == obj.InputMessage)
		{
			m_SkillID = obj.m_SkillID;
		}

		GenerateInpuMessage(obj.InputMessage, false);
		
		if (DebugMessage)
			Util.DebugLog ("]OnFingerObject[ MessageGenerator");
	}

	/// <summary>
	/// 기본 버튼 오브젝트 입력 취소처리 함수
	/// </summary>
	public void OffKeyboardObject(KeyboardObject obj)
	{		
		if (DebugMessage)
			Util.DebugLog ("[OffKeyboardObject] MessageGenerator");
		
		if (DebugMessage)
		{
			Util.DebugLog (obj.Key +" " +obj.KeyType + " " + obj.InputMessage);
		}

		GenerateInpuMessage(obj.InputMessage, true);
		
		if (DebugMessage)
			Util.DebugLog ("]OffKeyboardObject[ MessageGenerator");
	}
	
	/// <summary>
	/// 핑거 오브젝트 입력 취소처리
	/// </summary>
	public void OffFingerObject(FingerObject obj)
	{
		if (DebugMessage)
			Util.DebugLog ("[OffFingerObject] MessageGenerator");
		
		if (DebugMessage)
		{
			Util.DebugLog (obj.FingerType + " " + obj.InputMessage);
		}
		
		if (InputMessages.MoveDirection == obj.InputMessage || InputMessages.Dash == obj.InputMessage)
		{
			Direction = Vector3.zero;
            AvoidDirection = Vector3.zero;
        }
		if (InputMessages.MovePosition == obj.InputMessage
			|| InputMessages.MovePath == obj.InputMessage)
		{
			MovePaths.Clear();
		}

		GenerateInpuMessage(obj.InputMessage, true);
		
		if (DebugMessage)
			Util.DebugLog ("]OffFingerObject[ MessageGenerator");
	}
	
	/// <summary>
	/// 타겟 플레이어 세팅
	/// </summary>
	public void SetTagetPlayer(GameObject target)
	{
		if (DebugMessage)
			Util.DebugLog ("[SetTagetPlayer] MessageGenerator");
		
		if (null != Me && DebugMessage)
		{
			Util.DebugLog ("[SetTagetPlayer] Change Target " + Me.name);
		}
		
		Me = target;
		if (null != Me)
		{
			playerCtrl = Me.GetComponent<PlayerCtrl>();    
			if (null == playerCtrl)
			{
				Debug.LogError ("[SetTagetPlayer] null == playerCtrl");
				return;
			}
		}

		if (DebugMessage)
			Util.DebugLog ("]SetTagetPlayer[ MessageGenerator");
	}


	/// <summary>
	/// Coroutine to be run with StartCoroutine: if the owner's FSM is not idle it waits once, until
	/// the end of the current frame, not until idle, then asks the requester to run ChangeInput.
	/// </summary>
	public IEnumerator RequestInputChange(GameObject request)
	{
		if (null == Me)
		{
			yield break;
		}

		RuntimeObjectData ownerData = Me.GetComponent<RuntimeObjectData>();
		// Idle 이 아니면 한프레임을 대기 한다.
		if (ownerData.m_ClientFsmManager.m_CurrentStateType != SUB_STATE_TYPE.SubState_IDLE)
		{
			yield return new WaitForEndOfFrame();
		}
		
		if (null != request)
		{
			request.SendMessage("ChangeInput");
		}
		
	}
	
	/// <summary>
	/// 데미지 체크 요청
	/// </summary>
	public void RequestDamageCheck(int nAttackID, int nSkillTID, List<TDamage> TDamageList)
	{
        if (ClientGameDefine.instance.UseToolMode == true)
        {
            return;
        }

        if ( (GameTutorialManager.ActiveSingleton() == true) &&
             (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
            )
        {
            return;
        }        

        NetworkMng.instance.GameCon.c2sProxy.ReqDamageCheck(HostID.HostID_Server, RmiContext.ReliableSend, nAttackID, nSkillTID, TDamageList);
		
	}
	/// <summary>
	/// 공격 패킷
	/// </summary>
	public void RequestAttack(TObject tObject, Character_SkillData template)
	{
        if (ClientGameDefine.instance.UseToolMode == true)
        {
            return;
        }
        
        if ( (GameTutorialManager.ActiveSingleton() == true) &&  (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)  )
        {
            return;
        }        

        if (tObject.IsMe() == false)
        {
            return;
        }
		
        // Active skills of sub type 23 are never reported through this call.
        if (template.int_SkillType == SKILL_TYPE.ACTIVE && template.int_SkillSubType == SKILL_SUB_TYPE.SUB_TYPE_23)
        {
            return;
        }

        NetworkMng.instance.GameCon.c2sProxy.ReqAttack( HostID.HostID_Server, RmiContext.SecureReliableSend,
                                               tObject.id, //Attack ID
                                               template.int_SkillTID);//skill TID

		
	}

	/// <summary>
	/// Sends nothing; with DebugMessage on it only writes a log line.
	/// </summary>
	public void RequestNpcDie(int nObjectID)
	{
		if (DebugMessage)
			Util.DebugLog ("[RequestDamageCheck] MessageGenerator");
	}

    #region TEST
    /// <summary>
    /// Private handlers that Unity SendMessage can reach on this object; they forward the
    /// moving-mode change to the player.
    /// </summary>
    void OnWalkMovingMode()
    {
        playerCtrl.SendMessage("OnWalkMovingMode");
    }
    void OnRunMovingMode()
    {
        playerCtrl.SendMessage("OnRunMovingMode");
    }
    #endregion

    public void AckCharacterSelect()
    {
    }

    /// <summary>
    /// Sends the target stage TID and changes no local state.
    /// </summary>
    public void ReqMoveOutStage(int nNewStageTID)
    {
        if (DebugMessage)
            Util.DebugLog("[ReqMoveOutStage] MessageGenerator");

        NetworkMng.instance.GameCon.c2sProxy.ReqMoveOutStage_s(nNewStageTID);
    }
    

    public void ReqMoveInStage(int nStageUID)
    {
        if (DebugMessage)
            Util.DebugLog("[ReqMoveInStage] MessageGenerator");

        NetworkMng.instance.GameCon.c2sProxy.ReqMoveInStage_s(nStageUID);
    }

   
    /// <summary>
    /// Records whether this move is a stage change and sets mission waiting before the request is
    /// sent, so both are in place when the reply is handled.
    /// </summary>
    public void ReqMoveOutZone(int nNextZoneTID, int nNextZoneSpawnerTID, bool IsMoveStage)
    {
        if (DebugMessage)
            Util.DebugLog("[ReqMoveOutZone] MessageGenerator");

        MapManager.instance.SetMoveStage(IsMoveStage);
        MapEventManager.instance.SetMissionWaiting(true);
        NetworkMng.instance.GameCon.c2sProxy.ReqMoveOutZone_s(nNextZoneTID, nNextZoneSpawnerTID);
    }

    /// <summary>
    /// After sending the load request, the selected character's x is reset to -2.2 while y and z
    /// stay: at (7, 0, 3) it moves to (-2.2, 0, 3).
    /// </summary>
    public void ReqLoadZone(int nZoneTID)
    {
        if (DebugMessage)
            Util.DebugLog("[ReqLoadZone] MessageGenerator");


        NetworkMng.instance.GameCon.c2sProxy.ReqLoadZone_s(nZoneTID);
       
         
        if ( RegistrationCharacterManager.instance.m_CurSelectCharData != null )
        {

            RuntimeObjectData data = RegistrationCharacterManager.instance.m_CurSelectCharData.GetOwnerRuntimeObjectData();
            if (data != null)
            {
                data.transform.position = new Vector3( -2.2f , data.transform.position.y , data.transform.position.z  );     // 리셋 시킴.
            }

        }
    }

    /// <summary>
    /// Applies a move-in result in a fixed order: it ends the loading UI, writes the server's
    /// facing, team and position to the own character, switches the HUD for a Town or Dungeon zone,
    /// then restores chat, nickname, wait room and costume state.
    /// </summary>
    public void ResetMoveInZoneData(TMoveInZone MoveInZone)
    {
        LoadingBanner pBanner = NGUIMgr.instance.FindUIComponent("LoadingBanner") as LoadingBanner;
        if (pBanner != null)
        {
            pBanner.Destory_Banner();
        }
        Pass_Costum = false;
        // The loading screen is ended only if its root object exists in the scene; the banner is
        // removed separately.
        GameObject obj = GameObject.Find("UI Root (GUILoading)");
        if( obj == null )
        {
        }
        else
        {
            GUILoading.instance.EndGUILoading();        
        }

        if (ObjectMgr.instance.m_MyCharObjectInfo == null)
        {
            Debug.LogError("ObjectMgr.instance.m_MyCharObjectInfo == null");
        }

        RuntimeObjectData data = ObjectMgr.instance.m_MyCharObjectInfo.runtimeObjectData;
        if (data == null)
        {
            Debug.LogError("data == null");
        }

        // The one-byte look value is cast straight to LookDirections.
        @data.lookDirection = (LookDirections)( MoveInZone.m_cAY );            //시야
        @data.tObject.teamID = MoveInZone.m_cTeamID;                           //팀 ID
        @data.tObject.dir = MoveInZone.m_cDir;                                 //방향

        // In town a player without a party gets x fixed at -5.82 with the server's y and z, so
        // server (3, 0, 1) becomes (-5.82, 0, 1); a party member keeps the server position.
        if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
        {
			if (PartyMgr.instance.GetPartyUserCheck () == false) {
				data.gameObject.transform.position = new Vector3 (-5.82f, MoveInZone.m_vCurrPos.y , MoveInZone.m_vCurrPos.z);
			} 
			else 
			{
				data.gameObject.transform.position = new Vector3 (MoveInZone.m_vCurrPos.x, MoveInZone.m_vCurrPos.y , MoveInZone.m_vCurrPos.z);
			}
        }
        else
        {
            data.gameObject.transform.position = new Vector3(MoveInZone.m_vCurrPos.x, MoveInZone.m_vCurrPos.y, MoveInZone.m_vCurrPos.z);         //Player 위치
        }

        // The target HUD is hidden on arrival in every zone type.
        HUDTargetState pTarget = NGUIMgr.instance.FindUIComponent("HUDTargetState") as HUDTargetState;
        if (pTarget != null)
            pTarget.SetActive(false);

        CharacterSlot characterSlot = NGUIMgr.instance.FindUIComponent("CharacterSlot") as CharacterSlot;

        // Town: requests resurrection and web-view button state, hides the battle HUD (auto
        // battle, exp bar, hotkeys, stick, state bar, dungeon menu, popup menu, minimap) and shows
        // the lobby, bottom bar and rank list.
        if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
        {
            ReqCharResurrection();
            ReqEventWebViewButtonState();
            if (characterSlot != null)
                characterSlot.Open( true);          // 캐릭터 슬롯 .
            AutoBattleButton autobattlebutton = NGUIMgr.instance.FindUIComponent("AutoBattleButton") as AutoBattleButton;
            if (autobattlebutton != null)
                autobattlebutton.Open(false);       // autobattle button 
            HUDExpBar hudexpbar = NGUIMgr.instance.FindUIComponent("HUDExpBar") as HUDExpBar;
            if (hudexpbar != null)
                hudexpbar.Open(false);              // 경험치바
            HUDHotKeySlot hothotKeySlot = NGUIMgr.instance.FindUIComponent("HUDHotKeySlot") as HUDHotKeySlot;
            if (hothotKeySlot != null)  
                hothotKeySlot.Open( false );        // HOTKEY SLOT
            HUDHotKeyPotionSlot hothotKeyPotionSlot = NGUIMgr.instance.FindUIComponent("HUDHotKeyPotionSlot") as HUDHotKeyPotionSlot;        
            if( hothotKeyPotionSlot != null )   
                hothotKeyPotionSlot.Open(false);
            GameObject gameObj = NGUIMgr.instance.FindUIObject("HUDControlStick");
            if( gameObj != null )
                gameObj.SetActiveRecursively( false );              
            HUDMyState hudmystate = NGUIMgr.instance.FindUIComponent("HUDMyStateBar") as HUDMyState;
            if( hudmystate != null )
                hudmystate.Open(false);
            HUDDungeonMenu hPause = NGUIMgr.instance.FindUIComponent("HUDDungeonMenu") as HUDDungeonMenu;
            if( hPause != null )
                hPause.Open(false);
            HUDMenuPopup hPopupMenu = NGUIMgr.instance.FindUIComponent("HUDMenuPopup") as HUDMenuPopup;
			if (hPopupMenu != null) 
			{
				hPopupMenu.Open (false);
			}
			HUDMyMiniInfo hudMiniInfo = NGUIMgr.instance.FindUIComponent("HUDMyMiniInfo") as HUDMyMiniInfo;
			if (hudMiniInfo) {
				hudMiniInfo.Open ();
			}
			GameObject miniMap = NGUIMgr.instance.FindUIObject( "MiniMap" );
			if( miniMap != null )
				miniMap.SetActiveRecursively( false );

            GUILobbyBase pLobbybase = NGUIMgr.instance.FindUIComponent("GUILobbyBase") as GUILobbyBase;
            if (pLobbybase != null)     
            {   
                pLobbybase.Open(true);
            }

            GUIBottomMenuBar pBottom = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
            if (pBottom != null)
                pBottom.Open(true);
            RankList pRank = NGUIMgr.instance.FindUIComponent("RankList") as RankList;
            if (pRank != null)
                pRank.Open(true);
            PreRankList pPreRank = NGUIMgr.instance.FindUIComponent("PreRankList") as PreRankList;
            if (pPreRank != null)
                pPreRank.Open(false);
            // A player who was already in a wait room asks for its current members.
            if (PartyMgr.instance.IsJoinedWaitRoom() == true)      // 대기실 원래 있었을때 인원수 받아오기 요청
            {
                ReqGetWaitroomJoinerState();
            }

            instance.ReqRemainTimeInitWeekScore();         // 주간기록 요청

            ResultScore pScore = NGUIMgr.instance.FindUIComponent("ResultScore") as ResultScore;
            if (pScore != null)
            {
                // The rank-change popup is shown once and its flag cleared; without it the web
                // view opens instead, and the result popup is hidden either way.
                if (pScore.Get_BestCheck() == true)
                {
                    Util.DebugLog("Rank Change Popup Start!!");
                    pScore.Open(RESULT_POPUP_TYPE.RANKCHANGE);
                    pScore.Set_BestCheck(false);
                }
                else
                {
                    WebViewManager.instance.OpenWebView();
                }

                if (pScore.m_ResultScorePopup.active == true)
                {
                    pScore.m_ResultScorePopup.SetActiveRecursively(false);
                }

            }

            ScreenEffect pEffect = NGUIMgr.instance.FindUIComponent("ScreenEffect") as ScreenEffect;
            if (pEffect != null)
            {
                pEffect.DeleteScreenEffect();
            }


        }
        else if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Dungeon)
        {
            if (characterSlot != null)
                characterSlot.Open(false);          // 캐릭터 슬롯 .

            AutoBattleButton autobattlebutton = NGUIMgr.instance.FindUIComponent("AutoBattleButton") as AutoBattleButton;
            if (autobattlebutton != null)
                autobattlebutton.Open(true);       // autobattle button  

            HUDExpBar hudexpbar = NGUIMgr.instance.FindUIComponent("HUDExpBar") as HUDExpBar;
            if (hudexpbar != null)
                hudexpbar.Open(true);              // 경험치바

            HUDHotKeySlot hothotKeySlot = NGUIMgr.instance.FindUIComponent("HUDHotKeySlot") as HUDHotKeySlot;
            if (hothotKeySlot != null)
                hothotKeySlot.Open(true);        // HOTKEY SLOT
            HUDHotKeyPotionSlot hothotKeyPotionSlot = NGUIMgr.instance.FindUIComponent("HUDHotKeyPotionSlot") as HUDHotKeyPotionSlot;
            if (hothotKeyPotionSlot != null)
                hothotKeyPotionSlot.Open(true);
         
            GameObject gameObj = NGUIMgr.instance.FindUIObject("HUDControlStick");
            if (gameObj != null)
                gameObj.SetActiveRecursively( true );
            // A character kept from the town has its control off; it is set up again here.
            data.GetComponent<PlayerCtrl>().Invoke("Start", 0.0f);
            HUDMyState hudmystate = NGUIMgr.instance.FindUIComponent("HUDMyStateBar") as HUDMyState;
            if (hudmystate != null)
                hudmystate.Open(true);
            HUDDungeonMenu hPause = NGUIMgr.instance.FindUIComponent("HUDDungeonMenu") as HUDDungeonMenu;
            if (hPause != null)
                hPause.Open(true);
            GameObject miniMap = NGUIMgr.instance.FindUIObject("MiniMap");
            if (miniMap != null)
                miniMap.SetActiveRecursively(true);

            // Ready stays false until NtcZoneReadyToRun confirms this zone.
            PartyMgr.instance.SetZoneReadyToRun(false);

            CAvatar cAV = RegistrationCharacterManager.instance.m_CurSelectCharData;
            if (cAV != null)
            {
                RuntimeObjectData ownerData = cAV.GetOwnerRuntimeObjectData();
                if (ownerData != null)
                {
                    // The own character's play FSM stays off until NtcZoneReadyToRun turns play on
                    // for all with Util.SetAllPlayFamManager(true).
                    ownerData.m_ClientFsmManager.SetPlayFamManager(false, ownerData, null);
                }
            }

            HUDMyMiniInfo hudMiniInfo = NGUIMgr.instance.FindUIComponent("HUDMyMiniInfo") as HUDMyMiniInfo;
            if (hudMiniInfo)
            {
                hudMiniInfo.Close();
            }

            GUILobbyBase loob =  NGUIMgr.instance.FindUIComponent("GUILobbyBase") as GUILobbyBase;
            if (loob != null)
            {
                loob.Open(false);
            }            

            GUIBottomMenuBar pBottom = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
            if (pBottom != null)
                pBottom.Open(false);
            RankList pRank = NGUIMgr.instance.FindUIComponent("RankList") as RankList;
            if (pRank != null)
                pRank.Open(false);


            FriendJoin pFriend = NGUIMgr.instance.FindUIComponent("FriendJoin") as FriendJoin;
            if (pFriend != null)
                pFriend.Open(false);

            Post pPost = NGUIMgr.instance.FindUIComponent("Post") as Post;
            if (pPost != null)
                pPost.Open(false);


            PreRankList pPreRank = NGUIMgr.instance.FindUIComponent("PreRankList") as PreRankList;
            if (pPreRank != null)
                pPreRank.Open(false);
            
            FriendAlarm pAlarm = NGUIMgr.instance.FindUIComponent("FriendAlarm") as FriendAlarm;
            if (pAlarm != null)
                pAlarm.Open(false);

            FriendJoinSelect pFriendSelect = NGUIMgr.instance.FindUIComponent("FriendJoinSelect") as FriendJoinSelect;
            if (pFriendSelect != null)
                pFriendSelect.Open(false);


            CharInfo_Friend pCharInfo = NGUIMgr.instance.FindUIComponent("CharInfo_Friend") as CharInfo_Friend;
            if (pCharInfo != null)
                pCharInfo.Open(false, null);

            StageSelectMap pStage = NGUIMgr.instance.FindUIComponent("StageSelectMap") as StageSelectMap;
            if (pStage != null)
                pStage.Open(false);

            Ready_For_Game pReady = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
            if (pReady != null)
                pReady.Open(false);

            PartyInvite pInvite = NGUIMgr.instance.FindUIComponent("PartyInvite") as PartyInvite;
            if(pInvite != null)
            {
                pInvite.Open(false, null);
            }

            Note pNote = NGUIMgr.instance.FindUIComponent("Note") as Note;
            if( pNote != null )
                pNote.Open(false, NOTETYPE.NONE );

            Achieve pAcheive = NGUIMgr.instance.FindUIComponent("Achieve") as Achieve;
            if (pAcheive != null)
                pAcheive.Open(false, ACHIEVEOPENTYPE.NONE);

            EventView pEventView = NGUIMgr.instance.FindUIComponent("EventView") as EventView;
            if (pEventView != null)
                pEventView.Open(false);

        }

        // Chatting window on for shop
        if (GUIMgr.instance.pNewHUDChatWindow != null)
        {
            GUIMgr.instance.pNewHUDChatWindow.SetActiveChattingView(true);
            GUIMgr.instance.pNewHUDChatWindow.ToggleChatViewMessage(false);
        }

        NGUIMgr.instance.AddNickName(ObjectMgr.instance.m_MyCharObjectInfo, false);
        // Spawner choice is reset to 0 once the character has arrived.
        MapManager.instance.m_StageData.m_NextSpawnerTID = 0;

        // Outside a wait room one is created; inside one, a rejoin by the invitor's nickname is
        // sent only when the character slot UI and join info both exist, and otherwise nothing is
        // sent.
        if (!PartyMgr.instance.IsJoinedWaitRoom())
        {
            ReqCreateWaitRoom();
        }
		else if( characterSlot != null && DataMgr.instance.m_SelectJoinInfo != null )
		{
            ReqJoinWaitRoom(DataMgr.instance.m_SelectJoinInfo.m_strInvitorNickName, true);
		}
		// Copies the stored costume checkbox into Ready_For_Game and reapplies it, only when that
		// window is found.
		if (Pass_Costum == false) 
		{
			Ready_For_Game pReady = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
			if (pReady != null)
			{
				Pass_Costum = true;
				pReady.CharInfo.m_CostumeSlot.m_CheckBox.isChecked = ObjectMgr.instance.Check_Box;
				pReady.CharInfo.CheckCostum ();
			}
		}
	}

	public void ReqMoveInZone(int nZoneTID, int nSpawnerTID)
	{
		if (DebugMessage)
			Util.DebugLog ("[ReqMoveInZone] MessageGenerator");

        NetworkMng.instance.GameCon.c2sProxy.ReqMoveInZone_s(nZoneTID, nSpawnerTID);
	}

	/// <summary>
	/// Applies the server's move-in data in full through ResetMoveInZoneData.
	/// </summary>
	public void AckMoveInZone(TMoveInZone MoveInZone)	
    {
		if (DebugMessage)
			Util.DebugLog ("[AckMoveInZone] MessageGenerator");
        ResetMoveInZoneData(MoveInZone);
    }



    /// <summary>
    /// Zone으로 이동완료.
    /// </summary>
    /// <param name="zoneTID"></param>
    public void NtcZoneReadyToRun(int zoneTID)
    {
        if (DebugMessage)
            Util.DebugLog("[MessageGenerator] NtcZoneReadyToRun");        

        if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneTID != zoneTID)
        {
            Debug.LogError("[NtcZoneReadyToRun] different ZoneTID, " + MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneTID.ToString() + " != " + zoneTID.ToString());
            return;
        }

            PartyMgr.instance.SetZoneReadyToRun(true);
            CAIEventManager.instance.SetAIRunState(true);
            PartyMgr.instance.SetDelayForFirstAutoAttackTime(Time.time);         //먼저 선제공격 준비
            Util.SetAllPlayFamManager ( true );
            ObjectMgr.instance.SetAllPauseRemovePrebuff(false);
    }

    /// <summary>
    /// ZoneGameClear runs first, so it has already happened if a template lookup below then logs
    /// and returns; the next zone's type then selects town cleanup or the portal.
    /// </summary>
    public void NtcZoneClear( int curZoneTID )
    {
        if (DebugMessage)
            Util.DebugLog("[MessageGenerator] NtcZoneClear");

        MapManager.instance.ZoneGameClear( curZoneTID );

        //다음 존이 마을이면 미리 스테이지 오브젝트 지우기
        Zone_BaseData templateZone = Zone_BaseDataManager.instance.GetTemplateData(curZoneTID);
        if ( null == templateZone )
        {
            Debug.LogError("Dungeon current zone_BaseData null : " + curZoneTID);
            return;
        }

        Zone_BaseData templateNextZone = Zone_BaseDataManager.instance.GetTemplateData(templateZone.int_NextZoneTID);
        if ( null == templateNextZone )
        {
            Debug.LogError("Dungeon Next zone_BaseData null : " + templateZone.int_NextZoneTID);
            return;
        }

        if (templateNextZone.int_ZoneType == Zone_BaseData.ZoneType.Town)
        {

            // 2. 현재 위치가 던전이고, 다음 위치가 마을일 경우( 던전 or 스테이지 -> 마을)
            MapManager.instance.KillAllNPC(2);  // Client에서 KillAllNPC 를 수행한다. (anything으로 기능)      SC_CLEAR3
            ObjectMgr.instance.ClearHideObject();       //잡몹이 쓰러지기 전에 파티원이 사라지면 잡몹 SetActive(false)를 못하기 때문에 숨은 오브젝트도 지움
            CAIEventManager.instance.Clear();           //마을로 이동하기 전에 AI이벤트들을 초기화 시킴

        }
        else
        {
            // 1. 현재 위치가 던전이고, 다음 위치가 던전일 경우 - 가상포탈 실행( 던전 -> 던전 )            
            MapManager.instance.RunPotal();     // KillAllNPC는 수행하지 않는다.  ( 포탈에서 작동 함.)  
        }
    }

}
