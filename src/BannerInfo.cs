/*
 * Shows a notice's contents string as a downloaded banner image. The image object is hidden
 * instead when the string is null or empty.
 */
using UnityEngine;

public class BannerInfo : MonoBehaviour {
	public  DownloadTexture     m_BannerImg = null;

	public void SetData(TNoticeBase Data) {
		SetBannerImage(m_BannerImg, Data.m_strContents);
	}
	
	private void SetBannerImage(DownloadTexture target, string imageUrl) {
		if(string.IsNullOrEmpty(imageUrl)) {
			target.gameObject.SetActiveRecursively(false);
			return;
		}

		target.url = imageUrl;
		StartCoroutine(target.doDownLoad());
		target.gameObject.SetActiveRecursively(true);
	}
}
