/*
 * Sends NGUIMgr's base resolution to the UpdateResolution handlers on its own object once at
 * start, then removes itself.
 */
using UnityEngine;

public class NGUIResolutionConnector : MonoBehaviour 
{	
	private void Start() 
	{
		gameObject.SendMessage("UpdateResolution", NGUIMgr.instance.baseResolution);
		Destroy( this );		
	}	
}
