/*
 * Drives the stage-clear result screen as a state machine that Update advances by one
 * eNewGAMERESULTSTEP per frame, beginning once StartGameResult sets Start. The clear banner plays
 * as a chain of tweens, where each completion callback starts the next piece. Then eight face-down
 * reward slots slide in and out one after another, and the player has a countdown to click one; if
 * the time runs out, a slot is picked at random. The selection coroutine then reads the awarded
 * index from DataMgr, reveals only that slot and opens a message box. Every widget is looked up
 * once in Start, and if any lookup fails, Update and most helpers do nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

#region Item Class
/// <summary>
/// Display data for one reward slot: SlotIndex holds a reward index in 1..8, and the sprite and
/// name are copied from the stage's Stage_RewardData row by GetRewardItemInfo.
/// </summary>
public class NewRewardItemInfo
{
    public int SlotIndex;
    public string ItemSpriteName;
    public string ItemName;
    public int ItemCount;
}
#endregion
#region Enum
/// <summary>
/// The declared order matters because SetNextResultStep increments the enum; Update itself jumps
/// between steps explicitly with SetChageResultStep.
/// </summary>
public enum eNewGAMERESULTSTEP
{
    None,
    Start,
    Effect_Start,
    Effect_Update,
    Effect_End,
    ShowItem_Start,
    ShowItem_Update,
    ShowItem_End,
    ShuffleItem_Start,
    ShuffleItem_Update,
    ShuffleItem_End,
    SelectItem_Start,
    SelectItem_Update,
    SelectItem_End,
    End,
}
/// <summary>
/// Sub-state used only inside ShuffleItem_Update, where the run order is In, wait, Out, End; since
/// wait is declared last, this enum must not be advanced by incrementing.
/// </summary>
public enum eSHUFFLESTEP
{
    None,
    In,
    Out,
    End,
    wait,
}
#endregion
public class NewGUIResultEffect : MonoBehaviour
{
    #region Const
    /// <summary>
    /// Sets the size of both slot arrays, the count of Item_N children looked up, and the valid
    /// range for clicked or random slot indices; GatIndexList and SetRewardDataList use a literal 8
    /// instead.
    /// </summary>
    private const int MAXITEMCOUNT = 8;
    #endregion
    #region Member variable
    /// <summary>
    /// Becomes true only when ConnectWidget found every widget; Update, the tween callbacks and the
    /// slot helpers all return early while it is false.
    /// </summary>
    bool m_ConnectWidget = false;
    /// <summary>
    /// One timer shared by every timed step; each step that measures time resets it on entry, so
    /// two steps never count at the same moment.
    /// </summary>
    float m_UpdateTime = 0.0f;
    /// <summary>
    /// In None, Update does nothing until StartGameResult or an outside call to SetChageResultStep
    /// sets another step.
    /// </summary>
    eNewGAMERESULTSTEP m_eGameResultStep = eNewGAMERESULTSTEP.None;
    #region Stage Clear Effect
    /// <summary>
    /// Inspector-assigned; ConnectWidget only checks that it is not null.
    /// </summary>
    public UIAtlas m_pStageClearAtlas;
    Transform m_tfClear_Effect = null;
    Transform m_tfClear_Random = null;
    TweenScale m_tcClearText;
    TweenScale m_tcDungeonText;
    TweenScale m_tcClearEffect;
    TweenColor m_colorClearEffect;
    #endregion
    #region SelectItem
    /// <summary>
    /// Seconds the clear banner stays in Effect_Update before the reward panel appears.
    /// </summary>
    public float m_fTextEffect_UpdateTime = 4.0f;
    /// <summary>
    /// Length of the selection countdown in seconds; once it has passed with nothing chosen, a slot
    /// is picked at random.
    /// </summary>
    public float m_fWaitSelectTime = 15.0f;
    /// <summary>
    /// Read only by the SelectItem_End step.
    /// </summary>
    public float m_fSelectEndTime = 5.0f;
    /// <summary>
    /// Slot i is the child named "Item_i", and OnClick_Item relies on that suffix to recover the
    /// index from a clicked object.
    /// </summary>
    private Transform[] m_tfRandomItemList;
    /// <summary>
    /// The current stage's reward row, set in SetAllItemInfo; GetRewardItemInfo reads it without a
    /// null check, so it must be set first.
    /// </summary>
    private Stage_RewardData m_RewardItemData = null;
    /// <summary>
    /// Rebuilt by SetRewardDataList so that list position i pairs with slot i, each entry holding
    /// one shuffled reward index.
    /// </summary>
    List<NewRewardItemInfo> m_RewardItemList = new List<NewRewardItemInfo>();
    /// <summary>
    /// Set true as soon as a selection coroutine starts; it blocks further clicks and stops the
    /// timeout from picking again.
    /// </summary>
    bool m_bSelectItem = false;
    /// <summary>
    /// The item actually awarded, set in SetSelectItemData and shown by ShowPopup.
    /// </summary>
    NewRewardItemInfo m_RewardItem;
    /// <summary>
    /// The End step waits until this becomes true, and this class only ever sets it back to false,
    /// so the true value comes from outside.
    /// </summary>
    public bool m_ReceiveCheck_NtcResultPoint = false;
    UILabel m_UISelectTimeLabel;
    /// <summary>
    /// Parallel to m_tfRandomItemList: entry i is the TweenPosition on slot i, which the shuffle
    /// plays forward and then in reverse.
    /// </summary>
    TweenPosition[] m_tpItemList;
    eSHUFFLESTEP m_eShuffleStep = eSHUFFLESTEP.None;
    /// <summary>
    /// Index of the next slot to tween during the In and Out shuffle phases.
    /// </summary>
    int m_ShuffleIndexCount = 0;
    /// <summary>
    /// Zero-based slot chosen by a click or by the timeout; SetSelectItemData reveals only this
    /// slot.
    /// </summary>
    int m_SelectIndex = 0;
    #endregion

    /// <summary>
    /// Shuffled reward indices from GatIndexList.
    /// </summary>
    List<int> RandomNumList = new List<int>();
    /// <summary>
    /// Pause between showing the face-down slots and starting the shuffle; the default of 0 lets
    /// the shuffle begin on the next frame.
    /// </summary>
    public float m_fShowItem_UpdateTime = 0.0f;
    #endregion

    #region virtual 
    /// <summary>
    /// Widgets must be bound before Init, because Init hides the panels through the references that
    /// ConnectWidget fills in.
    /// </summary>
    void Start()
    {
        m_ConnectWidget = ConnectWidget();
        Init();
    }
    /// <summary>
    /// Drops every cached reference on quit; after this RandomNumList and m_RewardItemList are
    /// null, so SetRewardDataList cannot run again.
    /// </summary>
    void OnApplicationQuit()
    {
        m_pStageClearAtlas = null;

        m_tfClear_Effect = null;

        m_tcClearText = null;
        m_tcDungeonText = null;
        m_tcClearEffect = null;
        m_colorClearEffect = null;

        m_tfRandomItemList = null;
        if (null != m_RewardItemList)
        {
            m_RewardItemList.Clear();
            m_RewardItemList = null;
        }

        m_UISelectTimeLabel = null;
        m_RewardItemData = null;
        RandomNumList.Clear();
        RandomNumList = null;
        m_RewardItem = null;
        m_tpItemList = null;
    }
    #endregion
    #region Init
    /// <summary>
    /// Looks up each child in a fixed order and returns false at the first one missing, so every
    /// field after that point stays null; effect-part failures are logged with Util.DebugLog and
    /// reward-part failures with Debug.LogError.
    /// </summary>
    bool ConnectWidget()
    {
        Transform findTransform = null;
        #region Stage Clear effect
        if (m_pStageClearAtlas == null)
        {
            Util.DebugLog("StageClear Atlas null...");
            return false;
        }
        m_tfClear_Effect = transform.FindChild("Clear_Effect");
        if (m_tfClear_Effect == null)
        {
            Util.DebugLog("Not found Transform : Clear_Effect");
            return false;
        }
        findTransform = m_tfClear_Effect.FindChild("Clear_ClearText");
        if (findTransform == null)
        {
            Util.DebugLog("Not found Transform : ClearText");
            return false;
        }
        m_tcClearText = findTransform.GetComponent(typeof(TweenScale)) as TweenScale;
        if (m_tcClearText == null)
        {
            Util.DebugLog("Not found TweenScale : ClearText");
            return false;
        }
        findTransform = m_tfClear_Effect.FindChild("Clear_DungeonText");
        if (findTransform == null)
        {
            Util.DebugLog("Not found Transform : DungeonText");
            return false;
        }
        m_tcDungeonText = findTransform.GetComponent(typeof(TweenScale)) as TweenScale;
        if (m_tcDungeonText == null)
        {
            Util.DebugLog("Not found TweenScale : DungeonText");
            return false;
        }
        // A child that is also named Clear_Effect inside the Clear_Effect group; its TweenScale
        // and TweenColor are both taken from that same transform.
        findTransform = m_tfClear_Effect.FindChild("Clear_Effect");
        if (findTransform == null)
        {
            Util.DebugLog("Not found Transform : Clear_Effect");
            return false;
        }
        m_tcClearEffect = findTransform.GetComponent(typeof(TweenScale)) as TweenScale;
        if (m_tcClearEffect == null)
        {
            Util.DebugLog("Not found TweenScale : Clear_Effect");
            return false;
        }
        m_colorClearEffect = findTransform.GetComponent(typeof(TweenColor)) as TweenColor;
        if (m_colorClearEffect == null)
        {
            Util.DebugLog("Not found TweenColor : Clear_Effect");
            return false;
        }
        #endregion
        #region Reward Item
        m_tfClear_Random = transform.FindChild("Clear_Random");
        if (m_tfClear_Random == null)
        {
            Debug.LogError("Not found Transform : Clear_Random");
            return false;
        }
        findTransform = m_tfClear_Random.FindChild("SelectTime");
        if (findTransform == null)
        {
            Debug.LogError("Not found Transform : SelectTime");
            return false;
        }
        m_UISelectTimeLabel = findTransform.GetComponent(typeof(UILabel)) as UILabel;
        if (m_UISelectTimeLabel == null)
        {
            Debug.LogError("Not found UISlider : SelectTime");
            return false;
        }
        findTransform = m_tfClear_Random.FindChild("ItemIconList");
        if (findTransform == null)
        {
            Debug.LogError("Not found Transform : ItemIconList");
            return false;
        }
        // The arrays are allocated before the loop, so a failure partway through leaves the
        // remaining entries null.
        m_tfRandomItemList = new Transform[MAXITEMCOUNT];
        m_tpItemList = new TweenPosition[MAXITEMCOUNT];
        for (int i = 0; i < MAXITEMCOUNT; i++)
        {
            Transform childTF = findTransform.FindChild("Item_" + i.ToString());
            if (childTF != null)
            {
                m_tfRandomItemList[i] = childTF;
                // Every slot shares one click handler, and OnClick_Item works out which slot was
                // clicked from the object's name.
                UIEventListener.Get(m_tfRandomItemList[i].gameObject).onClick += OnClick_Item;
                TweenPosition tp = childTF.gameObject.GetComponent(typeof(TweenPosition)) as TweenPosition;
                if (tp == null)
                {
                    Debug.LogError("Not found TweenPosition : GUIGameResult"); 
                    return false;
                }
                m_tpItemList[i] = tp;
            }
            else
            {
                Debug.LogError("Not found Transform : ItemIcon " + i.ToString());
                return false;
            }
        }
        #endregion

        return true;
    }
    /// <summary>
    /// Starts with both the banner and the reward panel hidden; if binding failed it only logs.
    /// </summary>
    void Init()
    {
        if (false == m_ConnectWidget)
        {
            Util.DebugLog("Connect fail : GUIGameResult");
            return;
        }
        m_tfClear_Effect.gameObject.SetActiveRecursively(false);

        #region Clear Reward
        m_tfClear_Random.gameObject.SetActiveRecursively(false);
        #endregion
    }
    #endregion

    #region Game Result step Function
    /// <summary>
    /// Moves to the next declared value, for example Effect_Start to Effect_Update.
    /// </summary>
    void SetNextResultStep()
    {
        m_eGameResultStep++;
        Util.DebugLog("Game result step : " + m_eGameResultStep.ToString());
    }
    /// <summary>
    /// Public so that other code can jump straight to a step, for example End or None.
    /// </summary>
    public void SetChageResultStep(eNewGAMERESULTSTEP step)
    {
        m_eGameResultStep = step;
        Util.DebugLog("Game result step : " + step.ToString());
    }
    #endregion
    #region Update
    /// <summary>
    /// Runs one step per frame, so steps that only set up state and switch, such as Start,
    /// Effect_End and ShuffleItem_Start, each take exactly one frame.
    /// </summary>
    void Update()
    {
        if (false == m_ConnectWidget)
        {
            return;
        }
        switch (m_eGameResultStep)
        {
            case eNewGAMERESULTSTEP.None:
                break;
            case eNewGAMERESULTSTEP.Start:
                {
                    SetChageResultStep(eNewGAMERESULTSTEP.Effect_Start);
                }
                break;
            // Only the dungeon text is played here; the clear text and the clear effect are hidden
            // and come back through OnDungeonTextComplete and OnClearTextComplete when those run.
            case eNewGAMERESULTSTEP.Effect_Start:
                {
                    m_UpdateTime = 0.0f;
                    
                    m_tfClear_Effect.gameObject.SetActiveRecursively(true);

                    m_tcDungeonText.Reset();
                    m_tcDungeonText.Play(true);

                    m_tcClearEffect.gameObject.active = false;
                    m_tcClearText.gameObject.active = false;

                    SetChageResultStep(eNewGAMERESULTSTEP.Effect_Update);
                }
                break;
            case eNewGAMERESULTSTEP.Effect_Update:
                {
                    // Runs on every frame of this step, so auto-attack stays turned off and the
                    // character is held idle for the whole banner.
                    AutoAttack pAuto = FindObjectOfType(typeof(AutoAttack)) as AutoAttack;
                    pAuto.Auto_Attack_Falg = -1;
                    pAuto.Add_Idle();
                    pAuto.GameOver = false;

                    m_UpdateTime += Time.deltaTime;
                    // Because deltaTime is summed, the default 4.0 s lasts about four seconds at
                    // any frame rate; the banner is then hidden whether or not its tweens have
                    // finished.
                    if (m_UpdateTime >= m_fTextEffect_UpdateTime)
                    {
                        m_UpdateTime = 0.0f;
                        m_tfClear_Effect.gameObject.SetActiveRecursively(false);
                        SetChageResultStep(eNewGAMERESULTSTEP.Effect_End);
                    }
                }
                break;
            // The timer is added to and then cleared straight away, so this step only hands over
            // to ShowItem_Start.
            case eNewGAMERESULTSTEP.Effect_End:
                {
                    m_UpdateTime += Time.deltaTime;
                    m_UpdateTime = 0.0f;
                    SetChageResultStep(eNewGAMERESULTSTEP.ShowItem_Start);
                }
                break;
            // The stage's reward row is looked up by stage TID. Without a row, the state machine
            // stops in None, a forced move to town is requested, and during the stage tutorial the
            // tutorial moves on to its game-result section.
            case eNewGAMERESULTSTEP.ShowItem_Start:
                {
                    Stage_RewardData rewardData = Stage_RewardDataManager.instance.FindItemTemplate(MapManager.instance.m_StageData.m_StageInfo.m_nStageTID);
                    if (rewardData == null)
                    {
                        SetChageResultStep(eNewGAMERESULTSTEP.None);

                        MessageGenerator.instance.ReqForcedMove2Town();

                        if (GameTutorialManager.ActiveSingleton() == true &&
                            GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
                        {
                            GameTutorialManager.instance.SetCurrentStageSection(GameTutorialManager.eStageTutorialSection.StageTutorialSection_GameResult);
                        }
                    }
                    else
                    {
                        // Shows the reward panel but keeps the countdown label hidden until
                        // SelectItem_Start.
                        m_tfClear_Effect.gameObject.SetActiveRecursively(false);
                        m_tfClear_Random.gameObject.SetActiveRecursively(true);
                        m_UISelectTimeLabel.gameObject.SetActiveRecursively(false);

                        // Looks the reward row up again, fills the labels, builds the shuffled
                        // list and turns every slot face down.
                        SetAllItemInfo();

                        m_UpdateTime = 0.0f;
                        SetChageResultStep(eNewGAMERESULTSTEP.ShowItem_Update);
                    }
                }
                break;
            case eNewGAMERESULTSTEP.ShowItem_Update:
                {
                    // The timer is not reset when this step ends; ShuffleItem_Start resets it.
                    m_UpdateTime += Time.deltaTime;
                    if (m_UpdateTime >= m_fShowItem_UpdateTime)
                    {
                        SetChageResultStep(eNewGAMERESULTSTEP.ShuffleItem_Start);
                    }
                }
                break;

            // Passes straight on to the shuffle.
            case eNewGAMERESULTSTEP.ShowItem_End:
                {
                    SetChageResultStep(eNewGAMERESULTSTEP.ShuffleItem_Start);
                    break;
                }
            // Resets the shuffle sub-state so that it always begins with slot 0 in the In phase.
            case eNewGAMERESULTSTEP.ShuffleItem_Start:  // 셔플링
                {
                    m_UpdateTime = 0.0f;
                    m_eShuffleStep = eSHUFFLESTEP.In;
                    m_ShuffleIndexCount = 0;
                    SetChageResultStep(eNewGAMERESULTSTEP.ShuffleItem_Update);
                    break;
                }
            // Timing with 8 slots: In starts one forward tween every 0.1 s, about 0.8 s in all;
            // wait adds 0.15 s; Out starts the reverse tweens another 0.8 s; End then leaves the
            // shuffle, roughly 1.75 s plus frame rounding.
            case eNewGAMERESULTSTEP.ShuffleItem_Update:
                {
                    m_UpdateTime += Time.deltaTime;

                    switch (m_eShuffleStep)
                    {
                        case eSHUFFLESTEP.In:
                            {
                                // Checked once per frame, so even a long frame starts at most one
                                // slot's tween.
                                if (m_UpdateTime >= 0.1f)
                                {
                                    PlayItemTweenPos(m_ShuffleIndexCount, true);
                                    m_ShuffleIndexCount++;
                                    m_UpdateTime = 0.0f;
                                    // Stops at the tween array length, which equals MAXITEMCOUNT.
                                    if (m_ShuffleIndexCount >= m_tpItemList.Length)
                                    {
                                        m_ShuffleIndexCount = 0;
                                        m_eShuffleStep = eSHUFFLESTEP.wait;
                                    }
                                }
                            }
                            break;

                        case eSHUFFLESTEP.wait:
                            {
                                if (m_UpdateTime >= 0.15f)
                                {
                                    m_UpdateTime = 0.0f;
                                    m_eShuffleStep = eSHUFFLESTEP.Out;
                                }
                            }
                            break;

                        case eSHUFFLESTEP.Out:
                            {
                                if (m_UpdateTime >= 0.1f)
                                {
                                    // Playing with false runs the tween in reverse, which sends
                                    // the slot back to its starting position.
                                    PlayItemTweenPos(m_ShuffleIndexCount, false);
                                    m_ShuffleIndexCount++;
                                    m_UpdateTime = 0.0f;
                                    if (m_ShuffleIndexCount >= m_tpItemList.Length)
                                    {
                                        m_ShuffleIndexCount = 0;
                                        m_eShuffleStep = eSHUFFLESTEP.End;
                                    }
                                }
                            }
                            break;
                        case eSHUFFLESTEP.End:
                            {
                                SetChageResultStep(eNewGAMERESULTSTEP.ShuffleItem_End);
                            }
                            break;
                    }
                    break;
                }
            // Clears the shuffle sub-state so that a later shuffle starts again from In.
            case eNewGAMERESULTSTEP.ShuffleItem_End:    //  셔플 끝
                {
                    m_eShuffleStep = eSHUFFLESTEP.None;
                    m_ShuffleIndexCount = 0;
                    SetChageResultStep(eNewGAMERESULTSTEP.SelectItem_Start);
                    break;
                }
            // Resets the timer and the selection flag, so the check below always succeeds and the
            // countdown label is always shown.
            case eNewGAMERESULTSTEP.SelectItem_Start:   // 아이템 선택시 시작~
                {
                    m_UpdateTime = 0.0f;
                    m_bSelectItem = false;
                    if (false == m_bSelectItem)
                    {
                        m_UISelectTimeLabel.gameObject.SetActiveRecursively(true);
                    }
                    SetChageResultStep(eNewGAMERESULTSTEP.SelectItem_Update);
                    break;
                }
            case eNewGAMERESULTSTEP.SelectItem_Update:  // 아이템 선택시 유지~
                {
                    // The label shows the remaining whole seconds; for example, 15 - 3.7 = 11.3
                    // displays as 11.
                    m_UpdateTime += Time.deltaTime;
                    
                    SetSelectTime(m_fWaitSelectTime - m_UpdateTime);

                    // 선택 제한 시간 동안 선택이 안됐다면 자동 선택
                    if (m_UpdateTime >= m_fWaitSelectTime && false == m_bSelectItem)
                    {
                        // Timeout path: the countdown is hidden and a slot is chosen at random in
                        // place of a click.
                        m_UISelectTimeLabel.gameObject.SetActiveRecursively(false);
                        // 무작위로 뽑기
                        System.Random random = new System.Random();
                        // Next with an exclusive upper bound gives a slot from 0 to MAXITEMCOUNT -
                        // 1.
                        m_SelectIndex = random.Next(0, MAXITEMCOUNT);
                        if (m_SelectIndex < m_tfRandomItemList.Length && null != m_tfRandomItemList[m_SelectIndex])
                        {
                            // Turns the chosen slot face down and then shows its Mark; the order
                            // matters because SetHideItemBase deactivates every child, including
                            // Mark.
                            SetHideItemBase(m_tfRandomItemList[m_SelectIndex], "compensation_Qustion_Box");
                            ShowMarkSprite(m_tfRandomItemList[m_SelectIndex]);
                            // The coroutine sets m_bSelectItem before its first yield, so this
                            // branch cannot fire again on the next frame while the step stays at
                            // SelectItem_Update.
                            StartCoroutine(C2SAckSelectItem());
                        }
                    }
                    break;
                }
            // Once m_fSelectEndTime has passed after a selection, this clears the timer and the
            // flag but leaves the step unchanged.
            case eNewGAMERESULTSTEP.SelectItem_End:     // 선택 완료시 종료
                {
                    m_UpdateTime += Time.deltaTime;
                    if (m_fSelectEndTime <= m_UpdateTime && true == m_bSelectItem)
                    {
                        m_UpdateTime = 0.0f;
                        m_bSelectItem = false;
                    }
                    break;
                }
            // Hides the reward panel on every frame and waits for m_ReceiveCheck_NtcResultPoint;
            // then it opens the ResultScore popup once and goes back to None.
            case eNewGAMERESULTSTEP.End:
                {
                    Util.DebugLog("eNewGAMERESULTSTEP.End start");
                    m_tfClear_Random.gameObject.SetActiveRecursively(false);

                    if (m_ReceiveCheck_NtcResultPoint == true)
                    {
                        m_ReceiveCheck_NtcResultPoint = false;

                        ResultScore resultScore = NGUIMgr.instance.FindUIComponent("ResultScore") as ResultScore;
                        if (resultScore == null)
                        {
                            Debug.LogError("ResultScore == null");
                        }
                        resultScore.Open(RESULT_POPUP_TYPE.RESULTSCORE);

                        SetChageResultStep(eNewGAMERESULTSTEP.None);
                    }
                }
                break;
            default:
                break;
        }
    }
    #endregion
    #region Callback Function
    /// <summary>
    /// Second link of the banner chain: shows the clear text and plays it from the start.
    /// </summary>
    void OnDungeonTextComplete()
    {
        if (false == m_ConnectWidget)
        {
            Util.DebugLog("Connect fail : GUIGameResult");
            return;
        }
        m_tcClearText.gameObject.active = true;
        m_tcClearText.Reset();
        m_tcClearText.Play(true);
    }
    /// <summary>
    /// Third link: starts the clear effect's scale and color tweens together.
    /// </summary>
    void OnClearTextComplete()
    {
        if (false == m_ConnectWidget)
        {
            Util.DebugLog("Connect fail : GUIGameResult");
            return;
        }
        m_tcClearEffect.gameObject.active = true;
        m_tcClearEffect.Reset();
        m_tcClearEffect.Play(true);

        m_colorClearEffect.Reset();
        m_colorClearEffect.Play(true);
    }
    /// <summary>
    /// Hides the whole banner group, which Effect_Update also does when its timer runs out.
    /// </summary>
    void OnEffecComplete()
    {
        if (false == m_ConnectWidget)
        {
            Util.DebugLog("Connect fail : GUIGameResult");
            return;
        }
        m_tfClear_Effect.gameObject.SetActiveRecursively(false);
    }
    #endregion
    #region public functin
    /// <summary>
    /// Sets the Start step and sends the reward-select request; the state machine starts moving on
    /// the next Update.
    /// </summary>
    public void StartGameResult()
    {
        SetChageResultStep(eNewGAMERESULTSTEP.Start);
        MessageGenerator.instance.ReqRewardSelectItem();
    }
    #endregion
    #region Reward
    /// <summary>
    /// The labels are filled before the row lookup, so a missing row still leaves the title and
    /// help text set, but the slots untouched.
    /// </summary>
    private void SetAllItemInfo()
    {
        StageRewardBaseLabelSetting();
        m_RewardItemData = Stage_RewardDataManager.instance.FindItemTemplate(MapManager.instance.m_StageData.m_StageInfo.m_nStageTID);
        if (null == m_RewardItemData)
        {
            Debug.LogError("m_RewardItemData is null");
            return;
        }
        SetRewardDataList();
        SetAllHideItem();
    }
    /// <summary>
    /// Fills the title and help labels from message strings 111017 and 111015; any missing child or
    /// label is skipped without a log.
    /// </summary>
    private void StageRewardBaseLabelSetting()
    {
        Transform RewardBase = m_tfClear_Random.FindChild("Base");
        MessageStringData data = MessageStringManager.instance.FindMessageStringData(111017);
        if (RewardBase != null)
        {
            Transform Title = RewardBase.FindChild("Title_Label");
            if (Title != null)
            {
                UILabel DungeonReward = Title.GetComponent(typeof(UILabel)) as UILabel;
                if (DungeonReward != null)
                {
                    DungeonReward.text = data.text_String;
                }
            }
            Title = RewardBase.FindChild("Help_Label");
            data = MessageStringManager.instance.FindMessageStringData(111015);
            if (Title != null)
            {
                UILabel DungeonReward = Title.GetComponent(typeof(UILabel)) as UILabel;
                if (DungeonReward != null)
                {
                    DungeonReward.text = data.text_String;
                }
            }
        }
    }
    /// <summary>
    /// Turns off the slot's Mark child if it is active.
    /// </summary>
    private void HideMarkSprite(Transform tf)
    {
        if (false == m_ConnectWidget)
        {
            Debug.Log("Connect fail : GUIGameResult");
            return;
        }
        Transform Mark = tf.FindChild("Mark");
        if (null == Mark)
        {
            Debug.Log("Not found Transform : Mark");
            return;
        }
        if (Mark.gameObject.active == true)
        {
            Mark.gameObject.active = false;
        }
    }
    /// <summary>
    /// Turns on the slot's Mark child, which marks the slot as chosen.
    /// </summary>
    private void ShowMarkSprite(Transform tf)
    {
        if (false == m_ConnectWidget)
        {
            Debug.Log("Connect fail : GUIGameResult");
            return;
        }
        Transform Mark = tf.FindChild("Mark");
        if (null == Mark)
        {
            Debug.Log("Not found Transform : Mark");
            return;
        }
        if (Mark.gameObject.active == false)
        {
            Mark.gameObject.active = true;
        }
    }
    /// <summary>
    /// Shows the slot's icon with the item's sprite and moves it to a fixed local offset inside the
    /// slot.
    /// </summary>
    private void SetItemIcon(Transform tf, NewRewardItemInfo info)
    {
        if (false == m_ConnectWidget)
        {
            Debug.Log("Connect fail : GUIGameResult");
            return;
        }
        Transform Icon = tf.FindChild("Icon");
        if (null == Icon)
        {
            Debug.Log("Not found Transform : Icon");
            return;
        }
        if (Icon.gameObject.active == false)
        {
            Icon.gameObject.active = true;
        }
        UISprite Sprite = Icon.GetComponent(typeof(UISprite)) as UISprite;
        if (null == Sprite)
        {
            Debug.Log("Not found UISprite : ItemIcon");
            return;
        }
        Sprite.spriteName = info.ItemSpriteName;
        Icon.localPosition = new Vector3(-1.0f, 7.0f, -1.0f);
    }
    /// <summary>
    /// Makes the Base child active and swaps its sprite to the revealed-box background.
    /// </summary>
    private void SetItemBase(Transform tf)
    {
        if (false == m_ConnectWidget)
        {
            Debug.Log("Connect fail : GUIGameResult");
            return;
        }
        Transform baseTF = tf.FindChild("Base");
        if (null == baseTF)
        {
            Debug.Log("Not found Transform : Base");
            return;
        }
        if (baseTF.gameObject.active == false)
        {
            baseTF.gameObject.active = true;
        }
        UISprite Sprite = baseTF.GetComponent(typeof(UISprite)) as UISprite;
        if (null == Sprite)
        {
            Debug.Log("Not found UISprite : ItemIcon");
            return;
        }
        Sprite.spriteName = "compensation_Small_Box_Bg";
    }
    /// <summary>
    /// Shows the slot's Name label with the item name.
    /// </summary>
    private void SetItemName(Transform tf, NewRewardItemInfo info)
    {
        if (false == m_ConnectWidget)
        {
            Debug.Log("Connect fail : GUIGameResult");
            return;
        }
        Transform nameTF = tf.FindChild("Name");
        if (null == nameTF)
        {
            Debug.Log("Not found Transform : Name");
            return;
        }
        if (nameTF.gameObject.active == false)
        {
            nameTF.gameObject.active = true;
        }

        UILabel Text = nameTF.GetComponent(typeof(UILabel)) as UILabel;
        if (null == Text)
        {
            Debug.Log("Not found UISprite : Itemname");
            return;
        }
        Text.text = info.ItemName;
    }
    /// <summary>
    /// Puts every slot into the face-down question-box state.
    /// </summary>
    private void SetAllHideItem()
    {
        for (int i = 0; i < m_tfRandomItemList.Length; i++)
        {
            SetHideItemBase(m_tfRandomItemList[i], "compensation_Qustion_Box");
        }
    }
    /// <summary>
    /// Deactivating the whole slot and then reactivating only its root hides the icon, name and
    /// mark, leaving Base as the only visible child with the given sprite; UpdateUVs(true) makes
    /// the sprite change take effect.
    /// </summary>
    private void SetHideItemBase(Transform tf,string name)
    {
        if (false == m_ConnectWidget)
        {
            Debug.Log("Connect fail : GUIGameResult");
            return;
        }
        tf.gameObject.SetActiveRecursively(false);
        tf.gameObject.active = true;
        Transform baseTF = tf.FindChild("Base");
        if (null == baseTF)
        {
            Debug.Log("Not found Transform : Base");
            return;
        }
        if (baseTF.gameObject.active == false)
        {
            baseTF.gameObject.active = true;
        }
        UISprite Sprite = baseTF.GetComponent(typeof(UISprite)) as UISprite;
        if (null == Sprite)
        {
            Debug.Log("Not found UISprite : ItemBase");
            return;
        }
        Sprite.spriteName = name;
        Sprite.UpdateUVs(true);
    }
    /// <summary>
    /// Plays slot index's position tween, forward when flag is true and in reverse when it is
    /// false; an out-of-range index is only logged.
    /// </summary>
    private void PlayItemTweenPos(int index,bool flag)
    {
        if (false == m_ConnectWidget)
        {
            Debug.Log("Connect fail : GUIGameResult");
            return;
        }
        if (0 <= index && index < m_tpItemList.Length)
        {
            m_tpItemList[index].Play(flag);
        }
        else
        {
            Debug.Log("Tween Positon Index error ~!!!!");
            return;
        }
    }
    /// <summary>
    /// Negative time is clamped to 0, so once the timeout passes the label holds at 0 and never
    /// shows -1; the value is cast to int, which truncates toward zero.
    /// </summary>
    private void SetSelectTime(float time)
    {
        if (false == m_ConnectWidget)
        {
            Debug.Log("Connect fail : GUIGameResult");
            return;
        }
        if (time <= 0.0f)
            time = 0.0f;

        string result = string.Format(MessageStringManager.instance.FindMessageText(111016), (int)time);
        m_UISelectTimeLabel.text = result;
    }
    /// <summary>
    /// The click sound plays even when the click is ignored. A click counts only during
    /// SelectItem_Update and before any selection; for example, "Item_3" splits on '_' into
    /// token[1] = "3", giving slot 3, and Convert.ToInt32 throws if that token is not a number.
    /// </summary>
    void OnClick_Item(GameObject go)
    {
        SoundMgr.instance.UISoundPlay(2014);
        if (true == m_bSelectItem)
        {
            Util.DebugLog("m_bSelectItem is true return");
            return;
        }
        // Reset before validation, so a click in the wrong step leaves m_SelectIndex at 0.
        m_SelectIndex = 0;
        if (m_eGameResultStep == eNewGAMERESULTSTEP.SelectItem_Update && false == m_bSelectItem)
        {
            string[] token = go.gameObject.name.Split('_');
            
            if (token.Length >= 2)
            {
                int index = Convert.ToInt32(token[1]);

                if (0 <= index && index < MAXITEMCOUNT)
                {
                    m_SelectIndex = index;
                    SetHideItemBase(m_tfRandomItemList[m_SelectIndex], "compensation_Qustion_Box");
                    ShowMarkSprite(m_tfRandomItemList[m_SelectIndex]);
                    // Same reveal path as the timeout branch in Update, and it sets m_bSelectItem
                    // straight away.
                    StartCoroutine(C2SAckSelectItem());
                }
                else
                {
                    Debug.LogError("Select item index error : " + index.ToString());
                }
            }
        }
    }

    /// <summary>
    /// Event Function
    /// </summary>
    private void ClickCloseButton(GameObject go)
    {
        // Moves to End, which waits for the result-point flag before opening the score popup.
        SetChageResultStep(eNewGAMERESULTSTEP.End);
    }

    #region Slot
    /// <summary>
    /// Rebuilds the slot list in a new random order, so slot i takes the reward entry for
    /// RandomNumList[i].
    /// </summary>
    private void SetRewardDataList()
    {
        RandomNumList.Clear();

        // 1 ~ 8
        RandomNumList = GatIndexList();

        m_RewardItemList.Clear();

        for (int i = 0; i < RandomNumList.Count; i++)
        {
            NewRewardItemInfo info = GetRewardItemInfo(RandomNumList[i]);
            m_RewardItemList.Add(info);
        }
    }

    /// <summary>
    /// Draws values from 1 to 8 (Next excludes 9) and adds each one only if it is not already in
    /// the list. For example, with [3,7], a draw of 5 matches nothing and is added, while a draw of
    /// 7 hits a match, clears bOverlap and is dropped.
    /// </summary>
    private List<int> GatIndexList()
    {
        List<int> IndexList = new List<int>();

        System.Random Tempindexmixing = new System.Random();
        int indexmixing = 0;
        int errorCount = 0;
        while (IndexList.Count < 8)
        {
            bool bOverlap = false;
            indexmixing = Tempindexmixing.Next(1, 9);

            if (IndexList.Count < 1)
            {
                IndexList.Add(indexmixing);
            }
            else
            {
                for (int i = 0; i < IndexList.Count; i++)
                {
                    if (IndexList[i] == indexmixing)
                    {
                        bOverlap = false;
                        break;
                    }
                    bOverlap = true;
                }
            }

            if (bOverlap == true)
            {
                IndexList.Add(indexmixing);
            }

            // Limits the loop to about 1001 draws; if that limit is hit, the returned list may
            // hold fewer than 8 values.
            if (errorCount > 1000)
            {
                break;
            }
            errorCount++;
        }

        return IndexList;
    }

    /// <summary>
    /// Called with the awarded reward index: it reshuffles the list, builds the awarded item,
    /// removes one other slot's entry with the same index, and reveals only the selected slot.
    /// </summary>
    public void SetSelectItemData(int nIndex)
    {
        m_UISelectTimeLabel.gameObject.SetActiveRecursively(false);

        SetRewardDataList();
        m_RewardItem = GetRewardItemInfo(nIndex);
        if (m_RewardItem == null)
        {
            Util.DebugLog("iteminfo is null");
            return;
        }
        // 선택된 인덱스 빼고는 삭제
        for (int i = 0; i < m_RewardItemList.Count; i++)
        {
            // Skips the list position of the selected slot and removes the first match elsewhere;
            // for example, with slot 2 selected, award 5 and the list [3,8,1,5,...], position 3 is
            // removed, and later entries shift left.
            if (m_SelectIndex != i)
            {
                if (m_RewardItemList[i].SlotIndex == m_RewardItem.SlotIndex)
                {
                    m_RewardItemList.RemoveAt(i);
                    break;
                }
            }
        }
        // 아이템 셋팅
        for (int i = 0; i < MAXITEMCOUNT; i++)
        {
            if (i == m_SelectIndex)
            {
                SetItemIcon(m_tfRandomItemList[i], m_RewardItem);
                SetItemBase(m_tfRandomItemList[i]);
                SetItemName(m_tfRandomItemList[i], m_RewardItem);
            }
        }
        // Plays sound data 1145 through SoundPlay once the reward is revealed.
        SoundPlay(1145);
        
    }

    /// <summary>
    /// Starts from entry 01's sprite and name, then compares index with the eight IndexTID fields
    /// in order, and the first match wins. If nothing matches, entry 01's values stay in place; for
    /// example, an index equal to int_IndexTID_04 takes the _04 fields.
    /// </summary>
    private NewRewardItemInfo GetRewardItemInfo(int index)
    {
        NewRewardItemInfo info = new NewRewardItemInfo();
        info.ItemSpriteName = m_RewardItemData.text_RewardImgName_01;
        info.ItemName = m_RewardItemData.text_RewardName_01;
        info.SlotIndex = index;

        if (index == m_RewardItemData.int_IndexTID_01)
        {
            info.ItemSpriteName = m_RewardItemData.text_RewardImgName_01;
            info.ItemName = m_RewardItemData.text_RewardName_01;

        }
        else if (index == m_RewardItemData.int_IndexTID_02)
        {
            info.ItemSpriteName = m_RewardItemData.text_RewardImgName_02;
            info.ItemName = m_RewardItemData.text_RewardName_02;
        }
        else if (index == m_RewardItemData.int_IndexTID_03)
        {
            info.ItemSpriteName = m_RewardItemData.text_RewardImgName_03;
            info.ItemName = m_RewardItemData.text_RewardName_03;
        }
        else if (index == m_RewardItemData.int_IndexTID_04)
        {
            info.ItemSpriteName = m_RewardItemData.text_RewardImgName_04;
            info.ItemName = m_RewardItemData.text_RewardName_04;
        }
        else if (index == m_RewardItemData.int_IndexTID_05)
        {
            info.ItemSpriteName = m_RewardItemData.text_RewardImgName_05;
            info.ItemName = m_RewardItemData.text_RewardName_05;
        }
        else if (index == m_RewardItemData.int_IndexTID_06)
        {
            info.ItemSpriteName = m_RewardItemData.text_RewardImgName_06;
            info.ItemName = m_RewardItemData.text_RewardName_06;
        }
        else if (index == m_RewardItemData.int_IndexTID_07)
        {
            info.ItemSpriteName = m_RewardItemData.text_RewardImgName_07;
            info.ItemName = m_RewardItemData.text_RewardName_07;
        }
        else if (index == m_RewardItemData.int_IndexTID_08)
        {
            info.ItemSpriteName = m_RewardItemData.text_RewardImgName_08;
            info.ItemName = m_RewardItemData.text_RewardName_08;
        }

        return info;
    }
    #endregion
    #endregion

    /// <summary>
    /// Starts ShowPopup as a coroutine on this object.
    /// </summary>
    public void MessagePopup()
    {
        StartCoroutine(ShowPopup());
    }

    /// <summary>
    /// Waits one second and then opens a one-button box titled by message 111003. It names
    /// OnResultOk as the left button function and passes this gameObject as the data object.
    /// </summary>
    IEnumerator ShowPopup()
    {
        yield return new WaitForSeconds(1.0f);

        // [FF0000] is NGUI color markup, so the item name is shown in red, followed by message
        // 111018.
        string result = "[FF0000]" + m_RewardItem.ItemName + MessageStringManager.instance.FindMessageText(111018);

        GUIMessageBoxElementAddMessageString boxElement = new GUIMessageBoxElementAddMessageString();

        boxElement.m_Type           = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
        boxElement.m_DelayTime      = 0.0f;
        boxElement.m_TitleMessageID = 111003;
        boxElement.m_LeftFuncName   = "OnResultOk";
        boxElement.m_MessageString  = result;
        boxElement.m_DataObject     = gameObject;

        NGUIMgr.OpenMessageBox(boxElement);
    }

    /// <summary>
    /// Because the flag is set before the first yield, it takes effect at once. After one second
    /// the reward index is read and revealed, and MessagePopup waits one more second, about two
    /// seconds from the pick to the box, and it runs even if SetSelectItemData returned early.
    /// </summary>
    IEnumerator C2SAckSelectItem()
    {
        m_bSelectItem = true;
        yield return new WaitForSeconds(1.0f);
        SetSelectItemData(DataMgr.instance.GetClearRewardItemIndex());
        MessagePopup();
    }

    /// <summary>
    /// Clears the countdown and the selection flag; while the step is still SelectItem_Update, this
    /// allows another click or a fresh timeout.
    /// </summary>
    public void RewardTimeSelectInit()
    {
        m_UpdateTime = 0.0f;
        m_bSelectItem = false;
    }

    /// <summary>
    /// Looks up the sound data by id and plays it on the current character's linked effect object,
    /// only when the same 2D sound is not already playing; an unknown id plays nothing.
    /// </summary>
    void SoundPlay(int index)
    {
        Sound_BaseData BaseData = Sound_BaseDataManager.instance.FindSoundData(index);
        GameObject SoundObject = RegistrationCharacterManager.instance.m_CurSelectCharData.GetOwnerRuntimeObjectData().m_LinkedEffectList;

        if (BaseData != null)
        {
            if (SoundMgr.instance.IsPlay2D(BaseData.PlaySoundName) != true)
            {
                EffectProcessManager.instance.PlaySound(BaseData.int_SoundTID, 0.0f, SoundObject, false, 0.0f);
            }
        }
    }
}
