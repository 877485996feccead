/*
 * Keeps every requested visual effect and sound as a record with a running ID and advances each
 * one once per frame. It spawns the record's object once its delay has passed and removes the
 * record once the spawned object reports it is finished. Callers get the ID back from PlayEffect
 * or PlaySound and can later queue it for removal. Removals go into separate ID lists that Update
 * works through after walking the active lists, so the active lists never change while a foreach
 * is walking them. Templates are looked up by table ID in other managers, and effect prefabs come
 * from EffectPrefabMgr.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

using Nettention.Proud;

public class EffectProcessManager : MonoBehaviour 
{
    /// <summary>
    /// Set only by the first Awake, so a second manager in a later scene does not replace it; it is
    /// cleared again in OnApplicationQuit.
    /// </summary>
    private static EffectProcessManager s_instance = null;
    public static EffectProcessManager instance { get { if (null == s_instance) { } return s_instance; } }
    /// <summary>
    /// Records still waiting for their delay or still playing, in the order they were requested.
    /// </summary>
    public List<CActiveEffectData> m_ActiveEffectContainer = new List<CActiveEffectData>();
    /// <summary>
    /// IDs queued for removal; UpdateEffect drains this list each frame, after the active list has
    /// been walked.
    /// </summary>
    public List<int> m_DeleteEffectContainer = new List<int>();
    public List<CActiveSoundData> m_ActiveSoundContainer = new List<CActiveSoundData>();
    public List<int> m_DeleteSoundContainer = new List<int>();

    /// <summary>
    /// Running counters that only increase, so every issued ID is zero or positive and -1 can mean
    /// failure.
    /// </summary>
    private int m_EffectCount = 0;
    private int m_SoundCount = 0;

    public bool m_DebugMessage = false;

    /// <summary>
    /// State for TimerStart only: fStartTime of 0 means not started yet, and PervTime is the
    /// elapsed time at the last log line.
    /// </summary>
    private float fStartTime = 0.0f;
    private float fLimitTime = 20.0f;
    private float PervTime = 0.0f;
    bool bLoadCompleteTimeLoad = false;
    /// <summary>
    /// Hands out the current value, then increments it: the first effect gets 0, the second gets 1.
    /// </summary>
    private void SetEffectCountID(out int ID) { ID = m_EffectCount; ++m_EffectCount; }
    private void SetSoundCountID(out int ID) { ID = m_SoundCount; ++m_SoundCount; }

    public void Awake()
    {
        // Only the first instance registers itself and survives scene loads; later instances keep
        // running but are not reachable through instance.
        if (null == s_instance)
        {
            DontDestroyOnLoad(this);
            s_instance = this;
        }
    }

    void OnDestroy()
    {
        // Destroys every spawned object and child first; the pending IDs are then cleared because
        // the records they name are already gone.
        ReleaseData();

        m_DeleteEffectContainer.Clear();
        m_DeleteSoundContainer.Clear();
    }

    void OnApplicationQuit()
    {
        if (m_DebugMessage)
        {
            Util.DebugLog("[OnApplicationQuit] Effect_BaseDataManager");
        }

        // After quit, instance returns null, so code that runs during shutdown must check for it.
        s_instance = null;
    }

    /// <summary>
    /// Only queues the ID, and the object is destroyed in the next UpdateEffect. Negative IDs, such
    /// as the -1 returned on failure, are ignored. A duplicate ID does no harm, because its second
    /// lookup finds nothing.
    /// </summary>
    public void DeleteEffect(int ID)
    {
        if (ID >= 0)
        {
            m_DeleteEffectContainer.Add(ID);
        }
    }

    public void DeleteSound(int ID)
    {
        if (ID >= 0)
        {
            m_DeleteSoundContainer.Add(ID);
        }
    }

    /// <summary>
    /// ID here is a template TID, not an issued count ID: every active effect of that template
    /// attached to that exact parent is queued. Only the delete list is modified, so the foreach
    /// over the active list does not throw.
    /// </summary>
    public void DeleteSameLinkedEffect(int ID, GameObject LinkedObjhect)
    {
        if (LinkedObjhect == null)
        {
            return;
        }

        foreach (CActiveEffectData Data in m_ActiveEffectContainer)
        {
            if (Data.m_TemplateData != null)
            {
                if (Data.m_TemplateData.int_EffectTID == ID)
                {
                    if (Data.m_LinkedParent == LinkedObjhect)
                    {
                        DeleteEffect(Data.m_EffectCountID);
                    }
                }
            }
        }
    }

    public void DeleteSameLinkedSound(int ID, GameObject LinkedObjhect)
    {
        if (LinkedObjhect == null)
        {
            return;
        }

        foreach (CActiveSoundData Data in m_ActiveSoundContainer)
        {
            if (Data.m_TemplateData != null)
            {
                if (Data.m_TemplateData.int_SoundTID == ID)
                {
                    if (Data.m_LinkedParent == LinkedObjhect)
                    {
                        DeleteSound(Data.m_SoundCountID);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns null for a missing template or a prefab not found by PlayEffectName; in that case no
    /// count ID is used up.
    /// </summary>
    CActiveEffectData CreateEffectData(Effect_BaseData TemplateData, GameObject pParent)
    {
        if (TemplateData == null)
        {
            return null;
        }

        string strPath = TemplateData.PlayEffectName;
        GameObject tmpPrefabEffect = EffectPrefabMgr.instance.FindEffectFromName(strPath, false);
        if (tmpPrefabEffect != null)
        {
            CActiveEffectData NewCreateData = new CActiveEffectData();
            SetEffectCountID(out NewCreateData.m_EffectCountID);
            NewCreateData.SetLinkedEffectData(TemplateData, tmpPrefabEffect, pParent);

            return NewCreateData;
        }

        return null;
    }

    #region <-- Play Effect -->
    /// <summary>
    /// The short overloads fill in defaults and forward to the full overload: zero position and
    /// rotation, unit scale, no loop, -1 loop delete time, -1 loop count (keep the record's
    /// default) and no attach point.
    /// </summary>
    public int PlayEffect(int EffectID, float DelayTime, GameObject pParentObject, float fEffectSpeed)
    {
        return PlayEffect(EffectID, DelayTime, pParentObject, Vector3.zero, Vector3.zero, Vector3.one, false, 0.0f, -1.0f, -1, fEffectSpeed, AttachPointManager.eAttachPointType.None);
    }

    public int PlayEffect(int EffectID, float DelayTime, GameObject pParentObject, Vector3 Pos, float fEffectSpeed)
    {
        return PlayEffect(EffectID, DelayTime, pParentObject, Pos, Vector3.zero, Vector3.one, false, 0.0f, -1.0f, -1, fEffectSpeed, AttachPointManager.eAttachPointType.None);
    }

    public int PlayEffect(int EffectID, float DelayTime, GameObject pParentObject, bool bIsLoop, float fLoopTime, float fEffectSpeed)
    {
        return PlayEffect(EffectID, DelayTime, pParentObject, Vector3.zero, Vector3.zero, Vector3.one, bIsLoop, fLoopTime, -1.0f, -1, fEffectSpeed, AttachPointManager.eAttachPointType.None);
    }

    public int PlayEffect(int EffectID, float DelayTime, GameObject pParentObject, bool bIsLoop, float fLoopTime, float fLoopDelTime, float fEffectSpeed)
    {
        return PlayEffect(EffectID, DelayTime, pParentObject, Vector3.zero, Vector3.zero, Vector3.one, bIsLoop, fLoopTime, fLoopDelTime, -1, fEffectSpeed, AttachPointManager.eAttachPointType.None);
    }

    /// <summary>
    /// The short LoopCount parameter is what tells this overload apart from the float fLoopDelTime
    /// one.
    /// </summary>
    public int PlayEffect(int EffectID, float DelayTime, GameObject pParentObject, bool bIsLoop, float fLoopTime, short LoopCount, float fEffectSpeed)
    {
        return PlayEffect(EffectID, DelayTime, pParentObject, Vector3.zero, Vector3.zero, Vector3.one, bIsLoop, fLoopTime, -1.0f, LoopCount, fEffectSpeed, AttachPointManager.eAttachPointType.None);
    }

    /// <summary>
    /// With no parent, the full overload links the effect to the manager's own GameObject, so Pos,
    /// Rot and Scale end up as local values under it.
    /// </summary>
    public int PlayEffect(int EffectID, float DelayTime, Vector3 Pos, Vector3 Rot, Vector3 Scale, float fEffectSpeed)
    {
        return PlayEffect(EffectID, DelayTime, null, Pos, Rot, Scale, false, 0.0f, -1.0f, -1, fEffectSpeed, AttachPointManager.eAttachPointType.None);
    }

    public int PlayEffect(int EffectID, float DelayTime, Vector3 Pos, Vector3 Rot, Vector3 Scale, bool bIsLoop, float fLoopTime, float fEffectSpeed)
    {
        return PlayEffect(EffectID, DelayTime, null, Pos, Rot, Scale, bIsLoop, fLoopTime, -1.0f, -1, fEffectSpeed, AttachPointManager.eAttachPointType.None);
    }

    public int PlayEffect(int EffectID, float DelayTime, Vector3 Pos, Vector3 Rot, Vector3 Scale, bool bIsLoop, float fLoopTime, float fLoopDelTime, float fEffectSpeed)
    {
        return PlayEffect(EffectID, DelayTime, null, Pos, Rot, Scale, bIsLoop, fLoopTime, fLoopDelTime, -1, fEffectSpeed, AttachPointManager.eAttachPointType.None);
    }

    public int PlayEffect(int EffectID, float DelayTime, Vector3 Pos, Vector3 Rot, Vector3 Scale, bool bIsLoop, float fLoopTime, short LoopCount, float fEffectSpeed)
    {
        return PlayEffect(EffectID, DelayTime, null, Pos, Rot, Scale, bIsLoop, fLoopTime, -1.0f, LoopCount, fEffectSpeed, AttachPointManager.eAttachPointType.None);
    }

    /// <summary>
    /// Only builds and queues the record; nothing is instantiated until PlayEffect(Data) finds its
    /// delay has passed. Returns the new ID, or -1 when the template or its prefab is missing.
    /// </summary>
    public int PlayEffect(int EffectID, float DelayTime, GameObject pParentObject, Vector3 Pos, Vector3 Rot, Vector3 Scale, bool bIsLoop, float fLoopTime, float fLoopDelTime, short LoopCount, float fEffectSpeed, AttachPointManager.eAttachPointType AttachType)
    {
        Effect_BaseData FindEffectData = Effect_BaseDataManager.instance.FindEffectData(EffectID);
        if (FindEffectData == null)
        {
            return -1;
        }

        CActiveEffectData NewCreateData = null;

        if (pParentObject == null)
        {
            NewCreateData = CreateEffectData(FindEffectData, this.gameObject);
        }
        else
        {
            NewCreateData = CreateEffectData(FindEffectData, pParentObject);
        }

        if (NewCreateData != null)
        {
            NewCreateData.m_Pos = Pos;
            // Quaternion.Euler takes degrees, so Rot is expected in Euler degrees.
            NewCreateData.m_Rot = Quaternion.Euler(Rot);  // 이펙트 랜더링에 Rot값이 적용됨
            NewCreateData.m_Scale = Scale;
            NewCreateData.m_DelayTime = DelayTime;
            NewCreateData.m_bIsLoop = bIsLoop;
            NewCreateData.m_fLoopTime = fLoopTime;
            NewCreateData.m_fLoopDelTime = fLoopDelTime;
            // -1 is the "not given" value from the short overloads, so the record keeps whatever
            // loop count it already has.
            if (LoopCount != -1)
            {
                NewCreateData.LoopCount = LoopCount;
            }
            NewCreateData.m_AttachType = AttachType;
            NewCreateData.m_EffectSpeed = fEffectSpeed;
            // Copies the template's delete type onto the record so the record carries it after
            // creation.
            NewCreateData.m_nLinkedDelete = FindEffectData.short_EffectDeleteType;
            m_ActiveEffectContainer.Add(NewCreateData);
            
            return NewCreateData.m_EffectCountID;
        }
        
        return -1;
    }
    #endregion

    #region <-- Play Sound -->
    /// <summary>
    /// Start time is stamped now; the sound begins once float_SoundStartTime plus DelayTime has
    /// elapsed from this moment.
    /// </summary>
    public int PlaySound(int SoundID, float DelayTime, GameObject pParentObject, bool bIsLoop = false, float fLoopTime = 0.0f)
    {
        Sound_BaseData FindSoundData = Sound_BaseDataManager.instance.FindSoundData(SoundID);
        if (FindSoundData == null)
        {
            return -1;
        }

        Util.DebugLog("Current Play Sound is " + FindSoundData.PlaySoundName + "(" + SoundID + ")");

        CActiveSoundData NewCreateData = new CActiveSoundData();
        NewCreateData.m_StartTime = Time.time;
        SetSoundCountID(out NewCreateData.m_SoundCountID);
        NewCreateData.m_TemplateData = FindSoundData;
        NewCreateData.m_DelayTime = DelayTime;
        NewCreateData.m_bIsLoop = bIsLoop;
        NewCreateData.m_fLoopTime = fLoopTime;
        NewCreateData.m_LinkedParent = pParentObject;
        m_ActiveSoundContainer.Add(NewCreateData);
        return NewCreateData.m_SoundCountID;
    }
    #endregion

    #region <-- Play Sound + Effect Hit -->
    /// <summary>
    /// A null parent is logged as an error but still played, with the effect placed at the local
    /// origin under the manager.
    /// </summary>
    public void PlayHit(int EffectSound_HitID, int nSelect, GameObject pParent, float fEffectSpeed)
    {
        if (pParent == null)
        {
            Debug.LogError("Effect Effect Pos not Found-->" + EffectSound_HitID);
        }
        PlayHit(EffectSound_HitID, nSelect, pParent, Vector3.zero, fEffectSpeed);
    }


    /// <summary>
    /// Looks up a hit entry. With play type 1, nSelect picks slot 1 or slot 2, and any other value
    /// plays nothing. With play type 2, both slots' effects and sounds play. Any other play type
    /// plays nothing. A TID of -1 skips that slot. The returned IDs are dropped, so these effects
    /// end by their own finish or through DeleteSameLinkedEffect.
    /// </summary>
    public void PlayHit(int EffectSound_HitID, int nSelect, GameObject pParent, Vector3 Pos, float fEffectSpeed)
    {
        EffectSound_HitData FindEffectSoundHit = EffectSound_HitDataManager.instance.FindEffectSound_HitData(EffectSound_HitID);
        if (FindEffectSoundHit == null)
        {
            // -1 is treated as "no hit entry" and returns quietly without an error.
            if (EffectSound_HitID != -1)
            {
                Debug.LogError("EffectSound_HitData is null - " + EffectSound_HitID);
            }
            
            return;
        }

        if (FindEffectSoundHit.short_EffectPlayType == 1)
        {
            if (nSelect == 1)
            {
                // With a parent the effect attaches to it and Pos is not used; without one it goes
                // to Pos under the manager.
                if (FindEffectSoundHit.int_EffectTID_01 != -1)
                    if (pParent == null)
                        PlayEffect(FindEffectSoundHit.int_EffectTID_01, 0.0f, Pos, Vector3.zero, Vector3.one, fEffectSpeed);
                    else
                        PlayEffect(FindEffectSoundHit.int_EffectTID_01, 0.0f, pParent, fEffectSpeed);
                // Sounds always receive pParent, and a null parent makes PlaySound(Data) attach
                // the player to the manager instead.
                if (FindEffectSoundHit.int_SoundTID_01 != -1)
                    PlaySound(FindEffectSoundHit.int_SoundTID_01, 0.0f, pParent, false, 0.0f);
            }
            else if (nSelect == 2)
            {
                if (FindEffectSoundHit.int_EffectTID_02 != -1)
                    if (pParent == null)
                        PlayEffect(FindEffectSoundHit.int_EffectTID_02, 0.0f, Pos, Vector3.zero, Vector3.one, fEffectSpeed);
                    else
                        PlayEffect(FindEffectSoundHit.int_EffectTID_02, 0.0f, pParent, fEffectSpeed);
                if (FindEffectSoundHit.int_SoundTID_02 != -1)
                    PlaySound(FindEffectSoundHit.int_SoundTID_02, 0.0f, pParent, false, 0.0f);
            }
            else
                return;
        }
        else if (FindEffectSoundHit.short_EffectPlayType == 2)
        {
            if (FindEffectSoundHit.int_EffectTID_01 != -1)
                if (pParent == null)
                    PlayEffect(FindEffectSoundHit.int_EffectTID_01, 0.0f, Pos, Vector3.zero, Vector3.one, fEffectSpeed);
                else
                    PlayEffect(FindEffectSoundHit.int_EffectTID_01, 0.0f, pParent, fEffectSpeed);
            if (FindEffectSoundHit.int_EffectTID_02 != -1)
                if (pParent == null)
                    PlayEffect(FindEffectSoundHit.int_EffectTID_02, 0.0f, Pos, Vector3.zero, Vector3.one, fEffectSpeed);
                else
                    PlayEffect(FindEffectSoundHit.int_EffectTID_02, 0.0f, pParent, fEffectSpeed);

            if (FindEffectSoundHit.int_SoundTID_01 != -1)
                PlaySound(FindEffectSoundHit.int_SoundTID_01, 0.0f, pParent, false, 0.0f);
            if (FindEffectSoundHit.int_SoundTID_02 != -1)
                PlaySound(FindEffectSoundHit.int_SoundTID_02, 0.0f, pParent, false, 0.0f);
        }
        else
        {
            return;
        }
    }
    #endregion

    #region <-- Find Data -->
    /// <summary>
    /// Returns null for an ID that was never issued or that an earlier update already removed.
    /// </summary>
    public CActiveEffectData FindEffectFromID(int ID)
    {
        CActiveEffectData NewCreateData = m_ActiveEffectContainer.Find(delegate(CActiveEffectData CompareData)
        {
            return CompareData.m_EffectCountID == ID;
        });

        if (NewCreateData != null)
        {
            return NewCreateData;
        }

        return null;
    }

    public CActiveSoundData FindSoundFromID(int ID)
    {
        CActiveSoundData NewCreateData = m_ActiveSoundContainer.Find(delegate(CActiveSoundData CompareData)
        {
            return CompareData.m_SoundCountID == ID;
        });

        if (NewCreateData != null)
        {
            return NewCreateData;
        }

        return null;
    }
    #endregion

    /// <summary>
    /// Called once per frame for each record, and nothing happens until the delay has elapsed. On
    /// the first due frame it spawns the prefab; on later frames it queues the record for removal
    /// when the effect raises its delete flag. It also queues it when both the instance and its
    /// effect data are gone after having been spawned.
    /// </summary>
    public void PlayEffect(CActiveEffectData Data)
    {
        float CheckTime = Time.time - Data.m_StartTime;
        if (CheckTime >= Data.m_DelayTime)
        {
            if (Data.m_ActiveEffectData == null && Data.m_TemplateData != null)
            {
                // Spawned at the origin with no rotation; the real placement is applied below,
                // after attachment.
                GameObject ActiveData = (GameObject)Instantiate(Data.m_LinkedEffectData, Vector3.zero, Quaternion.identity);
                if (ActiveData != null)
                {
                    Vector3 FinalScale;
                    // Scale is multiplied per component: a requested (1,1,1) with template factors
                    // (2,1,0.5) gives (2,1,0.5).
                    FinalScale.x = Data.m_Scale.x * Data.m_TemplateData.float_EffectScaleFactor_X;
                    FinalScale.y = Data.m_Scale.y * Data.m_TemplateData.float_EffectScaleFactor_Y;
                    FinalScale.z = Data.m_Scale.z * Data.m_TemplateData.float_EffectScaleFactor_Z;

                    // Local position, scale and rotation are assigned after this call, so any
                    // parenting it does is already in place and the values are relative to that
                    // parent.
                    Data.SetActiveEffect(ActiveData, Data.m_AttachType);
                    ActiveData.transform.localPosition = Data.m_Pos;
                    ActiveData.transform.localScale = FinalScale;
                    ActiveData.transform.localRotation = Data.m_Rot;
                    // Marks the record as spawned, which the last branch below needs in order to
                    // tell "not spawned yet" apart from "spawned and since gone".
                    Data.bIsActiveEffect = true;

                    if (Data.m_bIsLoop == true)
                    {
                        // Loop settings go to m_EffectData after SetActiveEffect, which is the
                        // call made just before this point.
                        Data.m_EffectData.UsingLoop = true;
                        Data.m_EffectData.SetLoopCount(Data.LoopCount);
                        Data.m_EffectData.fLoopUseTime = Data.m_fLoopDelTime;
                    }
                }
            }
            else if (Data.m_ActiveEffectData != null && Data.m_EffectData != null)
            {
                if (Data.m_EffectData.bDeleteFlag == true)
                {
                    m_DeleteEffectContainer.Add(Data.m_EffectCountID);
                }
            }
            else if (Data.m_ActiveEffectData == null && Data.m_EffectData == null && Data.bIsActiveEffect == true)
            {
                m_DeleteEffectContainer.Add(Data.m_EffectCountID);
            }
        }
    }

    /// <summary>
    /// Works in two phases: first every record advances, then queued IDs are resolved. A record
    /// queued during the first phase is therefore removed in the same frame.
    /// </summary>
    void UpdateEffect()
    {
        foreach (CActiveEffectData tmpEffectData in m_ActiveEffectContainer)
        {
            PlayEffect(tmpEffectData);
        }


        if (m_DeleteEffectContainer.Count > 0)
        {
            int tmpEffectCount;
            foreach (int EffectCountID in m_DeleteEffectContainer)
            {
                // The loop variable is copied into a local that the Find delegate captures.
                tmpEffectCount = EffectCountID;
                CActiveEffectData TmpData = m_ActiveEffectContainer.Find(
                    delegate(CActiveEffectData CompareData)
                    {
                        return CompareData.m_EffectCountID == tmpEffectCount;
                    }
                );

                // An ID with no record, because it was already removed or never issued, is
                // skipped.
                if (TmpData != null)
                {
                    if (TmpData.m_ActiveEffectData != null)
                    {
                        Destroy(TmpData.m_ActiveEffectData);
                    }

                    // The record is reset before it is removed from the list.
                    TmpData.Init();
                    m_ActiveEffectContainer.Remove(TmpData);
                }
            }

            m_DeleteEffectContainer.Clear();
        }
    }


    /// <summary>
    /// The due time adds the template's start offset to the delay: an offset of 0.5 s and a delay
    /// of 1 s start the sound 1.5 s after PlaySound was called.
    /// </summary>
    public void PlaySound(CActiveSoundData Data)
    {
        float CheckTime = Time.time - Data.m_StartTime;
        if (CheckTime >= Data.m_TemplateData.float_SoundStartTime + Data.m_DelayTime)
        {
            if (Data.m_TemplateData != null && Data.m_CurrentPlayer == null)
            {
                // Each sound gets its own new GameObject with a SoundPlayer, parented to the
                // linked object or, without one, to the manager.
                GameObject NewCreateObject = new GameObject();
                NewCreateObject.AddComponent<SoundPlayer>();

                Vector3 Pos = Vector3.zero;
                if (Data.m_LinkedParent != null)
                {
                    NewCreateObject.transform.parent = Data.m_LinkedParent.transform;
                    // The position handed to the player is the parent's world position at spawn
                    // time.
                    Pos = Data.m_LinkedParent.transform.position;
                }
                else
                {
                    NewCreateObject.transform.parent = this.gameObject.transform;
                    Pos = this.gameObject.transform.position;
                }
                
                Data.m_CurrentPlayer = NewCreateObject;
                Data.m_LinkedSoundPlayer = NewCreateObject.GetComponent<SoundPlayer>();
                if (Data.m_LinkedSoundPlayer != null)
                {
                    Data.m_LinkedSoundPlayer.SetSoundPlayer(Data.m_TemplateData, Pos, Data.m_bIsLoop, Data.m_fLoopTime, Data.m_LinkedParent);
                    Data.bIsActiveEffect = true;
                }
            }

            // Also runs on the spawn frame itself, so a player that reports bIsDelete immediately
            // is destroyed in that same frame.
            if (Data.m_CurrentPlayer != null && Data.m_LinkedSoundPlayer != null)
            {
                if (Data.m_LinkedSoundPlayer.bIsDelete == true)
                {
                    Destroy(Data.m_CurrentPlayer);

                    Data.m_CurrentPlayer = null;
                    Data.m_LinkedSoundPlayer = null;

                    m_DeleteSoundContainer.Add(Data.m_SoundCountID);
                }
            }
            else if (Data.m_CurrentPlayer == null && Data.m_LinkedSoundPlayer == null && Data.bIsActiveEffect == true)
            {
                // Covers a record marked active whose player references are both null; it is
                // queued for removal.
                m_DeleteSoundContainer.Add(Data.m_SoundCountID);
            }
        }
    }

    /// <summary>
    /// Mirrors UpdateEffect: every record advances first, then queued IDs are resolved, their
    /// player objects destroyed and the records removed.
    /// </summary>
    void UpdateSound()
    {
        foreach (CActiveSoundData tmpSoundData in m_ActiveSoundContainer)
        {
            PlaySound(tmpSoundData);
        }

        if (m_DeleteSoundContainer.Count > 0)
        {
            int tmpSoundCount;
            foreach (int SoundCountID in m_DeleteSoundContainer)
            {
                tmpSoundCount = SoundCountID;
                CActiveSoundData TmpData = m_ActiveSoundContainer.Find(
                    delegate(CActiveSoundData CompareData)
                    {
                        return CompareData.m_SoundCountID == tmpSoundCount;
                    }
                );

                if (TmpData != null)
                {
                    if (TmpData.m_CurrentPlayer != null)
                    {
                        Destroy(TmpData.m_CurrentPlayer);
                    }

                    TmpData.m_CurrentPlayer = null;
                    TmpData.m_LinkedSoundPlayer = null;

                    m_ActiveSoundContainer.Remove(TmpData);
                }
            }

            m_DeleteSoundContainer.Clear();
        }
    }

	void Start () 
    {
        //디폴트 카메라를 찾음
        Util.GetMainCamera();
	}

    /// <summary>
    /// Destroys every spawned effect and sound object, resets the records and empties both lists.
    /// It then destroys every remaining child of the manager, including sound players parented to
    /// it.
    /// </summary>
    public void ReleaseData()
    {
        if (m_ActiveEffectContainer != null)
        {
            foreach (CActiveEffectData tmpEffectData in m_ActiveEffectContainer)
            {
                Destroy(tmpEffectData.m_ActiveEffectData);
                tmpEffectData.Init();
            }
            m_ActiveEffectContainer.Clear();
        }

        if (m_ActiveSoundContainer != null)
        {
            foreach (CActiveSoundData tmpSoundData in m_ActiveSoundContainer)
            {
                Destroy(tmpSoundData.m_CurrentPlayer);
                tmpSoundData.Init();
            }
            m_ActiveSoundContainer.Clear();
        }
        

        // Walks backward because setting parent to null removes the child from the list at once;
        // walking forward would skip every other child.
        for (int i = this.gameObject.transform.GetChildCount() - 1; i >= 0; --i)
        {
            Transform trObj = this.gameObject.transform.GetChild(i);
            if (trObj != null)
            {
                trObj.gameObject.transform.parent = null;
                Destroy(trObj.gameObject);
            }
        }
    }

    /// <summary>
    /// A one-shot timer. It returns true only on the first call made more than fLimitTime (20 s)
    /// after the first call, and false forever after. For example, a first call at t=5 starts it,
    /// and a call at t=25.1 gives 20.1 &gt; 20, so it returns true and latches. While counting, it
    /// logs roughly once per elapsed second.
    /// </summary>
    bool TimerStart()
    {
        if (bLoadCompleteTimeLoad)
        {
            return false;
        }

        if (fStartTime == 0.0f)
        {
            fStartTime = Time.time;
        }

        float fTime = (Time.time - fStartTime);

        if (fTime > fLimitTime)
        {
            bLoadCompleteTimeLoad = true;
            fStartTime = 0.0f;
            PervTime = 0.0f;
            return true;
        }
        if (fTime - PervTime > 1.0f)
        {
            PervTime = fTime;
            Util.DebugLog("Cur TIme : " + fTime);
        }

        return false;
    }
    public void LoadEffectAssetBundle()
    {
        // Uses the string overload of StartCoroutine, which refers to the method only by its name.
        StartCoroutine("LoadEffectPrefabList");
    }

    void LoadEffectDataFromAssetBundle()
    {

    }

    void UpdateEffectAssetBundle()
    {

    }

    /// <summary>
    /// Turns backslashes into slashes and keeps the segments from the first one equal to DivideName
    /// onward, each followed by "/". For example, "Assets\Res\Effect\Fire\a.prefab" with "Effect"
    /// gives "Effect/Fire/a.prefab/". If no segment matches, the result is an empty string.
    /// </summary>
    private string GetEffectLoadPath(string Path, string DivideName)
    {
        string convPath = Path.Replace('\\', '/');
        string[] splitPath = convPath.Split('/');
        string loadpath = string.Empty;
        bool StartSchedule = false;
        foreach (string path in splitPath)
        {
            // CompareTo is culture-sensitive, and an exact match is required.
            if (path.CompareTo(DivideName) == 0)
            {
                StartSchedule = true;
            }
            if (StartSchedule == true)
            {
                loadpath += path;
                loadpath += "/";
            }
        }
        return loadpath;
    }

    public void LoadEffectPrefabList()
    {
    }

    public void LoadEffectPrefab(string PrefabName)
    {
        // Loads the prefab by its path under a Resources folder; a name that is not found is
        // ignored without any log.
        GameObject NewCreate = (GameObject)Resources.Load(PrefabName);

        if (NewCreate != null)
        {
            // Registers the prefab so that CreateEffectData can later find it by name; clearing
            // the local afterwards affects only this method.
            EffectPrefabMgr.instance.AddEffectData(NewCreate);
            NewCreate = null;
        }
    }

	/// <summary>
	/// Effects advance before sounds, and each one resolves its own removals within this frame.
	/// </summary>
	void Update () 
    {
        UpdateEffect();
        UpdateSound();
        UpdateEffectAssetBundle();
	}
}
