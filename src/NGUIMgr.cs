/*
 * Acts as the scene-wide hub for the NGUI interface: a lazily found singleton keeps a registry of
 * widget groups keyed by their transform names, and gives each group a depth value from its depth
 * type and depth option. AddWidgetGroup and DeleteWidgetGroup update both the name-to-transform
 * map and the per-type ordered name lists, then rerun SortPanel so that the depths of that type
 * are reassigned in sequence. Other features reach their UI through FindUIComponent, which
 * resolves a registered group and fetches a component whose type name equals the group name. The
 * message box, nickname, NPC info and HUD helpers all depend on that convention. OnApplicationQuit
 * drops the singleton reference and the depth lists.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class NGUIMgr : MonoBehaviour
{
	/// <summary>
	/// Member order matters: SortPanel assigns depths bucket by bucket in this enum order, so
	/// AlwaysBottom groups take the first slots of their type and AlwaysTop groups the last. Max
	/// sizes the bucket array.
	/// </summary>
	public enum eDEPTHOPTION
	{
		AlwaysBottom = 0,
		None,
		AlwaysTop,
		Max,
	}

	/// <summary>
	/// Indexes both m_DepthList and m_DepthPosType; Max is the number of depth types and sizes
	/// m_DepthList.
	/// </summary>
	public enum eDEPTHTYPE
	{
		Back = 0,
		Center,
		Front,
		HeadInfo,
		Max,
	}

	public enum eCUSTOMDEPTH
	{
		NickName = 900,
	}

	public bool DebugMessage = false;

	/// <summary>
	/// Cached singleton, set by Awake for the first instance or on first access to instance, and
	/// cleared on quit.
	/// </summary>
	private static NGUIMgr s_instance = null;

	public Vector2 baseResolution = new Vector2(800f, 480f);

	/// <summary>
	/// Base depth for each eDEPTHTYPE, indexed by its value: Back 800, Center -100, Front -600,
	/// HeadInfo -1000. The four entries must line up with the four types before Max.
	/// </summary>
	private float[] m_DepthPosType = {800f, -100f, -600f,-1000f, };
	/// <summary>
	/// Depth step between consecutive groups of the same type; the n-th group in sorted order gets
	/// its base minus n times this value.
	/// </summary>
	private float m_DepthGab = 20f;
	/// <summary>
	/// One list of group names per depth type, kept in the order SortPanel produced. Slots are
	/// created lazily by AddWidgetGroup or AllClearWidgetGroup.
	/// </summary>
	private ArrayList[] m_DepthList = new ArrayList[(int)eDEPTHTYPE.Max];
	/// <summary>
	/// Registry of every added group keyed by transform name. Transforms without a GUIWidgetGroup
	/// are stored here too but never enter a depth list.
	/// </summary>
	private Dictionary<string, Transform> m_WidgetGroup = new Dictionary<string, Transform>();
	private GUIAtlasDataManager m_AtlasDataMgr = new GUIAtlasDataManager();
	
	/// 내 캐릭터 정보
	public GameObject myCharacter {get; set;}
	public ObjectInfo myCharacterObjectInfo {get; set;}

	public GUIAtlasDataManager GetAtlasDataMgr()
	{
		return m_AtlasDataMgr;
	}
	
	/// <summary>
	/// Returns the cached instance, or else searches the scene. If no NGUIMgr exists, it pauses the
	/// editor, logs an error and creates a new GameObject carrying a fresh NGUIMgr, so callers
	/// still receive a component.
	/// </summary>
	public static NGUIMgr instance
	{
		get
		{
			if( null == s_instance)
			{
				s_instance = FindObjectOfType(typeof(NGUIMgr)) as NGUIMgr;

				if( null == s_instance)
				{
					Debug.Break();
					Debug.LogError( "NGUIMgr" );
					s_instance = new GameObject("NGUIMgrContainer").AddComponent( typeof( NGUIMgr ) ) as NGUIMgr;	
				}
			}
			
			return s_instance;
		}
	}
	
	void OnApplicationQuit()
	{
		if( DebugMessage)	Util.DebugLog("[OnApplicationQuit] NGUIMgr");
		
		// Cleared so that the instance getter searches the scene again instead of returning this
		// component.
		s_instance = null;
		
		myCharacter = null;
		myCharacterObjectInfo = null;
		
		for(int i = 0; i < m_DepthList.Length; i++)
		{
			if( null != m_DepthList[i])
			{
				m_DepthList[i].Clear();
				m_DepthList[i] = null;
			}
		}
		// After this, SortPanel, the depth update in DeleteWidgetGroup and AllClearWidgetGroup
		// skip their depth-list work because each checks for null.
		m_DepthList = null;
		
		if( DebugMessage)	Util.DebugLog("]OnApplicationQuit[ NGUIMgr");
	}
	
	void Awake ()
	{
		if( DebugMessage)	Util.DebugLog("[Awake] NGUIMgr");
		
		// Keeps the first NGUIMgr to wake as the singleton; later ones stay alive but are not
		// returned by instance.
		if( null == s_instance)
		{
			s_instance = this;
		}
		
		if( DebugMessage)	Util.DebugLog("]Awake[ NGUIMgr");
	}
	
	void Start ()
	{
		if( DebugMessage)	Util.DebugLog("[Start] NGUIMgr");
		
			
		if( DebugMessage)	Util.DebugLog("]Start[ NGUIMgr");
	}
	
	/// <summary>
	/// Registers a group under tf.name; a duplicate name is rejected and the earlier transform is
	/// kept. With a GUIWidgetGroup component, the name is appended to the list for its DepthType,
	/// and that list is re-sorted, which rewrites Depth on every group of that type.
	/// </summary>
	public void AddWidgetGroup(Transform tf)
	{
		if( DebugMessage)	Util.DebugLog("[AddWidgetGroup] NGUIMgr");
		
		if( null != tf && null != m_WidgetGroup)
		{
			if(m_WidgetGroup.ContainsKey( tf.name))
			{
				Debug.LogError("An element with the same key already exists in the dictionary.");
				return;
			}
			
			m_WidgetGroup.Add(tf.name, tf);
			
			GUIWidgetGroup GroupInfo = (GUIWidgetGroup)tf.GetComponent(typeof(GUIWidgetGroup));
			if( null != GroupInfo)
			{
				if( null == m_DepthList[(int)GroupInfo.DepthType])
				{
					m_DepthList[(int)GroupInfo.DepthType] = new ArrayList();
				}
				
				m_DepthList[(int)GroupInfo.DepthType].Add( tf.name);
				
				SortPanel(GroupInfo.DepthType);
			}
			else
			{
				Util.DebugLog("Not Found GUIWidgetGroup : " + tf.name);
			}
		}
		
		if( DebugMessage)	Util.DebugLog("]AddWidgetGroup[ NGUIMgr");
	}
	
	/// <summary>
	/// Reverse of AddWidgetGroup: removes the name from its depth list, re-sorts the remaining
	/// groups so their depths close the gap, then drops the registry entry. Unknown names are only
	/// logged.
	/// </summary>
	public void DeleteWidgetGroup(string name)
	{
		if( DebugMessage)	Util.DebugLog("[DeleteWidgetGroup] NGUIMgr");
		
		if( null != m_WidgetGroup)
		{
			if( m_WidgetGroup.ContainsKey( name))
			{
				if( null != m_DepthList)
				{
					Transform tf = m_WidgetGroup[name];
					GUIWidgetGroup GroupInfo = (GUIWidgetGroup)tf.GetComponent(typeof(GUIWidgetGroup));
					if( null != GroupInfo)
					{
						m_DepthList[(int)GroupInfo.DepthType].Remove( tf.name);
				
						SortPanel(GroupInfo.DepthType);
					}
				}
				
				m_WidgetGroup.Remove( name);
			}
			else
			{
				Util.DebugLog("Not Found GUIWidgetGroup : " + name);
			}
			
		}
		
		if( DebugMessage)	Util.DebugLog("]DeleteWidgetGroup[ NGUIMgr");
	}
	
	/// <summary>
	/// Empties the registry and leaves every depth-type slot as an allocated empty list, without
	/// touching the Depth values already set on groups.
	/// </summary>
	public void AllClearWidgetGroup()
	{
		if( DebugMessage)	Util.DebugLog("[AllClearWidgetGroup] NGUIMgr");
		
		if( null != m_WidgetGroup)
			m_WidgetGroup.Clear();
		
		if( null != m_DepthList)
		{
			for(int i = 0, max = (int)eDEPTHTYPE.Max; i < max; i++)
			{
				if( null == m_DepthList[i])
				{
					m_DepthList[i] = new ArrayList();
				}
				
				m_DepthList[i].Clear();
			}
		}
		
		if( DebugMessage)	Util.DebugLog("]AllClearWidgetGroup[ NGUIMgr");
	}
	
	/// <summary>
	/// Searches CurObject and its active descendants and returns the first slider whose name
	/// compares equal to Name, or null. The three finders below repeat this pattern for labels,
	/// event listeners and sprites.
	/// </summary>
	public UISlider FindUISlider( GameObject CurObject, string Name)
	{
		UISlider[] widgets = CurObject.GetComponentsInChildren<UISlider>();
		
		if( null != widgets)
		{
			foreach( UISlider widget in widgets)
			{
				if( null != widget)
				{
					// CompareTo returns 0 only when the strings are equal under culture-sensitive
					// comparison, so this is a name match.
					int State = widget.name.CompareTo(Name);
			                
					if( State == 0)
					{
						return widget;
					}
				}
			}
		}
		
		return null;
	}
	
	public UILabel FindUILabel( GameObject CurObejct, string Name)
	{
		UILabel[] widgets = CurObejct.GetComponentsInChildren<UILabel>();

		if( null != widgets)
		{
			foreach( UILabel widget in widgets)
			{
				if( null != widget)
				{
					int State = widget.name.CompareTo(Name);
	                
					if( State == 0)
					{
						return widget;
					}
				}
			}
		}
		
		return null;
	}
	
	public UIEventListener FindUIEventListener( GameObject CurObejct, string Name)
	{
		UIEventListener[] widgets = CurObejct.GetComponentsInChildren<UIEventListener>();

		if( null != widgets)
		{
			foreach( UIEventListener widget in widgets)
			{
				int State = widget.name.CompareTo(Name);
				
				if( State == 0)
				{
					return widget;
				}
			}
		}
		
		return null;
	}
	
	public UISprite FindUISprite( GameObject CurObejct, string Name)
	{
		UISprite[] widgets = CurObejct.GetComponentsInChildren<UISprite>();

		if( null != widgets)
		{
			foreach( UISprite widget in widgets)
			{
				int State = widget.name.CompareTo(Name);
				
				if( State == 0)
				{
					return widget;
				}
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns the GUIWidgetGroup of a registered transform, or null when the name is unknown, the
	/// transform is gone or it lacks the component. The error log fires only with DebugMessage on.
	/// </summary>
	public GUIWidgetGroup FindWidgetGroup(string name)
	{
		if( m_WidgetGroup.ContainsKey(name))
		{
			// 다른 씬에서 가비지 컬랙션이 된 오브젝트를 찾는경우.
			if( null == m_WidgetGroup[name])
			{
				m_WidgetGroup.Remove( name);
				return null;
			}
			
			GUIWidgetGroup GroupInfo = m_WidgetGroup[name].GetComponent(typeof(GUIWidgetGroup)) as GUIWidgetGroup;
			if( null != GroupInfo)
			{
				return GroupInfo;
			}
		}

		if( DebugMessage)
		{
			Debug.LogError("Not Found WidgetGroup : " + name);
		}
		
		return null;
	}
	
	/// <summary>
	/// Relies on a naming convention: GetComponent(string) looks up by type name, so the group must
	/// be registered under the component's type name. For example, FindUIComponent("GUIMessageBox")
	/// needs a transform named GUIMessageBox that carries a GUIMessageBox component.
	/// </summary>
	public Component FindUIComponent(string name)
	{
		GUIWidgetGroup groupInfo = FindWidgetGroup(name);
		if( null != groupInfo)
		{
			Component component = groupInfo.transform.GetComponent(name);
			if( null != component)
			{
				return component;
			}
		}

		Util.DebugLog("Not Found UIComponent : " + name);
		
		return null;
	}
	
	/// <summary>
	/// Finds by name anywhere under the "UI Root (2D)" object, including the root itself, and
	/// returns null when that root is not found among active objects.
	/// </summary>
	public GameObject FindUIObject( string Name)
	{
		GameObject widgetObject = GameObject.Find("UI Root (2D)");
		if( null != widgetObject)
		{
			return FindSubObject( widgetObject, Name);
		}

		return null;
	}

	/// <summary>
	/// Depth-first pre-order search: the node itself is checked first, then each child subtree in
	/// index order, and the first match wins.
	/// </summary>
	private GameObject FindSubObject( GameObject pGameObject, string Name)
	{
		int iResult = pGameObject.name.CompareTo(Name);
		
		if( iResult != 0)
		{
			int childCount = pGameObject.transform.GetChildCount();
			for (int i = 0; i < childCount; ++i)
			{
				Transform childTransform =  pGameObject.transform.GetChild(i);
				
				GameObject childObj = FindSubObject(  childTransform.gameObject, Name);
				if( null != childObj)
				{
					return childObj;
				}
			}
		}
		else
		{
			return pGameObject;
		}
		
		return null;
	}
	
	/// <summary>
	/// Rebuilds the order and depths of one depth type. Names are bucketed by each group's
	/// DepthOption, keeping insertion order within a bucket, and names whose group can no longer be
	/// found are dropped. Buckets are then replayed in enum order, rebuilding the list and
	/// assigning depths.
	/// </summary>
	private void SortPanel(eDEPTHTYPE type)
	{
		if( null == m_WidgetGroup || null == m_DepthList)	return;
		
		ArrayList[] List = new ArrayList[(int)eDEPTHOPTION.Max];
		for(int i = 0; i < List.Length; i++)
		{
			List[i] = new ArrayList();
		}

		foreach(string name in m_DepthList[(int)type])
		{
			GUIWidgetGroup Group = FindWidgetGroup( name);
			if( null != Group)
				List[(int)Group.DepthOption].Add( Group);
		}
		
		// Cleared before the refill so that its Count serves as the running position while depths
		// are assigned.
		m_DepthList[(int)type].Clear();
		
		for(int i = 0; i < (int)eDEPTHOPTION.Max; i++)
		{
			foreach(GUIWidgetGroup GroupInfo in List[i])
			{
				// Example: Center base -100 with one AlwaysBottom group A and one AlwaysTop group
				// B gives A -100 - 0*20 = -100 and B -100 - 1*20 = -120. The base is read through
				// the group's own DepthType rather than the type parameter.
				GroupInfo.Depth = m_DepthPosType[(int)GroupInfo.DepthType] - m_DepthList[(int)type].Count * m_DepthGab;
				m_DepthList[(int)type].Add( GroupInfo.name);
			}
		}
	}	

	
	/// <summary>
	/// Stores target as the local character and caches its ObjectInfo. A null target changes
	/// nothing, while a target lacking ObjectInfo leaves myCharacterObjectInfo null.
	/// </summary>
	private void RegisterMyCharacter(GameObject target)
	{	
		if( null == target)	return;
		
		myCharacter = target;
		
		myCharacterObjectInfo = myCharacter.GetComponent<ObjectInfo>();
		if( null == myCharacterObjectInfo)	return;
		
		

	}

	/// <summary>
	/// Looks up the object tagged GUICamera and returns its Camera. On failure it logs the loaded
	/// level name and returns null.
	/// </summary>
	public Camera FindGUICamera()
	{
		GameObject uiMgrObject = GameObject.FindGameObjectWithTag("GUICamera");
		if(null != uiMgrObject)
		{
			Camera camera = uiMgrObject.GetComponent(typeof(Camera)) as Camera;
			if(null != camera)
			{
				return camera;
			}
		}
		
		Util.DebugLog( "UICamera-->Current Level is " + Application.loadedLevelName);
		return null;
	}
	
	/// <summary>
	/// Closes the STAGE_CLEAR message box only when it is currently active, then clears all
	/// nickname head info and all NPC UI info. Each step logs and skips on its own if its component
	/// is not registered.
	/// </summary>
	public void ClosePanel()
	{
		GUIMessageBox messagebox = (GUIMessageBox)NGUIMgr.instance.FindUIComponent("GUIMessageBox");
		if( null != messagebox)
		{
			if( messagebox.CheckActiveBox(GUIMessageBox.eBOXTYPE.STAGE_CLEAR))
				messagebox.Close(GUIMessageBox.eBOXTYPE.STAGE_CLEAR);
		}

		DeleteAllNickName();
		DeleteAllNpcUIInfo();
		
		return ;
	}

	// NPC Lobby UI
	public void AddNpcUIInfo(int nObjectID, Vector3 TargetPos, int nMobTID)
	{
		// Scans the store function templates for the first entry that matches the current map
		// stage and the given mob template ID and has a button type other than 1. Only that first
		// match is added, and no match adds nothing.
		List<Store_FunctionData> listData = Store_FunctionDataManager.instance.GetTemplateList();
		if( null == listData)
		{
			Debug.LogError("Not Found Store_Fuction Template");
			return ;
		}
		
		foreach( Store_FunctionData data in listData)
		{
			if( data.int_StageTID != MapManager.instance.m_StageData.m_StageInfo.m_nStageTID)
				continue;
			
			if( data.int_StoreButtonType == 1) 
				continue;
			
			if( nMobTID != data.int_MobTID)
				continue;
			
			// The lookup happens only after a template matches, so a missing GUINpcUIInfo is
			// reported only for NPCs that need an entry.
			GUINpcUIInfo nNpcUIInfo = (GUINpcUIInfo)FindUIComponent("GUINpcUIInfo");
			if( null == nNpcUIInfo)
			{
				Debug.LogError("[StoreBtn] GUINpcUIInfo == null ");
				return ;
			}
			
			nNpcUIInfo.AddUIInfo( nObjectID, TargetPos, data.int_StoreTID, data.int_CashTID);
			
			return ;
		}
	}
	
	public void DeleteNPCUIInfo( int nObjectID)
	{
		GUINpcUIInfo nNpcUIInfo = (GUINpcUIInfo)FindUIComponent("GUINpcUIInfo");
		if( null == nNpcUIInfo)
		{
			Debug.LogError("[StoreBtn] GUINpcUIInfo == null ");
			return ;
		}
		
		nNpcUIInfo.DeleteUIInfo(nObjectID);
	}
	
	
	public void DeleteAllNpcUIInfo()
	{
		GUINpcUIInfo nNpcUIInfo = (GUINpcUIInfo)FindUIComponent("GUINpcUIInfo");
		if( null == nNpcUIInfo)
		{
			Debug.LogError("[StoreBtn] GUINpcUIInfo == null ");
			return ;
		}
		
		nNpcUIInfo.DeleteAllUIInfo();
	}
	
	/// <summary>
	/// Adds head info for the object through the registered GUICharacterHeadInfo, passing IsBan
	/// through unchanged.
	/// </summary>
	public void AddNickName( ObjectInfo data, bool IsBan)
	{
		GUICharacterHeadInfo nHeadInfo = (GUICharacterHeadInfo)FindUIComponent("GUICharacterHeadInfo");
		if( null == nHeadInfo)
		{
			Debug.LogError("[AddNickName] GUICharacterHeadInfo == null ");
			return ;
		}
		
		nHeadInfo.AddHeadInfo( data, IsBan);
	}
	
	public void DeleteNickName( int ObjectID)
	{
		GUICharacterHeadInfo nHeadInfo = (GUICharacterHeadInfo)FindUIComponent("GUICharacterHeadInfo");
		if( null == nHeadInfo)
		{
			Debug.LogError("[AddNickName] GUICharacterHeadInfo == null ");
			return ;
		}
		
		nHeadInfo.DeleteHeadInfo( ObjectID);
	}
	
	public void DeleteAllNickName()
	{
		GUICharacterHeadInfo nHeadInfo = (GUICharacterHeadInfo)FindUIComponent("GUICharacterHeadInfo");
		if( null == nHeadInfo)
		{
			Debug.LogError("[AddNickName] GUICharacterHeadInfo == null ");
			return ;
		}
		
		nHeadInfo.DeleteAllHeadInfo();
	}
	
	/// <summary>
	/// Opens a NORMAL_ONE_BUTTON box with no title, wired by name to the OnNormal_OK and
	/// OnNormal_CANCEL handlers. It returns false only when no GUIMessageBox is registered.
	/// </summary>
	public static bool OpenMessageBox(string message)
	{
		GUIMessageBox messagebox = (GUIMessageBox)instance.FindUIComponent("GUIMessageBox");
		if( null == messagebox)
		{
			Debug.LogError("Not found GUIMessageBox");
			return false;
		}
		
		messagebox.OpenMessageBox(GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON, 0f, "OnNormal_OK", "OnNormal_CANCEL", string.Empty, message, string.Empty, string.Empty, string.Empty, null, false);
		
		return true;
	}
	
	/// <summary>
	/// Same box, but the title text is fetched from the message string table by a fixed ID.
	/// </summary>
	public static bool OpenMessageBox(string message, int size, Color color)
	{
		GUIMessageBox messagebox = (GUIMessageBox)instance.FindUIComponent("GUIMessageBox");
		if( null == messagebox)
		{
			Debug.LogError("Not found GUIMessageBox");
			return false;
		}
		
		string sTitle = MessageStringManager.instance.FindMessageText(199110);
		messagebox.OpenMessageBox(GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON, 0f, "OnNormal_OK", "OnNormal_CANCEL", string.Empty, message, sTitle, string.Empty, string.Empty, null, false);
		
		return true;
	}
	
	/// <summary>
	/// Same as the first overload, except that the OK button calls the handler named OkFuncName.
	/// </summary>
	public static bool OpenMessageBox(string message, string OkFuncName)
	{
		GUIMessageBox messagebox = (GUIMessageBox)instance.FindUIComponent("GUIMessageBox");
		if( null == messagebox)
		{
			Debug.LogError("Not found GUIMessageBox");
			return false;
		}
		messagebox.OpenMessageBox(GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON, 0f, OkFuncName, "OnNormal_CANCEL", string.Empty, message, string.Empty, string.Empty, string.Empty, null, false);
		return true;
	}
	
	
	/// <summary>
	/// Core overload that the ID-based ones funnel into. A titleID of zero or less means no title;
	/// a positive ID that is not found aborts with false before the box opens.
	/// </summary>
	public static bool OpenMessageBox(GUIMessageBox.eBOXTYPE type, float delayTime, string leftFuncName, string rightFuncName, string timeEndFuncName, string msg, int titleID, string leftBtnMsg, string rightBtnMsg, GameObject dataObject,  bool Raid)
	{
		GUIMessageBox messagebox = (GUIMessageBox)instance.FindUIComponent("GUIMessageBox");
		if( null == messagebox)
		{
			Debug.LogError("Not found GUIMessageBox");
			return false;
		}
		
		MessageStringData stringData = null;
		string title = string.Empty;
		if(titleID > 0)
		{
			stringData = MessageStringManager.instance.FindMessageTemplate( titleID);
			if( null==stringData)
			{
				Debug.LogError("stringData == null");
				return false;
			}
			title = stringData.text_String;
		}
		messagebox.OpenMessageBox(type, delayTime, leftFuncName, rightFuncName, timeEndFuncName, msg, title, leftBtnMsg, rightBtnMsg, dataObject, Raid);
		
		return true;
	}
	
	/// <summary>
	/// Resolves the message and button texts from IDs, where an ID of zero or less leaves its text
	/// empty. Any positive ID that fails to resolve returns false without opening the box, and Raid
	/// is always passed as false.
	/// </summary>
	public static bool OpenMessageBox(GUIMessageBox.eBOXTYPE type, float delayTime, string leftFuncName, string rightFuncName, string timeEndFuncName, int messageID, int titleID, int leftBtnID, int rightBtnID, GameObject dataObject)
	{
		MessageStringData stringData = null;
		string msg = string.Empty;
		string leftBtnMsg = string.Empty;
		string rightBtnMsg = string.Empty;
		
		if(messageID > 0)
		{
			stringData = MessageStringManager.instance.FindMessageTemplate( messageID);
			if( null==stringData)
			{
				Debug.LogError("stringData == null");
				return false;
			}
			msg = stringData.text_String;
		}
		
		if(leftBtnID > 0)
		{
			stringData = MessageStringManager.instance.FindMessageTemplate( leftBtnID);
			if( null==stringData)
			{
				Debug.LogError("stringData == null");
				return false;
			}
			leftBtnMsg = stringData.text_String;
		}
		
		if(rightBtnID > 0)
		{
			stringData = MessageStringManager.instance.FindMessageTemplate( rightBtnID);
			if( null==stringData)
			{
				Debug.LogError("stringData == null");
				return false;
			}
			rightBtnMsg = stringData.text_String;
		}
		
		return OpenMessageBox(type, delayTime, leftFuncName, rightFuncName, timeEndFuncName, msg, titleID, leftBtnMsg, rightBtnMsg, dataObject,  false);
	}
	
	/// <summary>
	/// Unpacks an element whose message is given as an ID into the ID-based overload.
	/// </summary>
	public static bool OpenMessageBox(GUIMessageBoxElementAddMessageID boxElement)
	{
		return OpenMessageBox(boxElement.m_Type, boxElement.m_DelayTime, boxElement.m_LeftFuncName, boxElement.m_RightFuncName, boxElement.m_TimeEndFuncName, boxElement.m_MessageID, boxElement.m_TitleMessageID, boxElement.m_MessageLeftBtnID, boxElement.m_MessageRightBtnID, boxElement.m_DataObject);
	}
	
	/// <summary>
	/// For elements that carry the message as a literal string: only the button labels are resolved
	/// by ID, and the element's Raid flag is passed through.
	/// </summary>
	public static bool OpenMessageBox(GUIMessageBoxElementAddMessageString boxElement)
	{
		MessageStringData stringData = null;
		string leftBtnMsg = string.Empty;
		string rightBtnMsg = string.Empty;
		if(boxElement.m_MessageLeftBtnID > 0)
		{
			stringData = MessageStringManager.instance.FindMessageTemplate( boxElement.m_MessageLeftBtnID);
			if( null==stringData)
			{
				Debug.LogError("stringData == null");
				return false;
			}
			leftBtnMsg = stringData.text_String;
		}
		
		if(boxElement.m_MessageRightBtnID > 0)
		{
			stringData = MessageStringManager.instance.FindMessageTemplate( boxElement.m_MessageRightBtnID);
			if( null==stringData)
			{
				Debug.LogError("stringData == null");
				return false;
			}
			rightBtnMsg = stringData.text_String;
		}
		
		return OpenMessageBox(boxElement.m_Type, boxElement.m_DelayTime, boxElement.m_LeftFuncName, boxElement.m_RightFuncName, boxElement.m_TimeEndFuncName, boxElement.m_MessageString, boxElement.m_TitleMessageID, leftBtnMsg, rightBtnMsg, boxElement.m_DataObject,  boxElement.m_Raid);
	}
	

	/// <summary>
	/// Forwards to the registered HUDMessage component; false means the component was not found.
	/// </summary>
	public static bool ShowHUDMessage(string msg, int displaytime, int checksamMsg, string strColor, float fSize)
	{
		HUDMessage hudMessage = (HUDMessage)instance.FindUIComponent("HUDMessage");
		if( null == hudMessage)
		{
			Debug.LogError("Not found HUDMessage");
			return false;
		}

		hudMessage.AddMessage(msg, displaytime, checksamMsg, strColor, fSize);
		return true;
	}

	/// <summary>
	/// Unlike the other helpers, this goes through GUIMgr's chat window rather than the group
	/// registry, and returns false without logging when the window is missing.
	/// </summary>
	public static bool AddChatWindow(string strSender, string strContents, byte cChatType,  bool bShowChatView)
	{
		GUIHUDChatWindow hudMessage = GUIMgr.instance.pNewHUDChatWindow;
		if( null == hudMessage)
		{
			return false;
		}
				
		hudMessage.SubmitTextList(strSender, strContents, cChatType, bShowChatView);
		return true;
	}
}
