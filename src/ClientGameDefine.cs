/*
 * Holds tuning flags and numeric constants as a scene component that other code reaches through a
 * lazily resolved singleton. The static fields are shared by the whole program no matter which
 * instance exists. Awake registers the first instance and applies the screen sleep setting chosen
 * in m_SleepTimeout.
 */
using UnityEngine;

public class ClientGameDefine : MonoBehaviour {
	
	//VERY IMPORTANT DEFINE VALUE
	public int 	m_CyronexGameCode = 0;	//CYRONEX COde
	public 		bool 		m_TestPotal = true;	//Check Potal Local Port
	public 		bool 		m_UseEffectToolMode = false;
	public 		bool 		m_UseAniToolMode = false;
	public		bool 		m_UseSpawnerToolMode = false;
	public 		bool 		m_bKaTokLogin = false;						///// bool = ture : 카톡 서버로 로그인 // 굿템 테스트 기능
	public 		bool 		m_bDevelopVersion = false;
	public static float 	m_fZoneClearDelayTime = 2.0f;	
	public static float 	m_ModAttPos = 0.1f;
	public static int 		DUNGEON_SELECT_INVEN_CHECK = 25;
	
	public static float 	EFFECT_SHOW_HP_PERCENT		= 20.0f;
	
	public static double	ADVANCED_PRICE				= 1.3;	// ADVANCE 악세사리 추가 가격
	public static double	RADE_PRICE					= 1.6;	// RADE 악세사리 추가 가격
	
	
    [HideInInspector]
	public bool UseToolMode
	{
		get
		{
			if(m_UseEffectToolMode == true 
			|| m_UseAniToolMode == true
			|| m_UseSpawnerToolMode == true)
				return true;
			
			return false;
		}
	}
	public ScreenSleepType 	m_SleepTimeout = ScreenSleepType.NEVER_SLEEP;
	
	public float 			m_AddPreBuffTimeValue = 1.0f;
	
	public float 			m_fInvenVaule = 0;

	#region Singleton

	static ClientGameDefine s_instance = null;

	
	/// <summary>
	/// Returns the cached component, or else searches the scene for one; if none exists it logs an
	/// error and creates a new GameObject carrying a fresh component.
	/// </summary>
	public static ClientGameDefine instance
	{
		get {
			if(null == s_instance) {
				s_instance = FindObjectOfType(typeof(ClientGameDefine)) as ClientGameDefine;
				
				if( null == s_instance ) {
					Debug.LogError("ClientGameDefine");
					GameObject go = new GameObject("ClientGameDefine");
					s_instance = go.AddComponent(typeof(ClientGameDefine)) as ClientGameDefine;
				}
			}

			return s_instance;
		}
	}	
	
	#endregion
	
	void Awake()
	{
		// An instance that is already registered is kept, so a second component in the scene does
		// not replace it.
		if(s_instance == null) s_instance = this;
		
		// Any value other than NEVER_SLEEP falls back to the device's own sleep setting.
		if(m_SleepTimeout == ScreenSleepType.NEVER_SLEEP)
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		else
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}
	
	
	void OnApplicationQuit()
	{
		// Clearing the cache makes the next access of instance search the scene again instead of
		// returning this component.
		s_instance = null;
	}

}
