/*
 * Central sound player. Registered clips live in a dictionary keyed by lower-case name, and each
 * play creates an instance of the SoundObject template carrying an AudioSource. Play2D and Play3D
 * queue a PlaySoundInfo in a request list. On each frame Update calls ApplyRequestSoundPlay, which
 * starts each queued sound and moves it to the matching play list, where the stop, pause and
 * resume calls find it by name (and position for 3D). Music goes through one pending clip,
 * RequestBGM, and one live playback, playBGM, which is placed relative to the main camera on every
 * frame. Clips not yet registered can be loaded from asset bundles and registered for later plays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

//Sound Manager 
[RequireComponent(typeof(GameObject))]
public class SoundMgr : MonoBehaviour
{
	/// <summary>
	/// Set in Awake only for a StaticMgr instance; otherwise the accessor fills it by searching the
	/// scene.
	/// </summary>
	private static SoundMgr s_instance = null;

	public bool DebugMessage = false;
	/// <summary>
	/// When true, Awake keeps this object across scene loads and registers it as the singleton.
	/// </summary>
	public bool StaticMgr = false;


	/// <summary>
	/// 사운드 등록용 방식으로 사용합니다
	/// 실제 리소스의 방식은 Resources/Sound/ComIstanceObject 씬 오브젝트 프리팹을
	/// 사용하게됩니다 
	/// </summary>
	public AudioClipInfo[] m_AudioClipInfos = null;
	//사운드   
	private ArrayList requst2DList = null;
	/// <summary>
	/// Request lists hold the sounds queued since the last Update. They are created in Start, so
	/// Play2D and Play3D need Start to have run first.
	/// </summary>
	private ArrayList request3DList = null;

	/// <summary>
	/// Play lists hold started sounds. Entries leave them only through the stop calls and
	/// ClearSoundAll. If an entry's object is destroyed some other way, the entry stays, but the
	/// lookups skip it because Unity reports its destroyed AudioSource as null.
	/// </summary>
	private ArrayList play2DList = null;
	private ArrayList play3DList = null;
	private ArrayList deletedList = null;

	/// <summary>
	/// RequestBGM is the clip waiting to start on the next Update; playBGM is the music playback
	/// currently held.
	/// </summary>
	private AudioClipInfo RequestBGM = null;
	private PlaySoundInfo playBGM = null;

	//인스턴스 오브젝트  
	private GameObject SoundObject = null;
	/// <summary>
	/// Camera whose position sets where the 2D and BGM sound objects are placed. While it is null,
	/// 2D sounds keep the given position and the music object is not moved.
	/// </summary>
	public GameObject pMainCamera = null;

	/*
	   2d Sound의 거리값 
	   캐받는 시야가( 18 ~ 22 ) 
	 */
	public float DefaultCameraSoundDist_SND = 2.0f;
	/// <summary>
	/// Offsets subtracted from the camera's z for 2D sounds and for music. ApplyRequestSoundPlay
	/// raises either one to 1 when it is set lower.
	/// </summary>
	public float DefaultCameraSoundDist_BGM = 30.0f;

	/// <summary>
	/// Volumes are copied into AudioSource.volume when a sound starts, so a later change does not
	/// affect sounds already playing. The exception is music, whose volume ApplyRequestSoundPlay
	/// sets again on every frame while a camera is set.
	/// </summary>
	[SerializeField]
	public float m_fSound2dVolume = 1f;  // 2D 사운드볼륨
	[SerializeField]
	public float m_fSound3dVolume = 1f;  // 3D 사운드볼륨

	[SerializeField]
	public float m_fSoundBGMVolume = 1f;  // BGM 사운드볼륨

	//사운드 저장 컨테이너  
	private Dictionary<string, AudioClipInfo> m_mapAudioClipContainer = new Dictionary<string, AudioClipInfo>();

	/// <summary>
	/// When false, PlayBGM and BindBGM return at once.
	/// </summary>
	public bool IsActiveBMGPlay = true; //배경음이 플레이 하냐

	/// <summary>
	/// Skill sound IDs added through AddSkillSoundID; each key equals its value, so the dictionary
	/// is used as a set.
	/// </summary>
	private Dictionary<int, int> m_SkillSoundContainer = new Dictionary<int, int>();

	/// <summary>
	/// Loads the SoundObject template from Resources. Every play path instantiates it, so a failed
	/// load is logged here and later plays have no template to copy.
	/// </summary>
	void Awake()
	{
		//StaticMgr 으로 등록된 Mgr은 처음 생성되는 씬에 존재해야한다  
		if (StaticMgr == true) {
			DontDestroyOnLoad( gameObject );
			s_instance = this;
		}

		// 씬은 안에서 매니저가 소멸되지 않게 바꾸고, 클래스 자체가 언제든지 리소스를 로드해서 초기화할 수 있도록 경로 설정
		SoundObject = Resources.Load("Sound/SoundObject") as GameObject;
		if( null == SoundObject ) {
			Debug.LogError( "SoundMgr.Awake() null == SoundObject" );
		}
	}

	public AudioClipInfo GetBGMData()
	{
		return RequestBGM;
	}
   
	// Use this for initialization
	void Start()
	{
		// Creates the request and play lists, then registers the inspector clips under lower-case
		// names. Null entries and names already registered are skipped, so the first of two clips
		// with the same name wins. m_AudioClipInfos must be assigned, because its Length is read.
		requst2DList = new ArrayList();
		request3DList = new ArrayList();
		play2DList = new ArrayList();
		play3DList = new ArrayList();
		deletedList = new ArrayList();

		for( int i = 0; i < m_AudioClipInfos.Length; ++i ) {
			if( null == m_AudioClipInfos[i] )
				continue;
			// The name is lowered in the array element itself, so it matches lookups that lower
			// their input.
			m_AudioClipInfos[i].soundName = m_AudioClipInfos[i].soundName.ToLower();
			if( ConatinAudioClip( m_AudioClipInfos[i].soundName ))
				continue;
			AddAudioClip( m_AudioClipInfos[i].soundName, m_AudioClipInfos[i] );
		}

		if( DebugMessage )
			Util.DebugLog( "Sound Count : " + AudioClipCount() );
	}

	// Update is called once per frame
	void Update()
	{
		ApplyRequestSoundPlay();
		
		
	}

	/// <summary>
	/// 클래스 소멸시 모든 메모리를 정리해줍니다
	/// 주의할점은 리소스의 정리도 포함됩니다 로드했던 오디오 리소스가 소멸됩니다 
	/// </summary>
	void OnApplicationQuit()
	{
		// Stops everything and drops the lists. CleanUpAudioClip then destroys the clip assets
		// themselves before the dictionary reference is released.
		ClearSoundAll();

		requst2DList = null;                                   
		request3DList = null;

		play2DList = null;
		play3DList = null;
		deletedList = null;

		CleanUpAudioClip();

		m_mapAudioClipContainer = null;

		s_instance = null;
	}
	/// <summary>
	/// 사운드 리소스를 등록합니다
	/// 등록하는 순간 메모리를 사용하기에 꼭 필요할 경우만 사용해야합니다 
	/// </summary>
	/// <param name="Name">불러오는 오디오 파일 이름 </param>
	/// <param name="Info">오디오 파일을 관리하는 인자 정보클래스</param> 
	public void AddAudioClip( string Name , AudioClipInfo Info )
	{
		// Dictionary.Add throws on a name already present, so callers check first. Names must be
		// lower-case, because GetAudioClipInfoFromName lowers its key before looking it up. Each
		// add also appends the name to SoundClipInfoName.
		m_mapAudioClipContainer.Add( Name , Info );
		SoundClipInfoName.Add( Name );
	}

	/// <summary>
	/// 등록된 리소스의 갯수를  
	/// </summary>
	/// <returns>갯수</returns>
	public int AudioClipCount()
	{
		return m_mapAudioClipContainer.Count;
	}

	/// <summary>
	/// 로드된 리소스가 있는가?
	/// 사용용도 : 로드 할때 찾는 데이터가 있을시 다시 로드하지않고 사용하기위해
	/// 어차피 인자 검색시 null일 경우 새로로드하지만 처리시간이 길다면 보내는 용방식
	/// </summary>
	/// <param name="Name">이름</param>
	/// <returns>리소스 정보 </returns>
	public AudioClipInfo GetConatinAudioClip( string Name )
	{
		// The lookup is case-sensitive; GetAudioClipInfoFromName is the path that lowers the name
		// first.
		if( m_mapAudioClipContainer.ContainsKey( Name ) ) {
			return m_mapAudioClipContainer[Name] as AudioClipInfo;
		}
		return null;
	}
	public bool ConatinAudioClip(string Name)
	{
		return m_mapAudioClipContainer.ContainsKey(Name);
	}


	/// <summary>
	/// 리소스 정보중에 audioClip을 소멸시킵니다 
	/// </summary>
	public void CleanUpAudioClip()
	{
		//현재 실행중인 사운드 정지 
		ClearSoundAll();

		//리소스 제거 
		foreach( KeyValuePair<string , AudioClipInfo> pair in m_mapAudioClipContainer ) {
			// DestroyImmediate with allowDestroyingAssets set to true destroys the clip asset, not
			// just the reference, so the clip cannot play again until it is loaded again.
			AudioClipInfo info = pair.Value as AudioClipInfo;
			if( null != info ) {
				DestroyImmediate( info.audioClip, true );
			}
		}

		m_mapAudioClipContainer.Clear(); 
		
		SoundClipInfoName.Clear();
	}

	/// <summary>
	/// Registered names in order of registration, kept in step with the dictionary by AddAudioClip
	/// and CleanUpAudioClip.
	/// </summary>
	public List<string> SoundClipInfoName = new List<string>();
	/// <summary>
	/// 모든 사운드를 종류를 막론하고 정지 시킵니다 
	/// </summary>
	public void ClearSoundAll()
	{
		// Stopping first clears the play lists and normally playBGM. The loops below then destroy
		// the objects of queued requests that never started and of any entries left over.
		Stop2D();
		Stop3D();
		StopBGM();


		if( null != requst2DList ) {
			foreach( PlaySoundInfo info in requst2DList ) {
				if( null == info )
					continue;
				DestorySoundPlayInfo( info );
			}
			requst2DList.Clear();
		}

		if( null != request3DList ) {
			foreach( PlaySoundInfo info in request3DList ) {
				if( null == info )
					continue;
				DestorySoundPlayInfo( info );
			}
			request3DList.Clear();
		}

		if( null != play2DList ) {
			foreach( PlaySoundInfo info in play2DList ) {
				if( null == info )
					continue;
				DestorySoundPlayInfo( info );
			}
			play2DList.Clear();
		}

		if( null != play3DList ) {
			foreach( PlaySoundInfo info in play3DList ) {
				if( null == info )
					continue;
				DestorySoundPlayInfo( info );
			}
			play3DList.Clear();
		}

		if( null != deletedList ) {
			foreach( PlaySoundInfo info in deletedList ) {
				if( null == info )
					continue;
				DestorySoundPlayInfo( info );
			}
			deletedList.Clear();
		}

		if( null != playBGM ) {
			DestorySoundPlayInfo( playBGM );
		}
	}


	/// <summary>
	/// Returns the registered instance or the first SoundMgr found in the scene. Unlike the prefab
	/// managers it creates none, so callers can get null.
	/// </summary>
	public static SoundMgr instance
	{
		get {
			if( null == s_instance ) {
				s_instance = FindObjectOfType( typeof( SoundMgr ) ) as SoundMgr;

				if( null == s_instance ) {
					Util.DebugLog( "Fail to get Manager Instance" );
				}
			}

			return s_instance;
		}
	}

	/// <summary>
	/// Reports whether a static reference is set, without searching the scene as the accessor does.
	/// </summary>
	public static bool IsActiveSingleton()
	{
		if( s_instance == null ) {
			return false;
		}
		else {
			return true;
		}

	}


	/// <summary>
	/// 사운드 리소스 이름을 통해
	/// 사운드 리소스 정보를 가져옵니다
	/// </summary>
	/// <param name="name"></param>
	/// <returns></returns>
	private AudioClipInfo GetAudioClipInfoFromName( string name )
	{
		// Returns null for an unregistered name; Play2D, BindBGM and PlayBGM then try loading the
		// clip from an asset bundle.
		string keyName = name.ToLower();
		AudioClipInfo clip = GetConatinAudioClip( keyName );
		if( clip != null )
			return clip;
      
		if( DebugMessage )
			Util.DebugLog( "SoundMgr.GetAudioClipInfoFromName()Not Allow KeyName" + name );
      
		return null;
	}

	
	/// <summary>
	/// 사운드 플레이를 요청합니다
	/// 각 리스트에 사운드 정보를 넣으면서 사운드 오브젝트를 생성합니다
	/// 생성된 오브젝트는 알아서 사라집니다
	/// </summary>
	private void ApplyRequestSoundPlay()
	{
		// Clamps the camera distances, starts all queued 2D and 3D sounds and moves them to their
		// play lists, starts any pending music, then updates the music object. The music is placed
		// at the camera position with z lowered by DefaultCameraSoundDist_BGM, so a camera at z 10
		// with distance 30 puts it at z -20. Its volume is 0 while BGM is disabled.
		if( DefaultCameraSoundDist_SND < 1f )
			DefaultCameraSoundDist_SND = 1f;

		if( DefaultCameraSoundDist_BGM < 1f )
			DefaultCameraSoundDist_BGM = 1f;

		if( null != requst2DList && requst2DList.Count != 0 ) {
			requst2DList.TrimToSize();

			foreach( PlaySoundInfo playSoundInfo in requst2DList ) {

				Play2DNow( playSoundInfo );
			}

			// Requests are moved even when Play2DNow skipped them, for example a unique sound
			// whose clip was not ready, so they sit in the play list without playing.
			play2DList.AddRange( requst2DList );

			requst2DList.Clear();

			if( DebugMessage )
				Util.DebugLog( "play2DList Count " + play2DList.Count );
		}

		if( null != request3DList && request3DList.Count != 0 ) {
			request3DList.TrimToSize();

			foreach( PlaySoundInfo playSoundInfo in request3DList ) {
				Play3DNow( playSoundInfo );
			}

			play3DList.AddRange( request3DList );

			request3DList.Clear();

			if( DebugMessage )
				Util.DebugLog( "play3DList Count " + play3DList.Count );
		}


		// Only the last PlayBGM request made before this Update starts; earlier ones were
		// overwritten.
		if( null != RequestBGM ) {
			PlayBGMNow( RequestBGM );
			RequestBGM = null;
		}

		if( null != playBGM && null != pMainCamera ) {
			Vector3 CameraPosition = pMainCamera.transform.position;

			if( false == bIsEnableBGM )
				playBGM.audioSource.volume = 0;
			else
				playBGM.audioSource.volume = m_fSoundBGMVolume;
			
			CameraPosition.z = CameraPosition.z - DefaultCameraSoundDist_BGM;
			playBGM.audioSource.transform.localPosition = CameraPosition;
		}

	}

	public float Sound2dVolume
	{
		get {
			return m_fSound2dVolume;
		}
		set {
			m_fSound2dVolume = value;
		}
	}

	public float Sound3dVolume
	{
		get {
			return m_fSound3dVolume;
		}
		set {
			m_fSound3dVolume = value;
		}
	}

	public float SoundBGMVolume
	{
		get {
			return m_fSoundBGMVolume;
		}
		set {
			m_fSoundBGMVolume = value;
		}
	}


	/// <summary>
	/// Adds the ID once and ignores duplicates. LoadSoundClipList merges the set into its load list
	/// only when that list already holds at least one ID and the bundle is ready. The set lasts
	/// until ReleaseSkillSoundID.
	/// </summary>
	public void AddSkillSoundID(int nSkillSoundID)
	{
		if( false == m_SkillSoundContainer.ContainsKey( nSkillSoundID ) ) {
			m_SkillSoundContainer.Add(nSkillSoundID, nSkillSoundID);
		}
	}

	public void ApplySkillSoundID()
	{
		foreach( KeyValuePair<int, int> pair in m_SkillSoundContainer ) {
			AddLoadSoundID(pair.Value);
		}
	}

	public void ReleaseSkillSoundID()
	{
		m_SkillSoundContainer.Clear();
	}

	/// <summary>
	/// Queues a sound ID for LoadSoundClipList; the dictionary is used as a set.
	/// </summary>
	public void AddLoadSoundID(int nSoundID)
	{
		if( false == m_LoadSoundIDList.ContainsKey( nSoundID ) ) {
			m_LoadSoundIDList.Add(nSoundID, nSoundID);
		}
	}

	/// <summary>
	/// Loads the clip of every queued sound ID from the 2D sound bundle and registers it, then
	/// empties the queue and asks the bundle manager to drop the bundle. With nothing queued it
	/// returns before any check. If the bundle is missing, failed or still loading, the queue is
	/// discarded without loading, so those IDs must be queued again.
	/// </summary>
	public void LoadSoundClipList()
	{
		if (m_LoadSoundIDList.Count <= 0)
			return;
		
		AssetBundleManager.SDynamicAssetBundleFile pAsset = AssetBundleManager.instance.FindAssetBundle(SND2DAssetName);
		if (null == pAsset)		{
			Debug.LogError("Sound AssetBundle Not Found..........");
			m_LoadSoundIDList.Clear();
			return;
		}

		
		if (true == pAsset.bLoadingFailed) {
			pAsset = null;
			m_LoadSoundIDList.Clear();
			return;
		}
		if (false == pAsset.IsComplete) {
			pAsset = null;
			m_LoadSoundIDList.Clear();
			return;
		}

		// Skill IDs are merged only here, after the bundle checks, so they are skipped whenever
		// the queue was empty or the bundle was not ready.
		ApplySkillSoundID();

		foreach (KeyValuePair<int, int> pair in m_LoadSoundIDList) {
			Sound_BaseData pSound_BaseData = Sound_BaseDataManager.instance.FindSoundData(pair.Value);
			if (pSound_BaseData != null) {
				LoadSoundClip(pAsset, pSound_BaseData);
			}
		}
		m_LoadSoundIDList.Clear();
		AssetBundleManager.instance.DeleteAssetBundleList(pAsset.AssetBundleName);
	}

	/// <summary>
	/// Builds the asset path from SoundFilePath, the Sound2D folder and the data's file name, but
	/// registers the clip under the lower-case PlaySoundName, so the two names can differ. A name
	/// that is already registered is left alone. The bundle comes from ABHandle when it is set,
	/// else from ABCache.
	/// </summary>
	private void LoadSoundClip(AssetBundleManager.SDynamicAssetBundleFile pSDynamicAssetBundleFile, Sound_BaseData pSound_BaseData)
	{
		if (null == pSDynamicAssetBundleFile || null == pSound_BaseData)
			return;
		string strSoundPath = SoundFilePath + "/Sound2D/" + pSound_BaseData.text_SoundName;
		string strName = pSound_BaseData.PlaySoundName;
		AudioClipInfo clip = GetAudioClipInfoFromName(strName.ToLower());
		if (null == clip) {
			AssetBundle pHandle = null;
			if (null == pSDynamicAssetBundleFile.ABHandle) {
				if (null != pSDynamicAssetBundleFile.ABCache)
					pHandle = pSDynamicAssetBundleFile.ABCache.assetBundle;
			}
			else
				pHandle = pSDynamicAssetBundleFile.ABHandle.assetBundle;

			if (null != pHandle) {
				// A missing asset loads as null, and nothing is registered.
				UnityEngine.Object mObject = pHandle.Load(strSoundPath);
				AudioClip audioClipSound = (AudioClip)mObject;
				if (null == audioClipSound)
					return;
				AudioClipInfo Info = new AudioClipInfo();
				Info.audioClip = audioClipSound;
				Info.soundName = strName.ToLower();
				Info.IsUnique = false;
				Info.Loop = false;
				AddAudioClip(Info.soundName, Info);
				if (DebugMessage) {
					Util.DebugLog("Load Sound 2D : " + Info.soundName);
				}
				clip = GetAudioClipInfoFromName(strName.ToLower());
				if (null == clip)
					return;
			}
		}
	}
   
	/// <summary>
	/// 재생 리스트에 넣어진 순간 리스트의 데이터를 인스턴스화 시킵니다
	/// 이후 재생합니다
	/// </summary>
	/// <param name="playSoundInfo"></param>
	private void Play2DNow( PlaySoundInfo playSoundInfo )
	{
		// For unique sounds, a source that is already playing or whose clip is not ready is
		// skipped. Every other sound starts at the current 2D volume.
		if( playSoundInfo.audioClipInfo.IsUnique == true )  // IsUnique = 유니크 , 즉 중복 재생시 플레이 하지 않는다 
		{
			if( playSoundInfo.audioSource.isPlaying == true ) // 이미 플레이 중인 사운드는 플레이 하지 않는다 
				return;

			if( playSoundInfo.audioSource.clip.isReadyToPlay == false ) // 준비되지 않은 사운드는 플레이 하지 않는다   
				return;
		}

		if( DebugMessage ) {
			Util.DebugLog( "SoundMgr Play 2D Sound File( " + playSoundInfo.audioSource.name + " )" );
		}

		playSoundInfo.audioSource.volume = this.Sound2dVolume;
		playSoundInfo.audioSource.Play();
	}

	/// <summary>
	/// 2D 사운드 플레이 요청시
	/// 리스트에 지정시켜 주는형식 
	/// ApplyRequestSoundPlay 참조하여 처리합니다 
	/// 
	/// 2D 사운드는 카메라 근처에서 항상 들리는 소리를 말합니다
	/// </summary>
	/// <param name="name">2D 사운드 파일 이름 </param>
	/// <param name="Pos">2D 사운드 위치 </param>
	public void Play2D( string name , Vector3 Pos , bool bCamPos , bool loop )
	{
		// Queues a 2D sound. It finds or loads the clip, refuses a unique sound already in the
		// play list, creates a SoundObject whose AudioSource is set up from the clip, positions it
		// and adds it to the request list. Nothing plays within this call; the next Update starts
		// it.
		if( false == bIsEnable2DSound )
			return;
		
		if( string.IsNullOrEmpty(name) ) {
			Debug.LogError( "SoundMgr do not allow empty string key" );
			return;
		}

		AudioClipInfo clip = GetAudioClipInfoFromName( name.ToLower() );

		// 지연 로딩 처리 시도
		if( null == clip ) {

			// On a miss, the clip is loaded from the 2D sound bundle by the given name. The first
			// loaded object is taken as the clip and registered with this call's loop flag, which
			// then applies to every later play of that name.
			List<UnityEngine.Object> ObjectData = AssetBundleManager.instance.LoadAssetBundleData(eASSETBUNDLETYPE.eASSETBUNDLETYPE_SOUND2D, name);
			if (null == ObjectData)
				return;
			if (ObjectData.Count <= 0)
				return;
				
			AudioClip audioClipSound = (AudioClip)ObjectData[0];
			if (null == audioClipSound)
			return;
			ObjectData.Clear();

			AudioClipInfo Info = new AudioClipInfo();
			Info.audioClip = audioClipSound;
			Info.soundName = name.ToLower();
			Info.IsUnique = false;
			Info.Loop = loop;
			AddAudioClip(Info.soundName, Info);

			if( DebugMessage ) {
				Util.DebugLog( "Load Sound 2D : " + Info.soundName );
			}

			clip = GetAudioClipInfoFromName( name.ToLower() );
			if( null == clip ) {
				Util.DebugLog( "SoundMgr not found sound file " + name );
				return;
			}
		}

		// Only sounds already moved to the play list count here; requests still queued this frame
		// are not checked.
		if( clip.IsUnique == true  && IsPlay2D( clip.soundName )) {  // 유니크는 플레이 가능한것들만 
			Util.DebugLog( "Ignore 2D Sound " + clip.soundName + " )" );
			return;
		}

		if( DebugMessage ) {
			Util.DebugLog( "SoundMgr Add 2D Sound File( " + clip.soundName + " )" );
		}

		PlaySoundInfo playSound = new PlaySoundInfo();

		GameObject SoundGameObject = UnityEngine.Object.Instantiate( SoundObject , Vector3.zero , Quaternion.identity ) as GameObject;
		if( null == SoundGameObject ) {
			Debug.LogError( "SoundMgr Create Failed Sound!-->" + clip.soundName );
			return;
		}
		// The object gets the name exactly as passed, not lower-cased.
		SoundGameObject.name = name;
		SoundGameObject.transform.localPosition = Vector3.zero;

		// 생성된 사운드 오브젝트에서 오디오소스 컴퍼넌트를 가져옴 
		AudioSource audioSource = SoundGameObject.GetComponent<AudioSource>();
		audioSource.playOnAwake = false;
		audioSource.loop = clip.Loop;
		audioSource.clip = clip.audioClip;

		//현재 사운드의 정보 인스턴스 
		AudioClipInfo Info1 = new AudioClipInfo();
		Info1.IsUnique = clip.IsUnique;
		Info1.audioClip = clip.audioClip;
		Info1.soundName = clip.soundName;
		Info1.Loop = clip.Loop;

		playSound.soundType = E_SOUND_TYPE.SOUND_2D;
		playSound.audioClipInfo = Info1;
		playSound.audioSource = audioSource;
		playSound.soundPosition = Pos;
		playSound.sound = SoundGameObject;

		// 캐릭 위치 고정시
		if( bCamPos == true ) {
			// With bCamPos the sound is placed at the camera position with z lowered by
			// DefaultCameraSoundDist_SND, so a camera at z 5 with distance 2 gives z 3. This path
			// also sets the current music to the 2D volume, which ApplyRequestSoundPlay replaces
			// with the BGM volume on the next Update. Without bCamPos, x and y come from Pos, and
			// only z is replaced with the camera-relative depth when a camera is set.
			if( null != pMainCamera ) {
				Vector3 CameraPosition = pMainCamera.transform.position;

				if( null != playBGM ) {
							playBGM.audioSource.volume = m_fSound2dVolume;
					Util.DebugLog( "playBGM.audioClipInfo.soundName = " + playBGM.audioClipInfo.soundName );
				}

						
				CameraPosition.z = CameraPosition.z - DefaultCameraSoundDist_SND;
				playSound.audioSource.transform.localPosition = CameraPosition;
			}
		}
		else
		{
			if (null != pMainCamera)
			{
				// 이펙트 소리들의 Z값을 셋팅해준다.
				Vector3 CameraPosition = pMainCamera.transform.position;
				playSound.soundPosition.z = CameraPosition.z - DefaultCameraSoundDist_SND;
			}
			playSound.audioSource.transform.localPosition = playSound.soundPosition;
		}


		//사운드 정보를 핸들링하기 위해
		SoundGameObject.SendMessage( "SetSoundClipInfo" , playSound );

		requst2DList.Add( playSound );

	}

	/// <summary>
	/// 2D사운드 검색시 사용합니다
	/// </summary>
	/// <param name="soundName">2D 사운드 파일 이름 </param>
	/// <returns>리스트 참조</returns>
	public bool IsPlay2D( string soundName )
	{
		if( soundName.Length <0 ) {
			Debug.LogError( "SoundMgr do not allow empty string key" );
			return false;
		}

		// Matches the lower-case name against started 2D sounds and skips entries whose
		// AudioSource is gone.
		string keyName = soundName.ToLower();

		foreach( PlaySoundInfo playSoundInfo in play2DList ) {
			if( null == playSoundInfo.audioClipInfo )
				continue;
		
			if( null == playSoundInfo.audioSource )
				continue;

			if( playSoundInfo.audioClipInfo.soundName == keyName )
				return true;
		}

		return false;
	}

	/// <summary>
	/// 재생된 2D 요청 리스트를 관리합니다
	/// </summary>
	/// <param name="soundName">2d 사운드 리소스 이름 </param>
	/// <returns>리스트</returns>
	private PlaySoundInfo GetPlay2D( string soundName )
	{
		if( soundName.Length < 0 ) {
			Debug.LogError( "SoundMgr do not allow empty string key" );
			return null;
		}

		// Returns the first started 2D playback with this name.
		string keyName = soundName.ToLower();

		foreach( PlaySoundInfo playSoundInfo in play2DList ) {
			if( playSoundInfo.audioClipInfo == null )
				continue;
		
			if( null == playSoundInfo.audioSource )
				continue;

			if( playSoundInfo.audioClipInfo.soundName == keyName )
				return playSoundInfo;
		}

		return null;
	}

	/// <summary>
	/// 현재 재생중인 2D사운드 정보를 검색합니다 
	/// 있을시 정지 후 리스트에서 제거 합니다 
	/// 인스턴스되었던 오브젝트도 제거됩니다
	/// </summary>
	/// <param name="soundName">2d 사운드 리소스 이름 </param>
	public void Stop2D( string soundName )
	{
		if( soundName.Length < 0 ) {
			Debug.LogError( "SoundMgr do not allow empty string key" );
			return;
		}

		// Only the first match is stopped, removed and destroyed, so with three copies of a sound
		// playing, three calls are needed to stop them all.
		PlaySoundInfo playSoundInfo = GetPlay2D( soundName );

		if( null == playSoundInfo ) {
			if( DebugMessage ) {
				Util.DebugLog( "SoundMgr.Stop2D() not found sound " + soundName );
			}
			return;
		}

		playSoundInfo.audioSource.Stop();
		play2DList.Remove( playSoundInfo );

		DestorySoundPlayInfo( playSoundInfo );
	}
	/// <summary>
	/// 현재 재생중인 모든 2D 사운드 목록을 제거합니다 
	/// </summary>
	public void Stop2D()
	{
		if( null == play2DList )
			return;

		// Entries whose source is gone are skipped here, but the Clear below still removes them.
		foreach( PlaySoundInfo playSoundInfo in play2DList ) {
			if( null == playSoundInfo.audioSource )
				continue;

			playSoundInfo.audioSource.Stop();
			DestorySoundPlayInfo( playSoundInfo );
		}

		play2DList.Clear();
	}

	/// <summary>
	/// 현재 재생중인 2D사운드 정보를 검색합니다 
	/// 있을시 일시정지 합니다 
	/// </summary>
	/// <param name="soundName">2d 사운드 리소스 이름 </param>
	public void Pause2D( string soundName )
	{
		PlaySoundInfo playSoundInfo = GetPlay2D( soundName );

		if( null == playSoundInfo ) {
			if( DebugMessage ) {
				Util.DebugLog( "SoundMgr.Pause2D() soundName is valid value " + soundName );
			}

			return;
		}

		if( null == playSoundInfo.audioSource ) {
			if( DebugMessage ) {
				Util.DebugLog( "SoundMgr.Pause2D() null == playSoundInfo.audioSource " );
			}
			return;
		}

		playSoundInfo.audioSource.Pause();
	}

	/// <summary>
	/// 현재 재생중인 모든 2D 사운드 목록을 일시정지합니다     
	/// </summary>
	public void Pause2D()
	{
		if( null == play2DList )
			return;

		foreach( PlaySoundInfo playSoundInfo in play2DList ) {
			if( null == playSoundInfo.audioSource )
				continue;

			if( playSoundInfo.audioSource.isPlaying ) {
				playSoundInfo.audioSource.Pause();
			}
		}
	}



	/// <summary>
	/// 현재 재생중인 2D사운드 정보를 검색합니다 
	/// 있을시 재생 합니다 
	/// </summary>
	/// <param name="soundName">2d 사운드 리소스 이름 </param>
	public void Resume2D( string soundName )
	{
		PlaySoundInfo playSoundInfo = GetPlay2D( soundName );

		if( null == playSoundInfo ) {
			if( DebugMessage ) {
				Util.DebugLog( "SoundMgr.Resume2D() soundName is valid value " + soundName );
			}
			return;
		}

		if( null == playSoundInfo.audioSource ) {
			if( DebugMessage ) {
				Util.DebugLog( "SoundMgr.Resume2D() null == playSoundInfo.audioSource " );
			}
			return;
		}

		if( playSoundInfo.audioSource.isPlaying ) {
			if( DebugMessage ) {
				Util.DebugLog( "SoundMgr.Resume2D() sound is play alreay " );
			}
			return;
		}

		playSoundInfo.audioSource.Play();
	}

	/// <summary>
	/// 현재 재생중인 2D사운드 정보를 검색하여   정지되어있는 모든목록을 재생합니다    
	/// </summary>
	public void Resume2D()
	{
		if( null == play2DList )
			return;

		foreach( PlaySoundInfo playSoundInfo in play2DList ) {
			if( null == playSoundInfo.audioSource )
				continue;

			if( playSoundInfo.audioSource.isPlaying == false ) {
				playSoundInfo.audioSource.Play();
			}
		}
	}

	/// <summary>
	/// 리스트에 넣어진 3D 사운드 데이터를 인스턴스화 시킵니다
	/// 이후 플레이 시킵니다
	/// </summary>
	/// <param name="playSoundInfo"></param>
	private void Play3DNow( PlaySoundInfo playSoundInfo )
	{
		//이전 단에 넣으면서 널체크가 되어있으므로 패스함 
		if( null == playSoundInfo )
			Debug.LogError( "SoundMgr not found sound file " + playSoundInfo.audioSource.name );

		if( playSoundInfo.audioClipInfo.IsUnique == true ) {
			if( playSoundInfo.audioSource.isPlaying == true ) //플레이중이면 플레이 패스
				return;

			if( playSoundInfo.audioSource.clip.isReadyToPlay == false ) //플레이 준비가 되어있지 않다
				return;
		}

		if( DebugMessage ) {
			Util.DebugLog( "SoundMgr Play 3D Sound File( " + playSoundInfo.audioSource.name + " )" );

		}
		// PlayClipAtPoint creates its own temporary source at soundPosition with the 3D volume;
		// the spawned object's AudioSource only supplies the clip.
		AudioSource.PlayClipAtPoint( playSoundInfo.audioSource.clip , playSoundInfo.soundPosition , Sound3dVolume );
	}

	/// <summary>
	/// 3D 사운드 플레이를 요청하면
	/// 위치값 리스트에 해당요청리스트에 데이터 입력시킵니다 
	/// 3D 사운드의 특성은 주인공 기준으로도 소리가 전달됩니다 
	/// 
	/// 다른 3D사운드와 혼동 될수 있으므로 가능한 개발단계에서 2D에 사운드로 사용합니다
	/// </summary>
	/// <param name="requsetSoundInfo">3D 사운드 요청 정보</param>
	public void Play3D( RequsetSoundInfo requsetSoundInfo )
	{
		if( requsetSoundInfo.soundName.Length < 0 ) {
			Debug.LogError( "SoundMgr do not allow empty string key" );
			return;
		}

		if( requsetSoundInfo.soundName.Length < 0 ) {
			Debug.LogError( "SoundMgr do not allow empty string key" );
			return;
		}

		// Unlike Play2D, an unregistered 3D name is not loaded from a bundle; it is logged as an
		// error and nothing is queued.
		AudioClipInfo clip = GetAudioClipInfoFromName( requsetSoundInfo.soundName.ToLower() );

		if( null == clip ) {
			Debug.LogError( "SoundMgr not found sound file " + requsetSoundInfo.soundName );
			return;
		}

		// A unique sound is refused only when the same name is already in the play list at the
		// same position.
		if( clip.IsUnique == true  && IsPlay3D( requsetSoundInfo )) {
			Util.DebugLog( "Ignore 3D Sound " + clip.soundName + " )" );
			return;
		}

		if( DebugMessage ) {
			Util.DebugLog( "SoundMgr Add 3D Sound File( " + requsetSoundInfo.soundName + " )" );
		}

		GameObject SoundGameObject = UnityEngine.Object.Instantiate( SoundObject , Vector3.zero , Quaternion.identity ) as GameObject;
		// The object takes this manager's name, not the sound's.
		SoundGameObject.name = this.name;

		SoundGameObject.transform.localPosition = Vector3.zero;

		AudioSource audioSource = SoundGameObject.GetComponent<AudioSource>();

		audioSource.playOnAwake = false;
		audioSource.clip = clip.audioClip;

		AudioClipInfo Info1 = new AudioClipInfo();
		Info1.IsUnique = clip.IsUnique;
		Info1.audioClip = clip.audioClip;
		Info1.soundName = clip.soundName;
		Info1.Loop = clip.Loop;

		PlaySoundInfo playSound = new PlaySoundInfo();
		playSound.soundType = E_SOUND_TYPE.SOUND_3D;
		playSound.audioClipInfo = Info1;
		playSound.audioSource = audioSource;
		playSound.soundPosition = requsetSoundInfo.soundPosition;
		playSound.sound = SoundGameObject;

		// SendMessage passes the playback info to a SetSoundClipInfo receiver on the spawned
		// object; with the default option, Unity logs an error when no receiver exists.
		SoundGameObject.SendMessage( "SetSoundClipInfo" , playSound );

		request3DList.Add( playSound );
	}

	/// <summary>
	/// 3D 사운드 검색을 가능하게 합니다
	/// </summary>
	/// <param name="requsetSoundInfo">3D 사운드 요청시 3D사운드에 대한 정보 </param>
	/// <returns>리스트</returns>
	public bool IsPlay3D( RequsetSoundInfo requsetSoundInfo )
	{
		if( null == play3DList )
			return false;

		if( requsetSoundInfo.soundName.Length < 0 ) {
			Debug.LogError( "SoundMgr do not allow empty string key" );
			return false;
		}

		// Name and position must both match. Vector3 == accepts very small differences, so
		// positions almost equal still count as the same.
		string keyName = requsetSoundInfo.soundName.ToLower();

		foreach( PlaySoundInfo playSoundInfo in play3DList ) {
			if( null == playSoundInfo.audioClipInfo )
				continue;

			if( (playSoundInfo.audioClipInfo.soundName == keyName) && (playSoundInfo.soundPosition == requsetSoundInfo.soundPosition) )
				return true;
		}

		return false;
	}

	/// <summary>
	/// 재생된 3D 요청 리스트를 관리합니다
	/// </summary>
	/// <param name="requsetSoundInfo">3d 사운드 요청 정보 </param>
	/// <returns>리스트</returns>
	private PlaySoundInfo GetPlay3D( RequsetSoundInfo requsetSoundInfo )
	{
		if( requsetSoundInfo.soundName.Length < 0 ) {
			Debug.LogError( "SoundMgr do not allow empty string key" );
			return null;
		}

		string keyName = requsetSoundInfo.soundName.ToLower();

		foreach( PlaySoundInfo playSoundInfo in play3DList ) {
			if( null == playSoundInfo.audioSource )
				continue;

			if( (playSoundInfo.audioClipInfo.soundName == keyName) && (playSoundInfo.soundPosition == requsetSoundInfo.soundPosition) )
				return playSoundInfo;
		}

		return null;
	}

	public void Stop3D( RequsetSoundInfo requsetSoundInfo )
	{
		if( requsetSoundInfo.soundName.Length < 0 ) {
			Debug.LogError( "SoundMgr do not allow empty string key" );
			return;
		}

		// Stops and removes the first playback that matches name and position, then destroys its
		// object.
		PlaySoundInfo playSoundInfo = GetPlay3D( requsetSoundInfo );

		if( null == playSoundInfo ) {
			if( DebugMessage ) {
				Util.DebugLog( "SoundMgr.Stop3D() not found sound " + requsetSoundInfo.soundName );
			}
			return;
		}

		if( null == playSoundInfo.audioSource ) {
			if( DebugMessage ) {
				Util.DebugLog( "null == playSoundInfo.audioSource" );
			}
			return;
		}

		playSoundInfo.audioSource.Stop();
		play3DList.Remove( playSoundInfo );


		DestorySoundPlayInfo( playSoundInfo );
	}
	/// <summary>
	/// 현재 재생중인 모든 3D 사운드 목록을 제거합니다 
	/// </summary>
	public void Stop3D()
	{
		if( null == play3DList )
			return;

		foreach( PlaySoundInfo playSoundInfo in play3DList ) {
			if( null == playSoundInfo.audioSource )
				continue;

			playSoundInfo.audioSource.Stop();
			DestorySoundPlayInfo( playSoundInfo );
		}

		play3DList.Clear();
	}


	public	void Pause3D( RequsetSoundInfo requsetSoundInfo )
	{
		PlaySoundInfo playSoundInfo = GetPlay3D( requsetSoundInfo );

		if( null == playSoundInfo ) {
			if( DebugMessage ) {
				Util.DebugLog( "SoundMgr.Pause3D() soundName is valid value " + requsetSoundInfo.soundName );
			}
			return;
		}

		if( null == playSoundInfo.audioSource ) {
			if( DebugMessage ) {
				Util.DebugLog( "null == playSoundInfo.audioSource" );
			}
			return;
		}

		playSoundInfo.audioSource.Pause();
	}

	/// <summary>
	/// 현재 재생중인 모든 3D 사운드 목록을 일시정지합니다 
	/// </summary>
	public void Pause3D()
	{
		if( null == play3DList )
			return;

		foreach( PlaySoundInfo playSoundInfo in play3DList ) {
			if( null == playSoundInfo.audioSource )
				continue;

			if( playSoundInfo.audioSource.isPlaying ) {
				playSoundInfo.audioSource.Pause();
			}
		}
	}

	/// <summary>
	/// 3D사운드 정보를 가져와 다시 재생합니다
	/// </summary>
	/// <param name="requsetSoundInfo"></param>
	public void Resume3D( RequsetSoundInfo requsetSoundInfo )
	{
		PlaySoundInfo playSoundInfo = GetPlay3D( requsetSoundInfo );

		if( null == playSoundInfo ) {
			if( DebugMessage ) {
				Util.DebugLog( "SoundMgr.Resume3D() soundName is valid value " + requsetSoundInfo.soundName );
			}
			return;
		}

		if( null == playSoundInfo.audioSource ) {
			if( DebugMessage ) {
				Util.DebugLog( "null == playSoundInfo.audioSource" );
			}
			return;
		}

		if( playSoundInfo.audioSource.isPlaying == true ) {
			if( DebugMessage ) {
				Util.DebugLog( "SoundMgr.Resume3D() sound is play already " + requsetSoundInfo.soundName );
			}
			return;
		}

		playSoundInfo.audioSource.Play();
	}

	/// <summary>
	/// 현재 일시정지된 모든 3D 사운드 목록을 검색하여 재생합니다 
	/// </summary>
	public void Resume3D()
	{
		foreach( PlaySoundInfo playSoundInfo in play3DList ) {
			if( null == playSoundInfo.audioSource )
				continue;

			if( playSoundInfo.audioSource.isPlaying == false ) {
				playSoundInfo.audioSource.Play();
			}
		}
	}


	/// <summary>
	///  AudioClip정보를  리스트에 넣으면서 
	///  게임 오브젝트를 생성하여 
	///  BGM 재생 합니다 
	/// </summary>
	/// <param name="audioClipInfo"></param>
	private void PlayBGMNow( AudioClipInfo audioClipInfo )
	{
		if( DebugMessage ) {
			Util.DebugLog( "SoundMgr Play BGM Sound File( " + audioClipInfo.soundName + " )" );
		}

		// The previous music is stopped and its object destroyed before the new one starts, so
		// playBGM refers only to the newest playback.
		this.StopBGM();

		GameObject SoundGameObject = UnityEngine.Object.Instantiate( SoundObject , Vector3.zero , Quaternion.identity ) as GameObject;
		SoundGameObject.name = audioClipInfo.soundName;
		SoundGameObject.transform.localPosition = Vector3.zero;

		// 생성된 사운드 오브젝트에서 오디오소스 컴퍼넌트를 가져옴 
		AudioSource audioSource = SoundGameObject.GetComponent<AudioSource>();

		audioSource.playOnAwake = false;
		audioSource.clip = audioClipInfo.audioClip;
		// Music always loops, whatever Loop value the registered clip has.
		audioSource.loop = true;

		AudioClipInfo Info1 = new AudioClipInfo();
		Info1.IsUnique = audioClipInfo.IsUnique;
		Info1.audioClip = audioClipInfo.audioClip;
		Info1.soundName = audioClipInfo.soundName;
		Info1.Loop = true;

		PlaySoundInfo playSound = new PlaySoundInfo();
		playSound.soundType = E_SOUND_TYPE.SOUND_BGM;
		playSound.audioClipInfo = Info1;
		playSound.audioSource = audioSource;
		playSound.soundPosition = Vector3.zero;
		playSound.sound = SoundGameObject;

		// Starts at the 2D volume. When a camera is set, ApplyRequestSoundPlay switches it to the
		// BGM volume (or 0 when BGM is disabled) right after this call in the same frame.
		playSound.audioSource.volume = this.Sound2dVolume;
		playSound.audioSource.Play();

		SoundGameObject.SendMessage( "SetSoundClipInfo" , playSound );

		//재생 리스트 지정 
		playBGM = playSound;

	}

	/// <summary>
	/// 배경음을 요청합니다
	/// ApplyRequestSoundPlay()참조
	/// 배경음은 우선 1개만 가능한 인스턴스로 사용합니다
	/// </summary>
	/// <param name="BGMName">bgm 사운드 파일 이름 </param>
	/// 
	private string SoundFilePath = "Assets/AssetBundleData/Sound";
	/// <summary>
	/// Name of the asset bundle from which LoadSoundClipList reads 2D clips.
	/// </summary>
	private string SND2DAssetName = "Sound2D";

	/// <summary>
	/// IDs queued by AddLoadSoundID; LoadSoundClipList uses them or discards them.
	/// </summary>
	private Dictionary<int, int> m_LoadSoundIDList = new Dictionary<int, int>();

	/// <summary>
	/// Registers a music clip, loading it from the BGM bundle when it is not yet known, without
	/// requesting playback. The loaded entry gets Loop false, which does not matter because
	/// PlayBGMNow always loops music.
	/// </summary>
	public void BindBGM(string BGMName)
	{
		if( false == IsActiveBMGPlay )
			return;

		if( BGMName.Length < 0 ) {
			Debug.LogError( "SoundMgr do not allow empty string key" );
			return;
		}

		AudioClipInfo clip = GetAudioClipInfoFromName( BGMName.ToLower() );

		// 지연 로딩 처리 시도
		if( null == clip ) {


			List<UnityEngine.Object> ObjectData = AssetBundleManager.instance.LoadAssetBundleData(eASSETBUNDLETYPE.eASSETBUNDLETYPE_BGM, BGMName);
			if (null == ObjectData)
				return;
			if (ObjectData.Count <= 0)
				return;

			AudioClip audioClipSound = (AudioClip)ObjectData[0];
			if (null == audioClipSound)
				return;
			ObjectData.Clear();

			AudioClipInfo Info = new AudioClipInfo();
			Info.audioClip = audioClipSound;
			Info.soundName = BGMName.ToLower();
			Info.IsUnique = false;
			Info.Loop = false;
			AddAudioClip(Info.soundName, Info);

			clip = GetAudioClipInfoFromName( BGMName.ToLower() );
			if( null == clip )
				return;
		}
	}


	public void PlayBGM( string BGMName )
	{
		if( false == IsActiveBMGPlay )
			return;

		if( BGMName.Length < 0 ) {
			Debug.LogError( "SoundMgr do not allow empty string key" );
			return;
		}

		AudioClipInfo clip = GetAudioClipInfoFromName( BGMName.ToLower() );

		// 지연 로딩 처리 시도
		if( null == clip ) {


			List<UnityEngine.Object> ObjectData = AssetBundleManager.instance.LoadAssetBundleData(eASSETBUNDLETYPE.eASSETBUNDLETYPE_BGM, BGMName);
			if (null == ObjectData)
				return;
			if (ObjectData.Count <= 0)
				return;

			AudioClip audioClipSound = (AudioClip)ObjectData[0];
			if (null == audioClipSound)
				return;
			ObjectData.Clear();

			AudioClipInfo Info = new AudioClipInfo();
			Info.audioClip = audioClipSound;
			Info.soundName = BGMName.ToLower();
			Info.IsUnique = false;
			Info.Loop = false;
			AddAudioClip(Info.soundName, Info);

			clip = GetAudioClipInfoFromName( BGMName.ToLower() );
			if( null == clip )
				return;
		}
		// The clip becomes the pending request and replaces any request not yet started; the
		// replacement is logged only when DebugMessage is on.
		if( null != RequestBGM && DebugMessage )
			Util.DebugLog( "BGM Is not play " + BGMName );
		RequestBGM = clip;
	}
	/// <summary>
	/// BGM 재생중인가?
	/// </summary>
	/// <param name="soundName"></param>
	/// <returns></returns>
	public bool IsPlayBGM( string soundName )
	{
		if( soundName.Length <0 ) {
			Debug.LogError( "SoundMgr do not allow empty string key" );
			return false;
		}

		if( null == playBGM )
			return false;


		if( null == playBGM.audioSource )
			return false;

		// Compares with the AudioSource object's name, which PlayBGMNow sets to the registered
		// lower-case name, and lowers the argument, so the match ignores case.
		if( playBGM.audioSource.name.ToLower() == soundName.ToLower() )
			return true;

		return false;
	}


	/// <summary>
	/// 현재 Bgm 재생중인가?
	/// </summary>
	/// <returns></returns>
	public bool IsPlayBGM()
	{
		// True while a music playback is held, even when it is paused.
		if( null == playBGM )
			return false;

		return true;
	}

	/// <summary>
	/// BGM 사운드 정보를 검색합니다
	/// 있을시 정지시킵니다
	/// </summary>
	/// <param name="soundName">2d 사운드 리소스 이름 </param>
	public void StopBGM( string soundName )
	{
		if( soundName.Length <0 ) {
			Debug.LogError( "SoundMgr do not allow empty string key" );
			return;
		}

		if( null == playBGM ) {
			if( DebugMessage ) {
				Util.DebugLog( "SoundMgr.StopBGM() not found sound " + soundName );
			}
			return;
		}

		// Stops only when the name matches the current music, compared after lowering the
		// argument.
		if( playBGM.audioClipInfo.soundName != soundName.ToLower() ) {
			if( DebugMessage ) {
				Util.DebugLog( "SoundMgr.StopBGM() not match bgm file " + soundName );
			}
			return;
		}

		if( playBGM.audioSource == null )
			return;

		playBGM.audioSource.Stop();
		DestorySoundPlayInfo( playBGM );
		playBGM = null;
	}
	public void StopBGM()
	{
		if( null == playBGM ) {
			if( DebugMessage ) {
				Util.DebugLog( "SoundMgr.StopBGM() not found sound " );
			}
			return;
		}

		if( playBGM.audioSource == null )
			return;

		if( null == playBGM.audioSource )
			return;

		playBGM.audioSource.Stop();
		DestorySoundPlayInfo( playBGM );
		playBGM = null;
	}

	/// <summary>
	/// 현재 재생중인 BGM 사운드를 검색하여 일시정지 합니다
	/// </summary>
	/// <param name="soundName">2d 사운드 리소스 이름 </param>
	public void PauseBGM( string soundName )
	{
		if( 0 >= this.name.Length ) {
			Debug.LogError( "SoundMgr.PauseBGM() soundName is valid value " + soundName );
			return;
		}

		if( null == playBGM ) {
			Debug.LogError( "SoundMgr.PauseBGM() no exist play bgm now " + soundName );
			return;
		}

		if( playBGM.audioSource.isPlaying == false ) {
			Util.DebugLog( "SoundMgr.PauseBGM() play bgm pause already " + soundName );
			return;
		}

		if( null == playBGM.audioSource )
			return;

		playBGM.audioSource.Pause();
	}

	/// <summary>
	/// 현재 재생중인  BGM 사운드를 검색하여 일시정지 합니다
	/// </summary>
	public void PauseBGM()
	{
		if( null == playBGM ) {
			Debug.LogError( "SoundMgr.PauseBGM() no exist play bgm now " );
			return;
		}

		if( playBGM.audioSource.isPlaying == false ) {
			Util.DebugLog( "SoundMgr.PauseBGM() play bgm pause already " );
			return;
		}

		if( null == playBGM.audioSource )
			return;

		playBGM.audioSource.Pause();
	}

	/// <summary>
	/// 현재 일시정되어있는 BGM 사운드를 검색하여 재생합니다
	/// </summary>
	/// <param name="soundName">2d 사운드 리소스 이름 </param>
	public void ResumeBGM( string soundName )
	{
		if( 0 >= this.name.Length ) {
			Debug.LogError( "SoundMgr.Resume() soundName is valid value " + soundName );
			return;
		}

		if( null == playBGM ) {
			if( DebugMessage ) {
				Util.DebugLog( "SoundMgr.Resume() no exist play bgm now " + soundName );
			}
			return;
		}

		if( null == playBGM.audioSource ) {
			Debug.LogError( "SoundMgr.Resume() no exist play bgm now " + soundName );
			return;
		}

		if( playBGM.audioSource.isPlaying ) {
			Util.DebugLog( "SoundMgr.PauseBGM() play bgm play already " + soundName );
			return;
		}

		if( null == playBGM.audioSource )
			return;

		playBGM.audioSource.Play();
	}

	/// <summary>
	/// 현재 일시정되어있는 BGM 사운드를 검색하여 재생합니다
	/// </summary>
	public void ResumeBGM()
	{
		if( null == playBGM ) {
			Debug.LogError( "SoundMgr.Resume() no exist play bgm now " );
			return;
		}

		if( null == playBGM.audioSource ) {
			Util.DebugLog( "null == playBGM.audioSource " );
			return;
		}

		if( playBGM.audioSource.isPlaying ) {
			Util.DebugLog( "SoundMgr.Resume() play bgm play already " );
			return;
		}

		if( null == playBGM.audioSource )
			return;

		playBGM.audioSource.Play();
	}


	/// <summary>
	/// 사운드 리퀘스트 정보 구조체를 이용해 
	/// 사운드 정보를 호출해줍니다
	/// </summary>
	/// <param name="requsetSoundInfo"></param>
	public void Play( RequsetSoundInfo requsetSoundInfo )
	{
		// Dispatches on eType; 2D requests from here never use camera placement or looping.
		switch( requsetSoundInfo.eType ) {
			case E_SOUND_TYPE.SOUND_2D:
				Play2D( requsetSoundInfo.soundName , requsetSoundInfo.soundPosition , false , false );
				break;
			case E_SOUND_TYPE.SOUND_3D:
				Play3D( requsetSoundInfo );
				break;
			case E_SOUND_TYPE.SOUND_BGM:
				PlayBGM( requsetSoundInfo.soundName );
				break;
			default:
				Debug.LogError( "SoundMgr.Play() requestSoundInfo Type is valid " + requsetSoundInfo.soundName + " " + requsetSoundInfo.soundPosition + " " + requsetSoundInfo.eType );
				break;
		}
	}

	/// <summary>
	/// For BGM the name is compared with the current music; the other kinds defer to IsPlay2D and
	/// IsPlay3D.
	/// </summary>
	public bool IsPlay( RequsetSoundInfo requsetSoundInfo )
	{
		switch( requsetSoundInfo.eType ) {
			case E_SOUND_TYPE.SOUND_2D:
				return IsPlay2D( requsetSoundInfo.soundName );
			case E_SOUND_TYPE.SOUND_3D:
				return IsPlay3D( requsetSoundInfo );
			case E_SOUND_TYPE.SOUND_BGM:
				return IsPlayBGM( requsetSoundInfo.soundName );
			default:
				Debug.LogError( "SoundMgr.IsPlay() requestSoundInfo Type is valid " + requsetSoundInfo.soundName + " " + requsetSoundInfo.soundPosition + " " + requsetSoundInfo.eType );
				break;
		}

		return false;
	}

	public void Stop( RequsetSoundInfo requsetSoundInfo )
	{
		switch( requsetSoundInfo.eType ) {
			case E_SOUND_TYPE.SOUND_2D:
				Stop2D( requsetSoundInfo.soundName );
				break;
			case E_SOUND_TYPE.SOUND_3D:
				Stop3D( requsetSoundInfo );
				break;
			case E_SOUND_TYPE.SOUND_BGM:
				StopBGM( requsetSoundInfo.soundName );
				break;
			default:
				Debug.LogError( "SoundMgr.Stop() requestSoundInfo Type is valid " + requsetSoundInfo.soundName + " " + requsetSoundInfo.soundPosition + " " + requsetSoundInfo.eType );
				break;
		}
	}

	/// <summary>
	/// Stops all three kinds but, unlike ClearSoundAll, leaves queued requests in place, so they
	/// still start on the next Update.
	/// </summary>
	public void Stop()
	{
		Stop2D();
		Stop3D();
		StopBGM();
	}

	public void Pause( RequsetSoundInfo requsetSoundInfo )
	{
		switch( requsetSoundInfo.eType ) {
			case E_SOUND_TYPE.SOUND_2D:
				Pause2D( requsetSoundInfo.soundName );
				break;
			case E_SOUND_TYPE.SOUND_3D:
				Pause3D( requsetSoundInfo );
				break;
			case E_SOUND_TYPE.SOUND_BGM:
				PauseBGM( requsetSoundInfo.soundName );
				break;
			default:
				Debug.LogError( "SoundMgr.Pause() requestSoundInfo Type is valid " + requsetSoundInfo.soundName + " " + requsetSoundInfo.soundPosition + " " + requsetSoundInfo.eType );
				break;
		}
	}

	/// <summary>
	/// PauseBGM logs an error when no music is held, so this call logs one in that case too.
	/// </summary>
	public void Pause()
	{
		Pause2D();
		Pause3D();
		PauseBGM();
	}

	public void Resume( RequsetSoundInfo requsetSoundInfo )
	{
		switch( requsetSoundInfo.eType ) {
			case E_SOUND_TYPE.SOUND_2D:
				Resume2D( requsetSoundInfo.soundName );
				break;
			case E_SOUND_TYPE.SOUND_3D:
				Resume3D( requsetSoundInfo );
				break;
			case E_SOUND_TYPE.SOUND_BGM:
				ResumeBGM( requsetSoundInfo.soundName );
				break;
			default:
				Debug.LogError( "SoundMgr.Resume() requestSoundInfo Type is valid " + requsetSoundInfo.soundName + " " + requsetSoundInfo.soundPosition + " " + requsetSoundInfo.eType );
				break;
		}
	}

	public void Resume()
	{
		Resume2D();
		Resume3D();
		ResumeBGM();
	}

	/// <summary>
	/// Destroys only the spawned GameObject, and Unity defers that to the end of the frame;
	/// removing the info from its list is up to the caller.
	/// </summary>
	private void DestorySoundPlayInfo( PlaySoundInfo info )
	{
		if( null == info )
			return;

		if( null == info.sound )
			return;

		Destroy( info.sound );
	}

	public bool IsEnable2DSound
	{
		get {
			return bIsEnable2DSound;
		}
		set {
			bIsEnable2DSound = value;
		}
	}

	public bool IsEnableBGM
	{
		get {
			return bIsEnableBGM;
		}
		set {
			bIsEnableBGM = value;
		}
	}


	/// <summary>
	/// Play2D returns at once while 2D sound is off. While BGM is off, the music keeps playing at
	/// volume 0.
	/// </summary>
	private bool bIsEnable2DSound = true;
	private bool bIsEnableBGM = true;	

	/// <summary>
	/// Plays a UI sound by data ID through EffectProcessManager at the camera's sound object. If a
	/// 2D sound with that name has already started, its object is destroyed first so the new one
	/// takes its place. The old entry stays in play2DList, and lookups skip it once the destroy
	/// takes effect.
	/// </summary>
	public void UISoundPlay(int index)
	{
		Sound_BaseData pSoundDataBase = Sound_BaseDataManager.instance.FindSoundData(index);

		GameObject Listner = ObjectMgr.instance.m_CameraCtrl.m_SoundObject;

		if (null != pSoundDataBase)
		{
			if (false == IsPlay2D(pSoundDataBase.PlaySoundName))
			{
				EffectProcessManager.instance.PlaySound(pSoundDataBase.int_SoundTID, 0.0f, Listner, false, 0.0f);
			}
			else
			{
				PlaySoundInfo soundInfo = GetPlay2D(pSoundDataBase.PlaySoundName);
				DestorySoundPlayInfo(soundInfo);
				EffectProcessManager.instance.PlaySound(pSoundDataBase.int_SoundTID, 0.0f, Listner, false, 0.0f);
			}
		}
	}
}
