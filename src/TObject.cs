/*
 * Holds one game object's data in a TObjectData and exposes it through properties. HP, MP, their
 * maxima and the four phy stats are stored XORed with a fixed key and unmasked on read.
 * CopyObjectData loads plain values through those setters, and GetObjectData returns a plain copy.
 * IsEnemy, IsEnemyForHit and IsOurTeam answer targeting questions from team IDs and prop kinds,
 * and the list methods scan ObjectMgr's objects around currPos. Virtual members return neutral
 * defaults for subclasses to override.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TObject
{
	private RuntimeObjectData m_OwnerRuntimeObjectData;

	private int m_nWrongHP;

	private int m_nWrongMaxHP;

	private int m_nWrongMP;

	private int m_nWrongMaxMP;

	protected TObjectData m_ObjectData = new TObjectData();

	private AngleType m_CollDir = AngleType.eNone;

	private float m_fComboInputAbleTime;

	private int m_nTargetIDForBuff;

	public int id
	{
		get
		{
			return this.m_ObjectData.m_nID;
		}
		set
		{
			this.m_ObjectData.m_nID = value;
		}
	}

	public OBJECT_TYPE_DEF type
	{
		get
		{
			// The id range picks the kind: 1 to 50000 are characters, 50001 to 100000 spawners,
			// 100001 to 200000 NPCs and 500001 to 800001 zone items, both ends inclusive. Zero,
			// negatives and gap ids such as 300000 give OBJECT_TYPE_NONE; for example, id 150000
			// is an NPC.
			if (this.id >= 1 && this.id <= 50000)
			{
				return OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR;
			}
			if (this.id >= 50001 && this.id <= 100000)
			{
				return OBJECT_TYPE_DEF.OBJECT_TYPE_SPAWNER;
			}
			if (this.id >= 100001 && this.id <= 200000)
			{
				return OBJECT_TYPE_DEF.OBJECT_TYPE_NPC;
			}
			if (this.id >= 500001 && this.id <= 800001)
			{
				return OBJECT_TYPE_DEF.OBJECT_TYPE_ZONE_ITEM;
			}
			return OBJECT_TYPE_DEF.OBJECT_TYPE_NONE;
		}
	}

	public int templateID
	{
		get
		{
			return this.m_ObjectData.m_nTemplateID;
		}
		set
		{
			this.m_ObjectData.m_nTemplateID = value;
		}
	}

	public int spawnerTID
	{
		get
		{
			return this.m_ObjectData.m_nSpawnerTID;
		}
		set
		{
			this.m_ObjectData.m_nSpawnerTID = value;
		}
	}

	public sbyte teamID
	{
		get
		{
			return this.m_ObjectData.m_cTeamID;
		}
		set
		{
			this.m_ObjectData.m_cTeamID = value;
		}
	}

	/// <summary>
	/// Key shared by hp, mp and their maxima; the stored fields only read back correctly while the
	/// same key masks and unmasks them.
	/// </summary>
	private int GetKEY4()
	{
		return 1196959635;
	}

	public int hp
	{
		get
		{
			// XORs the stored field with the key again; since (v ^ k) ^ k equals v, the plain
			// value comes back.
			int kEY = this.GetKEY4();
			int result = this.m_ObjectData.m_nHP ^ kEY;
			return result;
		}
		set
		{
			int kEY = this.GetKEY4();
			this.m_ObjectData.m_nHP = value;
			this.m_nWrongHP = value;
			this.m_ObjectData.m_nHP ^= kEY;
			// The clamp compares plain values. With maxHP 100, setting 150 gives 150 > 100, so the
			// field takes the already masked maxHP and the getter returns 100. maxHP must
			// therefore be set first, as CopyObjectData does.
			int num = this.m_ObjectData.m_nHP ^ kEY;
			int num2 = this.m_ObjectData.m_nMaxHP ^ kEY;
			if (num > num2)
			{
				this.m_ObjectData.m_nHP = this.m_ObjectData.m_nMaxHP;
			}
		}
	}

	public int maxHP
	{
		get
		{
			int kEY = this.GetKEY4();
			int result = this.m_ObjectData.m_nMaxHP ^ kEY;
			return result;
		}
		set
		{
			int kEY = this.GetKEY4();
			this.m_ObjectData.m_nMaxHP = value;
			this.m_nWrongMaxHP = value;
			this.m_ObjectData.m_nMaxHP ^= kEY;
		}
	}

	public int mp
	{
		get
		{
			int kEY = this.GetKEY4();
			int result = this.m_ObjectData.m_nMP ^ kEY;
			return result;
		}
		set
		{
			int kEY = this.GetKEY4();
			this.m_ObjectData.m_nMP = value;
			this.m_nWrongMP = value;
			this.m_ObjectData.m_nMP ^= kEY;
			// Same clamp as hp, against maxMP.
			int num = this.m_ObjectData.m_nMP ^ kEY;
			int num2 = this.m_ObjectData.m_nMaxMP ^ kEY;
			if (num > num2)
			{
				this.m_ObjectData.m_nMP = this.m_ObjectData.m_nMaxMP;
			}
		}
	}

	public int maxMP
	{
		get
		{
			int kEY = this.GetKEY4();
			int result = this.m_ObjectData.m_nMaxMP ^ kEY;
			return result;
		}
		set
		{
			int kEY = this.GetKEY4();
			this.m_ObjectData.m_nMaxMP = value;
			this.m_nWrongMaxMP = value;
			this.m_ObjectData.m_nMaxMP ^= kEY;
		}
	}

	public sbyte level
	{
		get
		{
			return this.m_ObjectData.m_cLevel;
		}
		set
		{
			this.m_ObjectData.m_cLevel = value;
		}
	}

	public Vector3 currPos
	{
		get
		{
			// Returns a new Vector3 built from the stored components, so changing the returned
			// value does not touch this object's data.
			return new Vector3(this.m_ObjectData.m_vCurrPos.x, this.m_ObjectData.m_vCurrPos.y, this.m_ObjectData.m_vCurrPos.z);
		}
		set
		{
			this.m_ObjectData.m_vCurrPos.x = value.x;
			this.m_ObjectData.m_vCurrPos.y = value.y;
			this.m_ObjectData.m_vCurrPos.z = value.z;
		}
	}

	public void SetCurrPos(TVector3 pos)
	{
		this.m_ObjectData.m_vCurrPos = pos;
	}

	public TVector3 GetCurrPos()
	{
		return this.m_ObjectData.m_vCurrPos;
	}

	public void SetDestPos(TVector3 pos)
	{
		this.m_ObjectData.m_vDestPos = pos;
	}

	public TVector3 GetDestPos()
	{
		return this.m_ObjectData.m_vDestPos;
	}

	public Vector3 destPos
	{
		get
		{
			return new Vector3(this.m_ObjectData.m_vDestPos.x, this.m_ObjectData.m_vDestPos.y, this.m_ObjectData.m_vDestPos.z);
		}
		set
		{
			this.m_ObjectData.m_vDestPos.x = value.x;
			this.m_ObjectData.m_vDestPos.y = value.y;
			this.m_ObjectData.m_vDestPos.z = value.z;
		}
	}

	public float speed
	{
		get
		{
			return this.m_ObjectData.m_fMoveSpd;
		}
		set
		{
			this.m_ObjectData.m_fMoveSpd = value;
		}
	}

	public sbyte ay
	{
		get
		{
			return this.m_ObjectData.m_cAY;
		}
		set
		{
			this.m_ObjectData.m_cAY = value;
		}
	}

	public sbyte dir
	{
		get
		{
			return this.m_ObjectData.m_cDir;
		}
		set
		{
			this.m_ObjectData.m_cDir = value;
		}
	}

	public int state
	{
		get
		{
			return this.m_ObjectData.m_nState;
		}
		set
		{
			this.m_ObjectData.m_nState = value;
		}
	}

	public int mode
	{
		get
		{
			return this.m_ObjectData.m_nMode;
		}
		set
		{
			this.m_ObjectData.m_nMode = value;
		}
	}

	/// <summary>
	/// Key for the four short phy stats, applied the same way as GetKEY4.
	/// </summary>
	private short GetKEY2()
	{
		return 9474;
	}

	public short phyAtk
	{
		get
		{
			// The compound ^= keeps the result a short, so the stored and returned values stay in
			// short range.
			short kEY = this.GetKEY2();
			short num = this.m_ObjectData.m_sPhyAtk;
			num ^= kEY;
			return num;
		}
		set
		{
			short kEY = this.GetKEY2();
			this.m_ObjectData.m_sPhyAtk = value;
			this.m_ObjectData.m_sPhyAtk ^= kEY;
		}
	}

	public short phyDef
	{
		get
		{
			short kEY = this.GetKEY2();
			short num = this.m_ObjectData.m_sPhyDef;
			num ^= kEY;
			return num;
		}
		set
		{
			short kEY = this.GetKEY2();
			this.m_ObjectData.m_sPhyDef = value;
			this.m_ObjectData.m_sPhyDef ^= kEY;
		}
	}

	public short phyCri
	{
		get
		{
			short kEY = this.GetKEY2();
			short num = this.m_ObjectData.m_sPhyCri;
			num ^= kEY;
			return num;
		}
		set
		{
			short kEY = this.GetKEY2();
			this.m_ObjectData.m_sPhyCri = value;
			this.m_ObjectData.m_sPhyCri ^= kEY;
		}
	}

	public short phyHit
	{
		get
		{
			short kEY = this.GetKEY2();
			short num = this.m_ObjectData.m_sPhyHit;
			num ^= kEY;
			return num;
		}
		set
		{
			short kEY = this.GetKEY2();
			this.m_ObjectData.m_sPhyHit = value;
			this.m_ObjectData.m_sPhyHit ^= kEY;
		}
	}

	/// <summary>
	/// Unlike the four phy stats, eva is stored as given.
	/// </summary>
	public short eva
	{
		get
		{
			return this.m_ObjectData.m_sEva;
		}
		set
		{
			this.m_ObjectData.m_sEva = value;
		}
	}

	public float maxMoveSpd
	{
		get
		{
			return this.m_ObjectData.m_fMaxSpd;
		}
		set
		{
			this.m_ObjectData.m_fMaxSpd = value;
		}
	}

	public float criRate
	{
		get
		{
			return this.m_ObjectData.m_fCriRate;
		}
		set
		{
			this.m_ObjectData.m_fCriRate = value;
		}
	}

	public float counterAddDmgRate
	{
		get
		{
			return this.m_ObjectData.m_fCounterAddDmgRate;
		}
		set
		{
			this.m_ObjectData.m_fCounterAddDmgRate = value;
		}
	}

	public float atkDistance
	{
		get
		{
			return this.m_ObjectData.m_fAtkDistance;
		}
		set
		{
			this.m_ObjectData.m_fAtkDistance = value;
		}
	}

	public float atkRange
	{
		get
		{
			return this.m_ObjectData.m_fAtkRange;
		}
		set
		{
			this.m_ObjectData.m_fAtkRange = value;
		}
	}

	public float atkHeight_S
	{
		get
		{
			return this.m_ObjectData.m_fAtkheight_S;
		}
		set
		{
			this.m_ObjectData.m_fAtkheight_S = value;
		}
	}

	public float atkHeight_E
	{
		get
		{
			return this.m_ObjectData.m_fAtkheight_E;
		}
		set
		{
			this.m_ObjectData.m_fAtkheight_E = value;
		}
	}

	public sbyte respawnType
	{
		get
		{
			return this.m_ObjectData.m_cRespawnType;
		}
		set
		{
			this.m_ObjectData.m_cRespawnType = value;
		}
	}

	public sbyte appearType
	{
		get
		{
			return this.m_ObjectData.m_cAppearType;
		}
		set
		{
			this.m_ObjectData.m_cAppearType = value;
		}
	}

	public AngleType collDir
	{
		get
		{
			return this.m_CollDir;
		}
		set
		{
			this.m_CollDir = value;
		}
	}

	public TObject()
	{
	}

	public void Start()
	{
		// Zeroes both positions before TObjectData.Init runs.
		this.currPos = Vector3.zero;
		this.destPos = Vector3.zero;
		this.m_ObjectData.Init();
	}

	public void End()
	{
		// After End, every property that reads m_ObjectData throws NullReferenceException, so End
		// must be the last call.
		this.m_ObjectData = null;
	}

	public virtual void Update()
	{
	}

	public RuntimeObjectData GetOwnerRuntimeObjectData()
	{
		return this.m_OwnerRuntimeObjectData;
	}

	public void SetOwnerRuntimeObjectData(RuntimeObjectData data)
	{
		this.m_OwnerRuntimeObjectData = data;
	}

	public virtual string GetNickName()
	{
		return string.Empty;
	}

	public virtual void SetNickName(string nickName)
	{
	}

	public virtual string GetPrefabName()
	{
		return string.Empty;
	}

	public virtual string GetModePrefabName()
	{
		return string.Empty;
	}

	public virtual string GetAIPrefabName()
	{
		return string.Empty;
	}

	public virtual string GetFaceAtlasName()
	{
		return string.Empty;
	}

	public virtual int GetKind()
	{
		return 0;
	}

	public virtual MOB_TYPE_DEF GetMobType()
	{
		return MOB_TYPE_DEF.MOB_TYPE_NONE;
	}

	public virtual MOB_SUB_TYPE_DEF GetMobSubType()
	{
		return MOB_SUB_TYPE_DEF.MOB_SUB_TYPE_NONE;
	}

	public virtual sbyte GetJobID()
	{
		return 0;
	}

	public virtual void SetJobID(sbyte cJobID)
	{
	}

	public virtual sbyte GetClassID()
	{
		return 0;
	}

	public virtual void SetClassID(sbyte cClassID)
	{
	}

	public virtual float GetStandDelayTime()
	{
		return 0f;
	}

	public virtual ITEM_SUB_TYPE_WEAPON GetCurrentWeaponType()
	{
		return ITEM_SUB_TYPE_WEAPON.NONE;
	}

	public virtual void SetCurrentWeaponType(ITEM_SUB_TYPE_WEAPON type)
	{
	}

	public virtual void CreateAI()
	{
	}

	public virtual bool IsMe()
	{
		return false;
	}

	public virtual void SetMe(bool me)
	{
	}

	public void SetObjectData(TObjectData data)
	{
		this.CopyObjectData(data);
	}

	public TObjectData GetObjectData()
	{
		// A temporary TObject copies this data through CopyObjectData, which sends the masked
		// fields through the setters a second time; the second XOR leaves the copy's maxHP, maxMP
		// and phy stats plain.
		TObject tObject = new TObject();
		tObject.SetObjectData(this.m_ObjectData);
		// hp and mp are then overwritten with the plain values read here, so the returned
		// TObjectData holds unmasked numbers that can be passed back to SetObjectData.
		tObject.m_ObjectData.m_nHP = this.hp;
		tObject.m_ObjectData.m_nMP = this.mp;
		return tObject.m_ObjectData;
	}

	/// <summary>
	/// Expects plain values in data. HP, MP, their maxima and the phy stats go through the setters
	/// so they get masked, and the rest is copied directly. The maxima are set before hp and mp so
	/// that the clamps compare against the new values.
	/// </summary>
	public void CopyObjectData(TObjectData data)
	{
		this.m_ObjectData.m_nID = data.m_nID;
		this.m_ObjectData.m_nTemplateID = data.m_nTemplateID;
		this.m_ObjectData.m_cTeamID = data.m_cTeamID;
		this.m_ObjectData.m_nState = data.m_nState;
		this.m_ObjectData.m_nMode = data.m_nMode;
		this.m_ObjectData.m_nSpawnerTID = data.m_nSpawnerTID;
		this.level = data.m_cLevel;
		this.speed = data.m_fMoveSpd;
		this.m_ObjectData.m_vCurrPos.x = data.m_vCurrPos.x;
		this.m_ObjectData.m_vCurrPos.y = data.m_vCurrPos.y;
		this.m_ObjectData.m_vCurrPos.z = data.m_vCurrPos.z;
		this.m_ObjectData.m_vDestPos.x = data.m_vDestPos.x;
		this.m_ObjectData.m_vDestPos.y = data.m_vDestPos.y;
		this.m_ObjectData.m_vDestPos.z = data.m_vDestPos.z;
		this.m_ObjectData.m_cAY = data.m_cAY;
		this.m_ObjectData.m_cDir = data.m_cDir;
		this.maxHP = data.m_nMaxHP;
		this.hp = data.m_nHP;
		this.maxMP = data.m_nMaxMP;
		this.mp = data.m_nMP;
		this.phyAtk = data.m_sPhyAtk;
		this.phyDef = data.m_sPhyDef;
		this.phyCri = data.m_sPhyCri;
		this.phyHit = data.m_sPhyHit;
		this.m_ObjectData.m_sEva = data.m_sEva;
		this.maxMoveSpd = data.m_fMaxSpd;
		this.criRate = data.m_fCriRate;
		this.counterAddDmgRate = data.m_fCounterAddDmgRate;
		this.atkDistance = data.m_fAtkDistance;
		this.atkRange = data.m_fAtkRange;
		this.atkHeight_S = data.m_fAtkheight_S;
		this.atkHeight_E = data.m_fAtkheight_E;
		this.m_ObjectData.m_cRespawnType = data.m_cRespawnType;
		this.m_ObjectData.m_cAppearType = data.m_cAppearType;
	}

	public virtual void PushFSMMsg(CFSMMsg msg)
	{
	}

	public virtual void PushAttakResultMsg(CFSMMsg msg)
	{
	}

	public virtual bool IsEnemy(TObject enemyObject)
	{
		// An object on team -1, 0 or 99 is never an enemy, and neither is anyone on this object's
		// team.
		switch (enemyObject.teamID)
		{
		case -1:
		case 0:
		case 99:
			return false;
		}
		if (enemyObject.teamID == this.teamID)
		{
			return false;
		}
		// A team-99 object also treats any object of the same id-range type as friendly, for
		// example two NPCs.
		if (this.teamID == 99 && this.type == enemyObject.type)
		{
			return false;
		}
		return true;
	}

	public void SetComboInputAbleTime(float fComboInputAbleTime)
	{
		this.m_fComboInputAbleTime = fComboInputAbleTime;
	}

	public float GetComboInputAbleTime()
	{
		return this.m_fComboInputAbleTime;
	}

	public virtual bool IsEnemyForHit(TObject enemyObject)
	{
		switch (enemyObject.teamID)
		{
		case -1:
		case 0:
		case 99:
			return false;
		}
		// Same-team objects can still be hit when they are breakable props; any other same-team
		// object cannot.
		if (enemyObject.teamID == this.teamID)
		{
			if (enemyObject.GetMobType() == MOB_TYPE_DEF.MOB_TYPE_PROP)
			{
				MOB_SUB_TYPE_DEF mobSubType = enemyObject.GetMobSubType();
				if (mobSubType == MOB_SUB_TYPE_DEF.MOB_SUB_TYPE_PROP_BREAKABLE || mobSubType == MOB_SUB_TYPE_DEF.MOB_SUB_TYPE_PROP_BREAKABLE_AND_COLLISION)
				{
					return true;
				}
			}
			return false;
		}
		// Props marked non-target are never hit, whatever their team.
		if (enemyObject.GetMobType() == MOB_TYPE_DEF.MOB_TYPE_PROP && enemyObject.GetMobSubType() == MOB_SUB_TYPE_DEF.MOB_SUB_TYPE_PROP_NON_TARGET)
		{
			return false;
		}
		// A team-99 attacker hits objects of its own type only when they are breakable props.
		if (this.teamID == 99 && this.type == enemyObject.type)
		{
			if (enemyObject.GetMobType() == MOB_TYPE_DEF.MOB_TYPE_PROP)
			{
				MOB_SUB_TYPE_DEF mobSubType = enemyObject.GetMobSubType();
				if (mobSubType != MOB_SUB_TYPE_DEF.MOB_SUB_TYPE_PROP_BREAKABLE && mobSubType != MOB_SUB_TYPE_DEF.MOB_SUB_TYPE_PROP_BREAKABLE_AND_COLLISION)
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Compares team IDs only, so unlike IsEnemy, teams -1, 0 and 99 each count as a team, and an
	/// object counts as on its own team.
	/// </summary>
	public virtual bool IsOurTeam(TObject enemyObject)
	{
		return enemyObject.teamID == this.teamID;
	}

	public void GetEnemyList(Vector3 Range, out List<ObjectInfo> List_Enemy, bool Dif_Value = false)
	{
		// Skips entries without runtime data or a TObject, objects IsEnemy rejects, team 72 and
		// objects whose FSM is in the die state, then tests range from currPos with
		// Util.CheckRange.
		List_Enemy = new List<ObjectInfo>();
		Vector3 vector = this.currPos;
		foreach (KeyValuePair<int, ObjectInfo> current in ObjectMgr.instance.objectInfo)
		{
			if (!(current.Value.runtimeObjectData == null))
			{
				if (!(current.Value.runtimeObjectData.tObject == null))
				{
					if (this.IsEnemy(current.Value.runtimeObjectData.tObject))
					{
						if (current.Value.runtimeObjectData.tObject.teamID != 72)
						{
							if (current.Value.runtimeObjectData.m_ClientFsmManager.m_CurrentStateType != SUB_STATE_TYPE.SubState_DIE)
							{
								if (!Dif_Value)
								{
									if (Util.CheckRange(vector, current.Value.position, Range))
									{
										List_Enemy.Add(current.Value);
									}
								}
								else
								{
									// With Dif_Value, the target counts if its centre or either z
									// edge, half its bounds depth away, is in range. Example: z 10
									// with depth 4 tests z 8, 10 and 12, and the break stops the
									// object from being added more than once.
									float num = current.Value.runtimeObjectData.bounds.size.z / 2f;
									float[] array = new float[]
									{
										current.Value.position.z - num,
										current.Value.position.z,
										current.Value.position.z + num
									};
									for (int i = 0; i < 3; i++)
									{
										Vector3 targetPos = new Vector3(current.Value.position.x, current.Value.position.y, array[i]);
										if (Util.CheckRange(vector, targetPos, Range))
										{
											List_Enemy.Add(current.Value);
											break;
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	public void GetFriendList(Vector3 Range, out List<ObjectInfo> List_Freind)
	{
		List_Freind = new List<ObjectInfo>();
		Vector3 vector = this.currPos;
		foreach (KeyValuePair<int, ObjectInfo> current in ObjectMgr.instance.objectInfo)
		{
			if (!(current.Value.runtimeObjectData == null))
			{
				if (!(current.Value.runtimeObjectData.tObject == null))
				{
					// Leaves out this object itself by id; team membership comes from IsOurTeam.
					if (current.Value.runtimeObjectData.tObject.id != this.id)
					{
						if (this.IsOurTeam(current.Value.runtimeObjectData.tObject))
						{
							if (Util.CheckRange(vector, current.Value.position, Range))
							{
								List_Freind.Add(current.Value);
							}
						}
					}
				}
			}
		}
	}

	public void GetAvatarList(Vector3 Range, out List<ObjectInfo> List_Avatar)
	{
		List_Avatar = new List<ObjectInfo>();
		Vector3 vector = this.currPos;
		foreach (KeyValuePair<int, ObjectInfo> current in ObjectMgr.instance.objectInfo)
		{
			if (!(current.Value.runtimeObjectData == null))
			{
				if (!(current.Value.runtimeObjectData.tObject == null))
				{
					if (current.Value.runtimeObjectData.tObject.id != this.id)
					{
						// Collects only objects whose id falls in the character range, whatever
						// their team.
						if (current.Value.runtimeObjectData.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR)
						{
							if (Util.CheckRange(vector, current.Value.position, Range))
							{
								List_Avatar.Add(current.Value);
							}
						}
					}
				}
			}
		}
	}

	public LookDirections CalcLookDirection(Vector3 TargetPos)
	{
		// A target with a greater x gives eLeft and a smaller x gives eRight. On equal x the
		// owner's current lookDirection is kept, which needs SetOwnerRuntimeObjectData to have
		// been called.
		if (this.currPos.x < TargetPos.x)
		{
			return LookDirections.eLeft;
		}
		if (this.currPos.x > TargetPos.x)
		{
			return LookDirections.eRight;
		}
		return this.GetOwnerRuntimeObjectData().lookDirection;
	}

	public int GetTargetIDForBuff()
	{
		return this.m_nTargetIDForBuff;
	}

	public void SetTargetIDForBuff(int nTargetIDForBuff)
	{
		this.m_nTargetIDForBuff = nTargetIDForBuff;
	}
}
