/*
 * Manages Unity asset bundles for sound and BGM. Bundle names are queued as load requests, and
 * each request starts a coroutine that waits for the cache and then fetches the bundle through the
 * cache-or-download call. Update polls every tracked bundle each frame to mark it complete, flag
 * it failed, or queue it for deletion once its idle time runs out. Tracked bundles live in one
 * dictionary keyed by name, while removals are collected in a separate name list and applied later
 * by one step that unloads, resets and removes entries and then forces a garbage collection. A
 * two-slot array points at the entries used for 2D sound and BGM, from which single .ogg assets
 * are loaded by path.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Values index the StaticAssetBundleHandle array, and the last member sizes it: SOUND2D is 0, BGM
/// is 1 and MAX is 2, giving two slots.
/// </summary>
public enum eASSETBUNDLETYPE
{
    eASSETBUNDLETYPE_SOUND2D = 0,
    eASSETBUNDLETYPE_BGM,

    eASSETBUNDLETYPE_MAX
};

public class AssetBundleManager : MonoBehaviour
{
    /// <summary>
    /// Chooses how a tracked bundle is released: only Dynamic and None entries expire by idle time,
    /// and LoadDelete entries are released when DeleteEndLoading or DeleteImmediate queue them.
    /// </summary>
    public enum eABLoadType
    {
        eABLoadType_None = 0,
        eABLoadType_Dynamic,                    //사용할 때 로드하여 Delete Time 바뀜
        eABLoadType_Static,                     //한번 로딩하면 게임 종료까지 계속 Load되어 있는 상태
        eABLoadType_LoadDelete                  //Delete Time 기다리지 않고 바로 제거됨.
    }


    //-----------------------------------------------------
    // 동적으로 쓰는 Asset Bundle
    // State Async
    // 필요할 때 Load=> Delete Time 되면 삭제
    //-----------------------------------------------------
    public class SDynamicAssetBundleFile
    {
        /// <summary>
        /// Exactly one of Handle or CacheHandle is normally set: Handle for bundles built from file
        /// bytes, CacheHandle for bundles fetched through the cache-or-download call.
        /// </summary>
        private AssetBundleCreateRequest        Handle;
        private WWW                             CacheHandle;
        /// <summary>
        /// Set by UpdateLoadingAssetBundle once the handle reports done with a bundle. Deletion and
        /// lookup code only unloads or returns bundles whose entry has this flag set.
        /// </summary>
        public  bool                            IsComplete;
        /// <summary>
        /// A failed entry is queued for deletion on the next Update pass instead of being retried.
        /// </summary>
        public  bool                            bLoadingFailed;
        public  string                      AssetBundleName;
        public  eABLoadType                 ABLoadType;
        public  float                       StartLoadTime;
        public  float                       EndLoadTime;
        private float                       LastUseTime;
        /// <summary>
        /// Idle limit in seconds compared against Time.time minus the last use; it defaults to 300.
        /// </summary>
        public  float                       RemainedTime  = TimeOverValue;      //Delete Time

        /// <summary>
        /// Reading or writing this property stamps LastUseTime, so any access, including polling
        /// and release code, restarts the idle timer.
        /// </summary>
        public WWW ABCache
        {
            get
            {
                LastUseTime = Time.time;
                return CacheHandle;
            }
            set
            {
                LastUseTime = Time.time;
                CacheHandle = value;
            }
        }

        /// <summary>
        /// Like ABCache, every get or set refreshes LastUseTime. While a load is pending, Update
        /// reads this property each frame, so the idle timer effectively starts from completion.
        /// </summary>
        public AssetBundleCreateRequest ABHandle
        {
            get
            {
                LastUseTime = Time.time;
                return Handle;
            }
            set
            {
                LastUseTime = Time.time;
                Handle = value;
            }
        }

        /// <summary>
        /// Example: RemainedTime 300 and last use at t=100 gives true from about t=400.01, since
        /// the difference must strictly exceed the limit. Static and LoadDelete entries always
        /// return false here.
        /// </summary>
        public bool IsTimeOver()
        {
            if (ABLoadType == eABLoadType.eABLoadType_Dynamic || ABLoadType == eABLoadType.eABLoadType_None)
            {
                float DeltaTime = Time.time - LastUseTime;
                if (DeltaTime > RemainedTime)
                {
                    Util.DebugLog("DeltaTime : " + DeltaTime.ToString());
                    return true;
                }
            }

            return false;
        }

        public void SetIsComplete(bool Complete)
        {
            IsComplete = Complete;
        }

        /// <summary>
        /// Returns the entry to its blank state, including clearing both handles and restoring the
        /// default 300-second limit. DeleteListProcess calls it just before removing the entry from
        /// the container.
        /// </summary>
        public void Init()
        {
            Handle = null;
            CacheHandle = null;
            IsComplete = false;
            AssetBundleName = string.Empty;
            bLoadingFailed = false;
            ABLoadType = eABLoadType.eABLoadType_None;
            LastUseTime = 0;
            RemainedTime = TimeOverValue;
            StartLoadTime = 0;
            EndLoadTime = 0;
        }
    };

    //로딩 요청 리스트에 넣을 구조체 
    //왜 별도의 구조체 형식을 사용하는 이유?
    //모두 로딩된 후 사용할 때 로딩 유형에 맞는 시간을 체크하기 위해서
    public class AssetBundleLoadRequest
    {
        /// <summary>
        /// The request only carries the name, type and idle limit until LoadAssetBundleFromCache
        /// turns it into a tracked entry.
        /// </summary>
        public string                   AssetBundleName = string.Empty;
        public eABLoadType              ABLoadType;
        public float                    RemainedTime = TimeOverValue;
    }

    /// <summary>
    /// Time.time is measured in seconds, so this default gives bundles five minutes of idle time.
    /// </summary>
    public const float TimeOverValue = 300;//OnDemandResource기준 기본5분
    public bool OutputDebugLog = false;

    /// <summary>
    /// Equals 2, one slot per sound category defined before MAX.
    /// </summary>
    private const int   StaticAssetBundleMaxCount = (int)eASSETBUNDLETYPE.eASSETBUNDLETYPE_MAX;

    /// <summary>
    /// Folder name appended to persistentDataPath by GetSaveAssetBundlePath when building file
    /// paths for requests.
    /// </summary>
    private string                                      AssetBundlePath = "AssetBundle";

    /// <summary>
    /// Bundle name requested by LoadSoundAssetBundle, used as the dictionary key and in the
    /// download URL.
    /// </summary>
    private string                                      SND2DAssetName = "Sound2D";

    /// <summary>
    /// LoadAssetBundleData appends "/Sound2D/&lt;name&gt;.ogg" to this prefix to form the asset
    /// path inside the 2D sound bundle.
    /// </summary>
    private string                                      SoundFilePath = "Assets/AssetBundleData/Sound";

    /// <summary>
    /// Exposed through PlayBGMPath, so callers can change the folder that BGM asset paths are built
    /// from.
    /// </summary>
    private string                                      BGMFilePath = "Assets/AssetBundleData/BGM";

    //Asset Bundle 용량을 항상 점유하고 있는 것
    private SDynamicAssetBundleFile[] StaticAssetBundleHandle = new SDynamicAssetBundleFile[StaticAssetBundleMaxCount];

    //Patch AssetBundle 리스트 
    public Dictionary<string, int>                          PatchAssetBundleNameList = new Dictionary<string, int>();

    //Loading중인 AssetBundle List
    public Dictionary<string, AssetBundleLoadRequest>       LoadingAssetBundleNameList = new Dictionary<string, AssetBundleLoadRequest>();

    //Dynamic AssetBunlde List
    private Dictionary<string, SDynamicAssetBundleFile>     DynamicAssetBundleContainer = new Dictionary<string, SDynamicAssetBundleFile>();

    /// <summary>
    /// Names waiting to be unloaded. Collecting names here lets Update flag entries while
    /// enumerating the container, with removal deferred to DeleteListProcess.
    /// </summary>
    public List<string>                                     DeleteAssetBundleNameList = new List<string>();

    //==============싱글톤==================================

    static AssetBundleManager s_instance = null;
    /// <summary>
    /// Looks up an existing manager in the scene first. If none exists, it creates a GameObject
    /// with the component; Awake runs during AddComponent while s_instance is still null, so the
    /// new manager is marked to survive scene loads.
    /// </summary>
    public static AssetBundleManager instance
    {
        get
        {
            if (!s_instance)
            {
                //object form Scene
                s_instance = FindObjectOfType(typeof(AssetBundleManager)) as AssetBundleManager;

                if (!s_instance)
                {
                    Debug.LogError("AssetBundleManager");
                    GameObject obj = new GameObject();
                    obj.name = "AssetBundleManager";
                    s_instance = obj.AddComponent(typeof(AssetBundleManager)) as AssetBundleManager;
                }
            }
            return s_instance;
        }
    }

    public string PlayBGMPath
    {
        get { return BGMFilePath; }
        set { BGMFilePath = value; }
    }

    /// <summary>
    /// Returns true only when the container is non-empty and every entry is either complete or
    /// failed. For example, {A complete, B failed} gives true, {A loading} gives false, and an
    /// empty container gives false.
    /// </summary>
    public bool GetAllowLoadiingAssetBundleList()
    {
        if (DynamicAssetBundleContainer != null && DynamicAssetBundleContainer.Count > 0)
        {
            bool    bBuff = true;
            foreach(var element in DynamicAssetBundleContainer)
            {
                if (!element.Value.bLoadingFailed &&
                    !element.Value.IsComplete )
                {
                    bBuff = false;
                }
            }

            if (bBuff)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True only for a tracked entry that finished without failing. Unknown names, pending loads
    /// and failed loads all return false.
    /// </summary>
    public bool GetAllowLoadingAssetBundle(string AssetBundleName)
    {
        if (DynamicAssetBundleContainer != null && DynamicAssetBundleContainer.ContainsKey(AssetBundleName) == true)
        {
            if (!DynamicAssetBundleContainer[AssetBundleName].bLoadingFailed &&
                DynamicAssetBundleContainer[AssetBundleName].IsComplete )
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// If a name is added twice, the first version is kept and later versions are ignored.
    /// </summary>
    public void AddPatchAssetBundleList(string Name, int Version)
    {
        if (!PatchAssetBundleNameList.ContainsKey(Name))
        {

            PatchAssetBundleNameList.Add(Name, Version);
        }
    }

    /// <summary>
    /// Duplicate names are ignored while a request is pending, so the first request's load type and
    /// idle limit win.
    /// </summary>
    public void AddLoadingAssetBundleList(string Name, eABLoadType ABLoadType, float RemainedTime)
    {
        if (LoadingAssetBundleNameList.ContainsKey(Name) == false)
        {
            AssetBundleLoadRequest NewRequest = new AssetBundleLoadRequest();
            NewRequest.AssetBundleName = Name;
            NewRequest.ABLoadType = ABLoadType;
            NewRequest.RemainedTime = RemainedTime;
            LoadingAssetBundleNameList.Add(Name, NewRequest);
        }
    }

    //해당하는 AssetBundle을 사용한 후 강제로 릴리즈를 할 때 사용 LoadDelete Type
    public void DeleteAssetBundleList(string Name)
    {
        if (DeleteAssetBundleNameList.Contains(Name) == false)
        {
            DeleteAssetBundleNameList.Add(Name);
        }
    }

    /// <summary>
    /// Queues every patched bundle as Dynamic with the default 300-second limit, then starts
    /// loading all pending requests in one pass.
    /// </summary>
    public bool LoadAllAssetBundleFromFileList()
    {
        foreach( var element in PatchAssetBundleNameList)
        {
            AddLoadingAssetBundleList(element.Key, eABLoadType.eABLoadType_Dynamic, TimeOverValue);
        }

        return LoadDynamicAssetBundleFromFileList();
    }

    //사용할 때 로드하여 Delete Time에 영향을 받음.
    public bool LoadDynamicAssetBundleFromFileList()
    {
        if (LoadingAssetBundleNameList.Count > 0)
        {
            foreach(var element in LoadingAssetBundleNameList)
            {
                AssetBundleLoadRequest Buff = element.Value;
                string BundleName = Buff.AssetBundleName;

                if (DynamicAssetBundleContainer.ContainsKey(BundleName) == false)
                {
                    // The coroutine actually fetches by bundle name through the download URL and
                    // version from the patch list.
                    string BundleFilePath = GetSaveAssetBundlePath(AssetBundlePath) + "/" + BundleName + ".unity3d";
                    StartCoroutine(LoadAssetBundleFromCache(BundleFilePath, BundleName, Buff.ABLoadType, Buff.RemainedTime));
                }
            }

            LoadingAssetBundleNameList.Clear();

            return true;
        }

        return false;
    }

    /// <summary>
    /// Unloads complete entries that hold a bundle and removes them from the container. Incomplete
    /// and failed entries stay tracked. When bIsAllClear is false, Static entries are kept.
    /// bRemoveLoadData is passed to AssetBundle.Unload, where true also destroys objects already
    /// loaded from the bundle.
    /// </summary>
    public void ReleaseAllList(bool bIsAllClear, bool bRemoveLoadData)
    {
        List<string> EraseList = new List<string>();

        if (DynamicAssetBundleContainer != null)
        {
            foreach(var Element in DynamicAssetBundleContainer)
            {
                AssetBundle Bundle = null;

                if (Element.Value.ABHandle == null)
                {
                    if (Element.Value.ABCache != null)
                    {
                        Bundle = Element.Value.ABCache.assetBundle;
                    }
                }
                else
                {
                    Bundle = Element.Value.ABHandle.assetBundle;
                }

                if (Element.Value.IsComplete && Bundle != null)
                {
                    if (!bIsAllClear && Element.Value.ABLoadType == eABLoadType.eABLoadType_Static)
                    {
                        continue;
                    }

                    Bundle.Unload(bRemoveLoadData);
                    DestroyImmediate(Bundle, true);


                    // Keys are collected and removed after the loop, because removing from a
                    // Dictionary while enumerating it throws.
                    EraseList.Add(Element.Key);

                    Element.Value.ABCache.Dispose();
                    Element.Value.ABCache = null;
                    Element.Value.ABHandle = null;
                    Bundle = null;
                }
            }

            //Remove from dictioanry
            foreach (var ele in EraseList)
            {
                DynamicAssetBundleContainer.Remove(ele);
            }

            if (EraseList != null)
            {
                EraseList = null;
            }
        }
    }

    /// <summary>
    /// Only queues LoadDelete entries; they are released on the next Update, when DeleteListProcess
    /// runs.
    /// </summary>
    public void DeleteEndLoading()
    {
        foreach(var Element in DynamicAssetBundleContainer)
        {
            if (Element.Value.ABLoadType== eABLoadType.eABLoadType_LoadDelete)
            {
                DeleteAssetBundleList(Element.Value.AssetBundleName);
            }
        }
    }

    /// <summary>
    /// Same selection as DeleteEndLoading, but releases the queued entries right away instead of
    /// waiting for the next frame.
    /// </summary>
    public void DeleteImmediate()
    {
        foreach (var Element in DynamicAssetBundleContainer)
        {
            if (Element.Value.ABLoadType == eABLoadType.eABLoadType_LoadDelete)
            {
                DeleteAssetBundleList(Element.Value.AssetBundleName);
            }
        }
        DeleteListProcess();
    }

    /// <summary>
    /// Every queued name still in the container is removed from it. Only complete entries with a
    /// bundle are also unloaded. Unload(false) keeps objects already loaded from the bundle alive.
    /// A garbage collection runs only when the queue was non-empty.
    /// </summary>
    private void DeleteListProcess()
    {
        if (DeleteAssetBundleNameList != null && DeleteAssetBundleNameList.Count > 0)
        {
            foreach(var Element in DeleteAssetBundleNameList)
            {
                if (DynamicAssetBundleContainer.ContainsKey(Element))
                {
                    if (DynamicAssetBundleContainer[Element].IsComplete)
                    {
                        AssetBundle Bundle = null;

                        if (DynamicAssetBundleContainer[Element].ABHandle == null)
                        {
                            if (DynamicAssetBundleContainer[Element].ABCache != null)
                            {
                                Bundle = DynamicAssetBundleContainer[Element].ABCache.assetBundle;
                            }
                        }
                        else
                        {
                            Bundle = DynamicAssetBundleContainer[Element].ABHandle.assetBundle;
                        }

                        if (Bundle != null)
                        {
                            if (OutputDebugLog )
                            {
                                Util.DebugLog("Delete AssetBundle : " + DynamicAssetBundleContainer[Element].AssetBundleName);
                            }
                            Bundle.Unload(false);

                            DestroyImmediate(Bundle, true);

                            //Release
                            DynamicAssetBundleContainer[Element].ABCache.Dispose();
                            DynamicAssetBundleContainer[Element].ABCache = null;
                            DynamicAssetBundleContainer[Element].ABHandle = null;
                            Bundle = null;

                            DynamicAssetBundleContainer[Element].Init();
                        }
                    }

                    // This runs even for incomplete entries, so a failed or still-pending load is
                    // dropped from tracking without being unloaded.
                    DynamicAssetBundleContainer.Remove(Element);
                }
            }

            DeleteAssetBundleNameList.Clear();

            if (OutputDebugLog)
            {
                Util.DebugLog("Current Application Heap Size : " + Profiler.usedHeapSize.ToString());
            }

            System.GC.Collect();
        }

    }

    /// <summary>
    /// Returns the live tracked entry, so changes made through it affect the container. Returns
    /// null for unknown names.
    /// </summary>
    public SDynamicAssetBundleFile FindAssetBundle(string Name)
    {
        if (DynamicAssetBundleContainer.ContainsKey(Name))
        {
            return DynamicAssetBundleContainer[Name];
        }

        return null;
    }

    /// <summary>
    /// Reads the whole file into one array sized from the stream length.
    /// </summary>
    private byte[] ReadFileData(string FileName)
    {
        FileStream pFile = File.Open(FileName, FileMode.Open);
        if (pFile != null)
        {
            byte[] ReadData = new byte[pFile.Length];
            pFile.Read(ReadData, 0, (int)pFile.Length);
            pFile.Close();

            return ReadData;
        }

        return null;
    }

    /// <summary>
    /// Builds a bundle from the file's bytes and tracks it with ABHandle set, then yields until the
    /// create request finishes. UpdateLoadingAssetBundle marks it complete through the ABHandle
    /// branch. An existing entry with the same name would make Dictionary.Add throw.
    /// </summary>
    private IEnumerator LoadAsyncAssetBundleFromFile(string BundleFileName, string BundleName, eABLoadType ABLoadType, float RemainedTime)
    {
        AssetBundleCreateRequest DataBuff = null;

        if (File.Exists(BundleFileName))
        {
            byte[] ReadData = ReadFileData(BundleFileName);
            if (ReadData != null)
            {
                DataBuff = AssetBundle.CreateFromMemory(ReadData);
                ReadData = null;

                if (DataBuff != null)
                {
                    SDynamicAssetBundleFile NewAssetBundleFile = new SDynamicAssetBundleFile();

                    NewAssetBundleFile.AssetBundleName = BundleName;
                    NewAssetBundleFile.IsComplete = false;
                    NewAssetBundleFile.ABHandle = DataBuff;
                    NewAssetBundleFile.ABCache = null;
                    NewAssetBundleFile.ABLoadType = ABLoadType;
                    NewAssetBundleFile.RemainedTime = RemainedTime;
                    NewAssetBundleFile.StartLoadTime = Time.time;

                    DynamicAssetBundleContainer.Add(BundleName, NewAssetBundleFile);

                    while (!DataBuff.isDone)
                    {
                        ReadData = null;
                        yield return DataBuff;
                    }
                }
            }
        }
    }

    //-----------------------------------------------------
    // 패치된 Caching된 Asset bundle을 Load한다.
    //-----------------------------------------------------
    private void DownloadAssetBundleFromCaching(string ABName, SDynamicAssetBundleFile Data)
    {
        // Example: bundle "Sound2D" gives the patch manager's URL followed by "Sound2D.unity3d".
        // The version from PatchAssetBundleNameList is the cache version, so a different number
        // makes Unity download again instead of using the cached copy.
        string ServerURL = AssetBundlePatchManager.instance.GetDownLoadURL(AssetBundlePatchManager.instance.AssetBundlePath);

        ServerURL += string.Concat(ABName, ".unity3d");

        if (PatchAssetBundleNameList.ContainsKey(ABName))
        {
            Data.ABCache = WWW.LoadFromCacheOrDownload(ServerURL, PatchAssetBundleNameList[ABName]);
        }
        else
        {
            Debug.LogError("AssetBundle Not Found--->" + ABName);
            Data.bLoadingFailed = true;
        }
    }

    //Caching된 Asset Bundle을 Load
    private IEnumerator LoadAssetBundleFromCache(string BundleFileName, string BundleName, eABLoadType ABLoadType, float RemainedTime)
    {
        while(Caching.ready == false)
        {
            yield return null;
        }

        // Checked again after waiting, because another coroutine for the same name may have added
        // an entry meanwhile.
        if (DynamicAssetBundleContainer.ContainsKey(BundleName) == false)
        {
            SDynamicAssetBundleFile NewAssetBundleFile = new SDynamicAssetBundleFile();

            NewAssetBundleFile.AssetBundleName = BundleName;
            NewAssetBundleFile.IsComplete = false;
            NewAssetBundleFile.ABHandle = null;
            NewAssetBundleFile.ABCache = null;
            NewAssetBundleFile.ABLoadType = ABLoadType;
            NewAssetBundleFile.RemainedTime = RemainedTime;
            NewAssetBundleFile.StartLoadTime = Time.time;

            DownloadAssetBundleFromCaching(BundleName, NewAssetBundleFile);
            // The entry is added even when the download could not start. Its failed flag then
            // makes Update queue it for deletion.
            DynamicAssetBundleContainer.Add(BundleName, NewAssetBundleFile);
        }
    }

    /// <summary>
    /// Runs once per frame. A pending entry becomes complete when its handle is done and yields a
    /// bundle. A complete entry is queued once it exceeds its idle limit. A failed entry is queued
    /// at once. The queue is then applied at the end of the pass.
    /// </summary>
    private void UpdateLoadingAssetBundle()
    {
        if (DynamicAssetBundleContainer != null && DynamicAssetBundleContainer.Count > 0 )
        {
            foreach(var Element in DynamicAssetBundleContainer )
            {
                if (!Element.Value.bLoadingFailed )
                {
                    if (!Element.Value.IsComplete)
                    {
                        if (Element.Value.ABHandle != null)
                        {
                            if (Element.Value.ABHandle.isDone && Element.Value.ABHandle.assetBundle != null)
                            {
                                Element.Value.SetIsComplete(true);

                                Element.Value.EndLoadTime = Time.time;

                                if (OutputDebugLog)
                                {
                                    Util.DebugLog(Element.Value.AssetBundleName + "--> Loading Complete " + Element.Value.IsComplete.ToString());

                                    float   fDeltaTime = Element.Value.EndLoadTime - Element.Value.StartLoadTime;
                                    Util.DebugLog(Element.Value.AssetBundleName + " Loading Complete Time is " + fDeltaTime.ToString());
                                }
                            }
                        }
                        else if (Element.Value.ABCache != null)
                        {
                            // A finished download with an error is never marked complete; it is
                            // flagged as failed so it is released instead of staying pending.
                            if (Element.Value.ABCache.isDone && Element.Value.ABCache.error != null)
                            {
                                Element.Value.bLoadingFailed = true;
                            }
                            // Both checks read ABCache, which also keeps stamping the use time
                            // while the download is pending.
                            if (Element.Value.ABCache.isDone && Element.Value.ABCache.error == null && Element.Value.ABCache.assetBundle != null)
                            {
                                Element.Value.SetIsComplete(true);

                                Element.Value.EndLoadTime = Time.time;

                                if (OutputDebugLog)
                                {
                                    Util.DebugLog(Element.Value.AssetBundleName + "--> Loading Complete " + Element.Value.IsComplete.ToString());

                                    float fDeltaTime = Element.Value.EndLoadTime - Element.Value.StartLoadTime;
                                    Util.DebugLog(Element.Value.AssetBundleName + " Loading Complete Time is " + fDeltaTime.ToString());
                                }
                            }
                        }
                    }
                    else
                    {
                        //Delete Time Over
                        if (Element.Value.IsTimeOver())
                        {
                            if (OutputDebugLog)
                            {
                                Util.DebugLog(Element.Key + "--> This  AssetBundle is Delete Time!");
                                Util.DebugLog("Current Application Heap Size : " + Profiler.usedHeapSize.ToString());
                            }
                            DeleteAssetBundleList(Element.Value.AssetBundleName);
                        }
                    }

                    
                }
                else
                {
                    DeleteAssetBundleList(Element.Value.AssetBundleName);
                }
            }
        }

        DeleteListProcess();
    }

    /// <summary>
    /// Returns a one-element list holding the asset, or null when the slot is empty, the bundle is
    /// not complete, or the asset is not found. Reading the handle here also resets the bundle's
    /// idle timer.
    /// </summary>
    public List<UnityEngine.Object> LoadAssetBundleData(eASSETBUNDLETYPE ABType, string Name)
    {
        UnityEngine.Object DataBuff = null;

        if (ABType == eASSETBUNDLETYPE.eASSETBUNDLETYPE_BGM)
        {
            if (StaticAssetBundleHandle[(int)ABType] != null)
            {
                //가끔 static으로 로딩 중이어서 액세스를 안해서 살아있을 수 있음.
                var DataBuffer = FindAssetBundle(StaticAssetBundleHandle[(int)ABType].AssetBundleName);
                // The BGM entry may have been removed after timing out, so the slot is re-read
                // from the container. A missing entry returns null rather than using a released
                // bundle.
                if (DataBuffer == null)
                {
                    return null;
                }

                StaticAssetBundleHandle[(int)ABType] = DataBuffer;

                if (StaticAssetBundleHandle[(int)ABType].IsComplete)
                {
                    string BGMPath = PlayBGMPath;
                    // Example: Name "Title" with the default folder gives
                    // "Assets/AssetBundleData/BGM/Title.ogg". Backslashes are turned into forward
                    // slashes first, to match asset paths inside the bundle.
                    string BuffPath = BGMPath.Replace('\\', '/');
                    BuffPath += "/";
                    BuffPath += Name;
                    BuffPath += ".ogg";

                    AssetBundle Bundle = null;

                    // Prefers the bundle from a file-based create request and falls back to the
                    // downloaded one. The same choice appears in both release paths.
                    if (StaticAssetBundleHandle[(int)ABType].ABHandle == null)
                    {
                        if (StaticAssetBundleHandle[(int)ABType].ABCache != null)
                        {
                            Bundle = StaticAssetBundleHandle[(int)ABType].ABCache.assetBundle;
                        }
                    }
                    else
                    {
                        Bundle = StaticAssetBundleHandle[(int)ABType].ABHandle.assetBundle;
                    }

                    if (Bundle != null)
                    {
                        DataBuff = Bundle.Load(BuffPath);

                        if (DataBuff != null)
                        {
                            return new List<UnityEngine.Object> { DataBuff };
                        }

                        if (OutputDebugLog)
                        {
                            Util.DebugLog("File Not Found-->" + Name);
                        }
                    }
                }
                else if (OutputDebugLog)
                {
                    Util.DebugLog("Asset Bundle Is Not Done!");
                }
            }
        }
        else if (ABType == eASSETBUNDLETYPE.eASSETBUNDLETYPE_SOUND2D)
        {
            if (StaticAssetBundleHandle[(int)ABType] != null)
            {
                if (StaticAssetBundleHandle[(int)ABType].IsComplete)
                {
                    // Example: Name "Click" gives
                    // "Assets/AssetBundleData/Sound/Sound2D/Click.ogg".
                    string BuffPath = SoundFilePath + "/Sound2D/" + Name + ".ogg";

                    AssetBundle Bundle = null;

                    if (StaticAssetBundleHandle[(int)ABType].ABHandle == null)
                    {
                        if (StaticAssetBundleHandle[(int)ABType].ABCache != null)
                        {
                            Bundle = StaticAssetBundleHandle[(int)ABType].ABCache.assetBundle;
                        }
                    }
                    else
                    {
                        Bundle = StaticAssetBundleHandle[(int)ABType].ABHandle.assetBundle;
                    }
                    
                    if (Bundle != null)
                    {
                        DataBuff = Bundle.Load(BuffPath);

                        if (DataBuff != null)
                        {
                            return new List<UnityEngine.Object> { DataBuff };
                        }

                        if (OutputDebugLog)
                        {
                            Util.DebugLog("File Not Found-->" + Name);
                        }
                    }
                }
                else 
                {
                    if (OutputDebugLog) { Util.DebugLog("Asset Bundle Is Not Done!"); }
                }
            }
        }

        return null;
    }

    //Asset Bundle Save Path
    public string GetSaveAssetBundlePath(string strDownloadPath)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return Application.persistentDataPath + "/" + strDownloadPath;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            return Application.persistentDataPath + "/" + strDownloadPath;
        }

        return Application.persistentDataPath + "/" + strDownloadPath;
    }

    //================================================================
    // 사운드 2D 관리
    //================================================================
    //Loading을 사용 X 
    public void InitAssetBundle()
    {
        if (OutputDebugLog)
        {
            Util.DebugLog("Start Sound2D AssetBundle......");
        }
    }

    /// <summary>
    /// Requests the 2D sound bundle as Static, so it never expires by idle time and survives
    /// ReleaseAllList unless bIsAllClear is true.
    /// </summary>
    public void LoadSoundAssetBundle()
    {
        AddLoadingAssetBundleList(SND2DAssetName, eABLoadType.eABLoadType_Static, TimeOverValue);
        LoadDynamicAssetBundleFromFileList();
    }

    //================================================================
    //BGM 관리
    //================================================================
    //Loading을 사용 X
    public void InitBGM()
    {
        // Only drops the slot's reference; the tracked bundle itself stays in the container until
        // it is deleted or expires.
        StaticAssetBundleHandle[(int)eASSETBUNDLETYPE.eASSETBUNDLETYPE_BGM] = null;
    }

    //Loading 사용
    public void LoadBGMAssetBundle(string LoadBGMBundleName)
    {
        // Skips the request when a BGM bundle is already loaded, whatever its name, so switching
        // to another BGM bundle needs InitBGM first.
        if (IsCompleteBGMAssetBundle())
            return;

		if (OutputDebugLog)
		{
			Util.DebugLog("Start BGM AssetBundle......");
		}
          
        AddLoadingAssetBundleList(LoadBGMBundleName, eABLoadType.eABLoadType_Dynamic, TimeOverValue);
        LoadDynamicAssetBundleFromFileList();
        StaticAssetBundleHandle[(int)eASSETBUNDLETYPE.eASSETBUNDLETYPE_BGM] = FindAssetBundle(LoadBGMBundleName);
        if (StaticAssetBundleHandle[(int)eASSETBUNDLETYPE.eASSETBUNDLETYPE_BGM] == null)
        {
            Debug.LogError("BGM LoadError-->" + LoadBGMBundleName);
        }
    }

    /// <summary>
    /// A failed load reports false even if the complete flag were set, and an empty slot also
    /// reports false.
    /// </summary>
    public bool IsCompleteBGMAssetBundle()
    {
        if (StaticAssetBundleHandle[(int)eASSETBUNDLETYPE.eASSETBUNDLETYPE_BGM] != null)
        {
            if (StaticAssetBundleHandle[(int)eASSETBUNDLETYPE.eASSETBUNDLETYPE_BGM].bLoadingFailed)
                return false;

            if (StaticAssetBundleHandle[(int)eASSETBUNDLETYPE.eASSETBUNDLETYPE_BGM].IsComplete)
            {
                    return true;
            }
        }

        return false;
    }

	//Init====================================
	public void Awake()
	{
		// Keeps this manager across scene loads only when no instance has been resolved yet,
		// including the one created by the instance getter.
		if (null == s_instance)
		{
			DontDestroyOnLoad(this);
		}
	}

	//instance initial method
	void Start()
	{

	}

	//instanceUpdate
	void Update()
	{
		// Drives completion polling, idle expiry and deferred deletion for all tracked bundles
		// every frame.
		UpdateLoadingAssetBundle();
	}

    /// <summary>
    /// Unloads the bundles referenced by the two slots with Unload(true), which also destroys
    /// objects loaded from them. Each handle type is checked separately.
    /// </summary>
    void OnApplicationQuit()
    {
        if (StaticAssetBundleHandle != null)
        {
            for (int i = 0; i < StaticAssetBundleMaxCount; ++i)
            {
                if (StaticAssetBundleHandle[i] != null)
                {
                    if (StaticAssetBundleHandle[i].ABHandle != null && StaticAssetBundleHandle[i].ABHandle.assetBundle != null)
                    {
                        StaticAssetBundleHandle[i].ABHandle.assetBundle.Unload(true);

                        StaticAssetBundleHandle[i].ABHandle = null;
                    }

                    if (StaticAssetBundleHandle[i].ABCache != null && StaticAssetBundleHandle[i].ABCache.assetBundle != null)
                    {
                        StaticAssetBundleHandle[i].ABCache.assetBundle.Unload(true);

                        StaticAssetBundleHandle[i].ABCache.Dispose();
                        StaticAssetBundleHandle[i].ABCache = null;
                    }
                }
            }
        }
    }
}
