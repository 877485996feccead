/*
 * Plays the end-of-dungeon result screen as a timed sequence driven from Update: a clear banner,
 * then the score and reward panel, then a row of reward cards that are shown, hidden, shuffled and
 * offered for selection. Other code feeds it through StartGameResult, SetGameResultInfo,
 * SetRewardItemList and SelectItem, and the sequence waits at set points until the matching data
 * has arrived. Start must bind every widget through ConnectWidget; if any is missing, every later
 * method logs and returns without acting. One shared timer, m_UpdateTime, is reset at each step's
 * entry and measures how long that step has run. When the sequence ends it reports to the party
 * manager, and the dungeon master also sends the end-dungeon request.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class GUIGameResult : MonoBehaviour {
	
	/// <summary>
	/// Number of reward card slots; children Item_0 to Item_7 under ItemIconList are bound to these
	/// indices.
	/// </summary>
	const int MAXITEMCOUNT = 8;

	/// <summary>
	/// Result of ConnectWidget; false keeps the whole component inert.
	/// </summary>
	private bool		m_ConnectWidget		= false;
	/// <summary>
	/// Seconds spent in the current step; each step that waits on it resets it to 0 on entry or on
	/// transition.
	/// </summary>
	private float		m_UpdateTime= 0;


	/// <summary>
	/// Step durations in seconds, editable in the inspector; m_fWaitSelectTime also scales the
	/// countdown slider.
	/// </summary>
	public float		m_fTextEffect_UpdateTime		= 4.0f;
	public float		m_fResultInfo_StartTime			= 4.0f;
	public float		m_fResultInfo_UpdateTime		= 4.0f;
	public float		m_fShowItem_UpdateTime			= 2.0f;
	public float		m_fWaitSelectTime				= 5.0f;
	public float		m_fSelectEndTime				= 5.0f;
	public	float		m_fTotalRankRotateTime			= 0.5f;

	//게임 결과 단계.
	private eGAMERESULTSTEP				m_eGameResultStep	= eGAMERESULTSTEP.None;

	/// <summary>
	/// Atlas holding the face-down card sprite used by SetHideItem; ConnectWidget fails without it.
	/// </summary>
	public UIAtlas						m_pStageClearAtlas	= null;
	private Transform					m_tfClear_Effect	= null;
	private Transform					m_tfClear_Info		= null;
	private Transform					m_tfClear_Random	= null;

	private TweenScale					m_tcClearText		= null;
	private TweenScale					m_tcDungeonText		= null;
	private TweenScale					m_tcClearEffect		= null;
	private TweenColor					m_colorClearEffect  = null;

	// ResultInfo 
	private bool				m_IsCanUseResultInfo	= false;
	/// <summary>
	/// Clear-rank data wrapped by SetGameResultInfo and read once in ResultInfo_Start.
	/// </summary>
	private GameResultInfo		m_GameResultInfo		= null;
	public UISprite				m_spriteRank			= null;

	public UILabel				m_ComboCountTitle		= null;
	public UILabel				m_ComboCountInfo		= null;
	public UILabel				m_ComboRankTitle		= null;
	public UILabel				m_ComboRankInfo			= null;
	public UILabel				m_HitRankTitle			= null;
	public UILabel				m_HitRankInfo			= null;
	
	public UILabel				m_RewardTitle			= null;
	public UILabel				m_RewardExpValue		= null;
	public UILabel				m_RewardGoldValue		= null;

	//ResultInfo Complete
	
	private eREWARDINFOSTEP		m_eRewardInfoStep		= eREWARDINFOSTEP.None;
	public TweenAlpha			m_RewardInfoBack_Alpha	= null;
	public TweenPosition		m_RewardInfo_Pos		= null;
	public TweenScale			m_RewardInfoRankEffect_Scale = null;
	public iTweenEvent			m_RewardInfoRank_Rotate = null;
	public TweenScale			m_RewardInfoRank_Scale = null;
	public iTweenEvent			m_RewardInfoRank_Shake = null;


	/// <summary>
	/// Set by SetRewardItemList; the sequence holds at ResultInfo_End until it is true.
	/// </summary>
	private bool				m_IsCanUseRewardItem	= false;
	/// <summary>
	/// Reward entries in the order they were accepted; entry i is drawn on card slot i.
	/// </summary>
	private List<RewardItemInfo> m_RewardItemList			= new List<RewardItemInfo>();
	/// <summary>
	/// Card transforms for slots 0 to MAXITEMCOUNT-1, in the same order as m_tpItemList.
	/// </summary>
	private Transform[]			m_tfRandomItemList		= null;

	/// <summary>
	/// Prompt texts: _0 is shown when selection opens, _1 after the local player has picked.
	/// </summary>
	private string				m_strRewardItemMessage_0 = string.Empty;
	private string				m_strRewardItemMessage_1 = string.Empty;

	//maessage
	private UILabel				m_LabelRewardMessage =null;

	//Reward Select
	private bool				m_bSelectItem			= false;
	/// <summary>
	/// Countdown bar for the selection window, filled from 0 to 1 over m_fWaitSelectTime.
	/// </summary>
	private UISlider			m_UISliderSelectTime	= null;
	
	//After item show send..
	private TweenPosition[]		m_tpItemList			= null;
	/// <summary>
	/// Sub-state of the card shuffle: In, wait, Out, End.
	/// </summary>
	private eSHUFFLESTEP		m_eShuffleStep			= eSHUFFLESTEP.None;
	/// <summary>
	/// Next card slot to tween during the shuffle In and Out phases.
	/// </summary>
	private int					m_ShuffleIndexCount		= 0;


	/// <summary>
	/// Widgets are bound before Init, because Init hides panels through the bound transforms.
	/// </summary>
	void Start () {
		m_ConnectWidget=ConnectWidget();
		Init();
	}

	/// <summary>
	/// Drops every widget reference and empties the reward list at shutdown; later callers meet a
	/// null list, which SetRewardItemList recreates and IsCanUseSlotIndex reports.
	/// </summary>
	void OnApplicationQuit()
	{
		m_pStageClearAtlas	= null;
		m_tfClear_Effect	= null;
		m_tfClear_Info		= null;
		m_tfClear_Random	= null;
		
		m_tcClearText		= null;
		m_tcDungeonText		= null;
		m_tcClearEffect		= null;
		m_colorClearEffect	= null;
		
		//ResultInfo
		m_spriteRank		= null;
		m_ComboCountTitle	= null;
		m_ComboCountInfo	= null;
		m_ComboRankTitle	= null;
		m_ComboRankInfo 	= null;
		m_HitRankTitle  	= null;
		m_HitRankInfo   	= null;
		
		m_RewardTitle   	= null;
		m_RewardExpValue	= null;
		m_RewardGoldValue	= null;

		//ResultInfo Complete
		m_RewardInfoBack_Alpha 		= null;
		m_RewardInfo_Pos			= null;
		m_RewardInfoRankEffect_Scale= null;
		m_RewardInfoRank_Rotate		= null;
		m_RewardInfoRank_Scale		= null;
		m_RewardInfoRank_Shake		= null;

		m_tfRandomItemList		= null;
		if( m_RewardItemList!=null){
			m_RewardItemList.Clear();
			m_RewardItemList=null;
		}

		m_UISliderSelectTime	= null;
		m_tpItemList			= null;
	}
	
	/// <summary>
	/// Binds and checks every widget in a fixed order and stops at the first one missing, returning
	/// false. Fields bound before that point stay set. Title labels are filled from message
	/// templates; when a template is missing, the numeric ID is shown as text instead.
	/// </summary>
	bool ConnectWidget()
	{
		MessageStringData pMsg = null;
		Transform tr = null;

		if(m_pStageClearAtlas == null){
			Util.DebugLog("StageClear Atlas null...");
			return false;
		}

		// The banner root holds a child with the same name, Clear_Effect, which carries both the
		// scale and the colour tween.
		m_tfClear_Effect = transform.FindChild("Clear_Effect");
		if(m_tfClear_Effect == null)
		{
			Util.DebugLog("Not found Transform : Clear_Effect");
			return false;
		}		
		tr = m_tfClear_Effect.FindChild("Clear_ClearText");
		if(tr == null)
		{
			Util.DebugLog("Not found Transform : ClearText");
			return false;
		}
		m_tcClearText = tr.GetComponent(typeof(TweenScale)) as TweenScale;
		if(m_tcClearText == null){
			Util.DebugLog("Not found TweenScale : ClearText");
			return false;
		}
		tr = m_tfClear_Effect.FindChild("Clear_DungeonText");
		if(tr == null)
		{
			Util.DebugLog("Not found Transform : DungeonText");
			return false;
		}
		m_tcDungeonText = tr.GetComponent(typeof(TweenScale)) as TweenScale;
		if(m_tcDungeonText == null){
			Util.DebugLog("Not found TweenScale : DungeonText");
			return false;
		}
		tr = m_tfClear_Effect.FindChild("Clear_Effect");
		if(tr == null)
		{
			Util.DebugLog("Not found Transform : Clear_Effect");
			return false;
		}
		m_tcClearEffect = tr.GetComponent(typeof(TweenScale)) as TweenScale;
		if(m_tcClearEffect == null){
			Util.DebugLog("Not found TweenScale : Clear_Effect");
			return false;
		}
		m_colorClearEffect = tr.GetComponent(typeof(TweenColor)) as TweenColor;
		if(m_colorClearEffect == null){
			Util.DebugLog("Not found TweenColor : Clear_Effect");
			return false;
		}

		m_tfClear_Info = transform.FindChild("Clear_Info");
		if(m_tfClear_Info == null)
		{
			Util.DebugLog("Not found Transform : Clear_Info");
			return false;
		}	
		
		// The inspector-assigned labels and tweens are only null-checked here; they are not
		// searched for.
		if(m_spriteRank == null){
			Util.DebugLog("Not found UISprite : spriteRank");
			return false;
		}
		if(m_ComboCountInfo == null){
				Util.DebugLog("Not found UILabel : CombocountInfo");
			return false;
		}

		if(m_ComboCountTitle == null)	{
			Util.DebugLog("Not found UILabel : CombocountTitle");
			return false;
		}else{
			pMsg = MessageStringManager.instance.FindMessageTemplate(111000);
			m_ComboCountTitle.text = ( pMsg == null)? "111000" : pMsg.text_String;		
		}
		if(m_ComboRankInfo == null){
			Util.DebugLog("Not found UILabel : ComboRank_Info");
			return false;
		}
		if(m_ComboRankTitle == null){
			Util.DebugLog("Not found UILabel : ComboRank_Title");
			return false;
		}else{
			pMsg = MessageStringManager.instance.FindMessageTemplate(111001);
			m_ComboRankTitle.text = (pMsg==null)? "111001":pMsg.text_String;
		}

		if(m_HitRankInfo == null){
			Util.DebugLog("Not found UILabel : HitRank_Info");
			return false;
		}
		if(m_HitRankTitle == null){
			Util.DebugLog("Not found UILabel : HitRank_Title");
			return false;
		}else{
			pMsg = MessageStringManager.instance.FindMessageTemplate(111002);
			m_HitRankTitle.text = (pMsg==null)? "111002":pMsg.text_String;
		}

		if(m_RewardTitle == null){
			Util.DebugLog("Not found UILabel : Reward_Title");
			return false;
		}else{
			pMsg = MessageStringManager.instance.FindMessageTemplate(111003);
			m_RewardTitle.text = (pMsg==null)? "111003":pMsg.text_String;
		}
		if(m_RewardExpValue == null){
			Util.DebugLog("Not found UILabel : Reward_ExpValue");
			return false;
		}
		if(m_RewardGoldValue == null){
			Util.DebugLog("Not found UILabel : Reward_GoldValue");
			return false;
		}
		if(m_RewardInfoBack_Alpha == null){
			Util.DebugLog("Not found TweenAlpha : RewardInfoBack_Alpha");
			return false;
		}
		if(m_RewardInfo_Pos == null){
			Util.DebugLog("Not found TweenPos :RewardInfo_Pos");
			return false;
		}
		if(m_RewardInfoRankEffect_Scale == null){
			Util.DebugLog("Not found TweenScale :RewardInfoRankEffect_Scale");
			return false;
		}
		if(m_RewardInfoRank_Rotate == null){
			Util.DebugLog("Not found ITweenEventRotate :RewardInfoRank_Rotate");
			return false;
		}
		if(m_RewardInfoRank_Scale == null){
			Util.DebugLog("Not found TweenScale :RewardInfoRank_Scale");
			return false;
		}
		if(m_RewardInfoRank_Shake == null){
			Util.DebugLog("Not found ITweenEventShake :RewardInfoRank_Shake");
			return false;
		}
		m_tfClear_Random = transform.FindChild("Clear_Random");
		if(m_tfClear_Random == null){
			Util.DebugLog("Not found Transform : Clear_Random");
			return false;
		}


		tr = m_tfClear_Random.FindChild("SelectTime");
		if(tr == null){
			Util.DebugLog("Not found Transform : SelectTime");
			return false;
		}
		m_UISliderSelectTime = tr.GetComponent(typeof(UISlider)) as UISlider;
		if(m_UISliderSelectTime == null){
			Util.DebugLog("Not found UISlider : SelectTime");
			return false;
		}
		
		tr = m_tfClear_Random.FindChild("Message");
		if(tr == null){
			Debug.LogError("Not found Transform : Message");
			return false;
		}
		m_LabelRewardMessage = tr.GetComponent(typeof(UILabel)) as UILabel;
		if(m_LabelRewardMessage == null){
			Util.DebugLog("Not found UILabel : Message");
			return false;
		}

		tr = m_tfClear_Random.FindChild("ItemIconList");
		if(tr == null){
			Util.DebugLog("Not found Transform : ItemIconList");
			return false;
		}
		// Both arrays always get MAXITEMCOUNT entries; a missing Item_n child or its TweenPosition
		// fails the whole bind.
		m_tfRandomItemList =new Transform[MAXITEMCOUNT];
		m_tpItemList = new TweenPosition[MAXITEMCOUNT];
		for(int i = 0 ; i < MAXITEMCOUNT ; i++){
			Transform item_tr = tr.FindChild("Item_"+i.ToString());
			if(item_tr != null){
				m_tfRandomItemList[i] = item_tr;
				// Each card routes clicks to OnClick_Item, which reads the slot index back from
				// the object name. The handler is attached before the TweenPosition check, so it
				// stays attached even if that check fails.
				UIEventListener.Get(m_tfRandomItemList[i].gameObject).onClick += OnClick_Item;
				TweenPosition tempTp=item_tr.gameObject.GetComponent(typeof(TweenPosition)) as TweenPosition;
				if(tempTp == null){
					Util.DebugLog("Not found TweenPosition : GUIGameResult");
					return false;
				}
				m_tpItemList[i] = tempTp;
			}else{
				Util.DebugLog("Not found Transform : ItemIcon "+i.ToString());
				return false;
			}
		}
		
		pMsg = MessageStringManager.instance.FindMessageTemplate(102020);
		m_strRewardItemMessage_0 = (pMsg==null)?"102020":pMsg.text_String;
		pMsg = MessageStringManager.instance.FindMessageTemplate(111012);
		m_strRewardItemMessage_1 = (pMsg==null)?"111012":pMsg.text_String;

		return true;
	}
	
	/// <summary>
	/// Resets the data-ready flags and hides all three panels so nothing shows until
	/// StartGameResult.
	/// </summary>
	void Init()
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}
		
		m_IsCanUseResultInfo=false;
		m_IsCanUseRewardItem=false;
		
		m_tfClear_Effect.gameObject.SetActiveRecursively(false);
		m_tfClear_Info.gameObject.SetActiveRecursively(false);
		m_tfClear_Random.gameObject.SetActiveRecursively(false);
	}

	

	//Total Rank..
	void SetTotalRank(string rank)
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}
		
		string spriteName = "Dungeon_Clear_Rank_"+rank;
		m_spriteRank.spriteName = spriteName;
		m_spriteRank.MakePixelPerfect();
	}
	//Max Combo count
	void SetMaxComboCount(string count)
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}
		
		m_ComboCountInfo.text = count;
	}
	//Combo Rank..
	void SetComboRank(string rank)
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}	
		
		m_ComboRankInfo.text = rank;
	}
	//Hit Rank..
	void SetHitRank(string rank)
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}
		
		
		m_HitRankInfo.text = rank;
	}
	//Total Exp..
	void SetExp(string exp)
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}
		MessageStringData pMsg =null;
		pMsg = MessageStringManager.instance.FindMessageTemplate(111004);
		
		m_RewardExpValue.text = exp+(( pMsg == null )?" 111004":pMsg.text_String);
	}	
	//Total Money..
	void SetMoney(string gold)
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}
		
		MessageStringData pMsg =null;
		pMsg = MessageStringManager.instance.FindMessageTemplate(111005);
		
		m_RewardGoldValue.text =gold+(( pMsg == null )?" 111005":pMsg.text_String);
	}
	//Can select Item
	void SetSelectMark(Transform tf)
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}
		
		Transform stf = tf.FindChild("Mark");
		if(stf == null){
			Util.DebugLog("Not found Transform : Mark");
			return ;
		}
		if(stf.gameObject.active == false){
			stf.gameObject.active = true;
		}
	}

	//Item Icon
	void SetItemIcon(Transform tf,RewardItemInfo info)
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}
		
		Transform stf = tf.FindChild("Icon");
		if(stf == null){
			Util.DebugLog("Not found Transform : Icon");
			return ;
		}
		if(stf.gameObject.active == false){
			stf.gameObject.active = true;
		}
		
		UISprite pIcon = stf.GetComponent(typeof(UISprite)) as UISprite;
		if(pIcon==null){
			Util.DebugLog("Not found UISprite : ItemIcon");
			return ;
		}

		UIAtlas pAtlas = IconPrefabManager.instance.GetAtlasByName(info.ItemAtlasName,info.ItemSpriteName);
		if(pAtlas == null){
			Util.DebugLog("ID : "+info.Item.m_nTemplateID+"  atlas : "+info.ItemAtlasName+"  sprite : "+info.ItemSpriteName);
			return ;
		}
		
		pIcon.atlas = pAtlas;
		pIcon.spriteName = info.ItemSpriteName;
	}

	//Item Name (Grade Color)
	void SetItemName(Transform tf,RewardItemInfo info)
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}
		
		Transform stf = tf.FindChild("Name");
		if(stf == null){
			Util.DebugLog("Not found Transform : Name");
			return ;
		}
		if(stf.gameObject.active == false){
			stf.gameObject.active = true;
		}
		
		UILabel pLable = stf.GetComponent(typeof(UILabel)) as UILabel;
		if(pLable==null){
			Util.DebugLog("Not found UISprite : Itemname");
			return ;
		}

		pLable.text = info.ItemName;
		pLable.color = info.ItemNameColor;
	}
	
	//nick name...
	void SetNickName(Transform tf,string name)
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}
		
		Transform stf = tf.FindChild("NickName");
		if(stf == null){
			Util.DebugLog("Not found Transform : NickName");
			return ;
		}
		if(stf.gameObject.active == false){
			stf.gameObject.active = true;
		}
		
		UILabel pLable = stf.GetComponent(typeof(UILabel)) as UILabel;
		if(pLable==null || name==null){
			Util.DebugLog("Not found UILabel : NickName");
			return ;
		}
		pLable.text = name;
	}

	/// <summary>
	/// Fills card i from reward entry i. The list must not be longer than the eight card slots, and
	/// slots past the list length keep whatever they showed before.
	/// </summary>
	void SetAllItemInfo()
	{
		for(int i =0 ; i < m_RewardItemList.Count ; i++){
			SetItemIcon(m_tfRandomItemList[i],m_RewardItemList[i]);
			SetItemName(m_tfRandomItemList[i],m_RewardItemList[i]);
			SetNickName(m_tfRandomItemList[i],string.Empty);
		}
	}
	
	//item hide
	void SetHideItem(Transform tf,string name)
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}
		
		tf.gameObject.SetActiveRecursively(false);
		
		name= "Dungeon_Clear_reward03";

		tf.gameObject.active=true;
		Transform stf = tf.FindChild("Icon");
		if(stf == null){
			Util.DebugLog("Not found Transform : Icon");
			return ;
		}
		if(stf.gameObject.active == false){
			stf.gameObject.active = true;
		}
		
		UISprite pIcon = stf.GetComponent(typeof(UISprite)) as UISprite;
		if(pIcon==null){
			Util.DebugLog("Not found UISprite : ItemIcon");
			return ;
		}
		pIcon.atlas = m_pStageClearAtlas;
		pIcon.spriteName = name;
		pIcon.UpdateUVs(true);
		
	}
	/// <summary>
	/// Covers all eight slots, not only those that hold a reward.
	/// </summary>
	void SetAllHideItem()
	{
		for(int i=0 ; i < m_tfRandomItemList.Length ; i++){
			SetHideItem(m_tfRandomItemList[i],string.Empty);
		}
	}

	/// <summary>
	/// Expects a fraction from 0 to 1; SelectItem_Update passes elapsed time divided by
	/// m_fWaitSelectTime.
	/// </summary>
	void SetSelectTime(float time)
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}
		
		m_UISliderSelectTime.sliderValue =time;
	}
	
	/// <summary>
	/// Reveals the item a player acquired on the card at index. The item is found by object ID in
	/// the reward list, and the nickname comes from the player object with the given ID. Either
	/// lookup failing logs an error and changes nothing. index is used without a range check.
	/// </summary>
	public void SelectItem(int obejctID,int index)
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}
		
		RewardItemInfo info = GetRewardItemInfoToObjectID(obejctID);
		if(info ==null){
			Debug.LogError("RewardItemInfo == null ");
			return ;
		}
		
		ObjectInfo obj = ObjectMgr.instance.GetObject(obejctID);
		if(obj == null){
			Debug.LogError("ObjectInfo == null ");
			return ;
		}
		
		SetItemIcon(m_tfRandomItemList[index],info);
		SetItemName(m_tfRandomItemList[index],info);
		SetNickName(m_tfRandomItemList[index],obj.runtimeObjectData.tObject.GetNickName());
		SetSelectMark(m_tfRandomItemList[index]);
		
		// Only the local player's own pick ends their selection: it blocks further clicks, swaps
		// the prompt and hides the countdown. It also lets SelectItem_End finish.
		if (ObjectMgr.instance.m_MyCharObjectInfo.objectID == obejctID){
			m_bSelectItem = true;		
			m_LabelRewardMessage.text = m_strRewardItemMessage_1;
			
			m_UISliderSelectTime.gameObject.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Plays card index's position tween forward when flag is true and in reverse when false; an
	/// out-of-range index only logs.
	/// </summary>
	void PlayItemTweenPos(int index,bool flag)
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}
		
		if( 0<=index && index < m_tpItemList.Length){
			m_tpItemList[index].Play(flag);
		}else{
			Util.DebugLog("Tween Positon Index error ~!!!!");
			return ;
		}
		
	}
	//결과 step 다음으로.
	void SetNextResultStep()
	{
		// Relies on the step enum's declared order to reach the next step.
		m_eGameResultStep++;
		Util.DebugLog("Game result step : "+m_eGameResultStep.ToString());
	}

	void SetChageResultStep(eGAMERESULTSTEP step)
	{
		m_eGameResultStep = step;
		Util.DebugLog("Game result step : "+step.ToString());
	}



	/// <summary>
	/// Advances the result sequence one step per frame at most; transient steps such as Start and
	/// ShowItem_End pass through in a single frame. Timing steps accumulate Time.deltaTime into
	/// m_UpdateTime and move on once it passes their threshold.
	/// </summary>
	void Update () {
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}

		switch(m_eGameResultStep)
		{
		case eGAMERESULTSTEP.None:
			return ;
		case eGAMERESULTSTEP.Start:
			// Clears any selection left from a previous run, so SelectItem_End waits for a fresh
			// pick.
			m_bSelectItem =false;
			//Dungeon Text Effect ...
			SetChageResultStep(eGAMERESULTSTEP.Effect_Start);
			break;
		case eGAMERESULTSTEP.Effect_Start:
			m_UpdateTime = 0;
			m_tfClear_Effect.gameObject.SetActiveRecursively(true);
			m_tcDungeonText.Reset();
			m_tcDungeonText.Play(true);
			// The clear text and clear effect start hidden; the tween completion callbacks reveal
			// them one after the other.
			m_tcClearEffect.gameObject.active =false;
			m_tcClearText.gameObject.active= false;
			SetChageResultStep(eGAMERESULTSTEP.Effect_Update);
			break;
		case eGAMERESULTSTEP.Effect_Update:
			m_UpdateTime +=Time.deltaTime;
			if(m_UpdateTime >= m_fTextEffect_UpdateTime){
				m_UpdateTime = 0;
				// Hides the banner after m_fTextEffect_UpdateTime even if its tween chain has not
				// finished.
				m_tfClear_Effect.gameObject.SetActiveRecursively(false);
				SetChageResultStep(eGAMERESULTSTEP.Effect_End);
			}
			break;
		case eGAMERESULTSTEP.Effect_End:
	
			m_UpdateTime += Time.deltaTime;
			// Holds here until SetGameResultInfo has been called, and at least
			// m_fResultInfo_StartTime has passed.
			if(m_IsCanUseResultInfo == true 
			   && m_UpdateTime >= m_fResultInfo_StartTime){
				m_UpdateTime = 0;
				SetChageResultStep(eGAMERESULTSTEP.ResultInfo_Start);
			}
			break;
		case eGAMERESULTSTEP.ResultInfo_Start:
			m_tfClear_Info.gameObject.SetActiveRecursively(true);

			m_UpdateTime = 0;
			// The rank bytes are cast to eRESULTRANK and turned into strings for the labels and
			// the rank sprite.
			SetMaxComboCount(m_GameResultInfo.Info.m_cComboRate.ToString());
			SetComboRank(Util.ConvertToString((eRESULTRANK)(int)m_GameResultInfo.Info.m_cComboRank));
			SetHitRank(Util.ConvertToString((eRESULTRANK)(int)m_GameResultInfo.Info.m_cHitRank));
			SetExp(m_GameResultInfo.Info.m_nExp.ToString());
			SetMoney(m_GameResultInfo.Info.m_nGold.ToString());
			SetTotalRank(Util.ConvertToString((eRESULTRANK)(int)m_GameResultInfo.Info.m_cTotalRank));
			SetChageResultStep(eGAMERESULTSTEP.ResultInfo_Update);
			
			
			// The rank stays hidden until the ShowInfo sub-step, and every panel tween is rewound.
			// This way a repeated run starts from the first frame.
			m_spriteRank.enabled=false;
			m_RewardInfoBack_Alpha.Reset();
			// Slides the panel in from one screen width to the right to its rest position.
			m_RewardInfo_Pos.from = new Vector3(Screen.width,0);
			m_RewardInfo_Pos.to = new Vector3(0,0);
			m_RewardInfo_Pos.Reset();
			m_RewardInfoRankEffect_Scale.Reset();

			// Stops any rotate or shake still running from an earlier run before they are
			// replayed.
			m_RewardInfoRank_Rotate.StopAllCoroutines();

			m_RewardInfoRank_Scale.Reset();

			m_RewardInfoRank_Shake.StopAllCoroutines();

			break;
		case eGAMERESULTSTEP.ResultInfo_Update:
		{
			// Panel sub-sequence: fade the background, wait 0.5 s, slide the panel in, wait 0.3 s,
			// pop and rotate the rank, then shake it.
			switch(m_eRewardInfoStep){
			case eREWARDINFOSTEP.None:
				m_RewardInfoBack_Alpha.Play(true);
				m_eRewardInfoStep=eREWARDINFOSTEP.BackGroundAlpha;
				break;
			case eREWARDINFOSTEP.BackGroundAlpha:
				m_UpdateTime += Time.deltaTime;
				if(m_UpdateTime >= 0.5f){
					m_UpdateTime = 0;
					m_RewardInfo_Pos.Play(true);
					m_eRewardInfoStep=eREWARDINFOSTEP.ShowInfo;
				}
				break;
			case eREWARDINFOSTEP.ShowInfo:
				m_UpdateTime += Time.deltaTime;
				if(m_UpdateTime >= 0.3f){
					m_UpdateTime = 0;
					m_RewardInfoRankEffect_Scale.Play(true);
					m_spriteRank.enabled=true;
					m_RewardInfoRank_Rotate.Play();
					m_RewardInfoRank_Scale.Play(true);
					m_eRewardInfoStep=eREWARDINFOSTEP.ShakeRank;
					
				}
				break;
			case eREWARDINFOSTEP.ShakeRank:
				// m_UpdateTime is not reset when the shake starts, so EndInfo keeps counting from
				// ShowInfo's exit. With the defaults of 0.5 and 4.0, the panel closes about 3.5 s
				// after the shake begins.
				m_UpdateTime += Time.deltaTime;
				if(m_UpdateTime >= m_fTotalRankRotateTime){
					m_RewardInfoRank_Shake.Play();
					m_eRewardInfoStep=eREWARDINFOSTEP.EndInfo;
				}
				break;
			case eREWARDINFOSTEP.EndInfo:
				m_UpdateTime += Time.deltaTime;
				if(m_UpdateTime >= m_fResultInfo_UpdateTime){

					// The sub-step goes back to None so the next run starts with the background
					// fade.
					m_eRewardInfoStep=eREWARDINFOSTEP.None;
					SetChageResultStep(eGAMERESULTSTEP.ResultInfo_End);
				}
				break;
			}
		}
			break;
		case eGAMERESULTSTEP.ResultInfo_End:
			
			// Holds until SetRewardItemList has been called, then swaps the score panel for the
			// card row.
			if(m_IsCanUseRewardItem == true){
				m_tfClear_Info.gameObject.SetActiveRecursively(false);
				SetChageResultStep(eGAMERESULTSTEP.ShowItem_Start);
			}
			break;
		case eGAMERESULTSTEP.ShowItem_Start:
			m_UpdateTime = 0;
			m_tfClear_Random.gameObject.SetActiveRecursively(true);
			// The countdown stays hidden while the cards are first shown face up.
			m_UISliderSelectTime.gameObject.SetActiveRecursively(false);
			SetAllItemInfo();
			SetChageResultStep(eGAMERESULTSTEP.ShowItem_Update);
			break;
		case eGAMERESULTSTEP.ShowItem_Update:
			m_UpdateTime += Time.deltaTime;
			if(m_UpdateTime >= m_fShowItem_UpdateTime){
				SetChageResultStep(eGAMERESULTSTEP.ShowItem_End);
			}
			break;
		case eGAMERESULTSTEP.ShowItem_End:
			SetChageResultStep(eGAMERESULTSTEP.ShuffleItem_Start);
			break;
		case eGAMERESULTSTEP.ShuffleItem_Start:
			m_UpdateTime =0;
			m_eShuffleStep = eSHUFFLESTEP.In;
			m_ShuffleIndexCount = 0;
			//hide item..
			SetAllHideItem();
			SetChageResultStep(eGAMERESULTSTEP.ShuffleItem_Update);
			break;
		case eGAMERESULTSTEP.ShuffleItem_Update:
			// Time is added once per frame for every shuffle phase, and each phase resets it on
			// its own transitions.
			m_UpdateTime +=Time.deltaTime;
			switch(m_eShuffleStep){
			case eSHUFFLESTEP.In:
				//tween positin on..
				
				if(m_UpdateTime >= 0.2f){
					PlayItemTweenPos(m_ShuffleIndexCount,true);
					m_ShuffleIndexCount++;
					m_UpdateTime =0;
					if(m_ShuffleIndexCount >= m_tpItemList.Length){
						m_ShuffleIndexCount =0;
						m_eShuffleStep =eSHUFFLESTEP.wait;
					}
				}
				break;
			case eSHUFFLESTEP.wait:
				//resete update time...
				if(m_UpdateTime >= 0.5f){
					m_UpdateTime = 0;
					m_eShuffleStep = eSHUFFLESTEP.Out;
				}
				break;
			case eSHUFFLESTEP.Out:
				// Cards tween back in the same order and at the same 0.2 s spacing, so the Out
				// phase also lasts 1.6 s for eight cards.
				if(m_UpdateTime >= 0.2f){
					PlayItemTweenPos(m_ShuffleIndexCount,false);
					m_ShuffleIndexCount++;
					m_UpdateTime =0;
					if(m_ShuffleIndexCount >= m_tpItemList.Length){
						m_ShuffleIndexCount =0;
						m_eShuffleStep = eSHUFFLESTEP.End;
					}
				}
				break;
			case eSHUFFLESTEP.End:
				SetChageResultStep(eGAMERESULTSTEP.ShuffleItem_End);
				break;
			}
			break;
		case eGAMERESULTSTEP.ShuffleItem_End:
			m_eShuffleStep = eSHUFFLESTEP.None;
			m_ShuffleIndexCount = 0;
			
			SetChageResultStep(eGAMERESULTSTEP.SelectItem_Start);
			break;
		case eGAMERESULTSTEP.SelectItem_Start:
			m_UpdateTime = 0;
			// The countdown is skipped if the local player has already picked.
			if(!m_bSelectItem){
				m_UISliderSelectTime.gameObject.SetActiveRecursively(true);
			}
			m_LabelRewardMessage.gameObject.SetActiveRecursively(true);
			m_LabelRewardMessage.text = m_strRewardItemMessage_0;
			// Asks the server to open reward selection; picks come back through SelectItem.
			MessageGenerator.instance.ReqStartRewardItemSelect();
			
			SetChageResultStep(eGAMERESULTSTEP.SelectItem_Update);
			break;
		case eGAMERESULTSTEP.SelectItem_Update:
			m_UpdateTime+=Time.deltaTime;
			// Example: 2.5 s into a 5 s window sets the slider to 0.5.
			SetSelectTime(m_UpdateTime/m_fWaitSelectTime);

			if(m_UpdateTime >= m_fWaitSelectTime){
				m_UpdateTime =0;

				m_UISliderSelectTime.gameObject.SetActiveRecursively(false);
				m_LabelRewardMessage.gameObject.SetActiveRecursively(false);
				SetChageResultStep(eGAMERESULTSTEP.SelectItem_End);
			}
			break;
		case eGAMERESULTSTEP.SelectItem_End:
			m_UpdateTime += Time.deltaTime;
			// Leaves only after m_fSelectEndTime has passed and the local player has picked. Until
			// then the step keeps waiting, and SelectItem can still mark the pick.
			if(m_UpdateTime >= m_fSelectEndTime && m_bSelectItem==true){
				m_UpdateTime = 0;
				m_bSelectItem = false;
				
				SetChageResultStep(eGAMERESULTSTEP.End);
			}
			break;
		case eGAMERESULTSTEP.End:
			m_tfClear_Effect.gameObject.SetActiveRecursively(false);
			m_tfClear_Info.gameObject.SetActiveRecursively(false);
			m_tfClear_Random.gameObject.SetActiveRecursively(false);
			
			
			// The clear menu is requested for every player, while only the dungeon master sends
			// the end-dungeon request with the room's stage ID.
			PartyMgr.instance.SetEndDungeonType(PartyMgr.eENDDUNGEONTYPE.OpenClearMenu);
			if(PartyMgr.instance.IsIamDungeonMaster()){
				MessageGenerator.instance.ReqEndDungeon(PartyMgr.instance.m_MyRoomInfo.m_nStageUID);
			}
			
			// Back to None, so Update goes idle until StartGameResult is called again.
			SetChageResultStep(eGAMERESULTSTEP.None);

			// In the stage tutorial, the tutorial is moved to its game-result section.
			if (GameTutorialManager.ActiveSingleton() && 
				GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial) {
				GameTutorialManager.instance.SetCurrentStageSection(GameTutorialManager.eStageTutorialSection.StageTutorialSection_GameResult);
			}
			break;
		}
	}

	//tween callbackg method..
	void OnDungeonTextComplete()
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}

		m_tcClearText.gameObject.active = true;
		m_tcClearText.Reset();
		m_tcClearText.Play(true);
	}
	/// <summary>
	/// Last link of the banner chain: shows the clear effect, restarts its scale and colour tweens
	/// and plays the stage_clear sound.
	/// </summary>
	void OnClearTextComplete()
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}
		
		m_tcClearEffect.gameObject.active=true;
		m_tcClearEffect.Reset();
		m_tcClearEffect.Play(true);
		
		m_colorClearEffect.Reset();
		m_colorClearEffect.Play(true);
		SoundMgr.instance.Play2D("stage_clear",Vector3.zero,true,false);
	
	}

	void OnEffecComplete()
	{
		if(!m_ConnectWidget){
			Util.DebugLog("Connect fail : GUIGameResult");
			return ;
		}

		m_tfClear_Effect.gameObject.SetActiveRecursively(false);
	}
	//Reward Result Step...
	void OnResultInfoComplete()
	{
		
	}
	void OnShowItemComplete()
	{

	}
	void OnSelectItemComplete()
	{

	}

	//Icon Select 
	void OnClick_Item(GameObject go)
	{
		if(m_eGameResultStep == eGAMERESULTSTEP.SelectItem_Update
		   && m_bSelectItem == false ){
			
			string[] strnamelist = go.gameObject.name.Split('_');
			
			if(strnamelist.Length >=2){
				// Convert.ToInt32 throws on a name whose second part is not a number.
				int index = System.Convert.ToInt32(strnamelist[1]);
				if(0<=index && index < MAXITEMCOUNT){
					if(IsCanUseSlotIndex(index)==true){
						MessageGenerator.instance.ReqAcquireRewardItem(index);
					}
				}else{
					Debug.LogError("Select item index error : "+index);
				}
			}
		}
	}
	
	/// <summary>
	/// Returns false when any reward entry already carries this slot index and true otherwise; a
	/// null list logs and returns false.
	/// </summary>
	bool IsCanUseSlotIndex(int index)
	{
		if(m_RewardItemList == null){
			Debug.LogError("[GUIGameResult] m_RewardItemList ==  null ");
			return false;
		}
		foreach(RewardItemInfo info in m_RewardItemList){
			if(info.SlotIndex == index){
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Returns the first entry whose dropped item has this object ID, or null when none does.
	/// </summary>
	RewardItemInfo GetRewardItemInfoToObjectID(int objectID)
	{
		foreach(RewardItemInfo info in m_RewardItemList){
			if(info.Item.m_nObjectID == objectID){
				return info;
			}
		}
		return null;
	}
	// 게임 결과 시작.
	public void StartGameResult()
	{

		SetChageResultStep(eGAMERESULTSTEP.Start);
	}
	
	
	/// <summary>
	/// Can arrive before or after the banner; Effect_End waits on the flag set here. Each call
	/// replaces the earlier data.
	/// </summary>
	public void SetGameResultInfo(TStageClearRank info)
	{
		//set info..
		m_IsCanUseResultInfo = true;
		m_GameResultInfo = new GameResultInfo();
		m_GameResultInfo.Info = info;		
	}
	
	/// <summary>
	/// Rebuilds the reward list from scratch. A dropped item whose template is not found is logged
	/// and skipped, so later items move up one slot. Name and icon come from the item template, and
	/// the name colour comes from the item's grade.
	/// </summary>
	public void SetRewardItemList(List<TDropedItem> list)
	{
		m_IsCanUseRewardItem = true;
		if(m_RewardItemList == null){
			m_RewardItemList = new List<RewardItemInfo>();
		}
		
		m_RewardItemList.Clear();
		
		foreach(TDropedItem rewardInfo in list){
			ItemTemplateData rewardData = ItemTemplateManager.instance.FindItemTemplate(rewardInfo.m_nTemplateID);
			if(rewardData == null){
				Debug.LogError("Don't find any item "+rewardInfo.m_nTemplateID);
				continue;
			}

			RewardItemInfo temp = new RewardItemInfo();
		
			temp.Item = rewardInfo;
			temp.ItemGrade = rewardInfo.m_sbGrade;
			temp.ItemName = rewardData.text_ItemName;
			temp.ItemAtlasName = rewardData.text_IconAtlasesBaseName;
			temp.ItemSpriteName = rewardData.text_IconAtlasesName;
			temp.ItemNameColor = Util.ConvertToColor((int)rewardInfo.m_sbGrade);
			m_RewardItemList.Add(temp);
		}
	}
}
