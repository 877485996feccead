using UnityEngine;

/// <summary>
/// Small panel with gold, gems and bag fill, plus shop shortcuts.
/// </summary>
public class MyMiniInfo : MonoBehaviour {
    public UILabel MyGold = null;                  // UI Text
    public UILabel MyRubi = null;                  // UI Text
    public UILabel MyInvenCount_Label = null;      // Inventory 갯수 표시

    void OnDestroy() {
        MyGold = null;
        MyRubi = null;
        MyInvenCount_Label = null;
    }
    //Inventory 갯수를 현재 갯수 / 최대 갯수로 표시
    private void UpdataMyInvenCount() {
        if (MyInvenCount_Label != null) {
            // Bag capacity is fixed at 80 here.
            int maxInvenCount = 80;
            int currentInven = ItemProcessManager.instance.InventoryItemContainer.Count;
            Color DrawColor = new Color();
            // 현재 인벤의 70% 이하이면 흰색
            if (((float)currentInven / (float)maxInvenCount) <= 0.7f) {
                DrawColor = Color.white;
            }
            // 현재 인벤의 70% 초과 90% 이하이면 노란색
            else if (((float)currentInven / (float)maxInvenCount) <= 0.9f) {
                // Color takes 0-1 components, so these values all clamp to 1.
                DrawColor = new Color(255,128, 0);
            }
            // 현재 인벤의 90% 초과이면 빨강
            else {
                DrawColor = Color.red;
            }
            // NGUI colour markup tints only the current count; "[-]" restores the label colour
            // before "/80".
            MyInvenCount_Label.text = "[" + NGUITools.EncodeColor(DrawColor) + "]" + currentInven + "[-]/" + maxInvenCount;
            
        }
    }
    

    public void Open() {
        this.gameObject.SetActiveRecursively(true);
    }

    public void Close() {
        this.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Refreshed every frame so values stay current without change events.
    /// </summary>
    void Update() {
        MyGold.text = DataMgr.instance.m_MyInfo.GetGold().ToString();
        MyRubi.text = DataMgr.instance.m_MyInfo.GetGem().ToString();
        UpdataMyInvenCount();
    }

    // : 버튼 콜백
    public void ClickGoldBuy(GameObject go) {
        // During stage or ready tutorials only the button containing a "CheckTouchButton" child
        // may open the shop.
        if (GameTutorialManager.ActiveSingleton() )
        {
            // Main 튜토리얼이고 튜토리얼의 값이 방어턴이면 들어갈수 있게
            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
            {
                GameObject isDefend = Util.FindChildObjectFromParent(go, "CheckTouchButton");  //메뉴버튼 체크해서 같은 버튼인지 확인하기
                if (isDefend == null) return;  
            }

            // Ready에서 튜토리얼인경우에 특정 버튼만 활성화가 되도록 해야 한다.
            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
            {
                GameObject isDefend = Util.FindChildObjectFromParent(go, "CheckTouchButton");  //메뉴버튼 체크해서 같은 버튼인지 확인하기
                if (isDefend == null) return;
            }
        }
        GoldBuy();
    }

    // : 버튼 콜백
    public void ClickRubiBuy(GameObject go) {
        if (GameTutorialManager.ActiveSingleton())
        {
            // Main 튜토리얼이고 튜토리얼의 값이 방어턴이면 들어갈수 있게
            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
            {
                GameObject isDefend = Util.FindChildObjectFromParent(go, "CheckTouchButton");  //메뉴버튼 체크해서 같은 버튼인지 확인하기
                if (isDefend == null) return;
            }

            // Ready에서 튜토리얼인경우에 특정 버튼만 활성화가 되도록 해야 한다.
            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
            {
                GameObject isDefend = Util.FindChildObjectFromParent(go, "CheckTouchButton");  //메뉴버튼 체크해서 같은 버튼인지 확인하기
                if (isDefend == null) return;
            }
        }
        RubiBuy();
    }

    /// <summary>
    /// 골드 구입창 열기
    /// </summary>
    public void GoldBuy() {
        OpenDialog(SHOP_OPEN_PAGE.GOLD);
    }

    /// <summary>
    /// 루비 구입창 열기
    /// </summary>
    public void RubiBuy() {
        OpenDialog(SHOP_OPEN_PAGE.GEM);
    }

    /// <summary>
    /// 체력 구입창 열기
    /// </summary>
    public void HeartBuy() {
        OpenDialog(SHOP_OPEN_PAGE.HEART);
    }
    private enum SHOP_OPEN_PAGE
    {
        GOLD,
        GEM,
        HEART,
    }
    /// <summary>
    /// 선택한 창 열기
    /// </summary>
    /// <param name="ePage">열 상점 페이지</param>
    private void OpenDialog(SHOP_OPEN_PAGE ePage) {
        // The store must already be registered with NGUIMgr; otherwise nothing opens.
        GUIStore pStore = NGUIMgr.instance.FindUIComponent("GUIStore") as GUIStore;
        if (pStore == null) {
            Debug.LogError("Not Found StoreMenu Component");
            return;
        }

        switch (ePage) {
            case SHOP_OPEN_PAGE.GOLD:
                pStore.EventSelectItemSlot(STORE_SLOT_TYPE.GOLD);
                break;
            case SHOP_OPEN_PAGE.GEM:
                pStore.EventSelectItemSlot(STORE_SLOT_TYPE.GEM);
                break;
            case SHOP_OPEN_PAGE.HEART:
                pStore.EventSelectItemSlot(STORE_SLOT_TYPE.HEART);
                break;
        }

    }
}
