/*
 * Shows or hides the event bar; a click plays UI sound 2000 and opens the platform page, except
 * during a stage tutorial when no CheckTouchButton child exists.
 */
using UnityEngine;
public class EventView : MonoBehaviour {
    public void Open(bool flag)
    {
        gameObject.SetActiveRecursively(flag);
    }

    //이벤트바 클릭시 이벤트 페이지 표시
    private void ClickEventView() {
        if(GameTutorialManager.ActiveSingleton()
            && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial )
        {
            //튜토리얼 진행중 체크 버튼이 없으면 이벤트 창 진입 불가
            GameObject objTouchButton = Util.FindChildObjectFromParent(gameObject, "CheckTouchButton");
            if (objTouchButton == null)
            {
                return;
            }
        }

        SoundMgr.instance.UISoundPlay(2000);
        AndroidManager.instance.showPlatform(AndroidManager.instance.GetCyronexPlatfomUrl());
    }
}
