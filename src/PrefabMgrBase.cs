/*
 * Base component for prefab stores. m_Shapes holds the prefab assets, and CreateObject resolves a
 * name to an index there, copies the request into a CreateInfo and instantiates it at once through
 * CreateNow. CreateNow sets the job ID, name and parent, runs the caller's callback with the extra
 * data, and keeps global objects across scene loads. Update runs any CreateInfo entries queued in
 * m_CreateList and, when object storing is on, removes destroyed objects from m_ObjectList through
 * m_DeleteList. Subclasses must allocate the three lists, or Update does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

#region PrefabInfo
/// <summary>
/// Caller-side creation request. shapeName selects the prefab, a non-empty setName renames the
/// instance, and addData goes to the callback as given.
/// </summary>
public class PrefabInfo
{
    public string shapeName = string.Empty;
    public string setName = string.Empty;
    public int nJobID = -1;
    public Vector3 position = Vector3.zero;
    public Quaternion rotation = Quaternion.identity;
    public GameObject parent = null;
    public CreateCallback callback = null;
    public bool bGlobal = false;
    public ArrayList addData = new ArrayList();
}
#endregion PrefabInfo
#region CreateInfo
/// <summary>
/// Copy of a request with the shape name already resolved to an index into m_Shapes. The default -1
/// makes CreateNow skip it.
/// </summary>
internal class CreateInfo
{
    public GameObject parent = null;
    public CreateCallback callback = null;
    public bool bGlobal = false;
    public int index = -1;
    public string setName = string.Empty;
    public int nJobID = -1;
    public Vector3 position = Vector3.zero;
    public Quaternion rotation = Quaternion.identity;
    public ArrayList addData = new ArrayList();
}
#endregion CreateInfo
public class PrefabMgrBase : MonoBehaviour
{
    public List<GameObject> m_Shapes = null;    
    protected ArrayList m_CreateList = null;
    protected ArrayList m_ObjectList = null;
    protected ArrayList m_DeleteList = null;
    /// <summary>
    /// When true, created objects are recorded in m_ObjectList (global ones always, others only
    /// with m_bSaveDontGlobalObject) so that Update can prune them.
    /// </summary>
    private bool m_bStoreObject = false;
    private bool m_bSaveDontGlobalObject = false;

    public bool DebugMessage = true;

    public void OnApplicationQuit()
    {
        m_Shapes = null;
        Init();
    }

    /// <summary>
    /// Clears the work lists and drops the create and object lists. Update then logs and returns
    /// until a subclass allocates them again.
    /// </summary>
    public void Init()
    {
        if (m_CreateList != null)
        {
            m_CreateList.Clear();
            m_CreateList = null;
        }
        if (m_ObjectList != null)
        {
            m_ObjectList.Clear();
            m_ObjectList = null;
        }
        if (m_DeleteList != null)
        {
            m_DeleteList.Clear();
            m_ObjectList = null;
        }
    }

    public void Awake()
    {
    }

    /// <summary>
    /// Stops early unless all three lists exist, which subclass Awake methods provide only for the
    /// registered instance.
    /// </summary>
    private void Update()
    {
        if (m_CreateList == null ||
            m_ObjectList == null ||
            m_DeleteList == null)
        {
            if (DebugMessage == true) { Util.DebugLog("m_CreateList == null || m_ObjectList == null || m_DeleteList == null"); }
            return;
        }
        if (m_CreateList.Count != 0)
        {
            m_CreateList.TrimToSize();
            // Creates the pending entries in queue order, then empties the queue.
            foreach (CreateInfo index in m_CreateList)
            {
                CreateNow(index);
            }
            m_CreateList.Clear();
        }

        // Unity's == reports a destroyed GameObject as null, so this collects entries whose
        // objects have been destroyed and removes them from m_ObjectList.
        if (m_bStoreObject == true && m_ObjectList.Count != 0)
        {
            m_ObjectList.TrimToSize();
            foreach (GameObject index in m_ObjectList)
            {
                if (null == index)
                {
                    m_DeleteList.Add(index);
                }
            }
            if (m_DeleteList.Count != 0)
            {
                foreach (GameObject index in m_DeleteList)
                {
                    m_ObjectList.Remove(index);
                }
                m_DeleteList.Clear();
            }
        }
    }

    /// <summary>
    /// CreateObject passes indexes from GetObjectFileIndexFromName, so they fall within m_Shapes at
    /// the time of the call.
    /// </summary>
    private void CreateNow(CreateInfo info)
    {
        if (null == m_Shapes)
        {
            return;
        }

        if (info.index < 0)
        {
            return;
        }

        GameObject instance = (Instantiate(m_Shapes[info.index], info.position, info.rotation) as GameObject);
        if (null == instance)
        {
            Debug.LogError("PrefabMgrBase not found Object m_Shapes : " + m_Shapes[info.index].name);
            return;
        }

        // The job ID goes to the first CharacterBase found on the instance or its children, before
        // the callback runs, so the callback already sees it.
        CharacterBase pCharBase = (CharacterBase)instance.GetComponentInChildren(typeof(CharacterBase));
        if (pCharBase != null)
        {
            pCharBase.m_CharJobID = info.nJobID;
        }

		if(false == string.IsNullOrEmpty(info.setName))
		{
        	instance.name = info.setName;
		}

        if (null != info.parent)
        {
            instance.transform.parent = info.parent.transform;
        }

        if (DebugMessage == true)
        {
            Util.DebugLog("PrefabMgrBase.CreateNew() " + instance.name + " " + info.position + " " + info.rotation);
        }

        // The callback runs after naming and parenting but before the object is marked to survive
        // scene loads.
        if (info.callback != null)
        {
            info.callback(instance, info.addData);
        }

        if (info.bGlobal == true)
        {
            DontDestroyOnLoad(instance);

            if (true == m_bStoreObject)
            {
                m_ObjectList.Add(instance);
            }
        }
        else
        {
            if (true == m_bSaveDontGlobalObject &&
             true == m_bStoreObject)
            {
                // 객체를 저장하는 케이스라면... ObjectList에 넣어준다.
                m_ObjectList.Add(instance);
            }
        }
    }

    #region protected int GetObjectFileIndexFromName(string name)
    /// <summary>
    /// Returns -1 for a null list or when no name matches. A null entry is logged and skipped
    /// but still counted, so the index matches m_Shapes.
    /// </summary>
    protected int GetObjectFileIndexFromName(string name)
    {
        if (null == m_Shapes)
        {
            return -1;
        }
        int nIndex = 0;
        foreach (GameObject shape in m_Shapes)
        {
            if (shape == null)
            {
                Debug.LogError(this.name + " Prefab Missing Index : " + nIndex);
                ++nIndex;
                continue;
            }
            else if (shape.name.Equals(name))
            {
                return nIndex;
            }
            ++nIndex;
        }
        return -1;
    }
    #endregion
    #region public GameObject GetObjectFileFromName(string name)
		// Just Find, Not Create
    public GameObject GetObjectFileFromName(string name, bool OnlyFindExist)
    {
        // Uses the same first-match, case-sensitive name search as the index lookup, but returns
        // the prefab itself and skips null entries without logging.
        if (null == m_Shapes)
        {
            return null;
        }      

        foreach (GameObject shape in m_Shapes)
        {
            if (shape == null)
            {
                continue;
            }
            else if (shape.name.Equals(name))
            {
                return shape;
            }
        }

        return null;
    }
    #endregion
    #region public void CreateObject(PrefabInfo info)
    /// <summary>
    /// Creation happens within this call, not through m_CreateList, so the callback has already run
    /// when CreateObject returns. A name missing from m_Shapes is logged as an error and nothing is
    /// created.
    /// </summary>
    public void CreateObject(PrefabInfo info)
    {
        if (info.shapeName.Length < 0)
        {
            Debug.LogError("PrefabMgrBase do not allow empty string key");
            return;
        }

        int index = this.GetObjectFileIndexFromName(info.shapeName);

        if (DebugMessage == true) { Util.DebugLog("PrefabMgrBase Add Object( " + info.shapeName + " " + index + " ) "); }
        if (index == -1)
        {
            Debug.LogError("PrefabMgrBase not found Object m_Shapes -->" + info.shapeName + "(Class Name : " + this.name + ")");
            return;
        }
        
        CreateInfo create = new CreateInfo();
        create.index = index;
        create.setName = info.setName;
        create.position = info.position;
        create.rotation = info.rotation;
        create.parent = info.parent;
        create.callback = info.callback;
        create.bGlobal = info.bGlobal;
        create.addData = info.addData;
        create.nJobID = info.nJobID;

        CreateNow(create);
    }
    #endregion
}
