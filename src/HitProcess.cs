/*
 * Applies one hit message to the game. AddData looks up the target in ObjectMgr and then, in turn,
 * subtracts HP, forwards hits on the own character to ComboHitCalculator, spawns a floating damage
 * number from a pooled UI effect, and updates the target panel when the selected character hits a
 * monster. A lazily resolved singleton gives global access. Unless one is assigned, the
 * ComboHitCalculator is taken from the same GameObject in Awake.
 */
using UnityEngine;
using System.Collections;

public class HitProcess : MonoBehaviour 
{
	public bool						m_DebugMessage					= false;
	
	public ComboHitCalculator		m_ComboHitCalculator			= null;




	private static HitProcess s_instance = null;
	/// <summary>
	/// Resolves on first use: it reuses any HitProcess in the scene, or else logs an error and
	/// creates a new GameObject carrying one, so a reference is returned even when none was placed.
	/// </summary>
	public static HitProcess instance
	{
		get {
			if ( null == s_instance ) {
				s_instance = FindObjectOfType(typeof(HitProcess)) as HitProcess;
				if ( null == s_instance ) {
					
					Debug.LogError ("HitProcess");

					GameObject obj = new GameObject();
					obj.name = "HitProcess";
					s_instance = obj.AddComponent(typeof(HitProcess)) as HitProcess;					
				}				
			}
			return s_instance;
		}
	}
	

    void Awake()
    {
		// Keeps the first registered instance; a second component's Awake leaves s_instance
		// pointing at the first.
		if( null == s_instance ) 
		{
            s_instance = this;
        }
		
		
        if (m_ComboHitCalculator == null)
        {
            m_ComboHitCalculator = gameObject.GetComponent<ComboHitCalculator>();
        }
		
		

    }

	void OnApplicationQuit()
	{	
		if(m_DebugMessage)
		{
			Util.DebugLog("[OnApplicationQuit] HitProcess");
		}
		
		// Clearing the static lets a later access find or create a fresh instance.
		s_instance = null;
		m_ComboHitCalculator = null;
	}

	public OBJECT_TYPE_DEF GetObjectIDToType(		int id		)
	{
		// Bounds are inclusive: 75000 is a spawner and 150000 an NPC, while 0, negatives and IDs
		// from 200001 to 500000 fall through to NONE.
		if( ( 1) <= id && ( 50000) >= id )
		{
			return OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR;
		}
		else if( ( 50001) <= id && ( 100000) >= id )
		{
			return OBJECT_TYPE_DEF.OBJECT_TYPE_SPAWNER;
		}
		else if( ( 100001) <= id &&	 ( 200000) >= id )
		{
			return OBJECT_TYPE_DEF.OBJECT_TYPE_NPC;
		}
		else if( 500001 <= id && 800001 >= id )
		{
			return OBJECT_TYPE_DEF.OBJECT_TYPE_ZONE_ITEM;
		}



		Util.DebugLog("OBJECT_TYPE_DEF.OBJECT_TYPE_NONE ID --> "+id);
		
		return OBJECT_TYPE_DEF.OBJECT_TYPE_NONE;
	}

	public void AddData( HitTimeLineEventMessage data )
	{
		ObjectInfo objectInfo = ObjectMgr.instance.GetObject(data.m_nTargetID);

		if( null == objectInfo )
		{
			Debug.LogError("objectInfo == null");
			return;
		}
	
		// Each step checks its own conditions, so one hit can update any subset of HP, combo
		// stats, damage number and target panel.
		ProcessDamage(data,objectInfo);
		ProcessComboHitUI(data);
		ProcessHitUI(data,objectInfo);
		ProcessGUIOnAttacked( data, objectInfo );
	}

	private void ProcessDamage( HitTimeLineEventMessage data, ObjectInfo objectInfo )
	{
		if (false == data.m_AttackSuccess)
		{
			return;
		}
		TObject tObject = objectInfo.runtimeObjectData.tObject;		
		
		// HP is floored at 0: hp 40 taking 30 normal plus 20 property damage ends at 0, not -10.
		tObject.hp -= data.m_NormalDamage + data.m_PrtDamage;		
		if( 0 >= tObject.hp )
		{
			tObject.hp = 0;
		}


		// Hits on the own object are also counted by MapEventManager.
		if( tObject.IsMe() )
		{
			MapEventManager.instance.AddHitCount();
		}
	}

	private void ProcessGUIOnAttacked( HitTimeLineEventMessage data, ObjectInfo objectInfo )
	{
		RuntimeObjectData runtimeObject = objectInfo.runtimeObjectData;
		
		if( runtimeObject.tObject.IsMe() )
		{
			return; 
		}
		if( runtimeObject.tObject.GetMobType() != MOB_TYPE_DEF.MOB_TYPE_MONSTER )
		{
			return;
		}
		
		
		// The panel is shown only for hits by the currently selected character on some other
		// monster; self hits and other attackers are ignored.
		if( data.m_nAttackerID == data.m_nTargetID )
		{
			return;
		}
		if( data.m_nAttackerID != RegistrationCharacterManager.instance.m_CurSelectCharData.id )
		{
			return;
		}
		
		
		
				
		HUDTargetState targetState = NGUIMgr.instance.FindUIComponent("HUDTargetState") as HUDTargetState; 

		if( null == targetState )
		{
			Util.DebugLog("HUDTargetState == null");
			return;
		}


		targetState.SetActive(true);

		string faceName = runtimeObject.tObject.GetFaceAtlasName();
		targetState.SetFaceIcon( faceName );

		targetState.SetTargetName( runtimeObject.tObject.GetNickName(), runtimeObject.tObject.GetKind() );

		targetState.SetObjectID( runtimeObject.tObject.id );
		targetState.SetTargetMobTypeSprite (runtimeObject.tObject.GetKind());

	
	}

	private void ProcessComboHitUI( HitTimeLineEventMessage data )
	{
		if( false == data.m_AttackSuccess )
		{
			return;
		}
		
		
		// Only damage taken by the own character reaches OnDamaged, so hitRate measures damage
		// received.
		if( ObjectMgr.instance.m_MyCharObjectInfo.objectID == data.m_nTargetID )
		{			
			m_ComboHitCalculator.OnDamaged( ObjectMgr.instance.m_MyCharObjectInfo.runtimeObjectData, data );
		}
	}
	
	private void ProcessHitUI( HitTimeLineEventMessage data, ObjectInfo objectInfo )
	{
		if( objectInfo.runtimeObjectData.tObject.GetMobType() == MOB_TYPE_DEF.MOB_TYPE_PROP)
		{
			return;
		}
		if (data.m_DamageType == DAMAGE_TYPE.NO_TARGET)
		{
			return;
		}

		if (objectInfo.runtimeObjectData.m_BuffManager != null)
		{
			if (objectInfo.runtimeObjectData.m_BuffManager.CheckBuffParamIDList(STATUS_PARAM_ID.STATUS_PARAM_Invincibility) == true) { return; }
		}

		// A struct local declared without new: each of its fields must be assigned below before it
		// is passed on, so a field added to UIDamageInfo needs an assignment here.
		DamageObject.UIDamageInfo Data;
		if (data.m_AttackSuccess)
		{
			if (data.m_DamageType == DAMAGE_TYPE.CRITICAL)
			{
				Data.type = DamageObject.eDAMAGETYPE.Critical;
			}
			else
			{
				Data.type = DamageObject.eDAMAGETYPE.Normal;
			}
		}
		else
		{
			// Failed attacks still show as a Miss, using the normal damage effect, since only
			// critical changes the effect type.
			Data.type = DamageObject.eDAMAGETYPE.Miss;
		}


		if (objectInfo.runtimeObjectData.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR)
		{
			Data.layer = DamageObject.eDAMAGELAYER.Player;
		}
		else
		{
			Data.layer = DamageObject.eDAMAGELAYER.Mob;
		}



		Data.phydamage = data.m_NormalDamage;
		Data.prtdamage = data.m_PrtDamage;

 
		Data.propertytype = data.m_PropertyType;	
		
		
		
		// Anchors the number at half the collider height above the object's position, projects it
		// to screen space with the main camera, zeroes depth, and maps it back into the UI
		// camera's world space.
		Vector3 vViewPos = objectInfo.position;
		vViewPos.y += objectInfo.runtimeObjectData.GetColliderHeight() * 0.5f;
		Vector3 worldToCameraViewport = Camera.main.WorldToScreenPoint( vViewPos );
		worldToCameraViewport.z = 0;


		int type = (int)DamageObject.DAMAGE_EFFECT_TYPE.UI_MOB_DAMAGE;
		if (data.m_DamageType == DAMAGE_TYPE.CRITICAL) { type = (int)DamageObject.DAMAGE_EFFECT_TYPE.UI_MOB_CRITICAL; }
		else { type = (int)DamageObject.DAMAGE_EFFECT_TYPE.UI_MOB_DAMAGE; }

		GameObject effObj = EffectPrefabMgr.instance.PopDamageUI( type );
		if (effObj != null)
		{
			effObj.SetActiveRecursively(true);
			effObj.transform.parent = UICamera.currentCamera.gameObject.transform;
			effObj.transform.position = UICamera.currentCamera.ScreenToWorldPoint(worldToCameraViewport);


			DamageObject script = effObj.GetComponent<DamageObject>();
			if (script != null) 
			{ 
				effObj.transform.localScale = new Vector3 (1f, 1f, 1f);
				script.SetDamage(Data);
				script.ResetTweenColor();
			}

			iTweenEvent iTween = effObj.GetComponent<iTweenEvent>();
			if (iTween != null) { iTween.Start(); }

			OnceDelayEffect  effect = effObj.GetComponent<OnceDelayEffect>();
			// The effect returns itself to the pool parent that matches its type, so normal and
			// critical numbers recycle into separate pools.
			if (effect != null)
			{
				effect.CreateTime = Time.time;
				effect.bIsRecycle = true;
				if (type == (int)DamageObject.DAMAGE_EFFECT_TYPE.UI_MOB_DAMAGE)
				{
					effect.pRecycleParent = EffectPrefabMgr.instance.GetLinkDamageUI();
				}
				else
				{
					effect.pRecycleParent = EffectPrefabMgr.instance.GetLinkCriticalUI();
				}
			}
		}
	}



	/// <summary>
	/// Expects addData[0] to hold a UIDamageInfo; any other value makes the cast throw.
	/// </summary>
	public void CreateCallback(GameObject obj, System.Collections.ArrayList addData)
	{
		DamageObject script = obj.GetComponent<DamageObject>();
		obj.transform.localScale = new Vector3(1f, 1f, 1f);
		DamageObject.UIDamageInfo Data = (DamageObject.UIDamageInfo)addData[0];
		script.SetDamage(Data);
	}
}
