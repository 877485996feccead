/*
 * Drives one theme's local stage map. SetData must run first: it points the four button messages
 * at a parent object, picks the current and top theme, and loads the theme's stage rows. It then
 * resets the fade tween, fills the stage signs and sets the arrow buttons. A sign click, handled
 * by ClickStageSign, checks tutorial mode, room-master status and lock state. It then opens a raid
 * box, sends a dungeon-ready request, or opens party invite and fades the map out.
 * m_CurrentStageSign is set by that click and read by the message box, RaidTimeItemUse and
 * PartyMgr_Setting, so those depend on a prior click.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageLocalInfo : MonoBehaviour {
    /// <summary>
    /// Set_StageSign_InfoData reads only the first entry, so the list must be non-empty once
    /// SetData has run.
    /// </summary>
    private List<Stage_BaseData>    m_Theme_BaseData                = null; // 테마에 맞는 BaseTable   
    
    /// <summary>
    /// Set_StageSign_InfoData writes indices 0 to 3, or 0 to 2 on theme 7, so at least that many
    /// signs must be assigned.
    /// </summary>
    public List<StageSign>          m_StageSign                     = null;
    
    /// <summary>
    /// Stored by SetRaidLocalTime; RaidTimeItemUse matches signs against its stage TID, so it must
    /// be set before that call.
    /// </summary>
    private TStageCoolTime          m_RaidTime;

    /// <summary>
    /// Set on each accepted click in ClickStageSign; every later dungeon request and the raid box
    /// read its stage data.
    /// </summary>
    private StageSign               m_CurrentStageSign;

    /// <summary>
    /// Shown on fade-in and hidden on fade-out; AlphaFinished uses its active state to tell which
    /// fade just ended.
    /// </summary>
    public GameObject               m_HiddenObject;
    public GameObject               m_LeftButton;
    public GameObject               m_RightButton;
       
    /// <summary>
    /// Their targets are replaced with ParentObj in SetData, so their messages go to that object.
    /// </summary>
    public UIButtonMessage          m_Left_BtnMsg;
    public UIButtonMessage          m_Right_BtnMsg;
    public UIButtonMessage          m_World_BtnMsg;
    public UIButtonMessage          m_Close_BtnMsg;    

    private Transform               m_Trans;
    /// <summary>
    /// Fades this map between 0.4 and 1; Set_MapAlpha sets its range and Init_ThemaMap_Alpah pins
    /// it at 1.
    /// </summary>
    public TweenAlpha               m_Alpha;

    /// <summary>
    /// Theme holding the stage after the top stage; Set_MoveButton hides the right arrow on it and
    /// hides both arrows when it is 1.
    /// </summary>
    private int                     m_TopThemeTID;            
    private int                     m_CurrentThemeTID;        // 현재 테마 번호
    /// <summary>
    /// Highest stage of the selected character, or 0 in the stage tutorial.
    /// </summary>
    private int                     m_TopStageTID;

    /// <summary> 소멸자 </summary>
    private void OnDestroy() {
        // Empties the lists and drops every reference when the component is destroyed.
        if(this.m_Theme_BaseData != null) {
            this.m_Theme_BaseData.Clear();
        }
        this.m_Theme_BaseData = null;
        this.m_StageSign.Clear();          this.m_StageSign      = null;

        this.m_RaidTime                    = null;
        this.m_CurrentStageSign            = null;
        this.m_HiddenObject                = null;

        this.m_LeftButton                  = null;
        this.m_RightButton                 = null;

        this.m_Left_BtnMsg                 = null;
        this.m_Right_BtnMsg                = null;
        this.m_World_BtnMsg                = null;
        this.m_Close_BtnMsg                = null;        

        this.m_Trans                       = null;
        this.m_Alpha                       = null;
        
    }

    /// <summary>
    /// Steps run in order: button targets, theme state, alpha reset, sign data, then arrows. The
    /// arrows depend on the theme values set here, and the signs depend on the loaded rows.
    /// </summary>
    public void SetData(GameObject ParentObj, int CurrentThemeTID) {
        // Active 설정
        this.gameObject.SetActiveRecursively(true);

        // 버튼 Send 설정                       
        this.m_Left_BtnMsg.target           = ParentObj;
        this.m_Right_BtnMsg.target          = ParentObj;
        this.m_World_BtnMsg.target          = ParentObj;
        this.m_Close_BtnMsg.target          = ParentObj;

        // 튜토리얼용 정리
        if(GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial) {
            // The stage tutorial ignores CurrentThemeTID and forces theme 1 with top theme 1, so
            // Set_MoveButton hides both arrows.
            this.m_TopStageTID              = 0;
            this.m_TopThemeTID              = 1;

            this.m_CurrentThemeTID          = 1;
            this.m_Theme_BaseData           = Stage_BaseDataManager.instance.Get_StageInfoOfTheme(this.m_CurrentThemeTID);

        } else {
            // Theme 데이터 Data 설정               // 최신 테마 번호        
            this.m_TopStageTID              = RegistrationCharacterManager.instance.m_CurSelectCharData.GetTopStage();
            // A top stage of 54 is lowered to 53, so the lookup below asks for stage 54 rather
            // than 55.
            if(this.m_TopStageTID == 54) {
                this.m_TopStageTID          = 53;
            }
            // Theme of the stage after the top one; for example, a top stage of 10 looks up the
            // theme of stage 11.
            this.m_TopThemeTID              = Stage_BaseDataManager.instance.Get_ThemeTID(this.m_TopStageTID + 1);

            // Map 데이터 설정
            this.m_CurrentThemeTID          = CurrentThemeTID;           // 현재 왕좌의 ThemeTID
            this.m_Theme_BaseData           = Stage_BaseDataManager.instance.Get_StageInfoOfTheme(this.m_CurrentThemeTID);
        }

        // Theme Map 알파 초기화
        this.Init_ThemaMap_Alpah();

        // Stage Sign 정보 설정
        this.Set_StageSign_InfoData();

        // MoveButton 설정
        this.Set_MoveButton();
    }


    /// <summary> Stage Sign 정보 설정 </summary>
    private void Set_StageSign_InfoData() {
        // Stage Group Start
        // 바뀌는 기준이 4 단위이므로 사용가능함.. 
        int     StageGroupStart  = this.m_Theme_BaseData[0].int_StageGroupTID;
               
        // Signs take consecutive group TIDs from the first row's group TID; for example, a start
        // of 9 gives 9, 10, 11 and 12. Theme 7 fills only three signs. Every sign gets top stage +
        // 1 as its second argument.
        if(this.m_CurrentThemeTID == 7) {
            this.m_StageSign[0].SetSignInfo(StageGroupStart + 0, this.m_TopStageTID + 1);
            this.m_StageSign[1].SetSignInfo(StageGroupStart + 1, this.m_TopStageTID + 1);
            this.m_StageSign[2].SetSignInfo(StageGroupStart + 2, this.m_TopStageTID + 1);
        } else {
            this.m_StageSign[0].SetSignInfo(StageGroupStart + 0, this.m_TopStageTID + 1);
            this.m_StageSign[1].SetSignInfo(StageGroupStart + 1, this.m_TopStageTID + 1);
            this.m_StageSign[2].SetSignInfo(StageGroupStart + 2, this.m_TopStageTID + 1);
            this.m_StageSign[3].SetSignInfo(StageGroupStart + 3, this.m_TopStageTID + 1);
        }        
    }


    /// <summary> Theme Map 알파 초기화 </summary>
    public void Init_ThemaMap_Alpah() {
        // With from and to both 1, Reset leaves the map fully opaque, and disabling the tween
        // keeps it from playing until Set_MapAlpha turns it on.
        this.m_Alpha.from = 1;
        this.m_Alpha.to   = 1;
        this.m_Alpha.Reset();       
        this.m_Alpha.enabled = false;        
    }


    /// <summary> 버튼 설정 </summary>
    public void Set_MoveButton() {
        // Hides left on the first theme and right on the top theme. Each branch turns the other
        // button on.
        if(this.m_CurrentThemeTID == 1) {// First
            this.m_LeftButton.SetActiveRecursively(false);
            this.m_RightButton.SetActiveRecursively(true);
        } else if(this.m_CurrentThemeTID == this.m_TopThemeTID) {//Current
            this.m_LeftButton.SetActiveRecursively(true);
            this.m_RightButton.SetActiveRecursively(false);        
        } else {             
            this.m_LeftButton.SetActiveRecursively(true);
            this.m_RightButton.SetActiveRecursively(true);        
        }

        // Runs after the branch above, so a top theme of 1 overrides it and hides both arrows on
        // every theme.
        if(this.m_TopThemeTID == 1) {//tutorial
            this.m_LeftButton.SetActiveRecursively(false);
            this.m_RightButton.SetActiveRecursively(false);
        }
    }
        

    /// <summary> Map 알파 처리 </summary>
    public void Set_MapAlpha(bool Flag) {
  		// Looked up on every call; if it is missing, the method logs and returns before the tween
  		// is touched.
  		StageSelectMap      stageMap    = NGUIMgr.instance.FindUIComponent("StageSelectMap") as StageSelectMap;
        if(stageMap == null) {
            Debug.LogError("StageSelectMap == null");
            return;
        }
        
        // Registers this object with the map before the fade starts.
        stageMap.SetAlphaLocalInfo(this.gameObject);

        this.m_Alpha.enabled = true;

        // True fades from 0.4 to 1 over one second. It shows the hidden object, runs each sign's
        // effect and reapplies the arrows, which a click may have hidden.
        if(Flag) {
            // 화면 상태 변화 Flag == true
            this.m_HiddenObject.SetActiveRecursively(true);
            for(int         i = 0 ; i < this.m_StageSign.Count ; i++) {
                this.m_StageSign[i].Set_EffectStage();
            }
            this.Set_MoveButton();

            this.m_Alpha.duration        = 1f;
            this.m_Alpha.from            = 0.4f;
            this.m_Alpha.to              = 1f;
            this.m_Alpha.Reset();
        } else {
            // 화면 상태 변화 Flag == false
            stageMap.SetLocalMapBase(true);
            // The map base is shown first and then this fade runs from 1 to 0.4 over one second.
            this.m_HiddenObject.SetActiveRecursively(false);
            this.m_Alpha.duration         = 1f;
            this.m_Alpha.from             = 1f;
            this.m_Alpha.to               = 0.4f;
            this.m_Alpha.Reset();
        }
        
        // Plays forward from the range just set, after Reset.
        this.m_Alpha.Play(true);
    }


    /// <summary> StageSign을 클릭할 경우 </summary>
    private void ClickStageSign(GameObject go) {
        // The sound plays before any check, so rejected clicks still make it.
        SoundMgr.instance.UISoundPlay(2000);

        if(GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial) {
            // In the stage tutorial, only the object named StageSign_01 is accepted; any other
            // sign returns silently.
            if(go.name.CompareTo("StageSign_01") != 0) {
                return;
            }
        }


        this.m_CurrentStageSign     = go.GetComponent<StageSign>(); 
        if(this.m_CurrentStageSign == null) {
            Debug.LogError("StageSign == nuul");
            return;
        }

        // Start zone and revival count are set before the room-master check, so non-masters change
        // them too.
        PartyMgr.instance.Set_StartZoneTID(this.m_CurrentStageSign.m_Stage_BaseData.int_StartZoneTID);
        DataMgr.instance.Set_CurrentRevivalCount(-1);

        // 마스터가 아니면 게임시작못함
        if(PartyMgr.instance.IsIamRoomMaster() == false) {
            this.Default_MessageBox(116017, 116019);
            return;
        }


        // Raid path: a boss image, non-empty raid time text and an unlocked sign are all needed.
        // It returns in every case, so the normal path below is skipped.
        if(this.m_CurrentStageSign.m_BossImg != null && string.IsNullOrEmpty(this.m_CurrentStageSign.m_RaidTimeText.text) == false && this.m_CurrentStageSign.m_LockImg.enabled == false) { 
            // 레이드 던전 요청
            if(0 < DataMgr.instance.m_MyInfo.GetRaidTicket()) { 
                StageSelectMap      stageMap    = NGUIMgr.instance.FindUIComponent("StageSelectMap") as StageSelectMap;
                if(stageMap == null) {
                    Debug.LogError("StageSelectMap == null");
                    return;
                }

                // The map is told which local info holds the raid before the box opens; the box's
                // left button calls OnParty_ITEMUSE.
                stageMap.SetCurrentRaid(this.gameObject);
                this.MessageBox_Start(116016, 110156, "OnParty_ITEMUSE");
            } else {                
                // With no raid ticket, the left button calls OnParty_SHOPMOVE instead.
                this.MessageBox_Start(116016, 110157, "OnParty_SHOPMOVE");
            }

            return;
        }

        // Normal unlocked stage: zone setup first, then the tutorial button check, then the
        // request or the invite.
        if(this.m_CurrentStageSign.m_LockImg.enabled == false) {
            // 던전 요청 보낸다
            this.PartyMgr_Setting();   
            
            // 튜토리얼용 클리어 설정
            if(GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial) {
                GameTutorialManager.instance.SetStageIndicateButtonCheck(GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_SelectZoneButton);
            }
            
            // With a party present, the ready request goes out at once; otherwise the arrows are
            // hidden, party invite opens, and the map fades out.
            if(PartyMgr.instance.GetPartyUserCheck() == true) {                 
                // 던전 요청 보낸다
                MessageGenerator.instance.ReqReadyDungeon(this.m_CurrentStageSign.m_Stage_BaseData.int_StageTID);
            
            } else        {
                this.m_LeftButton.SetActiveRecursively(false);
                this.m_RightButton.SetActiveRecursively(false);
                // 파티 모집 시작
                PartyInvite         partyData   = NGUIMgr.instance.FindUIComponent("PartyInvite") as PartyInvite;
                if(partyData == null) {
                    Debug.LogError("partyData == null");
                    return;
                }

                partyData.Open(true, this.m_CurrentStageSign.m_Stage_BaseData); // 파티(매칭) 요청
                this.Set_MapAlpha(false);
            }
        } else {
            // Locked sign: only a one-button notice is shown.
            this.Default_MessageBox(116017, 116018);
        }        
    }


    /// <summary>
    /// One-button box whose button calls OnNormal_CANCEL on this object; the title goes in as an ID
    /// and the message is resolved to text through MessageStringManager.
    /// </summary>
    private void Default_MessageBox(int TitleTID, int MsgTID) {
        GUIMessageBoxElementAddMessageString        messageBox  = new GUIMessageBoxElementAddMessageString();
        
        messageBox.m_Type                   = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
        messageBox.m_DelayTime              = 0f;
        messageBox.m_TitleMessageID         = TitleTID;
        messageBox.m_LeftFuncName           = "OnNormal_CANCEL";
        messageBox.m_MessageString          = MessageStringManager.instance.FindMessageText(MsgTID);
        messageBox.m_DataObject             = this.gameObject;
        NGUIMgr.OpenMessageBox(messageBox);
    }

    /// <summary>
    /// Two-button raid box: the left button calls CallFunction and the right calls OnNormal_CANCEL.
    /// The data object is the clicked sign, so m_CurrentStageSign must be set.
    /// </summary>
    private void MessageBox_Start(int TitleTID, int MessageTID, string CallFunction) {        
        GUIMessageBoxElementAddMessageString        messageBox  = new GUIMessageBoxElementAddMessageString();
        
        messageBox.m_Type                   = GUIMessageBox.eBOXTYPE.PARTY_TWO_BTN;
        messageBox.m_DelayTime              = 0f;
        messageBox.m_TitleMessageID         = TitleTID;
        messageBox.m_LeftFuncName           = CallFunction;                                     // 왼쪽 버튼
        messageBox.m_RightFuncName          = "OnNormal_CANCEL";                  // 오른쪽 버튼        
        messageBox.m_MessageString          = MessageStringManager.instance.FindMessageText(MessageTID);        
        messageBox.m_Raid                   = true;                // Raid여부
        messageBox.m_DataObject             = this.m_CurrentStageSign.gameObject;
        NGUIMgr.OpenMessageBox(messageBox);
    }


    /// <summary> Stage Map 위치 이동 </summary>
    public void StageLocalInfo_Move(UIDraggablePanel LocalStagePanel) {
        // Scrolls the panel so this object sits at the horizontal center of its clip area; the
        // vertical position is unchanged.
        this.m_Trans = this.transform;

        Vector4             clipRange       = LocalStagePanel.panel.clipRange;
        Transform           t               = LocalStagePanel.panel.cachedTransform;
        Vector3             localPosition   = t.localPosition;
        
        // Adding the clip center offset gives the visible center in the parent's space, which is
        // then made world space.
        localPosition.x                    += clipRange.x;
	    localPosition.y                    += clipRange.y;
        localPosition                       = t.parent.TransformPoint(localPosition);

        Vector3             targetPos       = localPosition;
        // Only x is replaced by this object's world x, so the difference below is purely
        // horizontal.
        targetPos.x                         = this.m_Trans.position.x;
        Vector3             magPos          = t.InverseTransformPoint(targetPos);
        Vector3             intedPos        = t.InverseTransformPoint(localPosition);
        // Both points are taken into panel space; their difference is how far this object lies
        // from the clip center.
        Vector3             relative        = magPos - intedPos;               

        // Springs the panel by the opposite offset at strength 8; for example, an object 100 right
        // of center moves the panel 100 left.
        SpringPanel.Begin(LocalStagePanel.gameObject, t.localPosition - relative, 8f);
    }
    

    /// <summary> Raid Timer 설정 </summary>
    public void SetRaidLocalTime(TStageCoolTime RaidTime) {
        // Kept for RaidTimeItemUse; only signs whose stage TID matches get the remaining time, and
        // with no match nothing changes.
        this.m_RaidTime         = RaidTime;
        for(int     i = 0 ; i < this.m_StageSign.Count ; i++) {
            if(RaidTime.m_nStageTID == this.m_StageSign[i].m_Stage_BaseData.int_StageTID) {
                this.m_StageSign[i].SetRaidSignTime(RaidTime.m_nRemainTime);
            }
        }        
    }
        

    /// <summary> Alpha Tween Finish Callback </summary>
    private void AlphaFinished() {
        // => Local Map에서는 항상 Theme 화면인 0 'StageSelectMap'의 1 'StageMapPanel'이 Out됨.
        if(this.m_HiddenObject.active) {
            // Only reached after a fade-in, when the hidden object is active; then the map base is
            // turned off. After a fade-out the object is inactive and nothing happens.
            StageSelectMap      stageMap    = NGUIMgr.instance.FindUIComponent("StageSelectMap") as StageSelectMap;
            if(stageMap == null) { 
                Debug.LogError("StageSelectMap == null");
                return;
            }

            stageMap.SetLocalMapBase(false);
        } 
    }

    /// <summary> Raid Time 아이템 사용 </summary>
    public void RaidTimeItemUse() {
        // Clears the raid time on the matching signs, then follows the same request-or-invite path
        // as a normal click.
        for(int i = 0 ; i < this.m_StageSign.Count ; i++) {
            if(this.m_RaidTime.m_nStageTID == this.m_StageSign[i].m_Stage_BaseData.int_StageTID) {
                this.m_StageSign[i].SetRaidSignTime(0);
            }
        }

        // 던전 요청 보낸다
        this.PartyMgr_Setting();
        
        if(PartyMgr.instance.GetPartyUserCheck() == true) {            
            // 던전 요청 보낸다
            MessageGenerator.instance.ReqReadyDungeon(this.m_CurrentStageSign.m_Stage_BaseData.int_StageTID);
        } else {
            this.m_LeftButton.SetActiveRecursively(false);
            this.m_RightButton.SetActiveRecursively(false);
            // 파티 모집 시작
            PartyInvite     partyData       =  NGUIMgr.instance.FindUIComponent("PartyInvite") as PartyInvite;
            if(partyData == null) {
                Debug.LogError("partyData == null");
                return;
            }
            
            partyData.Open(true, this.m_CurrentStageSign.m_Stage_BaseData); // 파티(매칭) 요청
            this.Set_MapAlpha(false);         
        }
    }

    public int GetLocal_ThemeTID() {
        return this.m_CurrentThemeTID;
    }

    #region ------------------------------- 튜토리얼 체크 할수 있는 함수 모음 -------------------------------
    /// <summary> PartyMgr 설정 </summary>
    private void PartyMgr_Setting() {
        // The stage tutorial forces zone 2 as both current and start zone; otherwise the next zone
        // comes from the clicked sign, cast to short.
        if(GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial) {
            PartyMgr.instance.m_MyRoomInfo.m_sCurrZoneTID           = 2;
            PartyMgr.instance.Set_StartZoneTID(2);
        } else {
            PartyMgr.instance.SetMyRommNextZoneTID((short)this.m_CurrentStageSign.m_Stage_BaseData.int_StartZoneTID);
        }

        // A negative current zone is only logged; since this is the last step, callers carry on
        // either way.
        if(PartyMgr.instance.m_MyRoomInfo.m_sCurrZoneTID < 0) {
            Debug.LogError("StartZoneTID is " + PartyMgr.instance.GetMyRoomNextZoneTID());
            return;
        }
    }
    #endregion
}
