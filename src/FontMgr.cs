/*
 * Swaps NGUI fonts to match the device's screen width. Each FontObject registers its prefab name
 * list through AddFontObject. If m_AutoCheck is set, Start then picks the list whose
 * m_ScreenSize.x is closest to Screen.width and loads each named prefab into the reference font at
 * the same index.
 */
using UnityEngine;


/// <summary>
/// FontMgr 자동 체크 버전
/// 
/// GameObject의 이름 등록관련으로 이후에는 자동 수동으로 체크한다.
/// 폰트 오브젝트는
/// FontObject : MonoBehaviour 0계층 혹은 NGUIMgr의 최상위에 위치
/// 
/// FontManger 하위에 FontContainer/폰트 프리팹들
/// 
/// 폰트 변경 할 객체 UIFont 로 변경
/// 
/// </summary>
public class FontMgr : MonoBehaviour
{
    private static FontMgr s_instance = null;

    /// <summary>
    /// On first use finds a FontMgr in the scene; if there is none, pauses the editor, logs an
    /// error and creates one, so the getter never returns null.
    /// </summary>
    public static FontMgr instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(FontMgr)) as FontMgr;

                if (null == s_instance)
                {
                    Debug.Break();	// 치명적이므로 멈춘다.(LogError에서 처리해도됨)
                    Debug.LogError("FontMgr");

                    s_instance = new GameObject() { name = "FontMgrContainer" }.AddComponent(typeof(FontMgr)) as FontMgr;
                }
            }

            return s_instance;
        }
    }

    
    public bool m_DebugMessage = false;
    public bool m_AutoCheck = false;    //자동체크
    public bool m_FontCountCheck = true;

    //게임에 적용되어 있는 목록(옆에 필요한 폰트명과 타입 넣엉두면 필요한 목록에 따라 자동으로 파일 이름이 바뀐다.)
    public System.Collections.Generic.List<UIFont> m_ReferenceFontList = new System.Collections.Generic.List<UIFont>();

    private System.Collections.Generic.List<FontObject> m_FontObejctList = new System.Collections.Generic.List<FontObject>();

    void OnApplicationQuit()
    {
        if (m_DebugMessage) Util.DebugLog("[OnApplicationQuit] FontMgr");

        // Clearing the static makes the next access search the scene again.
        s_instance = null;

        if (m_DebugMessage) Util.DebugLog("]OnApplicationQuit[ FontMgr");
    }

    public void AddFontObject(FontObject obj)
    {
        if (m_DebugMessage) Util.DebugLog("[AddFontObject] FontMgr");

        if (null == m_FontObejctList)
        {
            m_FontObejctList = new System.Collections.Generic.List<FontObject>();
        }

        if (null == m_ReferenceFontList)
        {
            Debug.LogError("m_ReferenceFontList == null");
            return;
        }

        // CheckFontType reads m_ReferenceFontList at each name index, so when this check is on a
        // list of a different length is rejected.
        if (m_FontCountCheck && obj.m_FontName.Count != m_ReferenceFontList.Count)
        {
            Debug.LogError("m_FontName.Count != m_ReferenceFontList.Count");
            return;
        }

        m_FontObejctList.Add(obj);

        if (m_DebugMessage) Util.DebugLog("]AddFontObject[ FontMgr");
    }

    void Start()
    {
        if (m_AutoCheck)
        {
            CheckFontType();
        }
    }

    private void CheckFontType()
    {
        //디바이스 화면 가장 유사한 해상도 획득
        System.Collections.Generic.List<string> selectFontName = null;
        float compareDiffValue = 0f;

        // The baseline is the distance from the base resolution: with Screen.width 1280 and a base
        // of 960 it is 320, so a FontObject at 1280 (0) is chosen, but one at 800 (480) is not.
        compareDiffValue = Mathf.Abs(Screen.width - NGUIMgr.instance.baseResolution.x);

        foreach (FontObject fontObj in m_FontObejctList)
        {
            float diffValue = Mathf.Abs(Screen.width - fontObj.m_ScreenSize.x);

            //작은 값이 화면에 더 가까운 배치
            if (compareDiffValue > diffValue)
            {
                // The comparison is strict, so a tie keeps the earlier choice, and if nothing is
                // closer than the base resolution the fonts stay unchanged.
                compareDiffValue = diffValue;
                selectFontName = fontObj.m_FontName;
            }
        }

        if (null == selectFontName)
        {
            Util.DebugLog("selectFontName == null");
            return;
        }

        //전체 폰트 교체
        for (int i = 0; i < selectFontName.Count ; i++)
        {
            LoadUIFont(m_ReferenceFontList[i], selectFontName[i]);
        }
    }


    /// <summary>
    /// Loads Resources/Font/ plus the name and sets that prefab's UIFont as the target's
    /// replacement, so widgets using the target draw with it; any failure logs an error and leaves
    /// the target unchanged.
    /// </summary>
    private void LoadUIFont(UIFont target , string fontPrefabName)
    {
        GameObject fontPrefab = Resources.Load("Font/" + fontPrefabName, typeof(GameObject)) as GameObject;

        if (null == fontPrefab)
        {
            Debug.LogError("Resources Load failed : " + fontPrefabName);
            return;
        }

        UIFont font = fontPrefab.GetComponent(typeof(UIFont)) as UIFont;

        if (null == font)
        {
            Debug.LogError("GetComponent failed");
            return;
        }

        target.replacement = font;
    }
}
