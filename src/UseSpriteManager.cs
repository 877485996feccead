/*
 * At start, registers each prefab's sprite with this object's SpriteManager and marks it managed.
 * When the sprite plays on start, it also sets the sprite's color layer and leaves animation 0
 * paused.
 */
using UnityEngine;

/// <summary>
/// 这是负责调用SpriteManager添加一个管理的脚本
/// 需要管理的StarSprite
/// </summary>
public class UseSpriteManager : MonoBehaviour
{
	private SpriteManager spriteManager;
	public GameObject[] prefab;
	// Use this for initialization
	void Start ()
	{
		spriteManager = gameObject.GetComponent<SpriteManager>();
		if(spriteManager == null)
		{
			Debug.Log("has no SpriteManager");
			return;
		}
		//	添加到管理里面
		for(int i = 0; i < prefab.Length;++i)
		{
			SpriteRoot _spriteRoot = prefab[i].GetComponent<SpriteRoot>();
			if(_spriteRoot == null)
			{
				Debug.Log("has no SpriteRoot");
				// A prefab without a SpriteRoot ends the whole loop, so later prefabs stay
				// unregistered.
				return;
			}
			//	动态的添加需要管理的sprite
			spriteManager.AddSprite(_spriteRoot);
			PackedSpriteAdd add = (PackedSpriteAdd)_spriteRoot;
			add.manager = spriteManager;
			add.managed = true;
			add.bIsManaged = true;

			if (add.playAnimOnStart && add.defaultAnim < add.animations.Length && Application.isPlaying)
			{
				add.SetColorLayer();
				add.PlayAnim(0);
				add.PauseAnim();
			}


		}
	}
}
