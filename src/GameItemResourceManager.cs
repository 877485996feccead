/*
 * Keeps a persistent singleton that queues equipment meshes and materials, character animation
 * clips and effect prefabs for loading, and finishes each load on a later frame.
 * InsertGameItemResource and LoadAnimationClip ask AssetBundleManager to queue and load the needed
 * bundle and record what they got back, while AddLoadEffectList only records the request. Every
 * Update then runs UpdateLoadGameItem, UpdateLoadAnimationData and UpdateLoadEffectData in that
 * order. Each pass polls its bundle entries, pulls the asset out once the bundle reports
 * IsComplete, and removes finished entries only after its loop, through a side list. Results land
 * in ItemResourceContainer, AnimationClipListContainer or EffectPrefabMgr, and are released
 * through DestroyResourceDataFromType, ReleaseAnimationClip and ClearEffectPrefabData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//--------------------------------------------------------------------------
///  -> 게임 원하는 아이템 번들 로딩 시스템 관리자
//--------------------------------------------------------------------------
public class GameItemResourceManager : MonoBehaviour
{
    /// <summary>
    /// When true, extra progress and failure logs are written; the error logs for missing bundles
    /// and missing mesh assets are written regardless of this flag.
    /// </summary>
    public bool    DebugMessage;//디버깅용 메세지 출력할것인지 검사값
    /// <summary>
    /// When false, each holder object made by InsertGameItemResource is hidden in the hierarchy;
    /// when true, Update also copies the item count into CurrentResourceCount every frame.
    /// </summary>
    public bool ViewItem;// 모두 보이게 할것인지 확인값

    /// <summary>
    /// Singleton backing field, set by Awake or by the instance getter and cleared in
    /// OnApplicationQuit.
    /// </summary>
    private static GameItemResourceManager s_instance = null;
    public static GameItemResourceManager instance {
        get {
            // Lazy lookup: first an existing component anywhere in the loaded scenes, then, if
            // there is none, a new GameObject carrying the component is created.
            if (null == s_instance) {

                //Creates an instance if the instance does not exist                
                s_instance = FindObjectOfType(typeof(GameItemResourceManager)) as GameItemResourceManager;

                if (null == s_instance) {
                    Debug.LogError ("GameItemResourceManager");
                    // AddComponent runs Awake at once on the new active object, so Awake registers
                    // it and marks it DontDestroyOnLoad before this assignment stores the same
                    // reference.
                    s_instance = new GameObject() {name = "GameItemResourceManager"}.AddComponent (typeof(GameItemResourceManager)) as GameItemResourceManager;
                }
            }
            return s_instance;
        }
    }
    /// <summary>
    /// Only refreshed in Update while ViewItem is true, so otherwise it keeps whatever value it
    /// last had.
    /// </summary>
    public int CurrentResourceCount;
    /// <summary>
    /// Keyed by resource name; each value is a child holder GameObject with a GameItemResource
    /// whose pAssetBundleLoadData stays non-null until its asset has been pulled from the bundle.
    /// </summary>
    private Dictionary<string, GameObject> ItemResourceContainer = new Dictionary<string,GameObject>();
    /// <summary>
    /// Removals are collected here because ItemResourceContainer is being enumerated when they are
    /// decided; they are applied at the end of UpdateLoadGameItem, so entries queued by
    /// DestroyResourceDataFromType go on the next pass.
    /// </summary>
    private List<DestroyType> DeleteResource = new List<DestroyType>();//로드 처리된 리소스 Destroy 하기 위한 리스트
    /// <summary>
    /// Pending animation work keyed by bundle name; one record can serve several character key IDs
    /// through its AnimationListDataPack.
    /// </summary>
    private Dictionary<string, AnimationClipList> AnimationLoadContainer = new Dictionary<string, AnimationClipList>();
    /// <summary>
    /// Loaded clips keyed by text_AnimationPath with '/' separators, plus '/', plus
    /// text_AnimationClip, so a clip reached from several characters is stored once.
    /// </summary>
    private Dictionary<string, StorageAnimationClipData> AnimationClipListContainer = new Dictionary<string, StorageAnimationClipData>();
    /// <summary>
    /// Bundle names whose animation work is finished or failed; they are removed from
    /// AnimationLoadContainer after its enumeration ends.
    /// </summary>
    private List<string> DeleteAnimationClipList = new List<string>();
    /// <summary>
    /// Animation TIDs that a short_AnimationLoad value of 3 must find here, outside Town, for that
    /// clip to load.
    /// </summary>
    public List<int> AnimationSelectLoadList = new List<int>();

    /// <summary>
    /// Gives each queued effect a distinct CountID so UpdateLoadEffectData can remove exactly that
    /// entry by ID after its loop.
    /// </summary>
    private int m_LoadEffectDataListCount = 0;//CEffectABLoadData 항상 1씩 능가시켜 가면서 CountID처리 
    public List<CEffectABLoadData> m_LoadEffectDataList = new List<CEffectABLoadData>();//로드 이펙트 데이터 리스트
    /// <summary>
    /// Used as a set of names: while an effect is pending, another request with the same EffectName
    /// is refused by AddLoadEffectList.
    /// </summary>
    public Dictionary<string, string> m_LoadEffectDataFindNameList = new Dictionary<string, string>();//이팩트 이름 리스트를 가진다.
    /// <summary>
    /// IDs collected during the effect pass and removed from m_LoadEffectDataList afterwards, since
    /// removing inside the foreach would invalidate the enumerator.
    /// </summary>
    public List<int> m_DelLoadEffectDataList = new List<int>();//로드가 완료된 이펙트 리스트

    /// <summary>
    /// Effect IDs gathered for the current character's skills, turned into load requests by
    /// AddCharSkillLinkEffect, which skips -1 entries.
    /// </summary>
    public List<int> m_CharSkillLinkEffectList = new List<int>();//캐릭터 스킬 링크 이펙트

    /// <summary>
    /// Entry point for effect requests: the name check keeps one pending entry per EffectName, and
    /// once UpdateLoadEffectData drops that entry the same name may be queued again.
    /// </summary>
    public void AddLoadEffectList(CEffectABLoadData AddData)
    {
        if (m_LoadEffectDataFindNameList.ContainsKey(AddData.EffectName) == false)
        {
            AddResourceLoadEffList(AddData);
        }
        else
        {
            string MsgLog = "Exsit Same Name Effect : " + AddData.EffectName;
            Util.DebugLog(MsgLog);
        }
    }
    /// <summary>
    /// Queues the request with no bundle attached, so UpdateLoadEffectData loads it through
    /// Resources.Load on its next pass; any bundle the caller set is discarded.
    /// </summary>
    void AddResourceLoadEffList(CEffectABLoadData AddData)
    {
        AddData.pBundleData = null;
        AddData.CountID = m_LoadEffectDataListCount;
        m_LoadEffectDataList.Add(AddData);
        m_LoadEffectDataFindNameList.Add(AddData.EffectName, AddData.EffectName);//이팩트 이름들을 관리
        // The counter is bumped after use, so IDs run 0, 1, 2 and so on in queue order.
        ++m_LoadEffectDataListCount;
    }
    /// <summary>
    /// Bundle variant of the queueing: it resolves or loads the bundle first and keeps it in
    /// pBundleData, so UpdateLoadEffectData waits for IsComplete and loads the prefab from that
    /// bundle. If the bundle still cannot be found after a load attempt, the request is dropped
    /// without being queued and without touching the name list.
    /// </summary>
    void AddAssetBundleLoadEffList(CEffectABLoadData AddData)//한번 로드된 bundle은 다른 곳에서 로드하면 에러뿜는다... 이팩트 때문에 바로 로드 안한다..
    {
       AssetBundleManager.SDynamicAssetBundleFile ABData = null;
        ABData = AssetBundleManager.instance.FindAssetBundle(AddData.AssetBundleName);
        if (ABData == null)
        {
            // Queued with the LoadDelete type, then LoadDynamicAssetBundleFromFileList is asked to
            // process the queue before the bundle is looked up again.
            AssetBundleManager.instance.AddLoadingAssetBundleList(AddData.AssetBundleName, AssetBundleManager.eABLoadType.eABLoadType_LoadDelete, 300.0f);
            AssetBundleManager.instance.LoadDynamicAssetBundleFromFileList();
            ABData = AssetBundleManager.instance.FindAssetBundle(AddData.AssetBundleName);
            if (ABData == null)//로드 실패한 경우 
            {
                return;
            }
        }
        // Dictionary.Add throws ArgumentException if the EffectName is already pending, so the
        // caller is expected to check the name first, as AddLoadEffectList does.
        AddData.pBundleData = ABData;        
        AddData.CountID = m_LoadEffectDataListCount;
        m_LoadEffectDataList.Add(AddData);
        m_LoadEffectDataFindNameList.Add(AddData.EffectName, AddData.EffectName);//이팩트 이름들을 관리
        ++m_LoadEffectDataListCount;
    }

    //캐릭터 스킬 링크 이펙트 
    public void AddCharSkillLinkEffectList(int EffectID)
    {
        // Duplicates are kept; each occurrence becomes a request, and AddLoadEffectList then
        // refuses repeats by name while one is pending.
        m_CharSkillLinkEffectList.Add(EffectID);
    }

    public void ClearCharSkillLinkEffectList()
    {
        // Meant to run before collecting another character's skill effects, because
        // AddCharSkillLinkEffect walks the whole list and never clears it.
        m_CharSkillLinkEffectList.Clear();
    }

    //선택적 애니메이션 로드 : 현재는 zone 하나만 사용한다.
    public void AddAnimationSelectLoadList(int nAniID)
    {
        // Only read by UpdateLoadAnimationData for short_AnimationLoad 3 outside Town, so it has
        // to be filled before that pass handles the bundle.
        AnimationSelectLoadList.Add(nAniID);
    }

    public void ClearAnimationSelectLoadList()
    {
        AnimationSelectLoadList.Clear();
    }

    /// <summary>
    /// Empty means UpdateLoadAnimationData has finished or dropped every bundle queued by
    /// LoadAnimationClip.
    /// </summary>
    public bool AnimationLoadContainerIsEmpty()
    {
        if (AnimationLoadContainer.Count == 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Looks a clip up by the key UpdateLoadAnimationData stored it under: text_AnimationPath with
    /// backslashes turned into '/', then '/', then text_AnimationClip. Returns null for an unknown
    /// key or a null entry.
    /// </summary>
    public AnimationClip FindAnimaionClip(string Name)
    {
        if (AnimationClipListContainer.ContainsKey(Name) == false)
        {
            return null;
        }
        StorageAnimationClipData pData = AnimationClipListContainer[Name];
        if (pData == null)
        {
            return null;
        }
        AnimationClip RetAni = pData.AniClip;
        return RetAni;
    }
    /// <summary>
    /// Empties the clip store: clips flagged bDestoryImmediate, which come from non-Static bundles,
    /// are destroyed with asset destruction allowed, while clips from Static bundles are only
    /// dropped from the dictionary.
    /// </summary>
    public void ReleaseAnimationClip()
    {
        if(AnimationClipListContainer != null)
        {
            if(AnimationClipListContainer.Count > 0)
            {
                if (DebugMessage == true)
                {
                    // Profiler.usedHeapSize is logged before and after so the release's effect on
                    // heap size shows in the log.
                    Util.DebugLog("Release AnimationClip Previous memory Size :" + Profiler.usedHeapSize);
                }
                foreach (KeyValuePair<string, StorageAnimationClipData> pair in AnimationClipListContainer)
                {
                    if (pair.Value.bDestoryImmediate == true)
                    {
                        // Setting AniClip on the value object inside the foreach is allowed, since
                        // only that object changes and not the dictionary itself.
                        DestroyImmediate(pair.Value.AniClip, true);
                        pair.Value.AniClip = null;
                    }
                }
                AnimationClipListContainer.Clear();
                if (DebugMessage == true)
                {
                    Util.DebugLog("After Release  AnimationClip  memory Size :" + Profiler.usedHeapSize);
                }
            }
        }
    }
    /// <summary>
    /// Defaults deleteEndLoad to true, so outside Town the bundles end up marked LoadDelete.
    /// </summary>
    public void LoadAnimationClip(int CharKeyID, Zone_BaseData.ZoneType eZoneType)
    {
        LoadAnimationClip(CharKeyID, eZoneType, true);
    }
    /// <summary>
    /// Queues every bundle named by the character's animation group and records, per bundle, which
    /// character groups need clips from it; the clips are extracted later by
    /// UpdateLoadAnimationData. With deleteEndLoad true the bundle is Dynamic in Town and
    /// LoadDelete elsewhere; with false it is queued as Dynamic and then marked Static.
    /// </summary>
    public void LoadAnimationClip(int CharKeyID, Zone_BaseData.ZoneType eZoneType, bool deleteEndLoad)
    {
        // An unknown CharKeyID yields null here and the call does nothing.
        Animation_BaseDataManager.AnimationBaseList LoadAnimationBase = Animation_BaseDataManager.instance.FindKeyTypeGroup(CharKeyID);
        if(LoadAnimationBase != null)
        {
            foreach (KeyValuePair<int, Animation_BaseData> pair in LoadAnimationBase.KeyTypeList)
            { 
                if(pair.Value.text_AssetBundleName != null)
                {
                    AssetBundleManager.eABLoadType LoadType = AssetBundleManager.eABLoadType.eABLoadType_Dynamic;
                    if(deleteEndLoad == true)
                    {
                        if (eZoneType == Zone_BaseData.ZoneType.Town)//마을인 경우 계속 가지고 있는다 
                        {
                            LoadType = AssetBundleManager.eABLoadType.eABLoadType_Dynamic;
                        }
                        else//로드후 바로 사라진다.
                        {
                            LoadType = AssetBundleManager.eABLoadType.eABLoadType_LoadDelete;
                        }
                    }
                    // Each entry with a bundle name triggers its own queue and load call, so a
                    // group naming one bundle twice asks twice; the container logic below merges
                    // both under one key.
                    AssetBundleManager.instance.AddLoadingAssetBundleList(pair.Value.text_AssetBundleName, LoadType, 300.0f);
                    AssetBundleManager.instance.LoadDynamicAssetBundleFromFileList();
                    AssetBundleManager.SDynamicAssetBundleFile LoadData = AssetBundleManager.instance.FindAssetBundle(pair.Value.text_AssetBundleName);
                    // A missing bundle returns from the whole method, so later entries of this
                    // group are neither queued nor recorded.
                    if(LoadData == null)//로드 실패한 경우 
                    {
                        return;
                    }

                    ////////로드 후 설정을 해준다... 
                    if(deleteEndLoad == true)
                    {
                        // The type is set again on the entry the manager returned, so a bundle
                        // already known to AssetBundleManager ends up with the type chosen by this
                        // call.
                        if (eZoneType == Zone_BaseData.ZoneType.Town)//마을인 경우 계속 가지고 있는다 
                        {
                            LoadData.ABLoadType = AssetBundleManager.eABLoadType.eABLoadType_Dynamic;
                        }
                        else//로드후 바로 사라진다.
                        {
                            LoadData.ABLoadType = AssetBundleManager.eABLoadType.eABLoadType_LoadDelete;
                        }
                    }
                    else
                    {
                        //로드한 번들은 로드후 바로 지워 지지 않는다... 관리 자체가 꼬이게 된다..
                        LoadData.ABLoadType = AssetBundleManager.eABLoadType.eABLoadType_Static;
                    }

                    // The first request for a bundle creates its pending record; a later request
                    // overwrites the zone with its own and adds its character group if not yet
                    // present. Example: a Town request followed by a non-Town request for the same
                    // bundle leaves the non-Town zone, which widens the short_AnimationLoad values
                    // accepted.
                    if (AnimationLoadContainer.ContainsKey(pair.Value.text_AssetBundleName) == false)
                    {
                        AnimationClipList AddData = new AnimationClipList();
                        AddData.eZoneType = eZoneType;
                        // UpdateLoadAnimationData replaces this reference each frame with the
                        // entry FindAssetBundle returns for the same name.
                        AddData.pDABFDynamicAssetBundleFile = LoadData;
                        AddData.AnimationListDataPack = new Dictionary<int, Animation_BaseDataManager.AnimationBaseList>();
                        AddData.AnimationListDataPack.Add(CharKeyID, LoadAnimationBase);
                        AnimationLoadContainer.Add(pair.Value.text_AssetBundleName, AddData);
                    }
                    else
                    {                        
                        AnimationClipList FindData = AnimationLoadContainer[pair.Value.text_AssetBundleName];
                        FindData.eZoneType = eZoneType;
                        if(FindData.AnimationListDataPack.ContainsKey(CharKeyID) == false)
                        {
                            FindData.AnimationListDataPack.Add(CharKeyID, LoadAnimationBase);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Queues the mesh's bundle as Dynamic, tries to load it right away and packs the result: when
    /// the bundle is not yet known, LoadAssetData is null and bDelayLoading is true, so
    /// UpdateLoadGameItem keeps retrying the lookup. It returns a new object on every call.
    /// </summary>
    private GameItemResource.SAssetBundleLoadData LoadMeshData(string strMeshName,string AssetBundleName,string AssetBundlePath)
    {
        GameItemResource.SAssetBundleLoadData pItemData = null;
        AssetBundleManager.instance.AddLoadingAssetBundleList(AssetBundleName, AssetBundleManager.eABLoadType.eABLoadType_Dynamic, 300.0f);
        AssetBundleManager.instance.LoadDynamicAssetBundleFromFileList();
        AssetBundleManager.SDynamicAssetBundleFile pAssetBundleFile = AssetBundleManager.instance.FindAssetBundle(AssetBundleName);
        bool bDelayLoding = false;
        if (pAssetBundleFile == null)
        {
            bDelayLoding = true;//아직 AssetBundle이 로드가 안되었으면 Ture
        }
        pItemData = new GameItemResource.SAssetBundleLoadData() { ObjectName = strMeshName, AssetBundleName = AssetBundleName, AssetBundlePath= AssetBundlePath,LoadAssetData =pAssetBundleFile,bDelayLoading = bDelayLoding};
        return pItemData;
    }
    /// <summary>
    /// Works as LoadMeshData does, for a material name.
    /// </summary>
    private GameItemResource.SAssetBundleLoadData LoadMaterialData(string strMatrialName, string AssetBundleName, string AssetBundlePath)
    {
        GameItemResource.SAssetBundleLoadData pItemData = null;
        AssetBundleManager.instance.AddLoadingAssetBundleList(AssetBundleName, AssetBundleManager.eABLoadType.eABLoadType_Dynamic, 300.0f);
        AssetBundleManager.instance.LoadDynamicAssetBundleFromFileList();
        AssetBundleManager.SDynamicAssetBundleFile pAssetBundleFile = AssetBundleManager.instance.FindAssetBundle(AssetBundleName);
        bool bDelayLoding = false;
        if (pAssetBundleFile == null)
        {
            bDelayLoding = true;//아직 AssetBundle이 로드가 안되었으면 Ture
        }
        pItemData = new GameItemResource.SAssetBundleLoadData() { ObjectName = strMatrialName, AssetBundleName = AssetBundleName, AssetBundlePath = AssetBundlePath, LoadAssetData = pAssetBundleFile, bDelayLoading = bDelayLoding };
        return pItemData;
    }
    /// <summary>
    /// Returns the holder GameObject, not the asset; the mesh or material is read from its
    /// GameItemResource after UpdateLoadGameItem has cleared pAssetBundleLoadData.
    /// </summary>
    public GameObject FindItem(string strResourceName)
    {
        if (ItemResourceContainer.ContainsKey(strResourceName) == false)
        {
            return null;
        }
        return ItemResourceContainer[strResourceName];
    }

    //해당 캐릭터에 장착된 장비 리소스를 리로드 한다
    public bool InsertGameItemResource(string strResourceName, string AssetBundleName, string AssetBundlePath, GameItemResource.RESOURCETYPE ResourceType, GameItemResource.eResourceDeleteMode DeleteMode)
    {
        // A name already present is refused, so re-inserting needs the old entry removed first,
        // for example by DestroyResourceDataFromType followed by the next UpdateLoadGameItem.
        if (ItemResourceContainer.ContainsKey(strResourceName))
        {
            if (DebugMessage == true)
            {
                Util.DebugLog("Find Overlap Key  " + strResourceName);
            }
            return false;
        }
        // The holder is parented to this persistent object, so it survives scene loads along with
        // the manager.
        GameObject pGameResourceLoadData = new GameObject();
        pGameResourceLoadData.transform.parent = this.gameObject.transform;
        pGameResourceLoadData.AddComponent<GameItemResource>();
        GameItemResource pGameItemResource = pGameResourceLoadData.GetComponent<GameItemResource>();
        pGameItemResource.ResourceType = ResourceType;//리소스타입을 결정짓는다.
        pGameItemResource.DeleteMode = DeleteMode;
        // Only mesh and material types are handled; any other type destroys the holder and returns
        // false.
        if (ResourceType == GameItemResource.RESOURCETYPE.RESOURCETYPE_MESH)
        {
            GameItemResource.SAssetBundleLoadData LoadAssetData = null;
            LoadAssetData = LoadMeshData(strResourceName, AssetBundleName, AssetBundlePath);
            if (LoadAssetData == null)
            {
                Destroy(pGameResourceLoadData);//로드하지 못한 데이터는 삭제 처리해준다.
                if (DebugMessage == true)
                {
                    Util.DebugLog("Mesh not Found  " + strResourceName);
                }
                return false;
            }
            // A non-null pAssetBundleLoadData marks the entry as pending; the asset field stays
            // null until UpdateLoadGameItem loads it.
            pGameItemResource.pAssetBundleLoadData = LoadAssetData;
            pGameItemResource.ResouceMeshData = null;
        }
        else if (ResourceType == GameItemResource.RESOURCETYPE.RESOURCETYPE_MATERIAL)
        {
            GameItemResource.SAssetBundleLoadData LoadAssetData = null;
            LoadAssetData = LoadMaterialData(strResourceName, AssetBundleName, AssetBundlePath);
            if (LoadAssetData == null)
            {
                if (DebugMessage == true)
                {
                    Util.DebugLog("Material not Found   " + strResourceName);
                }
                return false;
            }
            pGameItemResource.pAssetBundleLoadData = LoadAssetData;
            pGameItemResource.ResouceMaterialData = null;
        }
        else
        {
            Destroy(pGameResourceLoadData);//로드하지 못한 데이터는 삭제 처리해준다.
            if (DebugMessage == true)
            {
                Debug.LogError("Find Overlap Key  " + strResourceName);
            }
            return false;
        }
        if (ViewItem == false)
        {
            pGameResourceLoadData.hideFlags = HideFlags.HideInHierarchy;
        }

        // The suffix only labels the holder object in the hierarchy; lookups use the plain
        // strResourceName key.
        if (ResourceType == GameItemResource.RESOURCETYPE.RESOURCETYPE_MESH)
        {
            pGameResourceLoadData.name = strResourceName + "_MESH";
        }
        else if (ResourceType == GameItemResource.RESOURCETYPE.RESOURCETYPE_MATERIAL)
        {
            pGameResourceLoadData.name = strResourceName + "_MATERIAL";
        }
        ItemResourceContainer.Add(strResourceName, pGameResourceLoadData);
        return true;
    }
    /// <summary>
    /// Clears the singleton reference first, then destroys every holder and drops the container.
    /// </summary>
    void OnApplicationQuit()
    {
        if (DebugMessage == true)
        {
            Util.DebugLog("[OnApplicationQuit] ItemResourceContainer");
        }
        s_instance = null;

        foreach (KeyValuePair<string, GameObject> pair in ItemResourceContainer)
        {
            GameObject pGameItemResourceData = pair.Value;
            // Destroy is deferred, so the holders go at the end of the frame; the loaded assets
            // they reference are not destroyed by this call.
            Destroy(pGameItemResourceData);
        }
        ItemResourceContainer.Clear();
        ItemResourceContainer = null;
    }

    /// <summary>
    /// Only the first instance registers and is kept across scene loads; a later instance is left
    /// in place and not returned by the instance getter while s_instance is set.
    /// </summary>
    public void Awake()
    {
        if (null == s_instance)
        {
            DontDestroyOnLoad(this);
            s_instance = this;
        }
    }
    /// <summary>
    /// Returns true when no holder still has pAssetBundleLoadData, which UpdateLoadGameItem clears
    /// after trying to pull the asset from a completed bundle; an empty container also returns
    /// true.
    /// </summary>
    public bool IsCompleteLoadResource()
    {
        foreach (KeyValuePair<string, GameObject> pair in ItemResourceContainer)
        {
            GameItemResource pGameItemResource = pair.Value.GetComponent<GameItemResource>();
            if(pGameItemResource != null && pGameItemResource.pAssetBundleLoadData != null)
            {
                return false;
            }
        }
        return true;
    }
   
    /// <summary>
    /// Per-frame pass over every pending item: refresh the bundle reference, queue the bundle again
    /// if the manager no longer has it, and once the bundle is complete load ObjectName from
    /// AssetBundlePath and clear pAssetBundleLoadData. Entries whose asset comes back null are
    /// queued for removal and removed after the loop.
    /// </summary>
    private void UpdateLoadGameItem()
    {
        foreach (KeyValuePair<string, GameObject> pair in ItemResourceContainer)
        {
            GameItemResource pGameItemResource = pair.Value.GetComponent<GameItemResource>();

            if (pGameItemResource != null && pGameItemResource.pAssetBundleLoadData != null)
            {
                if (pGameItemResource.pAssetBundleLoadData.LoadAssetData != null)
                {
                    // The stored reference is swapped for the manager's current entry under the
                    // same name; if the manager has none, the bundle is queued and loaded again.
                    string AssetName = pGameItemResource.pAssetBundleLoadData.LoadAssetData.AssetBundleName;
                    
                    pGameItemResource.pAssetBundleLoadData.LoadAssetData = AssetBundleManager.instance.FindAssetBundle(AssetName);
                    if (pGameItemResource.pAssetBundleLoadData.LoadAssetData == null)
                    {//해당 번들이 있는지 확인한다 ==> 없으면 다시 번들에 추가시켜버린다.
                        AssetBundleManager.instance.AddLoadingAssetBundleList(AssetName, AssetBundleManager.eABLoadType.eABLoadType_Dynamic, 300.0f);
                        AssetBundleManager.instance.LoadDynamicAssetBundleFromFileList();
                        pGameItemResource.pAssetBundleLoadData.LoadAssetData = AssetBundleManager.instance.FindAssetBundle(AssetName);
                        if (pGameItemResource.pAssetBundleLoadData.LoadAssetData == null)
                        {
                            Debug.LogError("AssetBundle Not Found ---->" + AssetName);
                            // This item keeps its pending data with LoadAssetData now null, so on
                            // later frames it is handled by the bDelayLoading branch below.
                            continue;
                        }
                    }
                    
                    if (pGameItemResource.pAssetBundleLoadData.LoadAssetData.IsComplete == true)
                    {
						#region ASsetbundle 리팩토링
						// The bundle is read from ABHandle when that is set, otherwise from
						// ABCache; if neither yields one, the item stays pending and is tried
						// again on the next frame.
						AssetBundle LoadAssetBundle = null;
			            if(pGameItemResource.pAssetBundleLoadData.LoadAssetData.ABHandle == null)
			            {
			                if(pGameItemResource.pAssetBundleLoadData.LoadAssetData.ABCache != null)
			                {
			                    LoadAssetBundle = pGameItemResource.pAssetBundleLoadData.LoadAssetData.ABCache.assetBundle;
			                }
			            }
			            else
			            {
			                LoadAssetBundle = pGameItemResource.pAssetBundleLoadData.LoadAssetData.ABHandle.assetBundle;
			            }
						#endregion
                        if (LoadAssetBundle != null)
                        {
                            if (pGameItemResource.ResourceType == GameItemResource.RESOURCETYPE.RESOURCETYPE_MESH)
                            {
                                string AssetBundlePath = pGameItemResource.pAssetBundleLoadData.AssetBundlePath;
                                string WritePath = AssetBundlePath.Replace('\\', '/');
                                WritePath += "/";
                                WritePath += pGameItemResource.pAssetBundleLoadData.ObjectName;
                                // Example: AssetBundlePath Item\Weapon with ObjectName Sword01
                                // gives Item/Weapon/Sword01.FBX.
                                WritePath += ".FBX";

                                // Load returns null when the path is not in the bundle, and the
                                // cast then gives null as well; the Contains check afterwards only
                                // decides which message is logged.
                                pGameItemResource.ResouceMeshData = (GameObject)LoadAssetBundle.Load(WritePath);
                                
                                if (LoadAssetBundle.Contains(WritePath) == false)
                                {
                                    Debug.LogError("Found Not Asset-->" + WritePath);
                                }
                                else if (DebugMessage == true)
                                {
                                    Debug.LogError("Load Complete-->" + WritePath);
                                }

                                // A null mesh queues its holder for removal with type 1, the
                                // deferred Destroy, so a failed asset leaves no entry in
                                // ItemResourceContainer.
                                if (pGameItemResource.ResouceMeshData == null)
                                {
                                    DestroyType AddDestroyData = new DestroyType();
                                    AddDestroyData.Name = pair.Key;
                                    AddDestroyData.DeleteType = 1;//Destroy
                                    DeleteResource.Add(AddDestroyData);
                                }
                                else
                                {
                                    if (DebugMessage == true)
                                    {
                                        Util.DebugLog("Don`t Found Asset File-->" + WritePath);
                                    }
                                }
                            }
                            else if (pGameItemResource.ResourceType == GameItemResource.RESOURCETYPE.RESOURCETYPE_MATERIAL)
                            {
                                string AssetBundlePath = pGameItemResource.pAssetBundleLoadData.AssetBundlePath;
                                string WritePath = AssetBundlePath.Replace('\\', '/');
                                WritePath += "/";
                                WritePath += pGameItemResource.pAssetBundleLoadData.ObjectName;
                                // Materials use the .mat extension; otherwise the path is built
                                // the same way as for meshes.
                                WritePath += ".mat";
                                pGameItemResource.ResouceMaterialData = (Material)LoadAssetBundle.Load(WritePath);

                                if (pGameItemResource.ResouceMaterialData == null)
                                {
                                    DestroyType AddDestroyData = new DestroyType();
                                    AddDestroyData.Name = pair.Key;
                                    AddDestroyData.DeleteType = 1;//Destroy
                                    DeleteResource.Add(AddDestroyData);
                                }
                                else
                                {
                                    if (DebugMessage == true)
                                    {
                                        Util.DebugLog("Don`t Found Asset File-->" + WritePath);
                                    }
                                }
                            }
                            // Cleared whatever the load gave; IsCompleteLoadResource and the mesh
                            // branch of DeleteResourceData test for exactly this.
                            pGameItemResource.pAssetBundleLoadData = null;
                        }
                    }
                }
                else
                {
                    // Reached when the bundle was unknown at insert time: the lookup and, if
                    // needed, a fresh queue-and-load are retried every frame until the manager
                    // returns an entry, after which the branch above takes over.
                    if (pGameItemResource.pAssetBundleLoadData.bDelayLoading == true)
                    {
                        Debug.LogError("pGameItemResource.pAssetBundleLoadData.bDelayLoading");
                        string AssetName = pGameItemResource.pAssetBundleLoadData.AssetBundleName;
                        pGameItemResource.pAssetBundleLoadData.LoadAssetData = AssetBundleManager.instance.FindAssetBundle(AssetName);
                        if (pGameItemResource.pAssetBundleLoadData.LoadAssetData == null)
                        {
                            AssetBundleManager.instance.AddLoadingAssetBundleList(AssetName, AssetBundleManager.eABLoadType.eABLoadType_Dynamic, 300.0f);
                            AssetBundleManager.instance.LoadDynamicAssetBundleFromFileList();
                            pGameItemResource.pAssetBundleLoadData.LoadAssetData = AssetBundleManager.instance.FindAssetBundle(AssetName);
                            if (pGameItemResource.pAssetBundleLoadData.LoadAssetData == null)
                            {
                                Debug.LogError("AssetBundle Not Found ---->" + AssetName);
                            }
                        }
                    }
                }
            }
        }
        // Removal runs after enumeration so ItemResourceContainer is not changed while it is being
        // iterated; names that are no longer present are ignored.
        if (DeleteResource.Count > 0)
        {
            foreach (DestroyType Delete in DeleteResource)
            {
                if (ItemResourceContainer.ContainsKey(Delete.Name))
                {
                    GameObject pDeleteData = ItemResourceContainer[Delete.Name];
                    DeleteResourceData(pDeleteData, Delete.DeleteType);
                    ItemResourceContainer.Remove(Delete.Name);
                }
            }
            DeleteResource.Clear();
        }
    }
    /// <summary>
    /// DelType 1 uses deferred Destroy and 2 uses DestroyImmediate with asset destruction allowed;
    /// other values leave the asset alone. Whenever the holder has a GameItemResource, the holder
    /// itself is destroyed immediately at the end.
    /// </summary>
    private void DeleteResourceData(GameObject pDeleteData,int DelType)
    {
        if (pDeleteData == null)
        {
            return;
        }
        GameItemResource pGameItemResource = pDeleteData.GetComponent<GameItemResource>();
        if (pGameItemResource == null)
        {
            return;
        }
        if (pGameItemResource.ResourceType == GameItemResource.RESOURCETYPE.RESOURCETYPE_MESH)
        {
            // A mesh is only destroyed once its load has finished, that is when
            // pAssetBundleLoadData is null.
            if (pGameItemResource.ResouceMeshData != null && pGameItemResource.pAssetBundleLoadData == null)
            {
                if (DelType == 1)
                {
                    Destroy(pGameItemResource.ResouceMeshData);
                }
                else if (DelType == 2)
                {
                    DestroyImmediate(pGameItemResource.ResouceMeshData, true);
                }
                pGameItemResource.ResouceMeshData = null;
            }
        }
        else if (pGameItemResource.ResourceType == GameItemResource.RESOURCETYPE.RESOURCETYPE_MATERIAL)
        {
            // A material is destroyed whether or not its load has finished.
            if (pGameItemResource.ResouceMaterialData != null)
            {
                if (DelType == 1)
                {
                    Destroy(pGameItemResource.ResouceMaterialData);
                }
                else if (DelType == 2)
                {
                    DestroyImmediate(pGameItemResource.ResouceMaterialData, true);
                }
                pGameItemResource.ResouceMaterialData = null;
            }
        }
        DestroyImmediate(pDeleteData, true);
    }
    /// <summary>
    /// Only marks matching entries with type 2; their destruction and removal run at the end of the
    /// next UpdateLoadGameItem.
    /// </summary>
    public void DestroyResourceDataFromType(GameItemResource.eResourceDeleteMode DelMode)
    {
        foreach (KeyValuePair<string, GameObject> pair in ItemResourceContainer)
        {
            GameItemResource pGameItemResource = pair.Value.GetComponent<GameItemResource>();
            if (pGameItemResource != null)
            {
                if (pGameItemResource.DeleteMode == DelMode)
                {
                    DestroyType AddDestroyData = new DestroyType();
                    AddDestroyData.Name = pair.Key;
                    AddDestroyData.DeleteType = 2;//강제 삭제 명령
                    DeleteResource.Add(AddDestroyData);
                }
            }
        }
    }

    //캐릭터 이펙트 Perfeb리로드명령.
    public void ExchangeEffectPrefabList()
    {
           EffectPrefabMgr.instance.ExchangePrefabList();
    }

    //캐릭터 이펙트 Perfeb리로드에 필요한 해당 이펙트 prefab 삭제 명령.
    public void ClearEffectPrefabData()
    {
        // The prefabs are not unloaded one by one (UnloadAsset takes no GameObject); once out of
        // the list they go with the scene change's UnloadUnusedAssets.
        // clear
        EffectPrefabMgr.instance.m_Shapes.Clear();
        EffectPrefabMgr.instance.ClearExchangePrefabList();
    }  
    /// <summary>
    /// A TID of -1 means no sound; each other TID is handed to SoundMgr to load.
    /// </summary>
    private void AddAniamtionLinkSound(Animation_BaseData pAnimation_BaseData)
    {//애니메이션 연동되는 사운드를 로드한다
        if (pAnimation_BaseData.int_SoundTID_01 != -1)
        {
            SoundMgr.instance.AddLoadSoundID(pAnimation_BaseData.int_SoundTID_01);
        }
        if (pAnimation_BaseData.int_SoundTID_02 != -1)
        {
            SoundMgr.instance.AddLoadSoundID(pAnimation_BaseData.int_SoundTID_02);
        }
        if (pAnimation_BaseData.int_SoundTID_03 != -1)
        {            
            SoundMgr.instance.AddLoadSoundID(pAnimation_BaseData.int_SoundTID_03);
        }               
    }
    /// <summary>
    /// Each of the three effect TIDs other than -1 is looked up; found effects become requests
    /// through AddLoadEffectList, which drops names already pending, and unknown TIDs are ignored.
    /// </summary>
    private void AddAniamtionLinkEffect(Animation_BaseData pAnimation_BaseData)
    {//애니메이션 연동되는 이펙트를 로드한다
       if (pAnimation_BaseData.int_EffectTID_01 != -1)
       {
           Effect_BaseData FindEffectData = Effect_BaseDataManager.instance.FindEffectData(pAnimation_BaseData.int_EffectTID_01);
           if (FindEffectData != null)
           {
               CEffectABLoadData Add = new CEffectABLoadData();
               Add.AssetBundleName = FindEffectData.text_BundleName;
               Add.EffectName = FindEffectData.text_EffectName;
               Add.LoadPath = FindEffectData.text_BundlePathName;
                AddLoadEffectList(Add);
           }
       }
       if (pAnimation_BaseData.int_EffectTID_02 != -1)
       {
           Effect_BaseData FindEffectData = Effect_BaseDataManager.instance.FindEffectData(pAnimation_BaseData.int_EffectTID_02);
           if (FindEffectData != null)
           {
               CEffectABLoadData Add = new CEffectABLoadData();
               Add.AssetBundleName = FindEffectData.text_BundleName;
               Add.EffectName = FindEffectData.text_EffectName;
               Add.LoadPath = FindEffectData.text_BundlePathName;
                AddLoadEffectList(Add);
           }
       }
       if (pAnimation_BaseData.int_EffectTID_03 != -1)
       {
           Effect_BaseData FindEffectData = Effect_BaseDataManager.instance.FindEffectData(pAnimation_BaseData.int_EffectTID_03);
           if (FindEffectData != null)
           {
               CEffectABLoadData Add = new CEffectABLoadData();
               Add.AssetBundleName = FindEffectData.text_BundleName;
               Add.EffectName = FindEffectData.text_EffectName;
               Add.LoadPath = FindEffectData.text_BundlePathName;
                AddLoadEffectList(Add);              
           }
       }            
    }
    /// <summary>
    /// Turns m_CharSkillLinkEffectList into effect requests the same way animation-linked effects
    /// are made; the list itself is left unchanged.
    /// </summary>
    public void AddCharSkillLinkEffect()
    {
        foreach (int effectID in m_CharSkillLinkEffectList)
        {
            if (effectID != -1)
            {
                Effect_BaseData FindEffectData = Effect_BaseDataManager.instance.FindEffectData(effectID);
                if (FindEffectData != null)
                {
                    CEffectABLoadData Add = new CEffectABLoadData();
                    Add.AssetBundleName = FindEffectData.text_BundleName;
                    Add.EffectName = FindEffectData.text_EffectName;
                    Add.LoadPath = FindEffectData.text_BundlePathName;
                    AddLoadEffectList(Add);
                }
            }
        }
    }

   	/// <summary>
   	/// Per-frame pass over pending animation bundles. A failed bundle is dropped; otherwise the
   	/// reference is refreshed by name, and once the bundle is complete every accepted clip of every
   	/// registered character group is pulled out, its linked effects and sounds are queued, and the
   	/// bundle's record is dropped. A bundle the manager no longer knows is skipped and tried again
   	/// next frame.
   	/// </summary>
   	private void UpdateLoadAnimationData()
    {
        if(AnimationLoadContainer != null)
        {
            if(AnimationLoadContainer.Count > 0)
            {
                foreach (KeyValuePair<string, AnimationClipList> pair in AnimationLoadContainer)
                {
                    if(pair.Value.pDABFDynamicAssetBundleFile != null)
                    {
                        if (pair.Value.pDABFDynamicAssetBundleFile.bLoadingFailed == true)
                        {//리로드 실패시에는 무조건 삭제처리한다.
                            DeleteAnimationClipList.Add(pair.Key);
                        }
                        else
                        {
                            //SDynamicAssetBundleFile 데이터를 갱신시킨다
                            AssetBundleManager.SDynamicAssetBundleFile pNewSDynamicAssetBundleFile = AssetBundleManager.instance.FindAssetBundle(pair.Value.pDABFDynamicAssetBundleFile.AssetBundleName);
                            if(pNewSDynamicAssetBundleFile == null)
                            {
                                continue;
                            }
                            pair.Value.pDABFDynamicAssetBundleFile = pNewSDynamicAssetBundleFile;
                            
                            if (pair.Value.pDABFDynamicAssetBundleFile.IsComplete == true)
                            {                                                       
                                foreach(KeyValuePair<int, Animation_BaseDataManager.AnimationBaseList> pair2 in pair.Value.AnimationListDataPack)
                                {
                                    foreach (KeyValuePair<int, Animation_BaseData> pair3 in pair2.Value.KeyTypeList)
                                    {
                                        // Town accepts only short_AnimationLoad -1 and 1. Other
                                        // zones also accept 2, accept 3 only when int_AnimationTID
                                        // is in AnimationSelectLoadList, and log but still load
                                        // any other value. Example: a value of 2 is skipped in
                                        // Town and loaded elsewhere.
                                        if (pair.Value.eZoneType == Zone_BaseData.ZoneType.Town)
                                        {
                                            if (pair3.Value.short_AnimationLoad != -1 && pair3.Value.short_AnimationLoad != 1)
                                            {
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            if (pair3.Value.short_AnimationLoad != -1 && pair3.Value.short_AnimationLoad != 1 && pair3.Value.short_AnimationLoad != 2)
                                            {
                                                if (pair3.Value.short_AnimationLoad == 3)//선택적 로드
                                                {
                                                    if (AnimationSelectLoadList.Contains(pair3.Value.int_AnimationTID) == false)
                                                    {
                                                        continue;
                                                    }
                                                }
                                                else
                                                {
                                                    Debug.LogError("Error: Unknown short_AnimationLoad Value-->" + pair3.Value.int_AnimationTID);
                                                }
                                            }
                                        }                                        
                                        // Linked effects and sounds are queued for each accepted
                                        // animation before the bundle object is checked, so they
                                        // are requested even when that object comes back null.
                                        AddAniamtionLinkEffect(pair3.Value);
                                        AddAniamtionLinkSound(pair3.Value);
										AssetBundle LoadAssetBundle = null;
			                            if(pair.Value.pDABFDynamicAssetBundleFile.ABHandle == null)
			                            {
			                                if(pair.Value.pDABFDynamicAssetBundleFile.ABCache != null)
			                                {
			                                    LoadAssetBundle = pair.Value.pDABFDynamicAssetBundleFile.ABCache.assetBundle;
			                                }
			                            }
			                            else
			                            {
			                              LoadAssetBundle = pair.Value.pDABFDynamicAssetBundleFile.ABHandle.assetBundle;
			                            }
                                        // Example: text_AnimationPath Char\Anim with
                                        // text_AnimationClip Run gives the key Char/Anim/Run, with
                                        // no extension added.
                                        string WritePath = pair3.Value.text_AnimationPath.Replace('\\', '/');
                                        WritePath += "/";
                                        WritePath += pair3.Value.text_AnimationClip;
                                        if (LoadAssetBundle != null)
                                        {
                                            GameObject Loadobject = (GameObject)LoadAssetBundle.Load(WritePath);
                                            // The flag is read from the bundle at load time; clips
                                            // from a Static bundle are later kept out of
                                            // DestroyImmediate in ReleaseAnimationClip.
                                            bool bDestoryImmediate = true;
                                            if (pair.Value.pDABFDynamicAssetBundleFile.ABLoadType == AssetBundleManager.eABLoadType.eABLoadType_Static)//로드 타입이 static이면 destory처리 해주지 않는다 
                                            {
                                                bDestoryImmediate = false;
                                            }
                                            if (Loadobject != null)
                                            {
                                                if (Loadobject.animation != null)
                                                {
                                                    // Every state is visited, but the key is the object
                                                    // path, so only the first state's clip is stored;
                                                    // later states and later loads of the same path are
                                                    // skipped.
                                                    foreach (AnimationState FindAni in Loadobject.animation)
                                                    {                                                        
                                                        if (AnimationClipListContainer.ContainsKey(WritePath) == false)
                                                        {//같은것이 있는지 검사한다.
                                                            StorageAnimationClipData AniData = new StorageAnimationClipData();
                                                            AniData.AniClip = FindAni.clip;
                                                            AniData.bDestoryImmediate = bDestoryImmediate;
                                                            AnimationClipListContainer.Add(WritePath, AniData);
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                Debug.LogError("Load Failed Animation Clip-->" + WritePath);
                                            }
                                        }
                                        
                                    }
                                }
                                // The bundle is marked done after all its groups are handled, even
                                // if some clips failed, and its reference is cleared; the record
                                // leaves AnimationLoadContainer after the loop.
                                if (DeleteAnimationClipList.Contains(pair.Key) == false)
                                {
                                    DeleteAnimationClipList.Add(pair.Key);//로드 끝난 항목에 대해 삭제시킨다
                                }
                                pair.Value.pDABFDynamicAssetBundleFile = null;
                            }
                        }
                    }
                }
            }
        }
        // Removal runs after enumeration so AnimationLoadContainer is not changed while it is
        // being iterated.
        if (DeleteAnimationClipList.Count > 0)
        {
            foreach (string DeleteName in DeleteAnimationClipList)
            {
                AnimationLoadContainer.Remove(DeleteName);
            }
            DeleteAnimationClipList.Clear();
        }
    }

    /// <summary>
    /// Returns the part of Path starting at the first segment equal to DivideName, with '/'
    /// separators and a trailing '/'. Example: Data\Res\Effect\Fire with DivideName Effect gives
    /// Effect/Fire/; if no segment matches, the result is empty. The string CompareTo used here is
    /// culture-sensitive.
    /// </summary>
    public string GetEffectLoadPath(string Path, string DivideName)
    {
        string Str = Path.Replace('\\', '/');
        string[] Split = Str.Split('/');
        string RetPath = string.Empty;
        bool bClear = false;
        foreach (string StrData in Split)
        {
            if (StrData.CompareTo(DivideName) == 0)
            {
                bClear = true;
            }
            if (bClear == true)
            {
                RetPath += StrData;
                RetPath += "/";
            }
        }
        return RetPath;
    }

    /// <summary>
    /// Handles each pending effect once: an entry with a bundle waits for IsComplete, then loads
    /// LoadPath/EffectName.prefab from the bundle unless EffectPrefabMgr already has that effect;
    /// an entry without a bundle is loaded from Resources at once. The IDs of processed entries are
    /// collected and removed, together with their names, after the loop.
    /// </summary>
    private void UpdateLoadEffectData()//로드가 끝난 이팩트는 삭제처리
    {
        if (m_LoadEffectDataList.Count > 0)
        {
            foreach (CEffectABLoadData Load in m_LoadEffectDataList)
            {
                if (Load.pBundleData != null)
                {
                    if (Load.pBundleData.IsComplete == true)
                    {
						#region ASsetbundle 리팩토링
						AssetBundle LoadAssetBundle = null;
			            if(Load.pBundleData.ABHandle == null)
			            {
			                if(Load.pBundleData.ABCache != null)
			                {
			                    LoadAssetBundle = Load.pBundleData.ABCache.assetBundle;
			                }
			            }
			            else
			            {
			                LoadAssetBundle = Load.pBundleData.ABHandle.assetBundle;
			            }
						#endregion
                        if (LoadAssetBundle != null)
                        {
                            // The part before the first '.' is the name checked in
                            // EffectPrefabMgr, while the full EffectName builds the prefab path;
                            // for example Fire.01 is checked as Fire.
                            string[] Name = Load.EffectName.Split('.');
                            if (Name.GetLength(0) >= 1)
                            {
                                GameObject pGameObject = EffectPrefabMgr.instance.FindEffectFromName(Name[0], true);
                                if (pGameObject == null)
                                {
                                    if (LoadAssetBundle != null)
                                    {
                                        string AssetBundlePath = Load.LoadPath;
                                        string WritePath = AssetBundlePath.Replace('\\', '/');
                                        WritePath += "/";
                                        WritePath += Load.EffectName;
                                        WritePath += ".prefab";
                                        UnityEngine.Object pUnityEngineObject = LoadAssetBundle.Load(WritePath);
                                        if (pUnityEngineObject != null)
                                        {
                                            // Only an object whose exact type is GameObject is
                                            // registered; anything else is skipped without a log.
                                            if (pUnityEngineObject.GetType() == typeof(UnityEngine.GameObject))
                                            {
                                                EffectPrefabMgr.instance.AddEffectData((UnityEngine.GameObject)pUnityEngineObject);
                                            }
                                        }
                                        else
                                        {
                                            Debug.LogError("Load Failed Effect : " + WritePath);
                                        }
                                    }
                                }
                            }
                        }
                        // Marked done once the bundle is complete, even if no bundle object was
                        // obtained or the load failed, so the entry is not retried.
                        m_DelLoadEffectDataList.Add(Load.CountID);
                    }
                }
                else
                {
					// Resources path: the segment of LoadPath from Effect onwards plus EffectName;
					// for example LoadPath Data\Effect\Hit with EffectName Spark gives
					// Effect/Hit/Spark. A failure is logged and the entry is still dropped.
					string WritePath = GetEffectLoadPath(Load.LoadPath, "Effect");
                    WritePath += Load.EffectName;             
                    GameObject pObj = Resources.Load(WritePath, typeof(GameObject)) as GameObject;
                    if (pObj != null)
                    {
                        EffectPrefabMgr.instance.AddEffectData(pObj);
                        pObj = null;
                    }
                    else
                    {
                        Debug.LogError("Effect Load Failed-->" + WritePath);
                    }
                    m_DelLoadEffectDataList.Add(Load.CountID);
                }
            }
        }
        if (m_DelLoadEffectDataList.Count > 0)
        {
            foreach (int DelData in m_DelLoadEffectDataList)
            {
                // Find by CountID locates the entry queued under that ID; its name is then freed
                // so the same effect can be requested again.
                CEffectABLoadData AddData = m_LoadEffectDataList.Find(CompareData => CompareData.CountID == DelData);
                if (AddData != null)
                {
                    m_LoadEffectDataList.Remove(AddData);
                    if (m_LoadEffectDataFindNameList.ContainsKey(AddData.EffectName) == true)
                    {
                        m_LoadEffectDataFindNameList.Remove(AddData.EffectName);
                    }
                }
            }
            m_DelLoadEffectDataList.Clear();
        }
    }

    /// <summary>
    /// Loads an effect from Resources right away, with the same path rule as UpdateLoadEffectData
    /// but using PlayEffectName, and returns false after logging when nothing is found. No
    /// pending-name check is made, so the prefab is handed to EffectPrefabMgr on every successful
    /// call.
    /// </summary>
    public bool LoadEffectPrefabByResource(Effect_BaseData Data)
    {
        string WritePath = GetEffectLoadPath(Data.text_BundlePathName, "Effect");
        WritePath += Data.PlayEffectName;

        GameObject pObj = Resources.Load(WritePath, typeof(GameObject)) as GameObject;
        if (pObj != null)
        {
            EffectPrefabMgr.instance.AddEffectData(pObj);
            pObj = null;
        }
        else
        {
            Debug.LogError("Effect Load Failed-->" + WritePath);
            return false;
        }
        return true;
    }

    private void Start()
    {
    }
    /// <summary>
    /// The three passes run in this order every frame; animation processing queues effects through
    /// AddLoadEffectList, so those are handled by UpdateLoadEffectData in the same frame.
    /// </summary>
    private void Update()
    {        
        if (ViewItem == true)
        {
            CurrentResourceCount = ItemResourceContainer.Count;
        }
        // 무기 / 캐릭터 장비 리로드 확인.
        UpdateLoadGameItem();

        // 캐릭터 애니매이션 클립 리로드 확인.
        UpdateLoadAnimationData();

        // 이펙트 리로드 확인.
        UpdateLoadEffectData();
    }

    /// <summary>
    /// One effect request: CountID is assigned when it is queued, and a null pBundleData selects
    /// the Resources path.
    /// </summary>
    public class CEffectABLoadData
    {
        public int CountID;
        public string AssetBundleName = string.Empty;
        public string EffectName = string.Empty;
        public string LoadPath = string.Empty;
        public AssetBundleManager.SDynamicAssetBundleFile pBundleData;
    }

    /// <summary>
    /// Pending animation work for one bundle: the last caller's zone, the bundle entry, which is
    /// cleared once processed, and the character groups keyed by CharKeyID.
    /// </summary>
    public class AnimationClipList
    {
        public Zone_BaseData.ZoneType                                   eZoneType;
        public AssetBundleManager.SDynamicAssetBundleFile               pDABFDynamicAssetBundleFile;
        public Dictionary<int, Animation_BaseDataManager.AnimationBaseList> AnimationListDataPack;
    }
    /// <summary>
    /// DeleteType 1 means deferred Destroy and 2 means DestroyImmediate, as read by
    /// DeleteResourceData; Name is the ItemResourceContainer key.
    /// </summary>
    private class DestroyType
    {
        public int DeleteType;
        public string Name = string.Empty;
    }

    /// <summary>
    /// A stored clip plus whether ReleaseAnimationClip may DestroyImmediate it; the flag is false
    /// for clips from Static bundles.
    /// </summary>
    public class StorageAnimationClipData
    {//아마도... reloading 되기 때문에 덮어 씌울 수 도 있어서.
        public AnimationClip AniClip;
        public bool bDestoryImmediate;
    }
}
