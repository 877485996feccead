/*
 * Moves a dropped item from where it spawns to its landing spot, then handles its pickup. Create
 * must run after dropItem is set. For an NPC drop it plays the first effect and starts a
 * seven-point iTween arc; otherwise it puts the timer past the arc. Update advances that timer: it
 * spins the item, starts a pulsing scale as removal nears, and after m_PlayTime plays the landing
 * sound once. OnTriggerEnter asks for pickup when the local character touches the item.
 */
using UnityEngine;

public class DropItemObject : MonoBehaviour
{
	private TDropedItem				m_DropItem		= null;
	private float					m_CurrentTime	= 0.0f;

	/// <summary>
	/// Length of the arc in seconds. At 0.5 of it touch pickup is allowed, at 0.8 the spinning
	/// stops, and at 1.0 the landing sound plays.
	/// </summary>
	public float					m_PlayTime		= 1.5f;	
	/// <summary>
	/// Arc waypoints. 0 is the start and 6 the landing point. 2 and 4 sit on the ground at 50% and
	/// 80% of the way, and 1, 3 and 5 are raised midpoints that make three bounces of falling
	/// height.
	/// </summary>
	private Vector3[]				m_Path			= new Vector3[7];
	private bool					m_bNPCDrop		= true;
	
	public ITEM_TYPE				m_ItemType		= ITEM_TYPE.ITEM_TYPE_NONE;
	public GameObject				m_EffectLink	= null;
	public iTween.EaseType			PathTweenEasyType = iTween.EaseType.easeInQuad;					//이징타입
	public int						m_FirstEffectStartTID    = -1;
	public int						m_SecondEffectStartTID   = -1;

	public int						m_GoldSoundTID        = -1;
	public int						m_NormarlSoundTID     =	-1;
	public int						m_RareSoundTID		  =	-1;
	
	public float					m_StartRemainTime = 0.0f;						//삭제시간 몇초에 부터
	public float					m_RemainSpeed     = 0.0f;						//Remain Speed
	public MeshRenderer				m_ShadowRenderer = null;

	private bool					m_bPlayEffect	= false;
	private float					m_fAngle		= 0.0f;
	private bool					m_bRemainTime   = false;
	private bool					m_bReqPickup	= false;
	//---------------------------------------------------
	public TDropedItem dropItem{
		get{ return m_DropItem;}
		set{ m_DropItem = value;}
	}
	//---------------------------------------------------
	void OnDestroy(){

		// Moves the effect children under the effect manager's object so they are not destroyed
		// with this drop, and turns off their looping and parent data.
		if(m_EffectLink!=null && EffectProcessManager.instance!=null){
			for(int i=0; i<m_EffectLink.transform.GetChildCount(); i++){
				Transform tt = m_EffectLink.transform.GetChild(i);
				tt.parent = EffectProcessManager.instance.gameObject.transform;
				EffectPackage rpPackage = tt.gameObject.GetComponent<EffectPackage>();
				if(rpPackage!=null){
					rpPackage.UsingLoop = false;
					rpPackage.SetParentRuntimeObjectData(null);
				}
			}
		}

		Releae();
	}
	//---------------------------------------------------
	public void Create(bool bNPCDrop){

		// dropItem must be assigned before Create. Its object ID also names the GameObject.
		name = "DropItem_" + dropItem.m_nObjectID;
		m_bNPCDrop = bNPCDrop;
			
		// Gold hides its shadow until PlayEffect turns it back on, so m_ShadowRenderer must be set
		// for gold items.
		if(m_ItemType == ITEM_TYPE.ITEM_TYPE_GOLD){
			m_ShadowRenderer.enabled = false;
		}		

		m_CurrentTime = 0.0f;
		if(m_bNPCDrop){
			EffectProcessManager.instance.PlayEffect(m_FirstEffectStartTID,0.0f,m_EffectLink,1.0f);

			float Height = Util.GetGroundHeight(transform.position);

			m_Path[0] = transform.position;
			m_Path[0].y = Height;
			m_Path[0].y += 0.2f;

			Vector3 EndPos = new Vector3(dropItem.m_vCurrPos.x,0,dropItem.m_vCurrPos.z);
			float GroundHeight = Util.GetGroundHeight(EndPos);
			EndPos.y = GroundHeight;

			// If the server's landing point is outside the map's ground area, the item lands back
			// under its start, at the start's ground height.
			if(!MapManager.instance.m_GroundAreaData.CheckGroundArea(EndPos))
			{
				EndPos = transform.position;
				EndPos.y = Height;
			}

			m_Path[6] = EndPos;			
			
			transform.position = m_Path[0];

			// Example: with ground height 0, a start at (0,0,0) and a landing at (10,0,0), the
			// points are p0 (0,0.2,0), p1 (2.5,2.5,0), p2 (5,0,0), p3 (6.5,1.2,0), p4 (8,0,0), p5
			// (9,0.3,0) and p6 (10,0,0). Points 2 and 4 use the start's ground height.
			m_Path[2].x = m_Path[0].x + ((m_Path[6].x-m_Path[0].x) * 5.0f/10.0f);
			m_Path[2].y = Height;
			m_Path[2].z = m_Path[0].z + ((m_Path[6].z-m_Path[0].z) * 5.0f/10.0f);
			
			m_Path[1].x = (m_Path[0].x + m_Path[2].x)/2.0f;
			m_Path[1].y = (m_Path[0].y + m_Path[2].y)/2.0f + 2.4f;
			m_Path[1].z = (m_Path[0].z + m_Path[2].z)/2.0f;
			
			//---------------------------------------------------
			m_Path[4].x = m_Path[0].x + ((m_Path[6].x-m_Path[0].x) * 8.0f/10.0f);
			m_Path[4].y = Height;
			m_Path[4].z = m_Path[0].z + ((m_Path[6].z-m_Path[0].z) * 8.0f/10.0f);
			
			m_Path[3].x = (m_Path[2].x + m_Path[4].x)/2.0f;
			m_Path[3].y = (m_Path[2].y + m_Path[4].y)/2.0f + 1.2f;
			m_Path[3].z = (m_Path[2].z + m_Path[4].z)/2.0f;
			
			//---------------------------------------------------			
			m_Path[5].x = (m_Path[4].x + m_Path[6].x)/2.0f;
			m_Path[5].y = (m_Path[4].y + m_Path[6].y)/2.0f + 0.3f;
			m_Path[5].z = (m_Path[4].z + m_Path[6].z)/2.0f;
			
			iTween.MoveTo(gameObject,iTween.Hash("path",m_Path,"time",m_PlayTime,
			                                     "easetype",PathTweenEasyType,
			                                     "looptype",iTween.LoopType.none,
			                                     "looktime",m_PlayTime,
			                                     "oncomplete","EndTweenMoveTo",
			                                     "oncompletetarget",gameObject));
		}else{
			// A non-NPC drop skips the arc. The timer starts past m_PlayTime, so the first Update
			// plays the landing sound and touch pickup is allowed at once.
			m_CurrentTime = m_PlayTime + 0.1f;
		}
	}
	//---------------------------------------------------	
	void PlaySound(){
		// The sound is attached to the selected character's linked effect object. Without that
		// object nothing plays.
		GameObject LinkObject = RegistrationCharacterManager.instance.m_CurSelectCharData.GetOwnerRuntimeObjectData().m_LinkedEffectList;
		if(LinkObject == null){
			Debug.LogError("LinkedObject == null");
			return;
		}
		
		if(m_ItemType == ITEM_TYPE.ITEM_TYPE_GOLD){
			if(m_GoldSoundTID > 0){
				EffectProcessManager.instance.PlaySound(m_GoldSoundTID,0.0f,LinkObject, false,0.0f);
			}
		}else{
			// Grades up to 3 use the normal sound and grades 4 to 6 the rare sound. Any other
			// grade plays nothing, and so does a sound TID of zero or less.
			if(dropItem.m_sbGrade <= 2 || dropItem.m_sbGrade == 3){
				if(m_NormarlSoundTID > 0){
					EffectProcessManager.instance.PlaySound(m_NormarlSoundTID,0.0f,LinkObject, false,0.0f);
				}
			}else if(dropItem.m_sbGrade == 4 || dropItem.m_sbGrade == 5 || dropItem.m_sbGrade == 6){
				if(m_RareSoundTID > 0){
					EffectProcessManager.instance.PlaySound(m_RareSoundTID,0.0f,LinkObject, false,0.0f);
				}
			}
		}
	}
	//---------------------------------------------------
	void PlayEffect(){

		if(m_DropItem == null){
			return;
		}

		// m_bPlayEffect makes the sound and the gold shadow happen only on the first call after
		// landing.
		if(!m_bPlayEffect){
			PlaySound();
			if(m_ItemType == ITEM_TYPE.ITEM_TYPE_GOLD){
				m_ShadowRenderer.enabled = true;
			}
			m_bPlayEffect = true;
		}
	}
	//---------------------------------------------------	
	private void EndTweenMoveTo(){
	}
	//---------------------------------------------------
	void Update(){
		if(m_DropItem == null){
			return;
		}
		
		m_CurrentTime += Time.deltaTime;		
		// Example: with m_PlayTime 1.5 the item turns 180 degrees per second until 1.2 seconds.
		// After that it is held at identity rotation every frame.
		if(m_CurrentTime > m_PlayTime*0.8f){
			m_fAngle = 0.0f;
			transform.rotation = Quaternion.identity;
		}else{
			m_fAngle = Time.deltaTime * 180f;
		}		

		// The removal time is in milliseconds. Example: 10000 ms with m_StartRemainTime 3 starts
		// the ping-pong scale toward 0.8 at 7 seconds, once.
		if(m_CurrentTime >= m_DropItem.m_nRemoveTimeMs/1000 - m_StartRemainTime){
			if(!m_bRemainTime){
				m_bRemainTime = true;
				iTween.ScaleTo(gameObject,iTween.Hash("x",0.8,"y",0.8,
				                                      "speed",m_RemainSpeed,
				                                      "easetype",iTween.EaseType.easeInSine,
				                                      "looptype",iTween.LoopType.pingPong));
			}
		}
		
		transform.Rotate(Vector3.forward,m_fAngle);
		if(m_CurrentTime > m_PlayTime){
			PlayEffect();
			if(!m_bReqPickup){
				// In a dungeon zone the dungeon master requests pickup automatically. m_bReqPickup
				// sends it once per item.
				Zone_BaseData.ZoneType ZoneType = MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType;
				if(ZoneType == Zone_BaseData.ZoneType.Dungeon && PartyMgr.instance.IsIamDungeonMaster()){
					MessageGenerator.instance.ReqPickUpItem(dropItem.m_nObjectID);
					m_bReqPickup = true;
				}
			}
		}
	}
	//---------------------------------------------------
	void OnTriggerEnter(Collider other){		
		if(null == other){
			return;
		}
		
		if(other.gameObject.layer == LayerMask.NameToLayer("Ground")){
			iTween.Stop(gameObject);
			return;
		}
		
		RuntimeObjectData rPlayerobjectdata = other.gameObject.GetComponent<RuntimeObjectData>();
		if(rPlayerobjectdata == null){			
			return;
		}
		
		if(rPlayerobjectdata.tObject == null){			
			return;
		}
		
		if(rPlayerobjectdata.tObject.id != ObjectMgr.instance.m_MyCharObjectInfo.runtimeObjectData.tObject.id){			
			return;
		}
		
		// Touches during the first half of the arc are ignored.
		if(m_CurrentTime < m_PlayTime*0.5f){			
			return;
		}

		MessageGenerator.instance.ReqPickUpItem(dropItem.m_nObjectID);
	}	
	//---------------------------------------------------
	private void Releae(){
		m_Path = null;
		dropItem = null;
		m_CurrentTime = 0.0f;
		m_bNPCDrop = true;
		
		m_ItemType = ITEM_TYPE.ITEM_TYPE_NONE;
		m_EffectLink = null;
		PathTweenEasyType = iTween.EaseType.easeInQuad;					//이징타입

		m_FirstEffectStartTID      = -1;
		m_SecondEffectStartTID     = -1;

		m_StartRemainTime = 0.0f;						//삭제시간 몇초에 부터
		m_RemainSpeed     = 0.0f;						//Remain Speed
		m_ShadowRenderer = null;
	}
	//---------------------------------------------------
	void OnApplicationQuit(){
		Releae();
	}




}
