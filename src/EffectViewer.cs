/*
 * Spawns one player or NPC from a prefab and lets a tester fire its skills, hit reactions or
 * animations from on-screen buttons. Start loads every template and calls Create, which destroys
 * any earlier object and builds a new one with its runtime FSM. Each OnGUI button calls Create
 * again, sets one of the three mode flags and fills the matching list. The Draw methods then show
 * only the flagged list, and a click pushes an FSM message or plays an animation, optionally
 * attaching a copy of EffectSystemPrefab to the object. All three lists share one scroll position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;



public class EffectViewer : MonoBehaviour {
	public enum ObjectType
	{
		Player,
		Npc,
	}

    /// <summary>
    /// Job ID for a player or mob template ID for an NPC. It keys the character selection, the
    /// animation clips, the skill list, the player hit list and the animation list.
    /// </summary>
    public int m_TemplateID = -1;
    public bool DebugMessage = false;

    public ObjectType m_ObjectType = ObjectType.Player;
	
	// 스킬에 따른 무기 종류를 구분하자.
	public SELECT_WEAPON_TYPE m_WeaponType = SELECT_WEAPON_TYPE.SECOND;

    public GameObject EffectSystemPrefab;
    public GameObject PlayerPrefab;
    public GameObject NpcPrefab;

    /// <summary>
    /// Skill TID sent with every hit message from DrawHitList.
    /// </summary>
    public int m_AttackSkillID = 1;

    /// <summary>
    /// Filled by SetSkillList, SetHitList and SetAniList and drawn as buttons. Each list is cleared
    /// just before it is refilled.
    /// </summary>
    public List<Character_SkillData> m_SkillList = new List<Character_SkillData>();
    public List<SubState_HitData> m_HitList = new List<SubState_HitData>();
    public List<Animation_BaseData> m_AniList = new List<Animation_BaseData>();
	
    private GameObject m_Owner = null;
    /// <summary>
    /// Animation component found on the spawned object. While it is null, the Set methods search
    /// for it, and Create destroys it before spawning again.
    /// </summary>
    private Animation m_Animations = null;
    /// <summary>
    /// Shared by all three list views and never reset, so switching modes keeps the previous scroll
    /// offset.
    /// </summary>
    private Vector2 scrollPosition = Vector2.zero;
    public RuntimeObjectData m_RuntimeObjectData = null;

    /// <summary>
    /// Mode flags. Create clears all three and each OnGUI button then sets one, so at most one list
    /// is built and drawn.
    /// </summary>
    private bool m_bSkillCreate = false;
    private bool m_bHitCreate = false;
    private bool m_bAniCreate = false;

	// Use this for initialization
	
	void Start()
	{
        TemplateControlManager.instance.LoadAllTemplate();

		Create();
		
	}
    
	void Create()
    {
		m_bSkillCreate = false;
		m_bHitCreate = false;
		m_bAniCreate = false;
        // DestroyImmediate removes the previous object within this call, so it does not linger
        // beside the new one for the rest of the frame.
        if (m_Owner != null)
        {
            GameObject.DestroyImmediate(m_Owner);
            m_Owner = null;
        }
        if (m_Animations != null)
        {
            GameObject.DestroyImmediate(m_Animations);
            m_Animations = null;
        }
		
        // Nothing is spawned without EffectSystemPrefab, even though it is only used when a list
        // button is clicked in effect-tool mode.
        if (EffectSystemPrefab == null)
        {
			Debug.LogError("you have set any EffectSystemPrefab first.");
            return;
        }
		
		SoundMgr.instance.CleanUpAudioClip();
		AssetBundleManager.instance.LoadSoundAssetBundle();
        if (m_ObjectType == ObjectType.Player)
        {
            if (PlayerPrefab == null)
            {
                Debug.LogError("you have set any object prefab first.");
                return;
            }

	        // Both object types spawn at the fixed position (0, 0, -8) with no rotation.
	        m_Owner = Instantiate(PlayerPrefab, new Vector3(0, 0, -8), Quaternion.identity) as GameObject;

            // The character for m_TemplateID must be selected before pAddData is built, because
            // pAddData reads m_CurSelectCharData.
            RegistrationCharacterManager.instance.SetLocalPlayData();
            RegistrationCharacterManager.instance.SelectRegCharacterOfJob(m_TemplateID);
            GameItemResourceManager.instance.LoadAnimationClip(m_TemplateID, Zone_BaseData.ZoneType.None);

            CharacterBase playerBase = m_Owner.GetComponentInChildren<CharacterBase>();
            if (playerBase == null)
            {
                Debug.LogError("ah!!!! 18");
                return;
            }

            // Index 0 holds the character data and index 1 its avatar template. OnCreateCharacter
            // reads only index 0.
            ArrayList pAddData = new ArrayList();
            pAddData.Add(RegistrationCharacterManager.instance.m_CurSelectCharData);
            pAddData.Add(RegistrationCharacterManager.instance.m_CurSelectCharData.avatarTemplate);

            OnCreateCharacter(m_Owner, pAddData);
        }
        else if (m_ObjectType == ObjectType.Npc)
        {
            if (NpcPrefab == null)
            {
                Debug.LogError("you have set any object prefab first.");
                return;
            }

            m_Owner = Instantiate(NpcPrefab, new Vector3(0, 0, -8), Quaternion.identity) as GameObject;
            GameItemResourceManager.instance.LoadAnimationClip(m_TemplateID, Zone_BaseData.ZoneType.None);

            NPCPackage npcPackage = m_Owner.GetComponentInChildren<NPCPackage>();

            if (npcPackage == null)
            {
                Debug.LogError("ah!!!! 18");
                return;
            }

            // The NPC's data is built from m_TemplateID alone, plus the fixed values set in
            // CreateDefaultNpcDataEx.
            TNpcDataEx defaultNpcDataEx = new TNpcDataEx();
            CreateDefaultNpcDataEx(defaultNpcDataEx, m_TemplateID);

            ArrayList pAddData = new ArrayList();
            pAddData.Add(defaultNpcDataEx);

            OnCreateNpc(m_Owner, pAddData);

			Util.DebugLog("tester_complete");
			// Set to NONE after an NPC is built. SetSkillList applies the weapon filter only to
			// players.
			m_WeaponType = SELECT_WEAPON_TYPE.NONE;
		}
    }

    /// <summary>
    /// Fills only the object ID, the template ID and m_cAY. The object ID is 100002 for every NPC
    /// spawned here.
    /// </summary>
    void CreateDefaultNpcDataEx(TNpcDataEx defaultData, int mobTID)
    {
        defaultData.m_ObjectData.m_nID = 100002;
        defaultData.m_ObjectData.m_nTemplateID = mobTID;
        defaultData.m_ObjectData.m_cAY = 2;
    }

    void OnCreateCharacter(GameObject obj, ArrayList addData)
    {
        if (obj == null)
        {
            return;
        }

        // A value at index 0 that is not a CAvatar makes this cast throw.
        CAvatar pAvatar = (CAvatar)addData[0];

        // Registers the spawned object with ObjectMgr under the avatar's id.
        ObjectInfo pInfo = ObjectMgr.instance.AddObject(pAvatar.id, obj);

        if (pAvatar == null)
        {
            return;
        }

        if (pInfo == null)
        {
            return;
        }

        // The spawned root must carry RuntimeObjectData. Its look direction comes from the
        // avatar's ay value.
        m_RuntimeObjectData = obj.GetComponent<RuntimeObjectData>();
        m_RuntimeObjectData.lookDirection = (LookDirections)pAvatar.ay;        

        CharacterBase pCharBase = (CharacterBase)obj.GetComponentInChildren(typeof(CharacterBase));

        if (pCharBase == null)
        {
            return;
        }

        pInfo.SetTObject(pAvatar);

        // The default appearance is applied first, then the avatar-specific appearance.
        ObjectMgr.instance.SetDefaultAppearanceInfo(pCharBase, pAvatar);
        ObjectMgr.instance.SetAppearanceInfo(m_RuntimeObjectData, pCharBase, pAvatar);

        pCharBase.CreateAniControl(m_TemplateID);
        //--***** runtime fsm 정보 Create  --*****//
        pInfo.SendMessage("Initialize");
        // The object receives Initialize before its FSM is created. Create runs before Init on the
        // same RuntimeObjectData.
        m_RuntimeObjectData.m_ClientFsmManager.Create(m_RuntimeObjectData);
        m_RuntimeObjectData.m_ClientFsmManager.Init(m_RuntimeObjectData);

    }

    void OnCreateNpc(GameObject obj, ArrayList addData)
    {
        if (obj == null)
        {
            return;
        }
        TNpcDataEx pTNPCDataEx = (TNpcDataEx)addData[0];

        // A missing mob template logs the ID and stops before anything is set up.
        Mob_BaseData mobBaseData = Mob_BaseDataManager.instance.GetTemplateData((int)pTNPCDataEx.m_ObjectData.m_nTemplateID);
        if (mobBaseData == null)
        {
            Debug.LogError("mob_BaseData == null : " + pTNPCDataEx.m_ObjectData.m_nTemplateID);
            return;
        }

        // Create searched children for NPCPackage, but these lookups use the root object only, so
        // ObjectInfo and NPCPackage must sit on the prefab root.
        ObjectInfo pInfo = obj.GetComponent<ObjectInfo>();
        if (null == pInfo)
        {
            Debug.LogError("objInfo == null : ");
            return;
        }
        NPCPackage npcPackage = obj.GetComponent<NPCPackage>();
        if (npcPackage != null)
        {
            npcPackage.CreateNPCData(pTNPCDataEx.m_ObjectData.m_nID, pTNPCDataEx.m_ObjectData.m_nTemplateID);
        }
        else
        {
            Debug.LogError("pNPCPackage == null : ");
            return;
        }

        m_RuntimeObjectData = obj.GetComponent<RuntimeObjectData>();
        // CNPC combines the object data, the NPC data and the mob template. SetHitList later reads
        // mobTemplate back through tObject.
        CNPC cnpcData = new CNPC();
        cnpcData.SetObjectData(pTNPCDataEx.m_ObjectData);
        cnpcData.SetNPCData(pTNPCDataEx.m_NpcData);
        cnpcData.mobTemplate = mobBaseData;

        m_RuntimeObjectData.lookDirection = (LookDirections)cnpcData.dir;

        pInfo.objectID = cnpcData.id;

        pInfo.SetTObject(cnpcData);

        pInfo.SendMessage("Initialize");
        m_RuntimeObjectData.m_ClientFsmManager.Create(m_RuntimeObjectData);
        m_RuntimeObjectData.m_ClientFsmManager.Init(m_RuntimeObjectData);
    }

    /// <summary>
    /// Releases the prefab references, destroys the spawned object and clears all lists and mode
    /// flags.
    /// </summary>
    void OnApplicationQuit()
    {
        PlayerPrefab = null;
        NpcPrefab = null;
        
        if (null != m_Owner)
        {
            GameObject.Destroy(m_Owner);
        }

        m_SkillList.Clear();
        m_HitList.Clear();
        m_AniList.Clear();

        m_bSkillCreate = false;
        m_bHitCreate = false;
        m_bAniCreate = false;
    }



    void OnGUI()
    {
        // The buttons sit in a column at the top right, 40 pixels apart. The else-if chain handles
        // at most one click per OnGUI call.
        if (GUI.Button(new Rect(Screen.width - 110, 0, 100, 30), "Skill Create"))
        {
			// Create clears the flags, so the mode flag must be set after it and before
			// SetSkillList, which returns early without the flag.
			Create();
			m_bSkillCreate = true;
			m_bHitCreate = false;
			m_bAniCreate = false;
			SetSkillList();
			
			// Loads the sounds queued by AddLoadSoundID while the list was filled. The hit mode
			// queues none and skips this call.
			SoundMgr.instance.LoadSoundClipList();
        }
        else if (GUI.Button(new Rect(Screen.width - 110, 40, 100, 30), "Hit Create"))
        {
			Create();		
			m_bSkillCreate = false;
			m_bHitCreate = true;
			m_bAniCreate = false;
			SetHitList();
        }
        else if (GUI.Button(new Rect(Screen.width - 110, 80, 100, 30), "Ani Create"))
        {
			Create();		
			m_bSkillCreate = false;
			m_bHitCreate = false;
			m_bAniCreate = true;
			SetAniList();
			
			SoundMgr.instance.LoadSoundClipList();
        }
		
		// All three are called on every OnGUI pass, and each draws nothing unless its own flag is
		// set.
		DrawSkillList();
		DrawHitList();
		DrawAniList();
    }
	
	void SetSkillList()
    {
		// The body runs only while the Animation is not cached. Create always clears the cache, so
		// the list is rebuilt after each Create.
		if (m_Animations == null || m_Owner == null)
        {
			if (!m_bSkillCreate)	return;
        	m_Animations = m_Owner.GetComponentInChildren<Animation>();
			// If the spawned object has no Animation yet, this returns before the list is rebuilt.
			if (m_Animations == null)
        	{
				Util.DebugLog("Loading Wait-----------------------------------");
				return;
        	}
			// Links the AnimationGuider and points the camera at the spawned object before listing
			// skills.
			m_RuntimeObjectData.m_AnimationGuider = m_RuntimeObjectData.GetComponentInChildren<AnimationGuider>();
        	CameraScrolling.instance.Set(m_RuntimeObjectData.gameObject);

			m_SkillList.Clear();
			if (m_bSkillCreate)
			{
				List<Character_SkillData> pList = Character_SkillDataManager.instance.GetTemplateDataOfJobID(m_TemplateID);
				foreach (Character_SkillData pData in pList)
				{
					// JobInWeapon is (job ID - 1) * 3. Job 1 gives 0, so the skill's weapon type
					// is used unchanged. Job 2 gives 3, so a type of 5 becomes 5 % 3 = 2.
					int JobInWeapon = (m_RuntimeObjectData.tObject.GetJobID()-1)*3;
					SELECT_WEAPON_TYPE skillWeapon = SELECT_WEAPON_TYPE.NONE;
					if(JobInWeapon == 0)
						skillWeapon = (SELECT_WEAPON_TYPE)pData.int_SubWeaponType;
					else
						skillWeapon = (SELECT_WEAPON_TYPE)((int)pData.int_SubWeaponType % JobInWeapon); 	

					// Each sound ID other than -1 is queued for loading and also registered as a
					// skill sound.
					if( pData.int_SoundTID_01 != -1)
					{
						SoundMgr.instance.AddLoadSoundID(pData.int_SoundTID_01);
						SoundMgr.instance.AddSkillSoundID(pData.int_SoundTID_01);
					}
					if( pData.int_SoundTID_02 != -1)
					{
						SoundMgr.instance.AddLoadSoundID(pData.int_SoundTID_02);
						SoundMgr.instance.AddSkillSoundID(pData.int_SoundTID_02);
					}
					if( pData.int_SoundTID_03 != -1)
					{
						SoundMgr.instance.AddLoadSoundID(pData.int_SoundTID_03);
						SoundMgr.instance.AddSkillSoundID(pData.int_SoundTID_03);
					}
					
					// Skills without a sequence are skipped. For a player, only skills matching
					// m_WeaponType are kept, while an NPC keeps them all.
					if (pData.int_SequenceNum != -1)
					{
						if((int)m_ObjectType == (int)ObjectType.Player)
						{
							if(m_WeaponType == skillWeapon)
							{
								m_SkillList.Add(pData);
							}
						}
						else
						{
							m_SkillList.Add(pData);
						}
					}
				}
			}
		}
	}
	
	void DrawSkillList()
	{
		if (m_bSkillCreate)
		{
		    // The scroll view wraps the whole list and is closed after the loop.
		    scrollPosition = GUILayout.BeginScrollView(scrollPosition);
			foreach (Character_SkillData pData in m_SkillList)
			{
				if (!m_bSkillCreate)		return;
				if (pData.int_SequenceNum == -1)
				{
				}
				else
				{
					// Fallback label for skills whose name message ID is negative.
					string strName = "알수없음";

					if (pData.int_SkillNameMsgTID >= 0)
					{
						strName = MessageStringManager.instance.FindMessageText(pData.int_SkillNameMsgTID);
					}

					if (GUILayout.Button(strName, GUILayout.Width(300)))
					{
						// Forces the skill substate with this skill's TID and pushes the message
						// to the FSM immediately.
						ClientFsmMessage pMsg = new ClientFsmMessage();
						pMsg.m_ForceState = SUB_STATE_TYPE.SubState_SKILL;
						pMsg.m_SkillTID = pData.int_SkillTID;
						pMsg.m_CommandType = COMMAND_TYPE.SKILL;

						m_RuntimeObjectData.m_ClientFsmManager.PushImmediateFsmMessage(m_RuntimeObjectData, pMsg);

						// Only in effect-tool mode: a copy of EffectSystemPrefab is placed at the
						// object's pose and parented under its LinkedEffectList child, or under
						// LinkedBulletList when that child is missing.
						if (EffectSystemPrefab != null && ClientGameDefine.instance.m_UseEffectToolMode)
						{
							GameObject obj2 = (GameObject)Instantiate(EffectSystemPrefab, m_Owner.transform.position, m_Owner.transform.rotation);
							GameObject pEffectContainer = Util.FindChildObjectFromParent(m_Owner, "LinkedEffectList");
							if (pEffectContainer == null)
							{
								pEffectContainer = Util.FindChildObjectFromParent(m_Owner, "LinkedBulletList");
							}
							obj2.transform.parent = pEffectContainer.transform;
						}
					}
					
				}
			}
		    GUILayout.EndScrollView();
		}
		
	}
	
	void SetHitList()
    {
		if (m_Animations == null || m_Owner == null)
        {
			if (!m_bHitCreate)	return;
        	m_Animations = m_Owner.GetComponentInChildren<Animation>();
			if (m_Animations == null)
        	{
				Util.DebugLog("Loadint Wait-----------------------------------");
				return;
        	}
			m_RuntimeObjectData.m_AnimationGuider = m_RuntimeObjectData.GetComponentInChildren<AnimationGuider>();
        	CameraScrolling.instance.Set(m_RuntimeObjectData.gameObject);

			m_HitList.Clear();
			if (m_bHitCreate)
			{
				if (m_ObjectType == ObjectType.Player)
				{
					// A player's hit data is keyed by m_TemplateID.
					Dictionary<int, SubState_HitData> pList = SubState_HitDataManager.instance.GetTemplateDataOfHitKeyTID(m_TemplateID);

					foreach (KeyValuePair<int, SubState_HitData> TNodes in pList)
					{
						SubState_HitData pData = (SubState_HitData)TNodes.Value;

						// Hits without a sequence TID are left out.
						if (pData.int_SequenceTID != -1)
						{
							m_HitList.Add(pData);
						}
					}
				}
				else
				{
					// An NPC's hit key comes from its mob template, so tObject must be the CNPC
					// set in OnCreateNpc.
					Mob_BaseData mobBaseData = ((CNPC)m_RuntimeObjectData.tObject).mobTemplate;

					Dictionary<int, SubState_HitData> pList = SubState_HitDataManager.instance.GetTemplateDataOfHitKeyTID(mobBaseData.int_SubStateHitTID);

					foreach (KeyValuePair<int, SubState_HitData> TNodes in pList)
					{
						SubState_HitData pData = (SubState_HitData)TNodes.Value;

						if (pData.int_SequenceTID != -1)
						{
							m_HitList.Add(pData);
						}
					}
				}
			}
		}
	}
	
	void DrawHitList()
	{
		if (m_bHitCreate)
		{
		    scrollPosition = GUILayout.BeginScrollView(scrollPosition);
			foreach (SubState_HitData pData in m_HitList)
			{
				if (!m_bHitCreate)		return;
				if (pData.int_SequenceTID == -1)
				{
				}
				else
				{
					// The button shows the hit TID as its label.
					if (GUILayout.Button(""+pData.int_HitTID, GUILayout.Width(300)))
					{
						ClientFsmMessage pMsg = new ClientFsmMessage();
						pMsg.m_ForceState = SUB_STATE_TYPE.SubState_HIT;
						// The hit message carries m_AttackSkillID as its skill TID, together with
						// the chosen hit TID.
						pMsg.m_SkillTID = m_AttackSkillID;
						pMsg.m_HitTID = pData.int_HitTID;
						pMsg.m_CommandType = COMMAND_TYPE.HIT;

						m_RuntimeObjectData.m_ClientFsmManager.PushImmediateFsmMessage(m_RuntimeObjectData, pMsg);

						if (EffectSystemPrefab != null && ClientGameDefine.instance.m_UseEffectToolMode)
						{
							GameObject obj2 = (GameObject)Instantiate(EffectSystemPrefab, m_Owner.transform.position, m_Owner.transform.rotation);
							GameObject pEffectContainer = Util.FindChildObjectFromParent(m_Owner, "LinkedEffectList");
							if (pEffectContainer == null)
							{
								pEffectContainer = Util.FindChildObjectFromParent(m_Owner, "LinkedBulletList");
							}
							obj2.transform.parent = pEffectContainer.transform;
						}
					}
				}
			}
		    GUILayout.EndScrollView();
		}
	}
	
	void SetAniList()
    {
		if (m_Animations == null || m_Owner == null)
        {
			if (!m_bAniCreate)	return;
        	m_Animations = m_Owner.GetComponentInChildren<Animation>();
			if (m_Animations == null)
        	{
				Util.DebugLog("Loadint Wait-----------------------------------");
				return;
        	}
			m_RuntimeObjectData.m_AnimationGuider = m_RuntimeObjectData.GetComponentInChildren<AnimationGuider>();
        	CameraScrolling.instance.Set(m_RuntimeObjectData.gameObject);

			m_AniList.Clear();
			if (m_bAniCreate)
			{
				Animation_BaseDataManager.AnimationBaseList pList = null;
				
					// Animations are grouped by m_TemplateID for both players and NPCs, and every
					// entry in the group is listed.
					pList = Animation_BaseDataManager.instance.FindKeyTypeGroup(m_TemplateID);			
				
				

				foreach (System.Collections.Generic.KeyValuePair<int, Animation_BaseData> data in pList.KeyTypeList)
				{
					 
					m_AniList.Add(data.Value);
					
					// Sound IDs other than -1 are only queued for loading here, not registered as
					// skill sounds.
					if( data.Value.int_SoundTID_01 != -1)
						SoundMgr.instance.AddLoadSoundID(data.Value.int_SoundTID_01);
					if( data.Value.int_SoundTID_02 != -1)
						SoundMgr.instance.AddLoadSoundID(data.Value.int_SoundTID_02);
					if( data.Value.int_SoundTID_03 != -1)
						SoundMgr.instance.AddLoadSoundID(data.Value.int_SoundTID_03);
				}
			}
		}
	}
	
	void DrawAniList()
	{
		if (m_bAniCreate)
		{
		    scrollPosition = GUILayout.BeginScrollView(scrollPosition);
			foreach (Animation_BaseData pData in m_AniList)
			{
				if (GUILayout.Button(pData.text_AnimationClip, GUILayout.Width(300)))
				{
					// Animations play straight through the animation controller at their own
					// speed, without an FSM message.
					m_RuntimeObjectData.m_AnimationCtrl.PlayAnimation(pData.int_AniGroupTID, pData.float_Speed);
					if (EffectSystemPrefab != null && ClientGameDefine.instance.m_UseEffectToolMode)
					{
						GameObject obj2 = (GameObject)Instantiate(EffectSystemPrefab, m_Owner.transform.position, m_Owner.transform.rotation);
                        GameObject pEffectContainer = Util.FindChildObjectFromParent(m_Owner, "LinkedEffectList");
                        if (pEffectContainer == null)
                        {
                            pEffectContainer = Util.FindChildObjectFromParent(m_Owner, "LinkedBulletList");
                        }
                        obj2.transform.parent = pEffectContainer.transform;					
						// Reparenting keeps the world scale, so the local scale is reset to one to
						// take on the container's scale.
						obj2.transform.localScale = Vector3.one;
					}
				}
			}
		    GUILayout.EndScrollView();
			
		}
		
	}
}
