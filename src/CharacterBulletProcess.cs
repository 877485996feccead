using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One live bullet made by CharacterBulletManager.PlayBullet: it shows the bullet's effect (and
/// shadow), and when its impact time comes it strikes the objects in CollisionList with its base
/// attack skill through the owner's AttackProcess, then flags itself for deletion. The manager
/// fills the fields below, deletes the bullet once m_bDeleteFlag is set, and chains the next
/// bullet (m_NextBulletClose, m_fStartDelayTime).
/// </summary>
public class CharacterBulletProcess : MonoBehaviour
{
	public int m_nObjectID = -1;
	public GameObject m_EffectPrefabData = null;
	public Character_BulletData m_pTemplateData = null;
	public Character_SkillData m_pSkillTemplateData = null;
	public bool bIsDummyDraw = false;
	public RuntimeObjectData m_ROData = null;
	public Vector3 m_StartPos = Vector3.zero;
	public GameObject m_ShadowPrefab = null;

	// Attack box in world space.
	public Bounds m_PrevIntersection;
	// Object IDs (ObjectMgr keys) the bullet strikes.
	public List<int> CollisionList = new List<int>();

	public GameObject m_ActiveEffectData = null;
	public EffectPackage pEffectPackage = null;

	public bool m_bDeleteFlag = false;
	public bool m_NextBulletClose = false;
	public float m_fStartDelayTime = 0.0f;

	private float m_fStartTime = 0.0f;
	private bool m_bAttacked = false;

	/// <summary>
	/// Creates the bullet's effect from m_EffectPrefabData under this bullet's object, at Pos with
	/// Rot and Scale, and its shadow. Returns false when there is no prefab or parent, or the copy
	/// fails.
	/// </summary>
	public bool CreateEffectObject(GameObject pParent, Vector3 Pos, Quaternion Rot, Vector3 Scale, Character_BulletData pTemplateData)
	{
		m_fStartTime = Time.time;
		m_bAttacked = false;

		if (m_EffectPrefabData == null || pParent == null || pTemplateData == null)
			return false;

		m_ActiveEffectData = Instantiate(m_EffectPrefabData, Pos, Rot) as GameObject;
		if (m_ActiveEffectData == null)
			return false;

		m_ActiveEffectData.transform.parent = transform;
		m_ActiveEffectData.transform.localScale = Scale;
		pEffectPackage = m_ActiveEffectData.GetComponent<EffectPackage>();

		if (m_ShadowPrefab != null && pTemplateData.float_ShadowSize_X > 0.0f)
		{
			GameObject shadow = Instantiate(m_ShadowPrefab, Pos, Quaternion.identity) as GameObject;
			if (shadow != null)
			{
				shadow.transform.parent = m_ActiveEffectData.transform;
				shadow.transform.localScale = new Vector3(pTemplateData.float_ShadowSize_X, pTemplateData.float_ShadowSize_Y, pTemplateData.float_ShadowSize_Z);
			}
		}

		// The attack box is drawn as a plain cube, as AttackProcess draws its boxes.
		if (bIsDummyDraw)
		{
			GameObject box = GameObject.CreatePrimitive(PrimitiveType.Cube);
			box.transform.parent = transform;
			box.transform.position = m_PrevIntersection.center;
			box.transform.localScale = m_PrevIntersection.size;
		}

		return true;
	}

	/// <summary>
	/// Tells whether the bullet can strike target: as an enemy it may hit (PVPCollide is set when
	/// that enemy is a player character), or as a target of the skill's buff (Target).
	/// </summary>
	public bool ConfirmAttackProcess(RuntimeObjectData target, ref bool PVPCollide, ref BUFF_TARGET Target)
	{
		Target = BUFF_TARGET.NOT_USE;
		PVPCollide = false;

		if (target == null || target.tObject == null || m_ROData == null || m_ROData.tObject == null || m_ROData.m_AttackProcess == null || m_pSkillTemplateData == null)
			return false;

		bool bHitAble = m_ROData.m_AttackProcess.CheckHitAbleType(m_ROData.tObject, target);
		Target = m_ROData.m_AttackProcess.CheckBuffTargetType(m_ROData, target, m_pSkillTemplateData.short_BuffTarget);
		PVPCollide = bHitAble && target.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR;

		return bHitAble || Target != BUFF_TARGET.NOT_USE;
	}

	/// <summary>
	/// Drops every reference, so a deleted bullet holds nothing.
	/// </summary>
	public void Init()
	{
		CollisionList.Clear();
		m_EffectPrefabData = null;
		m_pTemplateData = null;
		m_pSkillTemplateData = null;
		m_ROData = null;
		m_ShadowPrefab = null;
		m_ActiveEffectData = null;
		pEffectPackage = null;
	}

	void Update()
	{
		if (m_bDeleteFlag || m_bAttacked || m_pTemplateData == null)
			return;

		if (Time.time - m_fStartTime < m_pTemplateData.float_ImpactTime)
			return;

		m_bAttacked = true;
		Attack();
		m_bDeleteFlag = true;
	}

	/// <summary>
	/// Strikes the objects in CollisionList (or, when none were chosen at launch, those whose
	/// bounds meet the attack box now). As with AttackProcess, hits are worked out by the local
	/// player for its own bullets, and by the dungeon master also for the monsters'.
	/// </summary>
	private void Attack()
	{
		if (m_ROData == null || m_ROData.tObject == null || m_ROData.m_AttackProcess == null || m_pSkillTemplateData == null)
			return;

		if (m_ROData.tObject.IsMe() == false)
		{
			if (PartyMgr.instance.IsIamDungeonMaster() == false || m_ROData.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR)
				return;
		}

		Dictionary<int, ObjectInfo> objectList = ObjectMgr.instance.GetObjectList();
		if (CollisionList.Count == 0)
		{
			bool PVPCollide = false;
			BUFF_TARGET Target = BUFF_TARGET.NOT_USE;
			foreach (KeyValuePair<int, ObjectInfo> pair in objectList)
			{
				if (pair.Value.runtimeObjectData == null) continue;
				if (ConfirmAttackProcess(pair.Value.runtimeObjectData, ref PVPCollide, ref Target) == false) continue;

				Bounds dst = pair.Value.runtimeObjectData.bounds;
				dst.center += pair.Value.position;
				if (m_PrevIntersection.Intersects(dst) || (Target == BUFF_TARGET.ME && pair.Value.runtimeObjectData == m_ROData))
					CollisionList.Add(pair.Key);
			}
		}

		AttackProcessInfo info = new AttackProcessInfo();
		info.m_Template = m_pSkillTemplateData;
		info.m_StartPos = m_StartPos;
		info.m_Bound = m_PrevIntersection;

		foreach (int objectID in CollisionList)
		{
			ObjectInfo target;
			if (objectList.TryGetValue(objectID, out target) == false || target == null || target.runtimeObjectData == null)
				continue;

			AttackResultInfo result = new AttackResultInfo();
			result.m_Target = target.runtimeObjectData;

			if (m_ROData.m_AttackProcess.CheckHitAbleType(m_ROData.tObject, result.m_Target))
				m_ROData.m_AttackProcess.BattleFormula(m_ROData, result, m_pSkillTemplateData);

			if (m_ROData.m_AttackProcess.CheckBuffTargetType(m_ROData, result.m_Target, m_pSkillTemplateData.short_BuffTarget) != BUFF_TARGET.NOT_USE)
				result.m_BuffEnable = true;

			info.m_AttackResultList.Add(result);
		}

		m_ROData.m_AttackProcess.MakeHitTimelineEvent(m_ROData, m_ROData.m_ClientFsmManager, info);
	}
}
