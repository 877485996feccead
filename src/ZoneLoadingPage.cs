/*
 * Runs the zone loading screen as a state machine stepped once per frame in Update. StartDrawZLPUI
 * resets the fields, restarts the fade-in tweens on the main UI, hides the sub UI and enters
 * Start. Start queues the image asset bundle, Load waits for it and sets up the image and tooltip,
 * Draw waits for EndDrawZLPUI, Fade waits for the fade-out tween to finish, and End sets the
 * finished flag that callers poll and clear. The move-out acknowledgement is sent when the fade-in
 * finishes, or when the fade-out starts if it has not been sent yet.
 */
using UnityEngine;

public class ZoneLoadingPage : MonoBehaviour
{
	public GameObject	m_MainUI = null;
	public GameObject	m_SubUI = null;
	
	public GameObject	m_MainImage = null;
	public GameObject	m_ToolTipString = null;
	
	public bool			m_bStartFadeOut	= false;
	
	/// <summary>
	/// Set by OnFinish at the end of the fade-out; the Fade state waits for it.
	/// </summary>
	private bool		m_bIsFinsihedFade	= false;
	/// <summary>
	/// Set only in the End state. Init does not clear it, so it stays set until
	/// ResetFinishedProcessing.
	/// </summary>
	private bool		m_bFinishedProcessing = false;
	
	public enum eZLPStateType
	{
		eZLPStateType_None	= 0,
		eZLPStateType_Start	= 1,
		eZLPStateType_Load	= 2,
		eZLPStateType_Draw	= 3,
		eZLPStateType_Fade	= 4,
		eZLPStateType_End	= 5,
		eZLPStateType_Error = 6,
	}
	
	public eZLPStateType m_CurZLPState	= eZLPStateType.eZLPStateType_None;
	
	AssetBundleManager.SDynamicAssetBundleFile pSDynamicAssetBundleFile = null;
	
	public string ZLPAssetBundleName = string.Empty;
	/// <summary>
	/// Init clears this and the other name fields, and StartDrawZLPUI calls Init. These fields must
	/// therefore be assigned after StartDrawZLPUI and before the next Update runs the Start state.
	/// </summary>
	public string AtlasName = ".prefab";
	public string AtlasObjectPath = string.Empty;
	public string ZoneLoadingImageName = string.Empty;
	public string strToolTipText = string.Empty;
	
	public float FadeInTime = 1.0f;
	public float FadeOutTime = 1.0f;
	
	public GameObject pAtlasPrefab = null; 
	public int nZoneID= 0;
	private bool IsFadeOut = false;

	public bool bReturnToTheLobby = false;

	private bool SendMoveOutPacket = false;

	/// <summary>
	/// Does not touch nZoneID, pAtlasPrefab, the fade times or m_bFinishedProcessing.
	/// </summary>
	void Init()
	{
		m_bStartFadeOut	= false;
		
		m_CurZLPState	= eZLPStateType.eZLPStateType_None;
		m_bIsFinsihedFade	= false;
	
		pSDynamicAssetBundleFile = null; 
	
		ZLPAssetBundleName = string.Empty;
		AtlasName = string.Empty;
		AtlasObjectPath = string.Empty;
		ZoneLoadingImageName = string.Empty;
		strToolTipText = string.Empty;

		IsFadeOut = false;
		SendMoveOutPacket = false;
		bReturnToTheLobby = false;
	}
	
	public bool IsFinishedProcessing()
	{
		return m_bFinishedProcessing;
	}
	
	public void ResetFinishedProcessing()
	{
		m_bFinishedProcessing = false;
	}	
	
	public void StartDrawZLPUI()
	{		
		InitDrawSubUI();
		
		ResetFinishedProcessing();
		SetCurrentZLPState(eZLPStateType.eZLPStateType_Start);
	}	
	
	public void EndDrawZLPUI()
	{
		m_bStartFadeOut	= true;
	}

	/// <summary>
	/// Called by the first alpha tween. IsFadeOut tells the end of a fade-out (finish the fade)
	/// from the end of a fade-in (send the move-out acknowledgement).
	/// </summary>
	void OnFinish(UITweener tween)
	{
		if (IsFadeOut == true)
		{
			SendMoveOutPacket = false;
			m_bIsFinsihedFade = true;
			Util.DebugLog("End FadeTime!!!!");
			IsFadeOut = false;
		}
		else
		{
			 MoveOutZone();
		}
	}
	
	public void MoveOutZone()
	{	
		MessageGenerator.instance.AckMoveOutZone(nZoneID);
		SendMoveOutPacket = true;
	}

	void InitDrawSubUI()
	{
		Init();
		
		if (m_MainUI != null)
		{
			TweenColor [] Colors = m_MainUI.GetComponentsInChildren<TweenColor>();
			if (Colors != null)
			{			
				foreach(TweenColor pTweenColor in Colors)
				{
					pTweenColor.Reset();
					pTweenColor.Play(true);
					pTweenColor.enabled = true;
				}
			}
			
			
			TweenAlpha [] Alphas = m_MainUI.GetComponentsInChildren<TweenAlpha>();
			int nCount = 0;
			if (Alphas != null)
			{			
				foreach(TweenAlpha pTweenAlpha in Alphas)
				{
					// Only the first alpha tween gets the callback, so each fade produces one
					// OnFinish call.
					if ( nCount == 0 )
					{
						pTweenAlpha.onFinished = OnFinish; //Tween Finish Function
					}				

					if (pTweenAlpha.gameObject != null)
					{
						pTweenAlpha.from = 0.0f;
						pTweenAlpha.to	 = 1.0f;
						pTweenAlpha.duration = FadeInTime;
						pTweenAlpha.Reset();
						pTweenAlpha.Play(true);
						pTweenAlpha.enabled = true;
					}
					else
					{
						pTweenAlpha.from = 0.0f;
						pTweenAlpha.to	 = 1.0f;
						pTweenAlpha.duration = FadeInTime;
						pTweenAlpha.Reset();
						pTweenAlpha.Play(true);
						pTweenAlpha.enabled = false;
					}
					
					IsFadeOut = false;
					
					nCount++;
				}
			}
			
		}
		
		if (m_SubUI != null)
		{
			// The sub UI stays hidden until the loading image has been applied.
			m_SubUI.SetActiveRecursively(false);
		} 
	}
	
	/// <summary>
	/// Stops the color tweens and runs every alpha tween backwards from 1 to 0 over FadeOutTime.
	/// </summary>
	void StartFadeOut()
	{
		if (m_MainUI != null)
		{
			TweenColor [] Colors = m_MainUI.GetComponentsInChildren<TweenColor>();
			if (Colors != null)
			{			
				foreach(TweenColor pTweenColor in Colors)
				{
					pTweenColor.enabled = false;
				}
			}
			
			
			TweenAlpha [] Alphas = m_MainUI.GetComponentsInChildren<TweenAlpha>();
			
			foreach(TweenAlpha pTweenAlpha in Alphas)
			{
				pTweenAlpha.from = 1.0f;
				pTweenAlpha.to = 0.0f;
				pTweenAlpha.duration = FadeOutTime;
				pTweenAlpha.enabled = true;
				pTweenAlpha.Reset();
				pTweenAlpha.Play(true);
				IsFadeOut = true;
			}
			
			// Sends the acknowledgement only if at least one alpha tween exists and the fade-in
			// end has not already sent it.
			if (IsFadeOut == true && SendMoveOutPacket == false )
			{
				MessageGenerator.instance.AckMoveOutZone(nZoneID);
			}
		}
	}
	
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start () {
	}	
	
	public void SetCurrentZLPState(eZLPStateType State)
	{
		m_CurZLPState = State;
	}
	
	void LoadZLPAssetBundle()
	{
		// Queues the bundle as a dynamic load with 300 as its last argument, then looks up its
		// handle; the handle may be null, and then Load goes on to Draw without the image.
		AssetBundleManager.instance.AddLoadingAssetBundleList(ZLPAssetBundleName, AssetBundleManager.eABLoadType.eABLoadType_Dynamic, 300.0f);
		AssetBundleManager.instance.LoadDynamicAssetBundleFromFileList();
		
		pSDynamicAssetBundleFile = AssetBundleManager.instance.FindAssetBundle(ZLPAssetBundleName);
	}
	
	
	void OnDestroy()
	{
		// Unloads the atlas texture and destroys the loaded prefab with asset destruction allowed,
		// then asks GameSceneManager to drop unused textures.
		if(pAtlasPrefab != null)	
		{
			UIAtlas temp = pAtlasPrefab.GetComponent<UIAtlas> ();
			if (temp != null)
			{
				Material atlasMat = temp.spriteMaterial;
				
				Resources.UnloadAsset ( atlasMat.mainTexture  );
				atlasMat.mainTexture = null;
				temp.spriteMaterial = null;
			}
			DestroyImmediate (pAtlasPrefab, true);
			pAtlasPrefab = null;
			GameSceneManager.instance.AddUnusedTextureRemoveType1("Loading");
			GameSceneManager.instance.RemoveUnusedTextureType1();
		}
	}
	
	/// <summary>
	/// Takes the bundle from ABHandle, or from ABCache if there is no handle, and loads
	/// AtlasObjectPath + "/" + AtlasName; for example "UI/Loading" and "Atlas.prefab" give
	/// "UI/Loading/Atlas.prefab". The result is true only when the prefab has a UIAtlas; the
	/// tooltip label is optional.
	/// </summary>
	bool LoadZoneLoadingImage()
	{
		if (pSDynamicAssetBundleFile != null)
		{
			if (m_MainImage != null)
			{
				AssetBundle assetBundle = null;
				
				if ((pSDynamicAssetBundleFile.ABHandle == null))
				{
					if (pSDynamicAssetBundleFile.ABCache != null)
					{
						assetBundle = pSDynamicAssetBundleFile.ABCache.assetBundle;
					}
				}
				else
				{
					assetBundle = pSDynamicAssetBundleFile.ABHandle.assetBundle;
				}
				
				if (assetBundle != null)
				{
					string strAtlasPath = AtlasObjectPath;
					strAtlasPath += "/";
					strAtlasPath += AtlasName;
					
					pAtlasPrefab = (GameObject)assetBundle.Load(strAtlasPath);
					
					if (pAtlasPrefab != null)
					{
						UISlicedSprite ZoneImage = m_MainImage.GetComponent<UISlicedSprite>();
						if (ZoneImage != null)
						{
							UIAtlas atlas = pAtlasPrefab.GetComponent<UIAtlas>();
							
							if(atlas != null)
							{
								ZoneImage.atlas = atlas;
								ZoneImage.spriteName = ZoneLoadingImageName;
								ZoneImage.MakePixelPerfect();

								if (m_ToolTipString != null)
								{
									CustomUILabel pUILabel = m_ToolTipString.GetComponent<CustomUILabel>();
									if (pUILabel != null)
									{
										pUILabel.text = strToolTipText;
									}
								}

								return true;
							}
						}
					}
				}
			}
		}
		return false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (m_CurZLPState == eZLPStateType.eZLPStateType_Start)
		{
			// Loading is queued in this frame, and the Load state starts polling in the next
			// frame.
			LoadZLPAssetBundle();
			SetCurrentZLPState(eZLPStateType.eZLPStateType_Load);
		}
		else if (m_CurZLPState == eZLPStateType.eZLPStateType_Load)
		{
			bool bResult = false;
			
			// Without a bundle handle, Load goes straight to Draw and the sub UI stays hidden.
			if (pSDynamicAssetBundleFile != null)
			{
				if (pSDynamicAssetBundleFile.IsComplete == true)
				{
					if (LoadZoneLoadingImage() == true)
					{
						bResult = true;
					}
					else
					{
						SetCurrentZLPState(eZLPStateType.eZLPStateType_Error);
					}
				}
				else
				{
					// A bundle that is neither complete nor failed stays in Load and is polled
					// again next frame.
					if (pSDynamicAssetBundleFile.bLoadingFailed == true)
					{
						SetCurrentZLPState(eZLPStateType.eZLPStateType_Error);
					}
				}
			}
			else
			{
				SetCurrentZLPState(eZLPStateType.eZLPStateType_Draw);
			}
			
			if (bResult == true)
			{
				if (m_SubUI != null)
				{
					m_SubUI.SetActiveRecursively(true);
				}
				
				SetCurrentZLPState(eZLPStateType.eZLPStateType_Draw);
			}
		}
		else if (m_CurZLPState == eZLPStateType.eZLPStateType_Draw)
		{
			if (m_bStartFadeOut == true)
			{
				StartFadeOut();
				SetCurrentZLPState(eZLPStateType.eZLPStateType_Fade);
			}
		}
		else if (m_CurZLPState == eZLPStateType.eZLPStateType_Fade)
		{
			if (m_bIsFinsihedFade == true)
			{
				SetCurrentZLPState(eZLPStateType.eZLPStateType_End);						
			}
		}
		else if (m_CurZLPState == eZLPStateType.eZLPStateType_End)
		{
			// Init runs before the flag is raised, so the page is clean by the time callers see it
			// finished.
			Init();
			
			m_bFinishedProcessing = true;
			SetCurrentZLPState(eZLPStateType.eZLPStateType_None);
		}
		else if (m_CurZLPState == eZLPStateType.eZLPStateType_Error)
		{
			// Error resets to None without raising the finished flag.
			Init();			
			SetCurrentZLPState(eZLPStateType.eZLPStateType_None);
		}
		else if (m_CurZLPState == eZLPStateType.eZLPStateType_None)
		{
		}
		else 
		{
			// Any other state value is forced to Error.
			SetCurrentZLPState(eZLPStateType.eZLPStateType_Error);
		}
	}
}
