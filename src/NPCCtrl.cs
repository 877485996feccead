/*
 * Turns input events into movement requests in the runtimeObjectData of the object's ObjectInfo,
 * which CharacterCtrl reads each frame. The four arrow handlers each set or clear one axis of a
 * persistent MoveDirection and copy it into targetDirection under eArrow mode. OnMoveDirection
 * stores a free direction under eDirection mode, and the moving-mode methods switch moveType
 * between Walk and Dash. Start must have found ObjectInfo before any handler runs, since the
 * handlers use it without checks.
 */
using UnityEngine;
using System.Collections;

public class NPCCtrl : MonoBehaviour
{
		public bool DebugMessage = false;
		public GameObject m_DamageObject = null;
		public GameObject m_BloodObject = null;
	
		ObjectInfo		objectInfo = null;

		/// <summary>
		/// Keeps held arrows across calls: OnMoveDown then OnMoveLeft leaves (1, 0, 1, 0), and
		/// cancelling one axis keeps the other moving.
		/// </summary>
		Vector4 MoveDirection = Vector4.zero;
		public float m_FindTargetTic = 1.0f;
		public bool m_DisplayDamage = true;

	void Start()
	{
		if( this.DebugMessage )
			Util.DebugLog( "[Start] NPCCtrl" );

		objectInfo = gameObject.GetComponent<ObjectInfo>( );
		if( null == objectInfo )
		{
			Debug.LogError( "[Start] objectInfo is null" );
			return;
		}

		if( null == m_DamageObject)
		{
			if( this.DebugMessage )
				Util.DebugLog( "null == m_DamageObject" );
		}
	}

	// FireLocalMember
	public void OnMoveDown(bool bCancle)
	{
		if( this.DebugMessage )
			Util.DebugLog( "[OnMoveDown] NPCCtrl" );

		// Cancelling zeroes the axis but leaves targetMode alone; with both axes zero,
		// CharacterCtrl's Move gets a zero step and sets eNone itself.
		if( bCancle )
			MoveDirection.z = 0.0f;
		else
		{
			MoveDirection.z = 1.0f;
			objectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eArrow;
		}

		// Vector4 is a struct, so the data holds a copy; each handler reassigns it after changing
		// MoveDirection.
		objectInfo.runtimeObjectData.targetDirection = MoveDirection;
		UpdateMode_Move( );

		if( this.DebugMessage )
			Util.DebugLog( "]OnMoveDown[ NPCCtrl" );
	}

	public void OnMoveUp(bool bCancle)
	{
		if( this.DebugMessage )
			Util.DebugLog( "[OnMoveUp] NPCCtrl" );

		if( bCancle )
			MoveDirection.z = 0.0f;
		else
		{
			// Up is negative z, the opposite of OnMoveDown.
			MoveDirection.z = -1.0f;
			objectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eArrow;
		}

		objectInfo.runtimeObjectData.targetDirection = MoveDirection;
		UpdateMode_Move( );

		if( this.DebugMessage )
			Util.DebugLog( "]OnMoveUp[ NPCCtrl" );
	}

	public void OnMoveLeft(bool bCancle)
	{
		if( this.DebugMessage )
			Util.DebugLog( "[OnMoveLeft] NPCCtrl" );

		if( bCancle )
			MoveDirection.x = 0.0f;
		else
		{
			// Left is positive x with eLeft facing, matching CharacterCtrl.MoveToPosition, which
			// also faces eLeft for positive x.
			MoveDirection.x = 1.0f;
			objectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eArrow;
			objectInfo.runtimeObjectData.lookDirection = LookDirections.eLeft;
		}

		objectInfo.runtimeObjectData.targetDirection = MoveDirection;
		UpdateMode_Move( );

		if( this.DebugMessage )
			Util.DebugLog( "]OnMoveLeft[ NPCCtrl" );
	}

	public void OnMoveRight(bool bCancle)
	{
		if( this.DebugMessage )
			Util.DebugLog( "[OnMoveRight] NPCCtrl" );

		if( bCancle )
			MoveDirection.x = 0.0f;
		else
		{
			// Right is negative x with eRight facing.
			MoveDirection.x = -1.0f;
			objectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eArrow;
			objectInfo.runtimeObjectData.lookDirection = LookDirections.eRight;
		}

		objectInfo.runtimeObjectData.targetDirection = MoveDirection;
		UpdateMode_Move( );

		if( this.DebugMessage )
			Util.DebugLog( "]OnMoveRight[ NPCCtrl" );
	}
	
	public void OnMoveDirection(Vector3 direction)
	{
		if( this.DebugMessage )
			Util.DebugLog( "[OnMoveDirection] NPCCtrl" );

		// A zero x keeps the previous look direction.
		if (0 > direction.x)
			objectInfo.runtimeObjectData.lookDirection = LookDirections.eRight;
		else if (0 < direction.x)
			objectInfo.runtimeObjectData.lookDirection = LookDirections.eLeft;

		objectInfo.runtimeObjectData.targetDirection = direction;
		// eDirection has no timer, so movement continues until the mode is changed or the step
		// becomes zero.
		objectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eDirection;
		if( this.DebugMessage )
			Util.DebugLog( "[OnMoveDirection] runtimeObjectData.targetDirection " + objectInfo.runtimeObjectData.targetDirection );

		UpdateMode_Move( );
		if( this.DebugMessage )
			Util.DebugLog( "]OnMoveDirection[ NPCCtrl" );
	}
	
	public void OnMoveFrom(GameObject target)
	{
	}
	
	public void OnMoveTo(Vector3 vPosition)
	{
	}
	
	public void OnMoveToPath(ArrayList path)
	{	 
	}
	
	public void OnMoveStop()
	{
	}

	public void OnAttack(bool bCancle)
	{
		if( this.DebugMessage )
			Util.DebugLog( "[OnAttack] NPCCtrl" );

		// Debug Info
		if( this.DebugMessage )
			Util.DebugLog( "[OnAttack] " );
	}

	public void OnJump(bool bCancle)
	{
		if( this.DebugMessage )
			Util.DebugLog( "[OnJump] NPCCtrl" );

		// Debug Info
		if( this.DebugMessage )
			Util.DebugLog( "[OnJump] " );

		if( this.DebugMessage )
			Util.DebugLog( "]OnJump[ NPCCtrl" );
	}

	public void OnSkill(int skillID)
	{
		if( this.DebugMessage )
			Util.DebugLog( "[OnSkill] NPCCtrl" );

		// 잘못된 요청이라면...
		if(skillID == -1)
		    return;
	
		// Debug Info
		if( this.DebugMessage )
			Util.DebugLog( "[OnSkill] " );
	
		if( this.DebugMessage )
			Util.DebugLog( "]OnSkill[ NPCCtrl" );
	}

	
	public void OnToggleMovingMode()
	{
		// Only Walk and Dash swap; any other moveType is left as it is.
		if (MOVE_TYPE.Dash == objectInfo.runtimeObjectData.moveType)
			objectInfo.runtimeObjectData.moveType = MOVE_TYPE.Walk;
		else if (MOVE_TYPE.Walk == objectInfo.runtimeObjectData.moveType)
			objectInfo.runtimeObjectData.moveType = MOVE_TYPE.Dash;
	}
	
	public void OnWalkMovingMode()
	{
		if (MOVE_TYPE.Walk == objectInfo.runtimeObjectData.moveType)
			return;
		
		objectInfo.runtimeObjectData.moveType = MOVE_TYPE.Walk;
	}
	
	public void OnRunMovingMode()
	{
		if (MOVE_TYPE.Dash == objectInfo.runtimeObjectData.moveType)
			return;
		
		objectInfo.runtimeObjectData.moveType = MOVE_TYPE.Dash;
	}
	private void Release()
	{
		// Drops the references when the component is destroyed or the application quits.
		m_DamageObject = null;
		m_BloodObject = null;
		objectInfo = null;
	}

	void OnDestroy()
	{
		Release();
	}

	public void OnApplicationQuit()
	{
		Release();
	}

	private void UpdateMode_Move()
	{
	}	
}
