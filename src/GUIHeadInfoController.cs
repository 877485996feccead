/*
 * Drives one floating widget above a target object. Each LateUpdate it projects the target's
 * position plus a height offset from the main camera to the screen and back into the UI camera's
 * world, then refreshes the HP bar and ping bars if their flags are set. It also starts at most
 * one queued item-drop ceremony. m_eCurInfo holds the shown flags: SetActiveControl replaces it
 * and toggles each child widget to match, while AddCurInfo and DelCurInfo set or clear bits on top
 * of it. CheckPlayer chooses the party master mark and the HP bar colours from whether the target
 * is the local player and who leads the room or dungeon.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class GUIHeadInfoController : MonoBehaviour
{
    public UILabel LabelNickName;
    public UISlider SliderHP;
    public UILabel LabelPing;

    /// <summary>
    /// Set through SetTarget; while null, the next LateUpdate tears the component down.
    /// </summary>
    ObjectInfo m_Target;
    /// <summary>
    /// Looked up lazily from NGUIMgr and retried every frame until found; until then the widget is
    /// not moved.
    /// </summary>
    Camera m_UICamera = null;

    /// <summary>
    /// Items waiting for a drop ceremony; index 0 is played next.
    /// </summary>
    public List<TItem> m_ItemCeromonyList = new List<TItem>();
    
    /// <summary>
    /// World-space vertical offset added to the target's position before projecting.
    /// </summary>
    float m_Height;

    // gage
    public GameObject m_Wifi;
    public UISprite m_Wifi_1;
    public UISprite m_Wifi_2;
    public UISprite m_Wifi_3;

    //MainPlayer, OtherPlayer
    public UISprite HP_Background;
    public UISprite HP_Foreground;
    public UISprite m_ClearArrow;
    public UISprite m_PartyMaster;

    //강방장
    public UIImageButton m_BanBtn;

    private GUICharacterHeadInfo.eDRAWHEADINFO m_eCurInfo;

    //아이템 드랍 연출 처리
    public float m_DelayPlayDropItemTime = -1.0f;
    /// <summary>
    /// Lets the next LateUpdate start one ceremony; it turns false once one starts, so later queued
    /// items wait until ShowCeremony is set true again.
    /// </summary>
    private bool m_bShowCeremony = true;
    public bool ShowCeremony
    {
        get { return m_bShowCeremony; }
        set { m_bShowCeremony = value; }
    }

    public GameObject m_ItemCeremony;
    /// <summary>
    /// Passed to HUDItemCeremony.SetData with each queued item.
    /// </summary>
    private bool m_bOtherChar = false;

    public bool IsOtherChar
    {
        get { return m_bOtherChar; }
        set { m_bOtherChar = value; }
    }

    public void AddCurInfo(GUICharacterHeadInfo.eDRAWHEADINFO eINFO)
    {
        // Adds bits to the current set; Dungeon (6) plus ClearArrow (8) gives 14, and the widgets
        // are reapplied as shown.
        m_eCurInfo |= eINFO;
        SetActiveControl(m_eCurInfo, true);
    }

    public void DelCurInfo(GUICharacterHeadInfo.eDRAWHEADINFO eINFO)
    {
        // Clears only the given bits; removing Ping from 14 leaves 10 (HP and ClearArrow).
        m_eCurInfo &= ~eINFO;
        SetActiveControl(m_eCurInfo, true);
    }
    
    public void SetActiveControl(GUICharacterHeadInfo.eDRAWHEADINFO eINFO, bool active)
    {
        // The flags are stored even when active is false, so LateUpdate keeps refreshing HP and
        // ping for flagged widgets. Active only decides whether flagged widgets appear, while
        // unflagged ones are always hidden.
        m_eCurInfo = eINFO;
        // The party master mark is hidden on every call, so CheckPlayer has to run afterwards for
        // the mark to show.
        m_PartyMaster.enabled = false;

        // nickname
        if ((m_eCurInfo & GUICharacterHeadInfo.eDRAWHEADINFO.NickName) != 0)
        {
            if (LabelNickName != null)
                LabelNickName.gameObject.SetActiveRecursively(active);
        }
        else { if(LabelNickName != null) LabelNickName.gameObject.SetActiveRecursively(false); }

        // hp
        if ((m_eCurInfo & GUICharacterHeadInfo.eDRAWHEADINFO.HP) != 0)
        {
            if (SliderHP != null)
                SliderHP.gameObject.SetActiveRecursively(active);
        }
        else { if (SliderHP != null) SliderHP.gameObject.SetActiveRecursively(false); }

        // ping
        if ((m_eCurInfo & GUICharacterHeadInfo.eDRAWHEADINFO.Ping) != 0)
        {
            if (LabelPing != null)
                LabelPing.gameObject.SetActiveRecursively(active);
            // The Ping flag drives both the ping label and the bar icon group together.
            if (m_Wifi != null)
                m_Wifi.SetActiveRecursively(active);
        }
        else
        {
            if (LabelPing != null)
                LabelPing.gameObject.SetActiveRecursively(false);
            if (m_Wifi != null)
                m_Wifi.SetActiveRecursively(false);
        }

        // clear arrow
        if ((m_eCurInfo & GUICharacterHeadInfo.eDRAWHEADINFO.ClearArrow) != 0)
        {
            if (m_ClearArrow != null)
                m_ClearArrow.gameObject.SetActiveRecursively(active);
        }
        else { if(m_ClearArrow != null) m_ClearArrow.gameObject.SetActiveRecursively(false); }
        //Ban
        if ((m_eCurInfo & GUICharacterHeadInfo.eDRAWHEADINFO.Ban) != 0)
        {
            if (m_BanBtn != null)
                m_BanBtn.gameObject.SetActiveRecursively(active);
        }
        else { if (m_BanBtn != null) m_BanBtn.gameObject.SetActiveRecursively(false); }
    }

    public void SetNickName(string name)
    {
        if (LabelNickName == null)
        {
            Debug.LogError("[GUIHeadInfoController] LabelNickName == null ");
            return;
        }

        LabelNickName.text = name;
    }

    public void SetNickNameScale(Vector3 scale)
    {
        if (LabelNickName == null)
        {
            Debug.LogError("[GUIHeadInfoController] LabelNickName == null ");
            return;
        }

        LabelNickName.gameObject.transform.localScale = scale;
    }

    public void SetNickNameColor(Color rgba)
    {
        // Unlike the other setters this one does not check LabelNickName, so the label must be
        // assigned before calling it.
        LabelNickName.color = rgba;
    }

    public void SetHP(float hp)
    {
        if (SliderHP == null)
        {
            Debug.LogError("[GUIHeadInfoController] SliderHP == null ");
            return;
        }
        // Expects a 0 to 1 fraction; LateUpdate passes hp / maxHP, so 30 of 120 gives 0.25.
        SliderHP.sliderValue = hp;
    }

    public void SetTarget(ObjectInfo info)
    {
        m_Target = info;
    }

    public ObjectInfo GetTarget()
    {
        return m_Target;
    }

    public void SetHeight(float height)
    {
        m_Height = height;
    }

    public void SetPing(float ping)
    {
        if (LabelPing == null)
        {
            Debug.LogError("[GUIHeadInfoController] LabelPing == null ");
            return;
        }
        // The label text is cleared, so the ping is shown only through the bar sprites.
        LabelPing.text = string.Empty;
        SetWifiPing(ping);
    }

    //아이템 드랍 연출 정보 세팅
    public void SetItemCeremonyData(TItem dropItem)
    {
        // The ceremony prefab is taken lazily from GameSceneManager; if none exists the item is
        // not queued.
        if (m_ItemCeremony == null)
        {
            if (GameSceneManager.instance.pHUDItemCeremony != null)
            {
                m_ItemCeremony = GameSceneManager.instance.pHUDItemCeremony;
            }
            else
            {
                Debug.LogError("m_ItemCeremony == null");
                return;
            }
        }
        m_ItemCeromonyList.Add(dropItem);
    }

    //아이템 드랍 연출
    private void CreateItemCeremony()
    {
        // With an empty queue nothing runs and ShowCeremony is left unchanged.
        if (m_ItemCeromonyList.Count == 0)
            return;

        if (ShowCeremony)
        {
            if (m_ItemCeremony == null)
            {
                if (GameSceneManager.instance.pHUDItemCeremony != null)
                {
                    m_ItemCeremony = GameSceneManager.instance.pHUDItemCeremony;
                }
                else
                {
                    Debug.LogError("m_ItemCeremony == null");
                    // Turning the gate off stops this error from repeating every frame; the queued
                    // items stay in the list.
                    ShowCeremony = false;
                    return;
                }
            }
            StartCoroutine(MakeItemCeremony());
            ShowCeremony = false;
        }
    }

    IEnumerator MakeItemCeremony()
    {
        // The ceremony is added as a child of this widget so it follows the head position, and the
        // front item is removed once handed over.
        GameObject ceremonyObject = NGUITools.AddChild(gameObject, m_ItemCeremony);
        HUDItemCeremony itemCeremony = ceremonyObject.GetComponent<HUDItemCeremony>();
        itemCeremony.SetData(m_ItemCeromonyList[0], IsOtherChar);
        m_ItemCeromonyList.RemoveAt(0);

        // The single yield only holds the coroutine until the frame's end; all work happens before
        // it.
        yield return new WaitForEndOfFrame();
    }

    void LateUpdate()
    {
        if (m_Target == null)
        {
            Delete();
            return;
        }

        // 자신 카메라가 없대
        if (m_UICamera == null)
        {
            m_UICamera = NGUIMgr.instance.FindGUICamera();
            if (m_UICamera == null)
            {
                return;
            }
        }

        Vector3 worldPos = m_Target.position;
        worldPos.y += m_Height;

        // Main camera to screen, then UI camera back to world, keeps the widget over the target as
        // either camera moves.
        Vector3 screenPos = Camera.main.WorldToScreenPoint(worldPos);

        transform.position = m_UICamera.ScreenToWorldPoint(screenPos);
        // Z is reset to 0 so the widget stays on the UI plane whatever depth the projection gave.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);

        // hp
        if ((m_eCurInfo & GUICharacterHeadInfo.eDRAWHEADINFO.HP) != 0)
        {
            SetHP((float)m_Target.runtimeObjectData.tObject.hp / (float)m_Target.runtimeObjectData.tObject.maxHP);
        }

        if ((m_eCurInfo & GUICharacterHeadInfo.eDRAWHEADINFO.Ping) != 0)
        {
            CAvatar Avatar = (CAvatar)m_Target.runtimeObjectData.tObject;
            if (Avatar != null)
            {
                // The local player's ping comes from PartyMgr directly; others are looked up by
                // CharSN, and an unknown member leaves the bars as they were.
                if (m_Target.runtimeObjectData.tObject.IsMe())
                {
                    SetPing(PartyMgr.instance.GetMyPing());
                }
                else
                {
                    P2PMemberInfo tempCheckPID = PartyMgr.instance.GetP2PMemberInfo(Avatar.CharSN);
                    if(tempCheckPID != null)
                        SetPing(tempCheckPID.m_nPingTimeMilisec);
                }
            }
        }
        
        // Runs after positioning so a new ceremony starts from the widget's current place.
        CreateItemCeremony();
    }

    private void OnDestroy()
    {
        if (m_ItemCeromonyList != null)
        {
            // Clearing and nulling the queue here also runs after Delete, so the null check is
            // needed.
            m_ItemCeromonyList.Clear();
            m_ItemCeromonyList = null;
        }
    }

    private void Delete()
    {
        m_ItemCeromonyList.Clear();
        m_ItemCeromonyList = null;

        // Destroy(this) removes only this component; the GameObject and its child widgets remain.
        Destroy(this);
    }

    private void SetWifiPing(float ping)
    {
        if (m_Wifi == null)
        {
            Debug.LogError("[GUIHeadInfoController] m_Wifi == null ");
            return;
        }

        // Thresholds are inclusive: 50 shows three bars, 120 shows two, and 200 shows one.
        if (ping <= 50.0f)
        {
            m_Wifi_1.enabled = true;
            m_Wifi_2.enabled = true;
            m_Wifi_3.enabled = true;
        }
        else if (ping <= 150.0f)
        {
            m_Wifi_1.enabled = true;
            m_Wifi_2.enabled = true;
            m_Wifi_3.enabled = false;
        }
        else if (ping > 150.0f)
        {
            m_Wifi_1.enabled = true;
            m_Wifi_2.enabled = false;
            m_Wifi_3.enabled = false;
        }
    }


    private void ChangeHPSprite(UISprite Foregruond, UISprite Background, string foreName, string backName)
    {

        // Each sprite is switched only if its own atlas holds the name, and the foreground's depth
        // 2 keeps it above the background's depth 1.
        if (Foregruond.atlas != null)
        {
            UIAtlas.Sprite temp2 = Foregruond.atlas.GetSprite(foreName);
            if (temp2 != null)
            {
                Foregruond.enabled = true;
                Foregruond.spriteName = foreName;
                Foregruond.MakePixelPerfect();
                Foregruond.depth = 2;       //배경을 위해서 Depth는 1이상으로 설정
            }
        }

        if (Background.atlas != null)
        {
            UIAtlas.Sprite temp1 = Background.atlas.GetSprite(backName);
            if (temp1 != null)
            {
                Background.enabled = true;
                Background.spriteName = backName;
                Background.MakePixelPerfect();
                Background.depth = 1;       //배경을 위해서 Depth는 1이상으로 설정
            }
        }
    }

    public void CheckPlayer(ObjectInfo info, bool bLoby)
    {
		if(info == null)
			return;
			
        // The mark and, in dungeons, the 1P bar go to whoever leads from the local view: the local
        // player if it leads, otherwise every other player, while the rest get 2P. The mark is
        // changed only when GetPartyUserCheck is true; otherwise it stays as SetActiveControl left
        // it.
        CAvatar Temp = (CAvatar)info.runtimeObjectData.tObject;
        if (Temp != null)
        {
            if (bLoby)
            {
                if (PartyMgr.instance.IsIamRoomMaster())
                {
                    if (info.runtimeObjectData.tObject.IsMe())
                    {
                        if (PartyMgr.instance.GetPartyUserCheck())
                        {
                            m_PartyMaster.enabled = true;
                        }

                    }
                    else
                    {
                        if (PartyMgr.instance.GetPartyUserCheck())
                        {
                            m_PartyMaster.enabled = false;
                        }
                    }
                }
                else
                {
                    if (info.runtimeObjectData.tObject.IsMe())
                    {
                        if (PartyMgr.instance.GetPartyUserCheck())
                        {
                            m_PartyMaster.enabled = false;
                        }

                    }
                    else
                    {
                        if (PartyMgr.instance.GetPartyUserCheck())
                        {
                            m_PartyMaster.enabled = true;
                        }
                    }
                }
            }
            else
            {
                if (PartyMgr.instance.IsIamDungeonMaster())
                {
                    if (info.runtimeObjectData.tObject.IsMe())
                    {
                        if (HP_Background != null && HP_Foreground != null)
                        {
                            ChangeHPSprite(HP_Foreground, HP_Background, "1P_Color", "1P_Base");
                        }

                        if (PartyMgr.instance.GetPartyUserCheck())
                        {
                            m_PartyMaster.enabled = true;
                        }

                    }
                    else
                    {
                        if (HP_Background != null && HP_Foreground != null)
                        {
                            ChangeHPSprite(HP_Foreground, HP_Background, "2P_Color", "2P_Base");
                        }

                        if (PartyMgr.instance.GetPartyUserCheck())
                        {
                            m_PartyMaster.enabled = false;
                        }
                    }
                }
                else
                {
                    if (info.runtimeObjectData.tObject.IsMe())
                    {
                        if (HP_Background != null && HP_Foreground != null)
                        {
                            ChangeHPSprite(HP_Foreground, HP_Background, "2P_Color", "2P_Base");
                        }

                        if (PartyMgr.instance.GetPartyUserCheck())
                        {
                            m_PartyMaster.enabled = false;
                        }

                    }
                    else
                    {
                        if (HP_Background != null && HP_Foreground != null)
                        {
                            ChangeHPSprite(HP_Foreground, HP_Background, "1P_Color", "1P_Base");
                        }

                        if (PartyMgr.instance.GetPartyUserCheck())
                        {
                            m_PartyMaster.enabled = true;
                        }
                    }
                }
            }
        }
    }

    void ClickBan(GameObject go)
    {
        GUIMessageBoxElementAddMessageID messageboxElement = new GUIMessageBoxElementAddMessageID();
        // The two buttons call OnLeaveWaitRoom and OnNormal_CANCEL by name, with this widget's
        // GameObject as the data object; zero delay and no timeout handler.
        messageboxElement.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
        messageboxElement.m_DelayTime = 0.0f;
        messageboxElement.m_TitleMessageID = 119007;
        messageboxElement.m_LeftFuncName = "OnLeaveWaitRoom";
        messageboxElement.m_RightFuncName = "OnNormal_CANCEL";
        messageboxElement.m_TimeEndFuncName = string.Empty;
        messageboxElement.m_MessageID = 119008;
        messageboxElement.m_DataObject =gameObject;
        NGUIMgr.OpenMessageBox(messageboxElement);

    }
}
