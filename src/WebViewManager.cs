using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the intro notices the server sent (NtcIntroNotice) and shows them in the notice window
/// (GUIWebView) when asked.
/// </summary>
public class WebViewManager : Singleton<WebViewManager>
{
	private List<TNoticeBase> m_NoticeList = new List<TNoticeBase>();

	public void SetNoticeBase(List<TNoticeBase> vecNotice)
	{
		m_NoticeList.Clear();
		if (vecNotice != null)
			m_NoticeList.AddRange(vecNotice);
	}

	/// <summary>
	/// Opens the notice window with the kept notices; GUIWebView skips the notices it has already
	/// shown once. Does nothing when the window is not loaded.
	/// </summary>
	public void OpenWebView()
	{
		GUIWebView webView = NGUIMgr.instance.FindUIComponent("GUIWebView") as GUIWebView;
		if (webView == null)
		{
			Debug.LogError("[WebViewManager] GUIWebView == null");
			return;
		}
		webView.SetData(m_NoticeList);
	}
}
