/*
 * Copies the four distance values set on this component into the GameOptionMgr singleton at Start,
 * then removes itself so the copy happens once.
 */
using UnityEngine;

public class GameOptionSetting : MonoBehaviour 
{	
	public float PlayerVisibleDistance = 100.0f;
	public float SoundLimitedDistance = 100.0f;	
	public float EffectLimitedDistance = 100.0f;		
	public float PickingLimitedDistance = 100.0f;
	
	// Use this for initialization
	void Start () 
	{
		GameOptionMgr go = GameOptionMgr.instance;
		go.PlayerVisibleDistance = PlayerVisibleDistance;
		go.SoundLimitedDistance = SoundLimitedDistance;	
		go.EffectLimitedDistance = EffectLimitedDistance;		
		go.PickingLimitedDistance = PickingLimitedDistance;		
		
		Destroy(this);
	}
}
