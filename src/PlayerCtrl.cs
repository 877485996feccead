/*
 * Turns player input into requests for the local character's client state machine. Start tags the
 * object "Me", then either disables the component in a town zone or caches its ObjectInfo and
 * registers the object with the message generator, UI manager and camera. Every handler after that
 * reads m_ObjectInfo.runtimeObjectData, so they depend on Start having found it. Arrow handlers
 * keep a shared MoveDirection vector and write it to runtimeObjectData as the target direction,
 * while stick, attack, skill and avoid input each build a ClientFsmMessage and push it at once to
 * the FSM manager. Release drops the cached ObjectInfo on destroy or quit.
 */
using System.Collections;
using UnityEngine;

public class PlayerCtrl : MonoBehaviour
{
	public  bool 		DebugMessage    	= false;
	
	private ObjectInfo		m_ObjectInfo		= null;
	/// <summary>
	/// Arrow-key state: x is +1 for left and -1 for right, z is +1 for down and -1 for up. A cancel
	/// zeroes only its own axis, so keys combine: down then left gives (1,0,1,0), and cancelling
	/// down then leaves (1,0,0,0).
	/// </summary>
	private Vector4 				MoveDirection 		= Vector4.zero;
    /// <summary>
    /// Set in Start by a scene search, which gives null when no ControlStickBall exists;
    /// OnMoveDirection reads its diff on every call.
    /// </summary>
    private ControlStickBall StickBall;

    //-------------------------------------------------------------
    //---- Public Functions ---------------------------------------
    //-------------------------------------------------------------
	void Start () 
	{
     
        StickBall = FindObjectOfType(typeof(ControlStickBall)) as ControlStickBall;
		if( DebugMessage == true )	Util.DebugLog( "[Start] PlayerCtrl" );
		
		// Set before the town check, so the object carries the "Me" tag even when the component is
		// then disabled; the camera setup below looks the character up by this tag.
		gameObject.tag = "Me";
		
		// In a town zone the method returns before m_ObjectInfo is cached or any registration
		// happens, so m_ObjectInfo stays null there.
		if( MapManager.instance.m_CurrentZoneData != null &&
			MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town ) 
		{
			enabled = false;
			return;
		}
		else enabled = true;
		
		// The early return on a missing ObjectInfo also skips the message generator, UI and camera
		// registration below.
		m_ObjectInfo = gameObject.GetComponent<ObjectInfo>();
		if( null == m_ObjectInfo )
		{
			Debug.LogError("[Start] m_ObjectInfo is null");
			return;
		}
		
		// MessageGenerator.instance 로 자기 대상 설정
		MessageGenerator.instance.SendMessage("SetTagetPlayer", gameObject );
		
		// NGUIMgr Player 설정
		NGUIMgr.instance.SendMessage("RegisterMyCharacter", gameObject);
		
		// 캐릭터에 카메라 설정
		CameraScrolling.instance.Set( gameObject.tag );
		
		if( DebugMessage == true )	Util.DebugLog( "]Start[ PlayerCtrl" );
	}
	
	//////////////////////////////////////////////////////////////////////////
	//-- Keyboard Control
	//////////////////////////////////////////////////////////////////////////
	public void OnMoveDown( bool bCancle )
	{
		if( DebugMessage == true )	Util.DebugLog( "[OnMoveDown] PlayerCtrl" );
		
		// A cancel clears the vertical axis but leaves targetMode unchanged; only a press switches
		// it to arrow movement.
		if( true == bCancle ) 	MoveDirection.z = 0;
		else
		{
			MoveDirection.z = 1;
			
			m_ObjectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eArrow;
		}
		
		// 방향 설정
		m_ObjectInfo.runtimeObjectData.targetDirection = MoveDirection;
		
		UpdateMode_Move();
		
		if( DebugMessage == true )	Util.DebugLog( "]OnMoveDown[ PlayerCtrl" );
	}
	public void OnMoveUp( bool bCancle )
	{
		if( DebugMessage == true )	Util.DebugLog( "[OnMoveUp] PlayerCtrl" );
		
		if( true == bCancle ) 	MoveDirection.z = 0;
		else
		{
			MoveDirection.z = -1;
			
			m_ObjectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eArrow;
		}
		
		// 방향 설정
		m_ObjectInfo.runtimeObjectData.targetDirection = MoveDirection;
		
		UpdateMode_Move();
		
		if( DebugMessage == true )	Util.DebugLog( "]OnMoveUp[ PlayerCtrl" );
	}
	public void OnMoveLeft( bool bCancle )
	{
		if( DebugMessage == true )	Util.DebugLog( "[OnMoveLeft] PlayerCtrl" );
		
		if( true == bCancle ) 	MoveDirection.x = 0;
		else
		{
			// Left is +x and right is -x here, the same mirrored sign OnMoveDirection uses when it
			// maps a negative x to looking right.
			MoveDirection.x = 1;
			
			m_ObjectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eArrow;
			m_ObjectInfo.runtimeObjectData.lookDirection = LookDirections.eLeft;
		}
		
		// 방향 설정
		m_ObjectInfo.runtimeObjectData.targetDirection = MoveDirection;
		
		UpdateMode_Move();
		
		if( DebugMessage == true )	Util.DebugLog( "]OnMoveLeft[ PlayerCtrl" );
	}
	public void OnMoveRight( bool bCancle )
	{
		if( DebugMessage == true )	Util.DebugLog( "[OnMoveRight] PlayerCtrl" );
		
		if( true == bCancle ) 	MoveDirection.x = 0;
		else
		{
			MoveDirection.x = -1;
			
			m_ObjectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eArrow;
			m_ObjectInfo.runtimeObjectData.lookDirection = LookDirections.eRight;
		}
		
		// 방향 설정
		m_ObjectInfo.runtimeObjectData.targetDirection = MoveDirection;
		
		UpdateMode_Move();
		
		if( DebugMessage == true )	Util.DebugLog( "]OnMoveRight[ PlayerCtrl" );
	}
    
    public void OnMoveDirection(Vector3 direction)
    {

        if (DebugMessage == true)	
            Util.DebugLog("[OnMoveDirection] PlayerCtrl");

        ClientFsmMessage msg = new ClientFsmMessage();

        // 입력값이 0이거나 멈춤 영역 안에 있을 경우 정지 처리
        float moveLenth = StickBall.diff.SqrMagnitude();
        // Stops when the input is zero or the squared stick offset is under half of
        // Move_Limite_Area. For example, with an area of 0.2 the limit is 0.1, and a diff of (0.3,
        // 0) has a squared length of 0.09, so it counts as a stop.
        if (direction.sqrMagnitude <= 0f || moveLenth < m_ObjectInfo.runtimeObjectData.Move_Limite_Area / 2)
        {
            msg.m_IsUserInput = true;
            msg.m_Direction = AngleType.eNone;
            msg.m_CommandType = COMMAND_TYPE.STOP;

            // A stop goes straight through the current state instead of the message queue. The
            // cached look direction and angle type are then cleared, so the next move sets them
            // fresh.
            m_ObjectInfo.runtimeObjectData.m_ClientFsmManager.m_CurrentState.PlayStopState(m_ObjectInfo.runtimeObjectData,
                                                                                                    m_ObjectInfo.runtimeObjectData.m_ClientFsmManager,
                                                                                                    msg);
            m_ObjectInfo.runtimeObjectData.CacheLookDirection = LookDirections.eNotUse;
            m_ObjectInfo.runtimeObjectData.directionType = AngleType.eNone;
            return;
        }


        // When x is exactly 0, neither the message's look direction nor the cache is set, and the
        // cache keeps its previous value.
        if (direction.x < 0)
        {
            msg.m_LookDirection = LookDirections.eRight;
            m_ObjectInfo.runtimeObjectData.CacheLookDirection = LookDirections.eRight;
        }
        else if (direction.x > 0)
        {
            msg.m_LookDirection = LookDirections.eLeft;
            m_ObjectInfo.runtimeObjectData.CacheLookDirection = LookDirections.eLeft;
        }
        msg.m_IsUserInput = true;
        // Stick movement is always sent as a standing dash toward the angle derived from the
        // direction vector.
        msg.m_Direction = MathfEx.DirectionToAngleType(direction);
        msg.m_PostureType = POSTURE_TYPE.Stand;
        msg.m_MoveMethod = MOVE_METHOD.eDirection;
        msg.m_MoveType = MOVE_TYPE.Dash;
        msg.m_CommandType = COMMAND_TYPE.MOVE;
        msg.m_CollisionflagType = COLLISIONFLAG_TYPE.Above;
        m_ObjectInfo.runtimeObjectData.m_ClientFsmManager.PushImmediateFsmMessage(m_ObjectInfo.runtimeObjectData, msg);
    }
    
    public void OnMoveFrom(GameObject target)
    {

    }
    
    public void OnMoveTo(Vector3 vPosition)
    {

    }
    
    public void OnMoveToPath(System.Collections.ArrayList path)
    {

    }
    
    public void OnMoveStop()
    {

    }


	//////////////////////////////////////////////////////////////////////////
	//-- Keyboard - Attack
	//////////////////////////////////////////////////////////////////////////
	public void OnAttack( bool bCancle )
	{
		if( DebugMessage == true )	Util.DebugLog( "[OnAttack] PlayerCtrl" );
		 
		if( DebugMessage == true )	Util.DebugLog( "[OnAttack] " );

		// 회피중에는 공격할 수 없다.
		if (m_ObjectInfo.runtimeObjectData.moveType == MOVE_TYPE.DashUp)
			return;
        
        ClientFsmMessage msg = new ClientFsmMessage();
        // The current skill's combo type goes into the message so the FSM can chain the attack
        // onto it.
        if (m_ObjectInfo.runtimeObjectData.m_ClientFsmManager.GetCurrentSkillData() != null)
            msg.m_CurrentComboType = m_ObjectInfo.runtimeObjectData.m_ClientFsmManager.GetCurrentSkillData().short_ComboType;

        msg.m_IsUserInput = true;
        // The attack carries the character's current move type and posture rather than fixed
        // values.
        msg.m_MoveType = m_ObjectInfo.runtimeObjectData.moveType;
        msg.m_PostureType = m_ObjectInfo.runtimeObjectData.Posture;
        msg.m_CommandType = COMMAND_TYPE.ATTACK;
        msg.m_MoveMethod = MOVE_METHOD.eByGuide;

        m_ObjectInfo.runtimeObjectData.m_ClientFsmManager.PushImmediateFsmMessage(m_ObjectInfo.runtimeObjectData, msg);
				
		
		if( DebugMessage == true )	Util.DebugLog( "]OnAttack[ PlayerCtrl" );
	}
	
	public void OnJump( bool bCancle )
	{
		Util.DebugLog( "[OnJump] PlayerCtrl" );
		
		if( DebugMessage == true )	Util.DebugLog( "[OnJump] " );
		
		if( DebugMessage == true )	Util.DebugLog( "]OnJump[ PlayerCtrl" );
	}


	//////////////////////////////////////////////////////////////////////////
	//-- Keyboard - Skill
	//////////////////////////////////////////////////////////////////////////
	public void OnSkill( int skillID )
	{
		if( DebugMessage == true )	Util.DebugLog( "[OnSkill] PlayerCtrl" );

        // -1 means no skill is bound, and nothing is sent.
        if (skillID == -1)
            return;

        ClientFsmMessage msg = new ClientFsmMessage();
        if (m_ObjectInfo.runtimeObjectData.m_ClientFsmManager.GetCurrentSkillData() != null)
            msg.m_CurrentComboType = m_ObjectInfo.runtimeObjectData.m_ClientFsmManager.GetCurrentSkillData().short_ComboType;

        msg.m_SkillTID = skillID;
        msg.m_IsUserInput = true;
        msg.m_CommandType = COMMAND_TYPE.SKILL;
        m_ObjectInfo.runtimeObjectData.m_ClientFsmManager.PushImmediateFsmMessage(m_ObjectInfo.runtimeObjectData, msg);
		
		if( DebugMessage == true )	Util.DebugLog( "]OnSkill[ PlayerCtrl" );

		// The map event manager hears of skill use only after the message is pushed, and only for
		// the player's own character.
		if( true == m_ObjectInfo.runtimeObjectData.tObject.IsMe() )
		{
			MapEventManager.instance.SetUseSkill( true );
		}
	}
	
	
	private void OnAvoid(Vector3 direction)
	{
        if (m_ObjectInfo.runtimeObjectData.moveType == MOVE_TYPE.DashUp)
			return;

		RuntimeObjectData objectdata = m_ObjectInfo.runtimeObjectData;

		int avoidID = -1;
		// 회피시 이동 방향을 통해 어떤 방향으로 회피를 할 것인지 결정한다.
		AngleType dir =  MathfEx.DirectionToAngleType(direction);
		// With no movement input, the avoid direction falls back to the way the character faces,
		// as left or right.
		if (dir == AngleType.eNone)
		{
			// 아무런 이동방향이 없으면 바라보던 방향으로 회피한다.
			if (objectdata.lookDirection == LookDirections.eLeft)
			{
				dir = AngleType.eLeft;
			}
			else
			{
				dir = AngleType.eRight;
			}
		}

		// 회피해라
		if (dir == AngleType.eDown)
		{
			// The cast assumes the object is a CAvatar, since the avoid skill IDs come from its
			// avatar template.
			avoidID = (objectdata.tObject as CAvatar).avatarTemplate.int_Avoid_Down;
		}
		else if (dir == AngleType.eUp)
		{
			avoidID = (objectdata.tObject as CAvatar).avatarTemplate.int_Avoid_Up;
		}
		else if (dir == 0 || dir == AngleType.eRight)
		{
			// Down and up use their own avoid IDs; right, or the enum's zero value, uses the front
			// ID. Any other direction logs an error and sends nothing.
			avoidID = (objectdata.tObject as CAvatar).avatarTemplate.int_Avoid_Front;
		}
		else
		{
			Debug.LogError("msg.m_Direction : " + dir);
			return;
		}

        // The skill is looked up by character serial and avoid ID, and the result is used without
        // a null check, so the avatar must have learned that avoid skill.
        CSkill skill = SkillDataMgr.instance.FindLearnSkillByKeyID((objectdata.tObject as CAvatar).CharSN, avoidID);
        ClientFsmMessage msg = new ClientFsmMessage();
        msg.m_IsUserInput = true;
        msg.m_Direction = dir;
        // DashUp marks the avoid, and both OnAttack and OnAvoid return early while the move type
        // is DashUp.
        msg.m_MoveType = MOVE_TYPE.DashUp;
        msg.m_SkillTID = skill.m_SkillTemplate.int_SkillTID;
        msg.m_CommandType = COMMAND_TYPE.SKILL;
        objectdata.m_ClientFsmManager.PushImmediateFsmMessage(objectdata, msg);
	}
	
	
	
	/// <summary>
	/// Only the cached ObjectInfo reference is dropped; the registrations made in Start are left in
	/// place.
	/// </summary>
	private void Release()
	{
		m_ObjectInfo = null;
	}
	
	void OnDestroy()
    {
        Release();
    }

    public void OnApplicationQuit()
    {
        Release();
    }

    void UpdateMode_Move()
	{
	}
}
