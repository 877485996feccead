/*
 * Controls the chat button: it shows or hides the button's object and, on click, opens the HUD
 * chat window found through NGUIMgr. The button hides itself while the window is open, and
 * EventClose shows it again.
 */
using UnityEngine; 

public class GUIChatBtn : MonoBehaviour
{
	public GameObject ChatViewMessage;
    public UILabel ChattingViewText;
    public Zone_BaseData.ZoneType eZoneType;

    public void Open(bool flag)
    {   
        if (flag)
        {
            SetActive(this.gameObject, true);            
        }
        else
        {
            SetActive(this.gameObject, false);
        }
    }
    public void EventClose()
    {
        SetActive(this.gameObject, true);
    }

    /// <summary>
    /// Null targets are ignored; SetActiveRecursively toggles the object together with all its
    /// children.
    /// </summary>
    public void SetActive(GameObject pGameObject, bool IsActive)
    {
        if (pGameObject != null)
        {
            pGameObject.SetActiveRecursively(IsActive);
        }
    }

    /// <summary>
    /// The click sound plays before any check, so it is heard even when the window is missing or a
    /// tutorial blocks the click.
    /// </summary>
    void ClickOpenChattingWindow()
    {
        SoundMgr.instance.UISoundPlay(2000);

        GUIHUDChatWindow GUIHUDChatWindow = NGUIMgr.instance.FindUIComponent("GUIHUDChatWindow") as GUIHUDChatWindow;        
        if (null == GUIHUDChatWindow)
        {
            Debug.LogError("NewHUDChatWindow == null");
            return;
        }               

        // During the ready or stage tutorial modes the click does nothing, and the button stays
        // visible.
        if(GameTutorialManager.ActiveSingleton())
        {
            if (GameTutorialManager.instance.GetCurrentTutorialMode()
                == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
            {
                return;
            }

            else if (GameTutorialManager.instance.GetCurrentTutorialMode()
                == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
            {
                return;
            }
        }            

        // The button is hidden before the window opens and stays hidden until EventClose.
        SetActive(this.gameObject, false);  

        GUIHUDChatWindow.ClickOpenChattingWindow();      
    }
}
