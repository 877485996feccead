/*
 * Prefab store for zone spawners. The accessor finds or creates the single component, and Awake
 * registers it and allocates the base work lists. CreateSpawner turns one spawner data row into a
 * creation request. The spawner is created from the mother prefab name at the row's position,
 * renamed to the row's spawner name, parented under SpawnerManager and passed to
 * SpawnerManager.OnCreateObject with the key as extra data.
 */
using UnityEngine;
using System.Collections;

public class SpawnerPrefabMgr : PrefabMgrBase
{
    static SpawnerPrefabMgr s_instance = null;
    public static SpawnerPrefabMgr instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = FindObjectOfType(typeof(SpawnerPrefabMgr)) as SpawnerPrefabMgr;
                if (s_instance == null)
                {
                    Debug.LogError("SpawnerPrefabMgr");
                    s_instance = new GameObject("SpawnerPrefabMgr").AddComponent(typeof(SpawnerPrefabMgr)) as SpawnerPrefabMgr;
                }
            }
            return s_instance;
        }
    }

    public void OnApplicationQuit()
    {
        base.OnApplicationQuit();
        s_instance = null;
        Init();
    }

    public void Init()
    {
        base.Init();
    }

    public void Awake()
    {
        if (DebugMessage == true) { Util.DebugLog(this.gameObject.name + "Awake"); }
        base.Awake();

        if (null == s_instance || s_instance == this)
        {
            s_instance = this;
            if (null == m_ObjectList)
            {
                m_ObjectList = new ArrayList();
            }
            if (null == m_CreateList)
            {
                m_CreateList = new ArrayList();
            }
            if (null == m_DeleteList)
            {
                m_DeleteList = new ArrayList();
            }
        }
    }
    /// <summary>
    /// Creation happens within this call, so the callback has run before it returns. It returns
    /// true in every case, including a prefab name missing from m_Shapes, which the base only logs.
    /// </summary>
    public bool CreateSpawner(int key, Zone_SpawnerData element)
    {
        PrefabInfo pInfo = new PrefabInfo();
        pInfo.position = new Vector3(element.float_Transform_X, element.float_Transform_Y, element.float_Transform_Z); 
        pInfo.shapeName = element.text_MotherSpawnerPrefabName;      //String 변수에 지정되어있음.
        pInfo.setName = element.text_SpawnerPrefabName;
        pInfo.callback = new CreateCallback(SpawnerManager.instance.OnCreateObject);
        pInfo.parent = SpawnerManager.instance.gameObject;
        // The key is the first element of addData, which the callback receives.
        pInfo.addData.Add(key);
        CreateObject(pInfo);

        return true;
    }

    /// <summary>
    /// Destroys only objects tagged Spawner; anything else is logged and left alone.
    /// </summary>
    public void DestroySpawner(GameObject obj)
    {
        if (null == obj)
        {
            Debug.LogError("obj == null");
            return;
        }
        if (obj.tag.Equals("Spawner") == false)
        {
            Debug.LogError("obj.tag.Equals(Spawner) == false");
            return;
        }
        Destroy(obj);
    }
}
