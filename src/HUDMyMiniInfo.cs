/*
 * Keeps the player's gold, gem and heart counts on screen by rereading them from DataMgr every
 * frame, and opens the store on a chosen page. The gold and gem click handlers check tutorial mode
 * first. During the stage or ready tutorial, a click goes through only when the clicked object has
 * a child named CheckTouchButton. Every buy method routes through OpenDialog, which maps the
 * private page enum to a store slot type on the GUIStore component found through NGUIMgr. The
 * class also colours an inventory count label by fullness and replays two heart scale tweens on
 * request.
 */
using UnityEngine;

public class HUDMyMiniInfo : MonoBehaviour {
	public UILabel			MyGold			= null;
	public UILabel			MyRubi			= null;
	public UILabel			MyHeart			= null;
	
	public TweenScale		m_MyHeartTweenScale_1	= null;	// 생명 흰색 덜보이게 되는 튜닝
	public TweenScale		m_MyHeartTweenScale_2	= null;	// 생명 붉은색으로 점상 번지는 템포 튜닝

	public UILabel			MyInvenCount_Label		= null;
	/// <summary>
	/// Pages OpenDialog can select, one for each store slot type it maps to.
	/// </summary>
	private enum			SHOP_OPEN_PAGE			{GOLD, GEM, HEART, HPPOTION, MPPOTION};
	
	/// <summary>
	/// Colours the count by its ratio to a fixed limit of 80: up to 0.7 is white, up to 0.9 is
	/// orange, and above that is red. For example, 56 items give 0.7 and stay white, 60 give 0.75
	/// and turn orange, and 73 give about 0.91 and turn red.
	/// </summary>
	void UpdataMyInvenCount()
	{
		if (MyInvenCount_Label != null)
		{
			int nMax =	80;
			int nCur = ItemProcessManager.instance.InventoryItemContainer.Count;
			
			Color col;
			col = new Color();
			
			float fvalue = (float)nCur/nMax;
			
			if(fvalue <= 0.7f){
				col = new Color(255.0f/255.0f, 255.0f/255.0f, 255.0f/255.0f);
			}
			else if(fvalue <= 0.9f){
				col = new Color(255.0f/255.0f, 128.0f/255.0f, 0.0f/255.0f);
			}
			else{
				col = new Color(255.0f/255.0f, 0.0f/255.0f, 0.0f/255.0f);
			}
			
			// In NGUI markup, the bracketed hex colour applies to the current count, and [-]
			// returns to the label's own colour before the maximum.
			MyInvenCount_Label.text = "[" + NGUITools.EncodeColor(col) + "]" + nCur + "[-]/" + nMax;
		}
	}
	
	public void Open()
	{
		gameObject.SetActiveRecursively(true);
	}
	
	public void Close()
	{
		gameObject.SetActiveRecursively(false);		
	}
	
	/// <summary>
	/// Reset rewinds each tween before it plays forward, so a repeated call restarts the pulse
	/// rather than continuing it.
	/// </summary>
	public void OnMyHeartTween(){
		if(m_MyHeartTweenScale_1 != null)
		{	m_MyHeartTweenScale_1.Reset();
			m_MyHeartTweenScale_1.Play(true); 
			
		}
		
		if(m_MyHeartTweenScale_2 != null)
		{	m_MyHeartTweenScale_2.Reset();
			m_MyHeartTweenScale_2.Play(true); 
		}
		
	}
	
	void Update()
	{
		// MyGold and MyRubi are written with no null check, unlike MyHeart, so both must be
		// assigned.
		MyGold.text = DataMgr.instance.m_MyInfo.GetGold().ToString();
		MyRubi.text = DataMgr.instance.m_MyInfo.GetGem().ToString();
		if(MyHeart != null)
			MyHeart.text = DataMgr.instance.m_MyInfo.GetHeart().ToString();
		
	}
	
	public void ClickGoldBuy(GameObject go)
	{
		// 튜토리얼 중인지 확인 해서 막아준다.
		if(GameTutorialManager.ActiveSingleton() == true)
		{
			// In either tutorial mode, a click counts only if the pressed object carries a
			// CheckTouchButton child. Any other mode, or no tutorial, lets the click through.
			if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial )
			{	
				GameObject CheckObj = Util.FindChildObjectFromParent(go, "CheckTouchButton");
				if (CheckObj == null)
				{
					return;
				}
			}
			if ( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
			{	
				GameObject CheckObj = Util.FindChildObjectFromParent(go, "CheckTouchButton");
				if (CheckObj == null)
				{
					return;
				}
			}
		}
		
		SoundMgr.instance.UISoundPlay(2000);
		
		GoldBuy();
	}
	
	/// <summary>
	/// Same tutorial gate as ClickGoldBuy, then opens the gem page.
	/// </summary>
	public void ClickRubiBuy(GameObject go)
	{
		// 튜토리얼 중인지 확인 해서 막아준다.
		if(GameTutorialManager.ActiveSingleton() == true)
		{
			if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial )
			{	
				GameObject CheckObj = Util.FindChildObjectFromParent(go, "CheckTouchButton");
				if (CheckObj == null)
				{
					return;
				}
			}
			if ( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
			{	
				GameObject CheckObj = Util.FindChildObjectFromParent(go, "CheckTouchButton");
				if (CheckObj == null)
				{
					return;
				}
			}
		}
		
		SoundMgr.instance.UISoundPlay(2000);
		
		RubiBuy();
	}
	
	public void GoldBuy()
	{
		OpenDialog(SHOP_OPEN_PAGE.GOLD);
	}
	
	public void RubiBuy()
	{
		OpenDialog(SHOP_OPEN_PAGE.GEM);
	}
	
	public void HeartBuy()
	{
		OpenDialog(SHOP_OPEN_PAGE.HEART);
	}
	
	public void HPPotionBuy()
	{
		OpenDialog(SHOP_OPEN_PAGE.HPPOTION);
	}
	
	public void MPPotionBuy()
	{
		OpenDialog(SHOP_OPEN_PAGE.MPPOTION);
	}
	
	/// <summary>
	/// Only logs an error when no GUIStore is registered under that name; otherwise forwards the
	/// page as the matching STORE_SLOT_TYPE.
	/// </summary>
	void OpenDialog(SHOP_OPEN_PAGE ePage)
	{
		// 상점 팝업이 열린다.
		GUIStore storeMenu = NGUIMgr.instance.FindUIComponent("GUIStore") as GUIStore;
		if (storeMenu == null)
		{
			Debug.LogError("Not Found StoreMenu Component");
			return;
		}
		
		switch(ePage)
		{
			case SHOP_OPEN_PAGE.GOLD:
				storeMenu.EventSelectItemSlot(STORE_SLOT_TYPE.GOLD);
				break;

			case SHOP_OPEN_PAGE.GEM:
				storeMenu.EventSelectItemSlot(STORE_SLOT_TYPE.GEM);
				break;
	
			case SHOP_OPEN_PAGE.HEART:
				storeMenu.EventSelectItemSlot(STORE_SLOT_TYPE.HEART);
				break;

			case SHOP_OPEN_PAGE.HPPOTION:
				storeMenu.EventSelectItemSlot(STORE_SLOT_TYPE.HPPOTION);
				break;
			
			case SHOP_OPEN_PAGE.MPPOTION:
				storeMenu.EventSelectItemSlot(STORE_SLOT_TYPE.MPPOTION);
				break;
		}
	}	
}
