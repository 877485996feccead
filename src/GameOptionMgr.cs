/*
 * Holds game-wide option values in one persistent component and shows or hides an FPS viewer from
 * a toggle each frame. The static getter returns the scene's existing manager or builds one on a
 * new GameObject, and Awake registers the first instance and keeps it across scene loads. The four
 * distances are serialized fields behind plain read/write properties. Update creates the viewer
 * under pLinkUI while the toggle is on and destroys it once the toggle is off.
 */
using UnityEngine;


// *********************************************************
//  [2013/10/04] : 게임 내 옵션 전역 설정
// *********************************************************

public class GameOptionMgr : MonoBehaviour 
{
    public bool DebugMessage=false;

    static private GameOptionMgr s_instance = null;
    
    /// <summary>
    /// Lazily resolves the singleton, preferring a component already in the scene. Unity runs Awake
    /// inside AddComponent, so a newly made component sees s_instance still null there and marks
    /// itself persistent before the assignment below.
    /// </summary>
    static public GameOptionMgr instance
    {
        get
        {
            if(null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(GameOptionMgr)) as GameOptionMgr;
    
                if(null == s_instance)
                {
                    // Make New Object
                    GameObject container	= new GameObject();
                    container.name			= "GameOptionMgrContainer";	
                    s_instance				= container.AddComponent(typeof(GameOptionMgr)) as GameOptionMgr;
                } 
            }
    
            return s_instance;
        }
    }

    public GameObject pLinkUI;
    public GameObject pFPSViewerPrefab;
    public GameObject pFPSViewer;
    public bool bFPSViewerTogle;
 
    void Update()
    {
        if (bFPSViewerTogle)
        {
            if (pFPSViewer == null )
            {
                // Both references must be set; if either is missing nothing is created and the
                // check simply repeats on later frames.
                if ( pFPSViewerPrefab != null &&
                    pLinkUI != null )
                {
                    pFPSViewer = Instantiate(pFPSViewerPrefab, Vector3.zero, Quaternion.identity) as GameObject;

                    if ( pFPSViewer != null )
                    {
                        GameObject pParent = pLinkUI;
                        if ( pParent != null )
                        {
                            // Parenting first and then resetting local position, scale and
                            // rotation puts the viewer exactly at the pLinkUI origin, whatever the
                            // prefab's own transform is.
                            pFPSViewer.transform.parent = pParent.transform;
                            pFPSViewer.transform.localPosition = Vector3.zero;
                            pFPSViewer.transform.localScale = Vector3.one;
                            pFPSViewer.transform.localRotation = Quaternion.identity;
                        }
                    }
    
                }
            }
        }
        else
        {
            if (pFPSViewer != null)
            {
                Destroy(pFPSViewer);
                pFPSViewer = null;
            }
        }
    }

    /// <summary>
    /// Each distance defaults to 100 and can be set in the Inspector; the properties below store
    /// and return values exactly as given, with no clamping.
    /// </summary>
    [SerializeField]
    float m_fPlayerVisibleDistance = 100.0f;

    [SerializeField]
    float m_fSoundLimitedDistance = 100.0f;

    [SerializeField]
    float m_fEffectLimitedDistance = 100.0f;

    [SerializeField]
    float m_fPickingLimitedDistance = 100.0f;
    
    //-----------------------------------------------------------------------------
    //	[ 2013/10/07]
    //	초기화
    //-----------------------------------------------------------------------------
    void Awake()
    {
        if(DebugMessage) {
            Util.DebugLog(gameObject.name + "Awake");
        }
        
        // Only the first instance to wake becomes the singleton and survives scene loads.
        if (null == s_instance)
        {
            DontDestroyOnLoad(this); 
            s_instance = this; 
        }
    }

    void OnApplicationQuit()
    {
        s_instance = null;
    }
    
    // [2013/10/07 : 플레이어 캐릭의 가시거리수치를 저장하고 리턴한다.]
    public float PlayerVisibleDistance
    {
        set {
            m_fPlayerVisibleDistance = value;
        }
        get {
            return m_fPlayerVisibleDistance;
        }            
    }

    // [2013/10/07 : 사운드 출력 한계거리를 리턴한다.]
    public float SoundLimitedDistance
    {
        set {
            m_fSoundLimitedDistance = value;
        }
        get {
            return m_fSoundLimitedDistance;
        }
    }

    // [2013/10/07 : 이펙트 출력 한계거리를 리턴한다.]
    public float EffectLimitedDistance
    {
        set {
            m_fEffectLimitedDistance = value;
        }
        get {
            return m_fEffectLimitedDistance;
        }
    }

    // [2013/10/08 : 레이캐스팅 한계거리를 리턴한다.]
    public float PickingLimitedDistance
    {
        set {
            m_fPickingLimitedDistance = value;
        }
        get { 
            return m_fPickingLimitedDistance; 
        }            
    }
}
