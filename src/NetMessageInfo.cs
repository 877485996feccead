/*
 * Plain message classes that carry state-machine commands and animation, hit and delay timeline
 * events between game systems. They hold fields only, except for two Init methods that restore the
 * initial values so an instance can be reused. A field set to -1 or to a NOT_USE-style enum value
 * means unset.
 */
using UnityEngine;

public class ClientFsmMessage
{	
	public bool						m_IsUserInput				= false;
	public bool						m_AttackSuccess				= false;
	public Vector3					m_TargetPostion				= Vector3.zero;
	
	
	public int						m_SkillTID					= -1;
	public int						m_HitTID					= -1;
	
	public AngleType				m_Direction					= AngleType.eNone;
	public LookDirections			m_LookDirection				= LookDirections.eNotUse;
	
	public MOVE_METHOD				m_MoveMethod				= MOVE_METHOD.eNotUse;
	public POSTURE_TYPE				m_PostureType				= POSTURE_TYPE.NOT_USE;
	public MOVE_TYPE				m_MoveType					= MOVE_TYPE.NOT_USE;
	public DAMAGEFORCE_TYPE			m_DamageforceType			= DAMAGEFORCE_TYPE.NOT_USE;
	public COMBO_TYPE				m_CurrentComboType			= COMBO_TYPE.NOT_USE;
	public COMMAND_TYPE				m_CommandType				= COMMAND_TYPE.NOT_USE;
	public SUB_STATE_TYPE			m_ForceState				= SUB_STATE_TYPE.Not_Use;
	public USE_GRAVITY				m_UseGravity				= USE_GRAVITY.NOT_USE;
	public COLLISIONFLAG_TYPE		m_CollisionflagType			= COLLISIONFLAG_TYPE.NOT_USE;
	public sbyte					m_DirectionArrow			= 0;
	public int						m_Param						= -1;
	
	
	public int						m_nAttackerID				= -1;
	public int						m_nTargetID					= -1;
	public int						m_NormalDamage				= -1;
	public int						m_PrtDamage					= -1;
	public float					m_StatePlayTime				= -1.0f;
}



public class AnimationTimeLineEventMessage
{
	public float					m_RemainTime				= 0.0f;
	
	public COMMAND_TYPE				m_ChangeCommand				= COMMAND_TYPE.NOT_USE;
	public POSTURE_TYPE				m_ChangePosture				= POSTURE_TYPE.NOT_USE;
	public MOVE_TYPE				m_ChangeMoveType			= MOVE_TYPE.NOT_USE;
	public CHANGE_ROOT_DIRECTION	m_ChangeRootDirection		= CHANGE_ROOT_DIRECTION.NOT_USE;
	public USE_GRAVITY				m_ChangeUseGravity			= USE_GRAVITY.NOT_USE;
	public COLLISIONFLAG_TYPE		m_ChangeCollisionFlags		= COLLISIONFLAG_TYPE.NOT_USE;
}

/// <summary>
/// The hit event consumed by HitProcess.AddData: m_nTargetID selects the object, m_AttackSuccess
/// gates HP loss and combo tracking, and m_DamageType picks a critical, normal or absent damage
/// number.
/// </summary>
public class HitTimeLineEventMessage
{
	public bool						m_AttackSuccess				= false;
	public float					m_RemainTime				= 0.0f;
	public int						m_nAttackerID				= 0;
	public int						m_nTargetID					= 0;
	/// <summary>
	/// Defaults to NO_TARGET, for which HitProcess shows no damage number.
	/// </summary>
	public DAMAGE_TYPE				m_DamageType				= DAMAGE_TYPE.NO_TARGET;
	public HIT_RESULT_TYPE			m_HitResultType				= HIT_RESULT_TYPE.NOT_USE;
	public float					m_StatePlayTime				= -1.0f;
	public int						m_SkillTID					= -1;
	public int						m_HitTID					= -1;
	/// <summary>
	/// A hit's total damage is m_NormalDamage plus m_PrtDamage, while the damage number shows the
	/// two as separate parts.
	/// </summary>
	public int						m_NormalDamage				= 0;
	public int						m_PrtDamage					= 0;
	public bool						m_ComboSuccess				= false;
	public PropertiesType			m_PropertyType;
	public sbyte					m_DirectionArrow;

}

public class NextTimeLineEventMessage
{
	public float					m_RemainTime				= 0.0f;	
	public LookDirections			m_LookDirection				= LookDirections.eNotUse;
	public SUB_STATE_TYPE			m_ForceState				= SUB_STATE_TYPE.Not_Use;
	public int						m_HitTID					= -1;
	public int						m_SkillTID					= -1;
	public DAMAGEFORCE_TYPE			m_DamageforceType			= DAMAGEFORCE_TYPE.NOT_USE;
	public COMMAND_TYPE				m_CommandType				= COMMAND_TYPE.NOT_USE;
	

	/// <summary>
	/// Resets every field to the same value as its initializer.
	/// </summary>
	public void Init()
	{
		m_RemainTime = 0.0f;	
		m_LookDirection	= LookDirections.eNotUse;
		m_ForceState = SUB_STATE_TYPE.Not_Use;
		m_HitTID = -1;
		m_SkillTID = -1;
		m_DamageforceType = DAMAGEFORCE_TYPE.NOT_USE;
		m_CommandType = COMMAND_TYPE.NOT_USE;	 
	}
}

public class AnimationDelayTimeLineMessage
{
	public bool						m_Start						= false;
	/// <summary>
	/// -1 marks both times as not yet set; Init returns to this state.
	/// </summary>
	public float					m_RemainTime				= -1.0f;
	public float					m_DelayTime					= -1.0f;


	public void Init()
	{
		m_Start						= false;
		m_RemainTime				= -1.0f;
		m_DelayTime					= -1.0f;
	}
}
