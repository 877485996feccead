/*
 * Dungeon HUD menu. Open shows or hides the menu's object tree, and hiding also closes the
 * HUDMenuPopup. The click handlers open that popup or the StagePickUpItem list, each playing UI
 * sound 2000.
 */
using UnityEngine;

public class HUDDungeonMenu : MonoBehaviour 
{
	public	UIButton	m_UIItemList;
	// Use this for initialization
	void Start () 
	{
	}

	public void Open( bool flag )
	{
		gameObject.SetActiveRecursively(flag);

		if( !flag )
		{
			ClosePopupMenu();
		}
	}

	void ClickOpenOptionMenu( GameObject go )
	{
		SoundMgr.instance.UISoundPlay(2000);		

		// During the stage tutorial a click counts only when the clicked object has a
		// CheckTouchButton child.
		if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent( go, "CheckTouchButton" );		
			if( checkObj == null )
				return;
		}

		OpenPopupMenu();
	}

	void OpenPopupMenu()
	{
		HUDMenuPopup hudMenuPopup = NGUIMgr.instance.FindUIComponent("HUDMenuPopup") as HUDMenuPopup;
		if( hudMenuPopup == null )
		{
			Debug.LogError( "Not Found HUDMenuPopup" );
			return;
		}

		// An already open popup is left alone, so repeated clicks do not call Open again.
		if( hudMenuPopup.gameObject.active ) return;

		hudMenuPopup.Open(true);
	}

	void ClosePopupMenu()
	{
		HUDMenuPopup hudMenuPopup = NGUIMgr.instance.FindUIComponent("HUDMenuPopup") as HUDMenuPopup;
		if( hudMenuPopup != null )
		{
			hudMenuPopup.Open(false);
		}
	}

	void ClickOpenPickItemList()
	{
		StagePickUpItem stagePickUpItem = NGUIMgr.instance.FindUIComponent("StagePickUpItem") as StagePickUpItem;
		if( stagePickUpItem != null )
		{
			stagePickUpItem.ShowPickItemList();
		}

		SoundMgr.instance.UISoundPlay(2000);
	}
}
