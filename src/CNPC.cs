/*
 * Runs the client-side AI for a monster NPC, built from its mob template, an aggro tracker, an AI
 * state machine and skill combos taken from template tables. CreateAI builds the FSM from the
 * template's AI script ID, makes this NPC its owner and loads the skill combos. Update then ticks
 * aggro, the FSM and the skill groups, but only while the scene, zone and party conditions allow.
 * SetupSkillCombo or SetupSkillStandup pick the current skill, which CanAttack and Attack then
 * read. The direction helpers plan movement, and Idle, Gesture, Jump, Move and Attack turn
 * decisions into messages pushed to the owner's client FSM manager.
 */
using UnityEngine;
using System.Collections.Generic;


public class CNPC : TNPC
{
    public CNPC()
    {
        Init();
    }

    /// <summary>
    /// Teardown: releases every skill group, clears the dictionary and then sets it to null.
    /// Update, SetupSkillCombo and the other dictionary readers must not run after this call. The
    /// FSM and mob template references are left in place.
    /// </summary>
    public void Release()
    {
        aggro = null;
        currFSMMsg = null;
        m_NPCData = null;

        m_CurrFSMMsg = null;

        foreach (KeyValuePair<int, CSkillDataGroup> item in m_Dict_Skill_Group)
        {
            item.Value.Release();
        }
        m_Dict_Skill_Group.Clear();
        m_Dict_Skill_Group = null;
    }

    #region Properties
    /// <summary>
    /// Template for this mob. CreateAI and every name, type and probability getter below read it
    /// without a null check, so it must be assigned first.
    /// </summary>
    public Mob_BaseData mobTemplate
    {
        get
        {
            return m_MobTemplate;
        }
        set
        {
            m_MobTemplate = value;
        }
    }

    public Stage_DifficultyData stageDifficultyTemplate
    {
        get
        {
            return m_Stage_DifficultyDatae;
        }
        set
        {
            m_Stage_DifficultyDatae = value;
        }
    }

    public CAggro aggro
    {
        get
        {
            return m_Aggro;
        }
        set
        {
            m_Aggro = value;
        }
    }

    public CFSM fsm
    {
        get
        {
            return m_FSM;
        }
        set
        {
            m_FSM = value;
        }
    }

    public CFSMMsg currFSMMsg
    {
        get
        {
            return m_CurrFSMMsg;
        }
        set
        {
            m_CurrFSMMsg = value;
        }
    }
    #endregion

    /// <summary>
    /// Calls the inherited Start before initialising the NPC data object. Both run from the
    /// constructor.
    /// </summary>
    public void Init()
    {
        Start();
        m_NPCData.Init();
    }

    /// <summary>
    /// Queues the message on the AI state machine. Until CreateAI has set fsm, the message is
    /// dropped.
    /// </summary>
    public override void PushFSMMsg(CFSMMsg msg)
    {
        if (fsm != null)
        {
            fsm.AddFSMMsg(msg);
        }
    }

    /// <summary>
    /// Attack results go only to the current state, and only when that state is the attack state.
    /// In any other state, or with no FSM, the message is discarded.
    /// </summary>
    public override void PushAttakResultMsg(CFSMMsg msg)
    {
        if (fsm != null)
        {
            CState state = fsm.currState;
            if (state != null && state.stateID == FSM_STATE.FSM_STATE_ID_ATTACK)
            {
                state.AddAttackResultMsg(msg);
            }
        }
    }

    #region Skill
    /// <summary>
    /// The currently selected skill combo, set by SetupSkillCombo or SetupSkillStandup and read by
    /// CanAttack and Attack. It stays null until one of them succeeds.
    /// </summary>
    public CSkillData skillData
    {
        get
        {
            return m_SkillData;
        }
    }

    /// <summary>
    /// The stand-up combo (active sub-type 26) found by LoadSkillAniGroupData, or null if the mob
    /// has none.
    /// </summary>
    public CSkillData skillData_Standup
    {
        get
        {
            return m_SkillData_Standup;
        }
    }

    /// <summary>
    /// Adds one skill unit to a combo. Animation time adds up along the chain, divided by playback
    /// speed: a 1.2 s animation at speed 2 adds 0.6 s. The attack area is filled only once per
    /// combo, by the first unit that has either a bullet template or a non-negative attack
    /// distance. Later units only add time and join skillUnitList.
    /// </summary>
    private void SetupAttackAniData(Character_SkillData value, CSkillData aniData)
    {
        Animation_BaseData val_Animdata = Animation_BaseDataManager.instance.GetTemplateData(templateID, value.int_AniGroupTID);
        if (val_Animdata != null)
        {
            aniData.totalTime += (val_Animdata.float_TotalTime / value.float_AnimationSpeed);
        }

        if (!aniData.attackMaterial.m_bIsSetup)
        {
            // A bullet template takes precedence: reach and width come from the bullet's maximums,
            // the angle fields are zeroed, and the height band runs from the start height to 10
            // units above it.
            Character_BulletData bulletData = Character_BulletDataManager.instance.GetTemplateData(value.int_BulletTID);
            if (bulletData != null)
            {
                aniData.attackMaterial.m_bIsSetup = true;
                aniData.attackMaterial.m_fAtkAngle = 0;

                aniData.attackMaterial.m_fAtkAngleDistance = 0;
                aniData.attackMaterial.m_fAtkDistance = bulletData.float_MaxDistance;
                aniData.attackMaterial.m_fAtkRange = bulletData.float_MaxRange;
                aniData.attackMaterial.m_fAtkHeight_S = bulletData.float_MaxHeight_Start;
                aniData.attackMaterial.m_fAtkHeight_E = bulletData.float_MaxHeight_Start + 10f;
                // These are warnings only; the values are kept even when reach or width is zero or
                // less.
                if ((aniData.attackMaterial.m_fAtkAngleDistance + aniData.attackMaterial.m_fAtkDistance) <= 0)
                {
                    Util.DebugLogWarning("Attack Distance is 0 - " + GetNickName());
                }

                if (aniData.attackMaterial.m_fAtkRange <= 0)
                {
                    Util.DebugLogWarning("Attack Range is 0 - " + GetNickName());
                }
            }
            else if (value.float_AttackDistance >= 0f)
            {
                // Without a bullet, the unit's own attack values are used, each offset by this
                // NPC's matching atkDistance, atkRange and height values. A negative attack angle
                // zeroes the angle distance.
                aniData.attackMaterial.m_bIsSetup = true;
                aniData.attackMaterial.m_fAtkAngle = value.int_AttackAngle;

                aniData.attackMaterial.m_fAtkAngleDistance = value.float_AttackAngleDistance;
                if (value.int_AttackAngle < 0)
                {
                    aniData.attackMaterial.m_fAtkAngleDistance = 0f;
                }
                aniData.attackMaterial.m_fAtkDistance = value.float_AttackDistance + atkDistance;
                aniData.attackMaterial.m_fAtkRange = value.float_AttackRange + atkRange;
                aniData.attackMaterial.m_fAtkHeight_S = value.float_AttackHeight_S + atkHeight_S;
                aniData.attackMaterial.m_fAtkHeight_E = value.float_AttackHeight_E + atkHeight_E;
                if ((aniData.attackMaterial.m_fAtkAngleDistance + aniData.attackMaterial.m_fAtkDistance) <= 0)
                {
                    Util.DebugLogWarning("Attack Distance is 0 - " + GetNickName());
                }

                if (aniData.attackMaterial.m_fAtkRange <= 0)
                {
                    Util.DebugLogWarning("Attack Range is 0 - " + GetNickName());
                }
            }
        }

        // Every unit is appended, whether or not it filled the attack area.
        aniData.skillUnitList.Add(value);
    }

    /// <summary>
    /// Builds the skill combos for this NPC's templateID. Each entry with a sequence number other
    /// than -1 starts a combo that follows int_NextSkillTID until it reaches -1 or a missing
    /// template, so a three-link chain yields one CSkillData with three units. templateID must
    /// already be set; CreateAI calls this method.
    /// </summary>
    public void LoadSkillAniGroupData()
    {
        List<Character_SkillData> skilldataList = Character_SkillDataManager.instance.GetTemplateDataOfJobID(templateID);
        if (skilldataList == null)
        {
            return;
        }

        foreach (Character_SkillData val_SkillData in skilldataList)
        {
            // Any sound ID other than -1 is queued for loading, even for entries that are skipped
            // later.
            if (val_SkillData.int_SoundTID_01 != -1)
            {
                SoundMgr.instance.AddLoadSoundID(val_SkillData.int_SoundTID_01);
            }

            if (val_SkillData.int_SoundTID_02 != -1)
            {
                SoundMgr.instance.AddLoadSoundID(val_SkillData.int_SoundTID_02);
            }

            if (val_SkillData.int_SoundTID_03 != -1)
            {
                SoundMgr.instance.AddLoadSoundID(val_SkillData.int_SoundTID_03);
            }

            if (val_SkillData.int_SequenceNum != -1)
            {
                // Entries with a negative skill group ID are kept only if they are the active
                // sub-type 26 stand-up skill.
                if ((val_SkillData.int_SkillType != SKILL_TYPE.ACTIVE || val_SkillData.int_SkillSubType != SKILL_SUB_TYPE.SUB_TYPE_26) && val_SkillData.short_SkillGroupTID < 0)
                {
                    continue;
                }

                CSkillData skillData = new CSkillData();
                SetupAttackAniData(val_SkillData, skillData);
                int nextSkillTID = val_SkillData.int_NextSkillTID;
                while (nextSkillTID != -1)
                {
                    Character_SkillData nextSkillData = Character_SkillDataManager.instance.GetTemplateData(nextSkillTID);
                    if (nextSkillData == null)
                    {
                        break;
                    }
                    SetupAttackAniData(nextSkillData, skillData);
                    nextSkillTID = nextSkillData.int_NextSkillTID;
                }

                // Stand-up combos are kept apart from the groups, and if there are several, the
                // last one wins. All other combos are grouped by skill group ID, and a group is
                // created on first use.
                if (skillData.GetSkillType() == SKILL_TYPE.ACTIVE && skillData.GetSkillSubType() == SKILL_SUB_TYPE.SUB_TYPE_26)
                {
                    m_SkillData_Standup = skillData;
                }
                else if (m_Dict_Skill_Group.ContainsKey(skillData.GetSkillGroupID()))
                {
                    m_Dict_Skill_Group[skillData.GetSkillGroupID()].skillList.Add(skillData);
                }
                else
                {
                    CSkillDataGroup dg = new CSkillDataGroup();
                    dg.skillList.Add(skillData);
                    m_Dict_Skill_Group.Add(skillData.GetSkillGroupID(), dg);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Ticks the AI only when the scene manager state is None, an FSM exists, and this client runs
    /// AI for the zone. That means always in towns and, in dungeons, only for the dungeon master,
    /// and in both cases only once the zone is ready and AI running is enabled. Aggro updates
    /// before the FSM, and skill groups update last.
    /// </summary>
    public override void Update()
    {
        if (GameSceneManager.instance.GetCurrentStateMode() != GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_None)
        {
            return;
        }

        if (fsm != null)
        {
            Zone_BaseData.ZoneType zonetype = MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType;
            if (zonetype == Zone_BaseData.ZoneType.Town || (zonetype == Zone_BaseData.ZoneType.Dungeon && PartyMgr.instance.IsIamDungeonMaster()))
            {
                if (PartyMgr.instance.IsZoneReadyToRun() && CAIEventManager.instance.GetAIRunState())
                {
                    aggro.Update();
                    fsm.Update();

                    foreach (KeyValuePair<int, CSkillDataGroup> item in m_Dict_Skill_Group)
                    {
                        item.Value.Update();
                    }
                }
            }
        }
    }

    /// <summary>
    /// This getter and the ones below read mobTemplate directly.
    /// </summary>
    public override string GetNickName()
    {
        return mobTemplate.text_MobName;
    }

    public override string GetPrefabName()
    {
        return mobTemplate.text_MobPrefabName;
    }

    public override string GetModePrefabName()
    {
        return mobTemplate.text_ModePrefabName;
    }

    public override string GetAIPrefabName()
    {
        return mobTemplate.text_AiPrefabName;
    }

    public override string GetFaceAtlasName()
    {
        return mobTemplate.text_MobFaceAtlasName;
    }

    public override int GetKind()
    {
        return (int)mobTemplate.int_MobKind;
    }

    public override MOB_TYPE_DEF GetMobType()
    {
        return (MOB_TYPE_DEF)mobTemplate.int_MobType;
    }

    public override MOB_SUB_TYPE_DEF GetMobSubType()
    {
        return (MOB_SUB_TYPE_DEF)mobTemplate.int_MobSubType;
    }

    public override float GetStandDelayTime()
    {
        return mobTemplate.float_StandDelayTime;
    }

    /// <summary>
    /// Creates the FSM for the template's AI script, makes this NPC the owner of both the FSM and
    /// the aggro tracker, then loads the skill combos. mobTemplate and templateID must already be
    /// set.
    /// </summary>
    public override void CreateAI()
    {
        fsm = CFSMCreator.CreateFSM(mobTemplate.int_AIScriptID);
        if (fsm == null)
        {
            Debug.LogError("AI Created falied - " + mobTemplate.int_AIScriptID);
        }
        fsm.ownerNPC = this;
        aggro.ownerNPC = this;
        LoadSkillAniGroupData();
    }

    /// <summary>
    /// Checks the current skill's reach on the two ground axes separately, not by straight-line
    /// distance. Example: reach 3, angle distance 1 and radius 0.5 accept an X gap of up to 4.5,
    /// and range 2 accepts a Z gap of up to 1.5. Returns false if no skill is selected.
    /// </summary>
    public bool CanAttack(Vector3 TargetPos, float fRadius)
    {
        Vector3 curOwnerPos = this.currPos;
        if (skillData == null)
        {
            Util.DebugLogWarning("SkillData not setup");
            return false;
        }

        // For bullet skills, a roll of 99 or 100 out of 0..100 (2 in 101) passes regardless of
        // distance.
        if (skillData.GetBulletTID() > 0 && Random.Range(0, 101) > 98)
        {
            return true;
        }

        float fDist = TargetPos.x - curOwnerPos.x;
        //공격 거리
        if (Mathf.Abs(fDist) > skillData.attackMaterial.m_fAtkDistance + skillData.attackMaterial.m_fAtkAngleDistance + fRadius)
        {
            return false;
        }

        fDist = TargetPos.z - curOwnerPos.z;
        //공격 범위
        if (Mathf.Abs(fDist) > (skillData.attackMaterial.m_fAtkRange/2) + fRadius)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Picks a patrol step from the template's PatrolRange. An X range of zero or less limits the
    /// step to up or down, and a Z range of zero or less limits it to left or right. Otherwise one
    /// of four directions is drawn, with a distance uniform from 0 to that axis's range.
    /// </summary>
    public Vector3 GetAlertDir(out float fRealDist, out AngleType moveDir)
    {
        float fMaxX = mobTemplate.PatrolRange.x;
        float fMaxZ = mobTemplate.PatrolRange.z;
        // This is a default only; every branch below overwrites it.
        fRealDist = fMaxX;;

        moveDir = AngleType.eLeft;
        if (fMaxX <= 0)
        {
            fRealDist = Random.Range(0, fMaxZ);
            AngleType[] dirZList = { AngleType.eUp, AngleType.eDown };
            int nIndex = Random.Range(0, 2);
            moveDir = dirZList[nIndex];
        }
        else if (fMaxZ <= 0)
        {
            fRealDist = Random.Range(0, fMaxX);
            AngleType[] dirXList = { AngleType.eLeft, AngleType.eRight };
            int nIndex = Random.Range(0, 2);
            moveDir = dirXList[nIndex];
        }
        else
        {
            AngleType[] dirList = { AngleType.eLeft, AngleType.eUp, AngleType.eRight, AngleType.eDown };
            int nIndex = Random.Range(0, 4);
            moveDir = dirList[nIndex];
            if (dirList[nIndex] == AngleType.eLeft || dirList[nIndex] == AngleType.eRight)
            {
                fRealDist = Random.Range(0, fMaxX);
            }
            else
            {
                fRealDist = Random.Range(0, fMaxZ);
            }
        }
        Vector3 resultDir = MathfEx.AngleTypeToDirection(moveDir);
        return resultDir;
    }

    /// <summary>
    /// Returns a random one of eight directions other than collDir, at the full fDist. Six random
    /// swaps mix the list, and since at most one entry equals collDir, the first or second entry is
    /// always returned. moveDir starts as the owner's current direction.
    /// </summary>
    public Vector3 GetRandomDir(float fDist, out float fRealDist, out AngleType moveDir)
    {
        //이동 방향을 정한다
        fRealDist = fDist;
        AngleType[] dirList = { 
            AngleType.eLeft
        ,   AngleType.eLeftUp
        ,   AngleType.eUp
        ,   AngleType.eRightUp
        ,   AngleType.eRight
        ,   AngleType.eRightDown
        ,   AngleType.eDown
        ,   AngleType.eLeftDown
        };

        for (int i = 0; i < 6; ++i)
        {
            int nindex1 = Random.Range(0, 8);
            int nindex2 = Random.Range(0, 8);
            AngleType temp = dirList[nindex1];
            dirList[nindex1] = dirList[nindex2];
            dirList[nindex2] = temp;
        }

        moveDir = this.GetOwnerRuntimeObjectData().directionType;
        for (int i = 0; i < 8; ++i)
        {
            if (dirList[i] == collDir)
            {
                continue;
            }

            fRealDist = fDist;
            Vector3 resultDir = MathfEx.AngleTypeToDirection(dirList[i]);
            moveDir = dirList[i];
            return resultDir;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// After a collision, the step is at right angles to it: a left or right collision yields up or
    /// down, and an up or down collision yields left or right. The continue inside the inner switch
    /// moves on to the next loop entry. Look direction changes only for left or right results;
    /// otherwise the owner's current look direction is kept.
    /// </summary>
    private Vector3 GetDir_To_Approach_Target_After_Collision(float fDist, out float fRealDist, out LookDirections lookDir, out AngleType moveDir)
    {
        //이동 방향을 정한다
        fRealDist = fDist;
        AngleType[] dirList = { 
            AngleType.eLeft
        ,   AngleType.eRight
        ,   AngleType.eUp
        ,   AngleType.eDown
        };

        for (int i = 0; i < 4; ++i)
        {
            int nindex1 = Random.Range(0, 4);
            int nindex2 = Random.Range(0, 4);
            AngleType temp = dirList[nindex1];
            dirList[nindex1] = dirList[nindex2];
            dirList[nindex2] = temp;
        }

        moveDir = this.GetOwnerRuntimeObjectData().directionType;
        lookDir = this.GetOwnerRuntimeObjectData().lookDirection;
        for (int i = 0; i < 4; ++i)
        {
            if (dirList[i] == collDir)
            {
                continue;
            }

            switch (collDir)
            {
                case AngleType.eLeft:
                case AngleType.eRight:
                    switch (dirList[i])
                    {
                        case AngleType.eLeft:
                        case AngleType.eRight:
                            continue;
                    }
                break;

                case AngleType.eUp:
                case AngleType.eDown:
                    switch (dirList[i])
                    {
                        case AngleType.eUp:
                        case AngleType.eDown:
                            continue;
                    }
                break;
            }

            fRealDist = fDist;
            Vector3 resultDir = MathfEx.AngleTypeToDirection(dirList[i]);
            switch (dirList[i])
            {
                case AngleType.eLeft:
                    lookDir = LookDirections.eLeft;
                    break;
                case AngleType.eRight:
                    lookDir = LookDirections.eRight;
                    break;
            }
            moveDir = dirList[i];
            return resultDir;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Plans one move toward the target. fStdDistX and fStdDistZ are the gaps to keep, widened by
    /// fRadius. While collDir is set, the collision helper decides the move instead. Each axis
    /// moves only if its gap reaches the kept distance.
    /// </summary>
    public Vector3 GetDir_To_Approach_Target(Vector3 TargetPos, float fRadius, float fDist, float fStdDistX, float fStdDistZ, out float fRealDist, out LookDirections lookDir, out AngleType moveDir)
    {
        fStdDistX += fRadius;
        fStdDistZ += fRadius;

        fRealDist = fDist;
        moveDir = this.GetOwnerRuntimeObjectData().directionType;
        lookDir = this.GetOwnerRuntimeObjectData().lookDirection;
        Vector3 curOwnerPos = this.currPos;

        if (collDir != AngleType.eNone)
        {
            return GetDir_To_Approach_Target_After_Collision(fDist, out fRealDist, out lookDir, out moveDir);
        }

        AngleType noneDir = AngleType.eNone;

        AngleType dirX = noneDir;
        float fDist_X = TargetPos.x - curOwnerPos.x;
        // Signs map as coded: an X gap of zero or more gives eLeft with look eLeft, otherwise
        // eRight; a Z gap of zero or more gives eDown, otherwise eUp.
        if (fDist_X >= 0f)
        {
            dirX = AngleType.eLeft;
            lookDir = LookDirections.eLeft;
        }
        else
        {
            dirX = AngleType.eRight;
            lookDir = LookDirections.eRight;
        }

        AngleType dirZ = noneDir;
        float fDist_Z = TargetPos.z - curOwnerPos.z;
        if (fDist_Z >= 0f)
        {
            dirZ = AngleType.eDown;
        }
        else if (fDist_Z < 0f)
        {
            dirZ = AngleType.eUp;
        }

        Vector3 vResultDir_X = MathfEx.AngleTypeToDirection(dirX);
        fDist_X = Mathf.Abs(fDist_X);
        // Example: an X gap of 10 with fStdDistX 3 and fRadius 1 (kept distance 4) moves 6 plus a
        // random 0 to 0.5.
        if (fDist_X >= fStdDistX)
        {
            float fGap_X = fDist_X - fStdDistX;
            fDist_X = fGap_X + Random.Range(0.0f, fRadius / 2);
        }
        else
        {
            fDist_X = 0f;
            vResultDir_X = Vector3.zero;
        }

        Vector3 vResultDir_Z = MathfEx.AngleTypeToDirection(dirZ);
        fDist_Z = Mathf.Abs(fDist_Z);
        if (fDist_Z >= fStdDistZ)
        {
            // Z movement overshoots or undershoots by up to half the kept distance: a gap of 8
            // with kept distance 4 moves between 6 and 10.
            float fGap_Z = Random.Range(-fStdDistZ / 2, fStdDistZ / 2);
            fDist_Z = fDist_Z + fGap_Z;
        }
        else
        {
            fDist_Z = 0f;
            vResultDir_Z = Vector3.zero;
        }

        // When both axes need movement, rolls of 90–99 move along X only, 80–89 along Z only, and
        // the remaining 80% move diagonally.
        if (fDist_X > 0 && fDist_Z > 0)
        {
            int nRange = Random.Range(0, 100);
            if (nRange >= 90)
            {
                //X방향 이동
                moveDir = dirX;
                fRealDist = fDist_X;
                return vResultDir_X;
            }
            else if (nRange >= 80 && nRange < 90)
            {
                //Z방향 이동
                moveDir = dirZ;
                fRealDist = fDist_Z;
                return vResultDir_Z;
            }

            AngleType moveXZDir = noneDir;
            if (dirX == AngleType.eLeft)
            {
                if (dirZ == AngleType.eUp)
                {
                    moveXZDir = AngleType.eLeftUp;
                }
                else
                {
                    moveXZDir = AngleType.eLeftDown;
                }
            }
            else
            {
                if (dirZ == AngleType.eUp)
                {
                    moveXZDir = AngleType.eRightUp;
                }
                else
                {
                    moveXZDir = AngleType.eRightDown;
                }
            }

            //대각방향 이동일경우는 X와 Y를 Cos45로
            float fMultDist = fDist_X;
            // For the comparison, the Z distance is divided by the terrain Z factor. Whichever of
            // X and scaled Z is larger is replaced by its own distance times Mathf.Cos(45f). The
            // step length is the square root of the sum of their squares.
            float fMultDist_Z = fDist_Z / Util.GetZFactorByTerrainResolution();
            if (fMultDist > fMultDist_Z)
            {
                fMultDist = fDist_X * Mathf.Cos(45f);
            }
            else
            {
                fMultDist_Z = fDist_Z * Mathf.Cos(45f);
            }


            Vector3 vResultDir_XZ = MathfEx.AngleTypeToDirection(moveXZDir);
            moveDir = moveXZDir;
            fRealDist = Mathf.Sqrt(fMultDist * fMultDist + fMultDist_Z * fMultDist_Z);
            return vResultDir_XZ;
        }

        //X방향 이동
        if (fDist_X > 0)
        {
            moveDir = dirX;
            fRealDist = fDist_X;
            return vResultDir_X;
        }

        //Z방향 이동
        if (fDist_Z > 0)
        {
            moveDir = dirZ;
            fRealDist = fDist_Z;
            return vResultDir_Z;
        }

        // Reached when both gaps are already within the kept distances.
        return GetRandomDir(fDist, out fRealDist, out moveDir);
    }
    
    /// <summary>
    /// Picks a skill from the group with a weighted roll of 1..100 over the shuffled list. Weights
    /// add up in list order, and a skill still cooling down is skipped but its weight still counts,
    /// so its share passes to the next ready skill. Example: with A at 30 (cooling) and B at 50, a
    /// roll of 20 selects B, and a roll of 90 selects nothing and returns false. An unknown group
    /// returns false.
    /// </summary>
    public bool SetupSkillCombo(short sSkillGroupTID)
    {
        if (!m_Dict_Skill_Group.ContainsKey(sSkillGroupTID))
        {
            return false;
        }

        List<CSkillData> listSkill = Util.ShuffleList<CSkillData>(m_Dict_Skill_Group[sSkillGroupTID].skillList);
        int nResultProbability = Random.Range(1, 101);
        int nCurrentProbability = 0;
        foreach(CSkillData val_skillData in listSkill)
        {
            nCurrentProbability += val_skillData.GetUseProbability();
            if (val_skillData.GetCoolDown() > 0 && val_skillData.coolTime > 0f)
            {
                continue;
            }
            else if (nResultProbability <= nCurrentProbability)
            {
                m_SkillData = val_skillData;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Uses group 01 when a 0..99 roll is below short_GroupProbability_01, otherwise group 02. A
    /// value of 70 picks group 01 70% of the time.
    /// </summary>
    public bool SetupSkillCombo()
    {
        short sSkillGroupTID = mobTemplate.short_SkillGroupTID_01;
        int nResultRandom = Random.Range(0, 100);
        if (nResultRandom >= mobTemplate.short_GroupProbability_01)
        {
            sSkillGroupTID = mobTemplate.short_SkillGroupTID_02;
        }

        return SetupSkillCombo(sSkillGroupTID);
    }

    /// <summary>
    /// Selects the stand-up skill when a 0..99 roll is below its use probability, so 100 always
    /// succeeds and 0 never does. A stand-up skill must exist.
    /// </summary>
    public bool SetupSkillStandup()
    {
        int nResult = Random.Range(0, 100);
        int nStandupProbability = this.skillData_Standup.GetUseProbability();
        if (nResult >= nStandupProbability)
        {
            return false;
        }

        m_SkillData = this.skillData_Standup;

        return true;
    }

    /// <summary>
    /// Gestures on rolls of 90–99 (10%), and only if the template's int_Gesture is positive;
    /// otherwise the NPC idles.
    /// </summary>
    public void IdleOrGesture(LookDirections lookDir)
    {
        int nGesture = Random.Range(0, 100);
        if (nGesture >= 90 && this.mobTemplate.int_Gesture > 0)
        {
            Gesture(lookDir);
        }
        else
        {
            Idle(lookDir);
        }
    }

    /// <summary>
    /// Idle, Gesture, Jump and Move each fill a complete ClientFsmMessage and push it immediately
    /// to the owner's client FSM manager.
    /// </summary>
    public void Idle(LookDirections lookDir)
    {
        ClientFsmMessage clientFsmMessage = new ClientFsmMessage();
        clientFsmMessage.m_ForceState = SUB_STATE_TYPE.SubState_IDLE;
        clientFsmMessage.m_Direction = AngleType.eNone;
        clientFsmMessage.m_LookDirection = lookDir;
        clientFsmMessage.m_PostureType = POSTURE_TYPE.Stand;
        clientFsmMessage.m_MoveMethod = MOVE_METHOD.eNone;
        clientFsmMessage.m_MoveType = MOVE_TYPE.Dash;
        clientFsmMessage.m_CommandType = COMMAND_TYPE.IDLE;
        clientFsmMessage.m_CollisionflagType = COLLISIONFLAG_TYPE.Above;
        clientFsmMessage.m_DamageforceType = DAMAGEFORCE_TYPE.NOT_USE;
        this.GetOwnerRuntimeObjectData().m_ClientFsmManager.PushImmediateFsmMessage(this.GetOwnerRuntimeObjectData(), clientFsmMessage);
    }

    public void Gesture(LookDirections lookDir)
    {
        ClientFsmMessage clientFsmMessage = new ClientFsmMessage();
        clientFsmMessage.m_ForceState = SUB_STATE_TYPE.SubState_GESTURING;
        clientFsmMessage.m_Direction = AngleType.eNone;
        clientFsmMessage.m_LookDirection = lookDir;
        clientFsmMessage.m_PostureType = POSTURE_TYPE.Stand;
        clientFsmMessage.m_MoveMethod = MOVE_METHOD.eNone;
        clientFsmMessage.m_MoveType = MOVE_TYPE.Dash;
        clientFsmMessage.m_CommandType = COMMAND_TYPE.GESTURING;
        clientFsmMessage.m_CollisionflagType = COLLISIONFLAG_TYPE.Above;
        clientFsmMessage.m_DamageforceType = DAMAGEFORCE_TYPE.NOT_USE;
        this.GetOwnerRuntimeObjectData().m_ClientFsmManager.PushImmediateFsmMessage(this.GetOwnerRuntimeObjectData(), clientFsmMessage);
    }

    /// <summary>
    /// A jump is sent as an idle command with the warp move method and newPos as the target
    /// position.
    /// </summary>
    public void Jump(LookDirections lookDir, Vector3 newPos)
    {
        ClientFsmMessage clientFsmMessage = new ClientFsmMessage();
        clientFsmMessage.m_ForceState = SUB_STATE_TYPE.SubState_IDLE;
        clientFsmMessage.m_Direction = AngleType.eNone;
        clientFsmMessage.m_LookDirection = lookDir;
        clientFsmMessage.m_PostureType = POSTURE_TYPE.Stand;
        clientFsmMessage.m_MoveMethod = MOVE_METHOD.eWarp;
        clientFsmMessage.m_MoveType = MOVE_TYPE.Dash;
        clientFsmMessage.m_CommandType = COMMAND_TYPE.IDLE;
        clientFsmMessage.m_CollisionflagType = COLLISIONFLAG_TYPE.Above;
        clientFsmMessage.m_DamageforceType = DAMAGEFORCE_TYPE.NOT_USE;
        clientFsmMessage.m_TargetPostion = newPos;
        this.GetOwnerRuntimeObjectData().m_ClientFsmManager.PushImmediateFsmMessage(this.GetOwnerRuntimeObjectData(), clientFsmMessage);
    }

    /// <summary>
    /// A move time of zero or less sends nothing and leaves collDir unchanged.
    /// </summary>
    public void Move(Vector3 dir, AngleType moveDir, LookDirections lookDir, float fMoveTime)
    {
        if (fMoveTime <= 0f)
        {
            return;
        }

        ClientFsmMessage clientFsmMessage = new ClientFsmMessage();
        clientFsmMessage.m_ForceState = SUB_STATE_TYPE.SubState_MOVE;
        clientFsmMessage.m_Direction = moveDir;
        clientFsmMessage.m_LookDirection = lookDir;
        clientFsmMessage.m_PostureType = POSTURE_TYPE.Stand;
        clientFsmMessage.m_MoveMethod = MOVE_METHOD.eDirection;
        clientFsmMessage.m_MoveType = MOVE_TYPE.Walk;
        clientFsmMessage.m_CommandType = COMMAND_TYPE.MOVE;
        clientFsmMessage.m_CollisionflagType = COLLISIONFLAG_TYPE.Above;
        clientFsmMessage.m_DamageforceType = DAMAGEFORCE_TYPE.NOT_USE;
        this.GetOwnerRuntimeObjectData().m_ClientFsmManager.PushImmediateFsmMessage(this.GetOwnerRuntimeObjectData(), clientFsmMessage);

        // Clearing collDir lets the next GetDir_To_Approach_Target call plan toward the target
        // again instead of around the collision.
        collDir = AngleType.eNone;
    }

    /// <summary>
    /// Sends the current skill as an attack, but a combo whose first unit is active sub-type 21 is
    /// sent as a skill state instead. A cooldown of zero or more sets coolTime, which
    /// SetupSkillCombo checks.
    /// </summary>
    public void Attack(LookDirections lookDir)
    {
        ClientFsmMessage clientFsmMessage = new ClientFsmMessage();
        clientFsmMessage.m_ForceState = SUB_STATE_TYPE.SubState_ATTACK;
        clientFsmMessage.m_CommandType = COMMAND_TYPE.ATTACK;
        if (skillData.skillUnitList.Count > 0 && skillData.skillUnitList[0].int_SkillType == SKILL_TYPE.ACTIVE && skillData.skillUnitList[0].int_SkillSubType == SKILL_SUB_TYPE.SUB_TYPE_21)
        {
            clientFsmMessage.m_ForceState = SUB_STATE_TYPE.SubState_SKILL;
            clientFsmMessage.m_CommandType = COMMAND_TYPE.SKILL;
        }
        clientFsmMessage.m_SkillTID = skillData.GetSkillTID();
        clientFsmMessage.m_LookDirection = lookDir;
        this.GetOwnerRuntimeObjectData().m_ClientFsmManager.PushImmediateFsmMessage(this.GetOwnerRuntimeObjectData(), clientFsmMessage);
        if (skillData.GetCoolDown() >= 0)
        {
            skillData.coolTime = skillData.GetCoolDown();
        }
    }

    /// <summary>
    /// Realigns the AI FSM with the client FSM. The listed action states put the AI in idle, the
    /// death state puts it in die, and any other state leaves it unchanged. The ID and the state
    /// object are set together, and if the target state is missing, neither is changed.
    /// </summary>
    public void ResetAIByClientFSM()
    {
        switch (this.GetOwnerRuntimeObjectData().m_ClientFsmManager.m_CurrentStateType)
        {
            case SUB_STATE_TYPE.SubState_IDLE:
            case SUB_STATE_TYPE.SubState_ATTACK:
            case SUB_STATE_TYPE.SubState_GESTURING:
            case SUB_STATE_TYPE.SubState_SKILL:
            case SUB_STATE_TYPE.SubState_JUMP:
            case SUB_STATE_TYPE.SubState_MOVE:
            case SUB_STATE_TYPE.SubState_HIT:
            case SUB_STATE_TYPE.SubState_APPEAR:
                {
                    CState state = fsm.GetState(FSM_STATE.FSM_STATE_ID_IDLE);
                    if (state != null)
                    {
                        fsm.currStateID = FSM_STATE.FSM_STATE_ID_IDLE;
                        fsm.currState = state;
                    }
                }
                break;
            case SUB_STATE_TYPE.SubState_DIE:
                {
                    CState state = fsm.GetState(FSM_STATE.FSM_STATE_ID_DIE);
                    if (state != null)
                    {
                        fsm.currStateID = FSM_STATE.FSM_STATE_ID_DIE;
                        fsm.currState = state;
                    }
                }
                break;
        }    
    }

    /// <summary>
    /// Prints only when the owner's AI debug flag is on.
    /// </summary>
    public void Log(string str)
    {
        if (GetOwnerRuntimeObjectData().m_bAIDebugMessage)
        {
            Util.DebugLog("NPC : " + GetNickName() + ", ID : " + id + " => " + str);
        }
    }

    #region Private
    /// <summary>
    /// m_Aggro and m_CurrFSMMsg exist from construction, while m_FSM stays null until CreateAI.
    /// </summary>
    private Mob_BaseData m_MobTemplate;
    private Stage_DifficultyData m_Stage_DifficultyDatae;
    private CFSM m_FSM;

    // AI Data
    private CAggro m_Aggro = new CAggro();

    private CFSMMsg m_CurrFSMMsg = new CFSMMsg();

    /// <summary>
    /// Skill groups keyed by skill group ID and filled by LoadSkillAniGroupData.
    /// </summary>
    private Dictionary<int, CSkillDataGroup> m_Dict_Skill_Group = new Dictionary<int, CSkillDataGroup>();
    public int[] arrayMobSkillGroupTID = new int[3] { 3, 4, 11 };
    private CSkillData m_SkillData;
    private CSkillData m_SkillData_Standup;
    #endregion
}
