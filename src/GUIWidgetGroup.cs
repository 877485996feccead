/*
 * Registers a UI group with NGUIMgr when it wakes and, when it is destroyed, removes it again
 * under its object name. The Depth property mirrors its value into the local z position. DepthType
 * and DepthOption expose inspector settings for NGUIMgr to read.
 */
using UnityEngine;

public class GUIWidgetGroup : MonoBehaviour 
{
    private float m_Depth = 0;   

    [SerializeField] private NGUIMgr.eDEPTHTYPE m_depthType = NGUIMgr.eDEPTHTYPE.Center;
    [SerializeField] private NGUIMgr.eDEPTHOPTION m_depthOption = NGUIMgr.eDEPTHOPTION.None;
    
    public float Depth
    {
        get { return m_Depth; }
        set
        {
            m_Depth = value;
            // Only z changes; a Depth of 5 moves the group to (x, y, 5).
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, Depth);
        }
    }

    public NGUIMgr.eDEPTHTYPE DepthType   // 순서 나눠놓은 값
    {
        get { return m_depthType; }
    }

    public NGUIMgr.eDEPTHOPTION DepthOption // UI를 띄우기 위한 값 ex) GUIResult가 뜨면 다른 UI가 안뜨게 하기 위함.
    {
        get { return m_depthOption;}
    }

    public string GetGroupName()
    {
        return gameObject.name;
    }

    void Awake()
    {    
        m_NGUIMgr = NGUIMgr.instance;

        // 프리팹 이름에 (Clone)이 들어가는 문제를 해결
        int startRemoveName = gameObject.name.LastIndexOf('(');
        // Cuts the name at its last '(', so "Popup(Clone)" becomes "Popup" and "Shop (2)" becomes
        // "Shop " with its trailing space. This happens before AddWidgetGroup, so the registered
        // object already carries the name that OnDestroy later passes to DeleteWidgetGroup.
        if (startRemoveName != -1)
        {
            string removeString = gameObject.name.Remove(startRemoveName);
            gameObject.name = removeString;
        }        
        
        m_NGUIMgr.AddWidgetGroup(transform);
    }

    private NGUIMgr m_NGUIMgr;

    private void Release()
    {
        if (null != m_NGUIMgr)
        {   
            m_NGUIMgr = null;
        }
    }

    void OnDestroy()
    {
        if (null != m_NGUIMgr)
        {
            m_NGUIMgr.DeleteWidgetGroup(GetGroupName());
        }

        Release();
    }

    void OnApplicationQuit()
    {
        // Dropping the reference at quit means a later OnDestroy skips DeleteWidgetGroup.
        Release();
    }

    public Transform FindWidget(string name)
    {
        // FindChild looks at direct children or a slash-separated path; a miss is logged and
        // returns null.
        Transform widget =  this.transform.FindChild(name);
        if (widget != null)
        {
            return widget;
        }

		Util.DebugLog("Not Found Widget : " + name);
		return null;
    }    
}
