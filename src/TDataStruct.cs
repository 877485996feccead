/*
 * Plain data records for a networked game built on the ProudNet library: movement and combat
 * messages, object, NPC and character state, items, stages, authentication, server lists, friends,
 * events and notices. Nearly every class has a parameterless constructor that sets starting values
 * and an Init method that puts an existing instance back to zero, false, empty strings or empty
 * lists. Composite records own their child objects: the constructor allocates them once and Init
 * resets them in place, so references to a child held elsewhere see the reset. There is no shared
 * static state. Call order matters only where a constructor leaves strings or fields unset, so
 * those reach their reset values only after Init has run.
 */
using System;
using System.Collections.Generic;

using Nettention.Proud;


/// <summary>
/// Holds one zone template id behind a getter and setter; because the field is public, the
/// accessors and direct access read and write the same value.
/// </summary>
public class TZone
{
    public Int32 m_nZoneTID;


    /// <summary>
    /// The constructor is empty, so m_nZoneTID starts at the language default of 0, the same value
    /// Init writes; Init matters only when an instance is reused.
    /// </summary>
    public TZone()
    {
    }

    public void Init()
    {
        m_nZoneTID = 0;
    }


    public Int32 GetZoneTID()
    {
        return m_nZoneTID;
    }

    public void SetZoneTID(Int32 nZoneTID)
    {
        m_nZoneTID = nZoneTID;
    }

}

/// <summary>
/// A two-axis position with x and z but no y; TNpcData uses it for the summon position.
/// </summary>
public class TVector2
{
    public float x;
    public float z;

    /// <summary>
    /// The empty constructor leaves both axes at the language default 0.0f, matching Init.
    /// </summary>
    public TVector2()
    {
    }

    public void Init()
    {
        x = 0.0f;
        z = 0.0f;
    }
}

/// <summary>
/// A three-axis float position. Every TVector3 field in this file is allocated by its owner's
/// constructor and reset by the owner's Init, which calls this Init on the same instance instead of
/// replacing it.
/// </summary>
public class TVector3
{
    public float x;
    public float y;
    public float z;

    public TVector3()
    {
    }

    public void Init()
    {
        x = 0.0f;
        y = 0.0f;
        z = 0.0f;
    }
}

public class TAppearenceData
{
    public Int32 m_nTemplateID;

    public TAppearenceData()
    {
    }

    public void Init()
    {
        m_nTemplateID = 0;
    }
}

/// <summary>
/// A movement sync snapshot for one object: its id, current and destination positions, and eight
/// signed-byte codes. The constructor and Init produce identical values, so a new instance and a
/// reset one cannot be told apart.
/// </summary>
public class TSyncMessage
{
    public Int32 m_nObjectID;
    public TVector3 m_vCurrPos;
    public TVector3 m_vDestPos;
    public SByte m_cAngle;
    public SByte m_cLookDir;
    public SByte m_cMoveType;
    public SByte m_cMoveMethod;
    public SByte m_cSubSTateType;
    public SByte m_cPostureType;
    public SByte m_cCommandType;
    public SByte m_cCollisionType;

    /// <summary>
    /// Both vectors must be allocated here, because Init calls Init on them and would throw on null
    /// references.
    /// </summary>
    public TSyncMessage()
    {        
        m_nObjectID = 0;

        m_vCurrPos = new TVector3();
        m_vDestPos = new TVector3();

        m_cAngle = 0;
        m_cLookDir = 0;
        m_cMoveType = 0;
        m_cMoveMethod = 0;
        m_cSubSTateType = 0;
        m_cPostureType = 0;
        m_cCommandType = 0;
        m_cCollisionType = 0;        
    }

    /// <summary>
    /// Resets the vectors in place, so anything still holding m_vCurrPos or m_vDestPos from this
    /// message sees them go to zero.
    /// </summary>
    public void Init()
    {
        m_nObjectID = 0;

        m_vCurrPos.Init();
        m_vDestPos.Init();

        m_cAngle = 0;
        m_cLookDir = 0;
        m_cMoveType = 0;
        m_cMoveMethod = 0;
        m_cSubSTateType = 0;
        m_cPostureType = 0;
        m_cCommandType = 0;
        m_cCollisionType = 0;
    }
};

/// <summary>
/// Result of one hit on a target, combining the skill and hit template ids, damage type, damage
/// value and timing. The fields are set independently, and nothing here ties m_bAttackSuccess to
/// m_cDamageType or m_nNormalDamage.
/// </summary>
public class THitMessage
{
    public Int32 m_nTargetID;     //공격 대상의 ObjectID    
    public TVector3 m_vPoistion;    // 타겟의 위치
    public Int32 m_nSkillTID;     //HIT를 유발한 스킬의 TID - State 관련
    public Int32 m_nHItTID;       //클라이언트에서 사용하는 타격효과 TID
    public SByte m_cSubStateType;  //HIT를 유발한 SSTATE
    public SByte m_cDamageType;     //Normal/Cri/Miss/Dodge
    public float m_fRemainTime;      //타격 후 남은 시간
    public bool m_bAttackSuccess;
    public Int32 m_nNormalDamage;     //실제 대미지 값
    public SByte m_cDirectionArrow;
    public float m_fStatePlayTime;   //state를 플레이 하는 시간

    /// <summary>
    /// Allocates the position vector that Init later resets in place. m_fStatePlayTime is not
    /// assigned here, so it keeps the language default 0.0f.
    /// </summary>
    public THitMessage()
    { 
        m_nTargetID = 0;
        m_vPoistion = new TVector3();
        m_nSkillTID = 0;
        m_nHItTID = 0;
        m_cSubStateType = 0;
        m_cDamageType = 0;
        m_fRemainTime = 0.0f;
        m_bAttackSuccess = false;
        m_nNormalDamage = 0;
        m_cDirectionArrow = 0;
    }
    public void Init()
    {
        m_nTargetID = 0;
        m_vPoistion.Init();
        m_nSkillTID = 0;
        m_nHItTID = 0;
        m_cSubStateType = 0;
        m_cDamageType = 0;
        m_fRemainTime = 0.0f;
        m_bAttackSuccess = false;
        m_nNormalDamage = 0;
        m_cDirectionArrow = 0;
        // Init writes -1.0f, while a freshly constructed message holds 0.0f in this field until
        // Init runs, so the two starting states differ here.
        m_fStatePlayTime = -1.0f;
    }        
};

/// <summary>
/// An attack request keyed by the sender's object id and skill template id, plus the position, look
/// direction, substate and command code that go with it.
/// </summary>
public class TAttackMessage
{
    public Int32 m_nAttackID;       //Message를 전송한 Client의 ObjectID
    public Int32 m_nSkillTID;
    public TVector3 m_vCurrPos;     // Server에서 판단한 Attacker의 현재 좌표
    public SByte m_cLookDir;        // Server에서 판단한 Attacker의 응시방향
    public SByte m_cSubStateType;   // Client에서 재생한 substate(NPC의 State 결정)
    public SByte m_cCommandType;  // CommandType(Npc ApplyState를 결정)

    /// <summary>
    /// Allocates m_vCurrPos before any other use, because Init resets it in place.
    /// </summary>
    public TAttackMessage()
    {        
        m_nAttackID = 0;
        
        m_vCurrPos = new TVector3();

        m_nSkillTID = 0;
        m_cLookDir = 0;
        m_cSubStateType = 0;
        m_cCommandType = 0;
    }
    public void Init()
    {
        m_nAttackID = 0;

        m_vCurrPos.Init();

        m_nSkillTID = 0;
        m_cLookDir = 0;
        m_cSubStateType = 0;
        m_cCommandType = 0;
    }    
};

/// <summary>
/// Carries an object id and a single position; the constructor allocates the vector and Init zeroes
/// it in place.
/// </summary>
public class TEndPosMessage
{
    public Int32 m_nObjectID;
    public TVector3 m_vCurrPos;

    public TEndPosMessage()
    {        
        m_nObjectID = 0;
        m_vCurrPos = new TVector3();
    }
    public void Init()
    {
        m_nObjectID = 0;
        m_vCurrPos.Init();
    }   
};

/// <summary>
/// Holds one target id; the empty constructor leaves it at 0, the same value Init writes.
/// </summary>
public class TAICommand
{
    public Int32 m_nTaratID;

    public TAICommand()
    {
    }
    public void Init()
    {
        m_nTaratID = 0;
    }    
};

/// <summary> 스테이지 정보 </summary>
/// <remarks>
/// 표준 C#에는 구조체를 상속받는 문법이 없기 때문에 구조를 복사해서 사용합니다.
/// </remarks>
public class TMoveInZone
{
    /// <summary>
    /// Template ids for zone, mission and spawner, a position, and three signed-byte codes. The
    /// constructor and Init set the same values, and Init resets the position vector rather than
    /// replacing it.
    /// </summary>
    public Int32 m_nZoneTID;
    public Int32 m_nMissionTID;
    public Int32 m_nSpawnerTID;
    public TVector3 m_vCurrPos;
    public SByte m_cAY;
    public SByte m_cDir;
    public SByte m_cTeamID;

    public TMoveInZone() 
    {        
        m_nZoneTID = 0;
        m_nMissionTID = 0;
        m_nSpawnerTID = 0;

        m_vCurrPos = new TVector3();
        
        m_cAY = 0;
        m_cDir = 0;        
        m_cTeamID = 0;
    }

    public void Init() 
    {
        m_nZoneTID = 0;
        m_nMissionTID = 0;
        m_nSpawnerTID = 0;

        m_vCurrPos.Init();

        m_cAY = 0;
        m_cDir = 0;        
        m_cTeamID = 0;
    }    
};

/// <summary> 퀘스트 </summary>
/// <remarks>
/// 표준 C#에는 구조체를 상속받는 문법이 없기 때문에 구조를 복사해서 사용합니다.
/// </remarks>
public class TQuest
{
    /// <summary>
    /// A quest entry: template id, a 16-bit task count (up to 32767) and a signed-byte state code
    /// (-128 to 127).
    /// </summary>
    public Int32 m_nQuestTID;
    public Int16 m_sTaskCount;
    public SByte m_cQuestState;

    public TQuest() 
    {
        m_nQuestTID = 0;
        m_sTaskCount = 0;
        m_cQuestState = 0;
    }

    public void Init() 
    {
        m_nQuestTID = 0;
        m_sTaskCount = 0;
        m_cQuestState = 0;
    }    
};

/// <summary>
/// Movement and combat stats for one game object. TNpcDataEx and TCharacterDataEx both embed it, so
/// NPCs and characters share this layout. Current and maximum values (m_nHP and m_nMaxHP, m_nMP and
/// m_nMaxMP) are plain fields with no clamping here, so nothing in this class keeps the current
/// value at or below the maximum.
/// </summary>
public class TObjectData
{
    public Int32 m_nID;
    public Int32 m_nTemplateID;
    public SByte m_cTeamID;
    public Int32 m_nState;
    public Int32 m_nMode;
    public Int32 m_nSpawnerTID;
    public SByte m_cLevel;
    /// <summary>
    /// Declared among the identity fields but assigned next to the other float stats in both the
    /// constructor and Init.
    /// </summary>
    public float m_fMoveSpd;
    public TVector3 m_vCurrPos;
    public TVector3 m_vDestPos;
    public SByte m_cAY;
    public SByte m_cDir;
    public Int32 m_nHP;
    public Int32 m_nMaxHP;
    public Int32 m_nMP;
    public Int32 m_nMaxMP;
    /// <summary>
    /// The physical attack, defence, critical, hit and evasion stats are 16-bit, so each holds at
    /// most 32767.
    /// </summary>
    public Int16 m_sPhyAtk;
    public Int16 m_sPhyDef;
    public Int16 m_sPhyCri;
    public Int16 m_sPhyHit;
    public Int16 m_sEva;
    public float m_fMaxSpd;
    public float m_fCriRate;
    public float m_fCounterAddDmgRate;  // 반격대미지 증폭량
    public float m_fAtkDistance;
    public float m_fAtkRange;
    public float m_fAtkheight_S;
    public float m_fAtkheight_E;
    public SByte m_cRespawnType;
    public SByte m_cAppearType; //0: 나타나기 1: 솟아오르기 2: 출발지점이동(장판기능)
    

    /// <summary>
    /// Allocates both position vectors, which Init then depends on. Every other field is given the
    /// same value Init writes; the two height floats get integer literal 0, which converts to 0.0f.
    /// </summary>
    public TObjectData()
    {
        m_nID = 0;
        m_nTemplateID = 0;
        m_cTeamID = 0;
        m_nState = 0;
        m_nMode = 0;
        m_nSpawnerTID = 0;
        m_cLevel = 0;

        m_vCurrPos = new TVector3();
        m_vDestPos = new TVector3();

        m_cAY = 0;
        m_cDir = 0;
        m_nHP = 0;
        m_nMaxHP = 0;
        m_nMP = 0;
        m_nMaxMP = 0;
        m_sPhyAtk = 0;
        m_sPhyDef = 0;
        m_sPhyCri = 0;
        m_sPhyHit = 0;
        m_sEva = 0;
        m_fMoveSpd = 0.0f;
        m_fCriRate = 0.0f;
        m_fCounterAddDmgRate = 0.0f;
        m_fAtkDistance = 0.0f;
        m_fAtkRange = 0.0f;
        m_fAtkheight_S = 0;
        m_fAtkheight_E = 0;        

        m_cRespawnType = 0;
        m_cAppearType = 0;
    }

    /// <summary>
    /// Resets every field and zeroes both vectors in place instead of allocating new ones.
    /// </summary>
    public void Init()
    {
        m_nID = 0;
        m_nTemplateID = 0;
        m_cTeamID = 0;
        m_nState = 0;
        m_nMode = 0;
        m_nSpawnerTID = 0;
        m_cLevel = 0;

        m_vCurrPos.Init();
        m_vDestPos.Init();

        m_cAY = 0;
        m_cDir = 0;
        m_nHP = 0;
        m_nMaxHP = 0;
        m_nMP = 0;
        m_nMaxMP = 0;
        m_sPhyAtk = 0;
        m_sPhyDef = 0;
        m_sPhyCri = 0;
        m_sPhyHit = 0;
        m_sEva = 0;
        m_fMoveSpd = 0.0f;
        m_fCriRate = 0.0f;
        m_fCounterAddDmgRate = 0.0f;
        m_fAtkDistance  = 0.0f;
        m_fAtkRange = 0.0f;
        m_fAtkheight_S = 0.0f;
        m_fAtkheight_E = 0.0f;

        m_cRespawnType = 0;
        m_cAppearType = 0;
    }    
};

/// <summary>
/// NPC-specific spawn data that TNpcDataEx stores next to TObjectData.
/// </summary>
public class TNpcData
{
    /// <summary>
    /// A signed byte, so the respawn delay can only be -128 to 127.
    /// </summary>
    public SByte m_cRespawnDelay;
    public Int32 m_nParentSpawnerTID;
    public SByte m_cSummonType;
    public TVector2 m_SummonPos;
    /// <summary>
    /// Spawner ids; Init clears this same list instance, so other holders of the reference also see
    /// it empty.
    /// </summary>
    public List<int> m_ChildSpawnerList;
    public TVector3 m_SpawnPos;

    /// <summary>
    /// Allocates the summon position, child list and spawn position once; Init relies on all three
    /// being non-null.
    /// </summary>
    public TNpcData()
    {
        m_cRespawnDelay = 0;
        m_nParentSpawnerTID = 0;
        m_cSummonType = 0;
        m_SummonPos = new TVector2();
        m_ChildSpawnerList = new List<int>();
        m_SpawnPos = new TVector3();
    }

    public void Init()
    {
        m_cRespawnDelay = 0;
        m_nParentSpawnerTID = 0;
        m_cSummonType = 0;
        m_SummonPos.Init();
        m_ChildSpawnerList.Clear();
        m_SpawnPos.Init();
    }
};

/// <summary>
/// Pairs an object's shared stats with its NPC data. Both parts are created together in the
/// constructor, and Init cascades into each.
/// </summary>
public class TNpcDataEx
{
    public TObjectData m_ObjectData;
    public TNpcData m_NpcData;

    public TNpcDataEx()
    {
        m_ObjectData = new TObjectData();
        m_NpcData = new TNpcData();
    }

    public void Init()
    {
        m_ObjectData.Init();
        m_NpcData.Init();
    }    
};

/// <summary>
/// A character entry with nickname, job, level, ping and three flags. The empty constructor leaves
/// m_strNickname null; Init sets it to string.Empty. The numeric and bool fields default to the
/// same values Init writes.
/// </summary>
public class TCharacterElement 
{
    public String      m_strNickname;
    public SByte       m_cJobID;
    public SByte       m_cLevel;
    public int         m_nPingTime;
    public bool        m_bInDungeon;
    public bool        m_bIsFriend;
    public bool        m_bIsWait;
    public TCharacterElement()
    {
        
    }
    public void Init()
    {
        m_strNickname = string.Empty;
        m_cJobID = 0;
        m_cLevel = 0;
        m_nPingTime = 0;
        m_bInDungeon = false;
        m_bIsFriend = false;
        m_bIsWait = false;
    }
};

/// <summary>
/// A spawner with id, template id and position. The constructor only allocates the position, so
/// both ids start at the language default 0.
/// </summary>
public class TSpawner
{
    public int m_nID;
    public int m_nTemplateID;
    public TVector3 m_vCurrPos;

    public TSpawner()
    {
        m_vCurrPos = new TVector3();
    }

    public int GetObjectID()
    {
        return m_nID;
    }

    public void SetObjectID(int nID)
    {
        m_nID = nID;
    }

    public int GetTemplateID()
    {
        return m_nTemplateID;
    }

    public void SetTemplateID(int nTemplateID)
    {
        m_nTemplateID = nTemplateID;
    }

    /// <summary>
    /// Returns the internal vector itself, so a caller that changes its x, y or z changes the
    /// spawner's position.
    /// </summary>
    public TVector3 GetCurrPos()
    {
        return m_vCurrPos;
    }

    /// <summary>
    /// Stores the caller's reference without copying it, so a later Init on this spawner zeroes the
    /// caller's vector as well. Passing null makes the next Init throw, because Init calls
    /// m_vCurrPos.Init().
    /// </summary>
    public void SetCurrPos(TVector3 vCurrPos)
    {
        m_vCurrPos = vCurrPos;
    }

    /// <summary>
    /// Zeroes both ids and resets the current vector in place; it works on whatever instance
    /// SetCurrPos last stored.
    /// </summary>
    public void Init()
    {
        m_nID = 0;
        m_nTemplateID = 0;
        m_vCurrPos.Init();
    }
};

/// <summary>
/// A stage listing entry. Max and current player counts are signed bytes (up to 127), and nothing
/// here keeps m_cCurPlayer at or below m_cMaxPlayer.
/// </summary>
public class TStageElement
{
    public Int32 m_nStageUID;
    public Int32 m_nStageTID;
    public SByte m_cMaxPlayer;
    public SByte m_cCurPlayer;
    public SByte m_cDifficulty;

    public TStageElement()
    {
        m_nStageUID = 0;
        m_nStageTID = 0;
        m_cMaxPlayer = 0;
        m_cCurPlayer = 0;
        m_cDifficulty = 0;
    }

    public void Init()
    {
        m_nStageUID = 0;
        m_nStageTID = 0;
        m_cMaxPlayer = 0;
        m_cCurPlayer = 0;
        m_cDifficulty = 0;
    }    
};

/// <summary>
/// Holds the player limit and difficulty; TStage owns one instance, created in its constructor.
/// </summary>
public class TStageOption
{
    public SByte m_cMaxPlayer;
    public SByte m_cDifficulty;

    public TStageOption()
    {
        m_cMaxPlayer = 0;
        m_cDifficulty = 0;
    }

    public void Init()
    {
        m_cMaxPlayer = 0;
        m_cDifficulty = 0;
    }
};

/// <summary>
/// A stage instance: unique and template ids, the index of the hosting game server, two master
/// nicknames, current zone and options.
/// </summary>
public class TStage
{
    public Int32 m_nStageUID;
    public Int32 m_nStageTID;
    public Int16 m_sGameServerIndex;
    /// <summary>
    /// Both nickname strings are left null by the constructor and become string.Empty only after
    /// Init.
    /// </summary>
    public String m_strDungeonMasterNickName;
    public String m_strWaitRoomMasterNickName;
    /// <summary>
    /// A 16-bit zone template id, narrower than the Int32 m_nZoneTID used by TZone and TMoveInZone.
    /// </summary>
    public Int16 m_sCurrZoneTID;

    public TStageOption m_Option;

    public TStage()
    {
        m_nStageUID = 0;
        m_nStageTID = 0;
        m_sGameServerIndex = 0;
        m_sCurrZoneTID = 0;
        m_Option = new TStageOption();
    }

    /// <summary>
    /// Resets the options object in place through its Init, so a TStageOption reference taken
    /// earlier is reset too.
    /// </summary>
    public void Init()
    {
        m_nStageUID = 0;
        m_nStageTID = 0;
        m_sGameServerIndex = 0;
        m_strDungeonMasterNickName = string.Empty;
        m_strWaitRoomMasterNickName = string.Empty;
        m_sCurrZoneTID = 0;

        m_Option.Init();
    }
};

/// <summary>
/// Clear results for one stage: a total rank and point total, combo, hit and boss-clear ranks with
/// rates, a boss clear time, and the experience and gold earned. The constructor and Init write
/// identical zeros.
/// </summary>
public class TStageClearRank
{
    public Int32 m_nStageTID;
    public Int32 m_nStageUID;
    public SByte m_cTotalRank;
    public Int32 m_nTotalPoint;

    public SByte m_cComboRank;
    public SByte m_cComboRate;
    public SByte m_cHitRank;
    public SByte m_cHitRate;

    public SByte m_cBossClearRank;
    public Int16 m_sBossClearTime;

    public Int32 m_nExp;
    public Int32 m_nGold;

    public TStageClearRank()
    {
        m_nStageTID = 0;
        m_nStageUID = 0;
        m_cTotalRank = 0;
        m_nTotalPoint = 0;

        m_cComboRank = 0;
        m_cComboRate = 0;
        m_cHitRank = 0;
        m_cHitRate = 0;

        m_cBossClearRank = 0;
        m_sBossClearTime = 0;

        m_nExp = 0;
        m_nGold = 0;
    }

    public void Init()
    {
        m_nStageTID = 0;
        m_nStageUID = 0;
        m_cTotalRank = 0;
        m_nTotalPoint = 0;

        m_cComboRank = 0;
        m_cComboRate = 0;
        m_cHitRank = 0;
        m_cHitRate = 0;

        m_cBossClearRank = 0;
        m_sBossClearTime = 0;

        m_nExp = 0;
        m_nGold = 0;
    }
};

/// <summary>
/// An id and float value pair; lists of these form the contents of one item option.
/// </summary>
public class TStatusParam
{
    public Int16 m_sStatusParamID;
    public float m_fStatusValue;

    public TStatusParam()
    {
        m_sStatusParamID = 0;
        m_fStatusValue = 0.0f;
    }

    public void Init()
    {
        m_sStatusParamID = 0;
        m_fStatusValue = 0.0f;
    }
};

/// <summary>
/// One item option made of a status parameter list.
/// </summary>
public class TAddItemOptionData
{
    public Int32 m_nOptionID;                           // 아이템 옵션 ID
    public List<TStatusParam> m_vecOptionParam;         // 상태 파라미터 리스트
    
    public TAddItemOptionData()
    {
        m_nOptionID = 0;
        m_vecOptionParam = new List<TStatusParam>();
    }

    /// <summary>
    /// Clears the list instead of calling Init on its entries, so the TStatusParam objects are
    /// removed from the list but keep their own values.
    /// </summary>
    public void Init()
    {
        m_nOptionID = 0;
        m_vecOptionParam.Clear();
    }
};

/// <summary>
/// One inventory or equipped item. It owns two lists, the option data and the linked skill learn
/// ids, which are created once and cleared in place by Init.
/// </summary>
public class TItem
{
    public Int64 m_llItemUUID;                          // 아이템 UUID
    public Int32 m_nItemTemplateID;      // 아이템 템플릿 ID
    public Int16 m_sSlotIndex;                          // 슬롯 인덱스
    public Int16 m_sItemCount;                          // 아이템 개수        
    /// <summary>
    /// Neither the constructor nor Init assigns the grade, so it starts at the language default 0
    /// and keeps its current value across Init.
    /// </summary>
    public SByte m_cItemGrade;
    public Int32 m_nPreFixID;                            // 보물상자(기간제) 또는 생산 아이템용 Prefix ID  

    public List<TAddItemOptionData> m_vecAddItemOptionData;     // 아이템 옵션(동적)
    public List<Int32> m_vecLinkSkillLearnTID;

    public double m_dPeriodStartTime;                   // 아이템 Period
    public float m_fPeriodRemainTime;                   // 아이템 나머지 Period

    public SByte m_cAwakenCount;
    public Int32 m_nItemExp;                            // 아이템 경험치
    /// <summary>
    /// The constructor leaves this at the language default 0, while Init sets it to 1; a new item
    /// and a reset item therefore start at different upgrade levels.
    /// </summary>
    public SByte m_cUpgradeLevel;                       // 강화 단계

    public TItem()
    {
        m_llItemUUID = 0;
        m_nItemTemplateID = 0;
        m_sSlotIndex = 0;
        m_sItemCount = 0;
        m_nPreFixID = 0;

        m_vecAddItemOptionData = new List<TAddItemOptionData>();

        m_dPeriodStartTime = 0;
        m_fPeriodRemainTime = 0.0f;        
        
        m_vecLinkSkillLearnTID = new List<int>();      
        
        m_cAwakenCount = 0;
        m_nItemExp = 0;
    }

    /// <summary>
    /// Clearing the option list drops its TAddItemOptionData entries without resetting them; the
    /// grade is left untouched.
    /// </summary>
    public void Init()
    {
        m_llItemUUID = 0;
        m_nItemTemplateID = 0;
        m_sSlotIndex = 0;
        m_sItemCount = 0;
        m_nPreFixID = 0;
        m_vecAddItemOptionData.Clear();
        m_dPeriodStartTime = 0;
        m_fPeriodRemainTime = 0.0f;
        m_vecLinkSkillLearnTID.Clear();

        m_cAwakenCount = 0;
        m_nItemExp = 0;
        m_cUpgradeLevel = 1;
    }
};

/// <summary>
/// A dropped item on the ground: object id, template id, position, removal countdown in
/// milliseconds, grade and count.
/// </summary>
public class TDropedItem
{
    public Int32 m_nObjectID;              // 드랍 아이템 UID    
    public Int32 m_nTemplateID;           // 아이템 TID
    public TVector3 m_vCurrPos;             // 드랍된 지역의 좌표
    public Int32 m_nRemoveTimeMs;          // 아이템이 사라지기까지 남은 시간
    public SByte m_sbGrade;                 // 아이템 등급
    public Int16 m_sCount;                 // 아이템 수량

    /// <summary>
    /// m_sCount is not assigned here, so a new instance holds 0; Init sets it to 1.
    /// </summary>
    public TDropedItem()
    {
        m_nObjectID = 0;
        m_nTemplateID = 0;
        m_nRemoveTimeMs = 0;
        m_sbGrade = 0;
        m_vCurrPos = new TVector3();
    }

    public void Init()
    {
        m_nObjectID = 0;
        m_nTemplateID = 0;
        m_nRemoveTimeMs = 0;
        m_sbGrade = 0;
        m_vCurrPos.Init();
        m_sCount = 1;
    }
};

/// <summary> 보상 아이템 구조체 </summary>
public class TRewardItem
{
    /// <summary>
    /// Owner object id, template id, 16-bit count and grade; the constructor and Init write
    /// identical zeros.
    /// </summary>
    public Int32 m_nOwnerObejctID;          //--  누구한테
    public Int32 m_nTemplateID;           //--  어떤 아이템
    public Int16 m_sCount;                 //--  얼마나
    public SByte m_cGrade;

    public TRewardItem()
    {
        m_nOwnerObejctID = 0;
        m_nTemplateID = 0;
        m_sCount = 0;
        m_cGrade = 0;
    }

    public void Init()
    {
        m_nOwnerObejctID = 0;
        m_nTemplateID = 0;
        m_sCount = 0;
        m_cGrade = 0;
    }
};

public class TSkill
{
    /// <summary>
    /// A 32-bit field; the packing described in the existing comment is not done anywhere in this
    /// class.
    /// </summary>
    public Int32 m_nKeyID;  // * keyID(캐릭터 고유번호+직업번호+스킬번호)
    public SByte m_cSkillLevel;

    public TSkill()
    {
        m_nKeyID = 0;
        m_cSkillLevel = 0;
    }

    public void Init()
    {
        m_nKeyID = 0;
        m_cSkillLevel = 0;
    }
};

public class TSkillResult
{
    /// <summary>
    /// Target id and a 16-bit impact time for one skill application; the constructor and Init
    /// agree.
    /// </summary>
    public Int32 m_nTargetID;        // 대미지 입은 객체 아이디
    public Int16 m_sAttackImpactTime;   // 타격 해결시간

    public TSkillResult()
    {
        m_nTargetID = 0;
        m_sAttackImpactTime = 0;
    }

    public void Init()
    {
        m_nTargetID = 0;
        m_sAttackImpactTime = 0;
    }    
};

/// <summary> 버프 정보 </summary>
public class TBuff
{
    /// <summary>
    /// A 64-bit unique id alongside 32-bit template ids and remaining time, with the level and buff
    /// type as signed bytes.
    /// </summary>
    public Int64 m_llBuffUUID;
    public Int32 m_nStatusTID;
    public Int32 m_nTransposerTID;
    public Int32 m_nRemainTime;
    public SByte m_cLevel;
    public SByte m_cBuffType;

    public TBuff()
    {
        m_llBuffUUID = 0;
        m_nStatusTID = 0;
        m_nTransposerTID = 0;
        m_nRemainTime = 0;
        m_cLevel = 0;
        m_cBuffType = 0;
    }

    public void Init()
    {
        m_llBuffUUID = 0;
        m_nStatusTID = 0;
        m_nTransposerTID = 0;
        m_nRemainTime = 0;
        m_cLevel = 0;
        m_cBuffType = 0;
    }
};

/// <summary> 대미지 구조체 (대미지 입은 대상 아이디 리스트를 임의배열구조체리스트에 저장하기 위해 사용) </summary>
/// <remarks>
/// 기존 방식에서는 KillCount(킬세는 배열)와 Blow(몇타에 죽였는지는 임의길이배열)는 서버에서 계산한다고 볼 수 있으나
/// 이 배열에 저장된 정보는 클라이언트에 전달해줄 정보(m_nDamage)는 담고 있지 않아, 
/// 별도의 처리 및 관리를 요됨으로, ObjectID나 대미지를 함께 저장하여 한꺼번에 관리하기 위함
/// </remarks>
public class TDamage
{
    /// <summary>
    /// One damage entry, carrying the target, amount, damage type and combo position together so
    /// they can be handled as one record.
    /// </summary>
    public Int32 m_nTargetID;        //--  // DisplayDamage를 위해 몬스터 아이디를 가진다.
    public Int32 m_nDamage;          // 데미지
    public SByte m_cDamageType;
    /// <summary>
    /// As a signed byte, the combo count holds at most 127.
    /// </summary>
    public SByte m_cComboCount;      // 몇타째 맞고 있는건지 표기 (char == byte == ubyte == sbyte)

    public TDamage()
    {
        m_nTargetID = 0;
        m_nDamage = 0;
        m_cDamageType = 0;
        m_cComboCount = 0;
    }

    public void Init()
    {
        m_nTargetID = 0;
        m_nDamage = 0;
        m_cDamageType = 0;
        m_cComboCount = 0;
    }
};

/// <summary> 타겟대미지 구조체 (캐릭터/몬스터 대미지 적용 결과용) </summary>
/// <remarks>
/// 기존 방식에서는 KillCount(킬세는 배열)와 Blow(몇타에 죽였는지는 임의길이배열)는 서버에서 계산한다고 볼 수 있으나
/// 이 배열에 저장된 정보는 클라이언트에 전달해줄 정보(m_nDamage)는 담고 있지 않아, 
/// 별도의 처리 및 관리를 요됨으로, ObjectID나 대미지를 함께 저장하여 한꺼번에 관리하기 위함
/// </remarks>
public class TAttackResutl
{
    /// <summary>
    /// The result code is 16-bit; the target's remaining HP and the amount removed are separate
    /// fields that nothing here keeps consistent.
    /// </summary>
    public Int16 m_sResult;            // 실패 + 성공
    public Int32 m_nTargetID;          // Hit을 받은 Target의 ObjectID
    public Int32 m_nTargetHP;
    public Int32 m_nTargetDecHP;       // 감소된 피의 양
    public Int16 m_sAttackImpactTime;  // 타격 판정 시간

    public TAttackResutl()
    {
        m_sResult = 0;
        m_nTargetID = 0;
        m_nTargetHP = 0;
        m_nTargetDecHP = 0;
        m_sAttackImpactTime = 0;
    }

    public void Init()
    {
        m_sResult = 0;
        m_nTargetID = 0;
        m_nTargetHP = 0;
        m_nTargetDecHP = 0;
        m_sAttackImpactTime = 0;
    }
}

/// <summary> 퀵슬롯 </summary>
public class TQuickSlot
{
    /// <summary>
    /// The meaning of m_llValue depends on this type code. For example, type 0 stores a 64-bit item
    /// UUID, which is why m_llValue is a long and not an int.
    /// </summary>
    public SByte m_cType; // 0:아이템, 1:물약, 2:스킬
    public SByte m_cIndex;
    public long m_llValue; // 0:Item UUID, 1:Item Temple ID, 2~5 Skill 번호

    public TQuickSlot()
    {
        m_cType = 0;
        m_cIndex = 0;
        m_llValue = 0;
    }

    public void Init()
    {
        m_cType = 0;
        m_cIndex = 0;
        m_llValue = 0;
    }
};

/// <summary> QOS Token 보안 데이터 구조체 </summary>
public class TClientAuth
{
    /// <summary>
    /// The user id, password and IP strings are left null by the constructor and become
    /// string.Empty only after Init.
    /// </summary>
    public String m_strUserID;      // 사용자 ID
    public String m_strUserPW;      // 사용자 암호
    public Int64 m_i64LoginKey;     // 로그인 키
    /// <summary>
    /// HostID comes from the ProudNet namespace; HostID_None marks a record not yet tied to a
    /// connection.
    /// </summary>
    public HostID m_HostID;         // ProudNet host id
    public String m_strIP;          // 접속 IP

    public TClientAuth()
    {
        m_i64LoginKey = 0;
        m_HostID = HostID.HostID_None;
    }

    public void Init()
    {
        m_strUserID = string.Empty;
        m_strUserPW = string.Empty;
        m_i64LoginKey = 0;
        m_HostID = HostID.HostID_None;
        m_strIP = string.Empty;
    }
};

/// <summary> 사용자 인증 요청 구조체 </summary>
public class TAuthRequest : TClientAuth
{
    public string m_strDeviceID;
    public int m_nOsCode;
    public int m_nTopVersion;       
	public string m_strAppID;		

    /// <summary>
    /// The base TClientAuth constructor runs first and already sets m_i64LoginKey and m_HostID to
    /// these same values. m_strDeviceID and m_strAppID stay null until Init.
    /// </summary>
    public TAuthRequest()
    {
        m_i64LoginKey = 0;
        m_HostID = HostID.HostID_None;
        m_nOsCode = 0;
        m_nTopVersion = 0;        
    }

    /// <summary>
    /// Declared without override, so it hides TClientAuth.Init instead of replacing it; calling
    /// Init through a TClientAuth reference runs only the base version and leaves the device, OS,
    /// version and app fields untouched.
    /// </summary>
    public void Init()
    {
        m_strUserID = string.Empty;
        m_strUserPW = string.Empty;
        m_i64LoginKey = 0;
        m_HostID = HostID.HostID_None;
        m_strIP = string.Empty;        
        m_strDeviceID = string.Empty;
        m_nOsCode = 0;
        m_nTopVersion = 0;
		m_strAppID = string.Empty;
    }
};

/// <summary> 사용자 인증 결과 구조체 </summary>
public class TAuthResult : TClientAuth
{
    /// <summary>
    /// Result fields are added to the base credentials; m_strTempID and m_strBlockEndDay are left
    /// null by the constructor.
    /// </summary>
    public Int32 m_nResult;     // 사용자 인증 결과값
    public Int64 m_llGUID;      // 사용자 고유번호
    public Int32 m_nAuthToken;  // 사용자 인증 토큰
	public Int32 m_nNoticeCount;   // 처음 입장 시 아직 입장하지 않은 신규공지 개수 보냄
    public string m_strTempID;
    public Int32 m_nBlockDay;
    public string m_strBlockEndDay;

    public TAuthResult()
    {
        m_i64LoginKey = 0;
        m_HostID = HostID.HostID_None;
        m_nResult = 0;
        m_llGUID = 0;
        m_nAuthToken = 0;
		m_nNoticeCount = 0;
        m_nBlockDay = 0;
    }

    /// <summary>
    /// Like TAuthRequest.Init, this hides the base method, so only a call through a TAuthResult
    /// reference also resets the result, GUID, token, notice, temp id and block fields.
    /// </summary>
    public void Init()
    {
        m_strUserID = string.Empty;
        m_strUserPW = string.Empty;
        m_i64LoginKey = 0;
        m_HostID = HostID.HostID_None;
        m_strIP = string.Empty;
        m_nResult = 0;
        m_llGUID = 0;
        m_nAuthToken = 0;
		m_nNoticeCount = 0;
        m_strTempID = string.Empty;
        m_nBlockDay = 0;
        m_strBlockEndDay = string.Empty;
    }
};

public class TCyronexAuthInfo
{
    /// <summary>
    /// An authentication record that holds its own GUID and token fields, does not derive from
    /// TClientAuth, and adds a platform code and two platform strings that stay null until Init.
    /// </summary>
    public Int64 m_llGUID;      // 사용자 고유번호
    public Int32 m_nAuthToken;  // 사용자 인증 토큰
    public Int32 m_nPlatformCode;
    public String m_strPlatformUserID;
    public String m_strPlatformViewDomain;

    public TCyronexAuthInfo()
    {
        m_llGUID = 0;
        m_nAuthToken = 0;
        m_nPlatformCode = 0;
    }

    public void Init()
    {
        m_llGUID = 0;
        m_nAuthToken = 0;
        m_nPlatformCode = 0;
        m_strPlatformUserID = string.Empty;
        m_strPlatformViewDomain = string.Empty;
    }
};

/// <summary> 게임서버 구조체 </summary>
/// <remarks>
/// 각각의 마스터서버는 게임서버의 구조체를 가진다.
/// </remarks>
public class TGameServer
{
    // 개별 게임서버의 ID값 (게임서버의 ID)
    public Int16 m_sGameServerIndex;
    // 접속 가능상 상태(방이 여유분 5% 정도이면 여유롭다고 판단하여 하나로 통합, 50% 정도이면 보통, 이상이면 여유가 없는 상태)
    public Int16 m_sNoofClient;          

    /// 게임서버IP및 포트번호
    public String m_strIP;
    /// <summary>
    /// The port is an Int32; m_strIP beside it is assigned by neither the constructor nor Init.
    /// </summary>
    public Int32 m_nPort;      

    /// <summary>
    /// Zeroes the index, client count and port; m_strIP stays null on a new instance.
    /// </summary>
    public TGameServer()
    {
        m_sGameServerIndex = 0;
        m_sNoofClient = 0;
        m_nPort = 0;
    }

    /// <summary>
    /// Resets the same three numbers as the constructor and leaves m_strIP holding whatever string
    /// it had before.
    /// </summary>
    public void Init()
    {
        m_sGameServerIndex = 0;
        m_sNoofClient = 0;
        m_nPort = 0;
    }
};

/// <summary> 서버 구조체 </summary>
public class TServer
{
    /// <summary>
    /// One master server with its index, mode and name, plus the game servers listed under it;
    /// m_strServerName is never assigned by this class.
    /// </summary>
    public Int16 m_sMasterServerIndex;  // 마스터 서버의 고유 번호
    public Int16 m_sMasterServerMode;   // 마스터 서버 타입 (개발서버/ 인증서버/실서버) 
    public String m_strServerName;      // 서버 이름

    public List<TGameServer> m_vecGameServer;   // 게임 서버

    public TServer() 
    {
        m_sMasterServerIndex = 0;
        m_sMasterServerMode = 0;
        m_vecGameServer = new List<TGameServer>();
    }

    /// <summary>
    /// Clears the game server list without resetting its TGameServer entries, so any references
    /// held elsewhere keep their old values.
    /// </summary>
    public void Init() 
    {
        m_sMasterServerIndex = 0;
        m_sMasterServerMode = 0;

        m_vecGameServer.Clear();
    }
};

/// <summary> 포인트 구조체 (최고/이번주 포인트 배열용) </summary>
public class TPoint
{
    /// <summary>
    /// A stage template id and point value pair; TCharacterTotalInfo keeps two separate lists of
    /// these, for weekly and top points.
    /// </summary>
    public Int32 m_nStageTID;
    public Int32 m_nPoint;

    public TPoint()
    {
        m_nStageTID = 0;
        m_nPoint = 0;
    }

    public void Init()
    {
        m_nStageTID = 0;
        m_nPoint = 0;
    }
};

/// <summary> 친구 구조체 (친구 유저 ID배열용) </summary>
public class TKaTokFriend
{
    /// <summary>
    /// A 64-bit user id plus a message-block flag; the constructor and Init write the same values.
    /// </summary>
    public Int64 m_llUserID;            // 친구 CheckConnect 체크시 사용
    public bool m_bMessageBlock;        // 쪽지보내기 금지설정

    public TKaTokFriend()
    {
        m_llUserID = 0;
        m_bMessageBlock = false;
    }

    public void Init()
    {
        m_llUserID = 0;
        m_bMessageBlock = false;
    }
};

/// <summary> 친구 기본 구조체 (플레이어의 Id만 저장) </summary>
public class TFriendBase
{
    /// <summary>
    /// A friend keyed by string user id. The constructor leaves m_strUserID null; Init sets it to
    /// string.Empty.
    /// </summary>
    public String m_strUserID;
    public bool m_bMessageBlock;        // 쪽지보내기 금지설정

    public TFriendBase()
    {
        m_bMessageBlock = false;
    }

    public void Init()
    {
        m_strUserID = string.Empty;
        m_bMessageBlock = false;
    }
};

/// <summary> 캐릭터 친구 정보 (Client에 전달되어 보여줄 정보 저장용) </summary>
public class TBuddy
{
    /// <summary>
    /// Friend details sent for display. The two strings are null after construction and empty after
    /// Init.
    /// </summary>
    public String m_strUserID;
    public String m_strNickname;
    public SByte m_cLevel;
    public SByte m_cJobID;
    public SByte m_cLastConnectDay;     // 마지막 접속이후 지난 일 수
    public SByte m_cStatus;             // 친구상태 (접속, 로비, 던젼플레이 중)
    public int m_nRemainSendHeartTime;  // Send 하트를 보낼 수 있는 시간
    public Boolean m_bIsConnect;        //--  접속여부.
    public bool m_bMessageBlock;        // 쪽지보내기 금지설정
    public int m_nPoint;
    /// <summary>
    /// Not assigned by the constructor, so a new instance holds false, while Init sets true.
    /// </summary>
    public bool m_bProfilePicture;
    public TBuddy()
    {
        m_cLevel = 0;
        m_cJobID = 0;
        m_cLastConnectDay = 0;
        m_cStatus = 0;

        m_nRemainSendHeartTime = 0;
        m_bIsConnect = false;
        m_bMessageBlock = false;
        m_nPoint = 0;
    }

    public void Init()
    {
        m_strUserID = string.Empty;
        m_strNickname = string.Empty;
        m_cLevel = 0;
        m_cJobID = 0;
        m_cLastConnectDay = 0;
        m_cStatus = 0;

        m_nRemainSendHeartTime = 0;
        m_bIsConnect = false;
        m_bMessageBlock = false;
        m_nPoint = 0;
        m_bProfilePicture = true;
    }
};

/// <summary> 좋아요 보내고 받기 구조체 (유저간 좋아요 보내기/받기용) </summary>
public class TFriendScore
{
    /// <summary>
    /// A nickname and point count pair; the nickname stays null until Init.
    /// </summary>
    public String m_strNickname;
    public Int32 m_nPoint;

    public TFriendScore()
    {
        m_nPoint = 0;
    }

    public void Init()
    {
        m_strNickname = string.Empty;
        m_nPoint = 0;
    }
};

/// <summary> 보유 해피아이템개수 구조체(유저간 해피아이템 보내기/받기용) </summary>
public class TBuffItem
{
    /// <summary>
    /// An item template id with a 16-bit count, stored in TClientData.m_vecBuffItem.
    /// </summary>
    public Int32 m_nItemTID;
    public Int16 m_sItemCount;

    public TBuffItem()
    {
        m_nItemTID = 0;
        m_sItemCount = 0;
    }

    public void Init()
    {
        m_nItemTID = 0;
        m_sItemCount = 0;
    }
};

/// <summary> 캐릭터 Data 구조체 </summary>
public class TCharacterData
{
    /// <summary>
    /// Core character fields plus a list of appearance template ids, which is created once and
    /// cleared in place by Init.
    /// </summary>
    public SByte m_cClassID;
    public SByte m_cJobID;
    public Int32 m_nExp;
    public Int16 m_sTopStage;
    public Int16 m_sTopTheme;

    public List<TAppearenceData> m_vecAppearence;

    public TCharacterData() 
    {
        m_cClassID = 0;
        m_cJobID = 0;
        m_vecAppearence = new List<TAppearenceData>();
        m_nExp = 0;
        m_sTopStage = 0;
        m_sTopTheme = 0;
    }

    public void Init() 
    {
        m_cClassID = 0;
        m_cJobID = 0;
        m_vecAppearence.Clear();
        m_nExp = 0;
        m_sTopStage = 0;
        m_sTopTheme = 0;
    }    
};

/// <summary> 캐릭터 Data 확장 구조체 (CharacterData구조체 + ObjectData구조체 + HostId) </summary>
/// <remarks>
/// 기존의 CharacterInfo나 Character구조체를 대체함 
/// 제작편의를 위하여 CharacterData구조체에 Objectdata 구조체를 추가하여 해당 구조체로 수정 (zonemanager role관련 메서드들 때문)
/// </remarks>
public class TCharacterDataEx
{
    /// <summary>
    /// Connection id for the character, starting at HostID_None after both the constructor and
    /// Init.
    /// </summary>
    public HostID m_nHostID;
    public TCharacterData m_CharacterData;
    public TObjectData m_ObjectData;

    /// <summary>
    /// Creates the character data and object data halves once; Init resets both in place, so
    /// references to either half survive a reset.
    /// </summary>
    public TCharacterDataEx() 
    {
        m_CharacterData = new TCharacterData();
        m_ObjectData = new TObjectData();
        m_nHostID = HostID.HostID_None;
    }

    public void Init()
    {
        m_CharacterData.Init();
        m_ObjectData.Init();
        m_nHostID = HostID.HostID_None;
    }
};

/// <summary> 캐릭터 토탈정보 </summary>
/// <remarks>
/// CharacterDay(직렬화) +  EquipItem + SkillBuff + QuickSlot
/// </remarks>
public class TCharacterTotalInfo
{
    /// <summary>
    /// A 64-bit character serial number. The remaining fields are an extended character record and
    /// five lists, all owned by this instance.
    /// </summary>
    public Int64 m_nCharSN;
    public TCharacterDataEx m_CharacterDataEx;
    public List<TItem> m_vecEquipItem;
    public List<TSkill> m_vecAllSkill;
    public List<TQuickSlot> m_vecQuickSlot;
    public List<TPoint> m_vecWeekPoint;
    public List<TPoint> m_vecTopPoint;

    public TCharacterTotalInfo() 
    {
        m_nCharSN = 0;
        m_CharacterDataEx = new TCharacterDataEx();
        m_vecEquipItem = new List<TItem>();
        m_vecAllSkill = new List<TSkill>();
        m_vecQuickSlot = new List<TQuickSlot>();
        m_vecWeekPoint = new List<TPoint>();
        m_vecTopPoint = new List<TPoint>();
    }

    /// <summary>
    /// Cascades into TCharacterDataEx.Init, which in turn resets TCharacterData and TObjectData.
    /// The five lists are cleared without resetting their elements.
    /// </summary>
    public void Init() 
    {
        m_nCharSN = 0;
        m_CharacterDataEx.Init();
        m_vecEquipItem.Clear();
        m_vecAllSkill.Clear();
        m_vecQuickSlot.Clear();
        m_vecWeekPoint.Clear();
        m_vecTopPoint.Clear();
    }
};

/// <summary> Client Data 구조체 </summary>
public class TClientData 
{
    /// <summary>
    /// Account-level data: currencies, hearts, flags, counters and tutorial markers. The nickname
    /// and user id stay null after construction and become empty only through Init.
    /// </summary>
    public String m_strNickname;                // 유저 닉네임
    public String m_strUserID;                  // userid
    public SByte m_cPlatFormCode;				// 플랫폼 코드
    public Int32 m_nGold;                       // 골드
    public Int32 m_nGem;                        // 젬
    public Int16 m_sHeart;                      // 하트
    public Int16 m_sRaidTicket;                 // 레이드 티켓
    public Int32 m_nRemainAddHeartTime;         // 하트 회복을 위한 남은 시간
    public Int16 m_sPostHeartNum;               // 우편함 하트의 수
    public Int64 m_snLastConnectCharID;         // 마지막에 접속한 케릭터 UID

    public Boolean m_bMessageBlock;             // 쪽지보내기 금지설정.
    public bool m_bFirstAttendance;             // 첫 출석 여부
    public SByte m_cAttendanceDays;             // 출석 일수
    public Int32 m_nInviteNum;                  // 초대한 횟수 (현재 사용하지 않음)
    public Int16 m_sFriendPoint;                // 좋아요 갯수(Total)
    public Int16 m_sRemainFriendPointToday;     // 남은 좋아요 보내기 횟수 (하루 5회)
    public Int32 m_nFriendNum;                  // 좋아요 요청한 친구 수(현재 사용하지 않음)
    public SByte m_cUserType;                   // 0: 웹보드, 1: 카카오톡, 2: 위투게더, 3: Naver
    public SByte m_cTutorialDungeon;                // 던전 전투 튜토리얼 확인확인(0:진행X, 1:진행)
    public SByte m_cTutorialReady;                // 게임준비 튜토리얼 확인확인(0:진행X, 1:진행)
    public SByte m_cTutorialStore;                // 스토어 튜토리얼 확인확인(0:진행X, 1:진행)
    public SByte m_cTutorialSkill;                // 무공 튜토리얼 확인확인(0:진행X, 1:진행)
    public SByte m_cTutorialInven;                // 인벤토리 튜토리얼 확인확인(0:진행X, 1:진행)
    public SByte m_cRemainInviteNumToday;       // 오늘 남은 초대횟수 (현재 사용하지 않음)
    public SByte m_cRemainSendHeartNumToday;    // 오늘 남은 하트선물 띄우는 수(하트 우편함 Num-10)
    public SByte m_cRemainNoteNumToday;         // 오늘 남은 쪽지 보내는 수 (하루 5회)
    public SByte m_cReview;                     // Naver 리뷰 남기기 기프티콘 1회 지급
    /// <summary>
    /// Left false by the constructor and set true by Init, so a new and a reset instance differ
    /// here.
    /// </summary>
    public bool m_bProfilePicture;              // 카카오톡 조합형 프로필
    public Boolean m_bPresentBlock;             // 선물하기 금지설정.

    public List<TBuffItem> m_vecBuffItem;       // 보유 해피아이템

    /// <summary>
    /// Assigns every numeric and flag field except m_bProfilePicture, and allocates the buff item
    /// list that Init later clears.
    /// </summary>
    public TClientData()
    {
        m_cPlatFormCode = 0;
        m_nGold = 0;
        m_nGem = 0;
        m_sHeart = 0;
        m_sRaidTicket = 0;
        m_nRemainAddHeartTime = 0;
        m_sPostHeartNum = 0;
        m_snLastConnectCharID = 0;
        m_bMessageBlock = false;
        m_bFirstAttendance = false;
        m_cAttendanceDays = 0;
        m_nInviteNum = 0;
        m_sFriendPoint = 0;
        m_sRemainFriendPointToday = 0;
        m_nFriendNum = 0;
        m_cUserType = 0;
        m_cTutorialDungeon = 0;
        m_cTutorialReady = 0;
        m_cTutorialStore = 0;
        m_cTutorialSkill = 0;
        m_cTutorialInven = 0;
        m_cRemainInviteNumToday = 0;
        m_cRemainSendHeartNumToday = 0;
        m_cRemainNoteNumToday = 0;
        m_cReview = 0;
        m_bPresentBlock = false;
        m_vecBuffItem = new List<TBuffItem>();      
    }

    public void Init() 
    {
        m_strNickname = string.Empty;
        m_strUserID = string.Empty;
        m_cPlatFormCode = 0;
        m_nGold = 0;
        m_nGem = 0;
        m_sHeart = 0;
        m_sRaidTicket = 0;
        m_nRemainAddHeartTime = 0;
        m_sPostHeartNum = 0;
        m_snLastConnectCharID = 0;
        m_bMessageBlock = false;
        m_bFirstAttendance = false;
        m_cAttendanceDays = 0;
        m_nInviteNum = 0;
        m_sFriendPoint = 0;
        m_sRemainFriendPointToday = 0;
        m_nFriendNum = 0;
        m_cUserType = 0;
        m_cTutorialDungeon = 0;
        m_cTutorialReady = 0;
        m_cTutorialStore = 0;
        m_cTutorialSkill = 0;
        m_cTutorialInven = 0;
        m_cRemainInviteNumToday = 0;
        m_cRemainSendHeartNumToday = 0;
        m_cRemainNoteNumToday = 0;
        m_cReview = 0;
        m_bProfilePicture = true;
        m_bPresentBlock = false;
        m_vecBuffItem.Clear();        
    }
};

/// <summary> Client 구조체 </summary>
/// <remaks> 하나의 게임계정에 해당하는 정보(게임계정, 캐릭터보유개수, 캐릭터정보, 게임중 착용하고 있는 Buf들) </remaks>
public class TClient
{      
    /// <summary>
    /// Created once by the constructor; Init resets it in place through TClientData.Init.
    /// </summary>
    public TClientData m_ClientData;                //--  capsul 자료구조 (유저정보를 담고있다.)               
    public List<TCharacterTotalInfo> m_vecCharacter;   // 캐릭터
    public List<TItem> m_vecBagItem;                // 인벤토리에 보관되어 있는 아이템
    
    public TClient()
    {
        m_ClientData = new TClientData();
        m_vecCharacter = new List<TCharacterTotalInfo>();
        m_vecBagItem = new List<TItem>();
    }

	/// <summary>
	/// Resets account data in place, then empties the character and bag lists without calling Init
	/// on their entries.
	/// </summary>
	public void Init() 
	{
        m_ClientData.Init();
        m_vecCharacter.Clear();
        m_vecBagItem.Clear();
    }    
};

/// <summary> 하트 우편발송 정보 구조체 (발송 번호, 발송 시간, 발송 닉네임) </summary>
public class THeartPostInfo
{

    /// <summary>
    /// One heart mail entry: a 64-bit id, sender nickname, remaining days and heart type. The
    /// constructor leaves the nickname null and the type at its default 0.
    /// </summary>
    public Int64 m_llHeartUUID;
    public String m_strSendNick;
    public SByte m_cRemainDay;                  // 남은 사용기한
    public SByte m_cHeartType; //  하트 타입 : 오는하트 = 0 / 보낸하트 = 1

    public THeartPostInfo()
    {
        m_llHeartUUID = 0;
        m_cRemainDay = 0;
    }

    public void Init()
    {
        m_llHeartUUID = 0;
        m_strSendNick = string.Empty;
        m_cRemainDay = 0;
        m_cHeartType = 0;
    }
};

/// <summary> 맵 이벤트 보상 정보</summary>
public class TMapEventReward
{
    /// <summary>
    /// A reward type code with a template id and a 16-bit count; the constructor and Init agree.
    /// </summary>
    public Int16 m_sRewardType; //아이템, Exp, Gold, Gem, 
    public Int32 m_nRewardTID;
    public Int16 m_sRewardCount;

    public TMapEventReward()
    {
        m_sRewardType = 0;
        m_nRewardTID = 0;
        m_sRewardCount = 0;
    }

    public void Init()
    {
        m_sRewardType = 0;
        m_nRewardTID = 0;
        m_sRewardCount = 0;
    }
};

/// <summary>
/// Buyer identity fields plus signature and signed-data strings. The four strings stay null until
/// Init, and no code here checks the signature.
/// </summary>
public class TBuyerInfo
{
    public string m_strUserID;
    public int m_nPlatformCode;
    public long m_llGUID;
    public string m_strNickname;
    public string m_strSignature;
    public string m_strSignedData;

    public TBuyerInfo()
    {
        m_nPlatformCode = 0;
        m_llGUID = 0;
    }

    public void Init()
    {
        m_strUserID = string.Empty;
        m_nPlatformCode = 0;
        m_llGUID = 0;
        m_strNickname = string.Empty;
        m_strSignature = string.Empty;
        m_strSignedData = string.Empty;
    }
};

/// <summary> 피버 적용 조건 구조체 </summary>
public class TFeverCondition
{
    /// <summary>
    /// Pairs a combo count threshold with the fever points it grants, both 16-bit.
    /// </summary>
    public Int16 m_sComboCondition;         // 피버 적용 조건 Combo Count
    public Int16 m_sFeverPoint;              // 피버 증가 값
    
    public TFeverCondition()
    {
        m_sComboCondition = 0;
        m_sFeverPoint = 0;
    }

    public void Init()
    {
        m_sComboCondition = 0;
        m_sFeverPoint = 0;
    }
};

/// <summary> 피버 Template 구조체 </summary>
public class TFeverTemplate
{
    /// <summary>
    /// Fever template id as a signed byte, with a maximum point value, conditions, a status
    /// template id and a 16-bit reduction value. The condition list is created once and cleared by
    /// Init.
    /// </summary>
    public SByte m_cFeverTID;               // Fever Template ID
    public Int32 m_nMaxFeverPoint;          // 최대 피버 포인트
    public List<TFeverCondition> m_vecFeverCondition;   // 피버 적용 조건
    public Int32 m_nStatusTID;              // 버프 StatusTID
    public Int16 m_sFeverReduce;             // 매초 감소 포인트
    
    public TFeverTemplate()
    {
        m_cFeverTID = 0;
        m_nMaxFeverPoint = 0;
        m_vecFeverCondition = new List<TFeverCondition>();
        m_nStatusTID = 0;
        m_sFeverReduce = 0;
    }

    public void Init()
    {
        m_cFeverTID = 0;
        m_nMaxFeverPoint = 0;
        m_vecFeverCondition.Clear();
        m_nStatusTID = 0;
        m_sFeverReduce = 0;
    }
};

/// <summary> 스테이지 결과 점수 구조체 </summary>
public class TResultPoint
{
    /// <summary>
    /// Four separate point fields; nothing here computes m_nTotalPoint from the other three, so
    /// each must be set on its own.
    /// </summary>
    public Int32 m_nTotalPoint;             // 총 스코어 점수
    public Int32 m_nMobPoint;                // 몬스터 처치 점수
    public Int32 m_nClearTimePoint;          // 클리어 시간 점수
    public Int32 m_nLevelBounsPoint;         // Level 점수

    public TResultPoint()
    {
        m_nTotalPoint = 0;
        m_nMobPoint = 0;
        m_nClearTimePoint = 0;
        m_nLevelBounsPoint = 0;
    }

    public void Init()
    {
        m_nTotalPoint = 0;
        m_nMobPoint = 0;
        m_nClearTimePoint = 0;
        m_nLevelBounsPoint = 0;
    }
};

public class TStageCoolTime
{
    /// <summary>
    /// A stage template id paired with a remaining time value; both start at zero.
    /// </summary>
    public Int32 m_nStageTID;
    public Int32 m_nRemainTime;

    public TStageCoolTime()
    {
        m_nStageTID = 0;
        m_nRemainTime = 0;
    }
   
    public void Init()
    {
        m_nStageTID = 0;
        m_nRemainTime = 0;
    }    
};

/// <summary> EventDB 구조체  </summary>
public class TEventDB
{
    /// <summary>
    /// An event definition with a title, a master server index, 16-bit ratio fields, double begin
    /// and end dates, and signed-byte day and hour bounds.
    /// </summary>
    public Int32 m_nEventID;
    public String m_strTitle;
    public Int16 m_sMasterServerIndex;
    public Int16 m_sExpRatio;
    public Int16 m_sNpcDropRatio;
    public Int16 m_sStageDropRatio;
    public Int16 m_sItemUpgradeExp;
    public Int16 m_sPartyExp;
    public double m_dBeginDate;
    public double m_dEndDate;
    public SByte m_cDayBegin;
    public SByte m_cDayEnd;
    public SByte m_cDayBeginHour;
    public SByte m_cDayEndHour;
    public SByte m_cWeekBeginHour;
    public SByte m_cWeekEndHour;

    public TEventDB() 
    {
        m_nEventID = 0;
        m_sMasterServerIndex = 0;

        m_sExpRatio = 0;
        m_sNpcDropRatio = 0;
        m_sStageDropRatio = 0;
        m_sItemUpgradeExp = 0;
        m_sPartyExp = 0;

        // 0.0f is a float literal widened to the double fields; the stored value is 0.
        m_dBeginDate = 0.0f;
        m_dEndDate = 0.0f;

        m_cDayBegin = 0;
        m_cDayEnd = 0;
        m_cDayBeginHour = 0;
        m_cDayEndHour = 0;

        m_cWeekBeginHour = 0;
        m_cWeekEndHour = 0;
    }

    public void Init()
    {
        m_nEventID = 0;
        m_strTitle = string.Empty;
        m_sMasterServerIndex = 0;

        m_sExpRatio = 0;
        m_sNpcDropRatio = 0;
        m_sStageDropRatio = 0;
        m_sItemUpgradeExp = 0;
        m_sPartyExp = 0;

        m_dBeginDate = 0.0f;
        m_dEndDate = 0.0f;

        m_cDayBegin = 0;
        m_cDayEnd = 0;
        m_cDayBeginHour = 0;
        m_cDayEndHour = 0;

        m_cWeekBeginHour = 0;
        m_cWeekEndHour = 0;
    }
};

/// <summary> EventBuff 구조체  </summary>
public class TEventBuff
{
    /// <summary>
    /// Holds the event id and the four ratio values that TEventDB also carries, without the date
    /// and hour window.
    /// </summary>
    public Int32 m_nEventID;
    public Int16 m_sExpRatio;
    public Int16 m_sNpcDropRatio;
    public Int16 m_sStageDropRatio;
    public Int16 m_sItemUpgradeExp;

    public TEventBuff() 
    {
        m_nEventID = 0;
        m_sExpRatio = 0;
        m_sNpcDropRatio = 0;
        m_sStageDropRatio = 0;
        m_sItemUpgradeExp = 0;
    }

    public void Init()
    {
        m_nEventID = 0;
        m_sExpRatio = 0;
        m_sNpcDropRatio = 0;
        m_sStageDropRatio = 0;
        m_sItemUpgradeExp = 0;
    }
};

public class TNoticeBase
{
    public SByte m_cNoticeType;
    public string m_strContents;

    /// <summary>
    /// The empty constructor leaves m_strContents null and the type at 0, and this class has no
    /// Init to reset them.
    /// </summary>
    public TNoticeBase()
    {
       
    }
};

/// <summary> 공지 구조체  </summary>
public class TNotice
{
    /// <summary>
    /// Dates and update time are doubles, set to 0 by both the constructor and Init; the contents
    /// string stays null until Init.
    /// </summary>
    public Int32 m_nNoticeID;
    public SByte m_cNoticeType;
    public double m_dBeginDate;
    public double m_dEndDate;
    public double m_dUpdateTime;
    public string m_strContents;

    public TNotice() 
    {
        m_nNoticeID = 0;
        m_cNoticeType = 0;
        m_dBeginDate = 0;
        m_dEndDate = 0;
        m_dUpdateTime = 0;
    }

    public void Init()
    {
        m_nNoticeID = 0;
        m_cNoticeType = 0;
        m_dBeginDate = 0;
        m_dEndDate = 0;
        m_dUpdateTime = 0;
        m_strContents = string.Empty;
    }
};

/// <summary> 쪽지 구조체 </summary>
public class TNote
{
    /// <summary>
    /// A note with sender, read and item-receive flags, an attached item and a message. The send
    /// time is a string, unlike the double date fields elsewhere, and all four strings stay null
    /// until Init.
    /// </summary>
    public Int64 m_llNoteIndex;
    public String m_strSendUserNick;
    public SByte m_cSendUserType; // 0: 개발자, 1: GM
    public String m_strSendTime;
    public Boolean m_bReadState;
    public Int32 m_nItemTID;
    public Int32 m_nItemCount;
    public Boolean m_bItemReceiveState;
    public String m_strSendMessage;

    public TNote()
    {
        m_llNoteIndex = 0;
        m_cSendUserType = 0;
        m_bReadState = false;
        m_nItemTID = 0;
        m_nItemCount = 0;
        m_bItemReceiveState = false;
    }

    public void Init()
    {
        m_llNoteIndex = 0;
        m_strSendUserNick = string.Empty;
        m_cSendUserType = 0;
        m_strSendTime = string.Empty;
        m_bReadState = false;
        m_nItemTID = 0;
        m_nItemCount = 0;
        m_bItemReceiveState = false;
        m_strSendMessage = string.Empty;
    }
};

/// <summary> 카카오톡 Push Template 구조체  </summary>
public class TKAKAOPushString
{
    /// <summary>
    /// A type code with title and body strings; the strings are null after construction and empty
    /// after Init.
    /// </summary>
    public SByte    m_cType;
    public String   m_strTitle;
    public String   m_strString;

    public TKAKAOPushString() 
    {
        m_cType = 0;
    }

    public void Init()
    {
        m_cType = 0;
        m_strTitle = string.Empty;
        m_strString = string.Empty;
    }
};

/// <summary> iOS 구매 확인 체크용 구조체 </summary>
public class TiOSPurchase
{
    /// <summary>
    /// Two receipt strings, both null after the empty constructor and set to string.Empty by Init.
    /// </summary>
    public string m_strReceiptData;
    public string m_strReceiptDataEncoded;
    public TiOSPurchase()
    {
    }

    public void Init()
    {
        m_strReceiptData = string.Empty;
        m_strReceiptDataEncoded = string.Empty;
    }
}
