/*
 * Chooses the input platform at startup by instantiating either the mobile or the PC platform
 * prefab as a child and keeping its InputPlatforms component. Awake registers the shared instance
 * and checks that both prefabs are assigned. It then forces the mobile platform when
 * AutoChangePlatform is set, or otherwise follows the serialized KindOfInputPlatforms choice.
 * Assigning InputPlatform also refreshes PlatformName, a readable label of the current kind.
 */
using UnityEngine;

public class InputMgr : MonoBehaviour 
{
	public 		bool 				DebugMessage = false;

	[SerializeField]
	private		KindOfInputPlatform KindOfInputPlatforms;
	public		KindOfInputPlatform kindOfInputPlatforms
	{
		get
		{
			return KindOfInputPlatforms;
		}
	}
	
	public 		GameObject 	MobilePlatformPrefab;
	public 		GameObject 	PCPlatformPrefab;
	
	public		bool		AutoChangePlatform = true;
		
	public		string		PlatformName = "None";
	private		InputPlatforms inputPlatform = null;
	/// <summary>
	/// Keeps PlatformName in step: a platform whose Kind is Mobile gives "Current: Mobile
	/// Platform", and null gives "None".
	/// </summary>
	public		InputPlatforms InputPlatform
	{
		get
		{
			return inputPlatform;
		}
		set
		{
			inputPlatform = value;
			if( null != inputPlatform )
			{
				PlatformName = "Current: " + InputPlatform.Kind.ToString() + " Platform";
			}
			else 
			{
				PlatformName = "None";
			}
		}
	}
	
	private static InputMgr s_instance = null;
	public static InputMgr instance
	{
		get
		{
			if( null == s_instance )
			{
				s_instance = FindObjectOfType(typeof(InputMgr)) as InputMgr;
				if( null == s_instance )
				{
					Debug.LogError("InputMgr");	

					s_instance = (new GameObject("InputMgrContainer")).AddComponent(typeof(InputMgr)) as InputMgr;
				}
			}
			
			return s_instance;
		}
	}	
			
	void OnApplicationQuit()
	{
		if( DebugMessage ) Util.DebugLog("[OnApplicationQuit] InputMgr" );

		s_instance = null;
		MobilePlatformPrefab = null;
		PCPlatformPrefab = null;
		InputPlatform = null;

		if( DebugMessage ) Util.DebugLog("]OnApplicationQuit[ InputMgr" );
	}
	
	void Awake()
	{
		if( DebugMessage ) Util.DebugLog("[Awake] InputMgr" );

		// Only the first Awake claims the shared instance, yet every InputMgr that passes the
		// prefab checks still builds a platform.
		if( null == s_instance )
		{
			s_instance = this;			
		}
		
		// A missing prefab ends Awake before any platform is built, leaving InputPlatform null.
		if( null == MobilePlatformPrefab )
		{
			Debug.LogError("MobilePlatformPrefab is not set");
			return;
		}
		
		if( null == PCPlatformPrefab )
		{
			Debug.LogError("PCPlatformPrefab is not set");
			return;
		}
		
		if( AutoChangePlatform )
		{
			AutoChangePlatformInput();		
		}
		else 
		{
			SelectablePlatfomInput();
		}
		
		if( DebugMessage ) Util.DebugLog("]Awake[ InputMgr" );
	}
	
	void AutoChangePlatformInput()
	{
		// Auto mode sets the kind to Mobile regardless of the inspector value and does not use
		// PCPlatformPrefab.
		KindOfInputPlatforms = KindOfInputPlatform.Mobile;
		
		GameObject inputPlatformObj = Instantiate(MobilePlatformPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		if( null != inputPlatformObj )
		{
			InputPlatform = inputPlatformObj.GetComponent<InputPlatforms>();
		}				
		inputPlatformObj.transform.parent = this.transform;
	}
	
	void SelectablePlatfomInput()
	{
		GameObject inputPlatformObj = null;
		// Any kind other than Mobile gets the PC prefab.
		if( KindOfInputPlatforms == KindOfInputPlatform.Mobile )
		{
			inputPlatformObj = Instantiate(MobilePlatformPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			if( null != inputPlatformObj )
			{
				InputPlatform = inputPlatformObj.GetComponent<InputPlatforms>();
			}	
		}
		else 
		{
			inputPlatformObj = Instantiate(PCPlatformPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			if( null != inputPlatformObj )
			{
				InputPlatform = inputPlatformObj.GetComponent<InputPlatforms>();
			}	
		}
		
		inputPlatformObj.transform.parent = this.transform;
	}
}
