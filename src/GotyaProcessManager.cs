/*
 * Runs the reward reveal: it opens a reward window, queues one scene per reward item, gets each
 * scene's mesh and two animation clips from its caches or from asset bundles, and plays the scenes
 * one after another. OpenItemUpgradeWindow and OpenGotyaWindow create the window and call
 * CreateGotyaScene for each item. CreateGotyaScene binds cached assets, or queues a bundle load
 * that UpdateAssetBundle finishes later. Each frame, Update polls the loads, chains clip 1 into
 * clip 2 through UpdateAnimation, and starts the next scene once the reward card has shown for
 * MaxNextCardTime. Within this class, PlayGotyaScene is only called after a scene ends, so the
 * first scene must be started by a caller, and SceneClose/ReleaseData tear everything down.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene component reached through the instance property, which holds the queue, the asset caches
/// and the playback state shared by all the methods below.
/// </summary>
public class GotyaProcessManager : MonoBehaviour
{	
	/// <summary>
	/// Turns on the Util.DebugLog calls in PlayAnimation, OnEndAnimation and OnEndAllItemScene.
	/// </summary>
	public bool bDebugMessage = false;
	
	// UI System
	private GameObject LinkGUI;	
	/// <summary>
	/// Parent for the window instance; if it is null, the window keeps the transform it was
	/// instantiated with at the origin.
	/// </summary>
	public GameObject LinkUIAnchor;
	/// <summary>
	/// Filled from GUIMgr load data on the first open, then reused by later opens.
	/// </summary>
	public GameObject pGotyaWindowPrefab;		
	public GotyaWindow pGotyaWindowPrefabScript;
	
	/// <summary>
	/// Holds the last result of IsCompleteLoadData; ReleaseData resets it to false.
	/// </summary>
	private bool bIsLoadingComplete = false;
	/// <summary>
	/// Mesh templates keyed by "MeshPath/MeshName" with forward slashes, shared by all scenes so
	/// rewards using the same mesh load it once; ReleaseData destroys and clears them.
	/// </summary>
	Dictionary < string, GameObject > m_MeshContainer = new Dictionary<string, GameObject>();
	/// <summary>
	/// Clip cache keyed by "AnimationPath/ClipName" in the same slash form; BindAnimationData looks
	/// clips up here.
	/// </summary>
	Dictionary < string, AnimationClip > m_AnimationContainer = new Dictionary<string, AnimationClip>();
	
	/// <summary>
	/// Scenes in play order; PlayGotyaSceneCount is the index of the next one to play.
	/// </summary>
	public List < GotyaSceneData > m_pGotyaSceneDataContainer = new List < GotyaSceneData >();
	/// <summary>
	/// Names of bundles whose assets were extracted, without duplicates; ReleaseData calls
	/// DeleteAssetBundleList on each one.
	/// </summary>
	public List < string > m_DeleteAssetBundleNameContainer = new List < string >();
	
	/// <summary>
	/// Window instance and its GotyaWindow component are set together by the open methods and
	/// cleared together.
	/// </summary>
	private GameObject pActiveGotyaWindow;
	private GotyaWindow pGotyaWindow;
	
	/// <summary>
	/// Grows by one for each PlayGotyaScene call, skipped or not; with 3 scenes it reaches 3 after
	/// the third call, and then IsPlayGotyaScene is false.
	/// </summary>
	private int PlayGotyaSceneCount = 0;
	
	/// <summary>
	/// State of one reward's scene: its source data, its loaded assets, its live instance, and the
	/// effect and sound handles of each clip phase.
	/// </summary>
	public class GotyaSceneData
	{
		public string AnimationName1 = string.Empty;
		public string AnimationName2 = string.Empty;
		
		/// <summary>
		/// -1 means no live effect or sound; StopAniamtion deletes a handle only when it is not -1.
		/// </summary>
		public int AnimationEffect01 = -1;
		public int AnimationEffect02 = -1;
		public int AnimationSound01 = -1;
		public int AnimationSound02 = -1;
		
		/// <summary>
		/// Non-null only while the scene waits for a bundle; UpdateAssetBundle sets it back to null
		/// after extraction or after a failed load.
		/// </summary>
		public AssetBundleManager.SDynamicAssetBundleFile	pSDynamicAssetBundleFile = null;
		public Animation_GotyaData							pAnimation_GotyaData = null;
		public ItemTemplateData 							pItemTemplateData = null;
		
 		public GameObject									MeshData = null;
		public AnimationClip								AnimationData1 = null;
		public AnimationClip								AnimationData2 = null;		
		/// <summary>
		/// Instance made by MakePlayObject from the MeshData template; Init destroys the instance
		/// only, never the template.
		/// </summary>
		public GameObject									PlayMeshData = null;
		
		/// <summary>
		/// These flags drive UpdateAnimation: flag 1 is set when the scene starts, flag 2 replaces
		/// it when clip 1 stops, and clearing flag 2 ends the scene.
		/// </summary>
		public bool IsPlayingAnimation1 = false;
		public bool IsPlayingAnimation2 = false;
		
		public TItem RewardItem = null;
				
		/// <summary>
		/// Resets the scene to empty. It destroys only the play instance and drops its references
		/// to the cached mesh and clips, which stay in the containers. Effect and sound handles are
		/// only reset to -1 here; stopping them is done by StopAniamtion.
		/// </summary>
		public void Init()
		{
			pSDynamicAssetBundleFile = null;
			pAnimation_GotyaData = null;
			pItemTemplateData = null;
			
			MeshData = null;
			AnimationData1 = null;
			AnimationData2 = null;
			
			if(PlayMeshData != null)
			{
				Destroy(PlayMeshData);
			}
			PlayMeshData = null;
									
			AnimationName1 = string.Empty;
			AnimationName2 = string.Empty;
			
			IsPlayingAnimation1 = false;
			IsPlayingAnimation2 = false;
			
			AnimationEffect01 = -1;
			AnimationEffect02 = -1;
			
			AnimationSound01 = -1;
			AnimationSound02 = -1;
			
			RewardItem = null;
		}
	}
	
	// Singleton of GotyaProcessManager
	private static GotyaProcessManager s_instance = null;
	/// <summary>
	/// Looks for an existing component in the scene the first time; if there is none, it logs an
	/// error and creates a new GameObject carrying the component.
	/// </summary>
	public static GotyaProcessManager instance { get{
		if (s_instance == null)
		{
			s_instance = FindObjectOfType(typeof(GotyaProcessManager)) as GotyaProcessManager;
			if (s_instance == null)
			{
				Debug.LogError("GotyaProcessManager");
				GameObject obj = new GameObject();
				obj.name = "GotyaProcessManager";
				s_instance = obj.AddComponent(typeof(GotyaProcessManager)) as GotyaProcessManager;
			}
		}
		return s_instance;
		}
	}
	
	void Awake()
	{
		// Found by name; PlayAnimation attaches sounds to it and uses LinkGUI instead when it is
		// not found.
		LinkMainCamera = GameObject.Find("Main Camera");
	}
	
	/// <summary>
	/// The first entry for a key is kept: a duplicate name returns false and does not replace it.
	/// </summary>
	bool AddMeshData(string Name, GameObject pMesh)
	{
		if(m_MeshContainer.ContainsKey(Name))
		{
			return false;
		}
		m_MeshContainer.Add(Name, pMesh);
		return true;
	}
	
	/// <summary>
	/// Returns null when the key is missing, so callers use it as a cache check.
	/// </summary>
	public GameObject FindMeshData(string Name)
	{
		GameObject returnObject = null;
		if(m_MeshContainer.ContainsKey(Name))
		{
			returnObject = m_MeshContainer[Name];
		}
		return returnObject;
	}
	
	bool AddAnimationData(string Name, AnimationClip pAnimation)
	{
		if(m_AnimationContainer.ContainsKey(Name))
		{
			return false;
		}
		m_AnimationContainer.Add(Name, pAnimation);
		return true;
	}
	
	public AnimationClip FindAnimationData(string Name)
	{
		AnimationClip returnObject = null;
		if(m_AnimationContainer.ContainsKey(Name))
		{
			returnObject = m_AnimationContainer[Name];
		}
		return returnObject;
	}
	
	/// <summary>
	/// Opens the window in upgrade mode and queues a single scene for the upgraded item. It returns
	/// false when the item template or the window prefab cannot be found.
	/// </summary>
	public bool OpenItemUpgradeWindow(TItem UpgradeItem, sbyte cUpgradeType)
	{
		ItemTemplateData ItemTemplate = ItemTemplateManager.instance.FindItemTemplate(UpgradeItem.m_nItemTemplateID);
		if (ItemTemplate == null)
		{
			return false;
		}
		
		// 해당 창 띄우기
		if(pGotyaWindowPrefab == null)
		{
			GUIMgr.CLoadUIData pLoadUIData = GUIMgr.instance.FindLoadUIData(GUIMgr.eLoadUIType.eLoadUIType_GotyaWindow);
			if (pLoadUIData == null)
			{
				return false;
			}
				
			pGotyaWindowPrefab = pLoadUIData.Ref_Object;
			if(pGotyaWindowPrefab == null)
			{
				return false;
			}
		}
		
		// Instantiated at the origin, then reparented with its local transform reset, so it sits
		// on the anchor at unit scale.
		pActiveGotyaWindow = (GameObject)Instantiate(pGotyaWindowPrefab, Vector3.zero, Quaternion.identity);
		if(pActiveGotyaWindow != null)
		{
			GameObject  LinkUIobject = LinkUIAnchor;
			if (LinkUIobject != null)
			{
				pActiveGotyaWindow.transform.parent = LinkUIobject.transform;
				pActiveGotyaWindow.transform.localPosition = Vector3.zero;
				pActiveGotyaWindow.transform.localScale = Vector3.one;
				pActiveGotyaWindow.transform.localRotation = Quaternion.identity;
			}
			
			pGotyaWindow = pActiveGotyaWindow.GetComponent<GotyaWindow>();
			if(pGotyaWindow != null)
			{
				// Upgrade setup: background size, upgrade effect, an exp bar built from the item,
				// and the skip button hidden.
				pGotyaWindow.SetBackGroundSize(1024f, 1024f);
				pGotyaWindow.SetEffectType(REWARDEFFECT.UPGRADE);
				pGotyaWindow.MakeExpBar(UpgradeItem);
				pGotyaWindow.HideSkipBtn();
			}
						
			if(pGotyaWindow != null)
			{
				// Scene meshes and effects are attached to this upgrade anchor by MakePlayObject
				// and PlayAnimation.
				LinkGUI = pGotyaWindow.pLinkMesh_Ganghoa;
			}
		}
		
		// Cleared so that a skip from an earlier session does not carry over to this one.
		bSkipAnimation = false;
		
		Animation_GotyaData pUpgradeGotyaData = null;
				
		// Types 1 to 3 each select template data with group -1 and a grade equal to the type; for
		// example, type 2 calls GetTemplateData(-1, 2).
		if(cUpgradeType == 3)
		{
			pUpgradeGotyaData = Animation_GotyaDataManager.instance.GetTemplateData(-1, 3);
		}
		else if(cUpgradeType == 2)
		{
			pUpgradeGotyaData = Animation_GotyaDataManager.instance.GetTemplateData(-1, 2);
		}
		else if(cUpgradeType == 1)
		{
			pUpgradeGotyaData = Animation_GotyaDataManager.instance.GetTemplateData(-1, 1);
		}
		else
		{
			Debug.LogError("Not Find Item Upgrade Type");
			return false;
		}
		
		// If no template data is found, no scene is queued, yet the method still returns true.
		if(pUpgradeGotyaData != null)
		{
			CreateGotyaScene(pUpgradeGotyaData, UpgradeItem);
		}
		
		if(GameTutorialManager.ActiveSingleton() == true)
		{
			if(GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
			{
				GameTutorialManager.instance.SetCurrentReadySection(GameTutorialManager.eReadyTutorialSection.eReadyTutorialSection_BuildUpAniScene);
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Opens the window in draw mode and queues one scene for each reward in GotyaItemList; the
	/// animation data is chosen by the drawn item's reward group and by each reward's grade.
	/// </summary>
	public bool OpenGotyaWindow(int nGachaItemTID, List < TItem > GotyaItemList)
	{		
		if(GameTutorialManager.ActiveSingleton() == true)
		{
			if(GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
			{
				GameTutorialManager.instance.SetCurrentReadySection(GameTutorialManager.eReadyTutorialSection.eReadyTutorialSection_GotyaScene);
			}
		}
		
		ItemTemplateData pGotyaItemTemplate = ItemTemplateManager.instance.FindItemTemplate(nGachaItemTID);
		if (pGotyaItemTemplate == null)
		{
			return false;
		}
				
		// 갖다옴 연출 창 띄우기
		if(pGotyaWindowPrefab == null)
		{
			GUIMgr.CLoadUIData pLoadUIData = GUIMgr.instance.FindLoadUIData(GUIMgr.eLoadUIType.eLoadUIType_GotyaWindow);
			if (pLoadUIData == null)
			{
				return false;
			}
				
			pGotyaWindowPrefab = pLoadUIData.Ref_Object;
			if(pGotyaWindowPrefab == null)
			{
				return false;
			}
			
			// This open path activates the prefab recursively, and only when the prefab is first
			// loaded.
			pGotyaWindowPrefab.SetActiveRecursively(true);
		}
		
		pActiveGotyaWindow = (GameObject)Instantiate(pGotyaWindowPrefab, Vector3.zero, Quaternion.identity);
		if(pActiveGotyaWindow != null)
		{
			GameObject  LinkUIobject = LinkUIAnchor;
			if (LinkUIobject != null)
			{
				pActiveGotyaWindow.transform.parent = LinkUIobject.transform;
				pActiveGotyaWindow.transform.localPosition = Vector3.zero;
				pActiveGotyaWindow.transform.localScale = Vector3.one;
				pActiveGotyaWindow.transform.localRotation = Quaternion.identity;
			}
			
			pGotyaWindow = pActiveGotyaWindow.GetComponent<GotyaWindow>();
			if(pGotyaWindow != null)
			{
				pGotyaWindow.SetBackGroundSize(1024f, 1024f);			
				pGotyaWindow.SetEffectType(REWARDEFFECT.GOTYA);
			}
			
			if(pGotyaWindow != null)
			{
				// Scene meshes and effects are attached to the draw anchor.
				LinkGUI = pGotyaWindow.pLinkMesh_Gotya;
			}
		}
		
		bSkipAnimation = false;
	
		// For example, a reward group of 10 and a reward of grade 4 select GetTemplateData(10, 4).
		int RewardGroupID = pGotyaItemTemplate.int_RewardGroupTID;	
				
		foreach(TItem pGotyaItem in GotyaItemList )
		{
			ItemTemplateData pItemTemplateData = ItemTemplateManager.instance.FindItemTemplate(pGotyaItem.m_nItemTemplateID);
			Animation_GotyaData pAnimation_GotyaData = Animation_GotyaDataManager.instance.GetTemplateData(RewardGroupID, pItemTemplateData.int_ItemGrade);
			
			// A reward with no matching animation data gets no scene, so the queue can end up
			// shorter than GotyaItemList.
			if(pAnimation_GotyaData != null)
			{
				CreateGotyaScene(pAnimation_GotyaData, pGotyaItem);
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Creates a scene for one reward and appends it to the queue. If the mesh and both clips are
	/// already cached they are bound now; otherwise the bundle is added to the load list as
	/// load-and-delete and loading is started, and the bundle file is kept so that
	/// UpdateAssetBundle can poll it. It logs and returns false when the animation data or the item
	/// template is missing.
	/// </summary>
	public bool CreateGotyaScene(Animation_GotyaData pAnimation_GotyaData, TItem RewardItem)
	{		
		int 	nItemTID = RewardItem.m_nItemTemplateID;
		
		ItemTemplateData itemTemplateData = ItemTemplateManager.instance.FindItemTemplate(nItemTID);
		if(pAnimation_GotyaData != null && itemTemplateData != null)
		{
			GotyaSceneData newGotyaSceneData = new GotyaSceneData();
			
			newGotyaSceneData.Init();
			
			newGotyaSceneData.pAnimation_GotyaData = pAnimation_GotyaData;			
			newGotyaSceneData.pItemTemplateData = itemTemplateData;
			newGotyaSceneData.RewardItem = RewardItem;
			
			// Binding only succeeds when the mesh and both clips are already in the caches.
			if(BindAnimationData(newGotyaSceneData, newGotyaSceneData.pAnimation_GotyaData) == false)
			{
				string AssetBundleName = pAnimation_GotyaData.text_AssetBundleName;
				AssetBundleManager.instance.AddLoadingAssetBundleList(AssetBundleName, AssetBundleManager.eABLoadType.eABLoadType_LoadDelete, 300.0f);
				AssetBundleManager.instance.LoadDynamicAssetBundleFromFileList();
				newGotyaSceneData.pSDynamicAssetBundleFile = AssetBundleManager.instance.FindAssetBundle(AssetBundleName);
			}
			
			m_pGotyaSceneDataContainer.Add(newGotyaSceneData);
		}
		else
		{
			if(pAnimation_GotyaData == null)
			{
				Debug.LogError("pAnimation_GotyaData == null");
			}
			
			if(itemTemplateData == null)
			{
				Debug.LogError("Item Template not Found--->" + nItemTID);
			}
			return false;
		}
		
		// A count of 1 means this is the first scene of the session; the chat window moves by 1000
		// here and SceneClose moves it back by -1000.
		if(m_pGotyaSceneDataContainer.Count == 1 && GUIMgr.instance.pNewHUDChatWindow != null)
		{
			GUIMgr.instance.pNewHUDChatWindow.SetRePosition(1000f);
		}
		
		return true;
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	/// <summary>
	/// Adds a name only if it is not already in the list, checked with a linear CompareTo search.
	/// </summary>
	void AddDelAssetBundleData(string Name)
	{
		foreach(string DeleteName in m_DeleteAssetBundleNameContainer)
		{
			if(DeleteName.CompareTo(Name) ==0)
			{
				return ;
			}
		}
		m_DeleteAssetBundleNameContainer.Add(Name);
	}
	
	/// <summary>
	/// Full teardown: it resets every scene, which destroys the play instances, deletes the
	/// recorded bundles, destroys the cached meshes and clips with DestroyImmediate allowing asset
	/// destruction, empties the queue, destroys the window, and resets the playback state so the
	/// next open starts fresh.
	/// </summary>
	public void ReleaseData()
	{
		foreach(GotyaSceneData pGotyaSceneData in m_pGotyaSceneDataContainer)
		{
			DeleteGotyaScene(pGotyaSceneData);
		}
		
		foreach(string DeleteName in m_DeleteAssetBundleNameContainer)
		{
			AssetBundleManager.instance.DeleteAssetBundleList(DeleteName);
		}
		m_DeleteAssetBundleNameContainer.Clear();
		
		foreach(KeyValuePair < string, GameObject > kvp in m_MeshContainer)
		{
			GameObject pObject = (GameObject)kvp.Value;
			if(pObject != null)
			{
				DestroyImmediate(pObject, true);
				pObject = null;
			}
		}
		m_MeshContainer.Clear();
		
		foreach(KeyValuePair < string, AnimationClip > kvp in m_AnimationContainer)
		{
			AnimationClip pAnimation = (AnimationClip)kvp.Value;
			if(pAnimation != null)
			{
				DestroyImmediate(pAnimation, true);
				pAnimation = null;
			}
		}
		m_AnimationContainer.Clear();
		
		foreach(GotyaSceneData pGotyaSceneData in m_pGotyaSceneDataContainer)
		{
			pGotyaSceneData.Init();
		}
		m_pGotyaSceneDataContainer.Clear();
		
		bIsLoadingComplete = false;
		
		if(pActiveGotyaWindow != null)
		{
			Destroy(pActiveGotyaWindow);
		}
		
		pActiveGotyaWindow = null;
		pGotyaWindow = null;
		
		PlayGotyaSceneCount = 0;
		m_CurSelectGotyaSceneData = null;
		bSkipAnimation = false;
		bNextItemPlay = false;
		LastNextItemTime = 0.0f;
	}
	
	/// <summary>
	/// Resets the scene through Init, accepting null; the scene stays in the queue, so the play
	/// index is not affected.
	/// </summary>
	void DeleteGotyaScene(GotyaSceneData pGotyaSceneData)
	{
		if(pGotyaSceneData == null)
		{
			return;
		}
				
		pGotyaSceneData.Init();
	}
	
	public void DeleteCurrentSelGotyaScene()
	{
		if(m_CurSelectGotyaSceneData != null)
		{
			DeleteGotyaScene(m_CurSelectGotyaSceneData);
		}
	}
	
	/// <summary>
	/// Used when a load fails: it removes the scene's bundle from the load list, then resets the
	/// scene. Init leaves MeshData null, so IsCompleteLoadData stays false while this scene remains
	/// in the queue.
	/// </summary>
	void CleanGotyaScene(GotyaSceneData pGotyaSceneData)
	{
		if(pGotyaSceneData == null)
		{
			return;
		}
		
		if(pGotyaSceneData.pAnimation_GotyaData != null)
		{
			AssetBundleManager.instance.DeleteAssetBundleList(pGotyaSceneData.pAnimation_GotyaData.text_AssetBundleName);
		}
		
		pGotyaSceneData.Init();
	}
	
	/// <summary>
	/// Works from the caches only and never loads anything. It builds the same keys that the Load
	/// methods use and writes to the scene only when the mesh and both clips are all found, so a
	/// partial result is never stored.
	/// </summary>
	bool BindAnimationData(GotyaSceneData pGotyaSceneData, Animation_GotyaData pAnimation_GotyaData)
	{
		if(pGotyaSceneData == null)
		{
			return false;
		}
		
// Mesh Loading
		string MeshPath = pAnimation_GotyaData.text_MeshPath;
		// Backslashes become forward slashes so that, for example, "a\b" plus "m" gives the key
		// "a/b/m", matching the keys built by the Load methods.
		string Path = MeshPath.Replace('\\', '/');
		Path += "/";
		Path += pAnimation_GotyaData.text_MeshName;
		GameObject pGameObject = null;
		
		pGameObject = FindMeshData(Path);
		if(pGameObject == null)
		{
			return false;
		}
// Mesh Loading Done
		
// Animation Loading
		string AnimationPath = pAnimation_GotyaData.text_AnimationPath;
		Path = AnimationPath.Replace('\\', '/');
		Path += "/";
		Path += pAnimation_GotyaData.text_AnimationClip_01;
		AnimationClip pAnimationClip = null;
		
		pAnimationClip = FindAnimationData(Path);
		if(pAnimationClip == null)
		{
			return false;
		}
		
		AnimationPath = pAnimation_GotyaData.text_AnimationPath;
		Path = AnimationPath.Replace('\\', '/');
		Path += "/";
		Path += pAnimation_GotyaData.text_AnimationClip_02;
		AnimationClip pAnimationClip2 = null;
		
		pAnimationClip2 = FindAnimationData(Path);
		if(pAnimationClip2 == null)
		{
			return false;
		}

// Animation Loading Done
		
		pGotyaSceneData.MeshData = pGameObject;
		pGotyaSceneData.AnimationData1 = pAnimationClip;
		pGotyaSceneData.AnimationName1 = pAnimationClip.name;
		pGotyaSceneData.AnimationData2 = pAnimationClip2;
		pGotyaSceneData.AnimationName2 = pAnimationClip2.name;
		
		return true;
	}
	
	
	/// <summary>
	/// Returns the cached mesh if present; otherwise it loads the mesh from the file's bundle by
	/// its full path and adds it to the cache. It returns null if the file has no bundle.
	/// </summary>
	GameObject LoadSceneMesh(AssetBundleManager.SDynamicAssetBundleFile pSDynamicAssetBundleFile, Animation_GotyaData pAnimation_GotyaData)
	{
		string MeshPath = pAnimation_GotyaData.text_MeshPath;
		string Path = MeshPath.Replace('\\', '/');
		Path += "/";
		Path += pAnimation_GotyaData.text_MeshName;
		GameObject pGameObject = null;
		
		pGameObject = FindMeshData(Path);
		if(pGameObject == null)
		{
			AssetBundle pAssetBundle = null;
			// The handle's bundle is used first; the cache's bundle is used only when there is no
			// handle.
			if(pSDynamicAssetBundleFile.ABHandle == null)
			{
				if(pSDynamicAssetBundleFile.ABCache != null)
				{
					pAssetBundle = pSDynamicAssetBundleFile.ABCache.assetBundle;
				}				
			}
			else
			{
				pAssetBundle = pSDynamicAssetBundleFile.ABHandle.assetBundle;
			}
			
			if(pAssetBundle != null)
			{
				pGameObject = (GameObject)pAssetBundle.Load(Path);
				AddMeshData(Path, pGameObject);
			}			
		}
		return pGameObject;
	}
	
	/// <summary>
	/// Returns the cached clip if present; otherwise it loads a GameObject from the bundle at the
	/// path and takes a clip from that object's Animation component.
	/// </summary>
	AnimationClip LoadSceneAnimation(AssetBundleManager.SDynamicAssetBundleFile pSDynamicAssetBundleFile, string AnimationPath, string AnimationName)
	{
		string Path = AnimationPath.Replace('\\', '/');
		Path += "/";
		Path += AnimationName;
		AnimationClip pAnimationClip = null;
		
		pAnimationClip = FindAnimationData(Path);
		if(pAnimationClip == null)
		{
			AssetBundle pAssetBundle = null;
			if(pSDynamicAssetBundleFile.ABHandle == null)
			{
				if(pSDynamicAssetBundleFile.ABCache != null)
				{
					pAssetBundle = pSDynamicAssetBundleFile.ABCache.assetBundle;
				}				
			}
			else
			{
				pAssetBundle = pSDynamicAssetBundleFile.ABHandle.assetBundle;
			}
			
			if(pAssetBundle != null)
			{
// Animation Loading
	            GameObject pAnimationObject = (GameObject)pAssetBundle.Load(Path);
	            if(pAnimationObject == null)
	            {
	                return null;
	            }
				
				foreach (AnimationState state in pAnimationObject.animation) 
				{
					string StateName = state.name;
					StateName = state.name.ToUpper();
					// Takes the first state whose upper-cased name does not contain "TAKE"; for
					// states "Take 001" and "Open", "Open" is picked. If every state name contains
					// it, the method returns null.
					if(StateName.IndexOf("TAKE") == -1)
                    {
						pAnimationClip = state.clip;
						break;
                    }	
				}				
			}			
		}
		
		return pAnimationClip;
	}
	
	/// <summary>
	/// Instantiates the mesh template under LinkGUI, copies LinkGUI's layer to all of its children,
	/// and registers both clips under their clip names so CrossFade can find them by
	/// AnimationName1/2.
	/// </summary>
	void MakePlayObject(GotyaSceneData pGotyaSceneData)
	{
		if(pGotyaSceneData == null)
		{
			return;
		}
		
		if(pGotyaSceneData.MeshData != null)
		{
			pGotyaSceneData.PlayMeshData = (GameObject)Instantiate(pGotyaSceneData.MeshData, Vector3.zero, Quaternion.identity);
			if(pGotyaSceneData.PlayMeshData != null)
			{
				if(LinkGUI != null)
				{
					pGotyaSceneData.PlayMeshData.transform.parent = LinkGUI.transform;
					pGotyaSceneData.PlayMeshData.transform.localPosition = Vector3.zero;
					pGotyaSceneData.PlayMeshData.transform.localScale = Vector3.one;
					pGotyaSceneData.PlayMeshData.transform.localRotation = Quaternion.identity;
					
					Util.ModifyChildLayer(pGotyaSceneData.PlayMeshData, LinkGUI.layer);
				}

				if(pGotyaSceneData.AnimationData1 != null)
				{
					pGotyaSceneData.AnimationName1 = pGotyaSceneData.AnimationData1.name;
					pGotyaSceneData.PlayMeshData.animation.AddClip(pGotyaSceneData.AnimationData1, pGotyaSceneData.AnimationData1.name);
				}

				if(pGotyaSceneData.AnimationData2 != null)
				{
					pGotyaSceneData.AnimationName2 = pGotyaSceneData.AnimationData2.name;
					pGotyaSceneData.PlayMeshData.animation.AddClip(pGotyaSceneData.AnimationData2, pGotyaSceneData.AnimationData2.name);
				}
			}
		}
	}
	
	/// <summary>
	/// nCount 1 or 2 selects the clip phase; any other value, or a missing clip or instance, does
	/// nothing. The method cross-fades to the clip, sets the phase flag, starts the effect on
	/// LinkGUI at z 5 and the sound on the main camera or LinkGUI, and keeps both handles for
	/// StopAniamtion.
	/// </summary>
	public void PlayAnimation(GotyaSceneData pGotyaSceneData, int nCount)
	{
		if(pGotyaSceneData == null)
		{
			return;
		}
		
		if(nCount > 2 || nCount <= 0)
		{
			return;
		}
		
		if(pGotyaSceneData != null)
		{
			if(nCount == 1)
			{
				if(pGotyaSceneData.AnimationData1 != null && pGotyaSceneData.PlayMeshData != null)
				{
					pGotyaSceneData.PlayMeshData.animation.CrossFade(pGotyaSceneData.AnimationName1);
					pGotyaSceneData.IsPlayingAnimation1 = true;
					
					pGotyaSceneData.AnimationEffect01 = EffectProcessManager.instance.PlayEffect(pGotyaSceneData.pAnimation_GotyaData.int_EffectTID_01, 0.0f, LinkGUI, new Vector3(0.0f, 0.0f, 5.0f), 1f);
					
					if(LinkMainCamera != null)
					{
						pGotyaSceneData.AnimationSound01 = EffectProcessManager.instance.PlaySound(pGotyaSceneData.pAnimation_GotyaData.int_SoundTID_01, 0.0f, LinkMainCamera, false, 0);
					}
					else
					{
						pGotyaSceneData.AnimationSound01 = EffectProcessManager.instance.PlaySound(pGotyaSceneData.pAnimation_GotyaData.int_SoundTID_01, 0.0f, LinkGUI, false, 0);
					}
					if(bDebugMessage == true)
					{
						Util.DebugLog("Gotya Play Animation Clip1-->" + pGotyaSceneData.AnimationName1);
					}
				}
			}
			else if(nCount == 2)
			{
				if(pGotyaSceneData.AnimationData2 != null && pGotyaSceneData.PlayMeshData != null)
				{
					pGotyaSceneData.PlayMeshData.animation.CrossFade(pGotyaSceneData.AnimationName2);
					pGotyaSceneData.IsPlayingAnimation2 = true;
					
					pGotyaSceneData.AnimationEffect02 = EffectProcessManager.instance.PlayEffect(pGotyaSceneData.pAnimation_GotyaData.int_EffectTID_02, 0.0f, LinkGUI, new Vector3(0.0f, 0.0f, 5.0f), 1f);
					
					if(LinkMainCamera != null)
					{
						pGotyaSceneData.AnimationSound02 = EffectProcessManager.instance.PlaySound(pGotyaSceneData.pAnimation_GotyaData.int_SoundTID_02, 0.0f, LinkMainCamera, false, 0);
					}
					else
					{
						pGotyaSceneData.AnimationSound02 = EffectProcessManager.instance.PlaySound(pGotyaSceneData.pAnimation_GotyaData.int_SoundTID_02, 0.0f, LinkGUI, false, 0);
					}
					
					if(bDebugMessage == true)
					{
						Util.DebugLog("Gotya Play Animation Clip2-->" + pGotyaSceneData.AnimationName2);
					}
				}
			}
		}
	}	
	
	/// <summary>
	/// Returns false when the clip or the instance is missing, and UpdateAnimation treats that as a
	/// finished phase.
	/// </summary>
	public bool IsPlayingAniamtion(GotyaSceneData pGotyaSceneData, int nCount)
	{
		if(pGotyaSceneData == null)
		{
			return false;
		}
		
		if(nCount > 2 || nCount <= 0)
		{
			return false;
		}
		
		if(pGotyaSceneData != null)
		{
			if(nCount == 1)
			{
				if(pGotyaSceneData.AnimationData1 != null && pGotyaSceneData.PlayMeshData != null)
				{
					return pGotyaSceneData.PlayMeshData.animation.IsPlaying(pGotyaSceneData.AnimationName1);
				}
			}
			else if(nCount == 2)
			{
				if(pGotyaSceneData.AnimationData2 != null && pGotyaSceneData.PlayMeshData != null)
				{
					return pGotyaSceneData.PlayMeshData.animation.IsPlaying(pGotyaSceneData.AnimationName2);
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Deletes the phase's effect and sound handles and resets them to -1 so a repeated call
	/// deletes nothing twice; it returns true only when a clip was actually stopped.
	/// </summary>
	public bool StopAniamtion(GotyaSceneData pGotyaSceneData, int nCount)
	{
		if(pGotyaSceneData == null)
		{
			return false;
		}
		
		if(nCount > 2 || nCount <= 0)
		{
			return false;
		}
		
		if(pGotyaSceneData != null)
		{
			if(nCount == 1)
			{
				if(pGotyaSceneData.AnimationEffect01 != -1)
				{
					EffectProcessManager.instance.DeleteEffect(pGotyaSceneData.AnimationEffect01);
					pGotyaSceneData.AnimationEffect01 = -1;
				}
								
				if(pGotyaSceneData.AnimationSound01 != -1)
				{
					EffectProcessManager.instance.DeleteSound(pGotyaSceneData.AnimationSound01);
					pGotyaSceneData.AnimationSound01 = -1;
				}
				
				if(pGotyaSceneData.AnimationData1 != null && pGotyaSceneData.PlayMeshData != null)
				{
					pGotyaSceneData.PlayMeshData.animation.Stop(pGotyaSceneData.AnimationName1);
					return true;
				}
			}
			else if(nCount == 2)
			{
				if(pGotyaSceneData.AnimationEffect02 != -1)
				{
					EffectProcessManager.instance.DeleteEffect(pGotyaSceneData.AnimationEffect02);
					pGotyaSceneData.AnimationEffect02 = -1;
				}
				
				if(pGotyaSceneData.AnimationSound02 != -1)
				{
					EffectProcessManager.instance.DeleteSound(pGotyaSceneData.AnimationSound02);
					pGotyaSceneData.AnimationSound02 = -1;
				}
				
				if(pGotyaSceneData.AnimationData2 != null && pGotyaSceneData.PlayMeshData != null)
				{
					pGotyaSceneData.PlayMeshData.animation.Stop(pGotyaSceneData.AnimationName2);
					return true;
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Shows the finished scene's reward card and records the time for Update's card delay, then
	/// resets the scene. The card has to be made first because Init clears RewardItem.
	/// </summary>
	void OnEndAnimation()
	{
		if(pActiveGotyaWindow != null && pGotyaWindow != null)
		{
			pGotyaWindow.MakeItemCard(m_CurSelectGotyaSceneData.RewardItem);
			
			LastNextItemTime = Time.time;
			bNextItemPlay = true;	
		}
		
		if(m_CurSelectGotyaSceneData != null)
		{
			DeleteGotyaScene(m_CurSelectGotyaSceneData);
		}
		
		if(bDebugMessage == true)
		{
			Util.DebugLog("End Gotya Play Animation");
		}		
	}
	
	/// <summary>
	/// Destroys the window, releases all data, and moves the chat window back by the offset applied
	/// in CreateGotyaScene.
	/// </summary>
	public void SceneClose()
	{
		if(pActiveGotyaWindow != null && pGotyaWindow != null)
		{
			Destroy(pActiveGotyaWindow);
			pActiveGotyaWindow = null;
			pGotyaWindow = null;
		}		
		ReleaseData();
		
		if(GUIMgr.instance.pNewHUDChatWindow != null)
		{
			GUIMgr.instance.pNewHUDChatWindow.SetRePosition(-1000f);
		}
	}
	
	/// <summary>
	/// Called once the queue is used up: the skip button is replaced by the close button.
	/// </summary>
	void OnEndAllItemScene()
	{
		if(pActiveGotyaWindow != null && pGotyaWindow != null)
		{			
			pGotyaWindow.HideSkipBtn();
			pGotyaWindow.UnhideCloseBtn();
		}
		
		if(bDebugMessage == true)
		{
			Util.DebugLog("End All Gotya Scene");
		}
	}
	
	/// <summary>
	/// True when every queued scene has a mesh, which includes an empty queue. A mesh alone is
	/// enough to check: binding is all-or-nothing, and when a clip fails after the mesh was loaded,
	/// CleanGotyaScene clears the mesh again.
	/// </summary>
	public bool IsCompleteLoadData()
	{
		foreach(GotyaSceneData pGotyaSceneData in m_pGotyaSceneDataContainer)
		{
			if(pGotyaSceneData.MeshData == null)
			{
				bIsLoadingComplete = false;
				return bIsLoadingComplete;
			}
		}
		
		bIsLoadingComplete = true;
		return bIsLoadingComplete;
	}
	
	/// <summary>
	/// Each frame, every waiting scene whose file is complete gets its mesh and then both clips
	/// extracted. On any failure the method logs, cleans that scene and returns, leaving the
	/// remaining scenes for the next frame. On success the bundle is recorded for later deletion
	/// and the file reference is dropped so the scene is not processed again. If the bundle is
	/// still null, the file is kept and checked again next frame.
	/// </summary>
	void UpdateAssetBundle()
	{
		foreach(GotyaSceneData pGotyaSceneData in m_pGotyaSceneDataContainer)
		{
			if(pGotyaSceneData.pSDynamicAssetBundleFile != null)
			{
				if(pGotyaSceneData.pSDynamicAssetBundleFile.IsComplete == true)
				{
					AssetBundle pAssetBundle = null;
					if(pGotyaSceneData.pSDynamicAssetBundleFile.ABHandle == null)
					{
						if(pGotyaSceneData.pSDynamicAssetBundleFile.ABCache != null)
						{
							pAssetBundle = pGotyaSceneData.pSDynamicAssetBundleFile.ABCache.assetBundle;
						}				
					}
					else
					{
						pAssetBundle = pGotyaSceneData.pSDynamicAssetBundleFile.ABHandle.assetBundle;
					}
					
					if(pAssetBundle != null)
					{
						if(pGotyaSceneData.pAnimation_GotyaData != null)
						{
							pGotyaSceneData.MeshData = LoadSceneMesh(pGotyaSceneData.pSDynamicAssetBundleFile, pGotyaSceneData.pAnimation_GotyaData);
							if(pGotyaSceneData.MeshData == null)
							{
								Debug.LogError("Loading Failed Gotya Mesh---->" + pGotyaSceneData.pAnimation_GotyaData.text_MeshName);
								CleanGotyaScene(pGotyaSceneData);
								return;
							}

							pGotyaSceneData.AnimationData1 = LoadSceneAnimation(pGotyaSceneData.pSDynamicAssetBundleFile, pGotyaSceneData.pAnimation_GotyaData.text_AnimationPath
																																 , pGotyaSceneData.pAnimation_GotyaData.text_AnimationClip_01);
							if(pGotyaSceneData.AnimationData1 == null)
							{
								Debug.LogError("Loading Failed Gotya Animation---->" + pGotyaSceneData.pAnimation_GotyaData.text_AnimationClip_01);
								CleanGotyaScene(pGotyaSceneData);
								return;
							}
							
							pGotyaSceneData.AnimationData2 = LoadSceneAnimation(pGotyaSceneData.pSDynamicAssetBundleFile, pGotyaSceneData.pAnimation_GotyaData.text_AnimationPath
																																 , pGotyaSceneData.pAnimation_GotyaData.text_AnimationClip_02);
							if(pGotyaSceneData.AnimationData2 == null)
							{
								Debug.LogError("Loading Failed Gotya Animation---->" + pGotyaSceneData.pAnimation_GotyaData.text_AnimationClip_02);
								CleanGotyaScene(pGotyaSceneData);
								return;
							}
							
							AddDelAssetBundleData(pGotyaSceneData.pSDynamicAssetBundleFile.AssetBundleName);
							pGotyaSceneData.pSDynamicAssetBundleFile = null;
						}
					}
				}
				else if(pGotyaSceneData.pSDynamicAssetBundleFile.bLoadingFailed == true)
				{
					// A failed load removes the bundle from the list and drops the file, but
					// leaves the scene in the queue.
					AssetBundleManager.instance.DeleteAssetBundleList(pGotyaSceneData.pSDynamicAssetBundleFile.AssetBundleName);
					pGotyaSceneData.pSDynamicAssetBundleFile = null;
				}
			}
		}
	}
	
	/// <summary>
	/// Moves to the next queued scene and returns false once every scene has been used, which makes
	/// Update call OnEndAllItemScene. The exp bar time is the sum of both clip lengths; for
	/// example, 1.5 and 2.0 give 3.5 seconds.
	/// </summary>
	public bool PlayGotyaScene()
	{
		if(PlayGotyaSceneCount < m_pGotyaSceneDataContainer.Count)
		{
			m_CurSelectGotyaSceneData = m_pGotyaSceneDataContainer[PlayGotyaSceneCount];
			if(m_CurSelectGotyaSceneData == null)
			{
				return false;
			}
			
			if(bSkipAnimation == false)
			{
				MakePlayObject(m_CurSelectGotyaSceneData);
				PlayAnimation(m_CurSelectGotyaSceneData, 1);
				
				if(pGotyaWindow != null)
				{
					float ExpBarPlayTime = 0;
					
					if(m_CurSelectGotyaSceneData.AnimationData1 != null)
					{
						ExpBarPlayTime += m_CurSelectGotyaSceneData.AnimationData1.length;
					}
					
					if(m_CurSelectGotyaSceneData.AnimationData2 != null)
					{
						ExpBarPlayTime += m_CurSelectGotyaSceneData.AnimationData2.length;
					}
					
					pGotyaWindow.PlayExpBar(ExpBarPlayTime);
				}
			}
			else
			{
				// In skip mode no instance is made; setting the flag lets UpdateAnimation end the
				// scene without playing anything.
				m_CurSelectGotyaSceneData.IsPlayingAnimation1 = true;
			}
			PlayGotyaSceneCount++;
		}
		else
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// True while there are scenes that have not been played yet.
	/// </summary>
	public bool IsPlayGotyaScene()
	{
		if(PlayGotyaSceneCount >= m_pGotyaSceneDataContainer.Count)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Turns on skipping for the rest of the queue and stops whichever clip is playing. It also
	/// deletes both sound handles and stops each 2D sound by the name found in the sound table,
	/// then resets both handles to -1.
	/// </summary>
	public void SkipGotyaScene()
	{
		bSkipAnimation = true;
		
		if(m_CurSelectGotyaSceneData != null)
		{
			if(IsPlayingAniamtion(m_CurSelectGotyaSceneData, 1) == true)
			{
				StopAniamtion(m_CurSelectGotyaSceneData, 1);
			}
			else if(IsPlayingAniamtion(m_CurSelectGotyaSceneData, 2) == true)
			{
				StopAniamtion(m_CurSelectGotyaSceneData, 2);
			}
			
			EffectProcessManager.instance.DeleteSound(m_CurSelectGotyaSceneData.AnimationSound01);
			if(m_CurSelectGotyaSceneData.pAnimation_GotyaData != null)
			{
				Sound_BaseData pSoundBaseData = Sound_BaseDataManager.instance.FindSoundData(m_CurSelectGotyaSceneData.pAnimation_GotyaData.int_SoundTID_01);
				if(pSoundBaseData != null)
				{
					SoundMgr.instance.Stop2D(pSoundBaseData.PlaySoundName);
				}
			}
			m_CurSelectGotyaSceneData.AnimationSound01 = -1;
			
			EffectProcessManager.instance.DeleteSound(m_CurSelectGotyaSceneData.AnimationSound02);
			if(m_CurSelectGotyaSceneData.pAnimation_GotyaData != null)
			{
				Sound_BaseData pSoundBaseData = Sound_BaseDataManager.instance.FindSoundData(m_CurSelectGotyaSceneData.pAnimation_GotyaData.int_SoundTID_02);
				if(pSoundBaseData != null)
				{
					SoundMgr.instance.Stop2D(pSoundBaseData.PlaySoundName);
				}
			}
			m_CurSelectGotyaSceneData.AnimationSound02 = -1;
		}
	}
	
	/// <summary>
	/// Trace in skip mode: PlayGotyaScene sets flag 1 without an instance, so IsPlayingAniamtion
	/// returns false and flag 2 is set instead of clip 2 playing. The second check then fails too,
	/// so OnEndAnimation runs in that same frame.
	/// </summary>
	void UpdateAnimation()
	{
		if(m_CurSelectGotyaSceneData != null)
		{
			if(m_CurSelectGotyaSceneData.IsPlayingAnimation1 == true)
			{
				if(IsPlayingAniamtion(m_CurSelectGotyaSceneData, 1) == false)
				{ 
					if(bSkipAnimation == false)
					{
						PlayAnimation(m_CurSelectGotyaSceneData, 2);
					}
					else
					{
						m_CurSelectGotyaSceneData.IsPlayingAnimation2 = true;
					}
					m_CurSelectGotyaSceneData.IsPlayingAnimation1 = false;
										
					// 두번째 플레이 연출
				}
			}
			
			if(m_CurSelectGotyaSceneData.IsPlayingAnimation2 == true)
			{
				if(IsPlayingAniamtion(m_CurSelectGotyaSceneData, 2) == false)
				{
					m_CurSelectGotyaSceneData.IsPlayingAnimation2 = false;
					OnEndAnimation();
				}
			}
		}
	}
	
	/// <summary>
	/// Seconds a reward card stays up before the next scene starts; a card shown at 10 leads to the
	/// next scene once Time.time is greater than 13.
	/// </summary>
	public float MaxNextCardTime = 3.0f;
	/// <summary>
	/// The scene currently playing, set by PlayGotyaScene and read by the update, skip and end
	/// handlers.
	/// </summary>
	private GotyaSceneData m_CurSelectGotyaSceneData = null;
	
	public bool bSkipAnimation = false;
	bool bNextItemPlay = false;
	float LastNextItemTime = 0.0f;
	
	public GameObject LinkMainCamera;
	
	// Update is called once per frame
	void Update ()
	{
		// Order of each frame: finish asset loads, advance the animation phases, then run the card
		// timer.
		UpdateAssetBundle();
				
		UpdateAnimation();
		
		if(bNextItemPlay == true)
		{			
			if(Time.time - LastNextItemTime > MaxNextCardTime)
			{
				if(pActiveGotyaWindow != null && pGotyaWindow != null)
				{
					// The card is removed only when another scene remains, so the last card stays
					// up next to the close button.
					if(IsPlayGotyaScene() == true)
					{
						pGotyaWindow.DeleteItemCard();
					}
				}
			
				if(PlayGotyaScene() == false)
				{
					OnEndAllItemScene();
				}
				
				// Clears the timer, so the next scene starts only after OnEndAnimation sets it
				// again.
				bNextItemPlay = false;
				LastNextItemTime = 0.0f;
			}
		}
	}
	

	
	/// <summary>
	/// Hands closing over to the window's ClickSceneClose; does nothing if there is no window.
	/// </summary>
	public void DestoryGotya()
	{
		if(pGotyaWindow != null)
		{
			pGotyaWindow.ClickSceneClose();
		}
	}
}
