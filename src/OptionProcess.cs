/*
 * Keeps the game's sound and device options in one persistent GameOptionData, reads and writes
 * them as a small binary file under the local asset path, and hands them to the option popups.
 * CreateEnvirSettingWindow opens the lobby popup in town zones and the HUD menu popup elsewhere,
 * and gives each a back-link to this object. Update adopts those popups from GUIMgr when it does
 * not hold them yet. It saves the file when a popup raises m_DestroyWindow and pushes the BGM and
 * ES flags to SoundMgr every frame.
 */
using UnityEngine;
using System;
using System.IO;

public class OptionProcess : MonoBehaviour
{
	/// <summary>
	/// Written as the first field of the file. On load, the stored value replaces it without any
	/// comparison.
	/// </summary>
	private const int OPTIONVERSION = 10000;
	public GameObject LinkPanel;

	public GameObject pEnvirPrefab;
	public GameObject pValvotoOptionPrefab;

	public GameObject pEnvirSettingGroup;
	public EnvirSettingWindow pEnvirSettingWindow;

	public GUILobbySettingPopup pGUILobbySettingPopup = null;
	public HUDMenuPopup pHUDMenuPopup = null;

	public GameObject pValvotoOptionGroup;
	public ValvotoOption pValvotoOption;

	private string LoadFileName = "Option.LSF";

	public GameOptionData m_GameOptionData = new GameOptionData();

	// singleton
	private static OptionProcess s_instance = null;

	/// <summary>
	/// Returns the cached instance or searches the scene for one. If none exists, it logs an error
	/// and creates a new container object carrying this component.
	/// </summary>
	public static OptionProcess instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = FindObjectOfType(typeof(OptionProcess)) as OptionProcess;
					
				if (s_instance == null)
				{
					Debug.LogError("OptionProcess");
					s_instance = new GameObject("OptionProcessContainer").AddComponent(typeof(OptionProcess)) as OptionProcess;
				}
			}

			return s_instance;
		}
	}

	public class GameOptionData
	{
		public int Version = OPTIONVERSION;

		public bool m_bBGMState = true;
		public bool m_bESState = true;
		public bool m_bVIBState = false;
		public bool m_bPAState = false;

		public float m_BGMSoundVolume = 1.0f;
		public float m_ESSoundVolume = 1.0f;
	}

	/// <summary>
	/// When no file exists, the directory is created if needed and the current in-memory data is
	/// written out instead of loaded. On a first run that data is the defaults.
	/// </summary>
	public void LoadGameOption()
	{
		string LocalPath = AssetBundlePatchManager.instance.GetSavedAssetBundlePath("Local");

		string LoadPath = LocalPath + "/" + LoadFileName;
		if (!File.Exists(LoadPath))
		{
			//디렉토리 확인
			if (!Directory.Exists(LocalPath))
			{
				//디렉토리 생성	
				Directory.CreateDirectory(LocalPath);
			}

			SaveOptionFile(LoadPath);

			return;
		}
		else
		{
			LoadOptionFile(LoadPath);
		}
	}

	/// <summary>
	/// Writes a fixed 24-byte record in BitConverter's native byte order. The record is a 4-byte
	/// version, four 1-byte flags in the order BGM, ES, VIB, PA, then both volumes widened to
	/// 8-byte doubles. FileMode.Create truncates any existing file. LoadOptionFile must read the
	/// fields in exactly this order and size.
	/// </summary>
	public void SaveOptionFile(string FileName)
	{
		FileStream fs = File.Open(FileName, FileMode.Create);
		if (fs == null)
			return;

		int size = sizeof(int);
		byte[] VersionByte = BitConverter.GetBytes(m_GameOptionData.Version);
		fs.Write(VersionByte, 0, size);

		size = sizeof(bool);
		byte[] BGMStateByte = BitConverter.GetBytes(m_GameOptionData.m_bBGMState);
		fs.Write(BGMStateByte, 0, size);

		byte[] ESStateByte = BitConverter.GetBytes(m_GameOptionData.m_bESState);
		fs.Write(ESStateByte, 0, size);

		byte[] VIBStateByte = BitConverter.GetBytes(m_GameOptionData.m_bVIBState);
		fs.Write(VIBStateByte, 0, size);

		byte[] PAStateByte = BitConverter.GetBytes(m_GameOptionData.m_bPAState);
		fs.Write(PAStateByte, 0, size);

		size = sizeof(double);
		// For example, a volume of 0.5f is stored as the double 0.5 and becomes 0.5f again after
		// loading.
		double SoundValue =  (double)m_GameOptionData.m_BGMSoundVolume;
		byte[] BGMSoundVolumeByte = BitConverter.GetBytes(SoundValue);
		fs.Write(BGMSoundVolumeByte, 0, size);

		SoundValue =  (double)m_GameOptionData.m_ESSoundVolume;
		byte[] ESSoundVolumeByte = BitConverter.GetBytes(SoundValue);
		fs.Write(ESSoundVolumeByte, 0, size);

		fs.Close();
	}
	
	/// <summary>
	/// Reads the record in the same order as SaveOptionFile. One buffer is reused for all four
	/// flags and another for both volumes, which are narrowed back to float.
	/// </summary>
	private void LoadOptionFile(string FileName)
	{
		FileStream fs = File.Open(FileName, FileMode.Open);
		if (fs == null)
			return;

		int size = sizeof(int);
		byte[] VersionByte = new byte[size];
		fs.Read(VersionByte, 0, size);
		m_GameOptionData.Version = BitConverter.ToInt32(VersionByte, 0);

		size = sizeof(bool);
		byte[] BGMStateByte = new byte[size];
		fs.Read(BGMStateByte, 0, size);
		m_GameOptionData.m_bBGMState = BitConverter.ToBoolean(BGMStateByte, 0);

		fs.Read(BGMStateByte, 0, size);
		m_GameOptionData.m_bESState = BitConverter.ToBoolean(BGMStateByte, 0);

		fs.Read(BGMStateByte, 0, size);
		m_GameOptionData.m_bVIBState = BitConverter.ToBoolean(BGMStateByte, 0);

		fs.Read(BGMStateByte, 0, size);
		m_GameOptionData.m_bPAState = BitConverter.ToBoolean(BGMStateByte, 0);

		size = sizeof(double);
		byte[] BGMSoundVolumeByte = new byte[size];
		fs.Read(BGMSoundVolumeByte, 0, size);
		m_GameOptionData.m_BGMSoundVolume = (float)BitConverter.ToDouble(BGMSoundVolumeByte, 0);

		fs.Read(BGMSoundVolumeByte, 0, size);
		m_GameOptionData.m_ESSoundVolume = (float)BitConverter.ToDouble(BGMSoundVolumeByte, 0);

		fs.Close();
	}

	/// <summary>
	/// Clearing the cached popups makes Update look them up again through GUIMgr on the following
	/// frames.
	/// </summary>
	public void InitUIData()
	{
		pGUILobbySettingPopup = null;
		pHUDMenuPopup = null;
	}

	public void CreateEnvirSettingWindow()
	{
		// Reloads first, so when the file exists its values replace the in-memory ones before the
		// window opens.
		LoadGameOption();


		CreateEnvirSettingWindow(m_GameOptionData.m_BGMSoundVolume, m_GameOptionData.m_ESSoundVolume, m_GameOptionData.m_bBGMState, m_GameOptionData.m_bESState, m_GameOptionData.m_bVIBState, m_GameOptionData.m_bPAState);

	}

	public void CreateEnvirSettingWindow(float BGMSoundVolume, float ESSoundVolume, bool bBGMState, bool bESState, bool bVIBState, bool bPAState)
	{
		if (LinkPanel == null)
			return;

		m_GameOptionData.m_bBGMState = bBGMState;
		m_GameOptionData.m_bESState = bESState;
		m_GameOptionData.m_bVIBState = bVIBState;
		m_GameOptionData.m_bPAState = bPAState;
		m_GameOptionData.m_BGMSoundVolume = BGMSoundVolume;
		m_GameOptionData.m_ESSoundVolume = ESSoundVolume;

		// Env 처리를 게임중 HUDMENU, 마을에서는 LobbyHud에서 해야 함
		if( MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town ) 
		{
			// This local variable shadows the field of the same name, so the field is not set
			// here. Update assigns the field later from GUIMgr.
			GUILobbySettingPopup pGUILobbySettingPopup = NGUIMgr.instance.FindUIComponent("GUILobbySettingPopup") as GUILobbySettingPopup;
			if( pGUILobbySettingPopup == null )
			{
				Debug.LogError("GUIBottomMenuBar == null");
				return;
			}
			pGUILobbySettingPopup.InitOptionWindow(m_GameOptionData.m_bBGMState, m_GameOptionData.m_bESState, m_GameOptionData.m_bVIBState, m_GameOptionData.m_bPAState);
			pGUILobbySettingPopup.m_LinkParent = this;
		}
		else
		{
			HUDMenuPopup pHUDMenuPopup = NGUIMgr.instance.FindUIComponent("HUDMenuPopup") as HUDMenuPopup;
			if( pHUDMenuPopup == null ) 
			{
				Debug.LogError("HUDMenuPopup == null");
				return;
			}
			// The HUD popup receives only three flags. The PA flag stays in m_GameOptionData but
			// is not passed.
			pHUDMenuPopup.InitOptionWindow(m_GameOptionData.m_bBGMState, m_GameOptionData.m_bESState, m_GameOptionData.m_bVIBState);
			pHUDMenuPopup.m_LinkParent = this;
		}

	}

	/// <summary>
	/// The object persists across scene loads only while no instance has been cached through the
	/// instance property.
	/// </summary>
	public void Awake()
	{
		if (null == s_instance)
		{
			DontDestroyOnLoad(this);
		}
	}

	void Start()
	{
		LoadGameOption();

		
	}

	void Update()
	{
		// The save runs once per close request, because the flag is cleared on every frame the
		// popup is held, whether or not it was set.
		if( pGUILobbySettingPopup != null )
		{
			if( pGUILobbySettingPopup.m_DestroyWindow )
			{
				string LocalPath = AssetBundlePatchManager.instance.GetSavedAssetBundlePath("Local");
				string LoadPath = LocalPath + "/" + LoadFileName;
				SaveOptionFile(LoadPath);
			}
			pGUILobbySettingPopup.m_DestroyWindow = false;
		}

		if( pHUDMenuPopup != null )
		{
			if( pHUDMenuPopup.m_DestroyWindow )
			{
				string LocalPath = AssetBundlePatchManager.instance.GetSavedAssetBundlePath("Local");
				string LoadPath = LocalPath + "/" + LoadFileName;
				SaveOptionFile(LoadPath);
			}
			pHUDMenuPopup.m_DestroyWindow = false;
		}
		else
		{
			// The HUD popup is not held yet, so it is adopted from GUIMgr's loaded-UI data once
			// that object exists and carries the component.
			GUIMgr.CLoadUIData pCLoadUIData = GUIMgr.instance.FindLoadUIData(GUIMgr.eLoadUIType.eLoadUIType_HUDMenuPopup);
			if( pCLoadUIData != null )
			{
				if( pCLoadUIData.pUIObject != null )
				{
					HUDMenuPopup pHUDMenuPopup = pCLoadUIData.pUIObject.GetComponent<HUDMenuPopup>();
					if( pHUDMenuPopup != null )
						this.pHUDMenuPopup = pHUDMenuPopup;
				}
			}
		}


		if( pGUILobbySettingPopup == null )
		{
			GUIMgr.CLoadUIData pCLoadUIData = GUIMgr.instance.FindLoadUIData(GUIMgr.eLoadUIType.eLoadUIType_GUILobbySettingPopup);
			if( pCLoadUIData != null && pCLoadUIData.pUIObject != null )
			{
				GUILobbySettingPopup pGUILobbySettingPopupObject = pCLoadUIData.pUIObject.GetComponent<GUILobbySettingPopup>();
				if( pGUILobbySettingPopupObject != null )
					this.pGUILobbySettingPopup = pGUILobbySettingPopupObject;
			}
		}

		// Changes written into m_GameOptionData reach SoundMgr by the next frame. The volumes and
		// the VIB and PA flags are not pushed here.
		if(SoundMgr.instance != null)
		{
			SoundMgr.instance.IsEnableBGM = m_GameOptionData.m_bBGMState;
			SoundMgr.instance.IsEnable2DSound = m_GameOptionData.m_bESState;
		}
	}
}
