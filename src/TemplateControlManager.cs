/*
 * Loads a long, fixed list of game data tables into their own singleton managers and reports
 * progress while it runs. A caller starts one of two coroutines. LoadAllTemplate reads binary .gd
 * files from the saved asset bundle folders, and LoadAllTemplateAndSaveFromTool calls each
 * manager's full-load method instead. Both load one manager per frame and bump a shared counter
 * that the percent and status getters turn into a percentage, then set the loaded flag when the
 * sequence ends. The component is a persistent singleton reached through instance, and it can also
 * walk named UI roots to rewrite label text.
 */
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;
using System.Collections;
using System.Diagnostics;

/// <summary>
/// The component lives on a GameObject kept across scene loads. All state below belongs to the
/// instance except s_instance, so callers go through instance rather than keeping a reference of
/// their own.
/// </summary>
public class TemplateControlManager : MonoBehaviour
{
    /// <summary>
    /// This equals the number of load steps in LoadBinaryTemplateProcess, which increments the
    /// counter exactly 56 times, so GetLoadPercent reaches 100 on its last step. Adding or removing
    /// a step there means changing this constant too, or the runtime percentage no longer ends at
    /// 100. GetToolLoadPercent divides by one less than this, 55.
    /// </summary>
    private const int m_cMaxTamplateCount = 56;
    /// <summary>
    /// Holds the cached singleton reference. Awake fills it for the first instance that wakes, the
    /// instance getter fills it lazily, and OnApplicationQuit clears it.
    /// </summary>
    private static TemplateControlManager s_instance = null;

    /// <summary>
    /// Set to true only at the very end of either coroutine, and while it is true a newly started
    /// coroutine skips every load step. Nothing in this class sets it back to false, so each
    /// instance loads its templates at most once, unless two coroutines are started before either
    /// one finishes.
    /// </summary>
    private bool m_bIsLoadTemplate = false;
    /// <summary>
    /// Holds the most recent message passed to SetToolLog. Only the latest is kept, because each
    /// call overwrites it.
    /// </summary>
    private string m_ToolLog = "";

    //--------------------------debug
    public bool DebugMessage = false;
    //-------------------------------

    private int m_nLoadDataCount = 0;

    /// <summary>
    /// Lazy singleton accessor. When s_instance is null it first searches the loaded scenes for an
    /// existing component, and if none is found it logs an error and creates a new GameObject
    /// carrying the component. AddComponent runs Awake on an active object before returning, so
    /// that Awake sees s_instance still null, marks the new object DontDestroyOnLoad and assigns
    /// it; the getter then assigns the same object again.
    /// </summary>
    public static TemplateControlManager instance
    {
        get
        {
            // The search and create path runs only while the cached field is null, so after the
            // first successful access every call returns the cached object without searching.
            if (null == s_instance)
            {
                // FindObjectOfType returns only active objects, so a component sitting on an
                // inactive object is not found here and a fresh one is created instead.
                s_instance = FindObjectOfType(typeof(TemplateControlManager)) as TemplateControlManager;
                if (null == s_instance)
                {
                    // Debug is fully qualified because System.Diagnostics is also imported and
                    // declares its own Debug class, so an unqualified Debug would be ambiguous and
                    // not compile.
                    UnityEngine.Debug.LogError("TemplateControlManager");
                    s_instance = new GameObject("TemplateControlManager").AddComponent(typeof(TemplateControlManager)) as TemplateControlManager;
                }
            }

            // After OnApplicationQuit has cleared s_instance, a later access repeats the search
            // and may create another object.
            return s_instance;
        }
    }

    /// <summary>
    /// Logs on every destroy whatever DebugMessage is set to, and leaves s_instance as it is; only
    /// OnApplicationQuit clears the static field.
    /// </summary>
    void OnDestroy()
    {

        Util.DebugLog("Destroy TemplateControlManager");
    }
    void OnApplicationQuit()
    {
        // Unlike OnDestroy, this log line is gated by DebugMessage.
        if (DebugMessage)
        {
            Util.DebugLog("[OnApplicationQuit] TemplateControlManager");
        }
        // Clearing the static reference means any access to instance during shutdown goes back
        // through the search-or-create path instead of returning this object.
        s_instance = null;
    }


    // Use this for initialization
    void Awake()
    {
        // DebugMessage is a serialized public field, so a value set in the Inspector is already in
        // place when Awake reads it here.
        if (DebugMessage)
        {
            Util.DebugLog("[Awake] TemplateControlManager");
        }
        // Only the first instance to wake registers itself and is kept across scene loads. A later
        // instance leaves s_instance unchanged and is not marked DontDestroyOnLoad, so it goes
        // away with its scene.
        if (null == s_instance)
        {
            // DontDestroyOnLoad is given the component, and Unity applies it to the component's
            // GameObject, which has to be a root object for the call to take effect.
            DontDestroyOnLoad(this);
            s_instance = this;
        }
    }
    /// <summary>
    /// Used by the tool coroutine when DebugMessage is on. It stores the message for GetToolLog and
    /// also writes it to the log, so a UI polling GetToolLog shows the step that just finished.
    /// </summary>
    public void SetToolLog(string Log)
    {
        m_ToolLog = Log;
        Util.DebugLog(Log);
    }

    public string GetToolLog()          { return m_ToolLog; }
    /// <summary>
    /// Becomes true only after one of the coroutines has run to its end, so poll this to know that
    /// every manager in that pass has been loaded.
    /// </summary>
    public bool GetIsLoadTemplate()     { return m_bIsLoadTemplate; }

    /// <summary>
    /// Starts the runtime load. The counter is reset first so progress is measured from zero. If
    /// templates were already loaded, the coroutine skips all of its steps and the count stays at
    /// 0, so GetLoadPercent then reports 0 while GetIsLoadTemplate reports true.
    /// </summary>
    public void LoadAllTemplate()
    {
        m_nLoadDataCount = 0;
        // StartCoroutine runs the coroutine synchronously up to its first yield, so the first
        // table is loaded before this method returns and the rest follow one per frame.
        StartCoroutine(LoadBinaryTemplateProcess());
    }

    /// <summary>
    /// Starts the full-load pass used by the tool and resets the counter the same way. It shares
    /// m_bIsLoadTemplate with the runtime pass, so once either pass has completed, the other one
    /// skips every step.
    /// </summary>
    public void LoadAllTemplateAndSaveFromTool()
    {
        m_nLoadDataCount = 0;
        // Calling this while the runtime coroutine is still running sets the shared counter back
        // to 0 while the other coroutine keeps incrementing it, so both sequences then add to the
        // same count.
        StartCoroutine(LoadTemplateAndSaveFromTool());

    }

    /// <summary>
    /// Gives progress for the tool pass as count / 55 * 100. For example, after 11 steps 11 / 55 =
    /// 0.2, giving 20. The tool coroutine performs 58 increments in total.
    /// </summary>
    public float GetToolLoadPercent()
    {
        float nPercent;
        // Both operands are cast to float. With integer division, every count below the divisor
        // would give 0.
        nPercent = (float)m_nLoadDataCount / (float)(m_cMaxTamplateCount-1);
        nPercent *= 100.0f;

        return nPercent;
    }

    /// <summary>
    /// Gives progress for the runtime pass as count / 56 * 100. For example, after 28 of the 56
    /// steps 28 / 56 = 0.5, giving 50, and after the last step the result is exactly 100.
    /// </summary>
    public float GetLoadPercent()
    {
        float nPercent;
        nPercent = (float)m_nLoadDataCount / (float)m_cMaxTamplateCount;
        nPercent *= 100.0f;

        return nPercent;
    }

    /// <summary>
    /// Builds the loading status line from the template string looked up with id 9, followed by the
    /// whole-number percent in parentheses, such as "(50%)". The percent always comes from
    /// GetLoadPercent, so it uses the runtime divisor of 56 even while the tool pass is running.
    /// </summary>
    public string GetStatusText()
    {
        string strStatus = string.Empty;
        // The cast to int truncates, so 55 finished steps give 98.21 and show as 98, and 100
        // appears only after the final step.
        int nPercent = (int)GetLoadPercent();
        // TextMessageStringMgr is not among the managers loaded by either coroutine in this class.
        strStatus = TextMessageStringMgr.instance.FindTemplateString(9) + "(" + nPercent.ToString() + "%)";

        return strStatus;
    }

    public int GetStatusPercent()
    {
        // Returns the same truncated value that GetStatusText shows, for callers that drive a
        // progress bar with a number instead of text.
        int nPercent = (int)GetLoadPercent();

        return nPercent;
    }

    /// <summary>
    /// Runtime loader. It builds two folder paths from the saved asset bundle locations, then for
    /// each table joins a folder with a fixed file name and passes the path to that manager's
    /// LoadTemplate. After each table it optionally logs, increments the counter and yields, and
    /// yield return null resumes on the next frame, so one table is read per frame and progress UI
    /// can refresh between reads. The whole sequence is skipped when the loaded flag is already
    /// set.
    /// </summary>
    IEnumerator LoadBinaryTemplateProcess()
    {
        #region binary file read and set Data Manager Data
        // Guards against loading twice. The flag is set only after the last step, so two
        // coroutines started close together both pass this check.
        if (!m_bIsLoadTemplate)
        {
            // A trailing slash is appended so file names can be joined directly. The "Design"
            // folder supplies every table except LocalOptionData.gd.
            string LoadTemplatePath = AssetBundlePatchManager.instance.GetSavedAssetBundlePath("Design") + "/";
            // Only one step, LocalOptionData.gd, uses this path.
            string LoadLocalTemplatePath = AssetBundlePatchManager.instance.GetSavedAssetBundlePath("Local") + "/";
            
            string LoadTemplateName = string.Empty;

            // Every block follows the same pattern of path, load, optional log, increment and
            // yield. A new block needs both the increment and the yield, so the total stays equal
            // to m_cMaxTamplateCount and the work stays at one table per frame.
            LoadTemplateName = LoadTemplatePath + "Animation_Base.gd";
            // The load runs within the current frame. Nothing is checked after it returns, so the
            // counter advances as soon as the call comes back.
            Animation_BaseDataManager.instance.LoadTemplate(LoadTemplateName);
            if( DebugMessage )
            {
                Util.DebugLog("Animation_BaseDataManager Load Complete" );
            }
            m_nLoadDataCount++;
            // Hands control back to Unity until the next frame, which lets the progress getters be
            // read between tables.
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Character_EquipBase.gd";
            CharacterEquipTemplateManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("CharacterEquipTemplateManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Character_Bullet.gd";
            Character_BulletDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Character_BulletDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Character_Skill.gd";
            Character_SkillDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Character_SkillDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Character_SkillLearn.gd";
            Character_SkillLearnDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Character_SkillLearnDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Character_Base.gd";
            CharacterBaseTemplateManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("CharacterBaseTemplateManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Character_LevelUp.gd";
            CharacterLevelTemplateManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("CharacterLevelTemplateManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Combo_base.gd";
            Combo_BaseDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Combo_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Effect_Base.gd";
            Effect_BaseDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Effect_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "EffectSound_Hit.gd";
            EffectSound_HitDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("EffectSound_HitDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Item_Base.gd";
            ItemTemplateManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("ItemTemplateManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Message_Rule.gd";
            MessageRule_BaseDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("MessageRule_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Message.gd";
            MessageStringManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("MessageStringManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Mob_base.gd";
            Mob_BaseDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Mob_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Option_Base.gd";
            Option_BaseDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Option_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Animation_Group.gd";
            Animation_GroupDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Animation_GroupDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;
            
            LoadTemplateName = LoadTemplatePath + "Sound_Base.gd";
            Sound_BaseDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Sound_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Stage_base.gd";
            Stage_BaseDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Stage_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Status_Base.gd";
            Status_BaseDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Status_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Status_Param.gd";
            Status_ParamDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Status_ParamDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "SubState_Hit.gd";
            SubState_HitDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("SubState_HitDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "SubState_Interaction.gd";
            SubState_InteractionDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("SubState_InteractionDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "TermsData.gd";
            TermsDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("TermsDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Zone_Base.gd";
            Zone_BaseDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Zone_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            // The only table read from the Local bundle folder instead of Design.
            LoadTemplateName = LoadLocalTemplatePath + "LocalOptionData.gd";
            LocalOptionDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("LocalOptionDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Item_Costume.gd";
            Item_CostumeDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Item_CostumeDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Store_Base.gd";
            Store_BaseDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Store_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Store_Cash.gd";
            Store_CashDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Store_CashDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            // Both platform-specific cash tables, Aos and Ios, are loaded on every platform, and
            // nothing here selects one of them.
            LoadTemplateName = LoadTemplatePath + "Store_AosCash.gd";
            Store_AosCashDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Store_AosCashDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Store_IosCash.gd";
            Store_IosCashDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Store_IosCashDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Option_FixOption.gd";
            Option_FixOptionDataMgr.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Option_FixOptionDataMgr Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Option_OptionValue.gd";
            Option_OptionValueDataMgr.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Option_OptionValueDataMgr Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Store_Function.gd";
            Store_FunctionDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Store_FunctionDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "ZoneLoading_Base.gd";
            ZoneLoading_BaseDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("ZoneLoading_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "ZoneLoading_Image.gd";
            ZoneLoading_ImageDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("ZoneLoading_ImageDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "ZoneLoading_Tip.gd";
            ZoneLoading_TipDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("ZoneLoading_TipDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Char_AttendBase.gd";
            Character_AttendBaseManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Character_AttendBaseManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Store_Slot.gd";
            Store_SlotDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Store_SlotDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Reward_Base.gd";
            Reward_BaseDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Reward_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Reward_Item.gd";
            Reward_ItemDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Reward_ItemDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Item_UpgradeTypeEffect.gd";
            Item_UpgradeTypeEffectDataMgr.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Item_UpgradeTypeEffectDataMgr Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Item_NeedUpgradeExp.gd";
            Item_NeedUpgradeExpDataMgr.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Item_NeedUpgradeExpDataMgr Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Item_UpgradeCost.gd";
            Item_UpgradeCostDataMgr.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Item_UpgradeCostDataMgr Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "MapEvent_Base.gd";
            MapEvent_BaseDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("MapEvent_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "MapEvent_Mission.gd";
            MapEvent_MissionDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("MapEvent_MissionDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "MapEvent_Reward.gd";
            MapEvent_RewardDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("MapEvent_RewardDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Animation_Gotya.gd";
            Animation_GotyaDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Animation_GotyaDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Boss_Encounter.gd";
            Boss_EncounterDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Boss_EncounterDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Stage_Reward.gd";
            Stage_RewardDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                // This step logs through UnityEngine.Debug directly, while the other steps use
                // Util.DebugLog. The name is qualified because System.Diagnostics is also
                // imported.
                UnityEngine.Debug.Log("Stage_RewardDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Quest_Base.gd";
            Quest_BaseDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Quest_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Quest_Event.gd";
            Quest_EventDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Quest_EventDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "BadChat.gd";
            BadChat_DataMgr.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("BadChat_DataMgr Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "CreditData.gd";
            CreditDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("CreditDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Request_String.gd";
            RequestString_DataMgr.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("RequestString_DataMgr Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Stage_Group.gd";
            Stage_GroupDataManager.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("Stage_GroupDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            LoadTemplateName = LoadTemplatePath + "Character_BuddyEffect.gd";
            CharacterBuddyEffect_DataMgr.instance.LoadTemplate(LoadTemplateName);
            if (DebugMessage)
            {
                Util.DebugLog("CharacterBuddyEffect_DataMgr Load Complete");
            }
            m_nLoadDataCount++;
            // This is the last of the 56 steps. The counter now equals m_cMaxTamplateCount, so
            // GetLoadPercent returns 100.
            yield return null;
        }
        #endregion


        // Runs whether the loads happened or were skipped. After a full pass the logged count is
        // 56, and after a skipped pass it is whatever the counter held, which is 0 right after
        // LoadAllTemplate.
        Util.DebugLogWarning("===============Current Loading Template Count---->" + m_nLoadDataCount.ToString());
        // Set only after the last table has been loaded, so GetIsLoadTemplate turns true on the
        // frame the final table completes.
        m_bIsLoadTemplate = true;


    }



    /// <summary>
    /// Tool pass. It calls each manager's full-load method, which takes no file path, in a fixed
    /// order, one manager per frame. It covers 58 managers: the same tables as the runtime pass
    /// except LocalOptionData, plus three tutorial managers. The opening order differs from the
    /// runtime pass. Logging goes through SetToolLog so the last finished step can be read through
    /// GetToolLog.
    /// </summary>
    IEnumerator LoadTemplateAndSaveFromTool()
    {
        // The same one-shot guard as the runtime pass, sharing the same flag, so a completed
        // runtime load makes this pass skip every step too.
        if (!m_bIsLoadTemplate)
        {
            #region Set Defult DataManager DB Data

            // Several managers expose differently named full-load methods, such as
            // LoadCharEquipTemplateFullLoad, LoadCharBaseTemplateFullLoad,
            // LoadItemTemplateFullLoad and LoadMessageTemplateFullLoad, so a new step has to call
            // the name its manager actually provides.
            CharacterEquipTemplateManager.instance.LoadCharEquipTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("CharacterEquipTemplateManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Character_BulletDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Character_BulletDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Character_SkillDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Character_SkillDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Character_SkillLearnDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Character_SkillLearnDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            CharacterBaseTemplateManager.instance.LoadCharBaseTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("CharacterBaseTemplateManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            // Animation_Base is loaded sixth here, after the character tables, whereas the runtime
            // pass loads it first. Keep the existing relative order when inserting steps, since
            // each manager currently runs only after all of those above it.
            Animation_BaseDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Animation_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;


            CharacterLevelTemplateManager.instance.LoadCharLevelTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("CharacterLevelTemplateManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Combo_BaseDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Combo_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Effect_BaseDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Effect_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            EffectSound_HitDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("EffectSound_HitDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            ItemTemplateManager.instance.LoadItemTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("ItemTemplateManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            MessageRule_BaseDataManager.instance.LoadMessageTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("MessageRule_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            MessageStringManager.instance.LoadMessageTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("MessageStringManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Mob_BaseDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Mob_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Option_BaseDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Option_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Animation_GroupDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Animation_GroupDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Sound_BaseDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Sound_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Stage_BaseDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Stage_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Status_BaseDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Status_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Status_ParamDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Status_ParamDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            SubState_HitDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("SubState_HitDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            SubState_InteractionDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("SubState_InteractionDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            TermsDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("TermsDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Zone_BaseDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Zone_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            // Item_Costume follows Zone_Base directly here because this pass has no
            // LocalOptionData step between them.
            Item_CostumeDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Item_CostumeDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;


            Store_BaseDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Store_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Store_CashDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Store_CashDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            // As in the runtime pass, both platform cash managers are loaded regardless of the
            // platform the tool runs on.
            Store_AosCashDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Store_AosCashDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Store_IosCashDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Store_IosCashDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Option_FixOptionDataMgr.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Option_FixOptionDataMgr Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Option_OptionValueDataMgr.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Option_OptionValueDataMgr Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Store_FunctionDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Store_FunctionDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            ZoneLoading_BaseDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("ZoneLoading_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            ZoneLoading_ImageDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("ZoneLoading_ImageDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            ZoneLoading_TipDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("ZoneLoading_TipDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Character_AttendBaseManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Character_AttendBaseManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Store_SlotDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Store_SlotDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Reward_BaseDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Reward_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Reward_ItemDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Reward_ItemDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Item_UpgradeTypeEffectDataMgr.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Item_UpgradeTypeEffectDataMgr Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Item_NeedUpgradeExpDataMgr.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Item_NeedUpgradeExpDataMgr Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Item_UpgradeCostDataMgr.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Item_UpgradeCostDataMgr Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;


            MapEvent_BaseDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("MapEvent_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            MapEvent_MissionDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("MapEvent_MissionDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            MapEvent_RewardDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("MapEvent_RewardDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Animation_GotyaDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Animation_GotyaDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            // Boss_Encounter and Stage_Reward use LoadItemTemplateFullLoad as their full-load
            // method, not LoadTemplateFullLoad.
            Boss_EncounterDataManager.instance.LoadItemTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Boss_EncounterDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Stage_RewardDataManager.instance.LoadItemTemplateFullLoad();
            if (DebugMessage)
            {
                // This step logs straight to UnityEngine.Debug, so unlike every other step in this
                // pass it does not update m_ToolLog, and GetToolLog keeps showing the previous
                // step's message.
                UnityEngine.Debug.Log("Stage_RewardDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Quest_BaseDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Quest_BaseDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Quest_EventDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Quest_EventDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            BadChat_DataMgr.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("BadChat_DataMgr Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            CreditDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("CreditDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            RequestString_DataMgr.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("RequestString_DataMgr Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Stage_GroupDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Stage_GroupDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            CharacterBuddyEffect_DataMgr.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("CharacterBuddyEffect_DataMgr Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            // The three tutorial managers are loaded only in this tool pass and never by
            // LoadBinaryTemplateProcess.
            Tutorial_StageDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Tutorial_StageDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Tutorial_TalkDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Tutorial_TalkDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            Tutorial_ReadyDataManager.instance.LoadTemplateFullLoad();
            if (DebugMessage)
            {
                SetToolLog("Tutorial_ReadyDataManager Load Complete");
            }
            m_nLoadDataCount++;
            yield return null;

            #endregion
        }
        // As in the runtime pass, this runs even when the loads were skipped. After a full tool
        // pass the logged count is 58.
        Util.DebugLogWarning("===============Current Loading Template Count---->" + m_nLoadDataCount.ToString());
        // Marks templates as loaded, and from then on both coroutines skip their load steps.
        m_bIsLoadTemplate = true;

    }

    
    /// <summary>
    /// Walks the hierarchy below pObject depth first and handles every child subtree before the
    /// object itself, so deeper labels are rewritten first. The recursion is as deep as the
    /// hierarchy. For each UILabel found, the current text is passed by ref to ParsingUITemplateID,
    /// and the label is updated only when that call returns true.
    /// </summary>
    public void FindChildUILabel( GameObject pObject)
    {
        // GetChild also returns inactive children, so labels under disabled branches are rewritten
        // as well.
        for (int i = 0; i < pObject.transform.GetChildCount(); ++i)
        {
            Transform tf = pObject.transform.GetChild(i);
            FindChildUILabel(tf.gameObject);
        }

        // Only the first UILabel on the object is handled, and objects without one are skipped.
        UILabel tlabel = pObject.GetComponent<UILabel>();
        if (tlabel != null)
        {
            string str = tlabel.text;
            // str is a local copy of the label text, so when the parser returns false, any change
            // it made to str is thrown away and the label keeps its text.
            if (tlabel.ParsingUITemplateID(ref str))
            {
                tlabel.text = str;
            }
        }
    }

    /// <summary>
    /// Runs the label rewrite over four UI roots looked up by exact name. GameObject.Find returns
    /// only active objects, so a root that is missing or inactive at call time is skipped and needs
    /// another call once it appears. Calling this twice on the same label passes the already
    /// rewritten text back to the parser.
    /// </summary>
    public void AllUIStringParsing()
    {
        GameObject tobj = GameObject.Find("UI Root (GUILoading)");
        GameObject tobj2 = GameObject.Find("UI Root (Message)");
        GameObject tobj3 = GameObject.Find("UI Root (Login)");
        GameObject tobj4 = GameObject.Find("UI Root (2D)");
        // Each root is null-checked on its own, so a missing root does not stop the others from
        // being processed.
        if (tobj != null)
        {
            FindChildUILabel(tobj);
        }
        if (tobj2 != null)
        {
            FindChildUILabel(tobj2);
        }
        if (tobj3 != null)
        {
            FindChildUILabel(tobj3);
        }
        if (tobj4 != null)
        {
            FindChildUILabel(tobj4);
        }

    }

    /// <summary>
    /// Start is empty. Setup happens in Awake, and loading begins only when a caller invokes one of
    /// the load methods.
    /// </summary>
    void Start()
    {

    }
}
