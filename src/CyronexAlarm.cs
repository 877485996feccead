/*
 * Fetches a service status JSON at startup and turns it into a queue of popups (upgrade prompts,
 * service end, notices, maintenance) shown one at a time before patching starts. On test or alpha
 * patch servers the fetch is skipped and patching starts at once. JsonParsing fills
 * m_PopupTypeDataList in the order its sections appear in the reply, then ShowPopup instantiates a
 * popup for the entry at m_nCurPopupIndex. ClickOkButton removes the shown entry and its popup
 * together and shows the next, and when the list runs out StartPatchLoad hides this object and
 * hands control to GUILoading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Data for one queued popup; the begin and end times hold yyyyMMddHHmmss values as 14-digit
/// numbers, and m_ShowType "once" lets ShowPopup skip an entry whose ID is already stored as "OPEN"
/// in PlayerPrefs.
/// </summary>
[Serializable]
public class PopupType
{
    public string m_ID = string.Empty;
    public string m_Msg = string.Empty;
    public string m_Url = string.Empty;
    public long m_llBeginTime = 0;
    public long m_llEndTime = 0;
    public string m_ShowType = string.Empty;

    public POPUP_BUTTON m_ButtonType;
    public POPUP_STATUS m_PopupStatus;
}

public class CyronexAlarm : MonoBehaviour
{
    /// <summary>
    /// Popup data waiting to be shown, in parse order; entries are removed from m_nCurPopupIndex as
    /// each popup is dismissed, so the next one shifts into that index.
    /// </summary>
    public List<PopupType> m_PopupTypeDataList = new List<PopupType>();
    /// <summary>
    /// Instantiated popups, kept parallel to m_PopupTypeDataList so one index addresses both a
    /// popup and its data.
    /// </summary>
    public List<CyronexPopup> m_PopupTypeList = new List<CyronexPopup>();
    public GameObject m_PopupLinkParent = null;
    public GameObject m_DefaultPupup = null;
    public int m_nCurPopupIndex = 0;
    
    void Start()
    {
        if (AssetBundlePatchManager.instance.ServerSelect == AssetBundlePatchManager.ePatchServerType.TestServer ||
            AssetBundlePatchManager.instance.ServerSelect == AssetBundlePatchManager.ePatchServerType.AlphaServer)
        {
            StartPatchLoad();
        }
        else
        {
            StartCoroutine(DownCyronexGateJsonData());
        }
    }

    IEnumerator DownCyronexGateJsonData()
    {
        string market = string.Empty;
        market = "google";
        // The URL is the gate domain plus market, game code and APK version query parameters; it
        // is also written to the patch info log.
        string CyronexDomainString = AssetBundlePatchManager.instance.CyronexGateDomain + "cyronex_lnc/service.json?market=" + market +
            "&domain=kakao&game=" + ClientGameDefine.instance.m_CyronexGameCode.ToString() +
            "&version=" + AssetBundlePatchManager.instance.ApkVersion.ToString();

        AssetBundlePatchManager.instance.SavePatchInfoLog(CyronexDomainString);

        WWW www = new WWW(CyronexDomainString);
        // If the request fails or yields no text, no popup is shown and patching starts directly.
        yield return www;

        if(string.IsNullOrEmpty(www.error) && !string.IsNullOrEmpty(www.text))
        {
            // JsonParsing ends in ShowPopup, which starts patching itself once the queue is empty,
            // so StartPatchLoad is not called here.
            JsonParsing(www.text);
        }
        else
        {
            Debug.LogError("CyronexGate request failed : " + www.error);
            StartPatchLoad();
        }
    }

    /// <summary>
    /// Walks the raw token stream with a JsonReader to find section names in document order, while
    /// reading their values from a separately parsed JsonData tree. Any token whose text equals a
    /// known section name triggers that section, so popups queue in the order the sections appear.
    /// game_domain has to come before client for the upgrade popups to carry the store URL, because
    /// url is only filled when game_domain is reached.
    /// </summary>
    void JsonParsing(string jsonString)
    {
        Debug.Log(jsonString);
        JsonReader reader = new JsonReader(jsonString);
        JsonData json = JsonMapper.ToObject(jsonString);
        if(json == null)
        {
            Debug.LogError("CyronexGate JsonData == null");
            return;
        }

        string url = string.Empty;

        while (reader.Read())
        {
            if (reader.Value != null)
            {
                string text = reader.Value.ToString();
                if (text.Equals("game_domain"))
                {
                    JsonData gameDomain = json["game_domain"];
                    if (gameDomain != null)
                    {
                        url = gameDomain["urlOfGoogleStore"].ToString();
                    }
                }

                if (text.Equals("client"))
                {
                    JsonData client = json["client"];
                    if (client != null)
                    {
                        string clientStatus = client["clientStatus"].ToString();
                        // Only these three statuses queue a popup; any other value adds nothing. A
                        // recommended upgrade gets two buttons, a needed upgrade and service end
                        // get one.
                        switch (clientStatus)
                        {
                            case "upgraderecommend":
                                {
                                    PopupType type = new PopupType();
                                    type.m_ButtonType = POPUP_BUTTON.TWO_BUTTON;
                                    type.m_PopupStatus = POPUP_STATUS.POPUP_STATUS_UPGRADECOMMEND;
                                    type.m_Url = url;
                                    m_PopupTypeDataList.Add(type);
                                }
                                break;
                            case "upgradeneed":
                                {
                                    PopupType type = new PopupType();
                                    type.m_ButtonType = POPUP_BUTTON.ONE_BUTTON;
                                    type.m_PopupStatus = POPUP_STATUS.POPUP_STATUS_UPGRADENEED;
                                    type.m_Url = url;
                                    m_PopupTypeDataList.Add(type);
                                }
                                break;
                            // The service-end popup carries no URL.
                            case "finish":
                                {
                                    PopupType type = new PopupType();
                                    type.m_ButtonType = POPUP_BUTTON.ONE_BUTTON;
                                    type.m_PopupStatus = POPUP_STATUS.POPUP_STATUS_FINISH;
                                    m_PopupTypeDataList.Add(type);
                                }
                                break;
                        }
                    }
                }

                if (text.Equals("notice"))
                {
                    JsonData notice = json["notice"];
                    // Each entry of the notice object goes through SetNotice, which drops notices
                    // outside their time window.
                    if (notice != null && notice.IsObject)
                    {
                        for (int i = 0; i < notice.Count; i++)
                        {
                            JsonData noticeData = notice[i];
                            SetNotice(noticeData);
                        }
                    }
                }

                if (text.Equals("maintenance"))
                {
                    JsonData maintenance = json["maintenance"];
                    if (maintenance != null)
                    {
                        // Maintenance may arrive as an array of entries or as a single object;
                        // both go through SetMaintenance.
                        if(maintenance.IsArray)
                        {
                            for (int i = 0; i < maintenance.Count; i++)
                            {
                                JsonData maintenanceData = maintenance[i];
                                SetMaintenance(maintenanceData);
                            }
                        }
                        else if(maintenance.IsObject)
                        {
                            JsonData maintenanceData = maintenance;
                            SetMaintenance(maintenanceData);
                        }
                    }
                }
            }
        }

        // With nothing queued this goes straight to patching.
        ShowPopup(m_nCurPopupIndex);
    }

    /// <summary>
    /// Shows the popup for the entry at nIndex, or starts patching when nIndex is past the end of
    /// the list. An entry with showType "once" whose ID is already marked "OPEN" is removed and the
    /// method recurses on the same index, so a list holding only already-seen entries ends in
    /// StartPatchLoad.
    /// </summary>
    void ShowPopup(int nIndex)
    {
        // Example: with 2 entries and nIndex 2, Count - 1 = 1 < 2, so patching starts.
        if (m_PopupTypeDataList.Count - 1 < nIndex)
        {
            StartPatchLoad();
            return;
        }

        if (m_PopupTypeDataList[nIndex].m_ShowType.Equals("once"))
        {
            if (PlayerPrefs.GetString(m_PopupTypeDataList[nIndex].m_ID).Equals("OPEN"))
            {
                m_PopupTypeDataList.RemoveAt(m_nCurPopupIndex);
                ShowPopup(m_nCurPopupIndex);
                return;
            }
        }

        gameObject.SetActiveRecursively(true);

        // Only notices get the seen mark, and only at display time, so a "once" notice appears on
        // one launch and is skipped on later ones.
        if(m_PopupTypeDataList[nIndex].m_PopupStatus == POPUP_STATUS.POPUP_STATUS_NOTICE_NO_DETAILVIEW ||
            m_PopupTypeDataList[nIndex].m_PopupStatus == POPUP_STATUS.POPUP_STATUS_NOTICE_DETAILVIEW)
        {
            if (m_PopupTypeDataList[nIndex].m_ShowType.Equals("once"))
            {
                PlayerPrefs.SetString(m_PopupTypeDataList[nIndex].m_ID, "OPEN");
            }
        }

        // Each display instantiates a fresh copy of the default popup prefab under
        // m_PopupLinkParent.
        GameObject obj = NGUITools.AddChild(m_PopupLinkParent, m_DefaultPupup);
        if(obj == null)
        {
            Debug.LogError("obj == null");
            return;
        }

        CyronexPopup popup = obj.GetComponentInChildren<CyronexPopup>();

        m_PopupTypeList.Add(popup);

        // The popup receives this object along with the entry's data.
        m_PopupTypeList[nIndex].SetData(gameObject, m_PopupTypeDataList[nIndex]);
    }

    /// <summary>
    /// Builds a maintenance entry and queues it only while the current local time lies within begin
    /// and end inclusive and the style is regular or temporary. Times compare as yyyyMMddHHmmss
    /// numbers, where numeric order matches time order. Non-numeric begin or end values make
    /// long.Parse throw.
    /// </summary>
    void SetMaintenance(JsonData json)
    {
        PopupType type = new PopupType();

        type.m_ID = json["id"].ToString();
        type.m_llBeginTime = long.Parse(json["begin"].ToString());
        type.m_llEndTime = long.Parse(json["end"].ToString());
        type.m_Msg = json["reason"].ToString();
        type.m_ShowType = json["maintenanceStyle"].ToString();
        
        long nowTime = long.Parse(System.DateTime.Now.ToString("yyyyMMddHHmmss"));
        if (nowTime < type.m_llBeginTime || nowTime > type.m_llEndTime)
        {
            return;
        }

        // 점검 중이라면.. 해당 팝업
        GameObject commonObj = GameObject.Find("TextMessageStringMgr");
        // A missing TextMessageStringMgr object or component drops the entry with an error log.
        if(commonObj == null)
        {
            Debug.LogError("TextMessageStringMgr GameObject == null");
            return;
        }

        TextMessageStringMgr textMgr = commonObj.GetComponent<TextMessageStringMgr>();
        if(textMgr == null)
        {
            Debug.LogError("TextMessageStringMgr == null");
            return;
        }

        if (type.m_ShowType.Equals("regular"))
        {
            type.m_ButtonType = POPUP_BUTTON.ONE_BUTTON;
            type.m_PopupStatus = POPUP_STATUS.POPUP_STATUS_REGULAR_MAINTENANCE;

            m_PopupTypeDataList.Add(type);
        }
        else if (type.m_ShowType.Equals("temporary"))
        {
            type.m_ButtonType = POPUP_BUTTON.ONE_BUTTON;
            type.m_PopupStatus = POPUP_STATUS.POPUP_STATUS_TEMPORARY_MAINTENANCE;
            
            m_PopupTypeDataList.Add(type);
        }
        else
        {
            // Unknown styles are logged and not queued.
            Debug.LogError("What Kind Maintenance?");
        }
        return;
    }
    
    /// <summary>
    /// Applies the same time window and manager checks as SetMaintenance; a notice with a
    /// detailLink gets the two-button detail-view popup, one without gets a single button.
    /// </summary>
    void SetNotice(JsonData json)
    {
        PopupType type = new PopupType();

        type.m_ID = json["id"].ToString();
        type.m_llBeginTime = long.Parse(json["begin"].ToString());
        type.m_llEndTime = long.Parse(json["end"].ToString());
        type.m_Msg = json["contents"].ToString();
        type.m_Url = json["detailLink"].ToString();
        type.m_ShowType = json["showType"].ToString();
        
        long nowTime = long.Parse(System.DateTime.Now.ToString("yyyyMMddHHmmss"));
        if (nowTime < type.m_llBeginTime || nowTime > type.m_llEndTime)
        {
            return;
        }

        GameObject commonObj = GameObject.Find("TextMessageStringMgr");
        if (commonObj == null)
        {
            Debug.LogError("TextMessageStringMgr GameObject == null");
            return;
        }

        TextMessageStringMgr textMgr = commonObj.GetComponent<TextMessageStringMgr>();
        if (textMgr == null)
        {
            Debug.LogError("TextMessageStringMgr == null");
            return;
        }

        if(string.IsNullOrEmpty(type.m_Url))
        {
            type.m_ButtonType = POPUP_BUTTON.ONE_BUTTON;
            type.m_PopupStatus = POPUP_STATUS.POPUP_STATUS_NOTICE_NO_DETAILVIEW;

            m_PopupTypeDataList.Add(type);
        }
        else
        {
            type.m_ButtonType = POPUP_BUTTON.TWO_BUTTON;
            type.m_PopupStatus = POPUP_STATUS.POPUP_STATUS_NOTICE_DETAILVIEW;

            m_PopupTypeDataList.Add(type);
        }
        return;
    }

    /// <summary>
    /// Reached when the queue is exhausted, when the status fetch fails, or on test and alpha
    /// servers; hides this popup host and its children before GUILoading takes over.
    /// </summary>
    void StartPatchLoad()
    {
        gameObject.SetActiveRecursively(false);
        GUILoading.instance.StartPatchLoad();
    }

    /// <summary>
    /// Destroys the current popup and removes it and its data together, keeping both lists aligned;
    /// the next entry shifts into the same index, so the index is reused rather than incremented.
    /// </summary>
    void ClickOkButton(GameObject go)
    {
        NGUITools.Destroy(m_PopupTypeList[m_nCurPopupIndex].gameObject);
        m_PopupTypeList.RemoveAt(m_nCurPopupIndex);
        m_PopupTypeDataList.RemoveAt(m_nCurPopupIndex);

        // Example: three entries at index 0 leave two after removal, and 1 >= 0 shows the next;
        // with none left, Count - 1 = -1 and patching starts.
        if(m_PopupTypeDataList.Count - 1 >= m_nCurPopupIndex)
        {
            ShowPopup(m_nCurPopupIndex);
        }
        else
        {
            StartPatchLoad();
        }
    }

    /// <summary>
    /// Opens the URL held by the current popup object, not by the data entry, through
    /// AndroidManager; an empty URL is logged and nothing opens.
    /// </summary>
    void ClickGameUpgrade(GameObject go)
    {
        AndroidManager.instance.AndroidLog("ClickGameUpgrade");
        if (string.IsNullOrEmpty(m_PopupTypeList[m_nCurPopupIndex].m_Url))
        {
            AndroidManager.instance.AndroidLog("Link Url is Empty");
            Debug.LogError("Link Url is Empty");
            return;
        }

        AndroidManager.instance.MoveOutLink(m_PopupTypeList[m_nCurPopupIndex].m_Url);
    }
    /// <summary>
    /// Opens the current popup's URL the same way as ClickGameUpgrade, without the Android log
    /// lines.
    /// </summary>
    void ClickDetailView(GameObject go)
    {
        if (string.IsNullOrEmpty(m_PopupTypeList[m_nCurPopupIndex].m_Url))
        {
            Debug.LogError("Link Url is Empty");
            return;
        }

        AndroidManager.instance.MoveOutLink(m_PopupTypeList[m_nCurPopupIndex].m_Url);
    }

    void ClickQuitGame(GameObject go)
    {
        Application.Quit();
    }
}
