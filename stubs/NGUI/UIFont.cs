// Replacement for NGUI: UIFont, a bitmap font with a material. A reference font forwards to its
// replacement, so switching one replacement switches every label that uses the reference.
using UnityEngine;

public class UIFont : MonoBehaviour
{
	public enum SymbolStyle { None, Uncolored, Colored }

	[SerializeField] Material mMat;
	[SerializeField] int mSize = 16;
	[SerializeField] UIFont mReplacement;

	public UIFont replacement
	{
		get { return mReplacement; }
		set { mReplacement = (value == this) ? null : value; }
	}

	public Material material
	{
		get { return mReplacement != null ? mReplacement.material : mMat; }
		set { if (mReplacement != null) mReplacement.material = value; else mMat = value; }
	}

	/// <summary>The line height in pixels.</summary>
	public int size
	{
		get { return mReplacement != null ? mReplacement.size : mSize; }
		set { if (mReplacement != null) mReplacement.size = value; else mSize = value; }
	}

	/// <summary>The font's texture: the main texture of its material.</summary>
	public Texture2D texture
	{
		get { Material m = material; return m != null ? m.mainTexture as Texture2D : null; }
	}
}
