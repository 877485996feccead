/*
 * Drives the platform web view through WebMediator for this object, which starts inactive.
 * CyronexWebViewShow installs the mediator, stores the URL from AndroidManager and calls
 * ActivateWebView. ActivateWebView activates the object, loads the URL and fits the view between
 * two child anchors before showing it. DeactivateWebView hides the view and loads about:blank to
 * stop any loading.
 */
using UnityEngine;

/// <summary>
/// 결제 웹뷰 관련 설정
/// </summary>
public class WebCyronex : MonoBehaviour 
{
	/// <summary>
	/// Empty until SetWebViewURL is called; ActivateWebView loads whatever it holds.
	/// </summary>
	string	WebCyronexURL = string.Empty;
	
	public void Start()
	{
		gameObject.SetActiveRecursively(false);
	}

	public void Update()
	{
		if (WebMediator.IsVisible())
		{
			ProcessMessages();
		}
	}
	
	/// <summary>
	/// 웹뷰가 열린 상태에서 버튼을 클릭하면 처리할 내용
	/// </summary>
	void clickCloseWebViewButton(GameObject go)
	{
		DeactivateWebView();
		gameObject.SetActiveRecursively(false);
	}
	
	public void ActivateWebView()
    {
        string address_str = WebCyronexURL;
        
			gameObject.SetActiveRecursively(true);

		// UIWebView load
		WebMediator.LoadUrl(address_str);
		
		// For Open/Close Button
		Transform TopTransform		= transform.FindChild("WebLeftTop");
		Transform BottomTransform	= transform.FindChild("WebRightBottom");
		
		Camera GUICam = GameObject.FindWithTag("GUICamera").GetComponent<Camera>();
		
		if(GUICam != null)
		{
			// Anchors are projected to screen space, where y grows upward, and each margin is
			// measured from its own edge. On an 800x600 screen, left-top (50, 550) and
			// right-bottom (750, 40) give margins of left 50, top 50, right 50 and bottom 40.
			Vector3 leftTop 		= GUICam.WorldToScreenPoint( TopTransform.position );
			Vector3 rightBottom 	= GUICam.WorldToScreenPoint( BottomTransform.position );
			
			int leftTopPosx			= (int)leftTop.x;
			int leftTopPosy			= (int)(Screen.height - leftTop.y);
			int rightbottomPosx		= (int)(Screen.width - rightBottom.x);
			int rightbottomPosy		= (int)rightBottom.y;
						
			WebMediator.SetMargin(leftTopPosx, leftTopPosy, rightbottomPosx, rightbottomPosy);
			WebMediator.Show();
		}
    }
	
	public void DeactivateWebView()
	{
		gameObject.SetActiveRecursively(false);
		WebMediator.Hide();
		//강제로 로딩종료
		WebMediator.LoadUrl("about:blank");
	}
	
	void ProcessMessages()
	{
	}
	
	public void SetWebViewURL(string URL)
	{
		WebCyronexURL = URL;
	}
	
	public void WebMediatorInstall()
	{
		WebMediator.Install();
	}

	public void CyronexWebViewShow()
	{
		WebMediatorInstall();

		SetWebViewURL( AndroidManager.instance.GetCyronexPlatfomUrl() );
		ActivateWebView();
	}
}
