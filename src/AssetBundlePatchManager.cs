/*
 * Runs a frame-driven patch process for a Unity client: Update dispatches on CurrentState, and
 * each step's method moves the state on once its WWW request or file work is done. The flow
 * fetches a per-platform server-path file and picks a patch folder by matching bundleVersion. It
 * then reads the locally saved version list, downloads the server's list, and compares the two to
 * fill a download queue and a delete list. Queued .gd data is written to disk and .unity3d bundles
 * go through Unity's cache, a few at a time; stalled or failed items wait for a retry that
 * SetIsRetryDownLoad(true) releases. When all are done, the server list is saved locally, bundle
 * names and versions go to AssetBundleManager, and the state ends at EndPatch, which
 * GetIsCompletePatchProcess reports.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class AssetBundlePatchManager : MonoBehaviour
{
	//********************************************************************************************************************
	// Version Define
	//********************************************************************************************************************

	public enum eVersionManageState
	{
		//기본 상태
		eVersionManageState_StartPatchSystem = 0,		//상태 초기화

		//패치 서버에서 PatchServerPath를 다운 받는다.
		eVersionManageState_LoadPatchServerPath = 1,	//PatchServerPath를 다운받는다.
		/// <summary>
		/// Set by Update after ParsingPatchServerList succeeds; the next frame calls
		/// StartPatchManager.
		/// </summary>
		eVersionManageState_DownloadPatchServerPath = 2,//PatchServerPath를 다운이 완료되었다.

		//최신 버전 파일을 읽거나 다운 받는다. 
		eVersionManageState_LoadLatestVersion = 3,		//로드된 최신 버전 파일을 읽는다.
		eVersionManageState_DownloadCurrnetVersdion = 4,//최신 버전 파일을 다운받는다.
		
		//버전 리스트 파일 비교 
		eVersionManageState_CompareVersionList = 5,		//현재 버전 파일과 최신 버전 파일을 비교 한다

		//어셋 번들 다운로드 
		eVersionManageState_DownloadAssetBundle = 6,	//다운로드 받지 못한 목록을 다운로드 
		eVersionManageState_CompletePatch = 7,			//파일 비교가 완료되었다.
		eVersionManageState_EndPatch = 8,				//Patch System End

		/// <summary>
		/// Update returns at the top of every frame in this state, so no further patch step runs;
		/// it is set on a server-path download error or a failed local version list read.
		/// </summary>
		eVersionManageState_Error = 9,					//Patch System Error
	};

	/// <summary>
	/// Chooses which patch host, patch-path file and bundle version Start applies, and which gate
	/// domain CyronexGateDomain returns.
	/// </summary>
	public enum ePatchServerType
	{
		TestServer = 1,
		AlphaServer = 2,
		BetaServer = 3,
		ReviewServer = 4,
		RealServer = 5,
	}
	/// <summary>
	/// Read by Start, which copies the matching URLs and file names, so changing it later only
	/// affects CyronexGateDomain.
	/// </summary>
	public ePatchServerType ServerSelect = ePatchServerType.TestServer;
	//********************************************************************************************************************
	private eVersionManageState CurrentState = eVersionManageState.eVersionManageState_StartPatchSystem;	
	// 버전 관리 자료 구조
	private struct LoadVersionData
	{
		/// <summary>
		/// Set by LoadCompleteVersionAB once the current platform's create request has finished.
		/// </summary>
		public bool bIsOpenVersion;
		public bool bIsLoadVersion;

		/// <summary>
		/// One create request per platform; LoadLatestVersionList fills only the slot matching
		/// Application.platform.
		/// </summary>
		public AssetBundleCreateRequest OpenVersionAndroid;
		public AssetBundleCreateRequest OpenVersionIPhone;
		public AssetBundleCreateRequest OpenVersionWindow;

		public AssetBundle LatestVersionAssetBundle;

		public void Init()
		{
			// Returns the struct to its defaults; ClearPatchData calls it when a patch run ends.
			OpenVersionAndroid = null;
			OpenVersionIPhone = null;
			OpenVersionWindow = null;

			bIsOpenVersion = false;
			bIsLoadVersion = false;
			LatestVersionAssetBundle = null;
		}
	};
	/// <summary>
	/// A struct field, so the methods below change it through this.pLoadLatestVersionData directly;
	/// copying it into a local would leave the field unchanged.
	/// </summary>
	LoadVersionData pLoadLatestVersionData = new LoadVersionData();

	/// <summary>
	/// Entries queued by AddPatchFile; a finished entry stays in the list, marked by
	/// DownloadComplete, until a retry round or an all-file check clears the list.
	/// </summary>
	List<SAssetBundleVersion> pAssetBundleDownloadList = new List<SAssetBundleVersion>();
	/// <summary>
	/// Local list entries the server no longer lists; StartDownLoadAssetBundle deletes their files
	/// and then clears it.
	/// </summary>
	List<SAssetBundleVersion> pAssetBundleDeleteList = new List<SAssetBundleVersion>();

	/// <summary>
	/// Request for the server's version list; it is kept after parsing because
	/// CompleteLatestVersionList writes its bytes to disk as the new local list once every file is
	/// in place.
	/// </summary>
	private WWW DownloadCurrentVersion = null;

	// 버전 관리 Dictionary
	Dictionary<string, SAssetBundleVersion> pAssetBundleDownloadVersionList = new Dictionary<string, SAssetBundleVersion>();
	/// <summary>
	/// pAssetBundleDownloadVersionList above holds the server list parsed by
	/// CheckDownloadVersionList; this one holds the locally saved list parsed by
	/// LoadCompleteVersionList; both are keyed by asset bundle name.
	/// </summary>
	Dictionary<string, SAssetBundleVersion> pAssetBundleLatestVersionList = new Dictionary<string, SAssetBundleVersion>();
	/// <summary>
	/// Entries whose download failed or stalled, keyed by name so each is held once;
	/// CompleteLatestVersionList re-queues them when a retry is allowed.
	/// </summary>
	Dictionary<string, SAssetBundleVersion> pAssetErrorDownloadList = new Dictionary<string, SAssetBundleVersion>();
	/// <summary>
	/// Guards InitAssetBundlePatchManager so the server-path request is made once per component.
	/// </summary>
	private bool bInitAssetBundlePatchManager = false;


	//********************************************************************************************************************
	public string ApkVersion = "1.0.0";
	/// <summary>
	/// Matched against the Version values in the server-path file by ParsingPatchServerList; Start
	/// replaces it with the test, alpha or beta value for those servers, while Review and Real keep
	/// this value.
	/// </summary>
	public string bundleVersion = "0.15";
	public string bundleTestVersion = "0.9.2";
	public string bundleAlphaVersion = "0.9.1";
	public string bundleBetaVersion = "0.9.9";
	public string TestCyronexGateDomain = "http://beta-gate.example:8080/";
	public string RealCyronexGateDomain = "http://gate.example:8080/";
	public string TestServerURL = "http://patch-dev.example/Go_Dev/";
	public string MainServerURL = "http://patch.example/";
	
	public string AndroidTestServerPatchFile = "Android_PatchServerPath.txt";
	public string AndroidMainServerPatchFile = "Android_PatchServerPath_Real.txt";
	public string iPhoneTestServerPatchFile = "iPhone_PatchServerPath.txt";
	public string iPhoneMainServerPatchFile = "iPhone_PatchServerPath_Real.txt";	

	// PatchServer 주소 
	private string MainURL = "http://patch-dev.example/Go_Dev/";
	/// <summary>
	/// Folder name taken from the server-path file and placed between MainURL and the platform
	/// folder by GetDownLoadURL; empty until ParsingPatchServerList finds a matching version.
	/// </summary>
	private string PatchServerPatchURL = string.Empty;
	public string AndroidPatchServerPatchURL = "Android";
	public string iPhonePatchServerPatchURL = "iPhone";
	/// <summary>
	/// Replaced in Start by the test or main file name for the selected server, then read by
	/// InitAssetBundlePatchManager.
	/// </summary>
	private string AndroidPatchServerPatchFile = "Android_PatchServerPath_Real.txt";
	private string iPhonePatchServerPatchFile = "iPhone_PatchServerPath_Real.txt";
	/// <summary>
	/// Polled by Update in the LoadPatchServerPath state.
	/// </summary>
	private WWW PatchServerPathDownloader;
	/// <summary>
	/// Test, Alpha and Beta return the test domain; Review, Real and any other value return the
	/// real domain.
	/// </summary>
	public string CyronexGateDomain
	{
		get{
			if (ServerSelect==ePatchServerType.TestServer)
			{
				return TestCyronexGateDomain;
			}
			else if (ServerSelect==ePatchServerType.AlphaServer)
			{
				return TestCyronexGateDomain;
			}
			else if (ServerSelect == ePatchServerType.BetaServer)
			{
				return TestCyronexGateDomain;
			}
			else if (ServerSelect == ePatchServerType.ReviewServer)
			{
				return RealCyronexGateDomain;
			}
			else if (ServerSelect == ePatchServerType.RealServer)
			{
				return RealCyronexGateDomain;
			}
			return RealCyronexGateDomain;
		}
	}
	/// <summary>
	/// Set by StartPatchManager to the AssetBundle folder URL; used for .unity3d downloads, the
	/// version list request and the cache checks.
	/// </summary>
	private string DownloadURL = string.Empty;											// Download URL

	//AssetBundle Patch Info
	public string AssetBundlePath = "AssetBundle";
	
	/// <summary>
	/// These three names are both DownLoadType values in the lists and subfolder names locally and
	/// on the server; entries of any other type are skipped when downloading and deleting.
	/// </summary>
	public string DataBasePath = "Design";
	public string ZoneDataPath = "Zone";
	
	/// <summary>
	/// Same name on the server and in the local AssetBundle folder; the server copy replaces the
	/// local one after a successful first round.
	/// </summary>
	string LatestVersionListName = "LatestVersionListV2.txt";


	// Time
	public bool OutputDebugMessage = false;
	/// <summary>
	/// Time of the first logged state change; elapsed times in the logs are measured from it.
	/// </summary>
	private float TimeLog = 0f;

	//Download Count
	private const int DownloadMaxCoount = 5;
	/// <summary>
	/// Downloads in flight; DownLoadActiveProcess starts new ones only while this is below
	/// DownloadMaxCoount, and completion, failure and resets lower it.
	/// </summary>
	private int DownloadBufferCount = 0;
	/// <summary>
	/// Downloads started this round; while it is below the queue length the round cannot end.
	/// </summary>
	private int DownloadTotalCount = 0;
	/// <summary>
	/// Count of retry rounds; once it is nonzero the server list is no longer written to disk at
	/// the end.
	/// </summary>
	private int ReDownloadCount = 0;
	// Download File Size
	private int TotalDownloadFileSize = 0;
	/// <summary>
	/// Sum of FileSize over finished entries, compared with TotalDownloadFileSize (the sum
	/// AddPatchFile adds for queued entries) to show progress.
	/// </summary>
	private int CurrentDownloadFileSize = 0;
	private bool IsCompletePatchProcess = false;

	/// <summary>
	/// When set, a round that looks complete is followed by a re-check of every server entry in
	/// CheckAllFileLatestList.
	/// </summary>
	public bool AllFileCheck = false;
	/// <summary>
	/// CompleteLatestVersionList re-queues failed entries only while this is true and clears it
	/// afterwards.
	/// </summary>
	private bool bIsRetryDownLoad = false;
	/// <summary>
	/// True while failed entries wait for SetIsRetryDownLoad(true).
	/// </summary>
	private bool bIsRetryDownLoadState = false;
	/// <summary>
	/// All-file checks done so far; once it passes DownloadMaxCoount the check only logs an error.
	/// </summary>
	private int AllFileCheckCount = 0;

	/// <summary>
	/// Makes the version-not-found message box open once, even though ParsingPatchServerList fails
	/// again every frame.
	/// </summary>
	private int ErrorCodeCount = 0;
	/// <summary>
	/// Builds MainURL + PatchServerPatchURL + "/" + platform folder + "/" + URLPath + "/"; iPhone
	/// and the macOS editor use the iPhone folder, every other platform the Android one. Example:
	/// Android, patch folder "P" and URLPath "Design" give MainURL + "P/Android/Design/".
	/// </summary>
	public string GetDownLoadURL(string URLPath)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return MainURL + PatchServerPatchURL + "/" + iPhonePatchServerPatchURL + "/" + URLPath + "/";
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			return MainURL + PatchServerPatchURL + "/" + AndroidPatchServerPatchURL + "/" + URLPath + "/";
		}
		else if (Application.platform == RuntimePlatform.OSXEditor)
		{
			return MainURL + PatchServerPatchURL + "/" + iPhonePatchServerPatchURL + "/" + URLPath + "/";
		}
		else
		{
			return MainURL + PatchServerPatchURL + "/" + AndroidPatchServerPatchURL + "/" + URLPath + "/";
		}
	}

	//--------------------------------
	private static AssetBundlePatchManager s_instance = null;
	/// <summary>
	/// Returns the cached component, else one found in the scene, else a new GameObject carrying a
	/// fresh component after logging an error. Unity's bool test treats a destroyed component as
	/// missing, so a destroyed instance is replaced.
	/// </summary>
	public static AssetBundlePatchManager instance
	{
		get
		{
			if (!s_instance)
			{
				// check if an AssetBundlePatchManager is already available in the scene graph
				s_instance = FindObjectOfType(typeof(AssetBundlePatchManager)) as AssetBundlePatchManager;

				// nope, create a new one
				if (!s_instance)
				{
					Debug.LogError("AssetBundlePatchManager");
					var obj = new GameObject("AssetBundlePatchManager");

					s_instance= obj.AddComponent(typeof(AssetBundlePatchManager)) as AssetBundlePatchManager;
				}
			}

			return s_instance;
		}
	}
	//--------------------------------
	public bool GetIsRetryDownLoad()
	{
		return this.bIsRetryDownLoad;
	}
	//--------------------------------
	public void SetIsRetryDownLoad(bool bIsRetry)
	{
		// Setting this true lets CompleteLatestVersionList re-queue the failed downloads on its
		// next pass.
		this.bIsRetryDownLoad = bIsRetry;
	}
	//--------------------------------
	public bool GetIsRetryDownLoadState()
	{
		// True means failed entries are waiting for SetIsRetryDownLoad(true).
		return this.bIsRetryDownLoadState;
	}
	//--------------------------------
	public void SetIsRetryDownLoadState(bool bIsRetry)
	{
		this.bIsRetryDownLoadState = bIsRetry;
	}
	//--------------------------------
	public int GetReDownloadCount()
	{
		return this.ReDownloadCount;
	}
	//--------------------------------
	public int GetDownloadBufferCount()
	{
		return this.DownloadBufferCount;
	}
	//--------------------------------
	public int GetDownloadTotalCount()
	{
		return this.DownloadTotalCount;
	}
	//--------------------------------
	public int GetTotalDownloadFileSize()
	{
		return this.TotalDownloadFileSize;
	}
	//--------------------------------
	public int GetCurrentDownloadFileSize()
	{
		return this.CurrentDownloadFileSize;
	}
	//--------------------------------
	public bool GetIsCompletePatchProcess()
	{
		// Becomes true in the EndPatch state and is reset by StartPatchManager.
		return this.IsCompletePatchProcess;
	}
	//--------------------------------
	public eVersionManageState GetCurrentState()
	{
		return CurrentState;
	}

	//--------------------------------
	private void ChangeCurrentState(eVersionManageState State)
	{
		//----------------------------
		CurrentState = State;
		//----------------------------
		if (OutputDebugMessage)
		{
			// TimeLog starts at zero, so the first logged change sets the base time and later logs
			// show seconds since then.
			if (TimeLog == 0)
			{
				TimeLog = Time.time;
			}
			float Times = Time.time - TimeLog;
			//----------------------------
			if (OutputDebugMessage) Util.DebugLog("Current Patch State is " + CurrentState.ToString() + " (Time is " + Times.ToString() + ")");
			//----------------------------
		}
		//----------------------------
	}

	//--------------------------------
	public string GetSavedAssetBundlePath(string strDownloadPath)
	{
		// The local storage root comes from AssetBundleManager; every local path in this class is
		// built from it.
		return AssetBundleManager.instance.GetSaveAssetBundlePath(strDownloadPath);
	}

	//--------------------------------
	private static bool IsPathInsideFolder(string baseFolder, string filePath)
	{
		try
		{
			// A separator is appended to the base so a sibling such as "Design2/x" does not pass
			// as inside "Design", and GetFullPath resolves ".." so a name like "../x" that leaves
			// the folder fails. The comparison is ordinal and case-sensitive, and any exception
			// from path handling gives false.
			string fullBase = System.IO.Path.GetFullPath(baseFolder).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
			string fullPath = System.IO.Path.GetFullPath(filePath);
			return fullPath.StartsWith(fullBase, System.StringComparison.Ordinal);
		}
		catch (System.Exception)
		{
			return false;
		}
	}

	//--------------------------------
	public void InitAssetBundlePatchManager()
	{
		// Runs once; later calls return here.
		if (bInitAssetBundlePatchManager)
			return;

		bInitAssetBundlePatchManager = true;

		string PatchServerPath = string.Empty;
		// Picks the per-platform server-path file; the macOS editor uses the iPhone file and other
		// non-iPhone platforms the Android file.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			PatchServerPath =  iPhonePatchServerPatchFile;
		}
		else if(Application.platform == RuntimePlatform.Android)
		{
			PatchServerPath =  AndroidPatchServerPatchFile;
		}
		else if(Application.platform == RuntimePlatform.OSXEditor)
		{
			PatchServerPath =  iPhonePatchServerPatchFile;
		}
		else
		{
			PatchServerPath =  AndroidPatchServerPatchFile;
		}

		// MainURL is set by Start, so a call made before Start runs uses the field's initial URL.
		string OpenURL = MainURL + PatchServerPath;

		PatchServerPathDownloader = new WWW(OpenURL);

		SavePatchInfoLog(OpenURL);

		// From here Update polls PatchServerPathDownloader every frame.
		ChangeCurrentState(eVersionManageState.eVersionManageState_LoadPatchServerPath);
	}

	//--------------------------------
	public void StartPatchManager()
	{
		// Clears the completion flag so the new run reports as unfinished.
		IsCompletePatchProcess = false;

		// Set first; if a local list exists, nothing below changes it, and the next Update reads
		// that list through LoadLatestVersionFile, which then requests the server list.
		ChangeCurrentState(eVersionManageState.eVersionManageState_LoadLatestVersion);

		// DownloadURL depends on PatchServerPatchURL, so this must follow a successful
		// ParsingPatchServerList.
		DownloadURL = GetDownLoadURL(AssetBundlePath);
		
		bool bIsExitLatestVersionFile = false;
		string strLatestVersionPath = GetSavedAssetBundlePath(AssetBundlePath) + "/" + LatestVersionListName;

		
		// Creates the Design, Zone, Local and AssetBundle folders so later writes and log appends
		// find their directories.
		if (!Directory.Exists(GetSavedAssetBundlePath(DataBasePath)))
		{
			Directory.CreateDirectory(GetSavedAssetBundlePath(DataBasePath));
		}

		if (!Directory.Exists(GetSavedAssetBundlePath(ZoneDataPath)))
		{
			Directory.CreateDirectory(GetSavedAssetBundlePath(ZoneDataPath));
		}

		if (!Directory.Exists(GetSavedAssetBundlePath("Local")))
		{
			Directory.CreateDirectory(GetSavedAssetBundlePath("Local"));
		}
		
			
		//지정한 AssetBundlePath 경로가 생성되어있지 않다면 생성한다
		if (!Directory.Exists(GetSavedAssetBundlePath(AssetBundlePath)))
		{
			Directory.CreateDirectory(GetSavedAssetBundlePath(AssetBundlePath));
			bIsExitLatestVersionFile = false;
		}
		else
		{
			//지정한 디렉터리에 버전 파일이 존재하지 않으면 다운로드 한다. 
			if (!File.Exists(strLatestVersionPath))
			{
				bIsExitLatestVersionFile = false;
			}
			else
				bIsExitLatestVersionFile = true;
		}

		// With no local list, the server list is requested at once and the state jumps to
		// DownloadCurrnetVersdion, skipping the local read.
		if (bIsExitLatestVersionFile == false)
		{
			//로컬 버전정보 파일이 없다면 패치 서버에서 다운로드 한다
			HttpDownLoadCurrentVersion();
		}
	}
	//--------------------------------
	private void HttpDownLoadCurrentVersion()
	{
		// Relative to DownloadURL, so the list comes from the AssetBundle folder of the chosen
		// patch path.
		DownloadCurrentVersion = new WWW(DownloadURL + LatestVersionListName);
		ChangeCurrentState(eVersionManageState.eVersionManageState_DownloadCurrnetVersdion);
	}

	//--------------------------------
	private void LoadLatestVersionList(string OpenURL)
	{
		// Reads OpenURL as a local file and starts building an asset bundle from its bytes,
		// storing the request in the slot for the current platform; an empty file leaves the slot
		// null.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			byte[] www = System.IO.File.ReadAllBytes(OpenURL);
			if (www != null)
			{
				int nLength = www.GetLength(0);
				if (nLength > 0)
				{
					this.pLoadLatestVersionData.OpenVersionIPhone = AssetBundle.CreateFromMemory(www);
				}
			}
			else
			{
				if (OutputDebugMessage) Util.DebugLog("Load Failed LatestVersionList iPhone");
				ChangeCurrentState(eVersionManageState.eVersionManageState_Error);
			}
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			byte[] www = System.IO.File.ReadAllBytes(OpenURL);
			if (www != null)
			{
				int nLength = www.GetLength(0);
				if (nLength > 0)
				{
					this.pLoadLatestVersionData.OpenVersionAndroid = AssetBundle.CreateFromMemory(www);
				}
			}
			else
			{
				if (OutputDebugMessage) Util.DebugLog("Load Failed LatestVersionList Android");
				ChangeCurrentState(eVersionManageState.eVersionManageState_Error);
			}
		}
		else //Os Editor.
		{
			byte[] www = System.IO.File.ReadAllBytes(OpenURL);
			if (www != null)
			{
				int nLength = www.GetLength(0);
				if (nLength > 0)
				{
					this.pLoadLatestVersionData.OpenVersionWindow = AssetBundle.CreateFromMemory(www);
				}
			}
			else
			{
				if (OutputDebugMessage) Util.DebugLog("Load Failed LatestVersionList PC ");
				ChangeCurrentState(eVersionManageState.eVersionManageState_Error);
			}
		}

	}

	//--------------------------------
	private void LoadCompleteVersionAB()
	{
		// Polls the current platform's create request; once it is done, its bundle becomes
		// LatestVersionAssetBundle and the version is marked open. A null request leaves
		// everything unchanged.
		bool bIsCompleteLoad = false;
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (this.pLoadLatestVersionData.OpenVersionIPhone != null)
			{
				bIsCompleteLoad = this.pLoadLatestVersionData.OpenVersionIPhone.isDone;
			}
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			if (this.pLoadLatestVersionData.OpenVersionAndroid != null)
			{
				bIsCompleteLoad = this.pLoadLatestVersionData.OpenVersionAndroid.isDone;
			}
		}
		else
		{
			if (this.pLoadLatestVersionData.OpenVersionWindow != null)
			{
				bIsCompleteLoad = this.pLoadLatestVersionData.OpenVersionWindow.isDone;
			}
		}
		if (bIsCompleteLoad)
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				if (this.pLoadLatestVersionData.OpenVersionIPhone != null)
				{
					this.pLoadLatestVersionData.LatestVersionAssetBundle = this.pLoadLatestVersionData.OpenVersionIPhone.assetBundle;
				}
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				if (this.pLoadLatestVersionData.OpenVersionAndroid != null)
				{
					this.pLoadLatestVersionData.LatestVersionAssetBundle = this.pLoadLatestVersionData.OpenVersionAndroid.assetBundle;
				}
			}
			else
			{
				if (this.pLoadLatestVersionData.OpenVersionWindow != null)
				{
					this.pLoadLatestVersionData.LatestVersionAssetBundle = this.pLoadLatestVersionData.OpenVersionWindow.assetBundle;
				}
			}
			this.pLoadLatestVersionData.bIsOpenVersion = true;
		}
	}

	//--------------------------------
	public static void MakeVersionList(string VersionText, Dictionary<string, SAssetBundleVersion> SaveList)
	{
		// Parses one entry per line: each line is split on commas, spaces and line ends, empty
		// tokens are skipped, and the rest are taken as name, Version, DownLoadType, SHA1KEYCode
		// and FileSize; tokens past the fifth are ignored. Example: "Hero,3,AssetBundle,k1,2048"
		// gives name Hero, version 3, type AssetBundle, key k1, size 2048.
		if (VersionText != null)
		{
			string[] TextData = VersionText.Split('\n');
			if (TextData != null)
			{
				foreach (string Item in TextData)
				{
					string strTempText = Item;
					string[] SubData = strTempText.Split(',', ' ', '\r', '\n');
					if (SubData != null)
					{
						if (SubData.Length > 0)
						{
							int nTempIndex = 0;
							SAssetBundleVersion pVersion = new SAssetBundleVersion();
							pVersion.Init();

							//버전 정보 파싱시 로드에서 전송되지 않는 널문자와 ""(빈문자) 인식 문제  때문에 ""을 필터링 후 인덱스 작업 했다
							bool bIsVersionData = false;
							foreach (string SubItem in SubData)
							{
								if (-1 != SubItem.LastIndexOf(" "))
								{
									continue;									
								}
								
								if(SubItem.Length <= 0)
									continue;

								if (nTempIndex == 0)
								{
									pVersion.AssetBundleName = SubItem;
								}
								else if (nTempIndex == 1)
								{
									// int.Parse throws on a non-numeric second field; the
									// exception leaves the method with earlier lines already added
									// to SaveList.
									pVersion.Version = int.Parse(SubItem);
									bIsVersionData = true;
								}
								else if (nTempIndex == 2)
								{
									pVersion.DownLoadType = SubItem;
								}
								else if (nTempIndex == 3)
								{
									pVersion.SHA1KEYCode = SubItem;
								}
								else if (nTempIndex == 4)
								{
									pVersion.FileSize = int.Parse(SubItem);
								}																	
								else
									break;

								nTempIndex++;
							}
						
							// A line needs at least a name and a version to be stored, so blank
							// lines and name-only lines are dropped.
							if (bIsVersionData)
							{
								// On a repeated name the first entry stays and the later one is
								// only logged.
								if (false == SaveList.ContainsKey(pVersion.AssetBundleName))
								{
									SaveList.Add(pVersion.AssetBundleName, pVersion);
								}
								else
								{
									Debug.LogError("Error List Key Value : " + pVersion.AssetBundleName);
								}
							}
						}
					}
				}
			}

		}
	}



	//--------------------------------
	public static string MakeKeyCodeName(string AssetBundleName, int Length, int Version)
	{
		// Joins name, length and version as name_length_version, e.g. "Hero", 2048, 3 gives
		// "Hero_2048_3", and returns Util.EncodingMD5 of that text. AddPatchFile treats a local
		// .gd file as current only when this result equals the list's SHA1KEYCode column.
		string strTempName = string.Empty;

		// pc 에서 리소스 종류 카운트를 계산할 때 스트리밍 캐쉬 폴더 포함 빌드 개수 해서 파일 사이즈 검사시에 문제 발생하여 바꿈 
		strTempName = AssetBundleName + "_" + Length.ToString() + "_" + Version.ToString();

		string strResultKey = Util.EncodingMD5(strTempName);


		return strResultKey;
	}

	//--------------------------------
	private void AnalysisLoadLatestVersionList()
	{
	}

	//--------------------------------
	private void LoadCompleteVersionList()
	{
		
		// The local list saved at the end of an earlier successful run.
		string LatestVersionListPath = GetSavedAssetBundlePath(AssetBundlePath) + "/" + LatestVersionListName;
		
		string Data = File.ReadAllText(LatestVersionListPath);
		// Text of 100 characters or fewer is not parsed, so the local dictionary stays empty and
		// CompareVersionList treats every server entry as new.
		if (Data.Length > 100)
		{
			AssetBundlePatchManager.MakeVersionList(Data, pAssetBundleLatestVersionList);

			AnalysisLoadLatestVersionList();
		}

		// The server list is requested whether or not the local one was parsed.
		HttpDownLoadCurrentVersion();
		
	}

	//--------------------------------
	private void LoadLatestVersionFile()
	{
		LoadCompleteVersionList();

		if (OutputDebugMessage)
		{
			// Elapsed time is measured from TimeLog, the first logged state change.
			float Times = Time.time - TimeLog;
			if (OutputDebugMessage) Util.DebugLog("Complete Loading Version List! (Time is " + Times.ToString() + ")");
		}
	}

	//--------------------------------
	private bool AddPatchFile(SAssetBundleVersion pSAssetBundleVersion, bool bIsFileCompare)
	{
		// Decides whether an entry must be downloaded; if so it queues it, adds its FileSize to
		// TotalDownloadFileSize and returns true. .unity3d entries are queued in every case; other
		// types with bIsFileCompare false are queued without a file check; with it true, only
		// Design and Zone entries are checked, and they are skipped when the local .gd file's key
		// matches.
		string strAssetBundlePath = string.Empty;

		if (0 == pSAssetBundleVersion.DownLoadType.CompareTo(AssetBundlePath))
		{
			strAssetBundlePath = GetSavedAssetBundlePath(pSAssetBundleVersion.DownLoadType) + "/" + pSAssetBundleVersion.AssetBundleName + ".unity3d";
		}
		else
		{
			if (bIsFileCompare)
			{
				if (0 == pSAssetBundleVersion.DownLoadType.CompareTo(DataBasePath))
				{
					strAssetBundlePath = GetSavedAssetBundlePath(pSAssetBundleVersion.DownLoadType) + "/" + pSAssetBundleVersion.AssetBundleName + ".gd";
				}
				else if (0 == pSAssetBundleVersion.DownLoadType.CompareTo(ZoneDataPath))
				{
					strAssetBundlePath = GetSavedAssetBundlePath(pSAssetBundleVersion.DownLoadType) + "/" + pSAssetBundleVersion.AssetBundleName + ".gd";
				}
				else
					return false;

				// Names that would resolve outside the type's folder are neither checked nor
				// queued.
				if (!IsPathInsideFolder(GetSavedAssetBundlePath(pSAssetBundleVersion.DownLoadType), strAssetBundlePath))
					return false;
				//파일 체크하여 맞는 파일이면 빠져 나간다
				if (File.Exists(strAssetBundlePath))
				{
					string strOpenKey = string.Empty;

					//지정한 디렉터리에 파일이 존재하지만 버전 정보가 다를 경우 파일을 다운로드 하여 처리한다. 
					//해당 파일의 MD5 키값을 연산하여 이전 버전 정보와 연산한 결과를 비교한다
					//파일 Reaer를 오픈하여 파일 길이를 측정한다
					FileStream ReadStream = File.Open(strAssetBundlePath, FileMode.Open);
					if (ReadStream != null)
					{
						int nFileLength = (int)ReadStream.Length;

						strOpenKey = AssetBundlePatchManager.MakeKeyCodeName(pSAssetBundleVersion.AssetBundleName, nFileLength, pSAssetBundleVersion.Version);

						ReadStream.Close();
					}

					//파일이 ".gd" 확장자일때... 
					//캐시 파일이 존재시 삭제를 하지 않는 문제 발생하여 삭제하게 수정 
					#region ".gd 파일 체크"
					if (strAssetBundlePath.IndexOf(".gd") != -1)
					{
						// The .db file beside an existing .gd file is overwritten and deleted
						// before the key is compared, so it is removed even when the .gd file
						// turns out current.
						string strCachePath = strAssetBundlePath.Replace(".gd", ".db");
						//캐쉬 파일이 존재한다면...
						if (File.Exists(strCachePath))
						{							
							byte[] DeleteData = Encoding.ASCII.GetBytes("Are you stupid?");
							File.WriteAllBytes(strCachePath, DeleteData);
							File.Delete(strCachePath);
						}
					}
					#endregion


					// A matching key means the local file fits this list entry, so nothing is
					// queued.
					if (strOpenKey.CompareTo(pSAssetBundleVersion.SHA1KEYCode) == 0)
					{
						return false;
					}
					else if (OutputDebugMessage)
					{
						Util.DebugLog(pSAssetBundleVersion.AssetBundleName + " is different Key Code");
					}
				}
			}
		}

		// Reached for new files, mismatched keys and unchecked entries; the queue is not tested
		// for an existing copy of the entry.
		pSAssetBundleVersion.DownloadComplete = false;
		TotalDownloadFileSize += pSAssetBundleVersion.FileSize;

		pAssetBundleDownloadList.Add(pSAssetBundleVersion);

		return true;
	}

	//--------------------------------
	private void CompareVersionList()
	{

		// Compares the server list (pAssetBundleDownloadVersionList) with the local list
		// (pAssetBundleLatestVersionList).
		if (pAssetBundleLatestVersionList != null && pAssetBundleDownloadVersionList != null)
		{
			if (pAssetBundleLatestVersionList.Count == 0)
			{
				//최신 버전 파일 목록이 없으면 서버에서 다운로드 받은 모든 파일을 다운로드 한다. 
				foreach (KeyValuePair<string, SAssetBundleVersion> DownloadList in pAssetBundleDownloadVersionList)
				{
					// With no local list, every server entry goes through a file check, so .gd
					// files already on disk with a matching key are not fetched again.
					AddPatchFile(DownloadList.Value, true);
				}
			}
			else if (pAssetBundleDownloadVersionList.Count == 0)
			{
				//서버의 버전파일이 없다면 다음 스테이지로 이동
				ChangeCurrentState(eVersionManageState.eVersionManageState_CompletePatch);
			}
			else
			{
				// 다운로드 받은 버전 파일 리스트와 최신 버전 리스트를 비교하여 변경된 파일이나 새로운 파일을 
				// 다운로드 받을수 있도록 한다
				foreach (KeyValuePair<string, SAssetBundleVersion> DownloadList in pAssetBundleDownloadVersionList)
				{
					//최신 버전 리스트에 다운로드 받은 파일이 존재하는지를 검사한다
					if (pAssetBundleLatestVersionList.ContainsKey(DownloadList.Value.AssetBundleName))
					{
						// For a name in both lists, a higher server version or a different key
						// queues the entry without a file check. Example: local 3/k1 against
						// server 4/k1 is queued, against server 3/k2 is queued, and against server
						// 3/k1 is skipped.
						SAssetBundleVersion pCurrentAssetbundle = DownloadList.Value;
						SAssetBundleVersion pLatestAssetBundle = pAssetBundleLatestVersionList[DownloadList.Value.AssetBundleName];

						//버전이 다른 경우
						//단 리소스가 추가 되거나 삭제되던지 된다면 버전을 올려줘야 한다.
						//빌드시간 버전은 올라가나 리소스 개수가 변동사항이 있어도 버전을 올리지 않아 다운로드 폴더과 캐싱 폴더 둘다 체크 하는것으로 변경 
						if (pCurrentAssetbundle.Version > pLatestAssetBundle.Version)
						{
							//다운로드 받을 수 있는 리스트에 추가한다
							AddPatchFile(pCurrentAssetbundle, false);
						}
						else if (pCurrentAssetbundle.SHA1KEYCode.CompareTo(pLatestAssetBundle.SHA1KEYCode) != 0)
						{
							//다운로드 받을 수 있는 리스트에 추가한다
							AddPatchFile(pCurrentAssetbundle, false);
						}
					}
					else
					{
						//다운로드 받을 수 있는 리스트에 추가한다
						AddPatchFile(DownloadList.Value, true);
						//다운로드 목록 추가하지 않으면 패치 파일이 새로 생겼을때 다운로드 목록에 추가되지 않아 어셋번들 로드 실패 했다 
					}
				}


				// Names in the local list that the server no longer lists are marked for deletion.
				foreach (KeyValuePair<string, SAssetBundleVersion> TempLatest in pAssetBundleLatestVersionList)
				{
					//다운로드 받을 수 없는 목록이라면 삭제 목록에 추가한다. 
					if (pAssetBundleDownloadVersionList.ContainsKey(TempLatest.Value.AssetBundleName) == false)
					{
						pAssetBundleDeleteList.Add(TempLatest.Value);
					}
				}
			}
		}
	}

	//--------------------------------
	private void CheckDownloadVersionList()
	{
		//LatestVersionListV2.txt
		if (DownloadCurrentVersion != null)
		{
			if (DownloadCurrentVersion.error == null)
			{
				//다운로드가 완료되면 다운로드 목록으로 
				if (DownloadCurrentVersion.isDone)
				{
					string recvData = DownloadCurrentVersion.text;
					// Fills the server dictionary; the comparison runs on the next frame.
					MakeVersionList(recvData, pAssetBundleDownloadVersionList);
					ChangeCurrentState(eVersionManageState.eVersionManageState_CompareVersionList);
				}
			}
			else
			{
				if (OutputDebugMessage)
				{
					Util.DebugLog("Failed Download Current Version List!-- " + DownloadCurrentVersion.error);
					Util.DebugLog(DownloadCurrentVersion.url);
				}

				// A failed server-list request skips the download steps and goes to CompletePatch,
				// which registers what the local list holds.
				ChangeCurrentState(eVersionManageState.eVersionManageState_CompletePatch);
			}
		}
	}


	//--------------------------------
	private void StartDownLoadAssetBundle()
	{
		//Delete File List
		foreach (SAssetBundleVersion DeleteFileInfo in pAssetBundleDeleteList)
		{
			// The path is the type folder plus the name and that type's extension; unknown types
			// are skipped.
			string DeleteTempPath = GetSavedAssetBundlePath(DeleteFileInfo.DownLoadType) + "/" + DeleteFileInfo.AssetBundleName;
			//Unity3d 타입의 데이터이면 확장자 .unity3d를 추가
			if (0 == DeleteFileInfo.DownLoadType.CompareTo(AssetBundlePath))
			{
				DeleteTempPath += ".unity3d";
			}
			else if (0 == DeleteFileInfo.DownLoadType.CompareTo(DataBasePath))
			{
				DeleteTempPath += ".gd";
			}
			else if (0 == DeleteFileInfo.DownLoadType.CompareTo(ZoneDataPath))
			{
				DeleteTempPath += ".gd";
			}
			else
				continue;

			//파일이 존재하면 지운다
			if (IsPathInsideFolder(GetSavedAssetBundlePath(DeleteFileInfo.DownLoadType), DeleteTempPath) && File.Exists(DeleteTempPath))
			{
				File.Delete(DeleteTempPath);
				if (OutputDebugMessage) Util.DebugLog("Delete File-->" + DeleteTempPath);
			}
		}
		pAssetBundleDeleteList.Clear();

		// Round counters are reset before the first batch starts in this same frame.
		DownloadTotalCount = 0;
		DownloadBufferCount = 0;

		DownLoadActiveProcess();

		ChangeCurrentState(eVersionManageState.eVersionManageState_DownloadAssetBundle);
	}

	//--------------------------------
	private void DownLoadActiveProcess()
	{
		// Walks the queue in order and starts each entry that has no request and is not complete,
		// until DownloadBufferCount reaches DownloadMaxCoount. Example: with 12 queued and none
		// running, the first call starts entries 1 to 5; each finish lowers the count and the next
		// call starts the next waiting entry.
		foreach(SAssetBundleVersion DownloadData in pAssetBundleDownloadList)
		{
			if (DownloadMaxCoount > DownloadBufferCount)
			{
				bool bIsNeedActive = false;
				if (DownloadData.Download == null)
				{
					if(DownloadData.DownloadComplete == true)
					{
						
					}
					else
						bIsNeedActive = true;
				}

				if (bIsNeedActive == true)
				{

					string DownloadPath;
					bool bIsUnity3dType = false;

					// .unity3d files come from DownloadURL, Design and Zone .gd files from their
					// own folders through GetDownLoadURL; other types are left unstarted.
					if (0 == DownloadData.DownLoadType.CompareTo(AssetBundlePath))
					{
						DownloadPath = DownloadURL + DownloadData.AssetBundleName + ".unity3d";
						bIsUnity3dType = true;
						if (OutputDebugMessage) Util.DebugLog("Start DownLoad-->" + DownloadData.AssetBundleName + ".unity3d");
					}
					else if (0 == DownloadData.DownLoadType.CompareTo(DataBasePath))
					{
						string _DataBasePath = GetDownLoadURL(DataBasePath);
						DownloadPath =_DataBasePath + DownloadData.AssetBundleName + ".gd";
						bIsUnity3dType = false;
						if (OutputDebugMessage) Util.DebugLog("Start DownLoad-->" + DownloadData.AssetBundleName + ".gd");
					}
					else if (0 == DownloadData.DownLoadType.CompareTo(ZoneDataPath))
					{
						string _ZoneDataPath = GetDownLoadURL(ZoneDataPath);
						DownloadPath = _ZoneDataPath + DownloadData.AssetBundleName + ".gd";
						bIsUnity3dType = false;
						if (OutputDebugMessage) Util.DebugLog("Start DownLoad-->" + DownloadData.AssetBundleName + ".gd");
					}
					else
						continue;
					
					//일반 준비 씬에서 화요에 따른 오류 수정 처리 
					if(bIsUnity3dType == false)
					{
						// .gd data uses a plain WWW, so its bytes stay in memory until
						// DownloadProcessNormalSave writes them; DownLoadDelayTime starts the
						// stall timer.
						DownloadData.Download = new WWW(DownloadPath);		
						DownloadData.DownLoadDelayTime = Time.time;
						if (OutputDebugMessage) Util.DebugLog("WWW DownLoad-->" + DownloadData.AssetBundleName);
					}
					else
					{
						//gd 파일을 LoadFromCacheOrDownload 로 실행시 캐쉬 용량을 과도 하게 차지하기 때문에 다양한 형식의 gd파일을 수용하기 위해서 Cache 저장을 방지한다.
						//AB는 캐시에 gd는 일반 로드로 변경하여 데이터테이블 용량을 감소하는데 소요된 처리로 Cache를 비우는 시간을 줄인다
						//예를 들어 Zone 파일의 경우 캐시에 500메가에 육박해지면 이를 보완하기 위해서 로드 되는 시간이 늦어지거나 버벅거린다 
						StartCoroutine(DownloadAssetBundleFromCaching(DownloadPath, DownloadData));
						if (OutputDebugMessage) Util.DebugLog("Caching DownLoad-->" + DownloadData.AssetBundleName);
					}
					
					// Counters rise when a download starts; for .unity3d the coroutine sets
					// Download only after Caching.ready, so the entry has no request until then.
					DownloadData.DownLoadCount++;

					DownloadBufferCount++;
					DownloadTotalCount++;
				}
			}
			else
				break;
		}
	}

	//--------------------------------
	private IEnumerator DownloadAssetBundleFromCaching(string Path, SAssetBundleVersion DownloadData)
	{
		// Wait for the Caching system to be ready
		while (!Caching.ready)
		{
			// Waits frame by frame until Unity's cache can be used.
			yield return null;
		}
		
		// The version number is the cache key, so a bundle already cached at this version is
		// loaded from the cache instead of fetched.
		DownloadData.Download = WWW.LoadFromCacheOrDownload(Path, DownloadData.Version);
	}
	//--------------------------------
	private IEnumerator LoadAssetBundleFromCaching(string Path, SAssetBundleVersion DownloadData)
	{
		// Wait for the Caching system to be ready
		while (!Caching.ready)
		{
			yield return null;
				
		}
		// Loads the bundle through the cache, waits for it and logs any error to the console and
		// the patch log; the request is disposed when the using block ends and the bundle is not
		// kept.
		using (WWW asset = WWW.LoadFromCacheOrDownload(Path, DownloadData.Version))
		{
			yield return asset;

			if (asset.error != null)
			{
				Debug.LogError("AssetBundle Load Error:" + asset.error.ToString());
				SavePatchInfoLog("AssetBundle Load Error:" + asset.error.ToString());
			}
		}
	}

	/// <summary>
	/// Finishes a plain download once its bytes are non-empty: writes them to SaveName when
	/// bIsSaveFile is true, disposes the request, marks the entry complete, adds FileSize to
	/// progress and frees a slot. Missing or empty bytes clear bIsCompleteDownload so the round
	/// stays open.
	/// </summary>
	private void DownloadProcessNormalSave(string SaveName, bool bIsSaveFile, ref SAssetBundleVersion DownloadData, ref bool bIsCompleteDownload)
	{
		//다운로드가 되고 있는 중이라면 기다린다 -------------------완료되면 파일을 Local PC에 저장을 한다.
		if (DownloadData.Download.bytes != null)
		{
			if (DownloadData.Download.size > 0)
			{
				//해당 파일을 Local 파일 인덱스에 써넣어서 완료 처리 한다							
				if (bIsSaveFile)
				{
					File.WriteAllBytes(SaveName, DownloadData.Download.bytes);
				}

				DownloadData.Download.Dispose();
				DownloadData.Download = null;
				DownloadData.DownloadComplete = true;
				CurrentDownloadFileSize += DownloadData.FileSize;

				DownloadBufferCount--;

				//-----------------
				// Download Size
				//-----------------
				if (OutputDebugMessage) Util.DebugLog(DownloadData.AssetBundleName + " is Download Complete(" + CurrentDownloadFileSize.ToString() + "/" + TotalDownloadFileSize + ")");

			}
			else
				bIsCompleteDownload = false;
		}
		else
			bIsCompleteDownload = false;
	}

	/// <summary>
	/// Finishes a cached bundle download once the request yields a bundle. The bundle stays in
	/// Unity's cache, so the file at SaveName only records "name,size,version" text (e.g.
	/// "Hero,2048,3"); the loaded bundle is then unloaded with its objects and the request
	/// disposed.
	/// </summary>
	private void DownloadProcessCacheSave(string SaveName, bool bIsSaveFile, ref SAssetBundleVersion DownloadData, ref bool bIsCompleteDownload)
	{
		//다운로드가 되고 있는 중이라면 기다린다 -------------------완료되면 파일을 Local PC에 저장을 한다.
		if (DownloadData.Download.assetBundle != null)
		{
			//해당 파일을 Local 파일 인덱스에 써넣어서 완료 처리 한다							
			string TempLocalText = DownloadData.AssetBundleName + "," + DownloadData.FileSize.ToString() + "," + DownloadData.Version.ToString();
			if (bIsSaveFile)
			{
				System.IO.File.WriteAllText(SaveName, TempLocalText);
			}
			DownloadData.Download.assetBundle.Unload(true);
			DownloadData.Download.Dispose();
			DownloadData.Download = null;
			DownloadData.DownloadComplete = true;
			CurrentDownloadFileSize += DownloadData.FileSize;

			DownloadBufferCount--;

			//-----------------
			// Download Size
			//-----------------
			if (OutputDebugMessage) Util.DebugLog(DownloadData.AssetBundleName + " is Download Complete(" + CurrentDownloadFileSize.ToString() + "/" + TotalDownloadFileSize + ")");
		}
		else
			bIsCompleteDownload = false;
	}



	//--------------------------------
	private void ProcessDownLoadAssetBundle()
	{
		//Download Thread 가 동작중이면 패치 완료 플래그를 false로 변경한다. 
		bool bIsCompleteDownload = true;
		// Set when an entry fails or stalls this frame and passed on as IsError.
		bool bIsNeedRetryDownLoad = false;
				
		DownLoadActiveProcess();
		
		// Not every queued entry has been started, so the round cannot end this frame.
		if (DownloadTotalCount < pAssetBundleDownloadList.Count)
			bIsCompleteDownload = false;

		foreach (SAssetBundleVersion DownloadData in pAssetBundleDownloadList)
		{
			bool bIsNeedReDown = false;
			
			// Failed entries are skipped until a retry round resets them.
			if (DownloadData.IsDownloadFailed == false)
			{
				if (DownloadData.Download != null)
				{
					if (DownloadData.Download.error == null)
					{
						if (DownloadData.Download.isDone)
						{
							string strLocalSaveName = string.Empty;
							SAssetBundleVersion pTempData = DownloadData;

							#region 파일 타입에 따른 분리 처리

							//--------------------------------------
							//파일을 다운받아 지정된 디렉터리에 로컬저장한다. 
							//--------------------------------------
							if (0 == DownloadData.DownLoadType.CompareTo(AssetBundlePath))
							{
								strLocalSaveName = GetSavedAssetBundlePath(AssetBundlePath) + "/" + DownloadData.AssetBundleName + ".unity3d";
								// The bool argument decides whether the file is written; a name
								// resolving outside the folder is completed without a write.
								DownloadProcessCacheSave(strLocalSaveName, IsPathInsideFolder(GetSavedAssetBundlePath(AssetBundlePath), strLocalSaveName), ref pTempData, ref bIsCompleteDownload); 
							}
							else if (0 == DownloadData.DownLoadType.CompareTo(DataBasePath))
							{
								strLocalSaveName = GetSavedAssetBundlePath(DataBasePath) + "/" + DownloadData.AssetBundleName + ".gd";
								DownloadProcessNormalSave(strLocalSaveName, IsPathInsideFolder(GetSavedAssetBundlePath(DataBasePath), strLocalSaveName), ref pTempData, ref bIsCompleteDownload);
							}
							else if (0 == DownloadData.DownLoadType.CompareTo(ZoneDataPath))
							{
								strLocalSaveName = GetSavedAssetBundlePath(ZoneDataPath) + "/" + DownloadData.AssetBundleName + ".gd";
								DownloadProcessNormalSave(strLocalSaveName, IsPathInsideFolder(GetSavedAssetBundlePath(ZoneDataPath), strLocalSaveName), ref pTempData, ref bIsCompleteDownload);
							}
							//잘못된 타입이면
							else
							{
								Debug.LogError("Error Save Type-->" + DownloadData.AssetBundleName);
								// An unknown type is finished without writing anything.
								DownloadProcessNormalSave(strLocalSaveName, false, ref pTempData, ref bIsCompleteDownload);
							}
							#endregion
						}
						else
						{
							//다운로드 속도가 처졌거나 완료되지 않았을때 
							//유저별 다운로드 속도가 느려져서 일정 시간 다운로드 되지 않을 경우 Retry
							if(DownloadData.fCurProgress != DownloadData.Download.progress )
							{ 
								// A change in progress resets the stall timer; with no change for
								// more than 180 seconds of game time the entry is marked for
								// re-download. Example: stuck at 0.4 since t=100, it is marked at
								// t=281.
								DownloadData.fCurProgress = DownloadData.Download.progress;
								DownloadData.DownLoadDelayTime = Time.time;
							}
							else
							{
								//설정 안했을때만 설정 
								if(DownloadData.DownLoadDelayTime == 0)
								{
									DownloadData.DownLoadDelayTime = Time.time;
								}
								float fDownloadDelayTime = Time.time - DownloadData.DownLoadDelayTime;
								
								if(fDownloadDelayTime > 180f)
								{
									bIsNeedReDown = true;
									UnityEngine.Debug.LogError("Retry Active 1-> CurProgress->" + DownloadData.fCurProgress + "," + DownloadData.Download.progress);
								} 
							}
							bIsCompleteDownload = false;
						}
					}
					else
					{
						// Any request error also marks the entry.
						bIsNeedReDown = true;
						UnityEngine.Debug.LogError("Retry Active 2 " + DownloadData.Download.error);
					}
					
					// A marked entry keeps the round open, is recorded once in
					// pAssetErrorDownloadList and frees its slot so others can start; its request
					// is kept for the retry step.
					if(bIsNeedReDown)
					{
						bIsCompleteDownload = false;
						DownloadData.IsDownloadFailed = true;
						bIsNeedRetryDownLoad = true;
						if (!pAssetErrorDownloadList.ContainsKey(DownloadData.AssetBundleName))
						{
							pAssetErrorDownloadList.Add(DownloadData.AssetBundleName, DownloadData);
						}
						
						//동시 다운로드 수를 줄여서 다른 파일이 다운로그 될 수있도록
						DownloadBufferCount--;

						if (OutputDebugMessage)
						{
							if(DownloadData.Download.error != null)
							{
								//다운로드 실패시 에러 메세지를 남겨서 실패한 이유를 확인 가능하도록 
								UnityEngine.Debug.LogError(DownloadData.AssetBundleName + " is Download Error(ReDownload Count :" + DownloadData.DownLoadCount + ")--->" + DownloadData.Download.error);
								
								SavePatchInfoLog(DownloadData.Download.error);
							}
							else
							{
								UnityEngine.Debug.LogError(DownloadData.AssetBundleName + "is Time Over. Download Error");
							}
						}
					}
				}
			}	
		}

		// Called every frame in this state; it acts only when this frame found every entry
		// complete.
		CompleteLatestVersionList(bIsCompleteDownload, bIsNeedRetryDownLoad);
	}

	//--------------------------------
	private void CompleteLatestVersionList(bool bIsCompleteDownload, bool IsError)
	{
		// Download 완료 플래그가 true 인 경우 
		//다운로드 처리에 완료된 리스트를 삭제
		//업데이트 버전 리스트 파일을 디스크에 쓴다	

		if (bIsCompleteDownload)
		{
			// Success needs no failed entries, no error this frame, and a still-held, non-empty
			// server list request; it then runs the optional all-file check and, on the first
			// round only, saves the server list as the new local list.
			bool bEndPatch = false;
			if (pAssetErrorDownloadList.Count == 0)
			{
				if (IsError == false)
				{
					if ((DownloadCurrentVersion != null)&&(DownloadCurrentVersion.bytes != null) && (DownloadCurrentVersion.error == null) && (DownloadCurrentVersion.size > 0))
					{
						if (CheckAllFileLatestList())
						{
							// After a retry round the list is not written, so the next run
							// compares against the older local list again.
							if (ReDownloadCount == 0)
							{
								string DownPath = GetSavedAssetBundlePath(AssetBundlePath) + "/" + LatestVersionListName;
								File.WriteAllBytes(DownPath, DownloadCurrentVersion.bytes);
							}
							// The request is disposed and cleared whether or not its bytes were
							// written.
							DownloadCurrentVersion.Dispose();
							DownloadCurrentVersion = null;

							if (OutputDebugMessage) Util.DebugLog("Success All Patch File");

							bEndPatch = true;
						}
					}
				}
				else
				{
					if (OutputDebugMessage) Util.DebugLog("Failed All Patch File");
				}

				//----------------
				// 패치 성공과 체크되어야 리스트를 바꾼다
				if (bEndPatch)
				{
					ChangeCurrentState(eVersionManageState.eVersionManageState_CompletePatch);
				}
			}
			else
			{
				//-----------
				// 다운로드 받지 못하였다면 다시 다운로드 할 수 있도록 하기 
				pAssetBundleDownloadList.Clear();
				// With failures pending, the queue and counters are reset every frame and
				// bIsRetryDownLoadState reports a waiting retry; the re-queue below runs only
				// after SetIsRetryDownLoad(true).
				DownloadBufferCount = 0;
				DownloadTotalCount = 0;
				TotalDownloadFileSize = 0;
				CurrentDownloadFileSize = 0;

				bIsRetryDownLoadState = true;

				//<!참고> 동기적인 재 다운로드 방식이 필요하며 비동기 방식에 사용자 신호를 이용한 재다운로드 방식 브릿지 사용
				//--------------------
				// Error 재다운로드 가능하게 
				if (bIsRetryDownLoad)
				{
					foreach (KeyValuePair<string, SAssetBundleVersion> ErrorDownloadList in pAssetErrorDownloadList)
					{
						// Each failed entry is reset (flag, request, progress, stall time) and
						// passed back through AddPatchFile with a file check, which rebuilds the
						// queue and size total; a .gd file that now matches its key is not queued
						// again.
						SAssetBundleVersion pTempBundle = ErrorDownloadList.Value;
						//에러 정보 리셋 
						pTempBundle.IsDownloadFailed = false;
						//다운로드 오브젝트 비우기
						if (pTempBundle.Download != null)
						{
							//있으면 삭제
							if (pTempBundle.Download.assetBundle != null)
							{
								pTempBundle.Download.assetBundle.Unload(false);
							}
							//다운로드 실패에 대한 에러 핸들링이 필요이유로 처리후 삭제 
							if (pTempBundle.Download.error != null)
							{
								pTempBundle.Download.Dispose();
							}
						}
						pTempBundle.Download = null;
						//--------------------
						pTempBundle.fCurProgress = 0;
						//--------------------
						pTempBundle.DownLoadDelayTime = 0;

						//다운로드가 가능한 상태인지 체크하여 다운로드 항목에 다시 셋팅
						AddPatchFile(pTempBundle, true);
					}
					pAssetErrorDownloadList.Clear();
					// Counts the round and clears both flags, so a later failure needs a new retry
					// signal.
					ReDownloadCount++;
					bIsRetryDownLoad = false;
					bIsRetryDownLoadState = false;
				}
			}
		}
	}

	//--------------------------------
	private bool CheckAllFileLatestList()
	{
		// Returns true unless a re-check queues something. With AllFileCheck set and
		// AllFileCheckCount up to DownloadMaxCoount, the queue is rebuilt: .unity3d entries are
		// only logged when the cache lacks that version, other entries go back through
		// AddPatchFile, and any queued entry returns false so the download state keeps running.
		// Example: with the limit 5, checks run for counts 0 through 5, six in all.
		bool bIsCompleteCheck = true;

		if (AllFileCheck)
		{
			if (AllFileCheckCount > DownloadMaxCoount)
			{
				Debug.LogError("Error-->Is not the same as the current list!!");
			}
			else
			{
				pAssetBundleDownloadList.Clear();
				DownloadBufferCount = 0;
				DownloadTotalCount = 0;
				TotalDownloadFileSize = 0;
				CurrentDownloadFileSize = 0;

				foreach (KeyValuePair<string, SAssetBundleVersion> DownloadList in pAssetBundleDownloadVersionList)
				{
					SAssetBundleVersion pTempInfo = DownloadList.Value;
					if (pTempInfo != null)
					{
						if (0 == pTempInfo.DownLoadType.CompareTo(AssetBundlePath))
						{
							string _Download = DownloadURL + pTempInfo.AssetBundleName + ".unity3d";
							if (!Caching.IsVersionCached(_Download, pTempInfo.Version))
							{
								Util.DebugLog("Not Exist AssetBundle-->" + pTempInfo.AssetBundleName);
							}
						}
						else
						{
							if (this.AddPatchFile(pTempInfo, true))
							{
								bIsCompleteCheck = false;
							}
						}
					}
				}

				AllFileCheckCount++;

			}
		}
		return bIsCompleteCheck;
	}

	//--------------------------------
	private void MakeAssetbundleList()
	{
		// Sends every .unity3d entry's name and version to AssetBundleManager, first from the
		// server list, then from the local list, and then calls InitAssetBundle; a name in both
		// lists is sent twice, server first.
		foreach (KeyValuePair<string, SAssetBundleVersion> DownloadedList in pAssetBundleDownloadVersionList)
		{
			if (0 == DownloadedList.Value.DownLoadType.CompareTo(AssetBundlePath))
			{

				AssetBundleManager.instance.AddPatchAssetBundleList(DownloadedList.Value.AssetBundleName, DownloadedList.Value.Version);
			}
		}

		foreach (KeyValuePair<string, SAssetBundleVersion> LatestVersionList in pAssetBundleLatestVersionList)
		{
			if (0 == LatestVersionList.Value.DownLoadType.CompareTo(AssetBundlePath))
			{
				AssetBundleManager.instance.AddPatchAssetBundleList(LatestVersionList.Value.AssetBundleName, LatestVersionList.Value.Version);
			}
		}
		AssetBundleManager.instance.InitAssetBundle();
	}

	//--------------------------------
	private void ClearPatchData()
	{
		// Empties the queues, both version dictionaries and the version bundle data, then moves to
		// EndPatch.
		pAssetBundleDownloadList.Clear();
		pAssetBundleDeleteList.Clear();

		this.pLoadLatestVersionData.Init();

		pAssetBundleDownloadVersionList.Clear();
		pAssetBundleLatestVersionList.Clear();

		ChangeCurrentState(eVersionManageState.eVersionManageState_EndPatch);
	}

	//--------------------------------
	//--------------------------------
	// Method
	//--------------------------------
	private
	void Start()
	{
		// Unity runs Start before the first Update. Test and Alpha use the test host and test path
		// files, Beta the main host, and all three replace bundleVersion; Review and Real use the
		// main host and keep bundleVersion as set.
		if (ServerSelect == ePatchServerType.TestServer)
		{
			bundleVersion = bundleTestVersion;
			MainURL = TestServerURL;
			AndroidPatchServerPatchFile = AndroidTestServerPatchFile;
			iPhonePatchServerPatchFile = iPhoneTestServerPatchFile;
		}
		if (ServerSelect == ePatchServerType.AlphaServer)
		{
			bundleVersion = bundleAlphaVersion;
			MainURL = TestServerURL;
			AndroidPatchServerPatchFile = AndroidTestServerPatchFile;
			iPhonePatchServerPatchFile = iPhoneTestServerPatchFile;
		}
		else if (ServerSelect == ePatchServerType.BetaServer)
		{
			bundleVersion = bundleBetaVersion;
			MainURL = MainServerURL;
			AndroidPatchServerPatchFile = AndroidMainServerPatchFile;
			iPhonePatchServerPatchFile = iPhoneMainServerPatchFile;
		}

		if (ServerSelect == ePatchServerType.ReviewServer)
		{
			MainURL = MainServerURL;
			AndroidPatchServerPatchFile = AndroidMainServerPatchFile;
			iPhonePatchServerPatchFile = iPhoneMainServerPatchFile;
		}
		else if (ServerSelect == ePatchServerType.RealServer)
		{
			MainURL = MainServerURL;
			AndroidPatchServerPatchFile = AndroidMainServerPatchFile;
			iPhonePatchServerPatchFile = iPhoneMainServerPatchFile;
		}


	}

	private void ParsingPath(string ReadData, ref string Version, ref string Path)
	{
		// Reads the first START to END span of ReadData; both markers must be present with END
		// after START, or Substring throws. In the span, split on spaces and line ends, the last
		// token containing "Version" and the last containing "DownloadPath" are kept, and the text
		// between the first two double quotes of each goes to the ref arguments. Example:
		// Version="0.15" gives 0.15; a token without quotes leaves the argument unchanged.
		int nPosition = ReadData.IndexOf("START");
		int nEndPosition = ReadData.IndexOf("END");
		string Text = ReadData.Substring(nPosition, nEndPosition - nPosition);
		string[] SplitTexts = Text.Split(' ', '\r', '\n');

		string ItemVersion = string.Empty;
		string ItemPath = string.Empty;

		foreach (string item in SplitTexts)
		{
			if (item.IndexOf("Version") != -1)
			{
				ItemVersion = item;
			}

			if (item.IndexOf("DownloadPath") != -1)
			{
				ItemPath = item;
			}
		}

		nPosition = ItemVersion.IndexOf("\"");
		if (nPosition != -1)
		{
			string ItemString = ItemVersion.Substring(nPosition + 1);

			nEndPosition = ItemString.IndexOf("\"");
			if (nEndPosition != -1)
			{
				Version = ItemString.Substring(0, nEndPosition);
			}
		}

		nPosition = ItemPath.IndexOf("\"");
		if (nPosition != -1)
		{
			string ItemString = ItemPath.Substring(nPosition + 1);

			nEndPosition = ItemString.IndexOf("\"");
			if (nEndPosition != -1)
			{
				Path = ItemString.Substring(0, nEndPosition);
			}
		}
	}



	private bool ParsingPatchServerList(string ServerListText)
	{
		string AndoroidBetaPath = string.Empty;
		string AndoroidBetaVersion = string.Empty;
		string AndoroidReviewPath = string.Empty;
		string AndoroidReViewVersion = string.Empty;
		string AndoroidRealPath = string.Empty;
		string AndoroidRealVersion = string.Empty;
		int nPosition = 0;

		// LastIndexOf finds each section tag and parsing starts there, so each section uses the
		// first START after its tag; a missing tag gives -1 and Substring throws.
		nPosition = ServerListText.LastIndexOf("[BETA]");
		string BetaText = ServerListText.Substring(nPosition);
		ParsingPath(BetaText, ref AndoroidBetaVersion, ref AndoroidBetaPath);

		nPosition = ServerListText.LastIndexOf("[REVIEW]");
		string ReviewText = ServerListText.Substring(nPosition);
		ParsingPath(ReviewText, ref AndoroidReViewVersion, ref AndoroidReviewPath);

		nPosition = ServerListText.LastIndexOf("[REAL]");
		string RealText = ServerListText.Substring(nPosition);
		ParsingPath(RealText, ref AndoroidRealVersion, ref AndoroidRealPath);


		// Real is tried first, then Review, then Beta; the first whose version equals
		// bundleVersion supplies PatchServerPatchURL. Example: a bundleVersion that matches only
		// the Beta section picks the Beta path.
		if (bundleVersion.Equals(AndoroidRealVersion))
		{
			PatchServerPatchURL = AndoroidRealPath;
			GUILoading.instance.SetVersioinInfo(ePatchServerType.RealServer);
		}
		else if (bundleVersion.Equals(AndoroidReViewVersion))
		{
			PatchServerPatchURL = AndoroidReviewPath;
			if (ServerSelect == ePatchServerType.TestServer)
			{
				GUILoading.instance.SetVersioinInfo(ePatchServerType.TestServer);
			}
			else if (ServerSelect == ePatchServerType.ReviewServer)
			{
				GUILoading.instance.SetVersioinInfo(ePatchServerType.ReviewServer);
			}
		}
		else if (bundleVersion.Equals(AndoroidBetaVersion))
		{
			PatchServerPatchURL = AndoroidBetaPath;
			if (ServerSelect == ePatchServerType.AlphaServer)
			{
				GUILoading.instance.SetVersioinInfo(ePatchServerType.AlphaServer);
			}
			else if (ServerSelect == ePatchServerType.BetaServer)
			{
				GUILoading.instance.SetVersioinInfo(ePatchServerType.BetaServer);
			}
		}
		else
		{
			// Returning false leaves the state unchanged, so Update parses again next frame; the
			// message box and file log happen on the first failure only, the console error every
			// frame.
			if(ErrorCodeCount == 0)
			{
				string arg = "Patch Server Version Not Found!";
				NGUIMgr.OpenMessageBox(arg, "OnQuitGame");
				SavePatchInfoLog("Patch Server Version Not Found!!!!!!!!");		
				ErrorCodeCount++;
			}
			
			Debug.LogError("Patch Server Version Not Found!!!!!!!!");

			return false;
		}

		SavePatchInfoLog("Patch URL:" + MainURL + PatchServerPatchURL + "/");
		
		return true;
	}

	//--------------------------------
	public void SavePatchInfoLog(string WriteText)
	{
		// Appends one line "long date - long time - text" in local time to Local/PatchInfoLog.txt,
		// creating the folder when needed.
		if (!Directory.Exists(GetSavedAssetBundlePath("Local")))
		{
			Directory.CreateDirectory(GetSavedAssetBundlePath("Local"));
		}
		
		string LocalFile = GetSavedAssetBundlePath("Local") + "/" + "PatchInfoLog.txt";

		if (File.Exists(LocalFile))
		{
			FileStream __file = File.Open(LocalFile, FileMode.Open);
			if (__file != null)
			{
				long FileSize = __file.Length;
				__file.Close();
				__file = null;

				// A log above 2 MB (2,097,152 bytes) is deleted first, so the new line starts a
				// fresh file.
				if (FileSize > 1024 * 1024 * 2)
				{
					File.Delete(LocalFile);
				}
			}

		}

		StreamWriter _file = new StreamWriter(LocalFile, true);
		if (_file != null)
		{
			System.DateTime nowTime = System.DateTime.Now;
			string strText = string.Empty;
			strText = nowTime.ToLongDateString() + " - " + nowTime.ToLongTimeString() + " - " + WriteText;

			_file.WriteLine(strText);
			_file.Close();
		}
	}

	//--------------------------------
	public void ReadPatchInfoLog(ref List<string> ListData)
	{
		string LocalFile = GetSavedAssetBundlePath("Local") + "/" + "PatchInfoLog.txt";

		if (File.Exists(LocalFile))
		{
			// The second argument turns on encoding detection from byte order marks; ListData is
			// cleared only when the file exists, otherwise it is left as passed.
			StreamReader _file = new StreamReader(LocalFile, true);
			if (_file != null)
			{
				string strRead = string.Empty;
				ListData.Clear();
				while ((strRead = _file.ReadLine()) != null)
				{
					ListData.Add(strRead);
				}

				_file.Close();
			}
		}
	}

	//--------------------------------
	private void Update()
	{
		//=======================================================
		// 패치 서버에서 모든 리스트와 리소스를 내려 받는 처리 순서 
		//=======================================================	
		
		//=======================================================
		// 에러 발생시 더이상 진행을 중단 
		//=======================================================	
		if(CurrentState == eVersionManageState.eVersionManageState_Error)
		{
			// In the error state no further patch step runs.
			return;
		}
		
		//=======================================================
		//패치 서버 주소의 버전을 다운받는다. 
		//=======================================================	
		
		if (CurrentState == eVersionManageState.eVersionManageState_LoadPatchServerPath)
		{	

			//////////////////////
			//TestServerPatch List 파일을 다운로드 한다. 
			//////////////////////

			if (PatchServerPathDownloader != null && PatchServerPathDownloader.error == null)
			{
				// Error is null while the request runs, so this waits until the request is done.
				if (PatchServerPathDownloader.isDone)
				{
					string recvData = PatchServerPathDownloader.text;
					if (ParsingPatchServerList(recvData))
					{
						ChangeCurrentState(eVersionManageState.eVersionManageState_DownloadPatchServerPath);
					}
				}
			}
			else
			{
				// An error is logged and stops the process; a null downloader does nothing.
				if (PatchServerPathDownloader != null)
				{
					SavePatchInfoLog("PatchServerPath Download Error:" + PatchServerPathDownloader.error);
					ChangeCurrentState(eVersionManageState.eVersionManageState_Error);
				}
				return;
			}

		}
		else if (CurrentState == eVersionManageState.eVersionManageState_DownloadPatchServerPath)
		{
			// Runs once, because StartPatchManager moves the state on within the same call.
			StartPatchManager();
		}

		//=======================================================
		// 로컬 버전 정보 파일을 읽어 드린다. 
		//=======================================================	
		else if (CurrentState == eVersionManageState.eVersionManageState_LoadLatestVersion)
		{
			// Counters are reset before the local list is read; LoadLatestVersionFile moves the
			// state on.
			DownloadBufferCount = 0;
			DownloadTotalCount = 0;
			TotalDownloadFileSize = 0;
			CurrentDownloadFileSize = 0;
			LoadLatestVersionFile();
		}

		//=======================================================
		//패치 서버 버전 리스트를 다운로드 받는다. 
		//=======================================================	
		else if (CurrentState == eVersionManageState.eVersionManageState_DownloadCurrnetVersdion)
		{
			CheckDownloadVersionList();
		}


		//=======================================================
		// 패치 파일 리스트를 비교 하고 다운로드 시작 
		//=======================================================	
		else if (CurrentState == eVersionManageState.eVersionManageState_CompareVersionList)
		{
			// The comparison and the first download batch happen in one frame.
			CompareVersionList();
			StartDownLoadAssetBundle();
		}


		//=======================================================
		// 리스트에 등록된 패치 파일을 다운 로드 한다
		//=======================================================	
		else if (CurrentState == eVersionManageState.eVersionManageState_DownloadAssetBundle)
		{
			// Runs every frame until CompleteLatestVersionList moves to CompletePatch.
			ProcessDownLoadAssetBundle();
		}

		//=======================================================
		// 패치 프로세스 완료 컨텐츠 루틴 호출  
		//=======================================================	
		else if (CurrentState == eVersionManageState.eVersionManageState_CompletePatch)
		{
			//AssetBundle Manager에게 패치 완료된 리스트를 전송
			MakeAssetbundleList();
			// Registration happens once, since ClearPatchData moves the state to EndPatch.
			ClearPatchData();
		}
		//=======================================================
		// 패치 프로세스 완료 시스템 패치를 큰단위로 끝났음을 처리  
		//=======================================================	
		else if (CurrentState == eVersionManageState.eVersionManageState_EndPatch)
		{
			// EndPatch is the final state; this flag is what GetIsCompletePatchProcess reports.
			IsCompletePatchProcess = true;
		}
	}

}
