/*
 * Runs automatic combat for the local player's character once per frame and issues its orders as
 * client FSM messages. While enabled, it searches a wide box for NPC enemies and picks the one
 * with the smallest horizontal X distance. It then searches a smaller, job-dependent attack box
 * and either attacks or dashes toward the target. Runtime is fetched in Start and is the shared
 * handle for the character object, the target position and the FSM manager. Auto_Attack_Falg gates
 * the whole loop, and decisions are throttled to one per 0.1 seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class AutoAttack : MonoBehaviour
{
	// Auto_Attack_Falg: -1 off, 1 attacking, 2 held after player input until the stick rests.
	public enum AUTO_ATTACK_FLAG { FIRST_LOAD = 1, LEVELDAMY = 2 }

	public RuntimeObjectData	Runtime;
	public float		Ing_Time;
	public int			Auto_Attack_Falg = -1;
	public float		X_Loc;
	public int			X_Count;
	public bool			GameOver;
	/// <summary>
	/// Time.time stamp that starts the hold-off for flag 2; any value at or below -1 means no hold
	/// is pending.
	/// </summary>
	public float		Refresh_State = -1.0f;
	// Use this for initialization
	void Start ()
	{
		// Every later Runtime access assumes this component exists on the same GameObject.
		Runtime = (RuntimeObjectData)gameObject.GetComponent ("RuntimeObjectData");
		Ing_Time = Time.time;
		Auto_Attack_Falg = -1;
		GameOver = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (PartyMgr.instance.IsZoneReadyToRun () == false)
			return;

		// Auto attack waits 3 seconds past the returned time, so a value of 10 means decisions
		// start only after Time.time passes 13.
		if (Time.time - PartyMgr.instance.GetDelayForFirstAutoAttackTime() < 3.0f)
			return;
		
		// Only the locally controlled character runs auto attack.
		if (Runtime.tObject.IsMe ()) {
			float DIs;
			if (Refresh_State > -1.0f) {
				DIs = Time.time - Refresh_State;
				GameObject stick = GameObject.Find ("ControlStickBallObject");
				if (Auto_Attack_Falg == 2) {
					// The stick ball must sit exactly at its local origin on both axes, and more
					// than a second must have passed, before the flag returns from 2 to 1.
					if (stick.transform.localPosition.x == 0) {
						if (stick.transform.localPosition.y == 0) {
							if (DIs > 1.0f) {
								Auto_Attack_Falg = 1;
								Refresh_State = -1.0f;
							}
								
						}

					}
				}

			}
			// Ing_Time is reset after every pass, whatever the flag is, so decisions run at most
			// once per 0.1 seconds.
			DIs = Time.time - Ing_Time;
			if (DIs > 0.1f) {
				if (Auto_Attack_Falg == 1) {
					List<ObjectInfo> TargetMonA = null;
					List<ObjectInfo> TargetMonB = null;
					Vector3 vTgRange = new Vector3 (100, 0, 100);		//target search range
					Vector3 vAtkRange = new Vector3 (2, 0, 2);			//attack range
					// Job IDs other than 1 and 4 keep the default 2 by 2 attack box.
					if (Runtime.tObject.GetJobID () == 1) {//전사
						if (Runtime.m_AttackBounds.size.x != 0) {
							// Job 1 takes the full width and half the depth of its attack bounds,
							// but only when the width is non-zero.
							vAtkRange = new Vector3 (Runtime.m_AttackBounds.size.x, 0, Runtime.m_AttackBounds.size.z / 2);
						}
					} else if (Runtime.tObject.GetJobID () == 4) { //궁수
						vAtkRange = new Vector3 (2.5f, 0, 1);	//궁수 공격 범위
						long a_CharSN = RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN;
						// Job 4 reads equip slot 13 of the currently selected character; a missing
						// item or an unmatched subtype keeps the 2.5 by 1 box.
						CItem item = ItemProcessManager.instance.FindEquipItemByIndex (a_CharSN, 13);
						if (item != null) {
							switch (item.pItemTemplateData.int_ItemSubType) {
							case (int)ITEM_SUB_TYPE_WEAPON.CANON:
								vAtkRange = new Vector3 (2.0f, 0, 1.6f);
								break;
							case (int)ITEM_SUB_TYPE_WEAPON.CROSSBOW:
								vAtkRange = new Vector3 (2.5f, 0, 1);
								break;
							case (int)ITEM_SUB_TYPE_WEAPON.RIFLE:
								vAtkRange = new Vector3 (2.5f, 0, 1);	//리볼버용
								break;
							}	
						}
					}
					ObjectInfo Minobject = null;
					Runtime.tObject.GetEnemyList (vTgRange, out TargetMonA, false);
					Vector3 relative = new Vector3 (-1, 0, 0);
					// Cleared each pass so it stays zero when no target is found.
					Runtime.TargetPos = Vector3.zero;
					bool IsRange = false;
					int Attack_Index = -1;
					// Sentinel best distance: a candidate whose absolute X offset is 1000 or more
					// is never chosen.
					float Attack_Value = 1000;
					bool IsFirst = false;
					if (TargetMonA.Count > 0) {
						for (int i = 0; i < TargetMonA.Count; i++) {
							
							if(TargetMonA[i].runtimeObjectData.tObject.type != OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
								continue;
							
							CNPC temp = (CNPC)TargetMonA[i].runtimeObjectData.tObject;
							Mob_BaseData a_MobData = temp.mobTemplate;
							if (a_MobData == null)
							{
								continue;
							}
							
							if ((int)a_MobData.int_MobKind >= 1) {//1이면 일반 몬스터 2,3은 보스 몹
								Minobject = TargetMonA [i];
								if (Minobject.enabled) {
									relative = Minobject.position - Runtime.transform.localPosition;
									Runtime.TargetPos = Minobject.position;
									// Set by any enabled NPC of mob kind 1 or higher, and it is
									// what later allows the attack-range search.
									IsFirst = true;
									// Only the absolute X offset counts and depth is ignored: a
									// monster at X offset -3 and Z offset 8 beats one at X offset
									// 4 and Z offset 0.
									float Attck_tmp = relative.x;
									if (relative.x < 0) {
										Attck_tmp = Attck_tmp * -1;
									}
									if (Attack_Value > Attck_tmp) {
										Attack_Index = i;
										Attack_Value = Attck_tmp;
									}
								}
							}
						}
						if (Attack_Index > -1) {
							Minobject = TargetMonA [Attack_Index];
							relative = Minobject.position - Runtime.transform.localPosition;
							Runtime.TargetPos = Minobject.position;
						}
					}
					
						
					// Resets the best-candidate trackers for the attack-range search.
					Attack_Index = -1;
					Attack_Value = 1000;

					// With no target and GameOver false, the character idles and the timer
					// restarts.
					if (!GameOver && !IsFirst) {
						Add_Idle ();
						Ing_Time = Time.time;
					}
					
					// GameOver forces this pass even without a target; relative then stays at
					// -1,0,0, and with nothing in range the character dashes toward negative X.
					if (IsFirst || GameOver) {
						Runtime.tObject.GetEnemyList (vAtkRange, out TargetMonB, true);
						if (TargetMonB.Count > 0) {
							for (int i = 0; i < TargetMonB.Count; i++) {
								// Unlike the wide search, this one reads the template by
								// templateID and also accepts breakable-and-collision props.
								Mob_BaseData MobInfo = Mob_BaseDataManager.instance.GetTemplateData (TargetMonB [i].runtimeObjectData.tObject.templateID);
								if ((int)MobInfo.int_MobKind >= 1 || MobInfo.int_MobSubType == MOB_SUB_TYPE_DEF.MOB_SUB_TYPE_PROP_BREAKABLE_AND_COLLISION) {
									Minobject = TargetMonB [i];
									if (Minobject.enabled) {
										relative = Minobject.position - Runtime.transform.localPosition;
										Runtime.TargetPos = Minobject.position;
										float Attck_tmp = relative.x;
										if (relative.x < 0) {
											Attck_tmp = Attck_tmp * -1;
										}
										if (Attack_Value > Attck_tmp) {
											Attack_Index = i;
											Attack_Value = Attck_tmp;
										}
									}
								}
							}
							if (Attack_Index > -1) {
								Minobject = TargetMonB [Attack_Index];
								relative = Minobject.position - Runtime.transform.localPosition;
								Runtime.TargetPos = Minobject.position;
								IsRange = true;
							}
						}


						// Normalized so only the heading reaches DirectionToAngleType.
						relative.Normalize ();
						// With nothing in the attack box, relative still points at the wide-search
						// target, so the character dashes toward it.
						if (IsRange) {
							Add_Attack (relative);
							//relative를 찾아서 공격하라고 한다.
						} else {
							Add_Move (relative);
						}
						
					}
				}
				Ing_Time = Time.time;
			}
		}
	}
	
	/// <summary>
	/// Any flag above -1 (1 or 2) switches auto attack off, sends idle and clears GameOver;
	/// otherwise it turns on at 1.
	/// </summary>
	public void Toggle_Button ()
	{
		if (Auto_Attack_Falg > -1) {
			Auto_Attack_Falg = -1;
			Add_Idle ();
			GameOver = false;
		} else {
			Auto_Attack_Falg = 1;
		}
	}
	
	/// <summary>
	/// Unlike Add_Move, this keeps the runtime's current move type and posture.
	/// </summary>
	void Add_Attack (Vector3 vLook)
	{
		ClientFsmMessage msg = new ClientFsmMessage ();
		msg.m_IsUserInput = true;
		msg.m_Direction = MathfEx.DirectionToAngleType (vLook);
		msg.m_MoveType = Runtime.moveType;
		msg.m_PostureType = Runtime.Posture;
		msg.m_CommandType = COMMAND_TYPE.ATTACK;
		msg.m_MoveMethod = MOVE_METHOD.eByGuide;
		Runtime.m_ClientFsmManager.PushImmediateFsmMessage (Runtime, msg);
	}

	public void Add_Idle(){
		ClientFsmMessage msg = new ClientFsmMessage ();
		msg.m_Direction = AngleType.eNone;
		msg.m_PostureType = POSTURE_TYPE.Stand;
		msg.m_MoveMethod = MOVE_METHOD.eNone;
		msg.m_MoveType = MOVE_TYPE.Dash;
		msg.m_DamageforceType = DAMAGEFORCE_TYPE.NOT_USE;
		msg.m_CommandType = COMMAND_TYPE.IDLE;
		msg.m_CollisionflagType = COLLISIONFLAG_TYPE.Above; 
		Runtime.m_ClientFsmManager.PushImmediateFsmMessage (Runtime, msg);
	}
	
	void Add_Move(Vector3 vLook)
	{
		ClientFsmMessage msg = new ClientFsmMessage();
		msg.m_IsUserInput = true;
		msg.m_Direction = MathfEx.DirectionToAngleType(vLook);
		msg.m_PostureType = POSTURE_TYPE.Stand;
		msg.m_MoveMethod = MOVE_METHOD.eDirection;
		msg.m_MoveType = MOVE_TYPE.Dash;
		msg.m_CommandType = COMMAND_TYPE.MOVE;
		msg.m_CollisionflagType = COLLISIONFLAG_TYPE.Above;
		Runtime.m_ClientFsmManager.PushImmediateFsmMessage(Runtime, msg);
		// A positive X heading sets eLeft, and zero or negative X sets eRight.
		if(vLook.x > 0){
			Runtime.lookDirection = LookDirections.eLeft;
		} else {
			Runtime.lookDirection = LookDirections.eRight;
		} 
	}
}
