// The gate service's popup on the loading screen (src/CyronexAlarm.cs, src/CyronexPopup.cs): the popup
// prefab CyronexAlarm copies under its link object for each update, notice or maintenance entry, and the
// "TextMessageStringMgr" object both find by name for their texts, with its list (the scene's inspector
// data): the popup's titles and buttons, the patch's and the connections' steps on the loading screen
// (the callers append the percentages) and the patch warning. The service's answer is the file
// patch/cyronex_lnc/service.json.
using UnityEngine;

static partial class Scenes
{
    // Id and text of each TextMessageStringMgr.FindTemplateString caller.
    static readonly string[,] LoadingTexts =
    {
        { "1", "Notice" }, { "26", "A new version of the game is out. Update it from the store." },
        { "27", "Quit the game?" }, { "33", "Later" }, { "34", "Update" }, { "35", "OK" }, { "36", "OK" },
        { "37", "Details" }, { "40", "Temporary maintenance" }, { "41", "Regular maintenance" }, { "42", "Announcement" },
        { "5", "Checking for updates" }, { "6", "Downloading" }, { "8", "Update complete" },
        { "9", "Loading game data " }, { "10", "Starting the game" },
        { "39", "Downloading the update. Wi-Fi is recommended." },
        { "16", "Connecting to the server" }, { "11", "Checking the Kakao login" }, { "12", "Logged in to Kakao" },
        { "13", "Requesting your Kakao profile" }, { "14", "Kakao profile received" },
        { "15", "Logging in to the server" }, { "17", "Logging in to the game server" },
        { "19", "Requesting your Kakao friends" }, { "20", "Kakao friends received" },
        { "21", "Requesting your friends' info" },
    };

    /// <summary>The loading screen's "TextMessageStringMgr" with its list.</summary>
    static void LoadingTextList(GameObject uiRoot)
    {
        TextMessageStringMgr texts = Child(uiRoot, "TextMessageStringMgr").AddComponent<TextMessageStringMgr>();
        for (int i = 0; i < LoadingTexts.GetLength(0); i++) texts.AddContainer(LoadingTexts[i, 0], LoadingTexts[i, 1]);
    }

    static void GateServicePopup(CyronexAlarm alarm, GameObject prefabs)
    {
        LoadingTextList(alarm.transform.parent.gameObject);
        alarm.m_PopupLinkParent = Child(alarm.gameObject, "Popups");

        CyronexPopup popup = Child(prefabs, "CyronexPopup").AddComponent<CyronexPopup>();
        popup.m_Title = Child(popup.gameObject, "Title").AddComponent<CustomUILabel>();
        popup.m_Massege = Child(popup.gameObject, "Message").AddComponent<UILabel>();
        popup.m_LeftButton = Child(popup.gameObject, "LeftButton").AddComponent<UIButtonMessage>();
        popup.m_LeftBtnLabel = Child(popup.m_LeftButton.gameObject, "Label").AddComponent<CustomUILabel>();
        popup.m_RightButton = Child(popup.gameObject, "RightButton").AddComponent<UIButtonMessage>();
        popup.m_RightBtnLabel = Child(popup.m_RightButton.gameObject, "Label").AddComponent<CustomUILabel>();
        alarm.m_DefaultPupup = popup.gameObject;
    }
}
