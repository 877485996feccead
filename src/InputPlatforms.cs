/*
 * Clones every entry of InputPrefabs under this platform and keeps only the clone at
 * CurrentInputIndex active. When InputIndex is changed, for example in the inspector, Update sends
 * a single "RequestInputChange" message with this object to MessageGenerator. When ChangeInput
 * runs, it swaps the active clone and clears the pending flag, so further changes are accepted.
 * Release destroys all clones on destroy or quit.
 */
using UnityEngine;

public class InputPlatforms : MonoBehaviour 
{
	public			bool			DebugMessage = false;
	
	public 			KindOfInputPlatform Kind;
	public 			int InputIndex = 0;
	private			int CurrentInputIndex = 0;	
	private			bool AlreadyRequestChangeInput = false;
			
	public 			GameObject[] InputPrefabs;
	private			GameObject[] Inputs;
	public			GameObject[] inputs
	{
		get
		{
			return Inputs;
		}
	}	

	void Awake()
	{
		if( DebugMessage ) Util.DebugLog("[Start] InputPlatforms" );
		
		if( null == InputPrefabs )
		{
			Debug.LogError("You must set InputPrefabs");
			return;
		}

		// For an out-of-range index, the editor logs and stops without building, while a player
		// falls back to 0; with 3 prefabs, InputIndex 5 becomes 0.
		if( InputPrefabs.Length <= InputIndex )
		{
			if( Application.isEditor )
			{
				Debug.LogError("InputIndex variables invalid value" );
				return;
			}
			
			InputIndex = 0;			
		}
		CurrentInputIndex = InputIndex;

		Inputs = new GameObject[InputPrefabs.Length];
		
		for( int i = 0; i < InputPrefabs.Length; ++i  )
		{
			Inputs[i] = Instantiate( InputPrefabs[i] ) as GameObject;
			Inputs[i].transform.parent = this.transform;
			// All clones start inactive, so only the selected one is switched on after the loop.
			Inputs[i].SetActiveRecursively( false );
		}
		
		Inputs[CurrentInputIndex].SetActiveRecursively( true );
		
		if( DebugMessage ) Util.DebugLog("]Start[ InputPlatforms" );
	}
	
	void Update()
	{
		// While a request is pending, further index changes wait until ChangeInput clears the
		// flag.
		if( AlreadyRequestChangeInput ) return;
		if( InputIndex == CurrentInputIndex ) return;
		
		// An out-of-range index is reverted to the current one instead of being requested.
		if( InputIndex >= Inputs.Length )
		{
			if( DebugMessage ) Util.DebugLog("]Start[ InputIndex is Over size" );
			
			InputIndex = CurrentInputIndex;
			return;
		}

		AlreadyRequestChangeInput = true;
		MessageGenerator.instance.SendMessage( "RequestInputChange", gameObject );
	}
	
	void ChangeInput()
	{
		Inputs[CurrentInputIndex].SetActiveRecursively( false );
		
		CurrentInputIndex = InputIndex;
		Inputs[CurrentInputIndex].SetActiveRecursively( true );
		
		AlreadyRequestChangeInput = false;
	}
	
	void Release()
	{
		InputPrefabs = null;
		
		if( null != Inputs )
		{
			foreach( GameObject target in Inputs )
			{
				Destroy( target );
			}
			
			Inputs = null;
		}
	}
	
	void OnDestroy()
	{
		Release();
	}

	void OnApplicationQuit()
	{
		Release();
	}
}
