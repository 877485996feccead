/*
 * Runs step-by-step tutorials for one scene: a stage tutorial and a ready tutorial that also
 * serves the store and skill flows. Each flow walks a chain of templates loaded from design data
 * files. Start methods check a progress flag, request the tutorial UI prefabs and set the mode.
 * Create methods reset state, rescan the UI hierarchy for button anchors and build the first step.
 * Each frame, Update adopts any loaded prefabs; once all four are present it runs the process
 * method of every active flow. That method sets up a step's indicator, info window, message and
 * talk, waits for the step's conditions, then moves to int_NextTemplateTID or ends the chain and
 * reports to the server. State is shared through the stage, ready and talk data objects, and each
 * one is replaced by a fresh object per step after its Init destroys the windows it owns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scene component reached through the static instance property. Unity calls Start once and
/// Update every frame; the other public methods are called by other classes to feed it button
/// presses, section changes, skill use and talk completion.
/// </summary>
public class GameTutorialManager : MonoBehaviour 
{
    /// <summary>
    /// Gates the extra Util.DebugLog traces for section changes, button presses, talk creation and
    /// step starts. Template-load messages and Debug.LogError calls are written whether or not this
    /// is set.
    /// </summary>
    public bool bDebugMessage = false;

//============================================================================
    public enum eGameTutorialProgress
    {
        eGameTutorialProgress_None              = -1,
        eGameTutorialProgress_Stage             = 1,
        eGameTutorialProgress_Ready             = 2,
        eGameTutorialProgress_Inven             = 3,
        eGameTutorialProgress_Skill             = 4,
        eGameTutorialProgress_Store             = 5,
    }

    /// <summary>
    /// The mode that SelectBerserkerCharacter branches on. Update does not read it; it checks
    /// whether the stage or ready data object exists instead.
    /// </summary>
    public enum eGameTutorialMode
    {
        eGameTutorialMode_None                  = -1,
        eGameTutorialMode_StageTutorial         = 1,
        eGameTutorialMode_ReadyTutorial         = 2,

    }

    /// <summary>
    /// Holds one flag per tutorial. A true flag makes the matching Start method return at once, so
    /// the tutorial is not played. The Inven flag is stored and returned, but no Start method here
    /// reads it.
    /// </summary>
    public class CTutorialProgressData
    {
        public bool bUseStageTutorial;
        public bool bUseReadyTutorial;
        public bool bUseInvenTutorial;
        public bool bUseSkillTutorial;
        public bool bUseStoreTutorial;

        public CTutorialProgressData()
        {

        }
    }


    /// <summary>
    /// Set by SelectBerserkerCharacter after the party check passes, and by StartSkillTutorial.
    /// SendEndReadyTutorial reads it to choose which mission ID to report, or to skip the report.
    /// </summary>
    public GameTutorialManager.eGameTutorialProgress m_GameTutorialProgress = GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_None;

    /// <summary>
    /// Filled from DataMgr by SetTutorialStartValue and read through GetTutorialProgressData.
    /// </summary>
    private CTutorialProgressData m_TutorialProgressData = new CTutorialProgressData();

    /// <summary>
    /// When a game-scene stage step completes, the player's character is moved to this local
    /// position. CreateStageTutorial resets it to zero and SetStageTutorialCharacterPos replaces
    /// it.
    /// </summary>
    public Vector3 m_CharacterPos = Vector3.zero;

    /// <summary>
    /// Set to StageTutorial or ReadyTutorial by the Start, Create and Make methods, and back to
    /// None by either Release method.
    /// </summary>
    private GameTutorialManager.eGameTutorialMode       m_CurrentTutorialMode       = GameTutorialManager.eGameTutorialMode.eGameTutorialMode_None;

    /// <summary>
    /// -1 means no item. Ready steps set these through the SetUpGrade methods, and the matching Get
    /// methods return null while a value is -1.
    /// </summary>
    private int m_nUpGradeItemID = -1;
    private int m_nUpGradeNeedItemID_01 = -1;
    private int m_nUpGradeNeedItemID_02 = -1;
    private int m_nUpGradeNeedItemID_03 = -1;

    /// <summary>
    /// Set by ready action command 6 from the template's int_ActionCommandCount, and read back
    /// through GetTextMessage.
    /// </summary>
    public int m_nTextMessage = -1;

    /// <summary>
    /// First template IDs of each chain. The Create methods pass them to MakeStageTutorial or
    /// MakeReadyTutorial, which look them up in the loaded template managers. There is no start ID
    /// for the inventory flow.
    /// </summary>
    public int        m_StartStageTutorialTID     =    10029;
    public int        m_StartReadyTutorialTID     =    10000;
    public int        m_StartSkillTutorialTID     =    10032;
    public int        m_StartStoreTutorialTID     =    10021;

//============================================================================
    public class CStageTutorialData
    {
        /// <summary>
        /// False while the step waits for its section. StageTutorialProcess sets it true once the
        /// step's UI and action command are set up, and from then on only checks whether the step
        /// is complete.
        /// </summary>
        public bool                             bActiveCommand                  = false;
        public int                              nTemplateID                     = -1;
        /// <summary>
        /// The template row for nTemplateID. Its SectionType, SelectButtonType, OpenWindow,
        /// ActionCommand and NextTemplateTID fields drive the whole step.
        /// </summary>
        public Tutorial_StageData               pTutorial_StageTemplate         = null;
        /// <summary>
        /// The info window instance and its GameTutorialMessage. While the window exists, the step
        /// cannot complete until that component's bDeleteFlag is true.
        /// </summary>
        public bool                             UseOpenWindow                   = false;
        public GameObject                       pOpenWindow                     = null;
        public GameTutorialMessage              pGameTutorialOpenWindow         = null;
        /// <summary>
        /// The action-description window. CreateActionDescription reuses it within a step, and Init
        /// destroys it when the step object is discarded.
        /// </summary>
        public bool                             UseMessageWindow                = false;
        public GameObject                       pMessageWindow                  = null;
        /// <summary>
        /// The touch indicator cloned from the select-button prefab and parented to a button
        /// anchor.
        /// </summary>
        public bool                             UseCheckBtn                     = false;
        public GameObject                       CheckBtn                        = null;

        /// <summary>
        /// Set by action command 4 with count 1. The step then waits until ObjectMgr reports every
        /// NPC killed, and completing it marks the stage tutorial's end in MapEventManager.
        /// </summary>
        public bool                             bAllKillNPC                     = false;
        /// <summary>
        /// Makes the hide-switch branch run its invincibility and unhide calls once per step
        /// instead of every frame.
        /// </summary>
        public bool                             bHideSwitchOK                   = false;

        /// <summary>
        /// CurrentSection is set by other code through SetCurrentStageSection and is compared with
        /// the template's int_SectionType. KeepStageSection is a section stored for later and
        /// applied only when the current step completes.
        /// </summary>
        public GameTutorialManager.eStageTutorialSection       CurrentSection               = GameTutorialManager.eStageTutorialSection.StageTutorialSection_None;
        public GameTutorialManager.eStageTutorialBtn           CurrentPushBtn               = GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_None;
        public GameTutorialManager.eStageTutorialSection       KeepStageSection             = GameTutorialManager.eStageTutorialSection.StageTutorialSection_None;

        //목표 컨트롤
        public int                              nCurrentSkillID             = -1;        
        /// <summary>
        /// The talk template ID from action command 1. While it is not -1, completion waits for the
        /// shared talk process to end.
        /// </summary>
        public int                              nTalkTemplateID             = -1;

        /// <summary>
        /// 1 means the step needs the button press whose enum value equals the template's
        /// int_SelectButtonType. It is set only by action command 3.
        /// </summary>
        public int                              BtnClick                    = -1;
        /// <summary>
        /// The count value of action command 2. Any value other than -1 triggers the one-time
        /// unhide in StageTutorialProcess.
        /// </summary>
        public int                              nHideSwitch                 = -1;
      
        public CStageTutorialData()
        {

        }

        /// <summary>
        /// Destroys the GameObjects this step owns and resets every field. Callers run it before
        /// dropping the reference so no window outlives its step. Unity defers Destroy until the
        /// end of the current frame.
        /// </summary>
        public void Init()
        {
            bActiveCommand                  = false;
            nTemplateID                     = -1;
            pTutorial_StageTemplate         = null;

            UseOpenWindow                   = false;
            if (pOpenWindow != null)
            {
                GameObject.Destroy(pOpenWindow);
            }

            pOpenWindow                     = null;         
            pGameTutorialOpenWindow         = null;

            UseCheckBtn                     = false;
            if (CheckBtn != null)
            {
                GameObject.Destroy(CheckBtn);
            }
       
            UseMessageWindow                = false;
            if (pMessageWindow != null)
            {
                GameObject.Destroy(pMessageWindow);
            }

            pMessageWindow                  = null;

            //목표 컨트롤
            nCurrentSkillID             = -1;
            nTalkTemplateID             = -1;
            bHideSwitchOK               = false;
            nHideSwitch                 = -1;
            BtnClick                    = -1;


            bAllKillNPC             = false;

            CurrentSection                  = GameTutorialManager.eStageTutorialSection.StageTutorialSection_None;
            CurrentPushBtn                  = GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_None;

            KeepStageSection                = GameTutorialManager.eStageTutorialSection.StageTutorialSection_None;
        }
    }


    /// <summary>
    /// Values 1 to 14 line up with the int_SelectButtonType cases in GetStageIndicateButtonCheck.
    /// Other code reports presses through SetStageIndicateButtonCheck.
    /// </summary>
    public enum eStageTutorialBtn
    {
        StageTutorialBtn_None                       = -1,
        StageTutorialBtn_SelectStageButton          = 1,
        StageTutorialBtn_SelectZoneButton           = 2,
        StageTutorialBtn_StartGameButton            = 3,
        StageTutorialBtn_MoveControlStick           = 4,
        StageTutorialBtn_AttackCommandButton        = 5,
        StageTutorialBtn_Skill1CommandButton        = 6,
        StageTutorialBtn_Skill2CommandButton        = 7,
        StageTutorialBtn_Skill3CommandButton        = 8,
        StageTutorialBtn_Skill4CommandButton        = 9,
        StageTutorialBtn_HPCommandButton            = 10,
        StageTutorialBtn_MPCommandButton            = 11,
        StageTutorialBtn_DungeonButton              = 12,
        StageTutorialBtn_SelectSteamShooter         = 13,
        StageTutorialBtn_SelectBerserker            = 14,
    }

    /// <summary>
    /// Compared as an int with the template's int_SectionType. GameScene (4) is the section in
    /// which a completed step moves the character to m_CharacterPos.
    /// </summary>
    public enum eStageTutorialSection
    {
        StageTutorialSection_None               = -1,
        StageTutorialSection_SelectStageMap     = 1,
        StageTutorialSection_SelectZoneMap      = 2,
        StageTutorialSection_PartyAndPlayGame   = 3,
        StageTutorialSection_GameScene          = 4,
        StageTutorialSection_GameResult         = 5,
        StageTutorialSection_Lobby              = 6,
    }
//============================================================================


//============================================================================
    public class CTutorialTalkProcess
    {
        /// <summary>
        /// Only one talk exists at a time. CreateTutorialTalk and both Release methods call Init on
        /// any previous talk before dropping it.
        /// </summary>
        public int                          nTemplateID         = -1;
        public Tutorial_TalkData            pTutorial_TalkData  = null;
        /// <summary>
        /// Only CreateTutorialTalk sets this true, and only after the dialog instance is created.
        /// Other code clears it through SetTutorialTalkMode(false), and the process methods then
        /// tear the talk down.
        /// </summary>
        public bool                         bActiveTalk         = false;
        public GameObject                   TutorialDialogWindow = null;

        public CTutorialTalkProcess()
        {

        }

        /// <summary>
        /// Destroys the dialog window and resets the fields. The process methods call it once
        /// bActiveTalk goes false.
        /// </summary>
        public void Init()
        {        
            nTemplateID         = -1;
            pTutorial_TalkData  = null;
            bActiveTalk         = false;

            if (TutorialDialogWindow != null)
            {
                GameObject.Destroy(TutorialDialogWindow);
            }
            TutorialDialogWindow = null;
        }
    }
//============================================================================


//============================================================================
    public class CReadyTutorialData
    {
        /// <summary>
        /// Per-step state of the ready flow, shaped like CStageTutorialData but without skill, NPC
        /// or hide-switch conditions. It adds the upgrade and need-item IDs copied from the
        /// template.
        /// </summary>
        public bool                             bActiveCommand              = false;
        public int                              nTemplateID                 = -1;
        public Tutorial_ReadyData               pTutorial_ReadyTemplate     = null;   
        public bool                             UseCheckBtn                 = false;
        public GameObject                       CheckBtn                    = null;
        public bool                             UseOpenWindow               = false;
        public GameObject                       pOpenWindow                 = null;
        public GameTutorialMessage              pGameTutorialOpenWindow     = null;

        public GameTutorialManager.eReadyTutorialSection    CurrentSection          = GameTutorialManager.eReadyTutorialSection.eReadyTutorialSection_None;
        public GameTutorialManager.eReadyTutorialBtn        CurrentPushBtn          = GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_None;
        public GameTutorialManager.eReadyTutorialSection    KeepReadySection        = GameTutorialManager.eReadyTutorialSection.eReadyTutorialSection_None;

        public int                              nTalkTemplateID             = -1;
        /// <summary>
        /// 1 means completion waits for the button whose eReadyTutorialBtn value equals
        /// int_SelectButtonType. Action commands 2 to 5 set it.
        /// </summary>
        public int                              BtnClick                    = -1;

        /// <summary>
        /// Step-local copies of the template's item IDs. They are also forwarded to the manager's
        /// m_nUpGrade fields, which outlive the step.
        /// </summary>
        public int                              nBuildUpItemID              = -1;
        public int                              nNeedItemID_01              = -1;
        public int                              nNeedItemID_02              = -1;
        public int                              nNeedItemID_03              = -1;

        public CReadyTutorialData()
        {

        }

        /// <summary>
        /// Destroys the indicator and info window, nulls both and resets all IDs and sections, so a
        /// discarded step leaves no GameObjects behind.
        /// </summary>
        public void Init()
        {
            bActiveCommand                  = false;
            nTemplateID                     = -1;
            pTutorial_ReadyTemplate       = null;

            UseCheckBtn                     = false;
            if (CheckBtn != null)
            {
                GameObject.Destroy(CheckBtn);
            }
            CheckBtn                        = null;
            
            UseOpenWindow                   = false;
            if (pOpenWindow != null)
            {
                GameObject.Destroy(pOpenWindow);
            }
            pOpenWindow                     = null;
            pGameTutorialOpenWindow         = null;

            CurrentSection                  = GameTutorialManager.eReadyTutorialSection.eReadyTutorialSection_None;
            CurrentPushBtn                  = GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_None;
            KeepReadySection                = GameTutorialManager.eReadyTutorialSection.eReadyTutorialSection_None;

            nTalkTemplateID                 = -1;
            BtnClick                        = -1;

            nBuildUpItemID                  = -1;
            nNeedItemID_01                  = -1;
            nNeedItemID_02                  = -1;
            nNeedItemID_03                  = -1;
        }
    }
    /// <summary>
    /// Only the first value is explicit, so the rest count up from 1: SelectItemButton is 2,
    /// StartBuyCheckButton is 8 and SelItemChageButton is 23. These values are the nType cases 1 to
    /// 23 in GetReadyIndicateButtonCheck.
    /// </summary>
    public enum eReadyTutorialBtn
    {
            eReadyTutorialBtn_None                      = -1,
            eReadyTutorialBtn_SelectBuildUpButton       = 1,
            eReadyTutorialBtn_SelectItemButton,
            eReadyTutorialBtn_StartBuildUpButton,
            eReadyTutorialBtn_StartCheckButton,
            eReadyTutorialBtn_CloseBuildUpButton,
            eReadyTutorialBtn_SelectGoldGotyaButton,
            eReadyTutorialBtn_SelectBuyButton,
            eReadyTutorialBtn_StartBuyCheckButton,
            eReadyTutorialBtn_CloseGotyaButton,
            eReadyTutorialBtn_SelectQuckSlotButton,
            eReadyTutorialBtn_InvenSlotButton,
            eReadyTutorialBtn_SelectDefenceItem,
            eReadyTutorialBtn_SelectWearItem,
            eReadyTutorialBtn_SelectWearButton,
            eReadyTutorialBtn_SelectSellButton,
            eReadyTutorialBtn_SelectSellCheckButton,
            eReadyTutorialBtn_StartStoreButton,
            eReadyTutorialBtn_StartSkillButton,
            eReadyTutorialBtn_StartInvenButton,
            eReadyTutorialBtn_SelectReadyButton,
            eReadyTutorialBtn_BackReadyButton,
            eReadyTutorialBtn_PotionSelectButton,
            eReadyTutorialBtn_SelItemChageButton
    }

    /// <summary>
    /// Compared as an int with the ready template's int_SectionType. SetCurrentReadySection also
    /// removes the screen block whenever the section changes.
    /// </summary>
    public enum eReadyTutorialSection
    {
            eReadyTutorialSection_None                  = -1,
            eReadyTutorialSection_ReadyScene            = 1,
            eReadyTutorialSection_BuildUpScene          = 2,
            eReadyTutorialSection_BuildUpAniScene       = 3,
            eReadyTutorialSection_StoreScene            = 4,
            eReadyTutorialSection_GotyaScene            = 5,
            eReadyTutorialSection_SkillScene            = 6,
            eReadyTutorialSection_InvenWeaponScene      = 7,
            eReadyTutorialSection_InvenDefenceScene     = 8,
            eReadyTutorialSection_Lobby                 = 9
    }
//============================================================================

//============================================================================
    private CStageTutorialData      m_StageTutorialData             = null;
    /// <summary>
    /// Together with the stage and ready data objects, a non-null reference means that part is
    /// active. Update runs the process method of each flow whose data object is non-null, and both
    /// flows share this single talk process.
    /// </summary>
    private CTutorialTalkProcess    m_TutorialTalkProcess           = null;
    private CReadyTutorialData      m_ReadyTutorialData             = null;

    /// <summary>
    /// The select-button prefab used for touch indicators. It is cleared in Start and adopted from
    /// GUIMgr by UpdateTutorialPrefab while m_bLoadActiveSelectButton marks a pending load.
    /// </summary>
    public GameObject               m_LinkedSelectButton            = null;
    public GUIMgr.eLoadUIType       m_LinkedSelectButtonType        = GUIMgr.eLoadUIType.eLoadUIType_CheckTouchButton;
    private bool                    m_bLoadActiveSelectButton       = false;

    /// <summary>
    /// Anchor parents for stage indicators, indexed by GameTutorialSelectBTN.nStateIndex. The list
    /// at the same index holds the indicator's local offset. RepositionLinkUI overwrites slots but
    /// never grows the lists, so their sizes must cover every index used.
    /// </summary>
    public List<GameObject>         m_LinkedSelectStageBtn          = new List<GameObject>();
    public List<Vector3>            m_LinkedSelectStageBtnPos       = new List<Vector3>();

    /// <summary>
    /// The same pair for the ready flow, indexed by nReadyIndex. The Create methods may replace
    /// slots 3, 7 and 15 with a message box OK button.
    /// </summary>
    public List<GameObject>         m_LinkedSelectReadyBtn          = new List<GameObject>();
    public List<Vector3>            m_LinkedSelectReadyBtnPos       = new List<Vector3>();

    /// <summary>
    /// Skill IDs reported through SetMyUseSkill. StageTutorialProcess clears the list at the end of
    /// every call, so only uses reported since the previous frame's check can satisfy a skill step.
    /// </summary>
    private List<int>               m_UseSkillIDContainer           = new List<int>();


    /// <summary>
    /// Parent for the talk dialog. The prefab and pending-load flag below follow the same load
    /// pattern as the select button.
    /// </summary>
    public GameObject           m_LinkedDialogUI = null;
    public GameObject           m_LinkedTutorialTalkWindow      = null;
    public GUIMgr.eLoadUIType   m_LinkedTutorialTalkWindowType  = GUIMgr.eLoadUIType.eLoadUIType_TutorialTalkWindow;
    private bool                m_bLoadActiveTalkWindow         = false;

    /// <summary>
    /// Parent, prefab and load state for the info windows created by MakeOpenWindow.
    /// </summary>
    public GameObject           m_LinkedTutorialInfoUI          = null;
    public GameObject           m_LinkedTutorialInfoWindow      = null;
    public GUIMgr.eLoadUIType   m_LinkedTutorialInfoWindowType  = GUIMgr.eLoadUIType.eLoadUIType_GameTutorialInfoWindow;
    private bool                m_bLoadActiveInfoWindow         = false;

    /// <summary>
    /// Parent, prefab and load state for the action-description message window.
    /// </summary>
    public GameObject           m_LinkedTutorialMessageUI       = null;
    public GameObject           m_LinkedTutorialMessage         = null;
    public GUIMgr.eLoadUIType   m_LinkedTutorialMessageType     = GUIMgr.eLoadUIType.eLoadUIType_GameTutorialMessage;
    private bool                m_bLoadActiveMessage            = false;

    /// <summary>
    /// Parent and prefab for full-screen blocks. CreateScreenBlock removes the previous block
    /// before making a new one, so at most one is active, held in m_ActiveTutorialBlock.
    /// </summary>
    public GameObject           m_LinkedTutorialBlockUI         = null;
    public GameObject           m_LinkedTutorialBlock           = null;
    public GameObject           m_ActiveTutorialBlock           = null;

    /// <summary>
    /// Filled lazily by the instance property.
    /// </summary>
    private static GameTutorialManager s_instance = null;

    /// <summary>
    /// Set true by the Start methods and false by both Release methods.
    /// </summary>
    public bool                 m_StartTutorialPlay = false;

    /// <summary>
    /// Set by stage action command 5, where count 2 locks and any other count unlocks. Other code
    /// reads it.
    /// </summary>
    public bool                 m_AttackBtnLock = false;

    /// <summary>
    /// Keeps Update's automatic StartStageTutorial call to a single attempt until ResetData clears
    /// it.
    /// </summary>
    private bool                m_StartGameTutorial = false;
    /// <summary>
    /// Update starts the stage tutorial automatically only after other code sets this false.
    /// ResetData sets it back to true.
    /// </summary>
    public bool                 m_ViewWebWindow = true;

    /// <summary>
    /// UI hierarchy paths that StartCloseParsing splits at '/'. The first segment is looked up with
    /// GameObject.Find, the rest are walked by CloseUIParsing, and the object named by the last
    /// segment is deactivated. A path whose root or intermediate child is missing is skipped.
    /// </summary>
    private string[] CloseParsingData = new string[]{
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_BottomLeft/CharacterSlot/MemberSlot/Wait_Image",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_BottomRight/GUIBottomMenuBar/AchieveBtn/New_Achieve",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_BottomRight/GUIBottomMenuBar/FriendJoinSelect/New_Friend",     
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/Achieve",   
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/CharInfo_Friend",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/GUIItemUpgrade",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/GUILobbySettingPopup",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/GUIStore/Effect",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/GUIStore/PopupPanel",      
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/GUIStore/StorePanel",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/GUIStore/BoxCollider",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/GUIWebView/Type1",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/GUIWebView/Type2",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/PartyInvite",      
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/PreRankList",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/Ready_For_Game",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/RequestNPC",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/ResultScore",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/Skill_Window_Ui",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/StageSelect/BackBlock",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/StageSelect/Dialog",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/StageSelectMap", 
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Left/ChulCheck",   
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Left/FriendJoinGift", 
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Left/Note",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Right/FriendAlarm",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Right/FriendJoin",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Right/FriendJoinSelect",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Right/Post",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Right/RankList/Dialog/Panel_Rank/UIGrid/RankInfo(Clone)/DownTexture/Photo",
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Right/RankList/FriedsPointAlarm",
        
        "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Top/AchievePopup/FrontBlock",
        "UI Root (2D)/UIMainCamera/MainPanel/Anchor_Center/GUIHUDChatWindow/Dialog/MainChatWindow",
        "UI Root (2D)/UIMainCamera/MainPanel/Anchor_Center/GUIHUDChatWindow/Dialog/NewGUIVirtualInput(Clone)",     
        "UI Root (2D)/UIMainCamera/MainPanel/Anchor_Left/HUDChatWindow",
        "UI Root (2D)/UIMainCamera/MainPanel/Anchor_TopRight/FPS",          
        "UI Root (2D)/UIMainCamera/MainPanel/Anchor_BottomLeft/HUDControlStick",
        "UI Root (2D)/UIMainCamera/MainPanel/Anchor_BottomLeft/LobbyChatBtn/GameChatView/ChatViewMessage",
        "UI Root (2D)/UIMainCamera/MainPanel/Anchor_TopLeft/DungeonChatBtn",     
        "UI Root (2D)/UIMainCamera/MainPanel/Anchor_TopLeft/GUILobbyBase/PartyCancel",
        "UI Root (2D)/UIMainCamera/MainPanel/Anchor_TopLeft/HUDBuffManager/Buff_1",
        "UI Root (2D)/UIMainCamera/MainPanel/Anchor_TopLeft/HUDBuffManager/Buff_2",
        "UI Root (2D)/UIMainCamera/MainPanel/Anchor_TopLeft/HUDBuffManager/Buff_3",
        "UI Root (2D)/UIMainCamera/MainPanel/Anchor_TopLeft/HUDBuffManager/Buff_4",
        "UI Root (2D)/UIMainCamera/MainPanel/Anchor_TopLeft/HUDBuffManager/Buff_5",
        "UI Root (2D)/UIMainCamera/MainPanel/Anchor_TopLeft/HUDBuffManager/Buff_6",
        "UI Root (2D)/UIMainCamera/MainPanel/Anchor_TopLeft/HUDBuffManager/Buff_7",
        "UI Root (2D)/UIMainCamera/MainPanel/Anchor_TopLeft/HUDBuffManager/Buff_8",
        };

    /// <summary>
    /// Tests for an instance without the instance property's side effect of finding or creating
    /// one.
    /// </summary>
    public static bool ActiveSingleton()
	{
		if (null == s_instance)
		{
			return false;
		}

		return true;
	}
	/// <summary>
	/// Lazily finds the scene's component. If there is none, it logs an error and adds the
	/// component to a new GameObject. A component made that way has no inspector-linked parents or
	/// anchor lists.
	/// </summary>
	public static GameTutorialManager instance
	{
		get
		{
			if (null == s_instance)
			{
				s_instance = FindObjectOfType(typeof(GameTutorialManager)) as GameTutorialManager;

				if (null == s_instance)
				{
					Debug.LogError("GameTutorialManager");
					
					GameObject sGameObject = new GameObject();
					sGameObject.name = "GameTutorialManager";
					s_instance = sGameObject.AddComponent(typeof(GameTutorialManager)) as GameTutorialManager;
				}
			}

			return s_instance;
		}
	}

    /// <summary>
    /// Stores the pending-load flag that UpdateTutorialPrefab checks before adopting the loaded
    /// select-button prefab.
    /// </summary>
    public void SetLoadActiveSelectButton( bool bLoadActiveSelectButton )
    {
        if (bLoadActiveSelectButton == true)
        {       
        }

        m_bLoadActiveSelectButton = bLoadActiveSelectButton;
    }

    public GameTutorialManager.eGameTutorialMode CurrentTutorialMode
    {
        get { return m_CurrentTutorialMode; }
        set { m_CurrentTutorialMode = value; }
    }

    /// <summary>
    /// Clears the prefab references before reading the progress flags, so prefabs assigned in the
    /// inspector are dropped and LoadTutorialPrefab must fetch them from GUIMgr.
    /// </summary>
    void Start()
    {
        InitTutorialPrefab();
        SetTutorialStartValue();
    }

    /// <summary>
    /// Copies all five flags from DataMgr.m_GameTutorialStartInfo. Calling it again overwrites
    /// every flag with the current start info.
    /// </summary>
    public void SetTutorialStartValue()
    {
        SetTutorialProgressData(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Stage, DataMgr.instance.m_GameTutorialStartInfo.bStageTutorial);
        SetTutorialProgressData(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Ready, DataMgr.instance.m_GameTutorialStartInfo.bReadyTutorial);
        SetTutorialProgressData(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Skill, DataMgr.instance.m_GameTutorialStartInfo.bSkillTutorial);
        SetTutorialProgressData(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Store, DataMgr.instance.m_GameTutorialStartInfo.bStoreTutorial);
        SetTutorialProgressData(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Inven, DataMgr.instance.m_GameTutorialStartInfo.bInvenTutorial);
    }

    /// <summary>
    /// The GameObject argument is not used; the call goes straight to StartReadyTutorial.
    /// </summary>
    void ApplyReadyTutorial(GameObject go)
    {     
        StartReadyTutorial();    
    }

    /// <summary>
    /// The GameObject argument is not used; the call goes straight to StartStageTutorial.
    /// </summary>
    void ApplyStageTutorial(GameObject go)
    {        
        StartStageTutorial();
    }

    /// <summary>
    /// None or an undefined value matches no case and changes nothing.
    /// </summary>
    public void SetTutorialProgressData(GameTutorialManager.eGameTutorialProgress Type, bool bValue)
    {
        switch (Type)
        {
            case GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Stage:
                m_TutorialProgressData.bUseStageTutorial = bValue;
                break;
            case GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Ready:
                m_TutorialProgressData.bUseReadyTutorial = bValue;
                break; 
            case GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Inven:
                m_TutorialProgressData.bUseInvenTutorial = bValue;
                break; 
            case GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Skill:
                m_TutorialProgressData.bUseSkillTutorial = bValue;
                break; 
            case GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Store:
                m_TutorialProgressData.bUseStoreTutorial = bValue;
                break;  
        }
    }

    /// <summary>
    /// Destroys the current full-screen block if there is one and clears the reference so a later
    /// call does nothing.
    /// </summary>
    public void RemoveTutorialBlock()
    {
        if (m_ActiveTutorialBlock != null)
        {
            GameObject.Destroy(m_ActiveTutorialBlock);
            m_ActiveTutorialBlock = null;
        }
    }

    /// <summary>
    /// Returns false for None or an undefined value, which means a tutorial with no flag is treated
    /// as not done.
    /// </summary>
    public bool GetTutorialProgressData(GameTutorialManager.eGameTutorialProgress Type)
    {
        bool bResult = false;
        switch (Type)
        {
            case GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Stage:
                bResult = m_TutorialProgressData.bUseStageTutorial;
                break;
            case GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Ready:
                bResult = m_TutorialProgressData.bUseReadyTutorial;
                break;     
            case GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Inven:
                bResult = m_TutorialProgressData.bUseInvenTutorial;
                break;    
            case GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Skill:
                bResult = m_TutorialProgressData.bUseSkillTutorial;
                break;   
            case GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Store:
                bResult = m_TutorialProgressData.bUseStoreTutorial;
                break; 
        }

        return bResult;
    }

    public GameTutorialManager.eGameTutorialMode GetCurrentTutorialMode()
    {
        return CurrentTutorialMode;
    }

    /// <summary>
    /// Does nothing when no talk exists. Passing false lets the next process call destroy the
    /// dialog and treat the talk as finished.
    /// </summary>
    public void SetTutorialTalkMode(bool bActive)
    {
        if (m_TutorialTalkProcess != null)
        {
            m_TutorialTalkProcess.bActiveTalk = bActive; 
        }
    }

    /// <summary>
    /// Returns at once if the stage flag is already true. The mode is set before
    /// SelectBerserkerCharacter because that method chooses what to create by reading the mode.
    /// </summary>
    public void StartStageTutorial()
    {
        if (GetTutorialProgressData(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Stage) == true)
        {
            return;
        }

        m_StartTutorialPlay = true;
        LoadTutorialPrefab();

        CurrentTutorialMode = GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial;       
        SelectBerserkerCharacter(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Stage);
    }

    /// <summary>
    /// Releases any previous stage tutorial, including the loaded templates, then rescans the stage
    /// anchors. It resets the character position and reloads the templates to build the first step.
    /// Because ReleaseStageTutorial sets the mode to None, the mode is set back before building.
    /// The closing pass and lobby UI run last. It returns true even if the first template is
    /// missing.
    /// </summary>
    public bool CreateStageTutorial()
    {       
        int nTemplateID = m_StartStageTutorialTID;
        ReleaseStageTutorial();
        RepositionLinkUI(1);

        m_CharacterPos = Vector3.zero;

        Stage_BaseDataManager.instance.WorldFirstOpenCheck = false;

        CurrentTutorialMode = GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial;
        MakeStageTutorial(nTemplateID, true);
        StartCloseParsing();

        // Aligning the current section with the first template lets the next Update set up that
        // step without waiting for another section report. For example, a first template with
        // int_SectionType 1 sets CurrentSection to SelectStageMap.
        if (m_StageTutorialData != null)
        {
            if (m_StageTutorialData.pTutorial_StageTemplate != null)
            {
                SetCurrentStageSection((GameTutorialManager.eStageTutorialSection)m_StageTutorialData.pTutorial_StageTemplate.int_SectionType);          
            }
        }

        return true;
    }

    /// <summary>
    /// Replaces any existing block with a new clone under m_LinkedTutorialBlockUI and passes Type
    /// to GameTutorialStartBlock. The calls here use types 1, 3 and 4.
    /// </summary>
    public void CreateScreenBlock(int Type)
    {
        RemoveTutorialBlock();
        GameObject kNewTutorialBlock = GameObject.Instantiate(m_LinkedTutorialBlock, Vector3.zero, Quaternion.identity) as GameObject;
        GameObject ParentTutorialBlockUI = m_LinkedTutorialBlockUI;

        if (kNewTutorialBlock != null)
        {
            // Assigning the parent keeps the world transform, so the local position, scale and
            // rotation are reset afterwards. The second localPosition write places the block at z
            // -1000 under the parent.
            kNewTutorialBlock.transform.parent = ParentTutorialBlockUI.transform;
            kNewTutorialBlock.transform.localPosition = Vector3.zero;
            kNewTutorialBlock.transform.localScale = Vector3.one;
            kNewTutorialBlock.transform.localRotation = Quaternion.identity;
            kNewTutorialBlock.transform.localPosition = new Vector3(0.0f, 0.0f, -1000.0f);

            m_ActiveTutorialBlock = kNewTutorialBlock;

            GameTutorialStartBlock kBlock = kNewTutorialBlock.GetComponent<GameTutorialStartBlock>();    
            if (kBlock != null)
            {
                kBlock.SetBlockType(Type);
                kBlock = null;
            }
        }
    }

    /// <summary>
    /// Blocks with type 3. CreateReadyIndicateMark uses it for select button type 6.
    /// </summary>
    public void BlockInvenScroll()
    {
        CreateScreenBlock(3);
    }

    /// <summary>
    /// Walks one split path depth by depth. Count is the index in SubString of the name expected
    /// among the current object's children, and it is passed by ref so a match advances it for the
    /// recursive call. When Count reaches the last index, the first child with that name is
    /// deactivated and true is returned up the chain.
    /// </summary>
    bool CloseUIParsing(GameObject pObject, string[] SubString, ref int Count)
    {
        if (pObject != null)
        {
            var nCount = pObject.transform.GetChildCount();
            for (int i = 0; i < nCount; i++)
            {
                Transform Child = pObject.transform.GetChild(i);
                if (Child != null)
                {
                    GameObject ChildObj = Child.gameObject;
                    // Intermediate segment. Trace for path "A/B/C": StartCloseParsing finds A and
                    // sets Count to 1. Since 2 > 1, a child named "B" raises Count to 2 and the
                    // walk recurses into B. There, Count equals Length - 1, so a child named "C"
                    // is deactivated.
                    if (SubString.Length - 1 > Count)
                    {
                        if (ChildObj.name.Equals(SubString[Count]) == true)
                        {
                            Count ++;
                            if (CloseUIParsing(ChildObj, SubString, ref Count) == true)
                            {
                                return true;
                            }                           
                        }
                    }
                    else
                    {
                        // SetActiveRecursively(false) deactivates the object and all of its
                        // descendants.
                        if (SubString.Length - 1 == Count && ChildObj.name.Equals(SubString[Count]) == true)
                        {
                            ChildObj.SetActiveRecursively(false);
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Switches the screen to its lobby state. It hides the in-game HUD parts (target state, exp
    /// bar, hotkeys, control stick, state bar, dungeon menu, popup menu, minimap) and opens the
    /// character slot, mini info, lobby base, bottom bar and rank list. Each component is looked up
    /// through NGUIMgr by name and skipped if absent.
    /// </summary>
    void SetLobbyUI()
    {
        HUDTargetState pHUDTargetState = NGUIMgr.instance.FindUIComponent("HUDTargetState") as HUDTargetState;
        if (pHUDTargetState != null)
        {
            pHUDTargetState.SetActive(false);
        }

        CharacterSlot pCharacterSlot = NGUIMgr.instance.FindUIComponent("CharacterSlot") as CharacterSlot;
        if (pCharacterSlot != null)
        {
            pCharacterSlot.Open(true);
        }

        HUDExpBar pHUDExpBar = NGUIMgr.instance.FindUIComponent("HUDExpBar") as HUDExpBar;
        if (pHUDExpBar != null)
        {
            pHUDExpBar.Open(false);
        }

        HUDHotKeySlot pHUDHotKeySlot = NGUIMgr.instance.FindUIComponent("HUDHotKeySlot") as HUDHotKeySlot;
        if (pHUDHotKeySlot != null)
        {
            pHUDHotKeySlot.Open(false);
        }

        HUDHotKeyPotionSlot pHUDHotKeyPotionSlot = NGUIMgr.instance.FindUIComponent("HUDHotKeyPotionSlot") as HUDHotKeyPotionSlot;
        if (pHUDHotKeyPotionSlot != null)
        {
            pHUDHotKeyPotionSlot.Open(false);
        }
        
        GameObject pControlStick = NGUIMgr.instance.FindUIObject("HUDControlStick");
        if (pControlStick != null)
        {
            pControlStick.SetActiveRecursively(false);
        }

        HUDMyState pHUDMyState = NGUIMgr.instance.FindUIComponent("HUDMyStateBar") as HUDMyState;
        if (pHUDMyState != null)
        {
            pHUDMyState.Open(false);
        }

        HUDDungeonMenu pHUDDungeonMenu = NGUIMgr.instance.FindUIComponent("HUDDungeonMenu") as HUDDungeonMenu;
        if (pHUDDungeonMenu != null)
        {
            pHUDDungeonMenu.Open(false);
        }

        HUDMenuPopup pHUDMenuPopup = NGUIMgr.instance.FindUIComponent("HUDMenuPopup") as HUDMenuPopup;
        if (pHUDMenuPopup != null)
        {
            pHUDMenuPopup.Open(false);
        }

        HUDMyMiniInfo pHUDMyMiniInfo = NGUIMgr.instance.FindUIComponent("HUDMyMiniInfo") as HUDMyMiniInfo;
        // Uses Unity's implicit bool conversion of the component, which is false when it is null
        // or destroyed.
        if (pHUDMyMiniInfo)
        {
            pHUDMyMiniInfo.Open();
        }

        GameObject MiniMap = NGUIMgr.instance.FindUIObject("MiniMap");
        if (MiniMap != null)
        {
            MiniMap.SetActiveRecursively(false);
        }

        GUILobbyBase pGUILobbyBase = NGUIMgr.instance.FindUIComponent("GUILobbyBase") as GUILobbyBase;
        if (pGUILobbyBase != null)
        {
            pGUILobbyBase.Open(true);
        }

        GUIBottomMenuBar pGUIBottomMenuBar = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
        if (pGUIBottomMenuBar != null)
        {
            pGUIBottomMenuBar.Open(true);
        }

        RankList pRankList = NGUIMgr.instance.FindUIComponent("RankList") as RankList;
        if (pRankList != null)
        {
            pRankList.Open(true);
        }

        PreRankList pPreRankList = NGUIMgr.instance.FindUIComponent("PreRankList") as PreRankList;
        if (pPreRankList != null)
        {
            pPreRankList.Open(false);
        }

        // The week-score request is sent whether or not ResultScore is found.
        MessageGenerator.instance.ReqRemainTimeInitWeekScore();
        ResultScore pResultScore = NGUIMgr.instance.FindUIComponent("ResultScore") as ResultScore;
        if (pResultScore != null)
        {
            // Without a best-score flag the web view opens. With the flag, the rank-change popup
            // opens and the flag is cleared so the popup shows once.
            if (pResultScore.Get_BestCheck() == false)
            {
                WebViewManager.instance.OpenWebView(); 
            }
            else
            {
                Util.DebugLog("Rank Change Popup Start!!");
                pResultScore.Open(RESULT_POPUP_TYPE.RANKCHANGE);
                pResultScore.Set_BestCheck(false);
            }

            // Hides the result-score popup if it is still active.
            if (pResultScore.m_ResultScorePopup.active == true)
            {
                pResultScore.m_ResultScorePopup.SetActiveRecursively(false);
            }

        }
    }

    /// <summary>
    /// For each path in CloseParsingData, finds the root segment globally and lets CloseUIParsing
    /// deactivate the target beneath it. Afterwards it applies SetLobbyUI. The start message is
    /// written through Debug.LogError on every call.
    /// </summary>
    void StartCloseParsing()
    {
        Debug.LogError("Start Close Parsing");
        foreach (string Value in CloseParsingData)
        {
            string[] SplitString = Value.Split('/');

            if (SplitString.Length > 0)
            {
                // Count starts at the root segment, and the increment after Find makes
                // CloseUIParsing look for the second segment among the root's children.
                int Count = 0;
                string MainName = SplitString[Count];
                GameObject MainObj = GameObject.Find(MainName);
                if (MainObj != null)
                {
                    Count ++;
                    CloseUIParsing(MainObj, SplitString, ref Count);
                }
            }            
        }

        SetLobbyUI();  
    }

    /// <summary>
    /// With bLoadTemplate true, loads Tutorial_Stage.gd and Tutorial_Talk.gd from the saved Design
    /// bundle path. The step-advance path passes false to reuse what is already loaded. A missing
    /// template releases the whole stage tutorial and returns false, and the end report is not sent
    /// on this path.
    /// </summary>
    public bool MakeStageTutorial(int nTemplateID, bool bLoadTemplate)
    {
        if (bLoadTemplate == true)
        {
            string PatchPath = AssetBundlePatchManager.instance.GetSavedAssetBundlePath("Design") + "/";
            string fullName = String.Empty;

            fullName = PatchPath + "Tutorial_Stage.gd";
            Tutorial_StageDataManager.instance.LoadTemplate(fullName);
            Util.DebugLog("Tutorial_ReadyDataManager Load Complete");

            fullName = PatchPath + "Tutorial_Talk.gd";
            Tutorial_TalkDataManager.instance.LoadTemplate(fullName);
            Util.DebugLog("Tutorial_TalkDataManager Load Complete");
        }

        Tutorial_StageData pTemplateData = Tutorial_StageDataManager.instance.FindTemplateData(nTemplateID);

        if (pTemplateData == null)
        {
            ReleaseStageTutorial();
            return false;
        }

        // Init on the old step destroys its indicator, info window and message window before the
        // new step object replaces it.
        if (m_StageTutorialData != null)
        {
            m_StageTutorialData.Init();
            m_StageTutorialData = null;
        }

        // A new object starts with its section at None. Callers that advance the chain copy the
        // previous section into it afterwards.
        m_StageTutorialData = new CStageTutorialData();
        m_StageTutorialData.bActiveCommand = false;
        m_StageTutorialData.nTemplateID = nTemplateID;
        m_StageTutorialData.pTutorial_StageTemplate = pTemplateData;

        CurrentTutorialMode = GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial;
        return true;
    }

    /// <summary>
    /// Removes the block, releases the stage and talk template managers (so the next Create must
    /// load the files again), clears reported skills and discards the stage step and talk. It then
    /// clears the play flag and sets the mode to None. The ready data object is left as it is.
    /// </summary>
    public void ReleaseStageTutorial()
    {
        RemoveTutorialBlock();

        Tutorial_StageDataManager.instance.Release();
        Tutorial_TalkDataManager.instance.Release();

        m_UseSkillIDContainer.Clear();

        if (m_StageTutorialData != null)
        {
            m_StageTutorialData.Init();
            m_StageTutorialData = null;
        }

        if (m_TutorialTalkProcess != null)
        {
            m_TutorialTalkProcess.Init();
            m_TutorialTalkProcess = null;
        }

        m_StartTutorialPlay = false;
        CurrentTutorialMode = GameTutorialManager.eGameTutorialMode.eGameTutorialMode_None;
    }

    /// <summary>
    /// -1 is ignored and duplicates are kept. The list is read and cleared by StageTutorialProcess.
    /// </summary>
    public void SetMyUseSkill(int nTemplateID)
    {
        if (nTemplateID == -1)
        {
            return;
        }

        m_UseSkillIDContainer.Add(nTemplateID);
    }

    /// <summary>
    /// Does nothing without an active stage step. The stored section is applied only when the
    /// current step completes, just before the next template is built.
    /// </summary>
    public void SetKeepStageSection(GameTutorialManager.eStageTutorialSection Section)
    {
        if (m_StageTutorialData != null)
        {
            m_StageTutorialData.KeepStageSection = Section;
        }
    }

    /// <summary>
    /// The debug trace is written only when the section actually changes.
    /// </summary>
    public void SetCurrentStageSection(GameTutorialManager.eStageTutorialSection Section)
    {
        if (m_StageTutorialData != null)
        {
            if (m_StageTutorialData.CurrentSection != Section)
            {
                m_StageTutorialData.CurrentSection = Section;
                
                if (bDebugMessage == true)
                {
                    Util.DebugLog("Current Tutorial Section-->" + m_StageTutorialData.CurrentSection.ToString());
                }
            }
        }
    }

    /// <summary>
    /// Returns -1, the None value, when no stage step exists.
    /// </summary>
    public int GetCurrentStageSection()
    {
        if (m_StageTutorialData != null)
        {
            return (int)m_StageTutorialData.CurrentSection;
        }

        return -1;
    }
    /// <summary>
    /// Removes any previous indicator, then clones the select-button prefab under anchor nIndex at
    /// the stored local offset. This needs both anchor lists to be longer than nIndex and a
    /// non-null anchor; otherwise no indicator is made and UseCheckBtn stays false.
    /// </summary>
    private void MakeStageIndicateMark( int nIndex, int BtnDrawType )
    {
        m_StageTutorialData.UseCheckBtn = false;

        if (m_StageTutorialData.CheckBtn != null)
        {
            GameObject.Destroy(m_StageTutorialData.CheckBtn);
        }


        if (m_StageTutorialData != null && m_LinkedSelectButton != null && m_LinkedSelectStageBtn.Count > nIndex && m_LinkedSelectStageBtnPos.Count > nIndex && m_LinkedSelectStageBtn[nIndex] != null)
        {
            GameObject ParentObj = m_LinkedSelectStageBtn[nIndex];
            Vector3    Pos       = m_LinkedSelectStageBtnPos[nIndex];
            GameObject kNewSelectBtn = GameObject.Instantiate(m_LinkedSelectButton, Vector3.zero, Quaternion.identity) as GameObject;
            GameObject ParentSelectBtnUI = ParentObj;

            if (kNewSelectBtn != null)
            {
                // Renames the clone so it does not carry the "(Clone)" suffix that Unity's
                // Instantiate adds.
                kNewSelectBtn.name = "CheckTouchButton";

                kNewSelectBtn.transform.parent = ParentSelectBtnUI.transform;
                kNewSelectBtn.transform.localPosition = Vector3.zero;
                kNewSelectBtn.transform.localScale = Vector3.one;
                kNewSelectBtn.transform.localRotation = Quaternion.identity;
                kNewSelectBtn.transform.localPosition = Pos;

                m_StageTutorialData.CheckBtn = kNewSelectBtn;
                m_StageTutorialData.UseCheckBtn = true;

                GameTutorialBtn kBtn = kNewSelectBtn.GetComponent<GameTutorialBtn>();
                if (kBtn != null)
                {
                    // BtnDrawType 1 to 4 selects the indicator image. Any other value leaves the
                    // prefab's own image.
                    if ( BtnDrawType == 1 )
                    {
                        kBtn.SetUIImageName( "Touch_L" );
                    }
                    else if ( BtnDrawType == 2 )
                    {
                        kBtn.SetUIImageName( "Touch_R" );
                    }
                    else if ( BtnDrawType == 3 )
                    {
                        kBtn.SetUIImageName( "Double_Click_L" );
                    }
                    else if ( BtnDrawType == 4 )
                    {
                        kBtn.SetUIImageName( "Double_Click_R" );
                    }
                }
            }
        }
    }

    /// <summary>
    /// Maps select button type 1 to 14 to anchor index type - 1; any other type makes no indicator.
    /// Types 12 to 14 also put up a screen block first. For example, type 13 runs the closing pass
    /// again, creates block type 4 and then makes the indicator at index 12.
    /// </summary>
    void CreateStageIndicateMark(int nType, int BtnDrawType)
    {
        int nIndex = -1;
        switch (nType)
        {
            case 1:
                {
                    nIndex = 0;
                }
                break;
            case 2:
                {
                    nIndex = 1;
                }
                break;
            case 3:
                {
                    nIndex = 2;
                }
                break;
            case 4:
                {
                    nIndex = 3;
                }
                break;
            case 5:
                {
                    nIndex = 4;
                }
                break;
            case 6:
                {
                    nIndex = 5;
                }
                break;
            case 7:
                {
                    nIndex = 6;
                }
                break;
            case 8:
                {
                    nIndex = 7;
                }
                break;
            case 9:
                {
                    nIndex = 8;
                }
                break;
            case 10:
                {
                    nIndex = 9;
                }
                break;
            case 11:
                {
                    nIndex = 10;
                }
                break;
            case 12:
                {
                    CreateScreenBlock(1);
                    nIndex = 11;
                }
                break;
            case 13:
                {
                    StartCloseParsing();
                    CreateScreenBlock(4);
                    nIndex = 12;
                }
                break;
            case 14:
                {
                    CreateScreenBlock(4);
                    nIndex = 13;
                }
                break;
        }

        if (nIndex != -1)
        {
            MakeStageIndicateMark(nIndex, BtnDrawType);
        }
    }

    /// <summary>
    /// Records the last button that other code reports as pressed. The record lives in the current
    /// step object, and each new step object starts at None, so a press from an earlier step does
    /// not carry over.
    /// </summary>
    public void SetStageIndicateButtonCheck(GameTutorialManager.eStageTutorialBtn PushBtn)
    {
        if (m_StageTutorialData != null)
        {
            if (m_StageTutorialData.CurrentPushBtn != PushBtn)
            {
                m_StageTutorialData.CurrentPushBtn = PushBtn;
                if (bDebugMessage == true)
                {
                    Util.DebugLog("Current Tutorial Button-->" + m_StageTutorialData.CurrentPushBtn.ToString());
                }
            }
        }
    }

    /// <summary>
    /// True when the recorded press equals the enum value matching nType, which for 1 to 14 amounts
    /// to (int)CurrentPushBtn == nType. For example, nType 5 needs AttackCommandButton. Any other
    /// nType returns false.
    /// </summary>
    private bool GetStageIndicateButtonCheck(int nType)
    {
        switch (nType)
        {
            case 1:
                {
                    if (m_StageTutorialData.CurrentPushBtn == GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_SelectStageButton)
                    {
                        return true;
                    }
                }
                break;
            case 2:
                {
                    if (m_StageTutorialData.CurrentPushBtn == GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_SelectZoneButton)
                    {
                        return true;
                    }
                }
                break;
            case 3:
                {
                    if (m_StageTutorialData.CurrentPushBtn == GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_StartGameButton)
                    {
                        return true;
                    }
                }
                break;
            case 4:
                {
                    if (m_StageTutorialData.CurrentPushBtn == GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_MoveControlStick)
                    {
                        return true;
                    }
                }
                break;
            case 5:
                {
                    if (m_StageTutorialData.CurrentPushBtn == GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_AttackCommandButton)
                    {
                        return true;
                    }
                    }
                break;
            case 6:
                {
                    if (m_StageTutorialData.CurrentPushBtn == GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_Skill1CommandButton)
                    {
                        return true;
                    }
                }
                break;
            case 7:
                {
                    if (m_StageTutorialData.CurrentPushBtn == GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_Skill2CommandButton)
                    {
                        return true;
                    }
                }
                break;
            case 8:
                {
                    if (m_StageTutorialData.CurrentPushBtn == GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_Skill3CommandButton)
                    {
                        return true;
                    }
                }
                break;
            case 9:
                {
                    if (m_StageTutorialData.CurrentPushBtn == GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_Skill4CommandButton)
                    {
                        return true;
                    }
                }
                break;
            case 10:
                {
                    if (m_StageTutorialData.CurrentPushBtn == GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_HPCommandButton)
                    {
                        return true;
                    }
                }
                break;
            case 11:
                {
                    if (m_StageTutorialData.CurrentPushBtn == GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_MPCommandButton)
                    {
                        return true;
                    }
                }
                break;
            case 12:
                {
                    if (m_StageTutorialData.CurrentPushBtn == GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_DungeonButton)
                    {
                        return true;
                    }
                }
                break;
            case 13:
                {
                    if (m_StageTutorialData.CurrentPushBtn == GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_SelectSteamShooter)
                    {
                        return true;
                    }
                }
                break;
            case 14:
                {
                    if (m_StageTutorialData.CurrentPushBtn == GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_SelectBerserker)
                    {
                        return true;
                    }
                }
                break;
        }

        return false;
    }

    private void ReleaseStageIndicateMark()
    {

    }

    /// <summary>
    /// Returns without a window if the info parent or prefab is missing. Otherwise it reuses
    /// PrevOpenWindow when given, so a window carried between steps keeps its object and only its
    /// content changes, or it clones the prefab. The window is moved to z -1000 under the info
    /// parent and filled through GameTutorialMessage.SetInfoWindow.
    /// </summary>
    private void MakeOpenWindow(int nOpenType, int nIndex, string BackGroundName, GameObject PrevOpenWindow)
    {
        if (m_LinkedTutorialInfoUI == null)
        {
            return;
        }

        if (m_LinkedTutorialInfoWindow == null)
        {
            return;
        }

        GameObject kNewOpenWindow = null;
        if (PrevOpenWindow != null)
        {
            kNewOpenWindow = PrevOpenWindow;
        }
        else
        {
            kNewOpenWindow = GameObject.Instantiate(m_LinkedTutorialInfoWindow, Vector3.zero, Quaternion.identity) as GameObject;
        }
        GameObject ParentUI = m_LinkedTutorialInfoUI;

        if (kNewOpenWindow != null)
        {
            kNewOpenWindow.transform.parent = ParentUI.transform;
            kNewOpenWindow.transform.localPosition = Vector3.zero;
            kNewOpenWindow.transform.localScale = Vector3.one;
            kNewOpenWindow.transform.localRotation = Quaternion.identity;
            kNewOpenWindow.transform.localPosition = new Vector3(0.0f, 0.0f, -1000.0f);

            GameTutorialMessage GTM = kNewOpenWindow.GetComponent<GameTutorialMessage>();
            if (GTM != null)
            {
                GTM.SetInfoWindow(nIndex, BackGroundName);
            }

            // nOpenType 1 stores the window in the stage step and any other value stores it in the
            // ready step. If that step object is null, the window is parented but not tracked.
            if ( nOpenType == 1 )
            {
                if (m_StageTutorialData != null)
                {
                    m_StageTutorialData.pOpenWindow = kNewOpenWindow;
                    m_StageTutorialData.UseOpenWindow = true;
                    m_StageTutorialData.pGameTutorialOpenWindow = GTM;
                }
            }
            else
            {
                if (m_ReadyTutorialData != null)
                {
                    m_ReadyTutorialData.pOpenWindow = kNewOpenWindow;
                    m_ReadyTutorialData.UseOpenWindow = true;
                    m_ReadyTutorialData.pGameTutorialOpenWindow = GTM;
                }
            }
        }
    }

    /// <summary>
    /// Detaches the current window first so MakeOpenWindow reuses it instead of stacking a second
    /// one. Types 1 to 8 use info index equal to the type, with the "Lobby" background for 1 to 4
    /// and "Stage" for 5 to 8. For example, type 6 calls MakeOpenWindow(1, 6, "Stage", prev).
    /// </summary>
    private void CreateStageOpenWindow(int nType)
    {
        GameObject PrevOpenWindow = null;
        if (m_StageTutorialData.pOpenWindow != null)
        {
            PrevOpenWindow = m_StageTutorialData.pOpenWindow;
            m_StageTutorialData.pOpenWindow = null;
        }

        switch (nType)
        {
            case 1:
                {
                    MakeOpenWindow(1, 1,  "Lobby",   PrevOpenWindow);
                }
                break;
            case 2:
                {
                    MakeOpenWindow(1, 2,  "Lobby",   PrevOpenWindow);
                }
                break;
            case 3:
                {
                    MakeOpenWindow(1, 3,  "Lobby",   PrevOpenWindow);
                }
                break;
            case 4:
                {
                    MakeOpenWindow(1, 4,  "Lobby",   PrevOpenWindow);
                }
                break;
            case 5:
                {
                    MakeOpenWindow(1, 5,  "Stage",   PrevOpenWindow);
                }
                break;
            case 6:
                {
                    MakeOpenWindow(1, 6,  "Stage",   PrevOpenWindow);
                }
                break;
            case 7:
                {
                    MakeOpenWindow(1, 7,  "Stage",   PrevOpenWindow);
                }
                break;       
            case 8:
                {
                    MakeOpenWindow(1, 8,  "Stage",   PrevOpenWindow);
                }
                break;
        }
    }

    /// <summary>
    /// Called when a step's template has no info window (int_OpenWindow -1). It destroys any
    /// carried-over window and clears both references.
    /// </summary>
    private void ReleaseOpenWindow()
    {
        if (m_StageTutorialData.pOpenWindow != null)
        {
            GameObject.Destroy(m_StageTutorialData.pOpenWindow);
            m_StageTutorialData.pOpenWindow = null;
            m_StageTutorialData.pGameTutorialOpenWindow = null;
        }
    }

    /// <summary>
    /// Shows strDescription in the message window. It does nothing if the message parent or prefab
    /// is missing, or if the text is "none" in any letter case; for example, "None" lowercases to
    /// "none" and returns. An existing window only has its text replaced, otherwise a new one is
    /// cloned at the parent's origin.
    /// </summary>
    private void CreateActionDescription(string strDescription)
    {
        if (m_LinkedTutorialMessageUI == null)
        {
            return;
        }

        if (m_LinkedTutorialMessage == null)
        {
            return;
        }

        string tempString = strDescription.ToLower();
        if (tempString.CompareTo("none") == 0)
        {
            return;
        }

        if (m_StageTutorialData.pMessageWindow != null)
        {         
            GameTutorialMessage GTM = m_StageTutorialData.pMessageWindow.GetComponent<GameTutorialMessage>();

            if (GTM != null)
            {
                GTM.SetMessageText(strDescription);
                m_StageTutorialData.UseMessageWindow = true;
            }
        }
        else
        {
            GameObject kNewMessageWindow    = GameObject.Instantiate(m_LinkedTutorialMessage, Vector3.zero, Quaternion.identity) as GameObject;
            GameObject ParentUI             = m_LinkedTutorialMessageUI;

            if (kNewMessageWindow != null)
            {
                kNewMessageWindow.transform.parent = ParentUI.transform;
                kNewMessageWindow.transform.localPosition = Vector3.zero;
                kNewMessageWindow.transform.localScale = Vector3.one;
                kNewMessageWindow.transform.localRotation = Quaternion.identity;
                kNewMessageWindow.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

                m_StageTutorialData.pMessageWindow = kNewMessageWindow;

                GameTutorialMessage GTM = m_StageTutorialData.pMessageWindow.GetComponent<GameTutorialMessage>();

                if (GTM != null)
                {
                    GTM.SetMessageText(strDescription);
                    m_StageTutorialData.UseMessageWindow = true;
                }
            }
        }
    }

    private void ReleaseActionDescription()
    {

    }

    /// <summary>
    /// If the player is in a party, opens a one-button message box and returns before recording the
    /// progress. Otherwise it records nType. If the selected character's job ID is 1, it creates
    /// the tutorial that matches the mode and type. If not, it asks the server to change to job 1
    /// and refreshes StageSelectMap, and no tutorial is created in this call.
    /// </summary>
    public void SelectBerserkerCharacter( GameTutorialManager.eGameTutorialProgress nType )
    {
        if (PartyMgr.instance.GetPartyUserCheck() == true)
        {
            GUIMessageBoxElementAddMessageID kMessageAdd = new GUIMessageBoxElementAddMessageID();
            kMessageAdd.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
            kMessageAdd.m_DelayTime = 0;
            kMessageAdd.m_TitleMessageID= 198121;
            kMessageAdd.m_LeftFuncName = "OnNormal_CANCEL";
            kMessageAdd.m_TimeEndFuncName = string.Empty;
            kMessageAdd.m_MessageID = 119021;
            kMessageAdd.m_DataObject = base.gameObject;
            NGUIMgr.OpenMessageBox(kMessageAdd);

            return;
        }

        m_GameTutorialProgress = nType;
        
        if (RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() == 1)
        {
            if (GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
            {
                CreateStageTutorial();
            }
            else if (GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
            {
                // In ready mode only the Ready, Store and Skill types create a tutorial; Inven or
                // any other type creates nothing.
                if (nType == GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Ready)
                {
                    CreateReadyTutorial();
                }
                else if (nType == GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Store)
                {
                    CreateStoreTutorial();
                }
                else if (nType == GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Skill)
                {
                    CreateSkillTutorial();
                }
            }

            return;
        }

        // On this path the tutorial is not built. A later Start call has to run again once the
        // character change has taken effect.
        MessageGenerator.instance.ReqChangeCharacter(1);
        StageSelectMap StageSelect = NGUIMgr.instance.FindUIComponent("StageSelectMap") as StageSelectMap;
        if (StageSelect != null)
        {
            StageSelect.CharChange();
        }
    }

    public void SetStageTutorialCharacterPos(Vector3 Pos)
    {
        m_CharacterPos = Pos;
    }

    /// <summary>
    /// Opens the talk dialog for nTemplateID. It does nothing for -1 or when the talk prefab or
    /// dialog parent is missing, so no talk is then waited on. If the ID is not found and the talk
    /// manager holds no templates, it loads them in full and tries again. If the manager holds
    /// templates but not this ID, it logs an error and returns.
    /// </summary>
    private void CreateTutorialTalk(int nTemplateID)
    {
        if (nTemplateID == -1)
        {
            return;
        }

        if (m_LinkedTutorialTalkWindow == null || m_LinkedDialogUI == null)
        {
            return;
        }

        Tutorial_TalkData pTemplateData = Tutorial_TalkDataManager.instance.FindTemplateData(nTemplateID);

        if (pTemplateData == null)
        {
            if (Tutorial_TalkDataManager.instance.GetTemplateCount() == 0)
            {
                Tutorial_TalkDataManager.instance.LoadTemplateFullLoad();
                pTemplateData = Tutorial_TalkDataManager.instance.FindTemplateData(nTemplateID);
                if (pTemplateData == null)
                {
                    Debug.LogError("Tutorial_TalkData Not Found!!----->ID:" + nTemplateID);
                    return;
                }
            }
            else
            {
                Debug.LogError("Tutorial_TalkData Not Found!!----->ID:" + nTemplateID);
                return;
            }
        }

        // Any previous talk is torn down only after the new template is found, so a failed lookup
        // leaves the current talk in place.
        if (m_TutorialTalkProcess != null)
        {
            m_TutorialTalkProcess.Init();
            m_TutorialTalkProcess = null;
        }

        m_TutorialTalkProcess = new CTutorialTalkProcess();
        m_TutorialTalkProcess.nTemplateID = nTemplateID;
        m_TutorialTalkProcess.pTutorial_TalkData = pTemplateData;


        GameObject kNewTutorialDialog   = GameObject.Instantiate(m_LinkedTutorialTalkWindow, Vector3.zero, Quaternion.identity) as GameObject;
        GameObject ParentUI             = m_LinkedDialogUI;

        if (kNewTutorialDialog != null)
        {
            kNewTutorialDialog.transform.parent = ParentUI.transform;
            kNewTutorialDialog.transform.localPosition = Vector3.zero;
            kNewTutorialDialog.transform.localScale = Vector3.one;
            kNewTutorialDialog.transform.localRotation = Quaternion.identity;
            // The dialog is placed at a fixed local offset under m_LinkedDialogUI after the
            // transform is reset to the parent's frame.
            kNewTutorialDialog.transform.localPosition = new Vector3(0.0f, 246.5f, -1792.0f);

            m_TutorialTalkProcess.TutorialDialogWindow = kNewTutorialDialog;

            GameTutorialTalk kTalk = m_TutorialTalkProcess.TutorialDialogWindow.GetComponent<GameTutorialTalk>();

            if (kTalk != null)
            {
                kTalk.SetTutorialTalkTemplate(pTemplateData);
                if (bDebugMessage == true)
                {
                    Util.DebugLog("Create Tutorial Talk--->" + nTemplateID);
                }
            }

            // Set only when the dialog instance exists. The process methods wait on this flag, and
            // other code clears it through SetTutorialTalkMode.
            m_TutorialTalkProcess.bActiveTalk = true;         
        }
    }

    /// <summary>
    /// Reports mission 10000 through ReqTutorialEnd when the stage chain has no next template.
    /// </summary>
    private void SendEndStageTutorial()
    {
        if (bDebugMessage == true)
        {
            Util.DebugLog("==================End Stage Tutorial==================");
        }

        MessageGenerator.instance.ReqTutorialEnd(10000);
    }

    /// <summary>
    /// Runs each step in two phases. While bActiveCommand is false, it waits until CurrentSection
    /// equals the template's int_SectionType, then sets up the indicator, info window, message and
    /// action command and marks the step active. The active phase runs in the same call, so a step
    /// with nothing to wait for completes in the frame it is set up.
    /// </summary>
    private void StageTutorialProcess()
    {
        if (m_StageTutorialData == null)
        {
            return;
        }

        if (m_StageTutorialData.pTutorial_StageTemplate == null)
        {
            return;
        }

        Tutorial_StageData pStageData = m_StageTutorialData.pTutorial_StageTemplate;

        if (m_StageTutorialData.bActiveCommand == false)
        {
            if (pStageData.int_SectionType != GetCurrentStageSection())
            {
                if (bDebugMessage == true)
                {
                    Util.DebugLog("Missmatch Current Section Type");
                }
                return;
            }

            // BtnDrawType defaults to 1. Action command 3 with a positive count uses the count
            // instead, and a select type of 4 otherwise uses 4. For example, action 3 with count 2
            // gives "Touch_R", and select type 4 with action 1 gives "Double_Click_R".
            if (pStageData.int_SelectButtonType != -1)
            {
                  int BtnDrawType = 1;

                  if ( pStageData.int_ActionCommandCount > 0 && pStageData.int_ActionCommand == 3 )
                  {
                      BtnDrawType = pStageData.int_ActionCommandCount;
                  }
                  else if ( pStageData.int_SelectButtonType == 4 )
                  {
                      BtnDrawType = 4;
                  }

                CreateStageIndicateMark(pStageData.int_SelectButtonType, BtnDrawType);
            }
            else
            {
                ReleaseStageIndicateMark();
            }

            if (pStageData.int_OpenWindow != -1)
            {
                CreateStageOpenWindow(pStageData.int_OpenWindow);
            }
            else
            {
                ReleaseOpenWindow();
            }

            if (pStageData.int_UseActionDescription != -1)
            {
                CreateActionDescription(pStageData.text_ActionDescription);
            }
            else
            {
                ReleaseActionDescription();
            }

            // Command 1 opens a talk whose ID is the count. Command 2 stores the count as the hide
            // switch. Command 3 requires the button press. Command 4 with count 1 requires all
            // NPCs killed. Command 5 locks the attack button for count 2 and unlocks it otherwise.
            // Any other value becomes the skill ID that must be used; for example, 7 would require
            // skill 7.
            if (pStageData.int_ActionCommand != -1)
            {
                if (pStageData.int_ActionCommand == 1)
                {
                    m_StageTutorialData.nTalkTemplateID = pStageData.int_ActionCommandCount;
                    CreateTutorialTalk(m_StageTutorialData.nTalkTemplateID);
                }
                else if (pStageData.int_ActionCommand == 2)
                {
                    m_StageTutorialData.nHideSwitch = pStageData.int_ActionCommandCount;
                }
                else if (pStageData.int_ActionCommand == 3)
                {
                    m_StageTutorialData.BtnClick = 1;
                }
                else if (pStageData.int_ActionCommand == 4)
                {
                    if (pStageData.int_ActionCommandCount == 1)
                    {
                        m_StageTutorialData.bAllKillNPC = true;
                    }
                }
                else if (pStageData.int_ActionCommand == 5)
                {
                    if (pStageData.int_ActionCommandCount == 1)
                    {
                        m_AttackBtnLock = false;
                    }
                    else if (pStageData.int_ActionCommandCount == 2)
                    {
                        m_AttackBtnLock = true;
                    }
                    else
                    {
                        m_AttackBtnLock = false;
                    }
                }
                else
                {
                    m_StageTutorialData.nCurrentSkillID = pStageData.int_ActionCommand;
                }
            }
                
            if (bDebugMessage == true)
            {
                Util.DebugLog("Start Stage Tutorial ID-- >" + pStageData.int_TemplateTID);
            }
            
            m_StageTutorialData.bActiveCommand = true;
        }

        // Each check below starts true and is cleared only by a pending condition. The step
        // advances only when all five are still true.
        if (m_StageTutorialData.bActiveCommand == true)
        {
            bool bActiveCommandCheck    = true;
            bool bNeedSkillCheck        = true;
            bool bCheckBtnCheck         = true;
            bool bOpenWindowCheck       = true;
            bool bAllKillNPCCheck = true;


            // BtnClick is set only by action command 3, so other steps ignore button presses.
            if (m_StageTutorialData.BtnClick == 1)
            {
                int nCheckType = pStageData.int_SelectButtonType;
                if (GetStageIndicateButtonCheck(nCheckType) == false)
                {
                    bCheckBtnCheck = false;
                }
            }

            // While the info window exists, the step waits until its GameTutorialMessage sets
            // bDeleteFlag. A window without that component keeps the check false.
            if (m_StageTutorialData.UseOpenWindow == true)
            {
                if (m_StageTutorialData.pOpenWindow != null)
                {
                    bOpenWindowCheck = false;
                    if (m_StageTutorialData.pGameTutorialOpenWindow != null)
                    {
                        if (m_StageTutorialData.pGameTutorialOpenWindow.bDeleteFlag == true)
                        {
                            bOpenWindowCheck = true;
                        }
                    }
                }
            }
        
            // While the talk is active the step waits. Once bActiveTalk is false, the dialog is
            // destroyed and the talk dropped, so this teardown runs on the first frame after the
            // talk ends.
            if (m_StageTutorialData.nTalkTemplateID != -1 && m_TutorialTalkProcess != null)
            {
                if (m_TutorialTalkProcess.bActiveTalk == true)
                {
                    bActiveCommandCheck = false;
                }
                else
                {
                    m_TutorialTalkProcess.Init();
                    m_TutorialTalkProcess = null;
                }
            }

            // Runs once per step, guarded by bHideSwitchOK. It turns on invincibility and unhides
            // every object but does not itself hold up completion.
            if ( m_StageTutorialData.nHideSwitch != -1 )
            {
                if ( m_StageTutorialData.bHideSwitchOK == false )
                {
                    m_StageTutorialData.bHideSwitchOK = true;
                    ObjectMgr.instance.bInvincibilityMode = true;
                    ObjectMgr.instance.AllObjectUnHide();
                }
            }

            //목표 컨트롤
            if (m_StageTutorialData.nCurrentSkillID != -1)
            {
                // The skill condition holds only if one of the IDs reported since the last call
                // matches the step's skill ID.
                bool bSkillCheck = false;
                foreach (int nSkillID in m_UseSkillIDContainer)
                {
                    if (nSkillID == m_StageTutorialData.nCurrentSkillID)
                    {
                        bSkillCheck = true;
                    }
                }

                if (bSkillCheck == false)
                {
                    bNeedSkillCheck = false;
                }
            }

            if (m_StageTutorialData.bAllKillNPC == true)
            {
                bool bKillNPC = ObjectMgr.instance.IsAllKillNPC();

                if (bKillNPC == false)
                {
                    bAllKillNPCCheck = false;
                }
            }

            if (bActiveCommandCheck && bNeedSkillCheck && bCheckBtnCheck && bOpenWindowCheck && bAllKillNPCCheck)
            {
                // In the game scene, the character is moved to m_CharacterPos before the next step
                // begins.
                if (GetCurrentStageSection() == (int)GameTutorialManager.eStageTutorialSection.StageTutorialSection_GameScene)
                {
                    if (ObjectMgr.instance.m_MyCharObjectInfo != null)
                    {
                        ObjectMgr.instance.m_MyCharObjectInfo.gameObject.transform.localPosition = m_CharacterPos;
                    }
                }

                // The keep-section is applied before the current section is captured, so the next
                // step inherits it. The new step object starts at None, and without the carried
                // section its section check would wait for another report.
                if (m_StageTutorialData.pTutorial_StageTemplate.int_NextTemplateTID != -1)
                {
                    int nNextTemplateID = m_StageTutorialData.pTutorial_StageTemplate.int_NextTemplateTID;

                    //마지막에 따로 셋팅한다.
                    if (m_StageTutorialData.KeepStageSection != GameTutorialManager.eStageTutorialSection.StageTutorialSection_None)
                    {
                        SetCurrentStageSection(m_StageTutorialData.KeepStageSection);
                        m_StageTutorialData.KeepStageSection = GameTutorialManager.eStageTutorialSection.StageTutorialSection_None;
                    }

                    GameTutorialManager.eStageTutorialSection pPrevSection = m_StageTutorialData.CurrentSection;

                    // An all-kill step that is followed by another step marks the stage tutorial's
                    // end in MapEventManager and sends a result-point notice built from a default
                    // TResultPoint.
                    if (m_StageTutorialData.bAllKillNPC == true)
                    {
                        // 스테이지 튜토리얼 끝났습니다.
                        MapEventManager.instance.m_GameStageTutorialEnd = true;
                        TResultPoint point = new TResultPoint();
                        MessageGenerator.instance.NtcResultPoint(GAMERESULT_POINT_TYPE.NORMAL, point);
                    }

                    // The info window is detached before Init so the discarded step does not
                    // destroy it, and the next step can reuse it.
                    GameObject pPrevOpenWindow = null;
                    GameTutorialMessage pPrevGTM = null;
                    if (m_StageTutorialData.pOpenWindow != null)
                    {
                        pPrevOpenWindow = m_StageTutorialData.pOpenWindow;
                        pPrevGTM = m_StageTutorialData.pGameTutorialOpenWindow;
                        m_StageTutorialData.pOpenWindow = null;
                        m_StageTutorialData.pGameTutorialOpenWindow = null;
                    }

                    m_StageTutorialData.Init();
                    m_StageTutorialData = null;

                    // Builds the next step without reloading the template files. On failure it
                    // releases the whole stage tutorial and leaves m_StageTutorialData null.
                    MakeStageTutorial(nNextTemplateID, false);

                    if (m_StageTutorialData != null)
                    {
                        m_StageTutorialData.CurrentSection = pPrevSection;
                        if (m_StageTutorialData.pTutorial_StageTemplate != null)
                        {
                            // If the next step has no info window, the carried one is destroyed.
                            // Otherwise it is handed to the new step.
                            if (m_StageTutorialData.pTutorial_StageTemplate.int_OpenWindow == -1)
                            {
                                GameObject.Destroy(pPrevOpenWindow);
                            }
                            else
                            {
                                m_StageTutorialData.pOpenWindow = pPrevOpenWindow;
                                m_StageTutorialData.pGameTutorialOpenWindow = pPrevGTM;
                                if (m_StageTutorialData.pGameTutorialOpenWindow != null)
                                {
                                    // Clearing the delete flag makes the reused window hold up the
                                    // new step until it is dismissed again.
                                    m_StageTutorialData.pGameTutorialOpenWindow.bDeleteFlag = false;
                                }
                            }
                        }
                        else
                        {
                            GameObject.Destroy(pPrevOpenWindow);
                        }
                    }
                }
                else
                {
                    // Last step: the step is discarded, the whole stage tutorial is released and
                    // the end report is sent.
                    m_StageTutorialData.Init();
                    ReleaseStageTutorial();

                    SendEndStageTutorial();
                }
            }
        }

        // Clearing every call limits a skill step to uses reported since the previous frame.
        if (m_UseSkillIDContainer.Count > 0)
        {
            m_UseSkillIDContainer.Clear();
        }
    }
    #region Ready튜토리얼

    /// <summary>
    /// Returns at once if the ready flag is true. Otherwise it requests the prefabs, sets ready
    /// mode and passes the ready type to SelectBerserkerCharacter, which calls CreateReadyTutorial.
    /// </summary>
    public void StartReadyTutorial()
    {
        if (GetTutorialProgressData(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Ready) == true)
        {
            return;
        }

        m_StartTutorialPlay = true;
        LoadTutorialPrefab();

        CurrentTutorialMode = GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial;
        SelectBerserkerCharacter(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Ready);
    }

    /// <summary>
    /// Uses ready mode with the Store type, so SelectBerserkerCharacter calls CreateStoreTutorial.
    /// </summary>
    public void StartStoreTutorial()
    {
        if (GetTutorialProgressData(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Store) == true)
        {
            return;
        }

        m_StartTutorialPlay = true;
        LoadTutorialPrefab();

        CurrentTutorialMode = GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial;
        SelectBerserkerCharacter( GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Store );
    }

    /// <summary>
    /// Unlike the ready and store starts, this sets the progress itself and calls
    /// CreateSkillTutorial directly. It skips the party check and the character job check in
    /// SelectBerserkerCharacter.
    /// </summary>
    public void StartSkillTutorial()
    {                    
        if (GetTutorialProgressData(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Skill) == true)
        {
            return;
        }

        m_StartTutorialPlay = true;        
        LoadTutorialPrefab();

        CurrentTutorialMode = GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial;
        m_GameTutorialProgress = GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Skill;     
        CreateSkillTutorial();
    }

    /// <summary>
    /// Releases any ready flow, rescans the ready anchors and builds the chain from
    /// m_StartSkillTutorialTID, then aligns the section with the first template so setup can start
    /// on the next frame. It returns true even if the first template is missing.
    /// </summary>
    public bool CreateSkillTutorial()
    {
        int nTemplateID = m_StartSkillTutorialTID;
        ReleaseReadyTutorial();
        RepositionLinkUI(2);

        CurrentTutorialMode = GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial;
        MakeReadyTutorial(nTemplateID, true);

        if (m_ReadyTutorialData != null)
        {
            if (m_ReadyTutorialData.pTutorial_ReadyTemplate != null)
            {
                SetCurrentReadySection((GameTutorialManager.eReadyTutorialSection)m_ReadyTutorialData.pTutorial_ReadyTemplate.int_SectionType);    
            }
        }

        // Runs after RepositionLinkUI so the rescan does not wipe these overrides. Anchor indices
        // 3, 7 and 15 serve select types 4, 8 and 16 (StartCheckButton, StartBuyCheckButton and
        // SelectSellCheckButton). Those indicators then attach to the two-button message box's OK
        // object.
        GameObject pMessageBoxObj = GameObject.Find("GUIMessageBox");
        if (pMessageBoxObj != null)
        {
            GameObject pOKBtnObj = null;
            GameObject pMgsObj = Util.FindChildObjectFromParent(pMessageBoxObj, "MessageBox_TWO_BTN");
            if (pMgsObj != null)
            {
                pOKBtnObj = Util.FindChildObjectFromParent(pMgsObj, "OK");
            }

            if (pOKBtnObj != null)
            {
                int nCount = 3;
                if (m_LinkedSelectReadyBtn.Count > nCount)
                {
                    m_LinkedSelectReadyBtn[nCount] = pOKBtnObj;
                }

                nCount = 7;
                if (m_LinkedSelectReadyBtn.Count > nCount)
                {
                    m_LinkedSelectReadyBtn[nCount] = pOKBtnObj;
                }

                nCount = 15;
                if (m_LinkedSelectReadyBtn.Count > nCount)
                {
                    m_LinkedSelectReadyBtn[nCount] = pOKBtnObj;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Same setup as CreateSkillTutorial, starting from m_StartStoreTutorialTID.
    /// </summary>
    public bool CreateStoreTutorial()
    {
        int nTemplateID = m_StartStoreTutorialTID;
        ReleaseReadyTutorial();
        RepositionLinkUI(2);

        CurrentTutorialMode = GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial;
        MakeReadyTutorial(nTemplateID, true);

        if (m_ReadyTutorialData != null)
        {
            if (m_ReadyTutorialData.pTutorial_ReadyTemplate != null)
            {
                SetCurrentReadySection((GameTutorialManager.eReadyTutorialSection)m_ReadyTutorialData.pTutorial_ReadyTemplate.int_SectionType);
            }
        }

        GameObject pMessageBoxObj = GameObject.Find("GUIMessageBox");
        if (pMessageBoxObj != null)
        {
            GameObject pOKBtnObj = null;
            GameObject pMgsObj = Util.FindChildObjectFromParent(pMessageBoxObj, "MessageBox_TWO_BTN");
            if (pMgsObj != null)
            {
                pOKBtnObj = Util.FindChildObjectFromParent(pMgsObj, "OK");
            }

            if (pOKBtnObj != null)
            {
                int nCount = 3;
                if (m_LinkedSelectReadyBtn.Count > nCount)
                {
                    m_LinkedSelectReadyBtn[nCount] = pOKBtnObj;
                }

                nCount = 7;
                if (m_LinkedSelectReadyBtn.Count > nCount)
                {
                    m_LinkedSelectReadyBtn[nCount] = pOKBtnObj;
                }

                nCount = 15;
                if (m_LinkedSelectReadyBtn.Count > nCount)
                {
                    m_LinkedSelectReadyBtn[nCount] = pOKBtnObj;
                }
            }
        }

        return true;
    }



    /// <summary>
    /// Depth-first scan that visits every descendant before the object itself. Each
    /// GameTutorialSelectBTN writes its GameObject into pList at nStateIndex for type 1 or
    /// nReadyIndex for type 2. Indices outside the list are ignored, and a later write to the same
    /// index replaces an earlier one.
    /// </summary>
    void FIndSelectBtnIndicate(int nType, GameObject pParentObj, ref List<GameObject> pList)
    {
        for (int i = 0; i < pParentObj.transform.GetChildCount(); i++)
        {
            Transform pTransform = pParentObj.transform.GetChild(i);
            GameObject pChild = pTransform.gameObject;
            FIndSelectBtnIndicate(nType, pChild, ref pList);
        }

        GameTutorialSelectBTN[] pSelectBtn = pParentObj.GetComponents<GameTutorialSelectBTN>();
        if (pSelectBtn != null)
        {
            foreach (GameTutorialSelectBTN pInfo in pSelectBtn)
            {
                int nIndex = -1;
                if (nType == 1)
                {
                    nIndex = pInfo.nStateIndex;
                }
                else if (nType == 2)
                {
                    nIndex = pInfo.nReadyIndex;
                }

                if (0 <= nIndex && nIndex < pList.Count)
                {
                    pList[nIndex] = pInfo.gameObject;
                }                
            }
        }
    }

    /// <summary>
    /// Type 1 rebuilds the stage anchors and type 2 the ready anchors; any other type does nothing.
    /// Every slot is nulled before the scan so anchors from a previous screen do not survive. If
    /// "UI Root (2D)" is not found, the list is left unchanged.
    /// </summary>
    public void RepositionLinkUI(int nType)
    {
        GameObject pRoot = null;
        if (nType == 1)
        {
            pRoot = GameObject.Find("UI Root (2D)");
            if (pRoot != null)
            {
                for (int i = 0; i < m_LinkedSelectStageBtn.Count; i++)
                {
                    m_LinkedSelectStageBtn[i] = null;
                }

                FIndSelectBtnIndicate(nType, pRoot, ref m_LinkedSelectStageBtn);
            }
        }
        else if (nType == 2)
        {
            pRoot = GameObject.Find("UI Root (2D)");
            if (pRoot != null)
            {
                for (int i = 0; i < m_LinkedSelectReadyBtn.Count; i++)
                {
                    m_LinkedSelectReadyBtn[i] = null;
                }

                FIndSelectBtnIndicate(nType, pRoot, ref m_LinkedSelectReadyBtn);
            }
        }
    }

    /// <summary>
    /// Builds the ready chain from m_StartReadyTutorialTID and aligns the section. The false
    /// returns come after the first step is built, so they do not stop the tutorial; they only skip
    /// the OK-button override.
    /// </summary>
    public bool CreateReadyTutorial()
    {
        int nTemplateID = m_StartReadyTutorialTID;        
        ReleaseReadyTutorial();
        CurrentTutorialMode = GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial;
        RepositionLinkUI(2);

        MakeReadyTutorial(nTemplateID, true);

        if (m_ReadyTutorialData != null)
        {
            if (m_ReadyTutorialData.pTutorial_ReadyTemplate != null)
            {
                SetCurrentReadySection((GameTutorialManager.eReadyTutorialSection)m_ReadyTutorialData.pTutorial_ReadyTemplate.int_SectionType);
            }
        }

        Ready_For_Game RFG = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
        if (RFG == null)
        {
            return false;
        }

        if (RFG.CharInfo == null)
        {
            return false;
        }

        GameObject pMessageBoxObj = GameObject.Find("GUIMessageBox");
        if (pMessageBoxObj != null)
        {
           GameObject pOKBtnObj = null;
           GameObject pMgsObj = Util.FindChildObjectFromParent(pMessageBoxObj,"MessageBox_TWO_BTN");
           if (pMgsObj != null)
           {
               pOKBtnObj = Util.FindChildObjectFromParent(pMgsObj, "OK");
           }

           if (pOKBtnObj != null)
           {
               int nCount = 3;
               if (m_LinkedSelectReadyBtn.Count > nCount)
               {
                   m_LinkedSelectReadyBtn[nCount] = pOKBtnObj;
               }

               nCount = 7;
               if (m_LinkedSelectReadyBtn.Count > nCount)
               {
                   m_LinkedSelectReadyBtn[nCount] = pOKBtnObj;
               }

               nCount = 15;
               if (m_LinkedSelectReadyBtn.Count > nCount)
               {
                   m_LinkedSelectReadyBtn[nCount] = pOKBtnObj;
               }
           }
        }

        return true;
    }

    /// <summary>
    /// The ready counterpart of ReleaseStageTutorial. It also releases the shared talk template
    /// manager and talk process, but it leaves the stage data and reported skills as they are.
    /// </summary>
    public void ReleaseReadyTutorial()
    {
        RemoveTutorialBlock();

        Tutorial_ReadyDataManager.instance.Release();
        Tutorial_TalkDataManager.instance.Release();

        if (m_ReadyTutorialData != null)
        {
            m_ReadyTutorialData.Init();
            m_ReadyTutorialData = null;
        }

        if (m_TutorialTalkProcess != null)
        {
            m_TutorialTalkProcess.Init();
            m_TutorialTalkProcess = null;
        }

        m_StartTutorialPlay = false;
        CurrentTutorialMode = GameTutorialManager.eGameTutorialMode.eGameTutorialMode_None;
    }

    /// <summary>
    /// Same as MakeStageTutorial, but it loads Tutorial_Ready.gd with the talk file. A missing
    /// template releases the whole ready flow and returns false.
    /// </summary>
    public bool MakeReadyTutorial(int nTemplateID, bool bLoadTemplate)
    {
        if (bLoadTemplate == true)
        {
            string PatchPath = AssetBundlePatchManager.instance.GetSavedAssetBundlePath("Design") + "/";
            string fullName = String.Empty;

            fullName = PatchPath + "Tutorial_Ready.gd";
            Tutorial_ReadyDataManager.instance.LoadTemplate(fullName);
            Util.DebugLog("Tutorial_ReadyDataManager Load Complete");

            fullName = PatchPath + "Tutorial_Talk.gd";
            Tutorial_TalkDataManager.instance.LoadTemplate(fullName);
            Util.DebugLog("Tutorial_TalkDataManager Load Complete");
        }

        Tutorial_ReadyData pTemplateData = Tutorial_ReadyDataManager.instance.FindTemplateData(nTemplateID);

        if (pTemplateData == null)
        {
            ReleaseReadyTutorial();
            return false;
        }

        if (m_ReadyTutorialData != null)
        {
            m_ReadyTutorialData.Init();
            m_ReadyTutorialData = null;     
        }

        m_ReadyTutorialData = new CReadyTutorialData();
        m_ReadyTutorialData.bActiveCommand = false;
        m_ReadyTutorialData.nTemplateID = nTemplateID;
        m_ReadyTutorialData.pTutorial_ReadyTemplate = pTemplateData;

        CurrentTutorialMode = GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial;

        return true;
    }

    /// <summary>
    /// Same placement rules as MakeStageIndicateMark, using the ready anchor lists. The indicator
    /// keeps the prefab's own image because no draw type is applied.
    /// </summary>
    private void MakeReadyIndicateMark(int nIndex)
    {
        m_ReadyTutorialData.UseCheckBtn = false;

        if (m_ReadyTutorialData.CheckBtn != null)
        {
            GameObject.Destroy(m_ReadyTutorialData.CheckBtn);
        }


        if (m_ReadyTutorialData != null && m_LinkedSelectButton != null && m_LinkedSelectReadyBtn.Count > nIndex && m_LinkedSelectReadyBtnPos.Count > nIndex && m_LinkedSelectReadyBtn[nIndex] != null)
        {
            GameObject ParentObj = m_LinkedSelectReadyBtn[nIndex];
            Vector3 Pos = m_LinkedSelectReadyBtnPos[nIndex];
            GameObject kNewSelectBtn = GameObject.Instantiate(m_LinkedSelectButton, Vector3.zero, Quaternion.identity) as GameObject;
            GameObject ParentSelectBtnUI = ParentObj;

            if (kNewSelectBtn != null)
            {
                kNewSelectBtn.name = "CheckTouchButton";

                kNewSelectBtn.transform.parent = ParentSelectBtnUI.transform;
                kNewSelectBtn.transform.localPosition = Vector3.zero;
                kNewSelectBtn.transform.localScale = Vector3.one;
                kNewSelectBtn.transform.localRotation = Quaternion.identity;
                kNewSelectBtn.transform.localPosition = Pos;

                m_ReadyTutorialData.CheckBtn = kNewSelectBtn;
                m_ReadyTutorialData.UseCheckBtn = true;
            }
        }
    }

    /// <summary>
    /// Maps select button type 1 to 23 to anchor index type - 1. Type 6 also blocks inventory
    /// scrolling. For example, type 16 uses index 15, which the Create methods may have pointed at
    /// the message box OK button.
    /// </summary>
    private void CreateReadyIndicateMark(int nType)
    {
        switch (nType)
        {
            case 1:
                {
                    int nIndex = 0;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 2:
                {
                    int nIndex = 1;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 3:
                {
                    int nIndex = 2;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 4:
                {
                    int nIndex = 3;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 5:
                {
                    int nIndex = 4;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 6:
                {
                    BlockInvenScroll();
                    int nIndex = 5;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 7:
                {
                    int nIndex = 6;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 8:
                {
                    int nIndex = 7;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 9:
                {
                    int nIndex = 8;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 10:
                {
                    int nIndex = 9;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 11:
                {
                    int nIndex = 10;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 12:
                {
                    int nIndex = 11;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 13:
                {
                    int nIndex = 12;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 14:
                {
                    int nIndex = 13;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 15:
                {
                    int nIndex = 14;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 16:
                {
                    int nIndex = 15;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 17:
                {
                    int nIndex = 16;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 18:
                {
                    int nIndex = 17;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 19:
                {
                    int nIndex = 18;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 20:
                {
                    int nIndex = 19;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 21:
                {
                    int nIndex = 20;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 22:
                {
                    int nIndex = 21;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            case 23:
                {
                    int nIndex = 22;
                    MakeReadyIndicateMark(nIndex);
                }
                break;
            }
    }

    /// <summary>
    /// Detaches the current window for reuse, like CreateStageOpenWindow. Types 1 to 14 map to info
    /// index type + 8, so they never overlap stage indices 1 to 8. The backgrounds are "Character"
    /// for 1 to 4, "Bag" for 5 and 6, "Buildup" for 7 and 8, "Shop" for 9 to 11 and "Skill" for 12
    /// to 14; for example, type 10 gives index 18 with "Shop".
    /// </summary>
    private void CreateReadyOpenWindow(int nType)
    {
        GameObject PrevOpenWindow = null;
        if (m_ReadyTutorialData.pOpenWindow != null)
        {
            PrevOpenWindow = m_ReadyTutorialData.pOpenWindow;
            m_ReadyTutorialData.pOpenWindow = null;
        }

        switch (nType)
        {
            case 1:
                {
                    MakeOpenWindow(2, 9, "Character", PrevOpenWindow);
                }
                break;
            case 2:
                {
                    MakeOpenWindow(2, 10, "Character", PrevOpenWindow);
                }
                break;
            case 3:
                {
                    MakeOpenWindow(2, 11, "Character", PrevOpenWindow);
                }
                break;
            case 4:
                {
                    MakeOpenWindow(2, 12, "Character", PrevOpenWindow);
                }
                break;
            case 5:
                {
                    MakeOpenWindow(2, 13, "Bag", PrevOpenWindow);
                }
                break;
            case 6:
                {
                    MakeOpenWindow(2, 14, "Bag", PrevOpenWindow);
                }
                break;
            case 7:
                {
                    MakeOpenWindow(2, 15, "Buildup", PrevOpenWindow);
                }
                break;
            case 8:
                {
                    MakeOpenWindow(2, 16, "Buildup", PrevOpenWindow);
                }
                break;
            case 9:
                {
                    MakeOpenWindow(2, 17, "Shop", PrevOpenWindow);
                }
                break;
            case 10:
                {
                    MakeOpenWindow(2, 18, "Shop", PrevOpenWindow);
                }
                break;
            case 11:
                {
                    MakeOpenWindow(2, 19, "Shop", PrevOpenWindow);
                }
                break;
            case 12:
                {
                    MakeOpenWindow(2, 20, "Skill", PrevOpenWindow);
                }
                break;
            case 13:
                {
                    MakeOpenWindow(2, 21, "Skill", PrevOpenWindow);
                }
                break;
            case 14:
                {
                    MakeOpenWindow(2, 22, "Skill", PrevOpenWindow);
                }
                break;
        }
    }

    public void SetTextMessage(int TextID)
    {
        m_nTextMessage = TextID;
    }

    public int GetTextMessage()
    {
        return m_nTextMessage;
    }

    /// <summary>
    /// Does nothing without an active ready step. The stored section is applied when the step
    /// completes, before the next template is built.
    /// </summary>
    public void SetKeepReadySection(GameTutorialManager.eReadyTutorialSection Section)
    {
        if (m_ReadyTutorialData != null)
        {
            m_ReadyTutorialData.KeepReadySection = Section;
        }
    }

    /// <summary>
    /// Unlike the stage version, a section change also removes the screen block, so blocks made for
    /// a ready step last until the section changes or the flow is released.
    /// </summary>
    public void SetCurrentReadySection(GameTutorialManager.eReadyTutorialSection Section)
    {      
        if (m_ReadyTutorialData != null)
        {
            if (m_ReadyTutorialData.CurrentSection != Section)
            {    
                RemoveTutorialBlock();
                m_ReadyTutorialData.CurrentSection = Section;  

                if (bDebugMessage == true)
                {
                    Util.DebugLog("Current Tutorial Section-->" + m_ReadyTutorialData.CurrentSection.ToString());
                }
            }
        }
    }

    /// <summary>
    /// Returns -1, the None value, when no ready step exists.
    /// </summary>
    public int GetCurrentReadySection()
    {
        if (m_ReadyTutorialData != null)
        {
            return (int)m_ReadyTutorialData.CurrentSection;
        }

        return -1;
    }

    /// <summary>
    /// Records the last reported press in the current ready step. A new step object starts at None.
    /// </summary>
    public void SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn PushBtn)
    {
        if (m_ReadyTutorialData != null)
        {
            if (m_ReadyTutorialData.CurrentPushBtn != PushBtn)
            {
                m_ReadyTutorialData.CurrentPushBtn = PushBtn;

                if (bDebugMessage == true)
                {
                    Util.DebugLog("Current Tutorial Button-->" + m_ReadyTutorialData.CurrentPushBtn.ToString());
                }
            }
        }
    }

    /// <summary>
    /// True when the recorded press equals the eReadyTutorialBtn value matching nType; for example,
    /// nType 8 needs StartBuyCheckButton. Any nType outside 1 to 23 returns false.
    /// </summary>
    private bool GetReadyIndicateButtonCheck(int nType)
    {
        switch (nType)
        {
            case 1:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectBuildUpButton)
                    {
                        return true;
                    }
                }
                break;
            case 2:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectItemButton)
                    {
                        return true;
                    }
                }
                break;
            case 3:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_StartBuildUpButton)
                    {
                        return true;
                    }
                }
                break;
            case 4:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_StartCheckButton)
                    {
                        return true;
                    }
                }
                break;
            case 5:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_CloseBuildUpButton)
                    {
                        return true;
                    }
                }
                break;
            case 6:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectGoldGotyaButton)
                    {
                        return true;
                    }
                }
                break;
            case 7:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectBuyButton)
                    {
                        return true;
                    }
                }
                break;
            case 8:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_StartBuyCheckButton)
                    {
                        return true;
                    }
                    }
                break;
            case 9:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_CloseGotyaButton)
                    {
                        return true;
                    }
                }
                break;
            case 10:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectQuckSlotButton)
                    {
                        return true;
                    }
                    }
                break;
            case 11:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_InvenSlotButton)
                    {
                        return true;
                    }
                }
                break;
            case 12:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectDefenceItem)
                    {
                        return true;
                    }
                }
                break;
            case 13:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectWearItem)
                    {
                        return true;
                    }
                }
                break;
            case 14:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectWearButton)
                    {
                        return true;
                    }
                }
                break;
            case 15:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectSellButton)
                    {
                        return true;
                    }
                }
                break;
            case 16:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectSellCheckButton)
                    {
                        return true;
                    }
                }
                break;
            case 17:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_StartStoreButton)
                    {
                        return true;
                    }
                }
                break;
            case 18:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_StartSkillButton)
                    {
                        return true;
                    }
                }
                break;
            case 19:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_StartInvenButton)
                    {
                        return true;
                    }
                }
                break;
            case 20:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectReadyButton)
                    {
                        return true;
                    }
                }
                break;
            case 21:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_BackReadyButton)
                    {
                        return true;
                    }
                }
                break;
            case 22:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_PotionSelectButton)
                    {
                        return true;
                    }
                }
                break;
            case 23:
                {
                    if (m_ReadyTutorialData.CurrentPushBtn == GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelItemChageButton)
                    {
                        return true;
                    }
                }
                break;
        }

        return false;
    }

    /// <summary>
    /// Reports mission 10002. SendEndReadyTutorial sends nothing for the Store progress, so the
    /// store report comes only from a call to this method.
    /// </summary>
    public void SendStoreTutorial()
    {
        int nMissionID = -1;
        nMissionID = 10002;        
        MessageGenerator.instance.ReqTutorialEnd(nMissionID);
    }

    /// <summary>
    /// Chooses the report from m_GameTutorialProgress: 10001 for Ready, 10004 for Inven and 10003
    /// for Skill. Store and any other value return without a report.
    /// </summary>
    private void SendEndReadyTutorial()
    {
        int nMissionID = -1;
        if (m_GameTutorialProgress == eGameTutorialProgress.eGameTutorialProgress_Ready)
        {
            nMissionID = 10001;
        }
        else
        {
            if (m_GameTutorialProgress == eGameTutorialProgress.eGameTutorialProgress_Store)
            {
                return;
            }
            else if (m_GameTutorialProgress == eGameTutorialProgress.eGameTutorialProgress_Inven)
            {
                nMissionID = 10004;
            }
            else if (m_GameTutorialProgress == eGameTutorialProgress.eGameTutorialProgress_Skill)
            {
                nMissionID = 10003;
            }
            else
            {
                return;
            }
        }

        MessageGenerator.instance.ReqTutorialEnd(nMissionID);
    }

    //============업그레이드 버튼입장============
    public void SetUpGradeNeedItem01( int ItemID )
    {
        // The three need-item IDs and the upgrade item ID are set from ready steps. The Get
        // methods turn each into a single-count CItem for other code to use.
        m_nUpGradeNeedItemID_01 = ItemID;
    }

    /// <summary>
    /// Builds a new CItem from the item template on every call. It returns null while the ID is -1
    /// or the template is not found. The grade is narrowed to sbyte and the slot index is derived
    /// from the template ID.
    /// </summary>
    public CItem GetUpGradeNeedItem01()
    {
        if (m_nUpGradeNeedItemID_01 != -1)
        {
            ItemTemplateData pItemTemplateData = ItemTemplateManager.instance.FindItemTemplate(m_nUpGradeNeedItemID_01);
            if (pItemTemplateData != null)
            {
                CItem pNewItem = new CItem();
                pNewItem.pItemTemplateData = pItemTemplateData;
                pNewItem.m_nItemTemplateID = pItemTemplateData.int_ItemTID;
                pNewItem.m_cItemGrade = (sbyte)pItemTemplateData.int_ItemGrade;
                pNewItem.slotIndex = pNewItem.GetEquipSlotIndex(pNewItem.m_nItemTemplateID);
                pNewItem.itemCount = 1;

                return pNewItem;
            }
        }

        return null;
    }

    public void SetUpGradeNeedItem02(int ItemID)
    {
        m_nUpGradeNeedItemID_02 = ItemID;
    }

    /// <summary>
    /// Same construction as GetUpGradeNeedItem01, for the second need-item ID.
    /// </summary>
    public CItem GetUpGradeNeedItem02()
    {
        if (m_nUpGradeNeedItemID_02 != -1)
        {
            ItemTemplateData pItemTemplateData = ItemTemplateManager.instance.FindItemTemplate(m_nUpGradeNeedItemID_02);
            if (pItemTemplateData != null)
            {
                CItem pNewItem = new CItem();
                pNewItem.pItemTemplateData = pItemTemplateData;
                pNewItem.m_nItemTemplateID = pItemTemplateData.int_ItemTID;
                pNewItem.m_cItemGrade = (sbyte)pItemTemplateData.int_ItemGrade;
                pNewItem.slotIndex = pNewItem.GetEquipSlotIndex(pNewItem.m_nItemTemplateID);
                pNewItem.itemCount = 1;

                return pNewItem;
            }
        }

        return null;
    }

    public void SetUpGradeNeedItem03(int ItemID)
    {
        m_nUpGradeNeedItemID_03 = ItemID;
    }

    /// <summary>
    /// Same construction as GetUpGradeNeedItem01, for the third need-item ID.
    /// </summary>
    public CItem GetUpGradeNeedItem03()
    {
        if (m_nUpGradeNeedItemID_03 != -1)
        {
            ItemTemplateData pItemTemplateData = ItemTemplateManager.instance.FindItemTemplate(m_nUpGradeNeedItemID_03);
            if (pItemTemplateData != null)
            {
                CItem pNewItem = new CItem();
                pNewItem.pItemTemplateData = pItemTemplateData;
                pNewItem.m_nItemTemplateID = pItemTemplateData.int_ItemTID;
                pNewItem.m_cItemGrade = (sbyte)pItemTemplateData.int_ItemGrade;
                pNewItem.slotIndex = pNewItem.GetEquipSlotIndex(pNewItem.m_nItemTemplateID);
                pNewItem.itemCount = 1;

                return pNewItem;
            }
        }

        return null;
    }

    /// <summary>
    /// -1 clears the upgrade item, which makes GetUpGradeItem return null.
    /// </summary>
    public void SetUpGradeItem(int ItemID)
    {
        m_nUpGradeItemID = ItemID;
    }

    /// <summary>
    /// Same construction as the need-item getters, for the upgrade item that ready action commands
    /// 3 and 5 set.
    /// </summary>
    public CItem GetUpGradeItem()
    {
        if (m_nUpGradeItemID != -1)
        {
            ItemTemplateData pItemTemplateData = ItemTemplateManager.instance.FindItemTemplate(m_nUpGradeItemID);
            if (pItemTemplateData != null)
            {
                CItem pNewItem = new CItem();
                pNewItem.pItemTemplateData = pItemTemplateData;
                pNewItem.m_nItemTemplateID = pItemTemplateData.int_ItemTID;
                pNewItem.m_cItemGrade = (sbyte)pItemTemplateData.int_ItemGrade;
                pNewItem.slotIndex = pNewItem.GetEquipSlotIndex(pNewItem.m_nItemTemplateID);
                pNewItem.itemCount = 1;

                return pNewItem;
            }
        }

        return null;
    }
    //=========================================


    private void ReadyTutorialProcess()
    {
        // Runs ready steps with the same two phases as StageTutorialProcess. It has no skill, NPC
        // or hide-switch conditions, and it adds clone-avatar hiding, upgrade items and a text
        // message.
        if (m_ReadyTutorialData == null)
        {
            return;
        }
		
        // Setup also requires a template. If the step has none, neither phase does anything on
        // later frames.
        if (m_ReadyTutorialData.bActiveCommand == false && m_ReadyTutorialData.pTutorial_ReadyTemplate != null)
        {
            Tutorial_ReadyData pReadyData = m_ReadyTutorialData.pTutorial_ReadyTemplate;
            if (pReadyData.int_SectionType != GetCurrentReadySection())
            {
                if (bDebugMessage == true)
                {
                    Util.DebugLog("Missmatch Current Section Type");
                }
                return;
            }

            // When the select type is -1, no indicator is created here. An earlier indicator is
            // removed only when the step object is discarded.
            if (pReadyData.int_SelectButtonType != -1)
            {
                CreateReadyIndicateMark(pReadyData.int_SelectButtonType);
            }

            if (pReadyData.int_OpenWindow != -1)
            {
                CreateReadyOpenWindow(pReadyData.int_OpenWindow);

                // The clone avatar is unhidden while an info window or talk is shown. Completion
                // hides it again.
                ObjectMgr.instance.HideCloneAvater( false );
               
            }

            // Command 1 opens a talk. Commands 2 and 4 require the button press. Commands 3 and 5
            // also set the upgrade item from the count. Command 6 stores the count as the text
            // message ID. Other values set nothing.
            if (pReadyData.int_ActionCommand != -1)
            {
                if (pReadyData.int_ActionCommand == 1)
                {
                    m_ReadyTutorialData.nTalkTemplateID = pReadyData.int_ActionCommandCount;
                    CreateTutorialTalk(m_ReadyTutorialData.nTalkTemplateID);
                    ObjectMgr.instance.HideCloneAvater( false );
                }
                else if (pReadyData.int_ActionCommand == 2)
                {
                    m_ReadyTutorialData.BtnClick = 1;
                }
                else if (pReadyData.int_ActionCommand == 3)
                {
                    m_ReadyTutorialData.BtnClick = 1;
                    m_ReadyTutorialData.nBuildUpItemID = pReadyData.int_ActionCommandCount;
                    if (m_ReadyTutorialData.nBuildUpItemID != -1)
                    {
                        SetUpGradeItem(m_ReadyTutorialData.nBuildUpItemID);
                    }
                }
                else if (pReadyData.int_ActionCommand == 4)
                {
                    m_ReadyTutorialData.BtnClick = 1;
                }
                else if (pReadyData.int_ActionCommand == 5)
                {
                    m_ReadyTutorialData.BtnClick = 1;
                    m_ReadyTutorialData.nBuildUpItemID = pReadyData.int_ActionCommandCount;
                    if (m_ReadyTutorialData.nBuildUpItemID != -1)
                    {
                        SetUpGradeItem(m_ReadyTutorialData.nBuildUpItemID);
                    }
                }
                else if (pReadyData.int_ActionCommand == 6)
                {
                    SetTextMessage(pReadyData.int_ActionCommandCount);
                }
            }

            // The manager-level need-item fields are written only when the template gives an ID.
            // An earlier step's IDs stay in them until overwritten, although each step object
            // starts at -1.
            if (pReadyData.int_NeedItem_01 != -1)
            {
                m_ReadyTutorialData.nNeedItemID_01 = pReadyData.int_NeedItem_01;
                SetUpGradeNeedItem01(m_ReadyTutorialData.nNeedItemID_01);
            }

            if (pReadyData.int_NeedItem_02 != -1)
            {
                m_ReadyTutorialData.nNeedItemID_02 = pReadyData.int_NeedItem_02;
                SetUpGradeNeedItem02(m_ReadyTutorialData.nNeedItemID_02);
            }

            if (pReadyData.int_NeedItem_03 != -1)
            {
                m_ReadyTutorialData.nNeedItemID_03 = pReadyData.int_NeedItem_03;
                SetUpGradeNeedItem03(m_ReadyTutorialData.nNeedItemID_03);
            }

            m_ReadyTutorialData.bActiveCommand = true;
            
        }

        if (m_ReadyTutorialData.bActiveCommand == true)
        {
            var Data = m_ReadyTutorialData.pTutorial_ReadyTemplate;
            bool bActiveCommandCheck = true;
            bool bCheckBtnCheck = true;
            bool bOpenWindowCheck = true;
        
            if (m_ReadyTutorialData.BtnClick == 1 )
            {
                int nCheckType = Data.int_SelectButtonType;
                if (GetReadyIndicateButtonCheck(nCheckType) == false)
                {
                    bCheckBtnCheck = false;
                }
            }
            
            // Same talk rule as the stage flow: wait while the talk is active, then tear it down
            // on the first frame after it ends.
            if (m_ReadyTutorialData.nTalkTemplateID != -1 && m_TutorialTalkProcess != null)
            {
                if (m_TutorialTalkProcess.bActiveTalk == true)
                {
                    bActiveCommandCheck = false;
                }
                else
                {
                    m_TutorialTalkProcess.Init();
                    m_TutorialTalkProcess = null;
                }
            }

            // While the info window exists, the step waits for its GameTutorialMessage
            // bDeleteFlag.
            if (m_ReadyTutorialData.UseOpenWindow == true)
            {
                if (m_ReadyTutorialData.pOpenWindow != null)
                {
                    bOpenWindowCheck = false;

                    if (m_ReadyTutorialData.pGameTutorialOpenWindow != null)
                    {
                        if (m_ReadyTutorialData.pGameTutorialOpenWindow.bDeleteFlag == true)
                        {
                            bOpenWindowCheck = true;
                        }
                    }
                }
            }

            if ( bActiveCommandCheck  && bOpenWindowCheck && bCheckBtnCheck)
            {
                ObjectMgr.instance.HideCloneAvater( true );

                // The upgrade item is cleared only if this step set one, so an ID set by other
                // code is kept.
                if (m_ReadyTutorialData.nBuildUpItemID != -1)
                {
                    SetUpGradeItem(-1);
                    m_ReadyTutorialData.nBuildUpItemID = -1;
                }

                // Advances like the stage flow: apply the keep-section, carry the section and info
                // window into the next step, and reset the reused window's delete flag.
                if (m_ReadyTutorialData.pTutorial_ReadyTemplate.int_NextTemplateTID != -1)
                {
                    int nNextTemplateID = m_ReadyTutorialData.pTutorial_ReadyTemplate.int_NextTemplateTID;

                    //마지막에 따로 셋팅한다.
                    if (m_ReadyTutorialData.KeepReadySection != GameTutorialManager.eReadyTutorialSection.eReadyTutorialSection_None)
                    {
                        SetCurrentReadySection(m_ReadyTutorialData.KeepReadySection);
                        m_ReadyTutorialData.KeepReadySection = GameTutorialManager.eReadyTutorialSection.eReadyTutorialSection_None;
                    }

                    GameTutorialManager.eReadyTutorialSection pPrevSection = m_ReadyTutorialData.CurrentSection;
                    GameObject pPrevOpenWindow = null;
                    GameTutorialMessage pPrevGTM = null;


                    if (m_ReadyTutorialData.pOpenWindow != null)
                    {
                        pPrevOpenWindow = m_ReadyTutorialData.pOpenWindow;
                        pPrevGTM = m_ReadyTutorialData.pGameTutorialOpenWindow;
                        m_ReadyTutorialData.pOpenWindow = null;
                        m_ReadyTutorialData.pGameTutorialOpenWindow = null;
                    }

                    m_ReadyTutorialData.Init();
                    m_ReadyTutorialData = null;

                    MakeReadyTutorial(nNextTemplateID, false);

                    if (m_ReadyTutorialData != null)
                    {
                        m_ReadyTutorialData.CurrentSection = pPrevSection;
                        if (m_ReadyTutorialData.pTutorial_ReadyTemplate != null)
                        {
                            if (m_ReadyTutorialData.pTutorial_ReadyTemplate.int_OpenWindow == -1)
                            {
                                GameObject.Destroy(pPrevOpenWindow);
                            }
                            else
                            {
                                m_ReadyTutorialData.pOpenWindow = pPrevOpenWindow;
                                m_ReadyTutorialData.pGameTutorialOpenWindow = pPrevGTM;
                                if (m_ReadyTutorialData.pGameTutorialOpenWindow != null)
                                {
                                    m_ReadyTutorialData.pGameTutorialOpenWindow.bDeleteFlag = false;
                                }
                            }
                        }
                        else
                        {
                            GameObject.Destroy(pPrevOpenWindow);
                        }
                    }
                }
                else
                {
                    // Last step: the ready flow is released and SendEndReadyTutorial reports
                    // according to m_GameTutorialProgress.
                    m_ReadyTutorialData.Init();
                    ReleaseReadyTutorial();

                    SendEndReadyTutorial();
                }
            }
        }
    }
    #endregion
    
    /// <summary>
    /// Re-arms Update's automatic stage start, which waits again until m_ViewWebWindow is set
    /// false.
    /// </summary>
    public void ResetData()
    {
        m_ViewWebWindow = true;
        m_StartGameTutorial = false;
    }

    /// <summary>
    /// Called from Start so each prefab is fetched through GUIMgr rather than taken from inspector
    /// values.
    /// </summary>
    void InitTutorialPrefab()
    {
        m_LinkedSelectButton = null;
        m_LinkedTutorialTalkWindow = null;
        m_LinkedTutorialInfoWindow = null;
        m_LinkedTutorialMessage = null;
    }

    /// <summary>
    /// Requests only the prefabs that are still missing and marks each request as pending.
    /// UpdateTutorialPrefab later takes the loaded object from GUIMgr.
    /// </summary>
    void LoadTutorialPrefab()
    {
        if (m_LinkedSelectButton == null)
        {
            GUIMgr.instance.LoadUIFromAssetBundle(m_LinkedSelectButtonType, false);
            m_bLoadActiveSelectButton = true;
        }

        if (m_LinkedTutorialTalkWindow == null)
        {
            GUIMgr.instance.LoadUIFromAssetBundle(m_LinkedTutorialTalkWindowType, false);
            m_bLoadActiveTalkWindow = true;
        }

        if (m_LinkedTutorialInfoWindow == null)
        {
            GUIMgr.instance.LoadUIFromAssetBundle(m_LinkedTutorialInfoWindowType, false);
            m_bLoadActiveInfoWindow = true;
        }

        if (m_LinkedTutorialMessage == null)
        {
            GUIMgr.instance.LoadUIFromAssetBundle(m_LinkedTutorialMessageType, false);
            m_bLoadActiveMessage = true;
        }
    }

    /// <summary>
    /// All four prefabs must be present before any process method runs. The block prefab and the
    /// parent objects are not checked here.
    /// </summary>
    bool IsLoadTutorialPrefab()
    {
        if (m_LinkedSelectButton == null)
        {
            return false;
        }

        if (m_LinkedTutorialTalkWindow == null)
        {
            return false;
        }

        if (m_LinkedTutorialInfoWindow == null)
        {
            return false;
        }

        if (m_LinkedTutorialMessage == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// For each pending prefab, adopts GUIMgr's Ref_Object once the load entry has no dynamic
    /// bundle file and has an object, then clears the pending flag.
    /// </summary>
    void UpdateTutorialPrefab()
    {
        if (m_LinkedSelectButton == null && m_bLoadActiveSelectButton == true)
        {
            GUIMgr.CLoadUIData CLoadData = GUIMgr.instance.FindLoadUIData(m_LinkedSelectButtonType);
            if (CLoadData != null)
            {
                if (CLoadData.pSDynamicAssetBundleFile == null && CLoadData.Ref_Object != null)
                {
                    m_LinkedSelectButton = CLoadData.Ref_Object;
                    m_bLoadActiveSelectButton = false;
                }
            }
        }

        if (m_LinkedTutorialTalkWindow == null && m_bLoadActiveTalkWindow == true)
        {
            GUIMgr.CLoadUIData CLoadData = GUIMgr.instance.FindLoadUIData(m_LinkedTutorialTalkWindowType);
            if (CLoadData != null)
            {
                if (CLoadData.pSDynamicAssetBundleFile == null && CLoadData.Ref_Object != null)
                {
                    m_LinkedTutorialTalkWindow = CLoadData.Ref_Object;
                    m_bLoadActiveTalkWindow = false;
                }
            }
        }

        if (m_LinkedTutorialInfoWindow == null && m_bLoadActiveInfoWindow == true)
        {
            GUIMgr.CLoadUIData CLoadData = GUIMgr.instance.FindLoadUIData(m_LinkedTutorialInfoWindowType);
            if (CLoadData != null)
            {
                if ( CLoadData.pSDynamicAssetBundleFile == null && CLoadData.Ref_Object != null )
                {
                    m_LinkedTutorialInfoWindow = CLoadData.Ref_Object;
                    m_bLoadActiveInfoWindow = false;
                }
            }
        }

        if (m_LinkedTutorialMessage == null && m_bLoadActiveMessage == true)
        {
            GUIMgr.CLoadUIData CLoadData = GUIMgr.instance.FindLoadUIData(m_LinkedTutorialMessageType);
            if (CLoadData != null)
            {
                if (CLoadData.pSDynamicAssetBundleFile == null && CLoadData.Ref_Object != null)
                {
                    m_LinkedTutorialMessage = CLoadData.Ref_Object;
                    m_bLoadActiveMessage = false;
                }
            }
        }

    }

    /// <summary>
    /// Order matters: prefabs are adopted first so a step can run in the frame its last prefab
    /// arrives. Stage and ready processes both run in the same frame if both data objects exist.
    /// </summary>
    void Update()
    {
        UpdateTutorialPrefab();

        if (m_StageTutorialData != null && IsLoadTutorialPrefab() == true)
        {
            StageTutorialProcess();
        }

        if (m_ReadyTutorialData != null && IsLoadTutorialPrefab() == true)
        {
            ReadyTutorialProcess();
        }

        // The automatic start is tried once per ResetData. StartStageTutorial still returns early
        // when the stage flag is true, but m_StartGameTutorial is set anyway, so it does not retry
        // every frame.
        if ( DataMgr.instance.m_MyInfo.GetFirstAttendance() == false && m_ViewWebWindow == false && m_StartGameTutorial == false)
        {
            StartStageTutorial();
            m_StartGameTutorial = true;
        }
    }
}
