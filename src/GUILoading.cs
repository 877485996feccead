/*
 * Drives a loading screen that survives scene loads. It swaps the background atlas to a loading
 * material and later restores it. It also shows app and patch version labels, moves a moon sprite
 * to show progress, and shows a patch-size warning each frame while patching is unfinished.
 * ChangeLoadingTexture saves the atlas's own material in m_pBackupMaterial; DeleteLoadingTexture,
 * reached from EndGUILoading and OnDestroy, puts it back and unloads the loading material. After
 * patching, LoadStartScene requests stage data when registered characters exist, and EndGUILoading
 * hides the connect progress and the whole screen.
 */
using UnityEngine;
using System.Collections;

using Nettention.Proud;


public class GUILoading : MonoBehaviour
{
    static GUILoading s_instance = null;
    /// <summary>
    /// Lazy lookup: it returns the instance stored by Awake, otherwise searches the scene. As a
    /// last resort it logs an error and adds the component to a new GameObject, so the getter
    /// returns a component even when none was placed in the scene.
    /// </summary>
    static public GUILoading instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = GameObject.FindObjectOfType(typeof(GUILoading)) as GUILoading;
                if (null == s_instance)
                {
                    Debug.LogError("GUILoading");
                    s_instance = (new GameObject("GUILoading")).AddComponent(typeof(GUILoading)) as GUILoading;
                }
            }

            return s_instance;
        }
    }

    public UIRoot ParentRoot;
    public GameObject m_Banner;
    public GameObject m_ChildObj;
    public UISprite m_BackGrouundImg;
    public UISprite m_MoonSprite;
    public UILabel m_PatchWarning;
    /// <summary>
    /// fTotalMovePos equals fEndPos minus fStartPos (150.5 - 72.5 = 78), so 100 percent lands
    /// exactly on the end position.
    /// </summary>
    private float fStartPos = 72.5f;
    private float fEndPos = 150.5f;
    private float fTotalMovePos = 78.0f;
    /// <summary>
    /// Set by SetReLoading; when true, LoadStartScene skips loading ShowCase2 but still changes
    /// status and requests stage info.
    /// </summary>
    public bool m_bReLogin = false;         // ?? 로그인으로 로딩 : 재접속~
    public UILabel m_APKVer;
    public UILabel m_BundleVer;

    /// <summary>
    /// Loaded from Resources by ChangeLoadingTexture and unloaded by DeleteLoadingTexture.
    /// m_pBackupMaterial holds the atlas material it replaced, and a non-null backup marks that a
    /// swap is in effect.
    /// </summary>
    Material m_pLoadingMateriaI = null;
    Material m_pBackupMaterial = null;		

    void Awake()
    {
        // Keeps the first instance; a later copy does not replace s_instance.
        if (s_instance == null) 
        {
            s_instance = this;
        }


        // ParentRoot must be assigned, or this line throws; the whole UI root, not just this
        // object, is kept across scene changes.
        DontDestroyOnLoad(ParentRoot.gameObject);
    }

    void Start()
    {
        ChangeLoadingTexture();
    }

    /// <summary>
    /// Review and real servers show plain version numbers. Any other server type also shows its
    /// enum name and the URL that GetDownLoadURL returns for an empty string.
    /// </summary>
    public void SetVersioinInfo(AssetBundlePatchManager.ePatchServerType version)
    {
        m_APKVer.enabled = true;
        m_BundleVer.enabled = true;
        if (version == AssetBundlePatchManager.ePatchServerType.ReviewServer ||
            version == AssetBundlePatchManager.ePatchServerType.RealServer)
        {
            m_APKVer.text = "App Ver." + AssetBundlePatchManager.instance.ApkVersion;
            m_BundleVer.text = "Patch Ver." + AssetBundlePatchManager.instance.bundleVersion;
        }
        else
        {
            m_APKVer.text = "App Ver." + AssetBundlePatchManager.instance.ApkVersion + " " + version.ToString();
            m_BundleVer.text = "Patch Ver." + AssetBundlePatchManager.instance.bundleVersion + " URL:" + AssetBundlePatchManager.instance.GetDownLoadURL(string.Empty);
        }
    }

    public void ChangeLoadingTexture()
    {
        // The material is changed on the atlas itself, not on this sprite, so the original is
        // saved first for DeleteLoadingTexture to put back. If the sprite, atlas or atlas material
        // is missing, nothing is swapped and the backup stays null.
        if ((null != m_BackGrouundImg) && (null != m_BackGrouundImg.atlas) && (bool)m_BackGrouundImg.atlas.spriteMaterial)
        {
            m_pBackupMaterial = m_BackGrouundImg.atlas.spriteMaterial;

            string strLoadingImagePath;
	        strLoadingImagePath = "UITexture/ResLoading";
            m_pLoadingMateriaI = (Material)Resources.Load(strLoadingImagePath, typeof(Material));
            Debug.LogError("Loading Image................");
            m_BackGrouundImg.atlas.spriteMaterial = m_pLoadingMateriaI;

        }

    }

    public void DeleteLoadingTexture()
    {
        // Restores and unloads only when a swap happened; a second call does nothing because both
        // fields are cleared at the end.
        if (m_pBackupMaterial != null)
        {
            m_BackGrouundImg.atlas.spriteMaterial = m_pBackupMaterial;

            Resources.UnloadAsset(m_pLoadingMateriaI.mainTexture);
            Resources.UnloadAsset(m_pLoadingMateriaI);
            m_pLoadingMateriaI = null;
        }

        m_pLoadingMateriaI = null;
        m_pBackupMaterial = null;
    }

    void OnDestroy()
    {
        DeleteLoadingTexture();
    }

    void EndFadeOutTButton()
    {
        LoadStartScene();
    }

    public void StartPatchLoad()
    {
        StartCoroutine(CoroutinPatchLoad());
    }

    IEnumerator CoroutinPatchLoad()
    {
        // Waits a frame, then gives GameSceneManager the change flag and start time before the
        // asynchronous PatchProcess load begins.
        yield return new WaitForSeconds(0);
        // Load next level.
		GameSceneManager.m_SceneChange = true;
		GameSceneManager.m_SceneChangeTime = Time.time;

        Application.LoadLevelAsync("PatchProcess");
    }

    public void LoadStartScene()
    {
        // Does nothing when no character is registered. With characters and no relogin, ShowCase2
        // loads; in both cases the status moves to the data-loading section and stage info is
        // requested reliably.
        if(RegistrationCharacterManager.instance.GetRegCharCount() > 0)
        {
            if (!m_bReLogin)
            {
                // ?? 캐릭터가 있다: 캐릭터 보여주는 씬으로 이동 - 이경우 리시브 스테이지 정보가 캐릭터를 보여주는 씬에서 도착한다.
                Application.LoadLevelAsync("ShowCase2");
            }

            GameSceneManager.instance.SetGameStatusSection(GameSceneManager.eGameStatusSection.eGameStatusSection_DataLoadingSection);
            NetworkMng.instance.GameCon.c2sProxy.ReqStageInfo(HostID.HostID_Server, RmiContext.ReliableSend);
        }
    }

    public void SetReLoading()
    {
        // Re-activates the whole loading hierarchy and marks the flow as a relogin.
        gameObject.SetActiveRecursively(true);
        m_bReLogin = true;
    }

    public void EndGUILoading()
    {
        // Returns early when already hidden, so the progress hide and texture restore run only
        // while the screen is active.
        if (!gameObject.active)
            return;

        ConnectProgress temp = null;
        // The progress UI is found by object name; a missing object or component is skipped
        // without error.
        GameObject progress = GameObject.Find("ConnectProgress");
        if (progress != null)
        {

            temp = progress.GetComponent<ConnectProgress>();

            if (temp != null)
            {
                temp.HideConnectProgress();
            }
        }

        DeleteLoadingTexture();
        gameObject.SetActiveRecursively(false);
    }



    public void MoveMoonPosition(float fPercent)
    {
        // Example: fPercent 50 gives 72.5 + 78 × 0.5 = 111.5. Values over 100 clamp to 150.5,
        // while negative values are not clamped and place the moon below 72.5.
        float fNextPos = fStartPos + fTotalMovePos * (fPercent / 100.0f);
        if (fNextPos >= fEndPos)
            fNextPos = fEndPos;

        m_MoonSprite.transform.localPosition = new Vector3(m_MoonSprite.transform.localPosition.x, fNextPos, m_MoonSprite.transform.localPosition.z);

    }



	void Update()
	{
        // Runs every frame. While patching is incomplete and the total download size exceeds 50,
        // the warning shows template string 39; at 50 or less the label is left as it was. Once
        // patching completes it is hidden.
        if (false == AssetBundlePatchManager.instance.GetIsCompletePatchProcess())
        {

            if (AssetBundlePatchManager.instance.GetTotalDownloadFileSize() > 50)
            {
                m_PatchWarning.enabled = true;

                m_PatchWarning.text = TextMessageStringMgr.instance.FindTemplateString(39);
 
            }
        }
        else
        {
            m_PatchWarning.enabled = false;
        }
	}

}
