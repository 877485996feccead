/*
 * Scene-wide store for the values of the latest new-note notice and the new-note flags, plus
 * helpers that act on a note's link. UI_Link opens the screen a link type points at. The two URL
 * helpers split a note URL of the form part@part@part: one returns the first part, the other packs
 * the last two parts with account ids into a Base64 key.
 */
using UnityEngine;
using System;
using Nettention.Proud;

public class Note_DataManager : MonoBehaviour 
{
    public enum eDBFIELD
    {        
        eSTAGEBASEDBFIELD_int_ThemeTID = 0,            // int
        eSTAGEBASEDBFIELD_text_ThemeName,             // text
        eSTAGEBASEDBFIELD_int_StageTID,               // int
    }

    #region singleton
    private static Note_DataManager s_instance = null;
    /// <summary>
    /// Returns the cached instance, else one found in the scene, else a new GameObject named
    /// NoteDataManager carrying this component, with an error logged.
    /// </summary>
    public static Note_DataManager instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = UnityEngine.Object.FindObjectOfType(typeof(Note_DataManager)) as Note_DataManager;

                if (null == s_instance)
                {
                    Debug.LogError("NoteDataManager");
                    GameObject obj = new GameObject();
                    obj.name = "NoteDataManager";
                    s_instance = obj.AddComponent(typeof(Note_DataManager)) as Note_DataManager;
                }
            }
            return s_instance;
        }
    }
    #endregion


    private sbyte m_UserType;

    /// <summary>
    /// Stores the three notice values together; the getters below read them back.
    /// </summary>
    public void Set_NoteNtcValue(sbyte UserType, int ItemTID, NOTE_NEW_NTCTYPE NtcType)
    {
        m_UserType = UserType;
        m_ItemTID = ItemTID;
        m_NtcType = NtcType;
    }
    public sbyte Get_UserType()
    {
        return m_UserType;
    }

    private int m_ItemTID;
    public int Get_ItemTID()
    {
        return m_ItemTID;
    }

    private NOTE_NEW_NTCTYPE m_NtcType;
    public NOTE_NEW_NTCTYPE Get_NoteNtcType()
    {
        return m_NtcType;
    }

    #region Open_UI

    /// <summary>
    /// Both the bottom bar and the mini info HUD must be found, or nothing opens, even for link
    /// types that use only one of them. Link types not listed here do nothing.
    /// </summary>
    public void UI_Link(NOTE_LINK_TYPE LinkType)
    {
        GUIBottomMenuBar pBottomBar = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
        if (pBottomBar == null)
        {
            Debug.LogError("GUIBottomMenuBar == null");
            return;
        }

        HUDMyMiniInfo UIMyInfo = NGUIMgr.instance.FindUIComponent("HUDMyMiniInfo") as HUDMyMiniInfo;
        if (UIMyInfo == null)
        {
            Debug.LogError("HUDMyMiniInfo == null");
            return;
        }

        switch (LinkType)
        {
            case NOTE_LINK_TYPE.BUDDY:
                FriendAlarm pFriendAlarm = NGUIMgr.instance.FindUIComponent("FriendAlarm") as FriendAlarm;
                if (pFriendAlarm == null)
                {
                    Debug.LogError("FriendAlarm == null");
                    return;
                }

                // Opens the friend dialog only if the friend panel is not already showing; the
                // shop case below works the same way.
                if (pFriendAlarm.gameObject.active == false)
                {
                    pBottomBar.OpenDialog(OPEN_DIALOG_TYPE.FRIENDINGAME);
                }
                break;

            case NOTE_LINK_TYPE.STORE_MAIN:
                GUIStore pStore = NGUIMgr.instance.FindUIComponent("GUIStore") as GUIStore;
                if (pStore == null)
                {
                    Debug.LogError("Not Found StoreMenu Component");
                    return;
                }

                if (pStore.GetIsOpen() == false)
                {
                    pBottomBar.OpenDialog(OPEN_DIALOG_TYPE.SHOP);
                }
                break;

            case NOTE_LINK_TYPE.STAGE_SELECT:
                pBottomBar.OpenDialog(OPEN_DIALOG_TYPE.STAGESELECTMAP);
                break;
            case NOTE_LINK_TYPE.STORE_GEM:                   // 프리미엄 상점      
                UIMyInfo.RubiBuy();
                break;
            case NOTE_LINK_TYPE.STORE_GOLD:                  // 골드 상점          
                UIMyInfo.GoldBuy();
                break;
            case NOTE_LINK_TYPE.STORE_HEART:                 // 하트 상점           
                UIMyInfo.HeartBuy();
                break;
            case NOTE_LINK_TYPE.STORE_HP:                    // HP 포션 
                UIMyInfo.HPPotionBuy();
                break;
            case NOTE_LINK_TYPE.STORE_MP:                    // MP 포션
                UIMyInfo.MPPotionBuy();
                break;
        }
    }

    #endregion


    #region URL_String
    /// <summary>
    /// The first part before an '@' is returned even when the checks log an error: "page@a@b" gives
    /// "page", and a URL without '@' comes back whole.
    /// </summary>
    public string Get_URL_String(string NoteURL)
    {
        if (!NoteURL.Contains("@"))
        {
            Debug.LogError("Get_URL_String() Error");
        }

        string[] split = NoteURL.Split('@');
        if (split.Length != 3)
        {
            Debug.LogError("Get_URL_String() Value Parsing Error!!");
        }

        return split[0];
    }

    /// <summary>
    /// Returns an empty string when there is no '@'. Otherwise "page@a@b" becomes the text
    /// "201149,&lt;id&gt;,a,b", returned as UTF-8 Base64. Here id is the user id of the
    /// me-and-friends entry stored under the player's own name.
    /// </summary>
    public string Get_URL_Key(string NoteURL)
    {
        string ResultURL = string.Empty;

        if (!NoteURL.Contains("@"))
        {
            return ResultURL;
        }

        string[] split = NoteURL.Split('@');
        if (split.Length != 3)
        {
            Debug.LogError("Get_URL_OpenFormat() Value Parsing Error!!");
        }

        int nMyAccountID = 201149;
        string strOtherID = AndroidManager.instance.m_AppMeAndFriendContainer[DataMgr.instance.m_MyInfo.GetUserName()].m_strUserID;        

        ResultURL = nMyAccountID.ToString()  + "," + strOtherID + "," + split[1] + "," + split[2];

        //encode
        byte[] EncodedString = System.Text.Encoding.UTF8.GetBytes(ResultURL);
        string Base64URL = System.Convert.ToBase64String(EncodedString);      

        return Base64URL;
    }
    #endregion

    #region NewNoteCheck
    private bool m_NewNoteFlag;
    public bool NewNoteFlag
    {
        get
        {
            return m_NewNoteFlag;
        }
        set
        {
            m_NewNoteFlag = value;
        }
    }

    /// <summary>
    /// Starts true, while NewNoteFlag starts false.
    /// </summary>
    private bool m_FirstNewNoteFlag = true;
    public bool FirstNewNoteFlag
    {
        get
        {
            return m_FirstNewNoteFlag;
        }
        set
        {
            m_FirstNewNoteFlag = value;
        }
    }
    #endregion
}
