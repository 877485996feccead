/*
 * Drives the patch screen. Start shows the connect progress and initialises the patch manager.
 * Each Update polls the manager's state to show download size and percentage, toggles the retry
 * button, starts template loading once after patching completes, then reports template-loading
 * progress. Once templates are loaded, Update parses UI strings and loads NextScene.
 */
using UnityEngine;

public class PatchProcess : MonoBehaviour 
{
	int OneStartCount = 0;
	public string NextScene = "LogInGame";
	public Texture BackTaxture;
	public GUISkin pGUISKin;
	public GameObject RetryBtn;
	public GameObject PatchUI_Atlas;
	
	bool			bLoadCompleteTemplate = false;
	bool			bBtnHide = false;
	// Use this for initialization
	void Start () 
	{
		ConnectProgress.instance.UnhideConnectProgress();
		ConnectProgress.instance.SetLabel(TextMessageStringMgr.instance.FindTemplateString(5));
		AssetBundlePatchManager.instance.InitAssetBundlePatchManager();
	}
	
	void RetryActive(GameObject go)
	{
		
		// Frees memory before flagging the manager to download again.
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
		AssetBundlePatchManager.instance.SetIsRetryDownLoad(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		AssetBundlePatchManager.eVersionManageState eState = AssetBundlePatchManager.instance.GetCurrentState();
	
		
		if (eState == AssetBundlePatchManager.eVersionManageState.eVersionManageState_DownloadAssetBundle)
		{
			// Byte counts are converted to MB by dividing by 1048576 (2^20).
			float fDownFileSize = AssetBundlePatchManager.instance.GetCurrentDownloadFileSize() / 1048576.0f;
			float fTotalDownFileSize = AssetBundlePatchManager.instance.GetTotalDownloadFileSize() / 1048576.0f;
			
			float percentage = 0.0f;
			// A zero total is shown as 100%.
			if (fTotalDownFileSize > 0)
			{
				percentage = fDownFileSize / fTotalDownFileSize;
			}
			else 
			{
				percentage = 1.0f;	
			}
			percentage *= 100.0f;
			
			// Truncates to two decimals: 12.3456 MB becomes 1234, then 12.34.
			int nTempDownFileSize = (int)(fDownFileSize * 100);
			int nTempTotalDownFileSize = (int)(fTotalDownFileSize * 100);
			int nTemppercentage = (int)(percentage * 100);

			fDownFileSize = nTempDownFileSize * 0.01f;
			fTotalDownFileSize = nTempTotalDownFileSize * 0.01f;
			percentage = nTemppercentage * 0.01f;
			
			string strRetry = string.Empty;
			// The retry text appears only when the total is zero and either the redownload count
			// is non-zero or the retry state is set.
			if (AssetBundlePatchManager.instance.GetReDownloadCount() == 0)
			{
				if (AssetBundlePatchManager.instance.GetIsRetryDownLoadState())
				{
					if (fTotalDownFileSize <= 0.0f)
						strRetry = "Retry Download";
					else
						strRetry = string.Empty;
				}
				else
				{
					strRetry = string.Empty;
				}
			}
			else
			{
				if (fTotalDownFileSize <= 0.0f)
					strRetry = "Retry Download";
				else
					strRetry = string.Empty;
			}
			ConnectProgress.instance.SetLabel(TextMessageStringMgr.instance.FindTemplateString(6) + strRetry + " (" + percentage.ToString("F") + "%)");
			if (fTotalDownFileSize > 0.0f)
			{
				ConnectProgress.instance.ProgressBarHIdden(true);
			}
			ConnectProgress.instance.SetProgress(percentage);
		}
		else if (eState == AssetBundlePatchManager.eVersionManageState.eVersionManageState_CompletePatch)
		{
			ConnectProgress.instance.SetLabel(TextMessageStringMgr.instance.FindTemplateString(8));
		}

		// bBtnHide tracks the button's current state, so SetActiveRecursively is called only when
		// that state changes.
		if (AssetBundlePatchManager.instance.GetIsRetryDownLoadState())
		{
			if (RetryBtn != null && bBtnHide)
			{
				RetryBtn.SetActiveRecursively(true);	
				bBtnHide = false;
			}
		}
		else
		{
			if (RetryBtn != null && bBtnHide == false)
			{
				RetryBtn.SetActiveRecursively(false);	
				bBtnHide = true;
			}
		}
		
		// OneStartCount makes LoadTemplateData run once, and polling starts only on the frames
		// after it.
		if (AssetBundlePatchManager.instance.GetIsCompletePatchProcess() && OneStartCount == 0)
		{
			LoadTemplateData();
			OneStartCount++;
		}
		else
		{
			// 리스트 파싱
			if (bLoadCompleteTemplate == false && AssetBundlePatchManager.instance.GetIsCompletePatchProcess() == true)
			{
				if (TemplateControlManager.instance.GetIsLoadTemplate())
				{
					bLoadCompleteTemplate = true;
					TemplateControlManager.instance.AllUIStringParsing();
				}
				else // 로딩하는중 
				{
					string statusText = TemplateControlManager.instance.GetStatusText();
					int statusPercent = TemplateControlManager.instance.GetStatusPercent();
					GUILoading.instance.MoveMoonPosition(TemplateControlManager.instance.GetLoadPercent());
					ConnectProgress.instance.SetProgress(statusPercent);
					ConnectProgress.instance.SetLabel(statusText);
					ConnectProgress.instance.ProgressBarHIdden(true);
				}
			}
		}
		
		// Sets the scene-change flag and time before loading NextScene and switching to the login
		// section.
		if (bLoadCompleteTemplate)
		{
			ConnectProgress.instance.SetLabel(TextMessageStringMgr.instance.FindTemplateString(10));
			GameSceneManager.m_SceneChange = true;
			GameSceneManager.m_SceneChangeTime = Time.time;
			Application.LoadLevel(NextScene);
			GameSceneManager.instance.SetGameStatusSection(GameSceneManager.eGameStatusSection.eGameStatusSection_LoginSection);
		}
	}
	
	private void LoadTemplateData()
	{
		TemplateControlManager.instance.LoadAllTemplate();
	}

}
