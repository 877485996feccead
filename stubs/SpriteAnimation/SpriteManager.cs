// Replacement for the sprite-animation library (SpriteManager): the component that sprites are added to so that
// they are drawn together; it keeps its sprites and starts the ones added to it. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class SpriteManager : MonoBehaviour
{
	readonly List<SpriteRoot> sprites = new List<SpriteRoot>();

	/// <summary>Takes the sprite into this manager and starts it (a managed sprite does not start itself).</summary>
	public SpriteRoot AddSprite(SpriteRoot sprite)
	{
		if (sprite == null) return null;
		if (!sprites.Contains(sprite))
			sprites.Add(sprite);
		sprite.manager = this;
		sprite.managed = true;
		sprite.Begin();
		return sprite;
	}
}
