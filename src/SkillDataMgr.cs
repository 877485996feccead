/*
 * Stores each character's learned skills, keyed first by character serial number and then by skill
 * key ID, and runs their cooldowns. Skills enter through InsertLearnSkillData, which builds a
 * CSkill, derives its sequence number from level, key ID and sometimes the sub-weapon type, and
 * attaches the skill template found by that number. GetLearnSkillState checks job, level and
 * prerequisite skills against this store. IsCheckSkillCoolTime and UseSkill gate and send a skill
 * use, StartCoolTime arms cooldowns, and Update counts them down each frame for the currently
 * selected character. Access goes through a lazily created singleton that persists across scene
 * loads.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

//*************************************************************************
//  [2013/02/04] :: 스킬 보유 데이터 관리, 쿨타임 체크, 스킬 체크
//  [2013/02/14] :: 구조 단순화
//*************************************************************************
public class SkillDataMgr : MonoBehaviour
{
    public bool DebugMessage = false;
    /// <summary>
    /// The outer key is a character serial number and the inner key a skill key ID, so a character
    /// holds at most one CSkill per key ID and a new level replaces the old entry.
    /// </summary>
    public Dictionary<long, Dictionary<int, CSkill>> m_SkillContainer = new Dictionary<long, Dictionary<int, CSkill>>();

    static private SkillDataMgr s_instance = null;

    /// <summary>
    /// Reuses a scene instance if one exists, otherwise logs an error and creates one on a new
    /// object.
    /// </summary>
    static public SkillDataMgr instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(SkillDataMgr)) as SkillDataMgr;
                if (null == s_instance)
                {
                    Debug.LogError("SkillDataMgr");
                    // Make New Object
                    GameObject container	= new GameObject();
                    container.name			= "SkillDataMgrContainer"; 
                    s_instance				= container.AddComponent(typeof(SkillDataMgr)) as SkillDataMgr;
                }
            }

            return s_instance;
        }
    }

    void OnApplicationQuit()
    {
        if (DebugMessage)
            Util.DebugLog("[OnApplicationQuit] SkillSystemMgr");

        s_instance = null;
        m_SkillContainer.Clear();
        m_SkillContainer = null;

        if (DebugMessage)
            Util.DebugLog("]OnApplicationQuit[ SkillDataMgr");
    }
    void Awake()
    {
        if (DebugMessage)
            Util.DebugLog("[Awake] SkillDataMgr");

        // Only the first instance to wake becomes the singleton and is kept across scene loads.
        if (null == s_instance)
        {
            DontDestroyOnLoad(this); 
            s_instance = this; 
        }
        
        if (DebugMessage)
            Util.DebugLog("]Awake[ SkillDataMgr");
    }
    //*********************************************************************
    //	[ 2013/02/08]
    //	charSN 별 스킬 보유 데이터 추가
    //*********************************************************************
    public void AddSkillContainer( long charSN )
    {
        // Duplicate registration is logged and ignored, leaving the existing inner dictionary and
        // its skills untouched.
        if( m_SkillContainer.ContainsKey( charSN ) )
        {
            Debug.LogError( "An element with the same key already exists in the dictionary : "+ charSN );
            return;
        }

        // A container is made only for a character already registered with
        // RegistrationCharacterManager; otherwise nothing is added, which InsertLearnSkillData
        // detects by checking the key again.
        CAvatar pCharAvatar	= RegistrationCharacterManager.instance.FindRegCharacterToCharSN( charSN );
        if( pCharAvatar == null )
        {
            Debug.LogError( "avatar == null : "+charSN );
            return;
        }

        Dictionary< int, CSkill > SkillDataContainer = new Dictionary<  int, CSkill >();
        m_SkillContainer.Add( charSN, SkillDataContainer );
    }

    //*********************************************************************
    //	[ 2013/02/07]
    //	스킬 보유 데이터 모두 제거
    //*********************************************************************
    public void ReleaseAllSkill()
    {
        // Inner dictionaries are emptied before the outer entries are dropped, so a dictionary
        // already obtained through FindDicBySerialNum is emptied as well.
        foreach( KeyValuePair< long, Dictionary< int, CSkill > > pair in m_SkillContainer )
        {
            if(pair.Value!=null)
            {
                pair.Value.Clear();
            }
        }

        m_SkillContainer.Clear();
    }

    #region 스킬 시퀀스 넘버 저장 계산

    //*********************************************************************
    //	[ 2013/02/11]
    //	서브 무기의 타입 받아오기
    //*********************************************************************
    public int GetSubWeaponType( long charSN )
    {
        // 캐릭터 데이터 접근 //////////////////////////////////////////////
        CAvatar pMyCharacter = RegistrationCharacterManager.instance.FindRegCharacterToCharSN( charSN );
        // Follows character, then weapon-slot appearance, then item template; any missing link
        // logs and returns 0, so a SUB_USE sequence number then adds nothing for the weapon.
        if (pMyCharacter == null)
        {
            Util.DebugLog("no My Avatar");
            return 0;
        }

        TAppearenceData pAppearData = pMyCharacter.FIndAppearence(
            (int)EQUIP_SLOT_ID.EQUIP_SLOT_WEAPON);
        if (pAppearData == null)
        {
            Util.DebugLog("don't have MAINWEAPON's TAppearenceData");
            return 0;
        }

        ItemTemplateData pWeaponItemTemplate = ItemTemplateManager.instance.FindItemTemplate(pAppearData.m_nTemplateID);
        if (pWeaponItemTemplate == null)
        {
            Util.DebugLog("TAppearenceData don't have ItemTemplateData");
            return 0;
        }
        ///////////////////////////////////////////////////////////////////

        return pWeaponItemTemplate.int_ItemSubType;
    }
    
    //*********************************************************************
    //	[ 2013/02/13]
    //*********************************************************************
    private void SetSequenceNum( long charSN, CSkill pSkill )
    {
        // 기본 참조 데이터/////////////////////////////////////////////////
        List<Character_SkillLearnData> pSkillLearnTemplate
            = Character_SkillLearnDataManager.instance.GetTemplateDataOfKeyID( pSkill.m_nKeyID );
        // Without learn templates the skill keeps whatever sequence number it already had.
        if(pSkillLearnTemplate==null)
        {
            Debug.LogError("Not Find SkillLearnTemplate , KeyTID:"+pSkill.m_nKeyID);
            return;
        }
        ///////////////////////////////////////////////////////////////////

        SKILL_WEAPONCONTION_TYPE weaponContion= SKILL_WEAPONCONTION_TYPE.NOT_USE;
        // The first learn entry whose level equals the skill's current level decides the weapon
        // condition.
        foreach(Character_SkillLearnData skillLearn in pSkillLearnTemplate)
        {
            if( skillLearn.int_SkillLevel.Equals((int)pSkill.m_cSkillLevel) )
            {
                weaponContion = skillLearn.int_SkillWeaponCondition;
                break;
            }
        }

        // Example: level 2 and key ID 16 give 2*10000000+16 = 20000016 for ALL_USE; for SUB_USE
        // with sub-weapon type 3 they give 20000000+300000+16 = 20300016. Any other condition,
        // including no level match, leaves m_nSequenceNum unchanged.
        if(weaponContion==SKILL_WEAPONCONTION_TYPE.ALL_USE)
        {
            pSkill.m_nSequenceNum = pSkill.m_cSkillLevel*10000000+pSkill.m_nKeyID;
        }
        else if(weaponContion==SKILL_WEAPONCONTION_TYPE.SUB_USE)
        {
            // GetSubWeaponType is read at call time, so the number follows the weapon equipped
            // right now.
            pSkill.m_nSequenceNum = pSkill.m_cSkillLevel*10000000+GetSubWeaponType(charSN)*100000+pSkill.m_nKeyID;
        }

    }

    //*********************************************************************
    //	[ 2013/02/11]
    //	SkillLearnTemplate로 SequenceNum 계산
    //*********************************************************************
    public int GetSequenceNum( long charSN, Character_SkillLearnData pSkillLearnTemplate )
    {
        int Sequencenum = -1;
        // Same formula as SetSequenceNum, but read straight from one learn template and returned
        // rather than stored on a skill.
        if( pSkillLearnTemplate.int_SkillWeaponCondition == SKILL_WEAPONCONTION_TYPE.ALL_USE )
        {
            Sequencenum = pSkillLearnTemplate.int_SkillLevel * 10000000 +
                pSkillLearnTemplate.int_KeyTID;
        }
        else if( pSkillLearnTemplate.int_SkillWeaponCondition == SKILL_WEAPONCONTION_TYPE.SUB_USE )
        {
            Sequencenum = pSkillLearnTemplate.int_SkillLevel * 10000000 +
                GetSubWeaponType(charSN) * 100000 +
                pSkillLearnTemplate.int_KeyTID;
        }

        // When neither condition applies the value stays -1, and -1 is what the method returns.
        if(Sequencenum<0)
        {
            Util.DebugLog("Character_SkillLearnData no have SequneceNum");
            return -1;
        }
        return Sequencenum;

    }


    #endregion

    #region 스킬 배움 검사

    //*********************************************************************
    //	[ 2013/02/05]
    //	배움 스킬 검사
    //*********************************************************************
    public SKILL_LEARN_STATE GetLearnSkillState( long charSN, Character_SkillLearnData pSkillLearnTemplate )
    {
        // 캐릭터 데이터 접근 //////////////////////////////////////////////
        CAvatar pMyCharacter = RegistrationCharacterManager.instance.FindRegCharacterToCharSN( charSN );
        // Checks stop at the first failure, in this order: unknown character gives NONE, wrong job
        // NONE, too low a level NOT_LEVEL, and only then prerequisites.
        if (pMyCharacter==null)
        {
            Util.DebugLog("no My Avatar");
            return SKILL_LEARN_STATE.NONE;
        }
        ///////////////////////////////////////////////////////////////////

        // 직업 체크
        if( (int)pMyCharacter.GetJobID() != pSkillLearnTemplate.int_JobID )
            return SKILL_LEARN_STATE.NONE;

        // 레벨 체크
        if( pMyCharacter.level < pSkillLearnTemplate.int_LearnLevel )
            return SKILL_LEARN_STATE.NOT_LEVEL;

        // Up to four prerequisite slots are read; a slot counts only when its key ID is above 0,
        // and its level is narrowed to sbyte to match CSkill.m_cSkillLevel.
        List< CSkill > vPriorSkillData = new List<CSkill>();
        CSkill pPriorSkillData = null;

        // Add PriorSkillData
        if( pSkillLearnTemplate.int_PriorKeyTID_01 > 0 )
        {
            pPriorSkillData = new CSkill();
            pPriorSkillData.m_nKeyID    = pSkillLearnTemplate.int_PriorKeyTID_01;
            pPriorSkillData.m_cSkillLevel   = (sbyte)pSkillLearnTemplate.int_PriorSkillLevel_01;
            vPriorSkillData.Add( pPriorSkillData );
        }
        if( pSkillLearnTemplate.int_PriorKeyTID_02 > 0 )
        {
            pPriorSkillData = new CSkill();
            pPriorSkillData.m_nKeyID    = pSkillLearnTemplate.int_PriorKeyTID_02;
            pPriorSkillData.m_cSkillLevel   = (sbyte)pSkillLearnTemplate.int_PriorSkillLevel_02;
            vPriorSkillData.Add( pPriorSkillData );
        }
        if( pSkillLearnTemplate.int_PriorKeyTID_03 > 0 )
        {
            pPriorSkillData = new CSkill();
            pPriorSkillData.m_nKeyID    = pSkillLearnTemplate.int_PriorKeyTID_03;
            pPriorSkillData.m_cSkillLevel   = (sbyte)pSkillLearnTemplate.int_PriorSkillLevel_03;
            vPriorSkillData.Add( pPriorSkillData );
        }
        if( pSkillLearnTemplate.int_PriorKeyTID_04 > 0 )
        {
            pPriorSkillData = new CSkill();
            pPriorSkillData.m_nKeyID    = pSkillLearnTemplate.int_PriorKeyTID_04;
            pPriorSkillData.m_cSkillLevel   = (sbyte)pSkillLearnTemplate.int_PriorSkillLevel_04;
            vPriorSkillData.Add( pPriorSkillData );
        }

        // 선행스킬이 없으면 검사 종료
        if( vPriorSkillData.Count == 0 )
            return SKILL_LEARN_STATE.ABLE_LEARN;


        // Counts the prerequisites that are satisfied.
        int nPriorSkillCount = 0;

        for( int index = 0; index < vPriorSkillData.Count; ++index )
        {
            // The lookup goes through FindLearnSkillByKeyID, so in stage tutorial mode the
            // substitution made there applies here too.
            CSkill Skill = FindLearnSkillByKeyID( pMyCharacter.CharSN, vPriorSkillData[index].m_nKeyID );

            if(Skill!=null)
            {
                // A prerequisite at level 3 needs the learned skill at exactly level 3; a higher
                // level does not count.
                if( vPriorSkillData[index].m_cSkillLevel > 0 )
                {// 0이 아닐경우 LV도 일치해야 함
                    if( Skill.m_cSkillLevel == vPriorSkillData[index].m_cSkillLevel )
                        nPriorSkillCount += 1;
                }
                else // LV이 0일경우 해당 스킬 배움 - 완료되면 대체SkillLV중 하나를 배운 상태
                {
                    nPriorSkillCount += 1;
                }
            }
        } // for( int index = 0; index < vPriorSkillData.Count; ++index )


        // Example with two prerequisites of which one is satisfied: PRIOR_TYPE_ALL returns
        // NOT_PRIOR, PRIOR_TYPE_ONE returns ABLE_LEARN. Any other prior type skips both checks and
        // allows learning.
        if( pSkillLearnTemplate.int_PriorType == SKILL_PRIOR_TYPE.PRIOR_TYPE_ALL )
        {
            if( nPriorSkillCount != vPriorSkillData.Count )
                return SKILL_LEARN_STATE.NOT_PRIOR;
        }
        else if( pSkillLearnTemplate.int_PriorType == SKILL_PRIOR_TYPE.PRIOR_TYPE_ONE )
        {
            if( nPriorSkillCount < 1 )
                return SKILL_LEARN_STATE.NOT_PRIOR;
        }


        return SKILL_LEARN_STATE.ABLE_LEARN;

    }
    #endregion


    #region 배운 스킬 정보 접근/삽입/삭제
    //*********************************************************************
    //	[ 2013/02/07]
    //	charSN 별 스킬 보유 데이터 리스트 찾기
    //*********************************************************************
    public Dictionary< int, CSkill > FindDicBySerialNum( long charSN ) {
        // Returns the live inner dictionary, not a copy, so edits through it change the store;
        // null when the character has no container.
        if( m_SkillContainer.ContainsKey( charSN ) )
        {
            return m_SkillContainer[ charSN ];
        }
        return null;
    }

    
    //*********************************************************************
    //	[ 2013/02/05]
    //	배운 스킬 데이터 접근
    //*********************************************************************
    public CSkill FindLearnSkillByKeyID( long charSN, int nKeyID )
    {
        // Outside stage tutorial mode this is a plain two-level lookup. In stage tutorial mode
        // only key IDs 47, 48 and 49 are looked up; any other key ID gets a newly built skill with
        // fixed values and no running cooldown, returned even when nothing is stored for that key.
        if( GameTutorialManager.ActiveSingleton() &&
            GameTutorialManager.instance.GetCurrentTutorialMode() ==
            GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial )
        {
            if (nKeyID == 47 ||
                nKeyID == 48 ||
                nKeyID == 49)
            {
                if( m_SkillContainer.ContainsKey( charSN ) &&
                    m_SkillContainer[ charSN ].ContainsKey( nKeyID ) )
                {
                    return m_SkillContainer[ charSN ][ nKeyID ];
                }
            }
            else
            {
                // This object is created on every call and never stored, so cooldown changes made
                // on it do not last. Its sequence number 10000016 matches the ALL_USE formula for
                // level 1 and key ID 16.
                CSkill pFakeSkillData = new CSkill();
                pFakeSkillData.m_nKeyID = 16;
                pFakeSkillData.m_cSkillLevel = 1;
                pFakeSkillData.m_bEnableCoolTime = false;
                pFakeSkillData.m_fCoolTime = 5.0f;
                pFakeSkillData.m_fRemainCoolTime = 0.0f;
                pFakeSkillData.m_GroupKeyTID_1 = -1;
                pFakeSkillData.m_GroupKeyTID_2 = -1;
                pFakeSkillData.m_nSequenceNum = 10000016;
                pFakeSkillData.m_UIFillAmount = 1.0f;
                pFakeSkillData.m_SkillTemplate = Character_SkillDataManager.instance.GetTemplateData(1601000);

                return pFakeSkillData;
            }
        }
        else
        {
            if( m_SkillContainer.ContainsKey( charSN ) &&
                m_SkillContainer[ charSN ].ContainsKey( nKeyID ) )
            {
                return m_SkillContainer[ charSN ][ nKeyID ];
            }
        }
        return null;

    }


    //*********************************************************************
    //	[ 2013/04/07]
    //	배운 스킬 검색
    //*********************************************************************
    public bool IsLearnSkillByKeyID( long charSN, int nKeyID )
    {
        // Unlike FindLearnSkillByKeyID, this ignores tutorial mode and reports only what is
        // actually stored.
        if( m_SkillContainer.ContainsKey( charSN ) &&
            m_SkillContainer[ charSN ].ContainsKey( nKeyID ) )
        {
            return true;
        }

        return false;
    }


    //*********************************************************************
    //	[ 2013/02/04]
    //	배운 스킬 정보 초기화
    //*********************************************************************
    public void ClearLeanSkillList( long charSN ) { 
        // Empties the character's skills but keeps its container, so later inserts go straight in
        // without AddSkillContainer.
        if( m_SkillContainer.ContainsKey( charSN ) )
        {
            m_SkillContainer[ charSN ].Clear();
        }
    }


    //*********************************************************************
    //	[ 2013/02/04]
    //	배운 스킬 정보 삭제
    //*********************************************************************
    public void EraseLearnSkillData( long charSN, CSkill pSkill )
    {
        if( m_SkillContainer.ContainsKey( charSN ) )
        {
            // Removal is by key ID, so whatever CSkill is stored under that key goes, not
            // necessarily this same object.
            m_SkillContainer[ charSN ].Remove( pSkill.m_nKeyID );
        }
    }


    //*********************************************************************
    //	[ 2013/02/07]
    //	배운 스킬 정보 삽입
    //*********************************************************************
    public void InsertLearnSkillData( long charSN, TSkill pSkill )
    {
        // 삽입할 배운 스킬 데이터 생성
        CSkill SkillData    = new CSkill(pSkill);

        // 보유 스킬 찾기
        CSkill FindSkill    = FindLearnSkillByKeyID( charSN, SkillData.m_nKeyID );
        // An existing skill with the same key and level is left in place; a different level is
        // removed first so the new one can take the key without Dictionary.Add throwing.
        if( FindSkill != null )
        {
            if( SkillData.m_cSkillLevel == FindSkill.m_cSkillLevel )
            {
                Util.DebugLog("Not Insert Skill Data");
                return;
            }

            EraseLearnSkillData( charSN, FindSkill );
        }

        // The sequence number has to be set before the template lookup, because the template is
        // found by it; if no template matches, nothing is stored.
        SetSequenceNum( charSN, SkillData );

        // 스킬 TM 찾기 - SequenceNum 계산
        Character_SkillData pSkillTemplate
            = Character_SkillDataManager.instance.GetTemplateDatabySNum( SkillData.m_nSequenceNum );
        
        if( pSkillTemplate == null )
        {
            Debug.LogError("No SkillTemplate!! pSkillData.m_nSequenceNum:"+SkillData.m_nSequenceNum+" SkillLevel:"+pSkill.m_cSkillLevel);
            return;
        }
        SkillData.m_SkillTemplate = pSkillTemplate;

        // A newly inserted skill starts ready to use: cooldown length from the template, no time
        // remaining and full UI fill.
        SkillData.m_fCoolTime		= pSkillTemplate.int_CoolDown;
        SkillData.m_fRemainCoolTime	= 0.0f;
        SkillData.m_bEnableCoolTime = false;
        SkillData.m_UIFillAmount = 1.0f;

        // 삽입
        if( m_SkillContainer.ContainsKey( charSN ) )
        {
            m_SkillContainer[ charSN ].Add( SkillData.m_nKeyID, SkillData );
        }
        else
        {
            // When the character has no container yet, one is made and the whole insert runs
            // again. The recursion happens only if the container now exists, so for an
            // unregistered character the call ends with nothing stored instead of looping.
            AddSkillContainer( charSN );
            if( m_SkillContainer.ContainsKey( charSN ) )
                InsertLearnSkillData( charSN, pSkill );
        }


    }

    #endregion

    #region 스킬 설정

    //*******************************************************************************
    //  [ 2013/02/10 ]
    //  스킬 선택시 스킬 발동 체크
    //*******************************************************************************
    public bool IsCheckSkillCoolTime(CSkill pSkill)
    {
        // 캐릭터 데이터 접근 /////////////////////////////////////////////
        ObjectInfo objectInfo = ObjectMgr.instance.m_MyCharObjectInfo;
        // Always checks the local player's object, whatever character the skill belongs to. Gates
        // run in order: cooldown running, FSM accepts this skill type, HP at least the skill's HP
        // cost, MP at least its MP cost; the first failure returns false.
        if (objectInfo == null)
        {
            Debug.LogError("Not found ObjectInfo");
            return false;
        }
        ///////////////////////////////////////////////////////////////////

        if(pSkill.m_bEnableCoolTime == true)
        {
            // A message template chosen by job is fetched; jobs other than these three fetch none.
            if (objectInfo.runtimeObjectData.tObject.GetJobID()
                              == (int)JOB_ID.BERSERKER)
            {
                MessageStringManager.instance.FindMessageTemplate(210005);
            }
            else if (objectInfo.runtimeObjectData.tObject.GetJobID()
                              == (int)JOB_ID.STEAMSHOOTER)
            {
                MessageStringManager.instance.FindMessageTemplate(210009);
            }
            else if (objectInfo.runtimeObjectData.tObject.GetJobID()
                              == (int)JOB_ID.BATTLESISTER)
            {
                MessageStringManager.instance.FindMessageTemplate(210013);
            }

            return false;
        }

        // pSkill.m_SkillTemplate must already be set, as InsertLearnSkillData does, because it is
        // dereferenced here and in the HP and MP checks.
        if (!objectInfo.runtimeObjectData.m_ClientFsmManager.GetEnableSkillInput(
            objectInfo.runtimeObjectData, pSkill.m_SkillTemplate.int_SkillType))
        {
            return false;
        }

        // 현재 체력이 스킬 소모 HP보다 작으면 발동 불가
        if (pSkill.m_SkillTemplate.int_NeedHp > objectInfo.runtimeObjectData.tObject.hp)
            return false;

        // 현재 마나가 스킬 소모 MP보다 작으면 발동 불가
        if (pSkill.m_SkillTemplate.int_NeedMP > objectInfo.runtimeObjectData.tObject.mp)
        {
            // The same job-based choice as in the cooldown case, with a different template for
            // each job.
            if (objectInfo.runtimeObjectData.tObject.GetJobID()
                == (int)JOB_ID.BERSERKER)
            {
                MessageStringManager.instance.FindMessageTemplate(210007);
            }
            else if (objectInfo.runtimeObjectData.tObject.GetJobID()
                == (int)JOB_ID.STEAMSHOOTER)
            {
                MessageStringManager.instance.FindMessageTemplate(210011);
            }
            else if (objectInfo.runtimeObjectData.tObject.GetJobID()
                == (int)JOB_ID.BATTLESISTER)
            {
                MessageStringManager.instance.FindMessageTemplate(210003);
            }

            return false;
        }

        return true;

    }



    //*******************************************************************************
    //  [ 2013/02/11 ]
    //  스킬 선택
    //*******************************************************************************
    public void UseSkill(CSkill pSkill, InputMessages InputMessage )
    {
        if( pSkill == null )
            return;

        // Works on the currently selected character, whose serial number feeds the sequence number
        // below.
        CAvatar pMyCharacter = RegistrationCharacterManager.instance.m_CurSelectCharData;
        if (pMyCharacter == null) {
            Debug.LogError("Not found My CAvatar");
            return;
        }

        // Recomputing here keeps a SUB_USE skill in step with any sub-weapon change made after it
        // was inserted.
        SetSequenceNum( pMyCharacter.CharSN, pSkill );

        // 스킬 TM 찾기 - SequenceNum 계산
        Character_SkillData pSkillTemplate
            = Character_SkillDataManager.instance.GetTemplateDatabySNum(pSkill.m_nSequenceNum);

        if( pSkillTemplate == null )
        {
            Util.DebugLog("no SkillTemplate");
            return;
        }

        // The skill TID comes from the template found by the new sequence number, while the skill
        // type is read from the template stored on the skill at insert time.
        MessageGenerator.instance.OnHotKeySlot(
            pSkillTemplate.int_SkillTID, InputMessage, pSkill.m_SkillTemplate.int_SkillType );

    }


    //*******************************************************************************
    //  [ 2013/02/04 ]
    //  스킬 쿨 타임 설정
    //*******************************************************************************
    public void StartCoolTime(RuntimeObjectData data, Character_SkillData template)
    {
        // 널 체크 ////////////////////////////////////////////////////////
        if (data == null)
        {
            return;
        }

        // Only the local player's own skills get cooldowns; other objects, a null template or a
        // template whose sequence number is -1 are ignored.
        if (!data.tObject.IsMe())
        {
            return;
        }

        if (template == null)
        {
            return;
        }

        if (template.int_SequenceNum == -1)
        {
            return;
        }
        ///////////////////////////////////////////////////////////////////

        // 캐릭터 데이터 접근 //////////////////////////////////////////////
        CAvatar pMyCharacter = (CAvatar)data.tObject;
        if (pMyCharacter == null)
        {
            Debug.LogError("Not found My CAvatar");
            return;
        }
        ///////////////////////////////////////////////////////////////////

        CSkill pSkill = null;
        // The avatar template's three avoid key IDs share one cooldown: using any of them starts
        // it on all three, in the order down, up, front.
        if( pMyCharacter.avatarTemplate.int_Avoid_Down == template.int_KeyTID ||
            pMyCharacter.avatarTemplate.int_Avoid_Up == template.int_KeyTID ||
            pMyCharacter.avatarTemplate.int_Avoid_Front == template.int_KeyTID)
        {
            pSkill = FindLearnSkillByKeyID( pMyCharacter.CharSN, pMyCharacter.avatarTemplate.int_Avoid_Down);
            // A missing avoid skill ends the method here, so the remaining avoid skills, the MP
            // cost and the HUD call below are all skipped.
            if (pSkill == null)
            {
                Util.DebugLog("pSkill == null sn : " + pMyCharacter.CharSN
                    + " KeyTID :  " + pMyCharacter.avatarTemplate.int_Avoid_Down);
                return;
            }
            pSkill.m_bEnableCoolTime    = true;
            pSkill.m_fRemainCoolTime    = pSkill.m_fCoolTime;

            pSkill = FindLearnSkillByKeyID(pMyCharacter.CharSN, pMyCharacter.avatarTemplate.int_Avoid_Up);
            if (pSkill == null)
            {
                Util.DebugLog("pSkill == null sn : " + pMyCharacter.CharSN
                    + " KeyTID :  " + pMyCharacter.avatarTemplate.int_Avoid_Up);
                return;
            }
            pSkill.m_bEnableCoolTime = true;
            pSkill.m_fRemainCoolTime = pSkill.m_fCoolTime;

            pSkill = FindLearnSkillByKeyID(pMyCharacter.CharSN, pMyCharacter.avatarTemplate.int_Avoid_Front);
            if (pSkill == null)
            {
                Util.DebugLog("pSkill == null sn : " + pMyCharacter.CharSN
                    + " KeyTID :  " + pMyCharacter.avatarTemplate.int_Avoid_Front);
                return;
            }
            pSkill.m_bEnableCoolTime = true;
            pSkill.m_fRemainCoolTime = pSkill.m_fCoolTime;
        }
        else
        {
            pSkill = FindLearnSkillByKeyID(pMyCharacter.CharSN, template.int_KeyTID);
            if (pSkill == null)
            {
                Util.DebugLog("pSkill == null sn : " + pMyCharacter.CharSN
                    + " KeyTID :  " + template.int_KeyTID);
                return;
            }
            pSkill.m_bEnableCoolTime    = true;
            pSkill.m_fRemainCoolTime    = pSkill.m_fCoolTime;
        }

        // 마나가 소모되는 스킬 MP에 반영
        if (template.int_NeedMP > 0)
        {
            // MP is taken here, when the cooldown starts; IsCheckSkillCoolTime only compares and
            // never deducts.
            pMyCharacter.mp -= template.int_NeedMP;
        }

        // UI
        HUDHotKeySlot pHUDHot = NGUIMgr.instance.FindUIComponent("HUDHotKeySlot") as HUDHotKeySlot;
        // SetInputBlock is called on the hotkey HUD when a cooldown starts, and Update makes the
        // same call when one ends.
        if( pHUDHot != null )
            pHUDHot.SetInputBlock();

    }

    //*********************************************************************
    //	[ 2013/02/04]
    //	스킬 쿨타임 업데이트
    //*********************************************************************
    void Update()
    {
        // Only the selected character's skills tick; cooldowns stored for other characters pause
        // until that character is selected again.
        CAvatar pMyCharacter = RegistrationCharacterManager.instance.m_CurSelectCharData;
        if (pMyCharacter == null)
        {
            return;
        }

        if( !m_SkillContainer.ContainsKey( pMyCharacter.CharSN ) )
            return;

        foreach( KeyValuePair< int, CSkill > pair in m_SkillContainer[ pMyCharacter.CharSN ] )
        {
            if( pair.Value.m_bEnableCoolTime == false )
                continue;

            // Example: a 5 s cooldown after 1 s of frames has 4 s left and a fill amount of 4/5 =
            // 0.8, counting down toward 0.
            pair.Value.m_fRemainCoolTime -= Time.deltaTime;

            // 끝났다!!!!!!!!!!!
            if( pair.Value.m_fRemainCoolTime <= 0.0f )
            {
                // At zero the skill becomes usable again with time and fill reset; a zero-length
                // cooldown lands here on its first tick, before the division below is reached.
                pair.Value.m_bEnableCoolTime    = false;
                pair.Value.m_fRemainCoolTime    = 0.0f;
                pair.Value.m_UIFillAmount = 1.0f;
                // UI
                HUDHotKeySlot pHUDHot = NGUIMgr.instance.FindUIComponent("HUDHotKeySlot") as HUDHotKeySlot;
                if( pHUDHot != null )
                    pHUDHot.SetInputBlock();
                // Returning ends the whole pass, so skills later in the dictionary are not
                // decremented this frame, and a second cooldown that ends in the same frame is
                // finished on a later one.
                return; // 이터레이터를 돌릴 수 없기 때문에 for문을 여기서 빠져나온다.
            }

            pair.Value.m_UIFillAmount  = pair.Value.m_fRemainCoolTime/pair.Value.m_fCoolTime;

        }

    } // void Update()


    //*********************************************************************
    //	[ 2013/06/10]
    //	배운 스킬 데이터 접근
    //*********************************************************************
    public CSkill FindLearnSkillByLearnTID( long charSN, int nLearnTID )
    {
        // The key ID is the learn TID divided by 1000 with integer truncation, e.g. 16003 gives
        // 16; no tutorial substitution applies here.
        int nKeyID = nLearnTID/1000;
        if( m_SkillContainer.ContainsKey( charSN ) &&
            m_SkillContainer[ charSN ].ContainsKey( nKeyID ) )
        {
            return m_SkillContainer[ charSN ][ nKeyID ];
        }

        return null;

    } // CSkill FindLearnSkillByLearnTID( long charSN, int nLearnTID )

    //*********************************************************************
    //  [ 2013/12/2]
    //  초기화
    //*********************************************************************
    public void ResetData()
    {
        // Drops only the outer entries; unlike ReleaseAllSkill, inner dictionaries already handed
        // out keep their skills.
        m_SkillContainer.Clear();
    }

    #endregion
}
