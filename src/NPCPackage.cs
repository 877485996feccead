/*
 * Turns a bare NPC game object into a working mob from a template looked up by NPC ID.
 * CreateNPCData sizes it and adds colliders, controllers and combat or UI parts through
 * SetNpcTypeData, then either builds the mesh at once or marks it as waiting for an asset load.
 * Update polls the resource manager while waiting, and SetCreateMeshObject instantiates the mesh
 * under the RenderObject child, sets its layers and attaches animation clips. PlayAnimation,
 * OnPauseAnimation and OnResumeAnimation then drive that mesh's legacy Animation component, and
 * OnControllerColliderHit feeds wall and prop hits into the object's AI state machine.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class NPCPackage : MonoBehaviour
{
	// Mob Template Base Data
	Mob_BaseData TemplateData = null;

	AnimationController pLinkedAnimationController	= null;

	/// <summary>
	/// The child named RenderObject, found in SetNpcTypeData; SetCreateMeshObject parents the mesh
	/// under it, so SetNpcTypeData must run first.
	/// </summary>
	GameObject m_RenderObject = null;

	public RuntimeObjectData m_LinkedRunTimeObjectData = null;

	// 임시로 make
	Bounds m_AnimationBounds = new Bounds();

	#region	MESH LOAD INFO
	/// <summary>
	/// Only Update acts on LoadWait, moving it to LoadComplete once the mesh is built or back to
	/// None when the resource can no longer be found.
	/// </summary>
	public enum eNPCBaseLoadType
	{
		eNPCBaseLoadType_None = 0,		// 초기 로딩 상태
		eNPCBaseLoadType_LoadWait,		// 로딩은 이루어졌지만 로딩 결과가 오지 않아 일단 NPC Data 만 생성하고 로딩결과가 오면 로딩을 한다.
		eNPCBaseLoadType_LoadComplete	// 로딩 완료 상태 
	};
	
	public class NPCBaseData
	{
		public eNPCBaseLoadType LoadingComplete = eNPCBaseLoadType.eNPCBaseLoadType_None;
		public GameItemResource pNPCResourceData = null;
		public GameObject		pRenderItem = null;
		
		// Constructor
		public NPCBaseData()
		{
		}
	};
	
	/// <summary>
	/// Per-instance load state shared by CreateNPCData, Update, SetCreateMeshObject and the
	/// animation methods; OnDestroy and OnApplicationQuit set it to null.
	/// </summary>
	NPCBaseData pNPCBaseData = new NPCBaseData();
	#endregion
	
	
	#region	NPC CREATE
	/// <summary>
	/// Creates the NPC data.
	/// </summary>
	/// <returns><c>true</c>, if NPC data was created, <c>false</c> otherwise.</returns>
	/// <param name="NPCID"> NPC ID.</param>
	/// NPC C# Code는 NPC의 일반적인 기능과 RES->PKG->MESH의 로딩을 처리하는 역활을 한다.
	/// 벽에 붙어있어서 밀려나가지 않도록 하는 AABB나 충돌처리 -> 캐릭터 컨트롤러로 처리
	/// NpcPackage.cs  -> NPCLOAD Code
	public bool CreateNPCData(int nObjectID, int NPCID)
	{
		// 1. NPC Template Data를 찾는다.
		TemplateData = Mob_BaseDataManager.instance.GetTemplateData(NPCID);
		// Unknown ID: nothing has been added to the object yet and the caller gets false.
		if (TemplateData == null)
		{
			return false;
		}

		// Components are added now, before any mesh exists, so the RenderObject child and the
		// shake link on RuntimeObjectData are in place for SetCreateMeshObject.
		SetNpcTypeData(nObjectID, TemplateData);
		
		RuntimeObjectData rod = gameObject.GetComponent<RuntimeObjectData>();
		MirrorObject mirror = gameObject.GetComponentInChildren<MirrorObject>();
		
		m_LinkedRunTimeObjectData = rod;
		
		// 이 시점에서 호출을 해야 한다. 
		// Geometry Create 후에 호출하면 Request Position이 Geometry에 가려진 곳으로 간다.
		// 이는 문제 발생^^;
		m_LinkedRunTimeObjectData.Collider_Down = TemplateData.float_Collider_Down;
		
		// The mirror is optional and is only linked when a child has one.
		if (mirror != null)
		{
			mirror.SetRunTimeObject(rod);
		}
		#region	NPC GeometryData UPDATE
		// 2. GameItemResource에 이미 로딩 되어 있는지 확인한다.
		GameObject pResourceCheckItem = GameItemResourceManager.instance.FindItem(TemplateData.text_MeshName);
		// Three outcomes: no resource yet, resource still loading from its asset bundle, or
		// resource ready; only the first can make this method fail.
		if(pResourceCheckItem == null)
		{
			// 3. NO -> GameItemResouceManager를 이용하여 새로 로딩을 시키고 현재는 Load wait상태로 만든다.
			GameItemResourceManager.instance.InsertGameItemResource(TemplateData.text_MeshName, TemplateData.text_AssetBundleName, TemplateData.text_MeshPath, GameItemResource.RESOURCETYPE.RESOURCETYPE_MESH, GameItemResource.eResourceDeleteMode.eResourceDeleteMode_ChangeWorld);
			
			// The lookup is repeated right after insertion; if the item still cannot be found,
			// false is returned even though SetNpcTypeData has already added its components.
			pResourceCheckItem = GameItemResourceManager.instance.FindItem(TemplateData.text_MeshName);
			if(pResourceCheckItem != null)
			{
				pNPCBaseData.LoadingComplete = eNPCBaseLoadType.eNPCBaseLoadType_LoadWait;
			}
			else
			{
				return false;
			}
		}
		else
		{
			// 해당 지형의 매쉬가 있다.
			// 로딩 데이터를 찾고 Mesh가 로딩이 되었다면(irySrc == null 이라면) Load Complete를 시킨다.
			
			GameItemResource pNPCResourceData = (GameItemResource)pResourceCheckItem.GetComponent(typeof(GameItemResource));
			if(pNPCResourceData != null)
			{
				// While pAssetBundleLoadData is set the bundle is treated as still loading, so the
				// state stays LoadWait and Update retries each frame.
				if(pNPCResourceData.pAssetBundleLoadData != null)
				{
					
					if(pNPCResourceData.ResouceMeshData == null)
					{
						pNPCBaseData.LoadingComplete = eNPCBaseLoadType.eNPCBaseLoadType_LoadWait;
					}
					else
					{
						pNPCBaseData.LoadingComplete = eNPCBaseLoadType.eNPCBaseLoadType_LoadWait;
						SetCreateMeshObject(pNPCResourceData);
					}
				}
				else
				{
					// 이런 경우에는 이유 없이 문제 발생...
					SetCreateMeshObject(pNPCResourceData);
				}
			}
		}
		#endregion
		
		// Linked last so the controller sees a package whose template is already set; it gets the
		// same animation group by NPC ID that SetAnimationClip uses.
		pLinkedAnimationController = gameObject.GetComponent<AnimationController>();
		if( pLinkedAnimationController != null ) 
		{
			pLinkedAnimationController.SetLinkNPCPackage(this, NPCID);
			
			Animation_BaseDataManager.instance.FindKeyTypeGroup(NPCID);
			Animation_BaseDataManager.AnimationBaseList pAnimationBaseList = Animation_BaseDataManager.instance.FindKeyTypeGroup(NPCID);
			pLinkedAnimationController.SetAnimationBaseList(pAnimationBaseList);
		}	
		// True even when the mesh is still pending; it appears later through Update.
		return true;
	}
	
	// 데이터 테이블로부터 얻어오는 정보로 NPC 기본정보 설정
	void SetNpcTypeData(int nObjectID, Mob_BaseData templateData)
	{
		// 캐릭터 Scale 설정
		gameObject.transform.localScale = new Vector3(TemplateData.float_MobScale, TemplateData.float_MobScale, TemplateData.float_MobScale);

		// Props get a static BoxCollider and are dropped onto the ground; every other mob type
		// gets a CharacterController plus movement components.
		if(templateData.int_MobType == MOB_TYPE_DEF.MOB_TYPE_PROP)
		{
			BoxCollider bcollider = gameObject.AddComponent<BoxCollider>();

			bcollider.center = TemplateData.vec_Collider;
			// The radii are doubled into full widths: radius 0.5, height 2 and Z radius 0.3 give a
			// box of 1 by 2 by 0.6.
			bcollider.size = new Vector3(TemplateData.float_ColliderRadius*2f, TemplateData.float_ColliderHeight, TemplateData.float_ColliderRadius_Z*2f);

			// Breakable props sit on a non-colliding layer with the box disabled; other props get
			// an AttackProcess and the CollisionProp layer that OnControllerColliderHit checks
			// for.
			if(templateData.int_MobSubType == MOB_SUB_TYPE_DEF.MOB_SUB_TYPE_PROP_BREAKABLE)
			{
				gameObject.layer = LayerMask.NameToLayer("NonCollisionProp");
				bcollider.enabled = false;
			}
			else
			{
				AttackProcess attackProcess = gameObject.AddComponent<AttackProcess>();
				gameObject.layer = LayerMask.NameToLayer("CollisionProp");
			}

			Vector3 vecTarget = gameObject.transform.position;
			vecTarget.y = Util.GetGroundHeight(gameObject.transform.position);
			// Raises the object so the box bottom rests on the ground: center.y 0 and height 2
			// give extents.y 1, so the object ends 1 above the ground height.
			vecTarget.y -= bcollider.center.y-bcollider.extents.y;

			gameObject.transform.position = vecTarget;

			// shadow 제거
			
			Transform childObj = gameObject.transform.FindChild("Shadow");
			
			// Detached before Destroy because Unity defers the destroy to the end of the frame;
			// this takes the shadow out of the hierarchy at once.
			childObj.parent = null;
			GameObject.Destroy(childObj.gameObject);
		}
		else
		{

		// The controller shape comes from the same template values as the prop box, but here the
		// radius is used as is rather than doubled.
		CharacterController controller = gameObject.AddComponent<CharacterController>();
		controller.slopeLimit = TemplateData.float_SlopeLimit;
		controller.stepOffset = TemplateData.float_StepOffset;
		controller.center = TemplateData.vec_Collider;
		controller.radius = TemplateData.float_ColliderRadius;
		controller.height = TemplateData.float_ColliderHeight;
		CharacterCtrl characterCtrl = gameObject.AddComponent<CharacterCtrl>();

		NPCCtrl npcCtrl = gameObject.AddComponent<NPCCtrl>();

		// Monsters also get combat and buff handling; plain NPCs instead register a UI entry at
		// their current position with their template ID.
		if(templateData.int_MobType == MOB_TYPE_DEF.MOB_TYPE_MONSTER)
		{
			AttackProcess attackProcess = gameObject.AddComponent<AttackProcess>();
			BuffManager buffManager = gameObject.AddComponent<BuffManager>();
		}
		else if(templateData.int_MobType == MOB_TYPE_DEF.MOB_TYPE_NPC)
		{
			NGUIMgr.instance.AddNpcUIInfo( nObjectID, gameObject.transform.position, TemplateData.int_MobTID );
		}
		}

		// 이펙트도 berserk효과를 주기 위해서 shake script를 추가한다.
		m_RenderObject = gameObject.transform.FindChild("RenderObject").gameObject;
		// Every mob type, props included, gets the shake on RenderObject, and RuntimeObjectData
		// keeps the reference.
		ITweenShake characterShake = m_RenderObject.AddComponent<ITweenShake>();

		RuntimeObjectData rod = gameObject.GetComponent<RuntimeObjectData>();
		rod.m_CharacterShake = characterShake;

		// Zone-clear monsters, with or without collision, get an extra box on RenderObject with
		// doubled height: radius 0.5, height 2 and Z radius 0.5 give 1 by 4 by 1.
		if(templateData.int_MobType == MOB_TYPE_DEF.MOB_TYPE_MONSTER)
		{
			if(templateData.int_MobSubType == MOB_SUB_TYPE_DEF.MOB_SUB_TYPE_ZONE_CLEAR_COLLISION || 
				templateData.int_MobSubType == MOB_SUB_TYPE_DEF.MOB_SUB_TYPE_ZONE_CLEAR_NOT_COLLISION)
			{
				// 클리어 조건이면 top collider를 만들어준다.

				BoxCollider topCollider = m_RenderObject.AddComponent<BoxCollider>();

				BoxCollider pBoxCollider = m_RenderObject.GetComponent<BoxCollider>();
				if(pBoxCollider != null)
				{
					pBoxCollider.size = new Vector3(templateData.float_ColliderRadius * 2f, templateData.float_ColliderHeight * 2f, templateData.float_ColliderRadius_Z * 2f);
				}
			}
		}
	}
	
	// NPCResourceData 는 Garbage Data가 아님
	void SetCreateMeshObject(GameItemResource pNPCResourceData)
	{
		// 이런 경우에는 이유 없이 문제 발생...
		if(pNPCResourceData != null && pNPCResourceData.pAssetBundleLoadData == null)
		{
			// Builds only when the bundle data is cleared and the mesh is present; otherwise the
			// state is left unchanged, which keeps a LoadWait object polling.
			if(pNPCResourceData.ResouceMeshData != null)
			{
				// Marked complete before instantiating, so Update stops polling even if
				// Instantiate yields nothing.
				pNPCBaseData.LoadingComplete = eNPCBaseLoadType.eNPCBaseLoadType_LoadComplete;
				pNPCBaseData.pNPCResourceData = pNPCResourceData;
				
				Vector3 pos = gameObject.transform.position;
				Quaternion rotation = gameObject.transform.rotation;
				// Spawned at the NPC's own position and rotation so its world pose matches before
				// it is parented.
				GameObject NPCMesh = Instantiate(pNPCBaseData.pNPCResourceData.ResouceMeshData, pos, rotation) as GameObject;
				if(NPCMesh != null)
				{
					// berserk 때 renderobject의 shake와 함께 얻어맞은 흔적을 주기 위해서 render object를 mesh의 부모로 바꾼다.
					NPCMesh.transform.parent = m_RenderObject.transform;
				
					// pos is reused as a unit scale, so the mesh takes its size only from the
					// parent chain, including the template scale set on the root.
					pos.x = 1.0f;
					pos.y = 1.0f;
					pos.z = 1.0f;
					
					NPCMesh.transform.localScale = pos;
					
					pNPCBaseData.pRenderItem = NPCMesh;

					if(pNPCBaseData.pRenderItem != null)
					{
						// Clips for this template are put on the new mesh before any PlayAnimation
						// call needs them.
						SetAnimationClip(pNPCBaseData.pRenderItem.animation, TemplateData.int_MobTID);
					}

					int nCharacterLayer = LayerMask.NameToLayer("Character");
					NPCMesh.layer = nCharacterLayer;
					
					// SetAllLayer changes only descendants, which is why the mesh root's own layer
					// is set on the line above.
					SetAllLayer(NPCMesh.transform, nCharacterLayer);
					
					// 처음 로딩일 때는 부모 GameObject에 AnimationGuider 컴포넌트가 존재하지 않기 때문에 추가해줘야 한다.
					if(gameObject.GetComponentInChildren<AnimationGuider>() == null)
					{
						// The guider goes on the first transform named Root in hierarchy order and
						// the search stops there.
						Transform[] allChildren = gameObject.GetComponentsInChildren<Transform>();
						
						foreach (Transform child in allChildren)
						{
							if (child.name.Equals("Root") == true)
							{
								AnimationGuider animationGuider = child.gameObject.AddComponent<AnimationGuider>();
								
								RuntimeObjectData rod = gameObject.GetComponent<RuntimeObjectData>();
								rod.m_AnimationGuider = animationGuider;
								
								break;
							}
						}
					}
				}
			}
		}
	}

	void SetAllLayer(Transform transform, int LayerValue)
	{
		if (transform == null)
		{
			return;
		}
		
		// 모든 자식 게임오브젝트에 Layer를 변경시킨다.
		int iChildCount = transform.GetChildCount();
		
		// Depth first: each child's subtree is updated before the child itself; the transform
		// passed in keeps its layer.
		for (int index = 0 ; index < iChildCount ; index++)
		{
			Transform childTransform = transform.GetChild(index);
			SetAllLayer(childTransform, LayerValue);
			
			if(childTransform != null)
			{
				GameObject childGameObject = childTransform.gameObject;
				if (childGameObject != null)
				{
					childGameObject.layer = LayerValue;
				}
			}
		}
	}
	
	/// <summary>
	/// Copies each clip of the template's animation group that the resource manager has loaded onto
	/// the given Animation, keyed by clip name; clips not found are skipped.
	/// </summary>
	void SetAnimationClip(Animation AniamtionData, int nCharacterBaseID)
	{
		Animation_BaseDataManager.AnimationBaseList pAnimationBaseList = Animation_BaseDataManager.instance.FindKeyTypeGroup(nCharacterBaseID);
		if(pAnimationBaseList == null)
		{
			return;
		}
	    	
		foreach(KeyValuePair<int, Animation_BaseData> element in pAnimationBaseList.KeyTypeList)
	    {			
			// Backslashes become slashes and the clip name is appended: path Anim\Mob and clip
			// Walk give Anim/Mob/Walk.
			string strAnimationPath = element.Value.text_AnimationPath.Replace('\\', '/');	
			strAnimationPath += "/";
			strAnimationPath += element.Value.text_AnimationClip;
			
	    	AnimationClip animationClip = GameItemResourceManager.instance.FindAnimaionClip(strAnimationPath);
	    	if(animationClip != null)
	    	{		    	
		    	AnimationClip clip = AniamtionData.GetClip(animationClip.name);				    	
		    	// Skipped when a clip of that name is already on the component, so repeated calls
		    	// add nothing twice.
		    	if(clip == null)
		    	{
		    		if(animationClip != null)
		    		{
		            	AniamtionData.AddClip(animationClip, animationClip.name);		            	
		    		}
					else
					{
						Debug.LogError("animationClip != null");
					}		            		        	
		    	}		    					    		
	    	}	    	
		}
	}
	#endregion
	
	#region	NPC UPDATE & RENDER
	void Awake()
	{
		// Make Bounds
		Vector3 boundMax;
		Vector3 boundMin;
		boundMin.x = 0.0f;
		boundMin.y = 0.0f;
		boundMin.z = 0.0f;
		boundMax.x = 40.0f;
		boundMax.y = 20.0f;
		boundMax.z = 40.0f;
		// Bounds takes center then size, so this box is centered on the origin and spans 40 by 20
		// by 40, that is ±20, ±10, ±20; PlayAnimation uses it as the culling volume.
		m_AnimationBounds = new Bounds(boundMin, boundMax);		
	}

	void Update () 
	{
		// Mesh Resource를 다운 받고 있는 중인지를 Check 한다.

		// Mesh Resource에 문제가 있다면 일단 Load 대기 상태를 검출한다.
		if(pNPCBaseData != null && pNPCBaseData.LoadingComplete == eNPCBaseLoadType.eNPCBaseLoadType_LoadWait)
		{
			// Runs every frame while waiting and ends once SetCreateMeshObject marks LoadComplete
			// or the resource goes missing.
			if(TemplateData != null)
			{
				GameObject pResourceCheckItem = GameItemResourceManager.instance.FindItem(TemplateData.text_MeshName);
				if(pResourceCheckItem != null)
				{
					// 로드 완료
					GameItemResource pNPCResourceData = (GameItemResource) pResourceCheckItem.GetComponent(typeof(GameItemResource));
					if(pNPCResourceData != null)
					{		
						SetCreateMeshObject(pNPCResourceData);	
					}
					else
					{
						// A found item without a GameItemResource, like no item at all, drops the
						// state to None and polling ends for good.
						pNPCBaseData.LoadingComplete = eNPCBaseLoadType.eNPCBaseLoadType_None;
						pNPCBaseData.pNPCResourceData = null;
					}
				}
				else
				{
					pNPCBaseData.LoadingComplete = eNPCBaseLoadType.eNPCBaseLoadType_None;
					pNPCBaseData.pNPCResourceData = null;
				}
			}
		}

	}// end of	void Update ()
	
	// Animation 설정 방식.
	//	1. Model Data에 Animation Component를 이용해 Animation을 Clip으로 설정
	public AnimationClip PlayAnimation(Animation_BaseData pAnimation_BaseData, float AnimationSpeed)
	{
		AnimationClip AnimationReture = null;
		
		// No data or no mesh built yet means nothing plays and null is returned.
		if(pAnimation_BaseData == null || pNPCBaseData.pRenderItem == null)
		{
			return null;
		}
		
		string AnimationUseClipName = pAnimation_BaseData.AnimationUseClipName;
		int AnimationPlayType = (int)pAnimation_BaseData.int_AniPlayType;

		// Clips missing from the mesh are fetched by path and added on demand; if the added clip
		// does not carry the expected name, the second lookup fails and null is returned.
		AnimationClip animationClip = pNPCBaseData.pRenderItem.animation.GetClip(AnimationUseClipName);
	    if (animationClip == null)
	    {
	    	string strAnimationPath = pAnimation_BaseData.text_AnimationPath.Replace('\\', '/');	
			strAnimationPath += "/";
			strAnimationPath += pAnimation_BaseData.text_AnimationClip;
			
	    	AnimationClip Temp_animationClip = GameItemResourceManager.instance.FindAnimaionClip(strAnimationPath);
	    	if(Temp_animationClip != null)
	    	{		    	
	            pNPCBaseData.pRenderItem.animation.AddClip(Temp_animationClip, Temp_animationClip.name);
		    	
		    	animationClip = pNPCBaseData.pRenderItem.animation.GetClip(AnimationUseClipName);				    	
		    	
				if (animationClip == null)
				{
					return null;
				}
		    	
	    	}
			else
			{
				return null;
			}
	    }

		// The clip is returned and its speed set whether or not playback restarts.
		AnimationReture = pNPCBaseData.pRenderItem.animation[AnimationUseClipName].clip;
		pNPCBaseData.pRenderItem.animation[AnimationUseClipName].speed = AnimationSpeed;
		
		pNPCBaseData.pRenderItem.animation.cullingType = AnimationCullingType.BasedOnUserBounds;
		pNPCBaseData.pRenderItem.animation.localBounds = m_AnimationBounds;
		
		// 다른 에니메이션이 플레이되고 있는 상태라면 에니메이션을 합칠 수 없다....
	    if (!pNPCBaseData.pRenderItem.animation.IsPlaying(AnimationUseClipName))
	    {
			// Wrap mode is the template's play type cast straight to WrapMode and is set only when
			// this clip is not already playing; a running clip is played again with its current
			// wrap mode.
			pNPCBaseData.pRenderItem.animation.wrapMode = (WrapMode)AnimationPlayType;
			pNPCBaseData.pRenderItem.animation.cullingType = AnimationCullingType.BasedOnUserBounds;
			pNPCBaseData.pRenderItem.animation.localBounds = m_AnimationBounds;
			pNPCBaseData.pRenderItem.animation.Play(AnimationUseClipName);
		}
		else
		{	
			pNPCBaseData.pRenderItem.animation.Play(AnimationUseClipName);		
		}
	
		return AnimationReture;
	}

	public float OnPauseAnimation(string AniName)
	{
		// Defaults to 1 so a missing mesh or state still yields a normal speed for a later resume.
		float fRestoreSpeed = 1.0f;
		
		int nIndex = 0;
		GameObject mGameObject = pNPCBaseData.pRenderItem;
		if(mGameObject != null)
		{
			AnimationState state = mGameObject.animation[AniName];
			if(state != null)
			{
				if(nIndex == 0)
				{
					fRestoreSpeed = state.speed;
				}
				// Speed 0 freezes the state in place; the old speed is returned for
				// OnResumeAnimation.
				state.speed = 0.0f;

				nIndex++;
			}
		}
		
		return fRestoreSpeed;
	}
	
	// 일시 정지 되어있는 상태를 현재 Speed로 Resume 시킨다.
	public void OnResumeAnimation(string animationClipName, float animationSpeed)
	{
		GameObject mGameObject = pNPCBaseData.pRenderItem;
		if(mGameObject != null)
		{
			AnimationState state = mGameObject.animation[animationClipName];
			if(state != null)
			{
				state.speed = animationSpeed;
			}
			else
			{
				Debug.LogError("Animation Not Found!--->"+animationClipName);
			}
		}
	}
	
	private void OnDestroy()
	{
		pNPCBaseData = null;
	}
	
	private void OnApplicationQuit()
	{
		pNPCBaseData = null;	
	}
	#endregion

	#region	NPC USER	
	private void OnControllerColliderHit(ControllerColliderHit hit)
	{

		// Unity calls this only on objects moved by a CharacterController, so it fires for the
		// non-prop mobs that got one in SetNpcTypeData.
		if(hit.gameObject.layer == LayerMask.NameToLayer("CollisionProp"))
		{
			RuntimeObjectData rod = hit.gameObject.GetComponent<RuntimeObjectData>();
			RuntimeObjectData mrod = gameObject.GetComponent<RuntimeObjectData>();
	
			// Prop hits report the prop's object id to this object's AI state machine, wall hits
			// report id 0, and both record the current facing as the collision direction.
			mrod.m_ClientFsmManager.SendAiFSMMessage(mrod.tObject, FSM_INPUT.FSM_INPUT_ID_COLLIDE_PROB, rod.tObject.id, 0,-1,-1,0f,Vector3.zero);
			mrod.tObject.collDir = mrod.directionType;
		}
		else
		{
			if(hit.gameObject.layer ==  LayerMask.NameToLayer("Collider"))
			{
				RuntimeObjectData mrod = gameObject.GetComponent<RuntimeObjectData>();
				mrod.m_ClientFsmManager.SendAiFSMMessage(mrod.tObject, FSM_INPUT.FSM_INPUT_ID_COLLIDE_WALL, 0, 0,-1,-1,0f, Vector3.zero);
				mrod.tObject.collDir = mrod.directionType;
			}
		}
	}
	
	#endregion
}
