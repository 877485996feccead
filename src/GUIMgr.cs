/*
 * Loads UI prefabs from asset bundles on demand, keyed by eLoadUIType, and keeps them in
 * m_LoadUIContainer until released. LoadUIFromAssetBundle looks up the type's LoadingUIInfo, asks
 * AssetBundleManager to load the bundle, and queues a CLoadUIData in m_LoadingProcessList. Each
 * frame Update polls the queued bundles; once one completes it loads the prefab, then either keeps
 * it as a reference or instantiates it under the anchor that eLinkType selects, fixes fonts and
 * registers it. Finished or failed entries are collected in m_DeleteProcessList and removed after
 * the loop. The class also acts as a scene singleton, builds the HUD chat window at Start, and
 * forwards area registration to its GUIAreaChecker.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent (typeof(GUIAreaChecker))]
public class GUIMgr : MonoBehaviour 
{
	public bool DebugMessage = false;

	public GameObject NewHUDChattingWindow = null;
	public GameObject NewHUDChattingWindowPrefab = null;
	public GUIHUDChatWindow pNewHUDChatWindow = null;
	public GameObject ChattingLinkAnchor = null;
	public GUIChatBtn m_LobbyChatBtn = null;
	public GUIChatBtn m_DungeonChatBtn = null;
	public GameObject UIMainCamera = null;
	public GameObject m_LinkObject = null;

	[SerializeField]
	private GameObject m_ButtonObjectAnchor = null;
	public GameObject buttonObjectAnchor 
	{
		get { return m_ButtonObjectAnchor; }
	}

	[SerializeField]
	private GameObject m_DamageObjectAnchor = null;
	public GameObject damageObjectAnchor 
	{
		get { return m_DamageObjectAnchor; }
	}

	private GUIAreaChecker GUIAreaCheckers;
	/// <summary>
	/// Fetches the GUIAreaChecker lazily and caches it; RequireComponent keeps one on the same
	/// object.
	/// </summary>
	public GUIAreaChecker guiAreaChecker
	{
		get 
		{
			if (null == GUIAreaCheckers)
			{
				if (null == gameObject)
				{
					Debug.LogError("not exist GUIMgr instance");
					return null;
				}

				GUIAreaCheckers = gameObject.GetComponent<GUIAreaChecker>();
				return GUIAreaCheckers;
			}
			else
			{
				return GUIAreaCheckers;
			}
		}
	}

	/// <summary>
	/// Anchor objects indexed by the integer value of eUILinkPType, so the list order must follow
	/// that enum.
	/// </summary>
	public List<GameObject>		m_LinkUIPosition = new List<GameObject>();		

	/// <summary>
	/// Holds only finished loads; a type's presence here makes LoadUIFromAssetBundle ignore later
	/// requests for it.
	/// </summary>
	private Dictionary<eLoadUIType, CLoadUIData> m_LoadUIContainer = new Dictionary<eLoadUIType, CLoadUIData>();
	public List<CLoadUIData> m_LoadingProcessList = new List<CLoadUIData>();
	public List<CLoadUIData> m_DeleteProcessList = new List<CLoadUIData>();

	/// <summary>
	/// Indexed by the integer value of eLoadUIType, so entry N must describe enum value N.
	/// </summary>
	public List<LoadingUIInfo> m_LoadingUIInfoList = new List<LoadingUIInfo>();

	public UIFont pReferanceFont = null;

	/// <summary>
	/// Non-negative values index m_LoadingUIInfoList; the negative End and None values fail the
	/// range check and load nothing.
	/// </summary>
	public enum eLoadUIType
	{
		eLoadUIType_End = -2,
		eLoadUIType_None = -1,
		eLoadUIType_StageSelect = 0,
		eLoadUIType_PartyInvite,
		eLoadUIType_Result_Score,
		eLoadUIType_Store,				// 상점
		eLoadUIType_CheckTouchButton,
		eLoadUIType_GameTutorialInfoWindow,
		eLoadUIType_GameTutorialMessage,
		eLoadUIType_TutorialTalkWindow,
		eLoadUIType_Achieve,			// 업적
		eLoadUIType_RequestNPC,			// NPC
		eLoadUIType_AchievePopup,		// 업적 달성 연출 팝업
		eLoadUIType_CharInfo_Friend,	// 친밀도
		eLoadUIType_GUIItemUpgrade,		// 강화
		eLoadUIType_GUILobbySettingPopup,
		eLoadUIType_GUIWebView,
		eLoadUIType_PreRankList,
		eLoadUIType_Ready_For_Game,
		eLoadUIType_Skill_Window_Ui,
		eLoadUIType_CharacterSlot,
		eLoadUIType_GUIBottomMenuBar,
		eLoadUIType_ChulCheck,
		eLoadUIType_EventView,
		eLoadUIType_FriendJoinGift,
		eLoadUIType_Note,
		eLoadUIType_FriendAlarm,
		eLoadUIType_FriendJoin,
		eLoadUIType_FriendJoinSelect,
		eLoadUIType_Post,				// 우편함
		eLoadUIType_RankList,
		eLoadUIType_NewGUIResultEffect,
		eLoadUIType_HUDExpBar,
		eLoadUIType_HUDControlStick,
		eLoadUIType_HUDHotKeyPotionSlot,
		eLoadUIType_UpgradeEffectCard,
		eLoadUIType_Boss_Emerge,
		eLoadUIType_GUILobbyBase,
		eLoadUIType_HUDMyMiniInfo,
		eLoadUIType_GotyaWindow,
		eLoadUIType_HUDHotKeySlot,
		eLoadUIType_HUDMenuPopup,
		eLoadUIType_StagePickUpItem,
		eLoadUIType_HUDItemGet,
		eLoadUIType_HUDLevelUp,
		eLoadUIType_HUDMessage,
		eLoadUIType_MiniMap_Panel,
		eLoadUIType_HUDComboCount,
		eLoadUIType_HUDMyStateBar,
		eLoadUIType_Tooltip,
		eLoadUIType_HUDTargetState,
		eLoadUIType_TooltipAreaBtn,
		eLoadUIType_HUDDungeonMenu,
		eLoadUIType_MapEventMission,
		eLoadUIType_MissionResult,
		eLoadUIType_HUDItemCeremony,
	};

	public enum eUILinkPType
	{
		/// <summary>
		/// None is -1, so it fails the index check in Update and the prefab is not instantiated.
		/// </summary>
		eUILinkPType_None = -1,
		eUILinkPType_MP_Bottom,
		eUILinkPType_MP_BottomLeft,
		eUILinkPType_MP_BottomRight,
		eUILinkPType_MP_Center,
		eUILinkPType_MP_Left,
		eUILinkPType_MP_Right,
		eUILinkPType_MP_Top,
		eUILinkPType_MP_TopLeft,
		eUILinkPType_MP_TopRight,
		eUILinkPType_SP_Bottom,
		eUILinkPType_SP_BottomLeft,
		eUILinkPType_SP_BottomRight,
		eUILinkPType_SP_Center,
		eUILinkPType_SP_Left,
		eUILinkPType_SP_Right,
		eUILinkPType_SP_Top,
		eUILinkPType_SP_TopLeft,
		eUILinkPType_SP_TopRight,
	};

	/// <summary>
	/// Tracks one load from request to release: pSDynamicAssetBundleFile while pending, then
	/// pUIObject for an instantiated copy or Ref_Object for the loaded prefab itself, chosen by
	/// bInstantiate.
	/// </summary>
	public class CLoadUIData
	{
		public LoadingUIInfo pLoadingUIInfo = null;
		public GameObject pUIObject = null;
		public GameObject Ref_Object = null;
		public bool bInstantiate = true;

		public AssetBundleManager.SDynamicAssetBundleFile pSDynamicAssetBundleFile = null;

	};

	public CLoadUIData FindLoadUIData(eLoadUIType eType)
	{
		if (m_LoadUIContainer.ContainsKey(eType))
		{ 
			return m_LoadUIContainer[eType];
		}
		return null;
	}

	/// <summary>
	/// Destroys both the instance and the referenced prefab; the true flag lets DestroyImmediate
	/// remove Ref_Object, which is an asset loaded from the bundle rather than a scene copy.
	/// </summary>
	public void RemoveLoadUIData(eLoadUIType eType)
	{
		if (m_LoadUIContainer.ContainsKey(eType))
		{
			if (m_LoadUIContainer[eType].pUIObject != null)
			{
				Object.DestroyImmediate(m_LoadUIContainer[eType].pUIObject, true);
			}
			m_LoadUIContainer[eType].pUIObject = null;

			if (m_LoadUIContainer[eType].Ref_Object != null)
			{
				Object.DestroyImmediate(m_LoadUIContainer[eType].Ref_Object, true);
			}
			m_LoadUIContainer[eType].Ref_Object = null;

			if (m_LoadUIContainer[eType].pLoadingUIInfo != null)
			{
				m_LoadUIContainer[eType].pLoadingUIInfo = null;
			}

			m_LoadUIContainer.Remove(eType);
		}
	}

	public void ReleaseSelectUI(string ReleaseUIBundleName)
	{
		// Keys are gathered first because removing from a Dictionary while enumerating it throws
		// InvalidOperationException.
		List<eLoadUIType> ReleaselList = new List<eLoadUIType>();

		// Release UI 목록만 생성한다.
		foreach (KeyValuePair<eLoadUIType, CLoadUIData> item in m_LoadUIContainer)
		{
			if(item.Value.pLoadingUIInfo != null)
			{
				if (item.Value.pLoadingUIInfo.AssetBundleName.Equals(ReleaseUIBundleName))
				{
					ReleaselList.Add(item.Value.pLoadingUIInfo.eLoadType);
				}
			}
		}

		// Release UI 목록 탐색
		foreach (var temp in ReleaselList)
		{
			RemoveLoadUIData(temp);
		}

		ReleaselList = null;
	}

	/// <summary>
	/// Requests for types already registered are ignored; if AssetBundleManager cannot find the
	/// bundle after queueing it, nothing is added to the loading list and no load is tracked.
	/// </summary>
	public void LoadUIFromAssetBundle(eLoadUIType eType, bool bInstantiate)
	{
		int iTemp = (int)eType;

		if (m_LoadUIContainer.ContainsKey(eType) == false )
		{
			if(0 <= iTemp && iTemp < m_LoadingUIInfoList.Count)
			{
				LoadingUIInfo	pLoadingUIInfo = m_LoadingUIInfoList[iTemp];
				string			strUrl = pLoadingUIInfo.AssetBundleName;
				CLoadUIData		NewData = new CLoadUIData();

				AssetBundleManager.instance.AddLoadingAssetBundleList(strUrl, AssetBundleManager.eABLoadType.eABLoadType_LoadDelete, 300f);
				AssetBundleManager.instance.LoadDynamicAssetBundleFromFileList();
			
				NewData.bInstantiate = bInstantiate;
				NewData.pLoadingUIInfo = pLoadingUIInfo;
				NewData.pUIObject = null;

				NewData.pSDynamicAssetBundleFile = AssetBundleManager.instance.FindAssetBundle(strUrl);

				if (NewData.pSDynamicAssetBundleFile != null)
				{
					m_LoadingProcessList.Add(NewData);
				}
			}
		}
	}

	/// <summary>
	/// Only guards against null; the recursive walk is in SetReferanceFont.
	/// </summary>
	private void SetAllUIReferanceFont(GameObject UI)
	{
		if(UI == null)
		{
			return;
		}

		SetReferanceFont(UI);
	}

	/// <summary>
	/// Depth-first, children before the object itself, so every UILabel in the tree gets
	/// pReferanceFont, even when that font is null.
	/// </summary>
	private void SetReferanceFont(GameObject UI)
	{
		if (UI == null)
		{
			return;
		}
		for (int i = 0; i < UI.transform.GetChildCount(); ++i)
		{
			Transform childTransform = UI.transform.GetChild(i);
			SetReferanceFont(childTransform.gameObject);
		}

		UILabel uiLabel = UI.GetComponent<UILabel>();
		if (uiLabel != null)
		{
			uiLabel.font = pReferanceFont;
		}
	}

	void Update()
	{
		if (m_LoadingProcessList != null && m_LoadingProcessList.Count > 0)
		{

			foreach (var temp in m_LoadingProcessList)
			{

				if (temp.pSDynamicAssetBundleFile != null)
				{

					// A failed load is dropped from the loading list without being registered, so
					// the type can be requested again.
					if (temp.pSDynamicAssetBundleFile.bLoadingFailed)
					{
						temp.pSDynamicAssetBundleFile = null;
						m_DeleteProcessList.Add(temp);
					}
					else
					{
						// Incomplete bundles are left in the list and checked again on the next
						// frame.
						if (temp.pSDynamicAssetBundleFile.IsComplete)
						{
							// The full asset path is AssetBundlePath + PrefabName + ".prefab", for
							// example "UI/" and "Store" give "UI/Store.prefab".
							string strUIPath = temp.pLoadingUIInfo.AssetBundlePath + temp.pLoadingUIInfo.PrefabName + ".prefab";
							AssetBundle UIAssetBundle = null;
							// The bundle comes from ABHandle when present, otherwise from ABCache.
							if (null != temp.pSDynamicAssetBundleFile.ABHandle)
							{
								UIAssetBundle = temp.pSDynamicAssetBundleFile.ABHandle.assetBundle;
							}
							else if (null != temp.pSDynamicAssetBundleFile.ABCache)
							{
								UIAssetBundle = temp.pSDynamicAssetBundleFile.ABCache.assetBundle;
							}

							if (UIAssetBundle != null)
							{
								GameObject newObject = (GameObject)UIAssetBundle.Load(strUIPath);

								if (newObject != null)
								{
									if (!temp.bInstantiate)
									{
										temp.Ref_Object = newObject;
										SetAllUIReferanceFont(temp.Ref_Object);
										if (!m_LoadUIContainer.ContainsKey(temp.pLoadingUIInfo.eLoadType))
										{
											m_LoadUIContainer.Add(temp.pLoadingUIInfo.eLoadType, temp);
										}
									}
									else
									{
										int iEUItype = (int)temp.pLoadingUIInfo.eLinkType;
										// If the link index is out of range or the type is already
										// registered, nothing is instantiated, yet the entry is
										// still removed from the loading list below.
										if (0 <= iEUItype && iEUItype < m_LinkUIPosition.Count && !m_LoadUIContainer.ContainsKey(temp.pLoadingUIInfo.eLoadType))
										{
											GameObject pLinkedObject = m_LinkUIPosition[iEUItype];
											temp.pUIObject = (GameObject)Object.Instantiate(newObject);
											if(temp.pUIObject != null)
											{
												// Assigning transform.parent keeps world position,
												// so the prefab's own local position, scale and
												// rotation are saved and restored to apply relative
												// to the anchor.
												Vector3		TmpPosition	=	temp.pUIObject.transform.localPosition;
												Vector3		TmpScale	=	temp.pUIObject.transform.localScale;
												Quaternion	TmpRotation	=	temp.pUIObject.transform.localRotation;

												temp.pUIObject.transform.parent = pLinkedObject.transform;
												temp.pUIObject.transform.localPosition = TmpPosition;
												temp.pUIObject.transform.localScale = TmpScale;
												temp.pUIObject.transform.localRotation = TmpRotation;
												// Naming the instance after the prefab makes the
												// NGUIMgr widget-group lookup by name find it.
												temp.pUIObject.name = temp.pLoadingUIInfo.PrefabName;
											
												SetAllUIReferanceFont(temp.pUIObject);
												if (NGUIMgr.instance.FindWidgetGroup(temp.pUIObject.name) == null)
												{
													NGUIMgr.instance.AddWidgetGroup(temp.pUIObject.transform);	
												}
												TemplateControlManager.instance.FindChildUILabel(temp.pUIObject);

												if (!m_LoadUIContainer.ContainsKey(temp.pLoadingUIInfo.eLoadType))
												{
													m_LoadUIContainer.Add(temp.pLoadingUIInfo.eLoadType, temp);
												}
											}
										}									
									}
								}

								// Removal is deferred to m_DeleteProcessList because changing
								// m_LoadingProcessList inside its foreach would throw.
								temp.pSDynamicAssetBundleFile = null;
								newObject = null;
								m_DeleteProcessList.Add(temp);
							}						
						}
					}
				}
			}
		}

		if (m_DeleteProcessList.Count > 0)
		{
			foreach (var temp in m_DeleteProcessList)
			{
				var DelData = temp;
				// Matches by load type and removes only the first matching entry.
				var FResult = m_LoadingProcessList.Find(CompareData => (CompareData.pLoadingUIInfo.eLoadType == DelData.pLoadingUIInfo.eLoadType));

				if (FResult != null)
				{
					m_LoadingProcessList.Remove(FResult);
				}
			}

			m_DeleteProcessList.Clear();
		}
	}

	#region - OnApplicationQuit -

	void OnApplicationQuit()
	{
		if (DebugMessage)
		{
			Util.DebugLog("[OnApplicationQuit] GUIMgr");
		}

		s_instance = null;
		m_ButtonObjectAnchor = null;
		m_DamageObjectAnchor = null;
		GUIAreaCheckers = null;

		if (DebugMessage)
		{
			Util.DebugLog("]OnApplicationQuit[ GUIMgr");
		}
	}

	#endregion

	#region - Awake -

	void Awake()
	{
		if (DebugMessage)
		{
			Util.DebugLog("[Awake] GUIMgr");
		}

		// The first GUIMgr to wake becomes the singleton; later ones do not replace it.
		if (null == s_instance)
		{
			s_instance = this;
		}

		if (DebugMessage)
		{
			Util.DebugLog("]Awake[ GUIMgr");
		}

		GUIAreaCheckers = gameObject.GetComponent<GUIAreaChecker>();
	}

	#endregion

	#region - Start -

	void Start()
	{
		if (DebugMessage)
		{
			Util.DebugLog("[Awake] GUIMgr");
		}

		if(NewHUDChattingWindowPrefab != null && ChattingLinkAnchor != null)
        {
			// The chat window is instantiated and then parented under ChattingLinkAnchor with its
			// prefab local transform restored, as in Update.
			NewHUDChattingWindow = Object.Instantiate(NewHUDChattingWindowPrefab) as GameObject;

			if (NewHUDChattingWindow != null)
			{
				Vector3		TmpPosition	=	NewHUDChattingWindow.transform.localPosition;
				Vector3		TmpScale	=	NewHUDChattingWindow.transform.localScale;
				Quaternion	TmpRotation	=	NewHUDChattingWindow.transform.localRotation;

				NewHUDChattingWindow.transform.parent = ChattingLinkAnchor.transform;
				NewHUDChattingWindow.transform.localPosition = TmpPosition;
				NewHUDChattingWindow.transform.localScale = TmpScale;
				NewHUDChattingWindow.transform.localRotation = TmpRotation;

				pNewHUDChatWindow = NewHUDChattingWindow.GetComponent<GUIHUDChatWindow>();
				if(pNewHUDChatWindow != null)
				{
					// The window's button list is replaced with exactly the lobby button followed
					// by the dungeon button.
					pNewHUDChatWindow.m_ChatBtnList.Clear();
					pNewHUDChatWindow.m_ChatBtnList.Add(m_LobbyChatBtn);
					pNewHUDChatWindow.m_ChatBtnList.Add(m_DungeonChatBtn);
				}
			}
        }
		if (DebugMessage)
		{
			Util.DebugLog("]Awake[ GUIMgr");
		}

		TemplateControlManager.instance.AllUIStringParsing();
	}

	#endregion

	private static GUIMgr s_instance = null;

	#region - instance -

	public static GUIMgr instance 
	{
		get 
		{
			// Falls back to searching the scene, and if no GUIMgr exists, logs an error and
			// creates one on a new object; RequireComponent also adds its GUIAreaChecker.
			if (null == s_instance)
			{
				s_instance = FindObjectOfType(typeof (GUIMgr)) as GUIMgr;
				
				if (null == s_instance)
				{
					Debug.LogError("GUIMgr");
					GameObject container = new GameObject();
					container.name = "GUIMgrContainer";
					s_instance = container.AddComponent(typeof (GUIMgr)) as GUIMgr;
				}
			}
			
			return s_instance;
		}
	}

	#endregion

	public static void AddArea(AreaInfo stInfo)
	{
		// Checking s_instance first keeps these calls from triggering the getter's
		// create-on-demand path.
		if (null == s_instance)
		{
			return;
		}

		if (null == instance.guiAreaChecker)
		{
			return;
		}

		instance.guiAreaChecker.AddArea(stInfo);
	}

	public static void DelArea(AreaInfo stInfo)
	{
		if (null == s_instance)
		{
			return;
		}

		if (null == instance.guiAreaChecker)
		{
			return;
		}

		instance.guiAreaChecker.DelArea(stInfo);
	}
}

[System.Serializable]
public class LoadingUIInfo
{
	/// <summary>
	/// Serializable so each entry is edited in the inspector as an element of m_LoadingUIInfoList.
	/// </summary>
	public GameObject LinkedAchor = null;
	public GUIMgr.eUILinkPType eLinkType = GUIMgr.eUILinkPType.eUILinkPType_None;
	public GUIMgr.eLoadUIType eLoadType = GUIMgr.eLoadUIType.eLoadUIType_None;
	public string AssetBundlePath = string.Empty;
	public string AssetBundleName = string.Empty;
	public string PrefabName = string.Empty;
}
