/*
 * Drives the in-game chat UI: a main chat window with world, friend and party tabs, plus a small
 * per-zone preview that briefly shows the newest message while the window is closed. Typed text
 * comes back from a virtual keyboard into GetInputText. Depending on the text and on the keyboard
 * mode chosen last, it runs an uppercase debug command, sends a chat or cheat request, or asks for
 * a channel change. Incoming lines go through SubmitTextList, which colours them, stores them in
 * ChattingManager and adds them to the list only if the selected tab accepts their type. Switching
 * tabs rebuilds the list from that stored history. Update keeps the scrollbar in step with the
 * list while the window is open, and shows and later hides the preview while it is closed.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIHUDChatWindow : MonoBehaviour
{
    /// <summary>
    /// Parent for the virtual input that Start creates. It must be assigned whenever
    /// VirtualInputPrefab is, because Start reads its transform without a null check.
    /// </summary>
    public GameObject Dialog;
    public GameObject pWorldChatTab;
    /// <summary>
    /// Found among the tab object's children in InitChatWindow. It stays null if the tab object is
    /// unassigned, and every tab helper skips a null button or label.
    /// </summary>
    UIImageButton pWorldChatTabBtn;
    UILabel pWorldChatTabTxt;
    public GameObject pFriendChatTab;
    UIImageButton pFriendChatTabBtn;
    UILabel pFriendChatTabTxt;
    public GameObject pPartyChatTab;
    UIImageButton pPartyChatTabBtn;
    UILabel pPartyChatTabTxt;
    /// <summary>
    /// Filled through AddTextList and cleared and refilled by ReflashChatList. Update reads its
    /// line counts to size the scrollbar while the window is open.
    /// </summary>
    public ChatTextList
                    TextList;

    public GameObject LinkVirtualInput;

    public GameObject VirtualInputPrefab;
    public GameObject pVirtualInput;
    /// <summary>
    /// Keyboard manager on the instance created in Start. When it is null, ActiveKeyboard falls
    /// back to the VirtualInputMgr singleton.
    /// </summary>
    private NewVirtualInputMgr pVirtualInputMgr;

    public UISprite pKeySetting;
    public UILabel pChannelNumber;
    /// <summary>
    /// Last channel applied by SetChannelNumber, used to skip repeated notices for the same
    /// channel. It starts at 0, so the first non-zero channel produces a notice.
    /// </summary>
    int CurrentChannelNumber = 0;

    public UIScrollBar pChatScroll;

    /// <summary>
    /// Sprite names copied from each tab button at start-up. TabBtnMode rewrites the buttons from
    /// these, so they must be captured before its first call.
    /// </summary>
    ImageBTNName WorldTabName = new ImageBTNName();
    ImageBTNName FriendTabName = new ImageBTNName();
    ImageBTNName PartyTabName = new ImageBTNName();

    /// <summary>
    /// Chooses both the keyboard layout ActiveKeyboard requests and how GetInputText treats the
    /// submitted text.
    /// </summary>
    public enum KeybardActiveMode
    {
        KeybardActiveMode_Chat		= 1,		// Basic Mode
        KeybardActiveMode_Channel	,
    }

    private KeybardActiveMode
			CurrentKeybardActiveMode = KeybardActiveMode.KeybardActiveMode_Chat;

    /// <summary>
    /// Screen size relative to an 800x480 layout, computed once in Awake. A 1600x960 screen gives
    /// (2, 2, 1), with z left at 1.
    /// </summary>
    private Vector3 ScreenScale = new Vector3();
    /// <summary>
    /// Index of the selected tab. AddTextList filters by it, and GetInputText adds 2 to it to get
    /// the sub type of outgoing chat.
    /// </summary>
    private int m_CurrentSelectTab = (int)CHAT_TAB_TYPE.CHAT_TAB_TYPE_WORLD;

    public int CurrentSelectTab { get { return m_CurrentSelectTab; } set { m_CurrentSelectTab = value; } }

    /// <summary>
    /// 채팅창의 Depth의 재조정이 필요할 경우 호출한다.
    /// </summary>
    /// <param name="z"></param>
    public void SetRePosition(float z)
    {
        // Moves only the chat buttons whose zone type matches the loaded zone to depth z, keeping
        // their x and y. Buttons for other zone types keep their depth, and nothing happens before
        // a zone is loaded.
        if (MapManager.instance.m_CurrentZoneData == null)
        {
            return;
        }

        foreach (GUIChatBtn ChatBtn in m_ChatBtnList)
        {
            if (ChatBtn.eZoneType == MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType)
            {
                ChatBtn.gameObject.transform.localPosition = new Vector3(ChatBtn.gameObject.transform.localPosition.x, ChatBtn.gameObject.transform.localPosition.y, z);
            }
        }
    }

     /// <summary>
     /// Opens or closes the buttons for the current zone type and closes every other button, so
     /// only buttons matching the loaded zone can stay open.
     /// </summary>
     public void SetActiveChattingView(bool IsActive)
    {
        if (MapManager.instance.m_CurrentZoneData == null)
            return;

        foreach (GUIChatBtn ChatBtn in m_ChatBtnList)
        {
            if (ChatBtn.eZoneType == MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType)
            {
                ChatBtn.Open(IsActive);
            }
            else
            {
                ChatBtn.Open(false);
            }
        }
    }
   
    /// <summary>
    /// Chat buttons tagged with eZoneType. Every method that touches them acts only on those
    /// matching the loaded zone's type, so a zone type with no entry shows no preview.
    /// </summary>
    public List<GUIChatBtn> m_ChatBtnList = new List<GUIChatBtn>();

    /// <summary>
    /// 채팅창에 메세지를 출력한다.
    /// </summary>
    /// <param name="text"></param>
    /// <param name="color"></param>
    private void SetChatViewText(string text, Color color)
    {
        // Like its siblings, this does nothing until a zone is loaded.
        if (MapManager.instance.m_CurrentZoneData == null)
            return;

        // Writes the text and colour into the preview label of the buttons for the current zone
        // type only.
        foreach (GUIChatBtn ChatBtn in m_ChatBtnList)
        {
            if (ChatBtn.eZoneType == MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType)
            {
                ChatBtn.ChattingViewText.color = color;
                ChatBtn.ChattingViewText.text = text;
            }
        }
    }

    /// <summary>
    /// UI 테스트 화면 코드.
    /// </summary>
    /// <param name="pGameObject"></param>
    /// <param name="IsActive"></param>
    public void SetActive(GameObject pGameObject, bool IsActive)
    {
        if (pGameObject != null)
        {
            pGameObject.SetActiveRecursively(IsActive);
        }
    }

    /// <summary>
    /// Posts at most one notice per distinct channel. The label gets the number, and an ALARM line
    /// is posted whose sender is template 199109's text and whose contents are template 199108
    /// formatted with the channel. If 199108 is missing the contents are empty; if 199109 is
    /// missing no line is posted. Passing false keeps this notice out of the preview.
    /// </summary>
    public void SetChannelNumber(int nChannel)
    {
        if (CurrentChannelNumber == nChannel)
        {
            return;
        }

        CurrentChannelNumber = nChannel;
        if (pChannelNumber != null)
        {
            pChannelNumber.text = CurrentChannelNumber.ToString();
        }

        string strChannelNumber = string.Empty;
        MessageStringData data = MessageStringManager.instance.FindMessageTemplate(199108);
        if (data != null)
        {
            strChannelNumber = string.Format(data.text_String, nChannel);
        }

        data = MessageStringManager.instance.FindMessageTemplate(199109);
        if (data != null)
        {
            SubmitTextList(data.text_String, strChannelNumber, (int)CHAT_TYPE.ALARM, false);
        }
    }

    /// <summary>
    /// Set by each SubmitTextList call. While the window is closed, Update reads it once to decide
    /// whether to refresh the preview, then clears it.
    /// </summary>
    private bool m_bShowChatView = false;
     
    /// <summary>
    /// 채팅에 글자 입력할때 띄는 창의 활성화를 조정합니다.
    /// </summary>
    /// <param name="bIsActive"></param>
    public void ToggleChatViewMessage(bool bIsActive)
    {
        // Shows or hides the preview message of the current zone's buttons and hides it on every
        // other button. bChatViewMessage records the state so Update knows a hide is still
        // pending.
        if (MapManager.instance.m_CurrentZoneData == null)
            return;

        foreach (GUIChatBtn ChatBtn in m_ChatBtnList)
        {
            if (ChatBtn.eZoneType == MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType)
            {
                ChatBtn.ChatViewMessage.SetActiveRecursively(bIsActive);
            }
            else
            {
                ChatBtn.ChatViewMessage.SetActiveRecursively(false);
            }
        }

        bChatViewMessage = bIsActive;
    }

    private void Awake()
    {
        float Width = Screen.width / 800f;
        float Height = Screen.height / 480f;

        ScreenScale = Vector3.one;
        ScreenScale.x = Width;
        ScreenScale.y = Height;
    }

    private void Start()
    {
        // Initialisation copies the tab sprite names before anything else rewrites the buttons.
        InitChatWindow();
        if (VirtualInputPrefab != null)
        {
            // Creates the virtual input once, parents it under Dialog with a neutral local
            // transform so it follows the dialog's layout, and leaves it inactive.
            pVirtualInput = Instantiate(VirtualInputPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            if (pVirtualInput != null)
            {
                pVirtualInput.transform.parent = Dialog.transform;
                pVirtualInput.transform.localPosition = Vector3.zero;
                pVirtualInput.transform.localScale = Vector3.one;
                pVirtualInput.transform.localRotation = Quaternion.identity;
                pVirtualInputMgr = pVirtualInput.GetComponent<NewVirtualInputMgr>();
                pVirtualInput.SetActiveRecursively(false);
            }
        }

        // The main window starts hidden with bOpenChattingWindow false, so Update begins in the
        // preview branch.
        SetActive(MainChatWindow, false);
        bOpenChattingWindow = false;
    }

    void InitChatWindow()
    {
        if (pWorldChatTab != null)
        {
            // Takes the first button and label found under the tab. The button's inspector sprites
            // are copied here because TabBtnMode overwrites them right after.
            pWorldChatTabBtn = pWorldChatTab.GetComponentInChildren<UIImageButton>();
            pWorldChatTabTxt = pWorldChatTab.GetComponentInChildren<UILabel>();

            if (pWorldChatTabBtn != null)
            {
                WorldTabName.normalSpriteName = pWorldChatTabBtn.normalSprite;
                WorldTabName.HoverSpriteName = pWorldChatTabBtn.hoverSprite;
                WorldTabName.PressedSpriteName = pWorldChatTabBtn.pressedSprite;
            }
        }

        if (pFriendChatTab != null)
        {
            pFriendChatTabBtn = pFriendChatTab.GetComponentInChildren<UIImageButton>();
            pFriendChatTabTxt = pFriendChatTab.GetComponentInChildren<UILabel>();
            
            if (pFriendChatTabBtn != null)
            {
                FriendTabName.normalSpriteName = pFriendChatTabBtn.normalSprite;
                FriendTabName.HoverSpriteName = pFriendChatTabBtn.hoverSprite;
                FriendTabName.PressedSpriteName = pFriendChatTabBtn.pressedSprite;
            }
        }

        if (pPartyChatTab != null)
        {
            pPartyChatTabBtn = pPartyChatTab.GetComponentInChildren<UIImageButton>();
            pPartyChatTabTxt = pPartyChatTab.GetComponentInChildren<UILabel>();

            if (pPartyChatTabBtn != null)
            {
                PartyTabName.normalSpriteName = pPartyChatTabBtn.normalSprite;
                PartyTabName.HoverSpriteName = pPartyChatTabBtn.hoverSprite;
                PartyTabName.PressedSpriteName = pPartyChatTabBtn.pressedSprite;
            }
        }

        // World is shown as selected to match the initial m_CurrentSelectTab.
        TabBtnMode(pWorldChatTabBtn, WorldTabName, true);
        TabBtnMode(pFriendChatTabBtn, FriendTabName, false);
        TabBtnMode(pPartyChatTabBtn, PartyTabName, false);

        TabLabelColor(pWorldChatTabTxt, true);
        TabLabelColor(pFriendChatTabTxt, false);
        TabLabelColor(pPartyChatTabTxt, false);
    }

    /// <summary>
    /// Finds a label by object name under this window and sets its text and an opaque colour from
    /// 0-255 channels; for example, 254 becomes 254/255 ≈ 0.996. A missing label is skipped.
    /// </summary>
    void SetLabel(string ObjectName, string NameString, float Red, float Green, float Blue)
    {
        UILabel label = NGUIMgr.instance.FindUILabel(this.gameObject, ObjectName);
        if (label != null)
        {
            Color color;
            color = new Color();

            color.r = Red / 255f;
            color.g = Green / 255f;
            color.b = Blue / 255f;
            color.a = 1.0f;

            label.text = NameString;
            label.color = color;
        }
    }

    public void ClickInputCollider()
    {
        // Switches to chat mode before opening the keyboard, so the submitted text is treated as a
        // message rather than a channel number.
        CurrentKeybardActiveMode = KeybardActiveMode.KeybardActiveMode_Chat;
        ActiveKeyboard(CurrentKeybardActiveMode);

        SoundMgr.instance.UISoundPlay(2001);
    }

    /// <summary>
    /// 입력받은 문자를 파싱하여 채팅으로 보낼지, 채널로 보낼지 결정합니다.
    /// </summary>
    /// <param name="text"></param>
    public void GetInputText(string text)
    {
        // The uppercased copy is used only to match debug commands, so commands are
        // case-insensitive while chat text keeps its original case. Each matched command returns
        // early, which also skips the scroll reset at the end.
        string KeySetting = text.ToUpper();
        if (KeySetting.CompareTo("#KS.NPF") == 0)
        {
            // Toggles enableStubProfiling on the connection's s2cStub only when a game connection
            // exists.
            if (NetworkMng.instance.GameCon != null)
            {
                NetworkMng.instance.GameCon.s2cStub.enableStubProfiling = !NetworkMng.instance.GameCon.s2cStub.enableStubProfiling;
            }
            return;
        }
        else if (KeySetting.CompareTo("#KS.WRITELOG") == 0)
        {
            // Posts each patch log line as an ALARM from sender LOG with the preview enabled. An
            // empty log posts nothing.
            List<string> list = new List<string>();
            AssetBundlePatchManager.instance.ReadPatchInfoLog(ref list);

            foreach (string str in list)
            {
                SubmitTextList("LOG", str, (int)CHAT_TYPE.ALARM, true);
            }

            list.Clear();
            list = null;
            return;
        }
        else if (KeySetting.CompareTo("#KS.KING.WELRETEC") == 0)
        {
            // 무적 모드
            if ((byte)DataMgr.instance.m_MyInfo.GetTClientData().m_cUserType == (byte)USER_TYPE.GM)
            {
                // Invincibility toggles only for GM users; for anyone else the command is
                // swallowed without effect.
                ObjectMgr.instance.bInvincibilityMode = !ObjectMgr.instance.bInvincibilityMode;
            }
            return;
        }
        else if (KeySetting.CompareTo("#KS.FPS") == 0)
        {
            GameOptionMgr.instance.bFPSViewerTogle = !GameOptionMgr.instance.bFPSViewerTogle;
            return;
        }
        else if (KeySetting.CompareTo("#KS.LOG") == 0)
        {
            bool bIsOutputDebugLog = false;

            bIsOutputDebugLog = Util.GetOutputDebugLog();
            Util.SetOutputDebugLog(!bIsOutputDebugLog);
            return;
        }
        else if (KeySetting.CompareTo("#KS.DUMPTEX") == 0)
        {
            GameSceneManager.instance.bDebugDumpTexture = true;
            return;
        }

        // In channel mode the same text is read as a channel number instead.
        if (CurrentKeybardActiveMode == KeybardActiveMode.KeybardActiveMode_Chat)
        {
            // Text starting with ..gm, matched case-sensitively on the original text, goes out as
            // a cheat request and is neither filtered nor sent as chat.
            if (text.IndexOf("..gm") == 0)
            {
                MessageGenerator.instance.ReqCheat(text);
            }
            else if ((byte)DataMgr.instance.m_MyInfo.GetTClientData().m_cUserType == (byte)USER_TYPE.GM)
            {
                // GM users' messages go out as GM chat without passing the bad-word check.
                MessageGenerator.instance.ReqChat(text, (int)CHAT_TYPE.GM);
            }
            else
            {
                // Other users' text goes through Check_BadChat first, and the returned text is
                // what gets sent.
                text = BadChat_DataMgr.instance.Check_BadChat(text);

                // The tab index maps onto the chat sub type by an offset of two, so reordering
                // CHAT_TAB_TYPE or CHAT_TYPE silently changes which channel a message goes to.
                int nSubType = CurrentSelectTab + 2;        //  세부 채팅 구별자. MY_CHAT_TYPE_NORMAL = 3 부터 시작이므로 2를 더함.
                MessageGenerator.instance.ReqChat(text, nSubType);
            }
        }
        else if (CurrentKeybardActiveMode == KeybardActiveMode.KeybardActiveMode_Channel)
        {
            int nChannel = 0;
            try
            {
                // int.Parse accepts an optional sign and surrounding whitespace. "12" gives 12,
                // while "abc" is logged and returns before the scroll reset.
                nChannel = int.Parse(text);
            }
            catch (System.FormatException)
            {
                Debug.LogError("Unable to convert ==> " + text);
                return;
            }

            // Zero and negative numbers are rejected after parsing: -3 is logged and no request is
            // sent.
            if (nChannel > 0)
            {
                MessageGenerator.instance.ReqChangeChannelNum(nChannel);
            }
            else
            {
                Debug.LogError("Change Channel---> Wrong Channel Number!!");
            }
        }

        if (pChatScroll != null)
        {
            // Moving the bar to 1 makes Update, while the window is open, recompute the offset as
            // 0 lines whenever this differs from the last applied value.
            pChatScroll.scrollValue = 1.0f;
        }
    }


    /// <summary>
    /// 채팅창에 문자를 출력합니다.
    /// </summary>
    /// <param name="strSender"></param>
    /// <param name="strContents"></param>
    /// <param name="cChatType"></param>
    /// <param name="bShowChatView"></param>
    public void SubmitTextList(string strSender, string strContents, byte cChatType, bool bShowChatView)
    {
        // Remembers whether this line may appear in the preview. Only the value set last before
        // Update reads it counts, because Update reads it once.
        m_bShowChatView = bShowChatView;

        // NGUI colour tag and matching Color for each chat type. Types without a case keep the
        // grey tag and an all-zero Color.
        string Color = "[919191]";
        UnityEngine.Color OriginColor;
        OriginColor = new UnityEngine.Color();

        switch ((CHAT_TYPE)cChatType)
        {
            case CHAT_TYPE.ALARM:
                {
                    Color = "[FF6600]";
                    OriginColor.r = 1.0f;
                    OriginColor.g = 0.4f;
                    OriginColor.b = 0.0f;
                    OriginColor.a = 1f;
                }
                break;

            case CHAT_TYPE.SYSTEM:
                {
                    Color = "[FF0000]";
                    OriginColor.r = 1.0f;
                    OriginColor.g = 0.0f;
                    OriginColor.b = 0.0f;
                    OriginColor.a = 1f;
                }
                break;

            case CHAT_TYPE.CHANNEL:
                {
                    Color = "[FFFFFF]";
                    OriginColor.r = 1.0f;
                    OriginColor.g = 1.0f;
                    OriginColor.b = 1.0f;
                    OriginColor.a = 1.0f;
                }
                break;

            case CHAT_TYPE.FRIEND:
                {
                    // The tag and the float colour describe the same value: 0x25, 0xCC and 0x33
                    // are 37, 204 and 51, which divided by 255 give 0.145, 0.8 and 0.2.
                    Color = "[25CC33]";
                     OriginColor.r = 0.145098f;
                     OriginColor.g = 0.8f;
                     OriginColor.b = 0.2f;
                     OriginColor.a = 1.0f;
                }
                break;

            case CHAT_TYPE.PARTY:
                {
                    Color = "[0066FF]";
                    OriginColor.r = 0.0f;
                    OriginColor.g = 0.4f;
                    OriginColor.b = 1.0f;
                    OriginColor.a = 1.0f;
                }
                break;

            case CHAT_TYPE.GM:
                {
                    Color = "[5C17FF]";
                    OriginColor.r = 0.3607843f;
                    OriginColor.g = 0.09019608f;
                    OriginColor.b = 1f;
                    OriginColor.a = 1f;

                    // GM lines replace the sender with template 199110's text when that template
                    // exists.
                    MessageStringData data = MessageStringManager.instance.FindMessageTemplate(199110);
                    if (data != null)
                    {
                        strSender = data.text_String;
                    }
                }
                break;

                default: break;
        }

        int nChatType = (int)cChatType;
        // ChattingManager keeps the line in its history and returns the display text. The line is
        // stored even when the current tab filters it out, so ReflashChatList can show it later.
        string ConvertText = ChattingManager.instance.PushChatting(nChatType, Color, strSender, strContents, OriginColor);
        AddTextList(cChatType, ConvertText);
    }

    /// <summary>
    /// Filters by the selected tab. World shows every type; friend shows SYSTEM, ALARM and FRIEND;
    /// party shows SYSTEM, ALARM and PARTY; any other tab value shows nothing. For example, a PARTY
    /// line is dropped while the friend tab is selected. Null or empty text is never added.
    /// </summary>
    private void AddTextList(int cChatType, string ConvertText)
    {
        if (m_CurrentSelectTab != (int)CHAT_TAB_TYPE.CHAT_TAB_TYPE_WORLD)
        {
            if (m_CurrentSelectTab == (int)CHAT_TAB_TYPE.CHAT_TAB_TYPE_FRIEND)
            {
                if (cChatType != (int)CHAT_TYPE.SYSTEM &&
                    cChatType != (int)CHAT_TYPE.ALARM &&
                     cChatType != (int)CHAT_TYPE.FRIEND)
                    return;
            }
            else if (m_CurrentSelectTab == (int)CHAT_TAB_TYPE.CHAT_TAB_TYPE_PARTY)
            {
                if (cChatType != (int)CHAT_TYPE.SYSTEM &&
                    cChatType != (int)CHAT_TYPE.ALARM &&
                    cChatType != (int)CHAT_TYPE.PARTY)
                    return;
            }
            else
                return;
        }


        if (string.IsNullOrEmpty(ConvertText) == false && this.TextList != null)
        {
            TextList.Add(ConvertText);
        }
    }

    /// <summary>
    /// 채팅리스트를 새로고침 합니다.
    /// </summary>
    private void ReflashChatList()
    {
        // Rebuilds the list from ChattingManager's full history through the same tab filter.
        // CurrentSelectTab must therefore be set before the call. With no history, the list is
        // left empty.
        if (this.TextList == null) return;
        TextList.Clear();

        if (ChattingManager.instance.m_ChatList == null)
            return;

        foreach (ChattingManager.ChatMessage cMS in ChattingManager.instance.m_ChatList)
        {
            AddTextList(cMS.Type, cMS.ConvertText);
        }
    }
    
    /// <summary>
    /// 버튼 이미지 이름을 교체합니다.
    /// </summary>
    /// <param name="pUIImageButton"></param>
    /// <param name="pImageBTNName"></param>
    /// <param name="OnOff"></param>
    private void TabBtnMode(UIImageButton pUIImageButton, ImageBTNName pImageBTNName, bool OnOff)
    {
        // OnOff true gives the button its captured look, with the pressed sprite for the pressed
        // state. OnOff false inverts it: normal and hover show the pressed sprite and pressing
        // shows the normal one, which is how unselected tabs look here. The target sprite changes
        // at once and is resized to its pixel size.
        if (pUIImageButton != null)
        {
            if (OnOff == false)
            {
                pUIImageButton.hoverSprite = pImageBTNName.PressedSpriteName;
                pUIImageButton.normalSprite = pImageBTNName.PressedSpriteName;
                pUIImageButton.pressedSprite = pImageBTNName.normalSpriteName;

                if (pUIImageButton.target != null)
                {
                    pUIImageButton.target.spriteName = pImageBTNName.PressedSpriteName;
                    pUIImageButton.target.MakePixelPerfect();
                }
            }
            else
            {
                pUIImageButton.hoverSprite = pImageBTNName.normalSpriteName;
                pUIImageButton.normalSprite = pImageBTNName.normalSpriteName;
                pUIImageButton.pressedSprite = pImageBTNName.PressedSpriteName;

                if (pUIImageButton.target != null)
                {
                    pUIImageButton.target.spriteName = pImageBTNName.normalSpriteName;
                    pUIImageButton.target.MakePixelPerfect();
                }
            }
        }
    }

    /// <summary>
    /// Label 글자 색 변경.
    /// </summary>
    /// <param name="pUILabel"></param>
    /// <param name="OnOff"></param>
    private void TabLabelColor(UILabel pUILabel, bool OnOff)
    {
        // Selected labels are white. Unselected ones get grey (172, 170, 166) out of 255, since
        // 0.6745098 x 255 = 172, 0.6666667 x 255 = 170 and 0.6509804 x 255 = 166.
        if (pUILabel != null)
        {
            if (OnOff == false)
            {
                Color OriginColor;
                OriginColor = new Color();
                OriginColor.r = 0.6745098f;
                OriginColor.g = 0.6666667f;
                OriginColor.b = 0.6509804f;
                OriginColor.a = 1.0f;

                pUILabel.color = OriginColor;
            }
            else
            {
                Color OriginColor;
                OriginColor = new Color();
                OriginColor.r = 1.0f;
                OriginColor.g = 1.0f;
                OriginColor.b = 1.0f;
                OriginColor.a = 1.0f;

                pUILabel.color = OriginColor;
            }
        }
    }

    /// <summary>
    /// 월드 채팅 탭 선택시 호출 함수.
    /// </summary>
    private void ClickWorldChatTab()
    {
        // Restyles all three tabs, sets the tab, then rebuilds the list. The rebuild must come
        // after the tab is set because AddTextList reads it.
        TabBtnMode(pWorldChatTabBtn, WorldTabName, true);
        TabBtnMode(pFriendChatTabBtn, FriendTabName, false);
        TabBtnMode(pPartyChatTabBtn, PartyTabName, false);

        TabLabelColor(pWorldChatTabTxt, true);
        TabLabelColor(pFriendChatTabTxt, false);
        TabLabelColor(pPartyChatTabTxt, false);

        CurrentSelectTab = (int)CHAT_TAB_TYPE.CHAT_TAB_TYPE_WORLD;
        // 새로고침
        ReflashChatList();

        SoundMgr.instance.UISoundPlay(2001);

        Util.DebugLog("ClickWorldChatTab");
    }

    /// <summary>
    /// 친구 채팅 탭 선택시 호출 함수.
    /// </summary>
    private void ClickFriendChatTab()
    {
        TabBtnMode(pWorldChatTabBtn, WorldTabName, false);
        TabBtnMode(pFriendChatTabBtn, FriendTabName, true);
        TabBtnMode(pPartyChatTabBtn, PartyTabName, false);

        TabLabelColor(pWorldChatTabTxt, false);
        TabLabelColor(pFriendChatTabTxt, true);
        TabLabelColor(pPartyChatTabTxt, false);

        // Set before ReflashChatList so the rebuilt list uses the friend filter.
        CurrentSelectTab = (int)CHAT_TAB_TYPE.CHAT_TAB_TYPE_FRIEND;
        // 새로고침
        ReflashChatList();

        SoundMgr.instance.UISoundPlay(2001);

        Util.DebugLog("ClickFriendChatTab");
    }

    /// <summary>
    /// 파티 채팅 탭 선택시 호출 함수.
    /// </summary>
    private void ClickPartyChatTab()
    {
        TabBtnMode(pWorldChatTabBtn, WorldTabName, false);
        TabBtnMode(pFriendChatTabBtn, FriendTabName, false);
        TabBtnMode(pPartyChatTabBtn, PartyTabName, true);

        TabLabelColor(pWorldChatTabTxt, false);
        TabLabelColor(pFriendChatTabTxt, false);
        TabLabelColor(pPartyChatTabTxt, true);

        // Set before ReflashChatList so the rebuilt list uses the party filter.
        CurrentSelectTab = (int)CHAT_TAB_TYPE.CHAT_TAB_TYPE_PARTY;
        // 새로고침
        ReflashChatList();

        SoundMgr.instance.UISoundPlay(2001);

        Util.DebugLog("ClickPartyChatTab");
    }

    /// <summary>
    /// 채널 번호 변경 요청.
    /// </summary>
    private void ClickChangeChannel()
    {
        // Puts the keyboard in channel mode, so GetInputText parses the next submitted text as a
        // channel number. The mode stays until ClickInputCollider sets chat again.
        CurrentKeybardActiveMode = KeybardActiveMode.KeybardActiveMode_Channel;
        ActiveKeyboard(CurrentKeybardActiveMode);

        SoundMgr.instance.UISoundPlay(2001);

        Util.DebugLog("ClickChangeChannel");
    }

    /// <summary>
    /// 키보드 활성화.
    /// </summary>
    /// <param name="KeyType"></param>
    void ActiveKeyboard(KeybardActiveMode KeyType)
    {
        // Uses the manager created in Start when there is one, otherwise the VirtualInputMgr
        // singleton. Any mode other than channel gets the default layout. The callback is
        // registered by method name, so renaming GetInputText stops input from arriving.
        if (pVirtualInputMgr != null)
        {
            if (KeyType == KeybardActiveMode.KeybardActiveMode_Chat)
            {
                pVirtualInputMgr.SetKeyTypeDefault();
            }
            else if (KeyType == KeybardActiveMode.KeybardActiveMode_Channel)
            {
                pVirtualInputMgr.SetKeyTypeNumPad();
            }
            else
            {
                pVirtualInputMgr.SetKeyTypeDefault();
            }

            pVirtualInputMgr.OnChatInput(this.gameObject, "GetInputText");
        }
        else
        {
            if (KeyType == KeybardActiveMode.KeybardActiveMode_Chat)
            {
                VirtualInputMgr.instance.SetKeyTypeDefault();
            }
            else if (KeyType == KeybardActiveMode.KeybardActiveMode_Channel)
            {
                VirtualInputMgr.instance.SetKeyTypeNumPad();
            }
            else
            {
                VirtualInputMgr.instance.SetKeyTypeDefault();
            }

            VirtualInputMgr.instance.OnChatInput(this.gameObject, "GetInputText");
        }
    }

    private void ClickClose()
    {
        // Restores the zone buttons' view, hides the main window and moves Update back to the
        // preview branch.
        SetActiveChattingView(true);
        SetActive(MainChatWindow, false);
        bOpenChattingWindow = false;

        // 채팅창이 닫혔으니 View가 표시되지 않게 한다.
        if (ChattingManager.instance.m_ChatList != null)
        {
            // Marking every stored message as seen keeps Update from previewing lines that arrived
            // while the window was open.
            int nCount = ChattingManager.instance.m_ChatList.Count;
            CurChattingViewTextIndex = nCount;
            ToggleChatViewMessage(false);
        }

        ObjectMgr.instance.HideCloneAvater(true);
        SoundMgr.instance.UISoundPlay(2003);
    }

    public GameObject MainChatWindow;
    private bool bOpenChattingWindow = false;
    /// <summary>
    /// Time.time when the preview last got new text. Update hides the preview once more than 2
    /// seconds have passed since then.
    /// </summary>
    private float fChattingViewTime = 0;
    /// <summary>
    /// Message count already handled by the preview. Update refreshes the preview only when
    /// ChattingManager's count differs from it.
    /// </summary>
    private int CurChattingViewTextIndex = 0;
    private bool bChatViewMessage = false;
    public void ClickOpenChattingWindow()
    {
        // The window is shown and the sound plays before the tutorial check. So during the ready
        // or stage tutorial the window appears, but bOpenChattingWindow stays false, no channel
        // number is requested and Update keeps running the preview branch.
        MainChatWindow.SetActiveRecursively(true);
        SoundMgr.instance.UISoundPlay(2000);
        if (GameTutorialManager.ActiveSingleton())
        {
            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
            {
                return;
            }

            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
            {
                return;
            }
        }

        MessageGenerator.instance.ReqChannelNum();

        SetActiveChattingView(false);
        bOpenChattingWindow = true;
        ObjectMgr.instance.HideCloneAvater(false);
    }

    /// <summary>
    /// Shows the preview, then walks the history from newest (CurChatCount - 1) to oldest and
    /// displays the first non-ALARM message as [sender]contents, cut to 20 characters plus .... For
    /// example, a 5-character [abc] prefix with 30 characters of contents keeps the prefix and 15
    /// characters, then .... It returns false for a count of 0 or only ALARM lines;
    /// fChattingViewTime is then unchanged, so Update's 2-second check hides the preview again if
    /// the last stamp is old.
    /// </summary>
    private bool ChatViewProcess(int CurChatCount)
    {
        ToggleChatViewMessage(true);
        // 누적된 채팅 출력정보가 오래된 순으로
        int nCurChat = CurChatCount - 1;
        if (nCurChat >= 0)
        {
            for (int index = nCurChat; index >= 0; --index)
            {
                if (CurChatCount > 0)
                {
                    // The index is used directly, so CurChatCount must not exceed the history
                    // length; Update passes the list's Count.
                    ChattingManager.ChatMessage pChatMessage = ChattingManager.instance.m_ChatList[index];

                    if (pChatMessage.Type != (int)CHAT_TYPE.ALARM)
                    {
                        string ContentsMessage = "[" + pChatMessage.strSender + "]" + pChatMessage.strContents;

                        if (ContentsMessage.Length > 20)
                        {
                            string newMessage = ContentsMessage.Remove(20);
                            newMessage += "...";

                            ContentsMessage = newMessage;
                        }

                        SetChatViewText(ContentsMessage, pChatMessage.ChatColor);
                        fChattingViewTime = Time.time;
                        return true;
                    }
                }
            }
        }

        return false;
    }

    // Update is called once per frame
    private float ScrollRatioValue = 1.0f;
    void Update()
    {
        if (bOpenChattingWindow)
        {
            float ScrollPos = TextList.GetScrollPos();

            int LineTotal = TextList.GetTotalLines();
            int LineMax = TextList.GetMaxLine();
            float fScrollMove = 0;

            // The scrollbar is sized only while the window is open and the list reports a positive
            // visible line count.
            if (pChatScroll != null && LineMax > 0)
            {
                if (LineTotal <= LineMax)
                {
                    pChatScroll.barSize = 1.0f;
                }
                else
                {
                    // Bar size is the visible fraction, floored at 0.05. Ten visible lines out of
                    // 40 gives 0.25; 10 of 400 gives 0.025, raised to 0.05.
                    float fSscrollbarSize = (float)LineMax / (float)LineTotal;
                    float fScrollSize = fSscrollbarSize;
                    if (fScrollSize < 0.05f)
                    {
                        fScrollSize = 0.05f;
                    }

                    pChatScroll.barSize = fScrollSize; 

                    // Recalculates only when the bar has moved since the last applied value. The
                    // value is inverted so that 1 means the newest lines. With 40 lines, 10
                    // visible and value 0.5, the offset is (40 - 10) x 0.5 = 15 lines; value 1
                    // gives 0 and value 0 gives 30. The cast truncates, so 14.7 becomes 14.
                    if (pChatScroll.scrollValue != ScrollRatioValue)
                    {
                        float scrollval = 1.0f - pChatScroll.scrollValue;

                        float fScroll = (float)(LineTotal - LineMax) * scrollval;
                        int ScrollLine = (int)fScroll;

                        TextList.CalculateScroll(ScrollLine);

                        fScrollMove = TextList.GetScrollPos();

                        Util.DebugLog("Max Line :" + LineMax + " Line :" + LineTotal + " Scroll Pos : " + ScrollPos + " Scroll Move" + fScrollMove);

                        ScrollRatioValue = pChatScroll.scrollValue;
                    }
                }
            }
        }
        else
        {
            // One-shot flag, cleared on first read. The preview refreshes only if the message
            // count changed since the last refresh.
            if (m_bShowChatView == true)
            {
                m_bShowChatView = false;
                if (ChattingManager.instance.m_ChatList != null)
                {
                    int nCount = ChattingManager.instance.m_ChatList.Count;
                    if (CurChattingViewTextIndex != nCount)
                    {
                        ChatViewProcess(nCount);
                        CurChattingViewTextIndex = nCount;
                    }
                }
            }

            // Hides the preview once its text is more than 2 seconds old. bChatViewMessage stops
            // the hide from repeating every frame.
            if (Time.time - fChattingViewTime > 2f)
            {
                if (bChatViewMessage)
                    ToggleChatViewMessage(false);
            }
        }
    }
}
