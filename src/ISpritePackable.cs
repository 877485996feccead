using UnityEngine;

// Any packable sprite must have this interface. nearly all have no need for it, so it will not be auto-included
public interface ISpritePackable {
	GameObject gameObject { get; }
	/// <summary>
	/// States holds the texture animations that belong to a packable sprite.
	/// </summary>
	TextureAnim[] States { get; set; }
	SpriteRoot.ANCHOR_METHOD Anchor { get; }
	Color Color { get; set; }
	bool SupportsArbitraryAnimations { get; }
}
