/*
 * Drives a character's or NPC's animation from a read-only table keyed by animation ID, and starts
 * the effects and sounds listed in each entry. One of the two link setters must run first. It
 * decides whether clips go to a CharacterBase or an NPCPackage, and it finds the child named
 * LinkedEffectList that spawned effects attach to. PlayAnimation looks up the entry and hands it
 * to the linked object. When the animation TID changes, it also calls ActiveEffect, which first
 * cancels last time's loops through the stored ID lists. DelayCurrentAnimation pauses the clip and
 * effects, and Update resumes them once the delay has passed.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationController : MonoBehaviour
{
    public enum eAnimationControollerType
    {
        eAnimationControollerType_None,
        eAnimationControollerType_PC,
        eAnimationControollerType_NPC
    }
    private Animation_BaseDataManager.AnimationBaseList AnimationTemplateData = null;        //애니매이션의 데이터가 들어잇는 곳( 읽기 전용 )
    public bool DebugMessage = false;
    private int CharacterID = 0;                                                                                    //캐릭터의 아이디 값
    private CharacterBase pLinkedCharacterBase = null;                          //자기 플레이어 
    private NPCPackage pLinkedNPCPackage = null;
    
    private GameObject LinkedEffectList = null;                                                         //이펙트가 만들어진는 곳  ( 이펙트 메니저 아님)
    private eAnimationControollerType ControllerType = eAnimationControollerType.eAnimationControollerType_None;     //캐릭터인지 몬스터인지 

    /// <summary>
    /// Entry now playing. Together with m_PrevAnimationData it decides in PlayAnimation whether
    /// effects restart, and it is set to null when a play request arrives while the object is
    /// inactive.
    /// </summary>
    public Animation_BaseData m_CurrentAnimationData = null;
    private Animation_BaseData m_PrevAnimationData = null;
    public string CurrentPlayAniName = string.Empty;

    /// <summary>
    /// Bookkeeping for one pause started by DelayCurrentAnimation. The start time and length tell
    /// Update when to resume, and OrignTime holds what the linked object's pause call returned so
    /// it can be handed back on resume.
    /// </summary>
    public class DelayAnimationPlay
    {
        public bool bIsActiveDelayPlay = false;
        public float DelayTime = 0.0f;
        public float DelayStartTime = 0.0f;
        public float OrignTime = 1.0f;
        public string CurrentPlayAniName = string.Empty;




        /// <summary>
        /// Returns to the idle state after a resume, so DelayCurrentAnimation accepts the next
        /// pause.
        /// </summary>
        public void Init()
        {
            bIsActiveDelayPlay = false;
            DelayTime = 0.0f;
            DelayStartTime = 0.0f;
            OrignTime = 1.0f;
            CurrentPlayAniName =string.Empty;
        }
    }
    DelayAnimationPlay pDelayAnimationPlay = new DelayAnimationPlay();

    //지우는 리스트 들
    List<int> DeleteEffectListContainer = new List<int>();      //루프 즉 계속 살아있는 넘들의 아이디 값을 저장해서 파괴 해준다.
    List<int> DeleteSoundListContainer = new List<int>();       //루프 즉 계속 재생되는 넘들의 아이디 값을 저장해서 파괴 해준다. 

    #region 초기화 부분
    /// <summary>
    /// Must be set before PlayAnimation does anything; while it is null every play request is
    /// ignored.
    /// </summary>
    public void SetAnimationBaseList(Animation_BaseDataManager.AnimationBaseList Data)
    {
        AnimationTemplateData = Data;
    }

    public Animation_BaseDataManager.AnimationBaseList GetAnimationTemplateData()
    {
        return AnimationTemplateData;
    }

    /// <summary>
    /// Switches the controller to PC mode and drops any NPC link, so only one target is linked at a
    /// time. LinkedEffectList is looked up again on each call and becomes the parent for spawned
    /// effects and sounds.
    /// </summary>
    public void SetLinkCharacterBase( CharacterBase pCharacterBase  ,int ID)
    {
        pLinkedCharacterBase = pCharacterBase;
        pLinkedNPCPackage = null;
        CharacterID = ID;
        ControllerType = eAnimationControollerType.eAnimationControollerType_PC;
        LinkedEffectList = Util.FindChildObjectFromParent(gameObject, "LinkedEffectList");
    }

    /// <summary>
    /// NPC counterpart of SetLinkCharacterBase; clears the character link and looks up the same
    /// effect parent.
    /// </summary>
    public void SetLinkNPCPackage(NPCPackage pNPCPackage ,  int ID)
    {
        pLinkedCharacterBase = null;
        pLinkedNPCPackage = pNPCPackage;
        CharacterID = ID;
        ControllerType = eAnimationControollerType.eAnimationControollerType_NPC;
        LinkedEffectList = Util.FindChildObjectFromParent(gameObject, "LinkedEffectList");
    }

    public int GetCharacterID()
    {
        return CharacterID;
    }

    #endregion



    /// <summary>
    /// Stops what the previous ActiveEffect call started, before new effects are spawned. Recorded
    /// effects that are loops with a positive delete time are left to end by themselves. Other live
    /// ones lose their loop flag, and entries whose object is gone are deleted from the manager.
    /// Recorded sounds are deleted outright. Both ID lists are then emptied so each ID is handled
    /// once, and every direct child of pObject gets the same loop treatment.
    /// </summary>
    void LoopCancel(GameObject pObject)
    {
        if (DeleteEffectListContainer.Count > 0)
        {
            foreach (int Data in DeleteEffectListContainer)
            {
                CActiveEffectData ColData = EffectProcessManager.instance.FindEffectFromID(Data);
                if (ColData != null)
                {
                    if (ColData.m_ActiveEffectData != null)
                    {
                        if (ColData.m_bIsLoop && ColData.m_fLoopDelTime > 0.0f)
                        {
                            if(DebugMessage == true)
                                Util.DebugLog("Time Delete Name :" + ColData.m_ActiveEffectData.name);
                        }
                        else
                        {
                            ColData.m_bIsLoop = false;
                            ColData.m_fLoopTime = 0.0f;
                        }
                    }
                    else
                    {
                        EffectProcessManager.instance.DeleteEffect(Data);
                    }
                }
            }

            DeleteEffectListContainer.Clear();
        }

        if (DeleteSoundListContainer.Count > 0)
        {
            foreach (int Data in DeleteSoundListContainer)
            {
                EffectProcessManager.instance.DeleteSound(Data);
            }

            DeleteSoundListContainer.Clear();
        }
        
        if (pObject == null)
            return;

        for (int i = 0; i < pObject.transform.GetChildCount(); i++)
        {
            Transform pCol = pObject.transform.GetChild(i);
            if (pCol != null)
            {
                EffectPackage pEffectPacikage = pCol.gameObject.GetComponent<EffectPackage>();
                if (pEffectPacikage != null)
                {
                    // A loop with its own positive use time is left to run out; any other loop is
                    // turned off.
                    if (pEffectPacikage.UsingLoop && pEffectPacikage.fLoopUseTime > 0.0f)
                    {
                        Util.DebugLog("Time Delete Name :" + pEffectPacikage.name);
                    }
                    else
                    {
                        pEffectPacikage.fLoopDelayTime = 0.0f;
                        pEffectPacikage.UsingLoop = false;
                    }
                }

                // Looping sounds under the object always have their loop turned off, whatever
                // their time.
                SoundPlayer pSoundPlayer = pCol.gameObject.GetComponent<SoundPlayer>();
                if (pSoundPlayer != null)
                {
                    pSoundPlayer.m_bIsLoop = false;
                    pSoundPlayer.m_fLoopTime = 0.0f;
                }
            }
        }
    }

    /// <summary>
    /// Plays the entry's three effect and three sound slots under the effect parent, skipping slots
    /// set to -1. They are flagged as loops only for a looping clip, with LoopTime equal to clip
    /// length times the entry speed: a 2 s clip at speed 0.5 gives 1 s. IDs returned as 0 or more
    /// are stored so the next call's LoopCancel can stop them.
    /// </summary>
    void ActiveEffect(Animation_BaseData AnimationData, GameObject LinkEffect, AnimationClip pAnimationClip , float EffectSpeed)
    {
        bool IsLoop = false;
        float LoopTime = 0.0f;
        LoopCancel(LinkEffect);
        if (m_CurrentAnimationData.int_AniPlayType == WrapMode.Loop && pAnimationClip !=null)
        {
            LoopTime = pAnimationClip.length * m_CurrentAnimationData.float_Speed; ;
            IsLoop = true;
        }

        int cnt = 0;
        if (AnimationData.int_EffectTID_01 != -1)
        {
            cnt = EffectProcessManager.instance.PlayEffect(AnimationData.int_EffectTID_01, AnimationData.float_EffectPlayTime_01, LinkedEffectList, IsLoop, LoopTime, EffectSpeed);
            if(cnt >= 0)
                DeleteEffectListContainer.Add(cnt);
        }

        if (AnimationData.int_EffectTID_02 != -1)
        {
            cnt = EffectProcessManager.instance.PlayEffect(AnimationData.int_EffectTID_02, AnimationData.float_EffectPlayTime_02, LinkedEffectList, IsLoop, LoopTime, EffectSpeed);
            if (cnt >= 0)
                DeleteEffectListContainer.Add(cnt);
        }

        if (AnimationData.int_EffectTID_03 != -1)
        {
            cnt = EffectProcessManager.instance.PlayEffect(AnimationData.int_EffectTID_03, AnimationData.float_EffectPlayTime_03, LinkedEffectList, IsLoop, LoopTime, EffectSpeed);
            if (cnt >= 0)
                DeleteEffectListContainer.Add(cnt);
        }

        if (AnimationData.int_SoundTID_01 != -1)
        {
            cnt = EffectProcessManager.instance.PlaySound(AnimationData.int_SoundTID_01, AnimationData.float_SoundPlayTime_01, LinkedEffectList, IsLoop, LoopTime);
            if (cnt >= 0)
                DeleteSoundListContainer.Add(cnt);
        }

        if (AnimationData.int_SoundTID_02 != -1)
        {
            cnt = EffectProcessManager.instance.PlaySound(AnimationData.int_SoundTID_02, AnimationData.float_SoundPlayTime_02, LinkedEffectList, IsLoop, LoopTime);
            if (cnt >= 0)
                DeleteSoundListContainer.Add(cnt);
        }

        if (AnimationData.int_SoundTID_03 != -1)
        {
            cnt = EffectProcessManager.instance.PlaySound(AnimationData.int_SoundTID_03, AnimationData.float_SoundPlayTime_03, LinkedEffectList, IsLoop, LoopTime);
            if (cnt >= 0)
                DeleteSoundListContainer.Add(cnt);
        }
    }

    // 캐릭터 스텟 변경 등, 실제 행동 변경이 없는 케이스에서 차후에 액션을 갱신할 때는 이 함수를 호출 한다.
    private int m_nCurrentPlayAnimaionID = -1;
    /// <summary>
    /// Last requested ID and speed, kept even when the object is inactive so RePlayCurAnimation can
    /// repeat the request; an ID of -1 means nothing has been requested yet.
    /// </summary>
    private float m_nCurrentPlayAnimaionSpeed = 1.0f;
    /// <summary>
    /// Re-issues the last request at its speed. After a request that played normally, the previous
    /// entry then has the same animation TID, so the clip restarts but effects and sounds are not
    /// spawned again.
    /// </summary>
    public void RePlayCurAnimation()
    {
        if (-1 != m_nCurrentPlayAnimaionID )
        {
            PlayAnimation(m_nCurrentPlayAnimaionID, m_nCurrentPlayAnimaionSpeed);
        }
    }

    //애니메이션 플레이
    public void PlayAnimation(int nID , float Speed)
    {

        // A missing table or an unknown ID makes the call a no-op, leaving the current animation
        // and stored request unchanged.
        if (AnimationTemplateData != null)
        {
            if (AnimationTemplateData.KeyTypeList.ContainsKey(nID) == true)
            {
                // 레벨업 시에 애니메이션이 일시 멈추는 현상을 막기 위해 먼저 저장한다.
                m_nCurrentPlayAnimaionID = nID;
                m_nCurrentPlayAnimaionSpeed = Speed;

                m_PrevAnimationData = m_CurrentAnimationData;
                m_CurrentAnimationData = AnimationTemplateData.KeyTypeList[nID];

                // 연결 끊어져 출력되지 않는 이용자는 동작도 하지 않도록 한다.
                if (false == gameObject.active)
                {
                    // Both entries are cleared so that, once the object is active again, the next
                    // request finds no previous entry and starts its effects.
                    m_PrevAnimationData = null;
                    m_CurrentAnimationData = null;

                    return;
                }
                
                

                if (m_CurrentAnimationData != null)
                {
                    // Effects restart only when the animation TID differs from the previous
                    // entry's; replaying the same TID only restarts the clip.
                    bool IsUpgradeAnimation = true;

                    if (m_PrevAnimationData != null && m_CurrentAnimationData != null &&
                        m_PrevAnimationData.int_AnimationTID == m_CurrentAnimationData.int_AnimationTID)
                    {
                        IsUpgradeAnimation = false;
                    }

                    // In PC mode nothing plays when no character is linked, and in None mode
                    // nothing plays at all, though the entry and request are still recorded.
                    if (this.ControllerType == AnimationController.eAnimationControollerType.eAnimationControollerType_PC)
                    {
                        if (pLinkedCharacterBase != null)
                        {
                            AnimationClip NowClip = pLinkedCharacterBase.PlayAnimation(m_CurrentAnimationData, Speed);
                            CurrentPlayAniName = m_CurrentAnimationData.AnimationUseClipName;
                            if (IsUpgradeAnimation)
                            {
                                ActiveEffect(m_CurrentAnimationData, LinkedEffectList, NowClip, Speed);
                            }

                            if (DebugMessage == true)                                                                           //디버그 일 경우 로딩 된 애니메이션의 이름을 출력 해준다.
                            {
                                string Name = m_CurrentAnimationData.AnimationUseClipName;
                                Util.DebugLog("Play Animation Name : " + Name);
                            }
                        }
                    }
                    else if (this.ControllerType == AnimationController.eAnimationControollerType.eAnimationControollerType_NPC)
                    {
                        AnimationClip NowClip = pLinkedNPCPackage.PlayAnimation(m_CurrentAnimationData, Speed);
                        CurrentPlayAniName = m_CurrentAnimationData.AnimationUseClipName;
                        if (IsUpgradeAnimation)
                        {
                            ActiveEffect(m_CurrentAnimationData, LinkedEffectList, NowClip, Speed);
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Freezes the current clip and the effects under the effect parent for DelayTime seconds. A
    /// call made while a pause is active is ignored, so overlapping pauses do not extend it. The
    /// clip name is copied now, so the resume targets the paused clip.
    /// </summary>
    public void DelayCurrentAnimation(float DelayTime)
    {
        if (pDelayAnimationPlay.bIsActiveDelayPlay == false)
        {
            pDelayAnimationPlay.bIsActiveDelayPlay = true;
            pDelayAnimationPlay.DelayStartTime = Time.time;
            pDelayAnimationPlay.DelayTime = DelayTime;
            pDelayAnimationPlay.CurrentPlayAniName = CurrentPlayAniName;

            //이펙트들의 시간 정지 시킨다.
            PauseDelayEffectData(DelayTime);

            if (this.ControllerType == AnimationController.eAnimationControollerType.eAnimationControollerType_PC)
            {
                if (pLinkedCharacterBase != null)
                {
                    // The value returned by the pause call is kept and later passed back to
                    // OnResumeAnimation.
                    pDelayAnimationPlay.OrignTime = pLinkedCharacterBase.OnPauseAnimation(CurrentPlayAniName);
                }
            }
            else if (this.ControllerType == AnimationController.eAnimationControollerType.eAnimationControollerType_NPC)
            {
                if (pLinkedNPCPackage != null)
                {
                    pDelayAnimationPlay.OrignTime = pLinkedNPCPackage.OnPauseAnimation(CurrentPlayAniName);
                }
            }
        }
    }

    /// <summary>
    /// Passes the same delay to every EffectPackage directly under the effect parent; deeper
    /// descendants are not touched.
    /// </summary>
    void PauseDelayEffectData(float DelayTime)
    {
        if (LinkedEffectList != null)
        {
            if (DebugMessage == true)
            {
                Util.DebugLogWarning("EffectDelay Start--->" + DelayTime.ToString());
            }

            for (int i = 0; i < LinkedEffectList.transform.GetChildCount(); i++)
            {
                Transform pCol = LinkedEffectList.transform.GetChild(i);
                if (pCol != null)
                {
                    EffectPackage pEffectPacikage = pCol.gameObject.GetComponent<EffectPackage>();
                    if (pEffectPacikage != null)
                    {
                        pEffectPacikage.SetEffectPause(DelayTime);
                    }
                }
            }
        }
    }

    
    void Update()
    {
        if (pDelayAnimationPlay != null && 
            pDelayAnimationPlay.bIsActiveDelayPlay == true)
        {
            // Uses a strict comparison, so a 0.5 s pause started at 10.0 resumes on the first
            // frame after 10.5.
            if (Time.time - pDelayAnimationPlay.DelayStartTime > pDelayAnimationPlay.DelayTime)
            {
                if (this.ControllerType == AnimationController.eAnimationControollerType.eAnimationControollerType_PC)
                {
                    if (pLinkedCharacterBase != null)
                    {
                        pLinkedCharacterBase.OnResumeAnimation(pDelayAnimationPlay.CurrentPlayAniName, pDelayAnimationPlay.OrignTime);
                        // Reset happens only after a resume, which reopens DelayCurrentAnimation.
                        pDelayAnimationPlay.Init();
                    }
                }
                else if (this.ControllerType == AnimationController.eAnimationControollerType.eAnimationControollerType_NPC)
                {
                    if (pLinkedNPCPackage != null)
                    {
                        pLinkedNPCPackage.OnResumeAnimation(pDelayAnimationPlay.CurrentPlayAniName, pDelayAnimationPlay.OrignTime);
                        pDelayAnimationPlay.Init();
                    }
                }
            }
        }
    }
}
