/*
 * Swaps a tutorial button's sprite by name, ignoring calls when no sprite is assigned.
 */
using UnityEngine;

public class GameTutorialBtn : MonoBehaviour
{
	public UISprite UIImage ;
	
	public void SetUIImageName(string Name)
	{
		if( UIImage != null)
			UIImage.spriteName = Name;
	}
	
	void Start ()
	{
		
	}
}
