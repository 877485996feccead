// Replacement for NGUI: UISprite (a widget showing one sprite of an atlas) and its sliced and
// filled variants. They hold the atlas and sprite name; nothing is drawn.
using UnityEngine;

public class UISprite : UIWidget
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName = "";
	UIAtlas.Sprite mSprite;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { if (mAtlas != value) { mAtlas = value; mSprite = null; } }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { if (mSpriteName != value) { mSpriteName = value; mSprite = null; } }
	}

	/// <summary>The atlas's material, which all its sprites share.</summary>
	public override Material material
	{
		get { return mAtlas != null ? mAtlas.spriteMaterial : null; }
		set { if (mAtlas != null) mAtlas.spriteMaterial = value; }
	}

	/// <summary>Looks the sprite up in the atlas again (after the name or the atlas changed).</summary>
	public void UpdateUVs(bool force)
	{
		if (force || mSprite == null || mSprite.name != mSpriteName)
			mSprite = (mAtlas != null && !string.IsNullOrEmpty(mSpriteName)) ? mAtlas.GetSprite(mSpriteName) : null;
	}

	/// <summary>Sets the scale to the sprite's size in the atlas, in pixels.</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		UpdateUVs(false);
		if (mSprite == null) return;
		float w = Mathf.Round(mSprite.outer.width), h = Mathf.Round(mSprite.outer.height);
		if (w > 0f && h > 0f)
		{
			Vector3 scale = cachedTransform.localScale;
			cachedTransform.localScale = new Vector3(w, h, scale.z);
		}
	}
}

/// <summary>A sprite drawn as a nine-slice; for the stand-in it is a plain sprite.</summary>
public class UISlicedSprite : UISprite
{
	/// <summary>A sliced sprite keeps the size it was given, so only the position is snapped.</summary>
	public override void MakePixelPerfect()
	{
		Vector3 scale = cachedTransform.localScale;
		base.MakePixelPerfect();
		cachedTransform.localScale = new Vector3(Mathf.Round(scale.x), Mathf.Round(scale.y), scale.z);
	}
}

/// <summary>A sprite drawn only in part, as a progress bar or cool-down.</summary>
public class UIFilledSprite : UISprite
{
	[SerializeField] float mFillAmount = 1f;

	/// <summary>The filled part, from 0 (empty) to 1 (full).</summary>
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}
