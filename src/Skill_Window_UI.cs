/*
 * Runs a skill window for the selected character: it lists the character's weapon-tab skills,
 * shows the chosen skill's description, cooldown, MP cost and summed attack, and lets the player
 * put skills into six numbered quick slots. Open rebuilds the state each time in this order:
 * SetSkillList filters the job's learn templates into m_CharSkillList, SetSkillIcon draws the
 * eight list icons and requests quick-slot entries for learned skills not yet placed, and then the
 * clone avatar and camera are shown or hidden. m_View_Skill indexes the viewed skill in
 * m_CharSkillList and in the eight-entry sprite arrays. m_bSet_Mode is switched on by OnSetQuick
 * and used up by the next Click_Quick_Slot, and Update blinks m_Choice_Img while it is on.
 * Quick-slot contents are read from QuickSlotMgr for the current character, and changes are sent
 * through MessageGenerator.ReqQuickSlot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class Skill_Window_Ui : MonoBehaviour
{	
    public enum OPENTYPE
	{
		OPENSTORE,
		OPENREARD
	};
    
    /// <summary>
    /// Preview of the viewed skill; Open, ClickSlot and Click_Quick_Slot each disable it, give it
    /// m_CharSkillList[m_View_Skill] and call CreateActiveSkillSlot(true).
    /// </summary>
    public SetSkillSlot tempSkillSlot;    
    public UILabel m_Skill_Explanation;       
    public UILabel m_Cool_Time;                
    public UILabel m_Use_Mp;                   
    public UILabel m_Attack;        
    
    public UIDraggablePanel m_SkillDraggablePanel;
    /// <summary>
    /// Six quick-slot widgets; element i shows quick slot number i + 1, since TQuickSlot.m_cIndex
    /// counts from 1.
    /// </summary>
    public SkillDataSlot[] Slot_Data;        
    /// <summary>
    /// Eight skill-list icons whose index matches m_CharSkillList, so the list needs at least eight
    /// entries before SetSkillIcon runs.
    /// </summary>
    public UISprite[] m_Select_Skill;
    /// <summary>
    /// One highlight per quick slot, switched on for the slot that holds the viewed skill or the
    /// slot just clicked.
    /// </summary>
    public UISprite[] m_Select_Img;
    /// <summary>
    /// One marker per quick slot, blinked by Update while m_bSet_Mode is on and switched off
    /// whenever set mode ends.
    /// </summary>
    public UISprite[] m_Choice_Img;        
    public GameObject m_Slot_Item;        
    /// <summary>
    /// Highlight for the skill-list entry at m_View_Skill; every path that changes the selection
    /// clears all eight before enabling one.
    /// </summary>
    public UISprite[] m_Slot_Skill_Select;    
    public GameObject m_Slot_CharData;
    private bool m_ClickCharData = false;
    public UILabel User_Name;    
    public UILabel HP_CountLabel;                        
    public UILabel MP_CountLabel;                        
    
    private CameraCtrl CharCamera = null;    
    public UISprite BtnText;    
    /// <summary>
    /// One row per skill key, limited to the weapon tab and chosen by SetSkillList; m_View_Skill
    /// and the eight icon arrays index into it.
    /// </summary>
    public List<Character_SkillLearnData> m_CharSkillList = new List<Character_SkillLearnData>();    
    /// <summary>
    /// Every learn-template row for the job, possibly several per key; the counting loops treat a
    /// change of int_KeyTID between neighbouring rows as a new skill, so rows of one key are
    /// expected to sit together.
    /// </summary>
    public List<Character_SkillLearnData> m_SkillList = new List<Character_SkillLearnData>();
    /// <summary>
    /// Quick slot number from the clicked SkillDataSlot.My_Num, counted from 1, so m_Select_Img is
    /// indexed with m_Select_Slot - 1.
    /// </summary>
    private int m_Select_Slot = 1;     
    /// <summary>
    /// Index of the viewed skill; it is not reset by Open, so reopening the window shows the skill
    /// viewed last.
    /// </summary>
    private int m_View_Skill = 0;     
    /// <summary>
    /// True between OnSetQuick and the next quick-slot click, which then assigns the viewed skill
    /// to that slot.
    /// </summary>
    private bool m_bSet_Mode = false;    
    /// <summary>
    /// Time of the last blink toggle, set first in Start.
    /// </summary>
    private float Time_Bk;    
    
    public CustomUILabel m_UICharacterLabel = null;
    public CustomUILabel m_UIHomeLabel = null;
    public OPENTYPE m_eOpenType = OPENTYPE.OPENSTORE;		
    
    /// <summary>
    /// Releases references when the object is destroyed; the loops expect the six-slot arrays to
    /// hold at least six elements and the eight-entry arrays at least eight.
    /// </summary>
    void OnDestroy() {
        this.m_CharSkillList = null;
        this.m_Skill_Explanation = null;
        
        for ( int i = 0; i < 6; i++ )
        {
            this.Slot_Data[i] = null;
            this.m_Select_Img[i] = null;
        }
        
        for ( int i = 0; i < 8; i++ )
        {
            this.m_Slot_Skill_Select[i] = null;
            this.m_Select_Skill[i] = null;
        }
        
        this.m_SkillDraggablePanel = null;
        this.HP_CountLabel = null;
        this.MP_CountLabel = null;
        this.User_Name = null;
        this.m_Slot_Item = null;
        this.m_Slot_CharData = null;
        this.CharCamera = null;
        this.BtnText = null;
    }    
    // Update is called once per frame
    void Update () 
    {        
        // Toggles every half second: with Time_Bk at 10.0 the check first passes near 10.5, the
        // markers flip and the timer restarts, giving about one second per on-off cycle.
        if((Time.time - Time_Bk) > 0.5f) {
            // All markers are switched off together when set mode ends, so toggling each one
            // separately keeps them in step.
            if(m_bSet_Mode) {
                for(int i = 0;i < 6;i++) {
                    this.m_Choice_Img[i].enabled = !this.m_Choice_Img[i].enabled;
                }
            }            
            // The timer restarts even outside set mode, so the first blink after OnSetQuick comes
            // at most half a second later.
            Time_Bk = Time.time;
        }
    }    
    // 시작..
    void Start()
    {
        // 비활 성화..
        gameObject.SetActiveRecursively( false );           
        
        // The window and the character camera start hidden; Open(true) shows them.
        this.CharCamera = CameraMgr.instance.GetCamera( "CharCamera" );        
        if( this.CharCamera != null )
        { 
            this.CharCamera.transform.gameObject.SetActiveRecursively( false );
        }

        // Clears every selection highlight and blink marker so nothing shows until Open sets the
        // current selection.
        for(int i = 0;i < 8;i++) {
            this.m_Select_Skill[i].enabled = false;
            this.m_Slot_Skill_Select[i].enabled = false;    
        }

        for(int i = 0;i < 6;i++) {
            this.m_Select_Img[i].enabled = false;    
            this.m_Choice_Img[i].enabled = false;
        }
        Time_Bk = Time.time;
        
        // Fills the two fixed labels from the message table by ID.
        m_UICharacterLabel.text = MessageStringManager.instance.FindMessageText( 199001 );
        m_UIHomeLabel.text = MessageStringManager.instance.FindMessageText( 199002 );
    }
    // 열고..
    public void Open(bool flg)
    {
        // SetSkillList must run before SetSkillIcon and the preview, because both index
        // m_CharSkillList, which it rebuilds.
        SetSkillList();
        SetSkillIcon();        
        this.tempSkillSlot.enabled = false;
        this.tempSkillSlot.SetSkillData(m_CharSkillList[m_View_Skill]);
        this.tempSkillSlot.CreateActiveSkillSlot(true);        
        SetSkillHelp(m_View_Skill);
        
        // The old clone is removed on both opening and closing; on opening, init creates a fresh
        // one for the current character.
        DeleteAvatar();
        
        // 화성화..
        gameObject.SetActiveRecursively( flg ); 
        
        this.CharCamera = CameraMgr.instance.GetCamera( "CharCamera" );
        
        
        if( flg )
        {
            // Avatar, name, potion counts and icons are only refreshed when the window becomes
            // visible.
            init ();
            
            if( this.CharCamera != null )
            { 
                this.CharCamera.transform.gameObject.SetActiveRecursively( true );
            }  
            
            this.m_Skill_Explanation.enabled = true;

            // During the ready tutorial, opening this window moves the tutorial to its skill-scene
            // section.
            if( GameTutorialManager.ActiveSingleton() )
            {                
                if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial )
                {
                    GameTutorialManager.instance.SetCurrentReadySection( GameTutorialManager.eReadyTutorialSection.eReadyTutorialSection_SkillScene );
                }
            }                  
        }
        else
        { 
            if( this.CharCamera != null )
            { 
                this.CharCamera.transform.gameObject.SetActiveRecursively( false );
            }
            
            this.m_Skill_Explanation.enabled = false;
        }
        
        // Re-marks the quick slot that holds the viewed skill: a match in slot 3 enables
        // m_Select_Img[2], and only the first matching slot is marked.
        long CharNo = RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN;
        List<TQuickSlot> tempQuickSlot = QuickSlotMgr.instance.FindQuickSlotContainer( CharNo );
        for(int i = 0;i < 8;i++) {
            this.m_Slot_Skill_Select[i].enabled = false;
        }
        for(int i = 0;i < 6;i++) {
            this.m_Select_Img[i].enabled = false;
        }
        foreach(TQuickSlot i in tempQuickSlot) {
            if(this.m_CharSkillList[m_View_Skill].int_KeyTID == i.m_llValue) {
                this.m_Select_Img[i.m_cIndex - 1].enabled = true;
                break;
            }
        }
        this.m_Slot_Skill_Select[m_View_Skill].enabled = true;        
        this.tempSkillSlot.enabled = false;
        this.tempSkillSlot.SetSkillData(m_CharSkillList[m_View_Skill]);
        this.tempSkillSlot.CreateActiveSkillSlot(true);
        SetSkillHelp(m_View_Skill);     
        // Opening or closing always leaves set mode, so a half-finished assignment is dropped.
        for(int i = 0;i < 6;i++) {
            this.m_Choice_Img[i].enabled = false;
        }
        this.m_bSet_Mode = false;
        // If the ready panel exists, its costume checkbox state is passed to
        // ObjectMgr.CheckCostum.
        Ready_For_Game tempGame = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
        if( tempGame != null ) {
            ObjectMgr.instance.CheckCostum( tempGame.CharInfo.m_CostumeSlot.m_CheckBox );                                                
        }        
    }
    
    //초기화..
    private void init()
    {               
        CreateAvatar();
        
        SetUserName();
        
        PotionCountLabel();
        
        SetSkillIcon();        
    }
    
    private void CreateAvatar()
    {
        // Clones the selected character and places it under the GUI link object; if the link
        // object is missing, the clone is made but not placed.
        CAvatar ownerAvatar = ObjectMgr.instance.CreateCloneAvatar( RegistrationCharacterManager.instance.m_CurSelectCharData );
        
        // 연결..
        Transform windows = GUIMgr.instance.m_LinkObject.transform;
        
        if(windows != null)
        {
            ownerAvatar.GetOwnerRuntimeObjectData().transform.parent					= windows;
            // Fixed local offset and scale inside the window, turned 180 degrees about the Y axis;
            // gravity is switched off so the clone stays where it is put.
            ownerAvatar.GetOwnerRuntimeObjectData().transform.localPosition				= new Vector3(20f, 0f, -930f);
            ownerAvatar.GetOwnerRuntimeObjectData().transform.localScale				= new Vector3(190f, 190f, 190f);
            ownerAvatar.GetOwnerRuntimeObjectData().transform.localRotation				= Quaternion.AngleAxis(180, new Vector3(0.0f, 1.0f, 0.0f));
            
            ownerAvatar.GetOwnerRuntimeObjectData().IsUseGravity = USE_GRAVITY.NOT_USE;
            
            // The clone and all its children take the link object's layer, so they fall under the
            // same layer-based culling as the window.
            this.SetLayerRecursively(ownerAvatar.GetOwnerRuntimeObjectData().gameObject, windows.gameObject.layer);
        }
    }
    
    /// <summary>
    /// Depth-first walk that gives obj and each descendant newLayer, passing over null entries.
    /// </summary>
    private void SetLayerRecursively(GameObject obj, int newLayer)
    {
        if(null == obj)
        {
            return;     
        }
        
        obj.layer = newLayer;
        
        foreach(Transform child in obj.transform)
        {
            if(null == child)
            {
                continue;       
            }
            SetLayerRecursively(child.gameObject, newLayer);
        }
    }

    private void DeleteAvatar()
    {
        // ObjectMgr tracks the clone, so no handle is kept here.
        ObjectMgr.instance.DeleteCloneAvater();
    }
    
    private void SetUserName()
    {
        string usernam = DataMgr.instance.m_MyInfo.GetUserName();
        
        // Names longer than nine characters are cut: a twelve-character name keeps its first nine
        // characters followed by "..".
        if( usernam.Length > 9 )
        {
            usernam = usernam.Substring(0, 9) + "..";
        }
        
        // NGUI colour markup: the level text is drawn in the hex colour in brackets, and "[-]"
        // returns to the label's own colour for the name.
        User_Name.text = "[F4EA74]Lv " + RegistrationCharacterManager.instance.m_CurSelectCharData.level.ToString() + "[-] " + usernam;
    }
    
    public int FriendWeight()
    {
        return 0;
    }   
    /// <summary>
    /// Num is a zero-based skill-group index in m_SkillList. With Flag 0 it returns the row where
    /// that group starts; otherwise it returns Num - 1. For keys [5,5,7,7,9] and Num 2, the key
    /// changes at row 2 (View 1) and at row 4 (View 2), so it returns 4 with Flag 0 and 1
    /// otherwise. Row 0 is read before Num is checked, so the list must not be empty. If Num is
    /// past the last group, the row count is returned.
    /// </summary>
    private int Get_Skill_KeyTID(int Num,int Flag)
    {
        int Get_KeyIndex = 0;
        int View_KeyIndex = 0;
        int KeyTID = this.m_SkillList[0].int_KeyTID;
        if(Num == 0) {
            return Get_KeyIndex;
        }
        foreach(Character_SkillLearnData i in this.m_SkillList) {
            if(KeyTID != i.int_KeyTID) {
                View_KeyIndex++;
                KeyTID = i.int_KeyTID;
                if(View_KeyIndex == Num) {
                    break;
                }
            }
            Get_KeyIndex++;
        }
        if(Flag == 0) {
            return Get_KeyIndex;
        }
        return View_KeyIndex - 1;
    }
    void OnStartGame( GameObject go )
    {
        // In the ready tutorial, only buttons that have a CheckTouchButton child react; the other
        // handlers use the same gate.
        if( GameTutorialManager.ActiveSingleton() )
        {
            if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial )
            {
                GameObject touchobj = Util.FindChildObjectFromParent( go, "CheckTouchButton" );
                if( touchobj == null )
                {
                    return;
                }                
            }
        }        
        
        // Starting is only possible after joining a waiting room.
        if( PartyMgr.instance.IsJoinedWaitRoom() == false )
        {
            return;
        }
        
        //인벤팅토리의 아이템 갯수가 인벤토리의 전체 갯수보다 5개 이상 작으면 안들어간다.

        int invenslotcount			= 80;
        int cur_equip_item			= ItemProcessManager.instance.InventoryItemContainer.Count;		
        
        // Free inventory space: with 80 slots and 77 items the value is 3, and if that is below
        // ClientGameDefine.DUNGEON_SELECT_INVEN_CHECK a two-button warning is shown instead of the
        // map.
        int temp					= (invenslotcount - cur_equip_item);

        if( temp < ClientGameDefine.DUNGEON_SELECT_INVEN_CHECK )
        {
            // The free-slot count is put into the warning text through string.Format.
            string msg = string.Format(MessageStringManager.instance.FindMessageText(103143), temp);
            GUIMessageBoxElementAddMessageString msgData = new GUIMessageBoxElementAddMessageString();	
            msgData.m_Type					= GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
            msgData.m_DelayTime				= 0.0f;
            msgData.m_TitleMessageID		= 103142;
            // Names of the handlers for the two buttons, paired with m_DataObject, which is this
            // window's object.
            msgData.m_LeftFuncName			= "OnOpenInventory";
            msgData.m_RightFuncName			= "OnSelectDungeon";		
            msgData.m_TimeEndFuncName		= string.Empty;          
            msgData.m_MessageString			= msg;
            msgData.m_DataObject			= this.gameObject;
            NGUIMgr.OpenMessageBox(msgData);      
            
            return;
        }
        else
        {
            // Enough space: the bottom menu opens the stage-select map.
            GUIBottomMenuBar tempBar = NGUIMgr.instance.FindUIComponent( "GUIBottomMenuBar" ) as GUIBottomMenuBar;
            if( tempBar != null )
            {
                tempBar.OpenDialog( OPEN_DIALOG_TYPE.STAGESELECTMAP );
            }            
        }
        
    }
    void OnSetQuick(GameObject go)
    {        
        //////////////////////////////////////////////////////////////////////////////////////////////////
        // 소리..(버튼음)
        SoundMgr.instance.UISoundPlay( 2001 );
        
        if( GameTutorialManager.ActiveSingleton() )
        {
            if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial )
            {
                GameObject touchobj = Util.FindChildObjectFromParent( go, "CheckTouchButton" );
                if( touchobj == null )
                {
                    return;
                }
                
                GameTutorialManager.instance.SetReadyIndicateButtonCheck( GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectQuckSlotButton );
            }
        }        
        
        // Set mode is only entered for a learned skill; if the viewed skill is not learned, the
        // click just plays its sound.
        if(m_View_Skill < 0) {
            return;
        }
        CSkill tempSkill = SkillDataMgr.instance.FindLearnSkillByKeyID( RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, m_CharSkillList[m_View_Skill].int_KeyTID );
        if(tempSkill != null) {
            m_bSet_Mode = true;
        }        
    }        
    /// <summary>
    /// For each of the first six list entries the character has learned, the skill counts as placed
    /// if slot i + 1 is taken or the skill already sits in any slot; only an unplaced skill gets a
    /// TQuickSlot built for slot i + 1.
    /// </summary>
    private void Set_Skill()
    {
        long CharNo = RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN;
        List<TQuickSlot> tempQuickSlot = QuickSlotMgr.instance.FindQuickSlotContainer( CharNo );
        for(int i = 0;i < 6;i++) {
            CSkill tempSkill = SkillDataMgr.instance.FindLearnSkillByKeyID( RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, m_CharSkillList[i].int_KeyTID );
            if(tempSkill != null) {                
                bool Chk_Skill = false;
                foreach(TQuickSlot j in tempQuickSlot) {
                    if(j.m_cIndex == (i + 1) || tempSkill.m_nKeyID == j.m_llValue) {
                        Chk_Skill = true;
                    }                    
                }
                if(Chk_Skill == false) {                
                    TQuickSlot NewSlot = new TQuickSlot();
                    NewSlot.m_cType = (sbyte)SLOT_ITEM_TYPE.SLOT_TYPE_SKILL;
                    NewSlot.m_llValue = tempSkill.m_nKeyID;
                    NewSlot.m_cIndex = (sbyte)(i + 1);
                }                
            }
        }
    }    
    
    /// <summary>
    /// Handles a click on one of the eight skill-list entries; the clicked object's
    /// Equip_Skill.My_Num becomes m_View_Skill.
    /// </summary>
    private void ClickSlot(GameObject go)
    {                
        // 소리..(버튼음)
        SoundMgr.instance.UISoundPlay( 2010 );        

        if( GameTutorialManager.ActiveSingleton() )
        {
            if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial )
            {
                GameObject touchobj = Util.FindChildObjectFromParent( go, "CheckTouchButton" );
                if( touchobj == null )
                {
                    return;
                }
            }
        }                
        
        long CharNo = RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN;
        List<TQuickSlot> tempQuickSlot = QuickSlotMgr.instance.FindQuickSlotContainer( CharNo );        
        // Clears all highlights first so that only the new selection stays marked.
        for(int i = 0;i < 8;i++) {
            this.m_Slot_Skill_Select[i].enabled = false;
        }
        for(int i = 0;i < 6;i++) {
            this.m_Select_Img[i].enabled = false;
        }

        Equip_Skill EquipSkill = go.GetComponent<Equip_Skill>();
        this.m_View_Skill = EquipSkill.My_Num;
        // Marks the quick slot that already holds the newly viewed skill, if there is one.
        foreach(TQuickSlot i in tempQuickSlot) {
            if(this.m_CharSkillList[m_View_Skill].int_KeyTID == i.m_llValue) {
                this.m_Select_Img[i.m_cIndex - 1].enabled = true;
                break;
            }
        }
        this.m_Slot_Skill_Select[m_View_Skill].enabled = true;        
        this.tempSkillSlot.enabled = false;
        this.tempSkillSlot.SetSkillData(m_CharSkillList[m_View_Skill]);
        this.tempSkillSlot.CreateActiveSkillSlot(true);
        SetSkillHelp(this.m_View_Skill);
        // 선택초기화..
        for(int i = 0;i < 6;i++) {
            this.m_Choice_Img[i].enabled = false;
        }
        // Choosing another skill cancels a pending assignment.
        this.m_bSet_Mode = false;
    }    
    
    /// <summary>
    /// Handles a quick-slot click in two ways. In set mode it asks for the viewed skill to be put
    /// into the clicked slot. Otherwise it looks up the skill in that slot and makes it the viewed
    /// skill.
    /// </summary>
    private void Click_Quick_Slot(GameObject go)
    {
        // 소리..(버튼음)
        SoundMgr.instance.UISoundPlay( 2010 );
        
        long CharNo = RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN;
        List<TQuickSlot> tempQuickSlot = QuickSlotMgr.instance.FindQuickSlotContainer( CharNo );                
        // Quick-slot highlights are cleared first; the branches below mark the clicked slot again.
        for(int i = 0;i < 6;i++) {
            this.m_Select_Img[i].enabled = false;            
        }
        if(m_bSet_Mode) {
            if( GameTutorialManager.ActiveSingleton() )
            {
                if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial )
                {
                    GameObject touchobj = Util.FindChildObjectFromParent( go, "CheckTouchButton" );
                    if( touchobj == null )
                    {
                        return;
                    }
                    
                    GameTutorialManager.instance.SetReadyIndicateButtonCheck( GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_InvenSlotButton );
                }
            }
            
            // My_Num counts from 1, so slot 1 lights m_Select_Img[0].
            SkillDataSlot tempSkill = go.GetComponent<SkillDataSlot>();
            this.m_Select_Slot = tempSkill.My_Num;

			this.m_Select_Img[m_Select_Slot - 1].enabled = true;
            if(m_Select_Slot > -1) {               
                int TempView = -1;
                // Looks for the viewed key in the full template list; the request is only sent if
                // the key is found there, and it carries that key and the clicked slot number.
                foreach(Character_SkillLearnData i in m_SkillList) {
                    if(this.m_CharSkillList[this.m_View_Skill].int_KeyTID == i.int_KeyTID) {
                        TempView = m_SkillList.IndexOf(i);
                        break;
                    }
                }
                if(TempView > -1) {
                    TQuickSlot NewSlot = new TQuickSlot();
                    NewSlot.m_cType = (sbyte)SLOT_ITEM_TYPE.SLOT_TYPE_SKILL;
                    NewSlot.m_llValue = m_SkillList[TempView].int_KeyTID;
                    NewSlot.m_cIndex = (sbyte)m_Select_Slot;                    
                    // Only a request is sent here; the local quick-slot list is not changed in
                    // this method.
                    MessageGenerator.instance.ReqQuickSlot( NewSlot );                
                }
            }
            for(int i = 0;i < 6;i++) {
                this.m_Choice_Img[i].enabled = false;
            }
            this.m_bSet_Mode = false;
        }
        else {            
            // View path: finds the skill held by the clicked slot and selects it in the skill
            // list.
            SkillDataSlot tempSkill = go.GetComponent<SkillDataSlot>();
            this.m_Select_Slot = tempSkill.My_Num;
            int KeyNum = 0;
            int TKeyTID = this.m_SkillList[0].int_KeyTID;
            foreach(Character_SkillLearnData i in m_SkillList) {
                bool Chk_Sw = false;
                TQuickSlot tempCheck = null;
                if(TKeyTID != i.int_KeyTID) {
                    KeyNum++;
                    TKeyTID = i.int_KeyTID;
                }
                foreach(TQuickSlot k in tempQuickSlot) {
                    // Finds the quick-slot entry for the clicked slot; if there is none, the
                    // method returns at once, with no quick slot highlighted and the list
                    // selection left as it was.
                    if(k.m_cIndex == m_Select_Slot) {
                        tempCheck = k;
                        Chk_Sw = true;
                        break;
                    }
                }
                if(Chk_Sw) {
                    int CheckNum = 0;
                    // CheckNum is the position of the first quick-slot entry whose value equals
                    // the clicked slot's value, so tempQuickSlot[CheckNum] holds the same skill
                    // key.
                    foreach(TQuickSlot k in tempQuickSlot) {
                        if(tempCheck.m_llValue == k.m_llValue) {
                            break;;
                        }
                        CheckNum++;
                    }
                    // Runs once the walk reaches a template row of that key; the first of the
                    // eight list entries that is learned and has that key becomes m_View_Skill,
                    // and the outer walk stops.
                    if(i.int_KeyTID == tempQuickSlot[CheckNum].m_llValue) {                        

                        for(int j = 0;j < 8;j++) {
                            this.m_Slot_Skill_Select[j].enabled = false;
                        }                        
                        for(int j = 0;j < 8;j++) {
                            CSkill tempSkill01 = SkillDataMgr.instance.FindLearnSkillByKeyID( RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, m_CharSkillList[j].int_KeyTID );
                            if(tempSkill01 != null) {
                                if(m_CharSkillList[j].int_KeyTID == tempQuickSlot[CheckNum].m_llValue) {
                                    m_View_Skill = j;
                                    this.m_Slot_Skill_Select[j].enabled = true;
                                    break;
                                }                            
                            }
                        }
                        break;
                    }
                }
                else {
                    return;
                }
            }

            // If no row matched, m_View_Skill stays as it was and only the clicked slot and the
            // old selection are marked.
            this.m_Select_Img[m_Select_Slot - 1].enabled = true;
            this.m_Slot_Skill_Select[m_View_Skill].enabled = true;
            this.tempSkillSlot.enabled = false;
            this.tempSkillSlot.SetSkillData(m_CharSkillList[m_View_Skill]);
            this.tempSkillSlot.CreateActiveSkillSlot(true);
            SetSkillHelp(this.m_View_Skill);            
        }        
    }        
    
    private void PotionCountLabel()
    {
        HP_CountLabel.text = HPItemCount().ToString();
        MP_CountLabel.text = MPItemCount().ToString();
    }
    
    /// <summary>
    /// Returns the stack count of the item in quick slot QUICKSLOT_11, or 0 when that slot is empty
    /// or its item is not found; if several entries match, the last one wins.
    /// </summary>
    private int HPItemCount()
    {
        int count = 0;
        List<TQuickSlot> tempQuickSlot =  QuickSlotMgr.instance.FindQuickSlotContainer( RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN );
        foreach( TQuickSlot p in tempQuickSlot )
        {
            if(p.m_cIndex == (int)eSLOT_NUMBER.QUICKSLOT_11)
            {
                CItem tempItem = ItemProcessManager.instance.FindItem( p.m_llValue );
                if( tempItem != null ) {
                    count = tempItem.m_sItemCount;
                }
            }
        }
        return count;
    }
    
    /// <summary>
    /// Same as HPItemCount but for QUICKSLOT_12.
    /// </summary>
    private int MPItemCount()
    {
        int count = 0;
        List<TQuickSlot> tempQuickSlot =  QuickSlotMgr.instance.FindQuickSlotContainer( RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN );
        foreach( TQuickSlot p in tempQuickSlot )
        {
            if(p.m_cIndex == (int)eSLOT_NUMBER.QUICKSLOT_12)
            {
                CItem tempItem = ItemProcessManager.instance.FindItem( p.m_llValue );
                if( tempItem != null ) {
                    count = tempItem.m_sItemCount;
                }
            }
        }
        return count;
    }
    
    void ClickCloseWindow(GameObject go)
    {
        // 소리..(버튼음)
        SoundMgr.instance.UISoundPlay( 2003 );

        if( GameTutorialManager.ActiveSingleton() )
        {
            if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial )
            {
                GameObject touchobj = Util.FindChildObjectFromParent( go, "CheckTouchButton" );
                if( touchobj == null )
                {
                    return;
                }
            }
        }                
        
        // Closes the window and opens the character-info dialog from the bottom menu.
        CloseSkillMenu(false);
        GUIBottomMenuBar tempBar = NGUIMgr.instance.FindUIComponent( "GUIBottomMenuBar" ) as GUIBottomMenuBar;
        tempBar.OpenDialog( OPEN_DIALOG_TYPE.CHARINFO );
    }        
    
    void ClickInventroy(GameObject go)
    {        
        // 소리..(버튼음)
        SoundMgr.instance.UISoundPlay( 2000 );
        
        if( GameTutorialManager.ActiveSingleton() )
        {
            if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial )
            {
                GameObject touchobj = Util.FindChildObjectFromParent( go, "CheckTouchButton" );
                if( touchobj == null )
                {
                    return;
                }
                
                GameTutorialManager.instance.SetReadyIndicateButtonCheck( GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_StartInvenButton );
            }
        }
        
        // The clone avatar is removed before the inventory opens; the window itself is not closed
        // here.
        DeleteAvatar();
        
        GUIBottomMenuBar tempBar = NGUIMgr.instance.FindUIComponent( "GUIBottomMenuBar" ) as GUIBottomMenuBar;
        tempBar.OpenDialog( OPEN_DIALOG_TYPE.INVENTROY );
    }
    
    private void ClickStoreMenu()
    {        
        // 소리..(버튼음)
        SoundMgr.instance.UISoundPlay( 2000 );
        
        if( GameTutorialManager.ActiveSingleton() )
        {
            if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial )
            {
                // The shop cannot be opened at all during the ready tutorial.
                return;
            }
        }        
        
        GUIBottomMenuBar tempBar = NGUIMgr.instance.FindUIComponent( "GUIBottomMenuBar" ) as GUIBottomMenuBar;
        tempBar.OpenDialog( OPEN_DIALOG_TYPE.SHOP );
    }
    
    private void ClickSkillMenu()
    {       
        // 소리..(버튼음)
        SoundMgr.instance.UISoundPlay( 2000 );
        
        Util.DebugLog("ClickSkill is ok");
    }    

    /// <summary>
    /// Closes or opens the instance registered under "Skill_Window_Ui", not this object itself;
    /// Open(false) still rebuilds the lists and the preview before hiding.
    /// </summary>
    private void CloseSkillMenu( bool Value )
    {
        Skill_Window_Ui tempSkill = NGUIMgr.instance.FindUIComponent( "Skill_Window_Ui" ) as Skill_Window_Ui;
        if( tempSkill == null )
        {
            Debug.LogError( "Skill_Window_Ui == null" );
            return;
        }
        
        tempSkill.Open( Value );
    }
    
    /// <summary>
    /// Takes components from 0 to 255: (255, 128, 0) becomes r 1, g about 0.502, b 0, with alpha 1;
    /// a null label is ignored.
    /// </summary>
    private void SetLabel( UILabel pUILabel, float Red, float Green, float Blue )
    {
        if( pUILabel != null )
        {
            Color labelColor = new Color();
            labelColor.r = Red / 255;
            labelColor.g = Green / 255;
            labelColor.b = Blue / 255;
            labelColor.a = 1;
            
            pUILabel.color = labelColor;
        }
    }
    
    /// <summary>
    /// Each call flips the character-data panel between shown and hidden; m_ClickCharData mirrors
    /// its state.
    /// </summary>
    private void ClickCharData()
    {
        if ( !m_ClickCharData )
        {
            this.m_Slot_CharData.SetActiveRecursively( true );
            
            this.m_ClickCharData = true;
        }
        else
        {
            this.m_Slot_CharData.SetActiveRecursively( false );
            
            this.m_ClickCharData = false;
        }
    }
    
    /// <summary>
    /// Rebuilds m_CharSkillList and the six quick-slot widgets. First every widget is cleared. Then
    /// one template row per key is picked. Then slotted learned skills are drawn with their reached
    /// level. Finally each empty slot is filled with the list entry at the same index.
    /// </summary>
    public void SetSkillList()
    {
        long CharNo = RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN;
        int JobID = RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID();
        int CheckTID = 0;
        
        this.m_CharSkillList.Clear();
        
        // The job's template rows; their order decides which row of each key is examined first.
        this.m_SkillList = Character_SkillLearnDataManager.instance.GetTemplateDataOfJobID( JobID );
        List<TQuickSlot> tempQuickSlot = QuickSlotMgr.instance.FindQuickSlotContainer( CharNo );
        for(int i = 0;i < 6;i++) {
            this.Slot_Data[i].m_Slot_Skill.enabled = false;
            this.Slot_Data[i].CreateDataSlot( string.Empty, 0 );
        }
        int AI_Num = 0;
        int MaxLevel = 0;
        // CheckTID starts at 0, so rows with key 0 count as already seen and are never picked.
        foreach(Character_SkillLearnData i in m_SkillList) {
            if(CheckTID != i.int_KeyTID) {
                CSkill tempSkill = SkillDataMgr.instance.FindLearnSkillByKeyID( CharNo, i.int_KeyTID );
                for(int j = 0;j < (int)SKILL_WEAPON_TYPE_GROUP.MAX;j++)
                {
                    // MaxLevel is the highest level Is_Get_Skill reports over all weapon groups
                    // for this key.
                    int tempLevel = ItemProcessManager.instance.Is_Get_Skill( CharNo, i.int_KeyTID, j );
                    if( tempLevel > MaxLevel )
                    {
                        MaxLevel = tempLevel;
                    }
                }
                
                if(tempSkill != null) {
                    // For a learned skill, rows below the reached level are skipped without
                    // setting CheckTID, so the next row of the key is tried. With rows at levels
                    // 1, 2 and 3 and MaxLevel 2, level 1 is skipped, level 2 is picked, and level
                    // 3 is passed over as the same key. If every row is below MaxLevel, the key is
                    // never added.
                    if( MaxLevel > i.int_SkillLevel )
                    {
                        continue;
                    }
                    
                    // Only weapon-tab rows are listed, but CheckTID is still set, so the other
                    // rows of a non-weapon key are passed over too.
                    if( i.int_SkillTapTID == (int)SKILL_TAP_TYPE.WEAPON )
                    {
                        m_CharSkillList.Add(i);
                    }
                    
                    CheckTID = i.int_KeyTID;
                    MaxLevel = 0;
                }
                else {
                    // An unlearned skill takes the first row of its key.
                    if(i.int_SkillTapTID == (int)SKILL_TAP_TYPE.WEAPON)
                    {
                        m_CharSkillList.Add(i);
                    }
                    CheckTID = i.int_KeyTID;
                    MaxLevel = 0;
                }            
            }            
        }      
        
        foreach(TQuickSlot i in tempQuickSlot) {
            CSkill tempSkill = SkillDataMgr.instance.FindLearnSkillByKeyID( CharNo, (int)i.m_llValue );
            if(tempSkill == null) {
                
            }
            else {
                MaxLevel = 0;
                Character_SkillLearnData temp = null;
                
                // m_cIndex counts from 1; skill slots must use indices 1 to 6 to fit Slot_Data.
                int Index = i.m_cIndex - 1;
                for(int j = 0;j < (int)SKILL_WEAPON_TYPE_GROUP.MAX;j++)
                {
                    int tempLevel = ItemProcessManager.instance.Is_Get_Skill( CharNo, tempSkill.m_nKeyID, j );
                    if( tempLevel > MaxLevel )
                    {
                        MaxLevel = tempLevel;
                    }
                }
                foreach(Character_SkillLearnData j in m_CharSkillList) {
                    if(tempSkill.m_nKeyID == j.int_KeyTID) {
                        temp = j;
                        // Writes the reached level into the list entry object, which m_SkillList
                        // also holds, so SetSkillHelp later uses this level.
                        temp.int_SkillLevel = MaxLevel;
                        break;
                    }
                }
                
                if(temp == null) {
                    continue;
                }
                this.Slot_Data[Index].CreateDataSlot( temp.text_SkillName, temp.int_SkillLevel );
                
                // Learned skills whose template level is above 0 get the normal icon; otherwise
                // the slot sprite stays off and the last loop fills it.
                if(tempSkill.m_SkillTemplate.int_SkillLevel > 0) {
                    this.Slot_Data[Index].m_Slot_Skill.enabled = true;                            
                    // 스킬 독립 처리
                    CreateIconImage(temp.text_IconAtlasesName, temp.text_IconAtlasesBaseName + "_Q", this.Slot_Data[Index].m_Slot_Skill);                    
                    this.Slot_Data[Index].m_Slot_Skill.transform.localScale = new Vector3(46f, 46f, 1f);                    
                }
                else {
                    this.Slot_Data[Index].m_Slot_Skill.enabled = false;
                }
                AI_Num++;                
            }
        }
        // Each slot still without an icon shows the list entry at the same index at level 0, with
        // the "_u" sprite also used for unlearned skills, so m_CharSkillList needs at least six
        // entries.
        for(int j = 0;j < 6;j++) {
            if(!(this.Slot_Data[j].m_Slot_Skill.enabled)) {
                this.Slot_Data[j].m_Slot_Skill.enabled = true;                
                this.Slot_Data[j].CreateDataSlot(this.m_CharSkillList[j].text_SkillName, 0);
                CreateIconImage(this.m_CharSkillList[j].text_IconAtlasesName + "_u", this.m_CharSkillList[j].text_IconAtlasesBaseName + "_Q", this.Slot_Data[j].m_Slot_Skill);                                
                this.Slot_Data[j].m_Slot_Skill.transform.localScale = new Vector3(46f, 46f, 1f);                                
            }
        }
    }
    
    /// <summary>
    /// Draws all eight list icons, using the "_u" sprite for unlearned skills. For the first six, a
    /// learned skill found in no quick slot whose widget has Is_Use false is requested for slot i +
    /// 1.
    /// </summary>
    public void SetSkillIcon()
    {
        List<TQuickSlot> tempQuickSlot = QuickSlotMgr.instance.FindQuickSlotContainer( RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN );
        for(int i = 0;i < 8;i++) {            
            this.m_Select_Skill[i].enabled = true;
            CSkill tempSkill = SkillDataMgr.instance.FindLearnSkillByKeyID( RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, m_CharSkillList[i].int_KeyTID );
            if(tempSkill == null) {
                CreateIconImage(this.m_CharSkillList[i].text_IconAtlasesName + "_u", this.m_CharSkillList[i].text_IconAtlasesBaseName + "_Q", this.m_Select_Skill[i]);
            }
            else {
                CreateIconImage(this.m_CharSkillList[i].text_IconAtlasesName, this.m_CharSkillList[i].text_IconAtlasesBaseName + "_Q", this.m_Select_Skill[i]);
            }
            // Set after CreateIconImage, so this 46 by 46 scale replaces the size MakePixelPerfect
            // gave the sprite.
            this.m_Select_Skill[i].transform.localScale = new Vector3(46f, 46f, 1f);
            if(i < 6) {
                bool Chk_Slted = true;
                if(this.Slot_Data[i].Is_Use == false && tempSkill != null) {
                    foreach(TQuickSlot k in tempQuickSlot) {
                        if(k.m_llValue == tempSkill.m_nKeyID) {
                            Chk_Slted = false;
                            break;;
                        }
                    }
                    if(Chk_Slted) {                        
                        TQuickSlot NewSlot = new TQuickSlot();
                        NewSlot.m_cType = (sbyte)SLOT_ITEM_TYPE.SLOT_TYPE_SKILL;
                        NewSlot.m_llValue = tempSkill.m_nKeyID;
                        NewSlot.m_cIndex = (sbyte)(i + 1);                    
                        MessageGenerator.instance.ReqQuickSlot( NewSlot );
                    }
                }
            }
        }
        
    }
    
    /// <summary>
    /// Points the sprite at the atlas found under AtlasName and sets ImageName only if that atlas
    /// contains it; on an empty argument it logs and leaves the sprite unchanged.
    /// </summary>
    private void CreateIconImage(string ImageName, string AtlasName, UISprite tempUISprite)
    {
        if(tempUISprite == null)
        {
            Debug.LogError( "tempUISprite is null" );
            return;
        }
        
        if(string.IsNullOrEmpty(ImageName) == true)
        {
            Debug.LogError( "ImageName is null" );
            return;
        }
        if(string.IsNullOrEmpty( AtlasName ) == true)
        {
            Debug.LogError( "AtlasName is null" );
            return;
        }  
        
        GameObject tempIconPrefabList = IconPrefabManager.instance.GetIconPrefabObject( AtlasName );
        
        UISprite sprite = tempUISprite.gameObject.GetComponent<UISprite>();
        if(sprite != null)
        {			
            UIAtlas atlas = tempIconPrefabList.GetComponent<UIAtlas>();
            
            sprite.atlas = atlas;
            
            if(sprite.atlas != null)
            {
                UIAtlas.Sprite iconsprite = sprite.atlas.GetSprite( ImageName );
                
                if( iconsprite != null)
                {
                    sprite.spriteName = ImageName;
                    // NGUI sizes the sprite to the sprite's pixel size; callers set their own
                    // scale afterwards.
                    sprite.MakePixelPerfect();
                }
                else
                {
                    Debug.LogError ("pSprtie is null" );
                }
            }
        }
    }
    
    /// <summary>
    /// Fills the description, cooldown, MP and attack labels for m_CharSkillList[Num]. The level
    /// comes from the list entry, which SetSkillList may have raised to the reached level.
    /// </summary>
    private void SetSkillHelp(int Num)
    {        
        string tempCString = "None";

        CAvatar tempAvatar = RegistrationCharacterManager.instance.m_CurSelectCharData;
        if(tempAvatar == null) {
            Util.DebugLog("No Avatar!!!");
            return;
        }

        this.m_Skill_Explanation.enabled = true;

        int skilltid	= 0;
        int skilllevel	= this.m_CharSkillList[Num].int_SkillLevel;
        
        if( m_CharSkillList[Num].int_SkillWeaponCondition == SKILL_WEAPONCONTION_TYPE.ALL_USE )
        {
            // Template ID from key and level: key 12 at level 3 gives 1203000. For SUB_USE,
            // sub-weapon type 2 adds 20, giving 1203020. Any other condition leaves 0 for the
            // lookup.
            skilltid	= this.m_CharSkillList[Num].int_KeyTID * 100000 + skilllevel * 1000;
        }
        else if( m_CharSkillList[Num].int_SkillWeaponCondition == SKILL_WEAPONCONTION_TYPE.SUB_USE )
        {
            skilltid	= this.m_CharSkillList[Num].int_KeyTID * 100000 + skilllevel * 1000 + SkillDataMgr.instance.GetSubWeaponType( tempAvatar.CharSN ) * 10;
        }
        
        Character_SkillData tempSkillData = Character_SkillDataManager.instance.GetTemplateData( skilltid );
        if(tempSkillData != null) {
            if( tempSkillData.int_SkillSubType == SKILL_SUB_TYPE.SUB_TYPE_23 )
            {
                // For this subtype, the template two IDs higher names a buff, and that buff's
                // status description replaces the first '@' in the message: "A@B" becomes A, then
                // the description, then B. Text after a second '@' is dropped.
                Character_SkillData tempSkillData01 = Character_SkillDataManager.instance.GetTemplateData( skilltid + 2 );
                        
                Status_BaseData tempStatus = Status_BaseDataManager.instance.GetTemplateData( tempSkillData01.int_BuffTID );                
                tempCString = MessageStringManager.instance.FindMessageText(tempSkillData.int_SkillDescMsgTID);                
                string[] temp = tempCString.Split(new char[] {'@'});
                if(temp.Length > 1) {
                    tempCString =  temp[0] + tempStatus.text_StatusDescription + temp[1];
                }
                else {
                    tempCString = temp[0];
                }
            }
            else
            {
                tempCString = MessageStringManager.instance.FindMessageText(tempSkillData.int_SkillDescMsgTID);
            }            
            this.m_Cool_Time.text = MessageStringManager.instance.FindMessageText(199003) + tempSkillData.int_CoolDown + MessageStringManager.instance.FindMessageText(199004);
            this.m_Use_Mp.text = MessageStringManager.instance.FindMessageText(199005) + tempSkillData.int_NeedMP;
            int tempID = tempSkillData.int_SkillTID;
            int Power = 0;
            int t_HitLimit = -1;
            // Attack is summed along the chain of skills linked by int_NextSkillTID until -1 or a
            // missing template. For each skill with a bullet, the bullet chain linked by
            // int_BulletNextTID adds the physical attack of each bullet's base-attack skill.
            // Example: skill attack 10 with bullets whose hit skills have 5 and 7 gives 22.
            while(tempID != -1) {
                Character_SkillData t_SkillData = Character_SkillDataManager.instance.GetTemplateData(tempID);
                if(t_SkillData == null) {
                    break;
                }
                Character_BulletData t_Bullet = null;
                Character_SkillData t_HitSkill = null;
                t_HitLimit = -1;
                if(t_SkillData.int_BulletTID > -1) {
                    t_Bullet = Character_BulletDataManager.instance.GetTemplateData(t_SkillData.int_BulletTID);
                    t_HitSkill = Character_SkillDataManager.instance.GetTemplateData(t_Bullet.int_BaseAttackSkillTID);
                    // If the first bullet's hit skill is missing, the whole walk stops and the
                    // label shows what was summed so far.
                    if(t_HitSkill == null) {
                        break;
                    }
                    t_HitLimit = t_SkillData.int_BulletTID;
                    while(t_HitLimit != -1) {
                        t_Bullet = Character_BulletDataManager.instance.GetTemplateData(t_HitLimit);
                        t_HitSkill = Character_SkillDataManager.instance.GetTemplateData(t_Bullet.int_BaseAttackSkillTID);                        
                        if(t_HitSkill == null) {
                            break;
                        }
                        Power += t_HitSkill.int_SkillPhyAtk;
                        t_HitLimit = t_Bullet.int_BulletNextTID;
                    }
                }
                Power += t_SkillData.int_SkillPhyAtk;
                tempID = t_SkillData.int_NextSkillTID;
            }
            this.m_Attack.text = "" + Power;
            this.m_Skill_Explanation.text= tempCString;
            // Active skills get 5 description lines and all other types get 8.
            if(tempSkillData.int_SkillType == SKILL_TYPE.ACTIVE) {
                this.m_Skill_Explanation.maxLineCount = 5;
            }
            else {
                this.m_Skill_Explanation.maxLineCount = 8;
            }
        }
        else {
            Debug.LogError("m_Current_Skill is null by SetSkillHelp");
        }        
    }
    
    /// <summary>
    /// Blocked during the ready tutorial. The rank dialog opens only in a town zone, but the chat
    /// view is shown again in every zone.
    /// </summary>
    public void ClickGotoHome(GameObject kGameObj)
    {
        // 소리..(버튼음)
        SoundMgr.instance.UISoundPlay( 2001 );
        
        if( GameTutorialManager.ActiveSingleton() )
        {
            if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial )
            {
                return;
            }
        }
        
        if( MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town )
        {
            GUIBottomMenuBar tempBar = NGUIMgr.instance.FindUIComponent( "GUIBottomMenuBar" ) as GUIBottomMenuBar;
            tempBar.OpenDialog( OPEN_DIALOG_TYPE.RANK );
        }

        if( GUIMgr.instance.pNewHUDChatWindow != null )
        {
            GUIMgr.instance.pNewHUDChatWindow.SetActiveChattingView( true );
            GUIMgr.instance.pNewHUDChatWindow.ToggleChatViewMessage( false );
        }
    }

    /// <summary>
    /// Opens character info only in a town zone; during the ready tutorial it also reports the back
    /// button to the tutorial.
    /// </summary>
    public void ClickCharInfo(GameObject go)
    {
        // 소리..(버튼음)
        SoundMgr.instance.UISoundPlay( 2001 );
        
        if( GameTutorialManager.ActiveSingleton() )
        {
            if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial )
            {
                GameObject touchobj = Util.FindChildObjectFromParent( go, "CheckTouchButton" );
                if( touchobj == null )
                {
                    return;
                }
                
                GameTutorialManager.instance.SetReadyIndicateButtonCheck( GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_BackReadyButton );
            }
        }
        
        if( MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town )
        {
            GUIBottomMenuBar tempBar = NGUIMgr.instance.FindUIComponent( "GUIBottomMenuBar" ) as GUIBottomMenuBar;
            
            tempBar.OpenDialog( OPEN_DIALOG_TYPE.CHARINFO );
        }
    }    
}
