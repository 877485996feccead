/*
 * Holds the sprite names for a button's normal, hover and pressed states, each empty by default.
 */
using UnityEngine;


// Never remove or modify


public class ImageBTNName
{
	public string normalSpriteName 		= string.Empty;
	public string HoverSpriteName 		= string.Empty;
	public string PressedSpriteName		= string.Empty;
}
