/*
 * Lists every dungeon-type stage as a slot in a grid that slides in from x -1000 when opened and
 * back out on close. Open(true) rebuilds the data list from the stage template container and grows
 * or trims the slots to match. It then marks each slot open or locked from the character's top
 * stage. Slots are named by index, and the click handlers parse the parent's name to find the row
 * in m_StageDataList, so slot order and data order must stay aligned.
 */
using UnityEngine;
using System.Collections.Generic;


public class StageSelect : MonoBehaviour {
	
    [HideInInspector]
    public List<StageInfo>        m_StageSlotList = new List<StageInfo>();
    [HideInInspector]    
    public List<Stage_BaseData>   m_StageDataList = new List<Stage_BaseData>();
	
    public UIGrid                 m_Grid;
    public UIDraggablePanel       m_SlotPanel;
    public TweenPosition          m_TweenPosition;
    /// <summary>
    /// Prefab cloned for each slot; it must carry a StageInfo component.
    /// </summary>
    public GameObject             m_DefaultStageInfo;



    #region --------------------------------------- Destroy ---------------------------------------
    /// <summary> 지운다 </summary>
    private void Destroy() {
        // Drops the UI references and empties both lists.
        this.m_Grid             = null;
        this.m_SlotPanel        = null;
        this.m_TweenPosition    = null;
        this.m_DefaultStageInfo = null;
        this.m_StageSlotList.Clear();
        this.m_StageSlotList    = null;
        this.m_StageDataList.Clear();
        this.m_StageDataList    = null;
    }
    #endregion


    #region ------------------------------------------ ETC ------------------------------------------
    /// <summary>
    /// The flag toggles the whole object tree; the data rebuild and slide-in run only on true, but
    /// the chat changes below run on both.
    /// </summary>
    public void Open(bool flag) {
        // 비활성화
        this.gameObject.SetActiveRecursively(flag);
        if(flag) {
            this.SetStageDataList();
            this.SetStageSlotList();

            // 위치 이동
            this.m_TweenPosition.from       = new Vector3(-1000f, 0f, 0f);
            this.m_TweenPosition.to         = new Vector3(0f, 0f, 0f);
            // Cleared so the opening slide does not fire the CloseTweenEvent left behind by
            // ClickCloseBtn.
            this.m_TweenPosition.callWhenFinished = string.Empty;
            this.m_TweenPosition.Reset();
            this.m_TweenPosition.Play(true);
        }

        // 채팅 비활성화
        if(GUIMgr.instance.pNewHUDChatWindow != null) {
            GUIMgr.instance.pNewHUDChatWindow.SetActiveChattingView(true);
            GUIMgr.instance.pNewHUDChatWindow.ToggleChatViewMessage(false);
        }
    }


    /// <summary> 스테이지 데이터 초기화 </summary>
    private void SetStageDataList() {
        // Rows follow the container's enumeration order, which fixes slot order and the indices
        // used by clicks.
        this.m_StageDataList.Clear();
        foreach(KeyValuePair<int, Stage_BaseData>   pair in Stage_BaseDataManager.instance.GetTemplateContainer()) {
            if(pair.Value.int_StageType == STAGE_TYPE.STAGE_TYPE_DUNGEON) {
                this.m_StageDataList.Add(pair.Value);
            }
        }
    }


    /// <summary> 스테이지 슬롯 초기화 </summary>
    private void SetStageSlotList() {
        // For example, 5 slots and 8 rows add slots 5, 6 and 7; 8 slots and 5 rows delete slots 7,
        // 6 and 5, from the end.
        if(this.m_StageDataList.Count != this.m_StageSlotList.Count) {
            if(this.m_StageDataList.Count > this.m_StageSlotList.Count) { 
                // 부족
                for(int i = this.m_StageSlotList.Count ; i < this.m_StageDataList.Count ; i++) {
                    this.AddStageSlot(i);                    
                }
                
            } else {
                // 남음
                for(int i = this.m_StageSlotList.Count ; i > this.m_StageDataList.Count ; ) {
                    // Predecrement makes each call remove the current last slot.
                    this.DeleteStageSlot(-- i);  
                }
            }
        }

        this.RefreshStageInfo();
    }


    /// <summary> 스테이지 슬롯 지운다 </summary>
    private void DeleteStageSlot(int index) {
        // Out-of-range indices are logged and ignored.
        if(this.m_StageSlotList.Count < index + 1) {
            Debug.LogError("m_StageInfoList.Count : " + (index + 1));
            return;
        }


        NGUITools.Destroy(this.m_StageSlotList[index]);
        this.m_StageSlotList.RemoveAt(index);
    }


    /// <summary> 스테이지 슬롯 만든다 </summary>
    private void AddStageSlot(int index) {
        // Cloned under the grid and named by index for the click lookup.
        GameObject      obj         = NGUITools.AddChild(this.m_Grid.gameObject, this.m_DefaultStageInfo);
        obj.name                    = index.ToString();
        if(obj == null) {
            Debug.LogError("obj == null");
            return;
        }

        StageInfo       addData     = obj.GetComponent<StageInfo>();
        if(addData == null) {
            Debug.LogError("addData == null");
            return;
        }

        this.m_StageSlotList.Add(addData);
    }


    /// <summary> 스테이지 정보들을 갱신해준다 </summary>
    private void RefreshStageInfo() {
        // 현재캐릭터 최신스테이지 가져옚다
        short       curStage    = RegistrationCharacterManager.instance.GetMyTopStage();


        // Rows with open TID -1 are always open; with top stage 0, only stage 1 opens. Otherwise,
        // each row with stage TID up to the top stage sets continueTID, and that value carries to
        // later rows. For example, top 3 on a row with open TID 4 gives 4, so stage 4 also opens.
        int         continueTID = -1;
        for(int i = 0 ; i < this.m_StageDataList.Count ; i++) {
            if(this.m_StageDataList[i].int_OpenStageTID == -1) {
                // 처음에 오픈할 스테이지는 무조건 열려있어야한다   
                m_StageSlotList[i].SetData(this.gameObject, this.m_StageDataList[i], true);
                
            } else if(curStage == 0) {
                // 스테이지1만 오픈된다
                if(this.m_StageDataList[i].int_StageTID == 1) { 
                    m_StageSlotList[i].SetData(this.gameObject, m_StageDataList[i], true);

                } else {
                    m_StageSlotList[i].SetData(this.gameObject, m_StageDataList[i], false);
                }

            } else {
                // 계속 열려야할 스테이지인지 찾는다
                if(curStage >= this.m_StageDataList[i].int_StageTID) {
                    continueTID     = this.m_StageDataList[i].int_OpenStageTID;
                }

                if(continueTID >= this.m_StageDataList[i].int_StageTID) { 
                    m_StageSlotList[i].SetData(this.gameObject, m_StageDataList[i], true);

                } else {
                    m_StageSlotList[i].SetData(this.gameObject, m_StageDataList[i], false);
                }                
            }
        }

        // Relayout after all SetData calls, then reset the scroll position.
        this.m_Grid.Reposition();
        this.m_SlotPanel.ResetPosition();
    }
    #endregion


    #region ----------------------------------------- Click -----------------------------------------
    /// <summary>
    /// The index comes from the slot's name. A negative room zone stops the click; otherwise the
    /// start zone is set, the ready request is sent and the panel slides out.
    /// </summary>
    private void ClickStartStage(GameObject go) {
        // 매칭으로 넘어간다
        int         index           = int.Parse(go.transform.parent.name);

        PartyMgr.instance.SetMyRommNextZoneTID((short)this.m_StageDataList[index].int_StartZoneTID);
        if(PartyMgr.instance.m_MyRoomInfo.m_sCurrZoneTID < 0) {
            Debug.LogError("StartZoneTID is " + PartyMgr.instance.m_MyRoomInfo.m_sCurrZoneTID);
            return;
        }


        // 바로 보스전
        PartyMgr.instance.Set_StartZoneTID(this.m_StageDataList[index].int_StartZoneTID);
        MessageGenerator.instance.ReqReadyDungeon(this.m_StageDataList[index].int_StageTID);


        // 상자 삭제
		this.ClickCloseBtn(null);
	}


    /// <summary> 상자 삭제 클릭 </summary>
    public void ClickCloseBtn(GameObject go) {
        // 위치 이동
        this.m_TweenPosition.from       = new Vector3(0f, 0f, 0f);
        this.m_TweenPosition.to         = new Vector3(-1000f, 0f, 0f);
        this.m_TweenPosition.callWhenFinished = "CloseTweenEvent";
        this.m_TweenPosition.Reset();
        this.m_TweenPosition.Play(true);
	}


    /// <summary> 파티가기 </summary>
    private void ClickPartyBtn(GameObject go) {
        // 랜덤번식으로 방 구한다
        int         index           = int.Parse(go.transform.parent.name);

        // 존 갱신
        PartyMgr.instance.m_MyRoomInfo.m_sCurrZoneTID   = (short)this.m_StageDataList[index].int_StartZoneTID;
        // Sets the room's current zone directly, not the next zone, before the same negative
        // check.
        if(PartyMgr.instance.m_MyRoomInfo.m_sCurrZoneTID < 0) {
            Debug.LogError("StartZoneTID is " + PartyMgr.instance.m_MyRoomInfo.m_sCurrZoneTID);
            return;
        }

        // With a party, the request goes out and the panel closes; otherwise party invite opens
        // and this panel stays.
        if(PartyMgr.instance.GetPartyUserCheck() == true) { 
            // 바로 보스전
            MessageGenerator.instance.ReqReadyDungeon(this.m_StageDataList[index].int_StageTID);
            this.ClickCloseBtn(null);

        } else { 
            // 파티모집 시작
            PartyInvite        partyData   = NGUIMgr.instance.FindUIComponent("PartyInvite") as PartyInvite;
            if(partyData == null) {
                Debug.LogError("partyData == null");
                return;
            }
            partyData.Open(true, this.m_StageDataList[index]);
        }
    }
    #endregion


    #region ------------------------------------ 애니메이션 관련 ------------------------------------
    /// <summary>
    /// Called when the close slide finishes; it deactivates the panel through Open(false).
    /// </summary>
    private void CloseTweenEvent() {
        this.Open(false);
    }
    #endregion
}
