// Replacement for NGUI: DownloadTexture, which fetches an image from url and puts it on the
// material of the widget or renderer of its object.
using System.Collections;
using UnityEngine;

public class DownloadTexture : MonoBehaviour
{
	public string url;

	Texture2D mTex;

	/// <summary>Coroutine: downloads url and applies the image.</summary>
	public IEnumerator doDownLoad()
	{
		WWW www = new WWW(url);
		yield return www;

		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.LogWarning("DownloadTexture: " + url + ": " + www.error);
			yield break;
		}
		mTex = www.texture;
		if (mTex == null) yield break;

		UIWidget widget = GetComponent<UIWidget>();
		Material mat = widget != null ? widget.material : null;
		if (mat == null)
		{
			Renderer ren = GetComponent<Renderer>();
			if (ren != null) mat = ren.material;
		}
		if (mat != null) mat.mainTexture = mTex;
	}
}
