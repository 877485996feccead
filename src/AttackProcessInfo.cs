using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One queued attack of a character (AttackProcess): the skill, the attack box taken when it was
/// queued, the time left until impact, and the targets it found.
/// </summary>
public class AttackProcessInfo
{
	public Character_SkillData m_Template = null;
	public Vector3 m_StartPos = Vector3.zero;
	public Bounds m_Bound;
	public float m_TotalTime = 0.0f;
	public float m_RemainTime = 0.0f;
	public List<AttackResultInfo> m_AttackResultList = new List<AttackResultInfo>();
}
