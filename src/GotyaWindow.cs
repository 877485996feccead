/*
 * Runs the reward card window for the REWARD_EFFECT types GOTYA and UPGRADE, coordinating with
 * GotyaProcessManager, the store and upgrade GUIs, and the tutorial manager. Start pauses the BGM
 * and looks up the two front-card effect packages by name. Update starts the GotyaProcessManager
 * scene once its data is loaded. MakeItemCard, preceded by MakeExpBar for upgrades, spawns the
 * card and effects and starts a timed alpha blend and the rotating back effects. DeleteItemCard,
 * which OnDestroy also calls, tears these down, and ClickSceneClose passes the result back before
 * closing the scene.
 */
using UnityEngine;

public class GotyaWindow : MonoBehaviour
{
    public GameObject LinkUIAnchor = null;

    public GameObject GotyaItemCard;
  
    public GameObject UpgradeItemCard;
    
    public GameObject ActiveItemCard = null;

    public GameObject pLinkMesh_Gotya = null;

    public GameObject pLinkMesh_Ganghoa = null;

    bool PlayGotyaScene = false;

    InvenItemSlot pInvenItemSlot = null;

    EffectItemCard  pUpgradeItemSlot = null;

    public GameObject SkipBtn = null;

    public GameObject CloseBtn = null;

    public UISlicedSprite BackGround = null;

    public GameObject FrontCardEffect = null;

	public EffectPackage FCEffect_01;

    public GameObject  ActiveFCEffect_01 = null;

	public EffectPackage FCEffect_02;

    public GameObject ActiveFCEffect_02 = null;
	
	/// <summary>
	/// Length in seconds of one full 360-degree turn of the back effects; Update restarts the cycle
	/// once this much time has passed.
	/// </summary>
	float MaxBackEffectTime = 8.0f;

	bool bIsBackEffectOn = false;

	float fRotateBackEffectTime = 0.0f;

    public GameObject BackEffect01 = null;

    public GameObject BackEffect02 = null;

    /// <summary>
    /// Time.time when the card was made; Update measures the blend progress from it.
    /// </summary>
    float fCurCardBlendTime = -1.0f;

    float fBlendAlpha = 0.0f;

    /// <summary>
    /// Cleared by MakeExpBar and set again by MakeItemCard's upgrade branch, so an upgrade card
    /// stays opaque-pending until MakeItemCard enables it.
    /// </summary>
    bool bIsBlending = true;

    public float fMaxCardBlendTime = 1.0f;

    public REWARDEFFECT eEffectType = REWARDEFFECT.NONE;

    public string FCEffectName01 = "fx_card_sweep";

    public string FCEffectName02 = "fx_card_transition";

    public void SetEffectType(REWARDEFFECT eType)
    {
        this.eEffectType = eType;
    }

    public REWARDEFFECT GetEffectType()
    {
        return this.eEffectType;
    }

    /// <summary>
    /// Skipping tells the manager first, then hides the button, then fast-forwards the upgrade
    /// experience bar if one exists.
    /// </summary>
    void ClickSkipBtn()
    {
        GotyaProcessManager.instance.SkipGotyaScene();

        HideSkipBtn();

        SkipExpProgcess();
    }
    /// <summary>
    /// In the upgrade branch, nothing closes unless both the effect card slot and the
    /// GUIItemUpgrade window exist; the upgraded data (m_AfterData) is pushed back into that window
    /// before the scene closes.
    /// </summary>
    public void ClickSceneClose()
    {
        if ( this.eEffectType == REWARDEFFECT.UPGRADE )
        {
            if (this.pUpgradeItemSlot == null)
                return;

            GUIItemUpgrade Upgrade = NGUIMgr.instance.FindUIComponent("GUIItemUpgrade") as GUIItemUpgrade;
            if ( Upgrade == null )
                return;

            Upgrade.InsertUpgradeItem(this.pUpgradeItemSlot.m_AfterData);

            if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
            {
                Upgrade.CloseWindow();

                GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_CloseBuildUpButton);
            }
        }
        else if ( this.eEffectType == REWARDEFFECT.GOTYA )
        {
			// The tutorial button check runs before the store lookup, so it is recorded even if
			// the store is missing and the method returns early without closing the scene.
			if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
			{
				GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_CloseGotyaButton);
				
			}

			GUIStore StorePop = NGUIMgr.instance.FindUIComponent("GUIStore") as GUIStore;
            if (StorePop == null)
            {
                Debug.LogError("GUIStore == null");
                return;
            }

            // Reapplies the store's current purchase selection so the store reflects it after the
            // reward scene.
            if (StorePop.m_BuySelectItem != null)
                StorePop.SetSelectBuytItem(StorePop.m_BuySelectItem);
        }

        GotyaProcessManager.instance.SceneClose();        
    }

	/// <summary>
	/// Only acts for upgrades, and only once MakeExpBar has created both the card and its
	/// EffectItemCard slot.
	/// </summary>
	void SkipExpProgcess()
	{
		if ( eEffectType != REWARDEFFECT.UPGRADE )
			return;
		
		
			if ( ActiveItemCard != null && pUpgradeItemSlot != null)
			{
				pUpgradeItemSlot.SkipExpProgress();
			}	
	}
    public void HideSkipBtn()
    {
        if ( SkipBtn != null )
           SkipBtn.SetActiveRecursively(false);
    }
    public void ShowSkipBtn()
    {
        if (SkipBtn != null)
            SkipBtn.SetActiveRecursively(true);       
    }
    public void UnhideCloseBtn()
    {
        if (CloseBtn != null)
            CloseBtn.SetActiveRecursively(true);
    }

    /// <summary>
    /// Resumes the BGM that Start paused, after destroying the spawned card and effects.
    /// </summary>
    void OnDestroy()
    {
        DeleteItemCard();

        if (SoundMgr.IsActiveSingleton())
        {
            SoundMgr.instance.ResumeBGM();
        }

        if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
        {
            // Moves the ready tutorial on to the store scene when it is at section 5 as this
            // window goes away.
            if (GameTutorialManager.instance.GetCurrentReadySection() == 5)
            {
                GameTutorialManager.instance.SetCurrentReadySection(GameTutorialManager.eReadyTutorialSection.eReadyTutorialSection_StoreScene);
            }
        }
    }

    /// <summary>
    /// Creates the upgrade card ahead of MakeItemCard, which later only enables it. If no prefab is
    /// assigned, it falls back to the UI data loaded by GUIMgr.
    /// </summary>
    public void MakeExpBar(TItem Item)
    {
        if (GetEffectType() != REWARDEFFECT.UPGRADE)
            return;

        // Holds off the alpha blend until MakeItemCard re-enables it for this card.
        this.bIsBlending = false;

        if (this.UpgradeItemCard == null)
        {
            GUIMgr.CLoadUIData Data = GUIMgr.instance.FindLoadUIData(GUIMgr.eLoadUIType.eLoadUIType_UpgradeEffectCard);
            if (Data != null)
                this.UpgradeItemCard = Data.Ref_Object;
        }

        if (this.UpgradeItemCard != null)
        {
            this.ActiveItemCard = (GameObject)GameObject.Instantiate(this.UpgradeItemCard, Vector3.zero, Quaternion.identity);
            if (this.ActiveItemCard != null)
            {
                this.pUpgradeItemSlot = this.ActiveItemCard.GetComponent<EffectItemCard>();
                if (this.pUpgradeItemSlot != null)
                {
                    // Wraps the raw item in a CItem and attaches its template by ID so the slot
                    // can draw it.
                    CItem ireTnItem = new CItem(Item);
                    ireTnItem.pItemTemplateData = ItemTemplateManager.instance.FindItemTemplate(Item.m_nItemTemplateID);

                    this.pUpgradeItemSlot.SetItemData(ireTnItem);
                }

                GameObject LinkObject = LinkUIAnchor;
                if (LinkObject != null)
                {
                    // Re-parents to the anchor and resets the local transform so the card sits at
                    // the anchor's origin at its own scale.
                    this.ActiveItemCard.transform.parent = LinkObject.transform;
                    this.ActiveItemCard.transform.localPosition = Vector3.zero;
                    this.ActiveItemCard.transform.localScale = Vector3.one;
                    this.ActiveItemCard.transform.localRotation = Quaternion.identity;
                }
            }
        }
    }

    /// <summary>
    /// Spawns the front transition effect with its sound first. Then, for GOTYA, it creates and
    /// fades in a new inventory slot card; for UPGRADE, it enables the card already made by
    /// MakeExpBar. Finally it adds the looping sweep effect and turns on the rotating back effects.
    /// The blend timer starts only if a card exists at that point.
    /// </summary>
    public void MakeItemCard(TItem Item)
    {
		if ( this.FCEffect_02 != null)
		{
			GameObject EffectObject =  FCEffect_02.gameObject;
			if (EffectObject != null )
			{
                this.ActiveFCEffect_02 = (GameObject)GameObject.Instantiate(EffectObject, Vector3.zero, Quaternion.identity);

                Sound_BaseData Data = Sound_BaseDataManager.instance.FindSoundData(1144);

                if (Data != null)
                    SoundMgr.instance.Play2D(Data.PlaySoundName, Vector3.zero, true, false);

                if (this.ActiveFCEffect_02 != null)
                {
                    GameObject LinkObject = this.FrontCardEffect;
                    if (LinkObject != null)
                    {
                        this.ActiveFCEffect_02.transform.parent = LinkObject.transform;
                        this.ActiveFCEffect_02.transform.localPosition = Vector3.zero;
                        this.ActiveFCEffect_02.transform.localScale = Vector3.one;
                        this.ActiveFCEffect_02.transform.localRotation = Quaternion.identity;
                        this.FCEffect_02.bParentSameLayer = true;
                    }
                }
			}		
		}

        if ( GetEffectType() == REWARDEFFECT.GOTYA )
        {
            if (this.GotyaItemCard != null)
            {
                this.ActiveItemCard = (GameObject)GameObject.Instantiate(this.GotyaItemCard, Vector3.zero, Quaternion.identity);

                if (this.ActiveItemCard != null)
                {
                    this.pInvenItemSlot = this.ActiveItemCard.GetComponent<InvenItemSlot>();
                    if (this.pInvenItemSlot != null)
                    {
                        // Marks the slot as a gotya slot and shows the item name.
                        this.pInvenItemSlot.m_SLOTYPE = InvenItemSlot.SLOTTYPE.GOTYA;

                        CItem ireTnItem = new CItem(Item);
                        ireTnItem.pItemTemplateData = ItemTemplateManager.instance.FindItemTemplate(Item.m_nItemTemplateID);
                        this.pInvenItemSlot.SetDrawItemName(true);
                        this.pInvenItemSlot.SetItemData(ireTnItem);
                    }

                    // Each child alpha tween is reset to fade from 0 to 1 over 0.3 seconds, so the
                    // card fades in from transparent.
                    TweenAlpha[] TweenList = this.ActiveItemCard.GetComponentsInChildren<TweenAlpha>();
                    if (TweenList != null)
                    {
                        foreach (TweenAlpha TA in TweenList)
                        {
                            TA.from = 0.0f;
                            TA.to = 1.0f;
                            TA.duration = 0.3f;
                            TA.Reset();
                        }
                    }

                    GameObject LinkObject = LinkUIAnchor;
                    if (LinkObject != null)
                    {
                        this.ActiveItemCard.transform.parent = LinkObject.transform;
                        this.ActiveItemCard.transform.localPosition = Vector3.zero;
                        this.ActiveItemCard.transform.localScale = Vector3.one;
                        this.ActiveItemCard.transform.localRotation = Quaternion.identity;
                    }
                }
            }
        }
        else if (this.UpgradeItemCard != null)
        {
            // Re-enables the blend that MakeExpBar turned off; the card is only enabled if
            // MakeExpBar already created it.
            this.bIsBlending = true;
            if (this.ActiveItemCard != null && this.pUpgradeItemSlot != null)
            {
                this.pUpgradeItemSlot.EnableCard();
            }
           
        }

        if ( this.ActiveItemCard != null)
        {
            this.fCurCardBlendTime = Time.time;

            Util.DebugLog("Make Item Card~!");
        }

 		if ( this.FCEffect_01 != null)
		{
			GameObject EffectObject =  FCEffect_01.gameObject;
			if (EffectObject != null )
			{
                this.ActiveFCEffect_01 = (GameObject)GameObject.Instantiate(EffectObject, Vector3.zero, Quaternion.identity);
                if (this.ActiveFCEffect_01 != null)
                {
                    GameObject LinkObject = this.FrontCardEffect;
                    if (LinkObject != null)
                    {
                        this.ActiveFCEffect_01.transform.parent = LinkObject.transform;
                        this.ActiveFCEffect_01.transform.localPosition = Vector3.zero;
                        this.ActiveFCEffect_01.transform.localScale = Vector3.one;
                        this.ActiveFCEffect_01.transform.localRotation = Quaternion.identity;
                        this.FCEffect_01.bParentSameLayer = true;
                        // Only the sweep effect is set to loop, so it keeps playing for as long as
                        // the card is shown.
                        this.FCEffect_01.UsingLoop = true;

                    }
                }
			}		
		}
		
		// The rotation start time is set to 0, so the first Update measures from game start. If
		// more than 8 seconds have passed, that frame resets the start to the current time and the
		// turn begins on the next frame.
		this.bIsBackEffectOn = true;
		this.fRotateBackEffectTime = 0.0f;
        if (BackEffect01 != null)
            BackEffect01.SetActiveRecursively(true);
        if (BackEffect02 != null)
            BackEffect02.SetActiveRecursively(true);
   }

	public void PlayExpBar( float fAnimatinoLength)
	{
		if ( GetEffectType() != REWARDEFFECT.UPGRADE )
			return;
		
		if ( this.UpgradeItemCard != null && ActiveItemCard != null )
		{
			pUpgradeItemSlot = ActiveItemCard.GetComponent<EffectItemCard>();
			if (pUpgradeItemSlot != null)
			{
				pUpgradeItemSlot.PlayExpBar(fAnimatinoLength);
			}
		}
	}
	
	/// <summary>
	/// Destroys the card and both front effects, clearing every reference, including both slot
	/// components, so later calls see them as absent, then switches off and stops the back effects.
	/// </summary>
	public void DeleteItemCard()
	{
		if (this.ActiveItemCard != null)
		{
			GameObject.Destroy(this.ActiveItemCard);
			this.ActiveItemCard = null;

            pInvenItemSlot = null;
            pUpgradeItemSlot = null;
		}

		if ( ActiveFCEffect_01 != null)
		{
			GameObject.Destroy(this.ActiveFCEffect_01);
			this.ActiveFCEffect_01 = null;
		}
		
		if ( ActiveFCEffect_02 != null )
		{
			GameObject.Destroy(this.ActiveFCEffect_02);
			this.ActiveFCEffect_02 = null;
		}
		
		this.bIsBackEffectOn = false;
		this.fRotateBackEffectTime = 0.0f;
        if (BackEffect01 != null)
            BackEffect01.SetActiveRecursively(false);
        if (BackEffect02 != null)
            BackEffect02.SetActiveRecursively(false);
	}
	
    /// <summary>
    /// Replaces only the x and y scale of the background and keeps its z scale.
    /// </summary>
    public void SetBackGroundSize(float x, float y)
    {
        if (this.BackGround != null)
        {
            Vector3 NewScale = this.BackGround.gameObject.transform.localScale;

            NewScale.x = x;
            NewScale.y = y;

            this.BackGround.gameObject.transform.localScale = NewScale;
        }
    }

    // Use this for initialization
    void Awake()
    {
        if (CloseBtn != null)
            CloseBtn.SetActiveRecursively(false);

        // Hides the close button until UnhideCloseBtn is called, and keeps the back effects off
        // until MakeItemCard turns them on.
        bIsBackEffectOn = false;

        if (BackEffect01 != null)
            BackEffect01.SetActiveRecursively(false);
        if (BackEffect02 != null)
            BackEffect02.SetActiveRecursively(false);
    }

    void Start()
    {
        SoundMgr.instance.PauseBGM();

        // Looks up both front-card effects by name; when a lookup fails, the package assigned in
        // the Inspector is kept.
        GameObject EffectObject =  EffectPrefabMgr.instance.FindEffectFromName( this.FCEffectName01, false );
        if ( EffectObject != null )
        {
            EffectPackage Package = EffectObject.GetComponent<EffectPackage>();
            if ( Package != null )
            {
                this.FCEffect_01 = Package;

                Util.DebugLog("Add Effect------------------------------------->" + FCEffectName01);
            }
        }

        EffectObject =  EffectPrefabMgr.instance.FindEffectFromName( this.FCEffectName02, false );
        if ( EffectObject != null )
        {
            EffectPackage Package = EffectObject.GetComponent<EffectPackage>();
            if ( Package != null )
            {
                this.FCEffect_02 = Package;

                Util.DebugLog("Add Effect------------------------------------->" + FCEffectName02);
            }
        }
    }

 
    void ExpProgressUpdate()
    {
        if (GetEffectType() != REWARDEFFECT.UPGRADE)
            return;
    }

    // Update is called once per frame
    void Update()
    {
        // Maps the elapsed time to an alpha of 0 to 255. With fMaxCardBlendTime 1.0, a delta of
        // 0.25 gives 63.75. When the time runs out, alpha is fixed at 255, the blend stops, and an
        // upgrade card gets StartCardEffect exactly once. A max time of 0 skips straight to 255
        // and keeps blending.
        if (this.ActiveItemCard != null && this.bIsBlending == true)
        {
            if (this.fMaxCardBlendTime != 0.0f)
            {
                float Delta = Time.time - this.fCurCardBlendTime;
                if (Delta < this.fMaxCardBlendTime)
                {
                    this.fBlendAlpha = 255 * (Delta / this.fMaxCardBlendTime);

                }
                else
                {
                    this.bIsBlending = false;
                    this.fBlendAlpha = 255;

					if ( this.pUpgradeItemSlot != null && this.eEffectType == REWARDEFFECT.UPGRADE )
					{
						this.pUpgradeItemSlot.StartCardEffect();
					}
                }
            }
            else
            {
                this.fBlendAlpha = 255.0f;
            }

			// The alpha goes only to the slot that matches the current effect type.
			if ( this.pInvenItemSlot != null && this.eEffectType == REWARDEFFECT.GOTYA )
			{
				this.pInvenItemSlot.SetBlendingEffect(this.fBlendAlpha);
			}
            else if (this.pUpgradeItemSlot != null && this.eEffectType == REWARDEFFECT.UPGRADE)
            {
                this.pUpgradeItemSlot.SetBlendingEffect(this.fBlendAlpha);
            }

        }

        // The flag makes the skip button appear and the manager's scene start only once, on the
        // first frame after loading is complete.
        if (!PlayGotyaScene)
        {
            if (GotyaProcessManager.instance.IsCompleteLoadData() == true)
            {
                this.ShowSkipBtn();
            
                GotyaProcessManager.instance.PlayGotyaScene();

                PlayGotyaScene = true;
            }
        }

		if ( this.bIsBackEffectOn)
		{
            if (this.BackEffect01 != null && this.BackEffect02 != null)
            {
                float Delta = Time.time - fRotateBackEffectTime;

                if (Delta <= MaxBackEffectTime)
                {
                    // The two effects turn in opposite directions. For example, at 2 of 8 seconds
                    // the rate is 0.25, so the first effect is at 90 degrees and the second at
                    // 270.
                    float rate = (Delta / MaxBackEffectTime);

                    float Angle1 = 360.0f * rate;
                    float Angle2 = 360.0f - (360.0f * rate);

                    Vector3 EA1 = Vector3.zero;
                    EA1.z = Angle1;

                    Quaternion q1 = Quaternion.Euler(EA1);

                    Vector3 EA2 = Vector3.zero;
                    EA2.z = Angle2;

                    Quaternion q2 = Quaternion.Euler(EA2);

                    this.BackEffect01.transform.localRotation = q1;
                    this.BackEffect02.transform.localRotation = q2;
                }
                else
                {
                    fRotateBackEffectTime = Time.time;
                    
                }
            }
		}
    }
}
