/*
 * Shows the notices passed to SetData in two stages. First, text notices appear one at a time, and
 * the OK button advances through them. Then an image carousel shows the URL notices with page
 * indicators and a once-a-day opt-out. Update keeps the carousel arrows in step with m_UrlIndex.
 * Closing the window, or finding nothing to show, ends in StartCulcheck, which opens the
 * attendance window or asks the achievement popup to check. GameTutorialManager's m_ViewWebWindow
 * is raised while a view is up and cleared on most of those exits.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIWebView : MonoBehaviour 
{
    public GameObject m_ViewType1;
    public GameObject m_ViewType2;
    public UILabel m_MessageLabel;
    public DownloadTexture m_WebPhoto;
    public GameObject m_CountLink;
    public GameObject m_WebCountSpriteObj;
    public GameObject m_LeftArrow;
    public GameObject m_RightArrow;
    public UILabel m_DontShowLabel;

    /// <summary>
    /// Static, so it is shared by every GUIWebView. Until Set_Open_Init resets it, a second
    /// Open(true) closes both views, runs the achievement check and shows no notices.
    /// </summary>
    private static bool m_IsOpen = false;

    /// <summary>
    /// Index of the text notice on screen; only ClickOkBtn advances it, and ClearData resets
    /// neither it nor the text list.
    /// </summary>
    private int m_TextIndex = 0;
    /// <summary>
    /// Index into m_UrlLGongGiist for the image shown; the arrow handlers keep it within 0 to Count
    /// - 1.
    /// </summary>
    private int m_UrlIndex = 0;
    private bool m_bDontShow = false;
    private List<UISprite> m_WebCountSpriteList = new List<UISprite>();
    private List<string> m_TextGongGiList = new List<string>();
    private List<string> m_UrlLGongGiist = new List<string>();

    /// <summary>
    /// Both views start hidden until Open runs.
    /// </summary>
    void Awake()
    {
        CloseWebView();
    }

    public void Set_Open_Init()
	{
		m_IsOpen = false;
	}

	public void Open(bool flag)
    {
        // The whole popup is toggled before the branch, so on a repeat open the root becomes
        // active while CloseWebView then hides both views.
        this.gameObject.SetActiveRecursively(flag);

        if(flag)
        {
            if (m_IsOpen)
            {
                CloseWebView();
                // 메시지 박스 몇개 떠있는지 확인하는 코드
                AchievePopup AchievePopup = NGUIMgr.instance.FindUIComponent("AchievePopup") as AchievePopup;
				if(AchievePopup != null)
				{
					AchievePopup.OpenAchievePopupCehck();
				}
                return;
            }

            m_IsOpen = true;
            OpenViewType1();          
        }
        else
        {
            ClearData();
        }        
    }

    private void CloseWebView()
    {
        m_ViewType1.SetActiveRecursively(false);
        m_ViewType2.SetActiveRecursively(false);
    }
	
	/// <summary>
	/// Type 1 entries are image URLs and type 2 entries are text; other types are dropped. The
	/// lists are appended to, not replaced.
	/// </summary>
	public void SetData( System.Collections.Generic.List<TNoticeBase> vecNotice )
	{
        foreach (var TNotice in vecNotice)
        {
            if (TNotice.m_cNoticeType == 1)
            {
                m_UrlLGongGiist.Add(TNotice.m_strContents);
            }
            if (TNotice.m_cNoticeType == 2)
            {
                m_TextGongGiList.Add(TNotice.m_strContents);
            }
        }

        Open(true);
	}

    #region 팝업 이미지

    private void OpenViewType1()
    {
        // Falls through to the image stage once the text notices are used up. With two texts, the
        // second OK press makes m_TextIndex 2 and moves on.
        if (m_TextGongGiList.Count < 1 || m_TextIndex >= m_TextGongGiList.Count)
        {
            m_ViewType1.SetActiveRecursively(false);
            m_ViewType2.SetActiveRecursively(false);
            OpenViewType2();
            return;
        }
        GameTutorialManager.instance.m_ViewWebWindow = true;
        m_ViewType1.SetActiveRecursively(true);
        m_ViewType2.SetActiveRecursively(false);
        m_MessageLabel.text = m_TextGongGiList[m_TextIndex];
    }

    private void OpenViewType2()
    {
        // Stops here when there are no URLs or today's opt-out is set; in that case
        // IsCheckDontShow has already closed the views and called StartCulcheck.
        if (IsCheckDontShow())
        {
            return;
        }

        // 다시 보지 않기 - 날짜바뀔때 까지
        MessageStringData messageStringData = MessageStringManager.instance.FindMessageStringData(120022);
        m_DontShowLabel.text = messageStringData.text_String;
        
        GameTutorialManager.instance.m_ViewWebWindow = true;
        m_ViewType1.SetActiveRecursively(false);
        m_ViewType2.SetActiveRecursively(true);

        SetSpriteCountList();
        SetWebPhoto();
    }

    /// <summary>
    /// Returns true when the image stage must be skipped, after doing the closing work itself. The
    /// opt-out is stored in PlayerPrefs as DontShow = 1, together with NowDay in yyyyMMdd form.
    /// </summary>
    private bool IsCheckDontShow()
    {
        if (m_UrlLGongGiist.Count < 1)
        {
            CloseWebView();
            StartCulcheck();
            return true;
        }

        int nDontShow = PlayerPrefs.GetInt("DontShow");
        if (nDontShow == 1)
        {
            GameTutorialManager.instance.m_ViewWebWindow = false;
            string newDay = System.DateTime.Now.ToString("yyyyMMdd");
            string day = PlayerPrefs.GetString("NowDay");

            // 날짜 바뀌면 다시보이게 한다.
            if (!day.Equals(newDay))
            {
                // Dates are compared as yyyyMMdd strings, so the stage reappears on any change of
                // local calendar day rather than 24 hours later. Clearing the flag lets it show
                // now.
                PlayerPrefs.SetInt("DontShow", 0);
                return false;
            }
            else
            {
                CloseWebView();
                StartCulcheck();
                return true;
            }
        }
        return false;
    }

    private void SetSpriteCountList()
    {
        for (int i = 0; i < m_UrlLGongGiist.Count; ++i)
        {
            GameObject itemGO = (GameObject)GameObject.Instantiate(m_WebCountSpriteObj, Vector3.zero, Quaternion.identity);

            itemGO.transform.parent = m_CountLink.transform;
          
            // Places indicators 24 units apart, ending at x = 0: three URLs give -48, -24 and 0.
            float iPos = (m_UrlLGongGiist.Count - 1) * -24 + (i * 24);

            itemGO.transform.localPosition = new Vector3(iPos, 0, 0);
            itemGO.transform.localScale = Vector3.one;
            itemGO.transform.localRotation = Quaternion.identity;

            UISprite CountSprite = itemGO.GetComponent<UISprite>();
            // Sprites are added in order, so SetWebPhoto's m_WebCountSpriteList[i] matches URL i
            // only when every instance has a UISprite.
            if (CountSprite != null)
            {
                m_WebCountSpriteList.Add(CountSprite);
            }
        }
    }

    private void SetWebPhoto()
    {
        // An empty URL hides the image and returns before the page indicators are updated.
        if(string.IsNullOrEmpty(m_UrlLGongGiist[m_UrlIndex]))
        {
            m_WebPhoto.gameObject.SetActiveRecursively(false);            
            return;
        }

        m_WebPhoto.url = m_UrlLGongGiist[m_UrlIndex];
        // The download runs as a coroutine on this object, so deactivating or destroying the
        // object stops it.
        StartCoroutine(m_WebPhoto.doDownLoad());
        m_WebPhoto.gameObject.SetActiveRecursively(true);

        for (int i = 0; i < m_UrlLGongGiist.Count; ++i)
        {
            if (i == m_UrlIndex)
            {
                m_WebCountSpriteList[i].spriteName = "Page_Choice";
            }
            else
            {
                m_WebCountSpriteList[i].spriteName = "Page_Base";
            }
            m_WebCountSpriteList[i].MakePixelPerfect();
        }
    }

    private void ClickPrevWeb(GameObject go)
    {
        SoundMgr.instance.UISoundPlay(2000);

        m_UrlIndex--;
        // Clamps at the first page, where Update also hides the left arrow.
        if (m_UrlIndex <= 0)
        {
            m_UrlIndex = 0;
        }
        SetWebPhoto();
    }

    private void ClickNextWeb(GameObject go)
    {
        SoundMgr.instance.UISoundPlay(2000);

        m_UrlIndex++;
        // Clamps at the last page, Count - 1, where Update hides the right arrow.
        if (m_UrlIndex >= m_UrlLGongGiist.Count - 1)
        {
            m_UrlIndex = m_UrlLGongGiist.Count - 1;
        }

        SetWebPhoto();
    }

    private void ClickDontShow(bool bChecked)
    {   
        m_bDontShow = bChecked;
    }

    private void ClickCloseWebView(GameObject go)
    {           
        SoundMgr.instance.UISoundPlay(2003);

        // The opt-out is saved only when the window closes with the box checked; toggling the box
        // alone writes nothing.
        if (m_bDontShow)
        {
            SetDontShowData();
        }

        // Open(false) hides everything and clears the URL list, indicators and index, so the next
        // SetData starts a fresh carousel.
        Open(false);
        GameTutorialManager.instance.m_ViewWebWindow = false;

        StartCulcheck();
    }

    private void ClickOkBtn(GameObject go)
    {
        SoundMgr.instance.UISoundPlay(2014);

        m_TextIndex++;
        OpenViewType1();
    }

    private void OnClickCheckBtn(GameObject go)
    {
        SoundMgr.instance.UISoundPlay(2000);
    }

    private void SetDontShowData()
    {
        PlayerPrefs.SetInt("DontShow", 1);
        string day = System.DateTime.Now.ToString("yyyyMMdd");
        PlayerPrefs.SetString("NowDay", day);
    }

    #endregion


    /// <summary>
    /// Runs once the notices are done. If GetFirstAttendance is true, the attendance window opens
    /// and m_ViewWebWindow is left unchanged. Otherwise the flag is cleared and the achievement
    /// popup is asked to check.
    /// </summary>
    private void StartCulcheck()
    {
        if (DataMgr.instance.m_MyInfo.GetFirstAttendance() == true)
        {
            ChulCheck ChulCheck = NGUIMgr.instance.FindUIComponent("ChulCheck") as ChulCheck;
            if (ChulCheck != null)
            {
                ChulCheck.Open(true);
            }
        }
        else
        {
            GameTutorialManager.instance.m_ViewWebWindow = false;
            // 메시지 박스 몇개 떠있는지 확인하는 코드
            AchievePopup AchievePopup = NGUIMgr.instance.FindUIComponent("AchievePopup") as AchievePopup;
            if (AchievePopup != null)
            {
                AchievePopup.OpenAchievePopupCehck();
            }
        }
    }

    private void ClearData()
    {
        // Destroy is deferred to the end of the frame, so the children keep their indices while
        // this loop walks them.
        for (int i = 0; i < m_CountLink.transform.childCount; ++i)
        {
            Transform child = m_CountLink.transform.GetChild(i);
            if (child != null)
            {
                Destroy(child.gameObject);
            }
        }

        m_WebCountSpriteList.Clear();
        m_UrlLGongGiist.Clear();
        m_UrlIndex = 0;
    }

    private void Update()
    {
        // Arrows are managed only while the image view is shown; with a single page, both stay
        // hidden.
        if (m_ViewType2.active == false)
        {
            return;
        }

        if (m_UrlLGongGiist.Count < 1)
        {
            return;
        }

        if (m_UrlLGongGiist.Count == 1)
        {
            m_LeftArrow.SetActiveRecursively(false);
            m_RightArrow.SetActiveRecursively(false);
            return;
        }

        if (m_UrlIndex == 0)
        {
            m_LeftArrow.SetActiveRecursively(false);
            m_RightArrow.SetActiveRecursively(true);
        }
        else if (m_UrlIndex == m_UrlLGongGiist.Count - 1)
        {
            m_LeftArrow.SetActiveRecursively(true);
            m_RightArrow.SetActiveRecursively(false);
        }
        else
        {
            m_LeftArrow.SetActiveRecursively(true);
            m_RightArrow.SetActiveRecursively(true);
        }
    }
}
