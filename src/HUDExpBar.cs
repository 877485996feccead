/*
 * Copies the character's experience onto a slider every frame, skipping frames until ObjectMgr
 * holds the player's character info.
 */
using UnityEngine;

public class HUDExpBar : MonoBehaviour 
{
	public	UISlider	uiEXP;

	public void Open( bool flag )
	{
		gameObject.SetActiveRecursively(flag);
		
	}
	void OnApplicationQuit()
	{
		uiEXP = null;
	}

	public	void	SetExp( float exp )
	{
		uiEXP.sliderValue = exp;
    }

	void Update () 
	{
		if( ObjectMgr.instance.m_MyCharObjectInfo == null )
			return;

		SetExp( MessageGenerator.instance.GetGUICharacterExp() );
	}
}
