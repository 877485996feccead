// The gate service's popup on the loading screen (src/CyronexAlarm.cs, src/CyronexPopup.cs): the popup
// prefab CyronexAlarm copies under its link object for each update, notice or maintenance entry, and the
// "TextMessageStringMgr" object both find by name for their texts. The service's answer is the file
// patch/cyronex_lnc/service.json.
using UnityEngine;

static partial class Scenes
{
    static void GateServicePopup(CyronexAlarm alarm, GameObject prefabs)
    {
        Child(alarm.transform.parent.gameObject, "TextMessageStringMgr").AddComponent<TextMessageStringMgr>();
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
