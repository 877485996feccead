/*
 * Spawns character bullet effects, tracks them and removes them, through one manager instance that
 * is kept across scene loads. PlayBullet builds a GameObject that carries a
 * CharacterBulletProcess. It fills that component from bullet and skill template data, gives it a
 * hit box and adds it to the active list. Each Update runs three passes in a fixed order:
 * UpdataBulletProcess queues follow-up bullets and marks flagged bullets for deletion,
 * NextBulletProcess plays the queued follow-ups, and DeleteBulletProcess destroys whatever was
 * marked. Outside callers only queue deletions by object ID, and those deletions take effect in
 * the next delete pass.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Nettention.Proud;

public class CharacterBulletManager : MonoBehaviour
{
    [NonSerialized]
    public bool m_DebugMessage;
    
    [NonSerialized]
    public bool m_DummyDraw;

    [NonSerialized]
    public GameObject m_BulletShadow;
    
    /// <summary>
    /// Starts at 0 and is only ever incremented, so every bullet spawned by this manager gets a
    /// distinct object ID.
    /// </summary>
    private int m_AllocationBulletID;

    /// <summary>
    /// Follow-ups are collected here instead of being played at once, because PlayBullet adds to
    /// m_ActiveEffectContainer, and that list is being enumerated with foreach during the update
    /// pass.
    /// </summary>
    private List<CNextBulletActive> NextActiveList = new List<CNextBulletActive>();


    /// <summary>
    /// Holds the arguments for a PlayBullet call that is put off until NextBulletProcess runs.
    /// </summary>
    class CNextBulletActive
    {
        public GameObject       pParent;
        public RuntimeObjectData ROData;
        public Vector3          Pos = Vector3.zero;
        public Vector3          Scale = Vector3.one;
        public Quaternion       Rot = Quaternion.identity;
        /// <summary>
        /// A value of -1 makes PlayBullet return -1 straight away.
        /// </summary>
        public int              BulletNextTID = (-1);
    }

    //[타입 : 1 = 타겟 총알 : 2 = 범위타격]
    public int Skill_Type = 2;

    /// <summary>
    /// Set before the template lookup, so calls that later fail still overwrite it.
    /// </summary>
    public int M_BulletID = -1;

    public List<CharacterBulletProcess> m_ActiveEffectContainer = new List<CharacterBulletProcess>();
    /// <summary>
    /// Holds object IDs from AllocationBulletID, not template IDs; a duplicate entry is harmless
    /// because the second lookup in the delete pass finds nothing.
    /// </summary>
    public List<int>                    m_DeleteEffectContainer = new List<int>();

	public CharacterBulletManager()
	{
	}

    static CharacterBulletManager s_instance = null;
    public static CharacterBulletManager instance
    {
        get 
        {
            return s_instance;
        }
    }


	public static bool IsActiveManager()
	{
		if (null == s_instance)
		{
			return false;
		}

		return true;
	}




    public void Awake()
    {
        // Only the first instance to wake becomes the singleton; later instances keep running but
        // can't be reached through instance.
        if (null == s_instance)
        {
            DontDestroyOnLoad(this);
            s_instance = this;
        }

        // Overwrites the field initializer of 2 on every instance, so lock-on bullets are the ones
        // that get retargeted in PlayBullet.
        Skill_Type = (int)Enums.BulletType.BULLET_ROCK_ON;
    }

    void OnApplicationQuit()
    {
        if (m_DebugMessage)
            Util.DebugLog("[OnApplicationQuit] CharacterBulletManager");

        // Clearing the singleton makes IsActiveManager report false while the application shuts
        // down.
        s_instance = null;
    }

    public int AllocationBulletID()
    {
        // Post-increment: the first call returns 0, the next returns 1.
        int ReturnAllocationID = m_AllocationBulletID;
        ++m_AllocationBulletID;

        return ReturnAllocationID;
    }

    /// <summary>
    /// Returns the new bullet's object ID, or -1 when the parent, template, prefab or skill
    /// template is missing.
    /// </summary>
    public int PlayBullet(int BulletID, RuntimeObjectData ROData, GameObject pParent, Vector3 Pos, Quaternion Rot, Vector3 Scale)
    {

        if (pParent == null || BulletID == -1)
        {
            return -1;
        }
        Vector3 Zero = Vector3.zero;
		M_BulletID = BulletID;
        var pTemplateData = Character_BulletDataManager.instance.GetTemplateData(BulletID);
        // Bullets whose type matches Skill_Type are moved onto the local player character's x and
        // z, keeping the caller's y.
        if (pTemplateData != null && pTemplateData.short_BulletType == Skill_Type)
        {
            if (pTemplateData.short_Range > 0)
            {
                // With short_Range 3, each raw value falls in roughly -30..30, and dividing by 10
                // gives a random offset of about ±3 units on x and z.
                float value1 = UnityEngine.Random.Range(0, pTemplateData.short_Range * 20) - pTemplateData.short_Range * 10;
                float value2 = UnityEngine.Random.Range(0, pTemplateData.short_Range * 20) - pTemplateData.short_Range * 10;
                
                Zero = new Vector3(ObjectMgr.instance.m_MyCharObjectInfo.position.x + (value1) / 10, Pos.y, ObjectMgr.instance.m_MyCharObjectInfo.position.z + (value2) / 10);
            }
            else
            {
                Zero = new Vector3(ObjectMgr.instance.m_MyCharObjectInfo.position.x, Pos.y, ObjectMgr.instance.m_MyCharObjectInfo.position.z);
            }

            Pos = Zero;
        }

        if (pTemplateData == null)
        {
            Debug.LogError("pTemplateData == null");
            return -1;
        }


        String EffectPath = pTemplateData.BulletEffectName;
        // A failure here needs no cleanup, because no GameObject has been created yet.
        GameObject pBulletPrefabData = EffectPrefabMgr.instance.FindEffectFromName(EffectPath, false);
		if (pBulletPrefabData == null)
			return -1;

        GameObject pNewObj = new GameObject();
        
        CharacterBulletProcess pCharacterBulletProcess = pNewObj.AddComponent<CharacterBulletProcess>();
        if (null == pCharacterBulletProcess)
        {
            GameObject.Destroy(pNewObj);
            return -1;
        }

        Vector3 MapPos;
        // MapPos is the centre of the hit box: half the maximum distance ahead, and midway between
        // the start and end heights. For example, distance 4 with heights 1 and 3 gives (2, 2, 0).
        if (pTemplateData.short_BulletType != Skill_Type)
        {
            MapPos.x = pTemplateData.float_MaxDistance * 0.5f;
            MapPos.y = (pTemplateData.float_MaxHeight_Start + (pTemplateData.float_MaxHeight_End - pTemplateData.float_MaxHeight_Start) * 0.5f);
            MapPos.z = 0;
        }
        else
        {
            MapPos.x = Pos.x + pTemplateData.float_MaxDistance * 0.5f;
            MapPos.y = Pos.y + (pTemplateData.float_MaxHeight_Start + (pTemplateData.float_MaxHeight_End - pTemplateData.float_MaxHeight_Start) * 0.5f);
            MapPos.z = Pos.z;
        }

        Vector3 Size;
        Size.x = pTemplateData.float_MaxDistance;
        Size.y = pTemplateData.float_MaxHeight_End;
        Size.z = pTemplateData.float_MaxRange;
        // Only eLeft keeps the x offset; every other direction mirrors it, so the (2, 2, 0)
        // example becomes (-2, 2, 0).
        if (ROData.lookDirection == LookDirections.eLeft)
        {
            MapPos.x *= 1.0f;
        }
        else
        {
            MapPos.x *= (-1.0f);
        }

        if (pTemplateData.int_BaseAttackSkillTID == -1)
        {
            MapPos = Pos;
        }
        else
        {
            MapPos += Pos;
        }
        // FindCollisionObject tests targets against this box.
        pCharacterBulletProcess.m_PrevIntersection = new Bounds(MapPos, Size);

        pCharacterBulletProcess.m_nObjectID = AllocationBulletID();
        pCharacterBulletProcess.m_EffectPrefabData = pBulletPrefabData;
        pCharacterBulletProcess.m_pTemplateData = pTemplateData;
        pCharacterBulletProcess.bIsDummyDraw = m_DummyDraw;
        pCharacterBulletProcess.m_ROData = ROData;
        pCharacterBulletProcess.m_StartPos = Pos;
        
        pCharacterBulletProcess.m_ShadowPrefab = m_BulletShadow;
        
        pCharacterBulletProcess.m_pSkillTemplateData = Character_SkillDataManager.instance.GetTemplateData(pTemplateData.int_BaseAttackSkillTID);
        if (pCharacterBulletProcess.m_pSkillTemplateData == null)
        {
            Debug.LogError("pCharacterBulletProcess.m_pSkillTemplateData == null");
            return -1;
        }

        pNewObj.transform.parent = pParent.transform;
        String Name = "BulletObject_BulletID" + BulletID.ToString() + "_DelID" + pCharacterBulletProcess.m_nObjectID.ToString();

        pNewObj.name = Name;

        // A failed effect creation doesn't abort the call; the bullet still gets an ID and a place
        // in the active list, and its delete flag removes it in a later pass.
        if (pCharacterBulletProcess.CreateEffectObject(pParent, Pos, Rot, Scale, pTemplateData) == false)
        {
            Debug.LogError("Failed Create Bullet");
            pCharacterBulletProcess.m_bDeleteFlag = true;
        }


        if (pCharacterBulletProcess.pEffectPackage != null)
        {
            pCharacterBulletProcess.pEffectPackage.SetPlayEffectSpeed(pTemplateData.float_AniSpeed);

			// Only lock-on bullets pass their type and spawn position on to the effect package.
			if (pTemplateData.short_BulletType ==(int)Enums.BulletType.BULLET_ROCK_ON)
			{
				pCharacterBulletProcess.pEffectPackage.Skill_Type = pTemplateData.short_BulletType;
                pCharacterBulletProcess.pEffectPackage.Sprite_Pos = Pos;

			}
        }

        //총알 타입 체크
        if (pTemplateData.short_BulletType == (int)Enums.BulletType.BULLET_TARGET || pTemplateData.short_BulletType == (int)Enums.BulletType.BULLET_ROCKON_THROW)
        {
            // Target and lock-on-throw bullets collect their hit targets once, at spawn time, from
            // the box built above.
            FindCollisionObject(pCharacterBulletProcess);
        }

        // Added only after every early -1 return, so failed calls never leave an entry in the
        // active list.
        m_ActiveEffectContainer.Add(pCharacterBulletProcess);

        return pCharacterBulletProcess.m_nObjectID;
    }

    ///<summary>
    ///충돌하는 대상 찾는 부분
    ///</summary>
    private void FindCollisionObject(CharacterBulletProcess pCharacterBulletProcess)
    {
        // Each object that passes ConfirmAttackProcess has its stored bounds moved by its world
        // position and is then tested against the bullet's box; every match adds the object's
        // dictionary key to CollisionList.
        if (pCharacterBulletProcess.m_ROData == null)
        {
            return;
        }
        Dictionary<int, ObjectInfo> ObjectList = ObjectMgr.instance.GetObjectList();

        bool PVPCollide = false;

        // Declared once outside the loop, so each test reads whatever the latest
        // ConfirmAttackProcess call wrote through ref.
        BUFF_TARGET Target = BUFF_TARGET.NOT_USE;
        foreach (var ObjectData in ObjectList)
        {
            if (pCharacterBulletProcess.ConfirmAttackProcess(ObjectData.Value.runtimeObjectData, ref PVPCollide, ref Target) == false)
            {
                continue;
            }

            Bounds DstBounds;
            
            // Bounds is a struct, so moving this copy leaves the object's stored bounds untouched.
            DstBounds = ObjectData.Value.runtimeObjectData.bounds;
            Vector3 Temp = DstBounds.center;
            Temp += ObjectData.Value.position;
            DstBounds.center = Temp;

            // A bullet aimed at ME always records its own caster, even without any overlap.
            if (pCharacterBulletProcess.m_PrevIntersection.Intersects(DstBounds) == true || (Target == BUFF_TARGET.ME && ObjectData.Value.gameObject == pCharacterBulletProcess.m_ROData.gameObject))
            {
                pCharacterBulletProcess.CollisionList.Add(ObjectData.Key);
            }

        }
    }

    /// <summary>
    /// A bullet with a next TID stamps its start time on its first pass. After
    /// float_BulletNextDelay it queues one follow-up, and m_NextBulletClose stops any repeat. For
    /// example, with a delay of 0.5 and a stamp at 10.0, the follow-up is queued from 10.5.
    /// </summary>
    private void UpdataBulletProcess()
    {
        //시간에 따른 이펙트 제거
        foreach (var pCharacterBulletProcess in m_ActiveEffectContainer)
        {
            bool IsCheckBulletState = true;

            if (pCharacterBulletProcess.m_pTemplateData != null && 
                pCharacterBulletProcess.m_pTemplateData.int_BulletNextTID != -1 &&
                pCharacterBulletProcess.m_ROData != null &&
                pCharacterBulletProcess.m_NextBulletClose == false )
            {
                // A value of 0 means "not started yet".
                if (pCharacterBulletProcess.m_fStartDelayTime == 0.0f)
                {
                    pCharacterBulletProcess.m_fStartDelayTime = Time.time;
                }
                else
                {
                    // While the delay runs, the delete flag is ignored, so the bullet stays until
                    // its follow-up is queued.
                    IsCheckBulletState = false;

                    float CheckTime = (Time.time - pCharacterBulletProcess.m_fStartDelayTime);
                    if (CheckTime >= pCharacterBulletProcess.m_pTemplateData.float_BulletNextDelay)
                    {
                        Transform Parent = pCharacterBulletProcess.gameObject.transform.parent;
                        // If the parent or the effect data is missing, the flag stays false and
                        // the check repeats every frame, which postpones deletion.
                        if (Parent != null && pCharacterBulletProcess.m_ActiveEffectData != null)
                        {
                            CNextBulletActive NextBulletEffect = new CNextBulletActive();
                            
                            NextBulletEffect.BulletNextTID  = pCharacterBulletProcess.m_pTemplateData.int_BulletNextTID;
                            // The follow-up starts at the owner's local position, not at the
                            // bullet's.
                            NextBulletEffect.Pos            = pCharacterBulletProcess.m_ROData.gameObject.transform.localPosition;
                            NextBulletEffect.Scale          = Vector3.one;
                            NextBulletEffect.Rot            = Quaternion.identity;
							NextBulletEffect.pParent		= Parent.gameObject;
                            NextBulletEffect.ROData         = pCharacterBulletProcess.m_ROData;

                            pCharacterBulletProcess.m_NextBulletClose = true;

                            NextActiveList.Add(NextBulletEffect);

                            IsCheckBulletState = true;
                        }
                    }
                }
            }

            if (IsCheckBulletState == true)
            {
                if (pCharacterBulletProcess.m_bDeleteFlag == true)
                {
                    m_DeleteEffectContainer.Add(pCharacterBulletProcess.m_nObjectID);
                }
            }
        }
        
    }

    public void DeleteBulletImmediate(int BulletID)
    {
        // Only queues the ID without checking it; an ID that matches no active bullet is skipped
        // in the delete pass.
        m_DeleteEffectContainer.Add(BulletID);
        return;
    }

    public int GetBulletType(int BulletID)
    {
		// A linear search by object ID; -1 means either that no bullet was found or that it has no
		// template.
		CharacterBulletProcess pCharacterBulletProcess = m_ActiveEffectContainer.Find((CharacterBulletProcess CompareData) =>
		{
			return CompareData.m_nObjectID == BulletID;
		});

		if (pCharacterBulletProcess != null && pCharacterBulletProcess.m_pTemplateData != null)
		{
			return pCharacterBulletProcess.m_pTemplateData.short_BulletType;
		}

		return -1;
	}

	public void DeleteBulletFromType(int BulletID, int Type)
	{
		CharacterBulletProcess pCharacterBulletProcess = m_ActiveEffectContainer.Find((CharacterBulletProcess CompareData) =>
		{
			return CompareData.m_nObjectID == BulletID;
		});

		if (pCharacterBulletProcess != null && pCharacterBulletProcess.m_pTemplateData != null)
		{
			// Queues deletion only when the bullet's type matches, so a stale ID or a wrong type
			// does nothing.
			if (pCharacterBulletProcess.m_pTemplateData.short_BulletType == Type)
			{
				m_DeleteEffectContainer.Add(BulletID);
			}
		}
	}

    private void DeleteBulletProcess()
    {
        if (m_DeleteEffectContainer.Count > 0)
		{
			foreach (var ObjectID in m_DeleteEffectContainer)
			{
				int Data = ObjectID;

				var pCharacterBulletProcess = m_ActiveEffectContainer.Find((CharacterBulletProcess CompareData) =>
				{
					return CompareData.m_nObjectID == Data;
				});

				if (pCharacterBulletProcess != null)
				{
					// Removing from the active list inside this loop is allowed, because the loop
					// runs over the delete list.
					m_ActiveEffectContainer.Remove(pCharacterBulletProcess);

					if (pCharacterBulletProcess.m_ActiveEffectData != null)
					{
						UnityEngine.Object.Destroy(pCharacterBulletProcess.m_ActiveEffectData);
					}

					// Unity defers Destroy to the end of the frame, so Init can still run on the
					// component afterwards.
					UnityEngine.Object.Destroy(pCharacterBulletProcess.gameObject);

					pCharacterBulletProcess.Init();
					pCharacterBulletProcess = null;
				}
			}

			// Cleared once after the loop; IDs queued during this pass would be lost, but none are
			// added here.
			m_DeleteEffectContainer.Clear();
		}
    }

    private void NextBulletProcess()
    {
        foreach (var NextBulletEffect in NextActiveList)
        {
            // The return value is ignored, so a follow-up that fails to spawn is dropped without
            // notice.
            PlayBullet(NextBulletEffect.BulletNextTID, NextBulletEffect.ROData, NextBulletEffect.pParent, NextBulletEffect.Pos, NextBulletEffect.Rot, NextBulletEffect.Scale);
        }

        NextActiveList.Clear();
    }


    /// <summary>
    /// Follow-ups are played before deletions, so a bullet that queued one and is flagged this
    /// frame has already spawned its successor. Bullets created in NextBulletProcess are first
    /// updated on the next frame.
    /// </summary>
    void Update()
    {
        UpdataBulletProcess();
        NextBulletProcess();
        DeleteBulletProcess();
    }

    void OnDestroy()
    {
        if (m_ActiveEffectContainer != null)
		{
			if (m_ActiveEffectContainer.Count > 0)
			{
				foreach (var pCharacterBulletProcess in m_ActiveEffectContainer)
				{
					if (pCharacterBulletProcess != null)
					{
						if (pCharacterBulletProcess.m_ActiveEffectData != null)
						{
							UnityEngine.Object.Destroy(pCharacterBulletProcess.m_ActiveEffectData);
						}

						// Unlike the delete pass, Init runs before the GameObject is destroyed;
						// both lists are then emptied.
						pCharacterBulletProcess.Init();

						GameObject.Destroy(pCharacterBulletProcess.gameObject);
					}
				}
			}

			m_ActiveEffectContainer.Clear();
            m_DeleteEffectContainer.Clear();
		}
    }
}
