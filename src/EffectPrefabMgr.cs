/*
 * Keeps the effect prefab list and pools the floating damage-number objects, on top of
 * PrefabMgrBase. The static accessor finds or creates one component, and Awake registers it and
 * allocates the base work lists. Effects are looked up by name in m_Shapes. On a miss,
 * FindEffectFromName asks the effect data and resource managers to load the prefab, then searches
 * again. Damage numbers are inactive children of two holder objects far from the origin:
 * InitDamageUI fills each holder to ten, PopDamageUI takes one out (creating one when empty),
 * PushDamageUI puts it back and ReleaseDamageUI destroys them all. ExchangePrefabList sets the
 * current list aside so ExchangePrefabData can carry chosen prefabs into a fresh one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class EffectPrefabMgr : PrefabMgrBase
{
    /// <summary>
    /// Holds the previous m_Shapes after ExchangePrefabList. It is null before that and again after
    /// ClearExchangePrefabList.
    /// </summary>
    public List<GameObject> m_TempShapes; 
    static EffectPrefabMgr s_instance = null;
    /// <summary>
    /// Returns the cached instance, or else the first EffectPrefabMgr in the scene. If there is
    /// none, it logs an error and adds the component to a new GameObject, so a caller gets a
    /// manager even in a scene that lacks one.
    /// </summary>
    public static EffectPrefabMgr instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = FindObjectOfType(typeof(EffectPrefabMgr)) as EffectPrefabMgr;
                if (s_instance == null)
                {
                    Debug.LogError("EffectPrefabMgr");
                    s_instance = new GameObject("EffectPrefabMgr").AddComponent(typeof(EffectPrefabMgr)) as EffectPrefabMgr;
                }
            }
            return s_instance;
        }
    }
    /// <summary>
    /// Runs the base teardown, which drops m_Shapes and clears the work lists, then clears the
    /// static reference so a later access searches the scene again.
    /// </summary>
    public void OnApplicationQuit()
    {
        base.OnApplicationQuit();
        s_instance = null;
    }

    /// <summary>
    /// Calls the base Init, which clears the create, object and delete lists.
    /// </summary>
    void Destory()
    {
        Init();
    }

    /// <summary>
    /// Moves the whole current prefab list into m_TempShapes and starts m_Shapes empty. Any earlier
    /// m_TempShapes is replaced without being cleared. Afterwards ExchangePrefabData copies chosen
    /// prefabs back, and ClearExchangePrefabList drops the rest.
    /// </summary>
    public void ExchangePrefabList()
    {
        m_TempShapes = m_Shapes;
        m_Shapes = new List<GameObject>();
    }
    /// <summary>
    /// Clears the list in place. It is the same List object that was m_Shapes before the exchange,
    /// so any other holder of that reference also sees it emptied.
    /// </summary>
    public void ClearExchangePrefabList()
    {
        if (m_TempShapes != null)
        {
            m_TempShapes.Clear();
            m_TempShapes = null;
        }
    }

    /// <summary>
    /// Linear search by exact, case-sensitive GameObject name that skips null entries; the first
    /// match wins. Returns null when no exchange is pending.
    /// </summary>
    public GameObject FindExchangePrefabList(string prefabName)
    {
        if (m_TempShapes != null)
        {
            foreach (var Temp in m_TempShapes)
            {
                if (Temp == null) continue ;
                if (Temp.name.Equals(prefabName))
                {
                    return Temp;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Copies one prefab from the set-aside list into the new m_Shapes and returns false when the
    /// name is not found. No duplicate check is made here, so two calls with the same name add it
    /// twice.
    /// </summary>
    public bool ExchangePrefabData(string prefabName)
    {
        GameObject pOrigin = FindExchangePrefabList(prefabName);
        if (null == pOrigin) return false;
        m_Shapes.Add(pOrigin);
        return true;
    }
    #region GameObject FindEffectFromName
    /// <summary>
    /// Searches m_Shapes first. On a miss, and only if the effect data table knows the name, it
    /// asks the resource manager to load the prefab and then searches again. It returns null when
    /// loading reports failure or the list still lacks the name. A name unknown to the data table
    /// returns null with no load attempt.
    /// </summary>
    public GameObject FindEffectFromName(string EffName, bool OnlyFindExist)
    {
        // Goes through the static instance rather than this, so a call made on another
        // EffectPrefabMgr component still searches the singleton's list.
        GameObject pPrefab = instance.GetObjectFileFromName(EffName, false);
        if (pPrefab == null)
        {
            Effect_BaseData pBaseData = Effect_BaseDataManager.instance.FindEffectByName(EffName);
            if (pBaseData != null)
            {
                if (false == GameItemResourceManager.instance.LoadEffectPrefabByResource(pBaseData))
                {
                    return null;
                }
                pPrefab = instance.GetObjectFileFromName(EffName, false);
                return pPrefab;
            }
        }
        return pPrefab;
    }
    #endregion
    #region IsLoadEffect, SetIsLoadEffect [Awake]
    /// <summary>
    /// Flag stored for callers; only SetIsLoadEffect changes it and IsLoadEffect reports it.
    /// </summary>
    bool bIsLoadEffect = false;
    public bool IsLoadEffect() { return bIsLoadEffect; }
    public void SetIsLoadEffect(bool IsLoad) { bIsLoadEffect = IsLoad; }

    /// <summary>
    /// Only the first component to wake, or the one already registered through the accessor,
    /// becomes the singleton and gets its work lists. Any other EffectPrefabMgr keeps null lists,
    /// so the base Update logs and returns on every frame for it.
    /// </summary>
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
    #endregion
    #region void AddEffectData

    /// <summary>
    /// Adds the prefab unless one with the same name is already present, and ignores null. Names
    /// are compared here with string.CompareTo, a culture-aware comparison, whereas the lookups
    /// elsewhere use Equals.
    /// </summary>
    public void AddEffectData(GameObject pObj)
    {
        if (pObj == null)
        {
            return;
        }
        GameObject Origin = m_Shapes.Find(delegate(GameObject CompareData)
            {
                if (CompareData.name.CompareTo(pObj.name) == 0)
                {
                    return true;
                }
                return false;
            });

        if (Origin == null)
        {
            m_Shapes.Add(pObj);
        }

    }
    #endregion

    #region GameObject CreateDamageUIEffect

    /// <summary>
    /// Holder objects whose children form the damage and critical-hit number pools. InitDamageUI
    /// finds or creates them; ReleaseDamageUI and ChangeTexDamageUI look them up by child name when
    /// they are not cached.
    /// </summary>
    GameObject pLinkDamageUI = null; GameObject pLinkCriticalUI = null;
    public GameObject GetLinkDamageUI() { return pLinkDamageUI; }
    public GameObject GetLinkCriticalUI() { return pLinkCriticalUI; }
    /// <summary>
    /// Instantiates the named prefab at the origin and deactivates it with all its children, so it
    /// stays hidden until a caller activates it. Returns null when the list is missing or the name
    /// is not found; the index lookup gives -1 on a miss, and the range check catches it.
    /// </summary>
    public GameObject CreateDamageUIEffect(string shapeName)
    {
        if (null == m_Shapes)
        {
            return null;
        }

        int index = this.GetObjectFileIndexFromName(shapeName);
        if (index < 0 || index >= m_Shapes.Count)
        {
            return null;
        }

        GameObject instance = (Instantiate(m_Shapes[index], Vector3.zero, Quaternion.identity) as GameObject);
        if (null == instance)
        {
            Debug.LogError(("PrefabMgrBase not found Object m_Shapes : " + m_Shapes[index].name));
            return null;
        }
        instance.SetActiveRecursively(false);

        return instance;
    }
    #endregion
    #region bool PushDamageUI

    /// <summary>
    /// Returns a number object to its pool: type 1 goes under the damage holder and type 2 under
    /// the critical holder. It is deactivated and reset to the holder's origin with unit scale and
    /// no rotation. If the holder is missing or the type is anything else, the object is destroyed
    /// and false is returned, so the caller gives up the object in every case.
    /// </summary>
    public bool PushDamageUI(int nType, GameObject pObject)
    {
        if (null == pObject)
        {
            return false;
        }

        // [1 : LinkDamageUI] [2 : LinkCriticalUI]
        if (nType == 1)
        {
            if (pLinkDamageUI)
            {
                pObject.SetActiveRecursively(false);
                pObject.transform.parent = pLinkDamageUI.transform;
                pObject.transform.localPosition = Vector3.zero;
                pObject.transform.localScale = Vector3.one;
                pObject.transform.localRotation = Quaternion.identity;

                return true;
            }
            else
            {
                Destroy(pObject);
                return false;
            }
        }
        else if (nType == 2)
        {
            if (pLinkCriticalUI)
            {
                pObject.SetActiveRecursively(false);
                pObject.transform.parent = pLinkCriticalUI.transform;
                pObject.transform.localPosition = Vector3.zero;
                pObject.transform.localScale = Vector3.one;
                pObject.transform.localRotation = Quaternion.identity;

                return true;
            }
            else
            {
                Destroy(pObject);
                return false;
            }
        }
        else
        {
            Destroy(pObject);
            return false;
        }
    }
    #endregion
    #region GameObject PopDamageUI

    /// <summary>
    /// Takes a number object for type 1 or 2 by detaching the first child of the matching holder;
    /// it is still inactive, so the caller must activate it. When the holder has no children, a new
    /// inactive instance is created and returned unparented, so the pool grows on demand instead of
    /// failing. It returns null for a missing holder or any other type.
    /// </summary>
    public GameObject PopDamageUI(int nType)
    {
        if (nType == 1)
        {
            if (pLinkDamageUI != null)
            {
                if (pLinkDamageUI.transform.GetChildCount() > 0)
                {
                    Transform pDynamicMesh = pLinkDamageUI.transform.GetChild(0);
                    if (pDynamicMesh != null)
                    {
                        // Detaching lowers the holder's child count, so the next pop takes the
                        // following child; three pooled children leave two after one pop.
                        pDynamicMesh.parent = null;
                        return pDynamicMesh.gameObject;
                    }
                }
                else if (pLinkDamageUI.transform.GetChildCount() == 0)
                {
                    GameObject pDynamicMesh = CreateDamageUIEffect("fx_ComboDamageObject");
                    if (pDynamicMesh != null)
                    {
                        pDynamicMesh.transform.parent = null;
                        pDynamicMesh.transform.localPosition = Vector3.zero;
                        pDynamicMesh.transform.localScale = Vector3.one;
                        pDynamicMesh.transform.localRotation = Quaternion.identity;
                    }

                    return pDynamicMesh;
                }
            }
            else
            {
                return null;
            }
        }
        else if (nType == 2)
        {
            if (pLinkCriticalUI != null)
            {
                if (pLinkCriticalUI.transform.GetChildCount() > 0)
                {
                    Transform pDynamicMesh = pLinkCriticalUI.transform.GetChild(0);
                    if (pDynamicMesh != null)
                    {
                        pDynamicMesh.parent = null;
                        return pDynamicMesh.gameObject;
                    }
                }
                else if (pLinkCriticalUI.transform.GetChildCount() == 0)
                {
                    GameObject pDynamicMesh = CreateDamageUIEffect("fx_CriDamageObject");
                    if (pDynamicMesh != null)
                    {
                        pDynamicMesh.transform.parent = null;
                        pDynamicMesh.transform.localPosition = Vector3.zero;
                        pDynamicMesh.transform.localScale = Vector3.one;
                        pDynamicMesh.transform.localRotation = Quaternion.identity;
                    }

                    return pDynamicMesh;
                }
            }
            else
            {
                return null;
            }
        }
        return null;
    }
    #endregion
    #region void ReleaseDamageUI

    /// <summary>
    /// Destroys every pooled child of both holders and keeps the holders themselves. Children are
    /// gathered first and destroyed afterwards. Unity defers Destroy to the end of the frame, so
    /// the holders still report these children until then, and an InitDamageUI call in the same
    /// frame would count them.
    /// </summary>
    public void ReleaseDamageUI()
    {
        if (null == pLinkDamageUI)
        {
            pLinkDamageUI = Util.FindChildObjectFromParent(this.gameObject, "LinkDamageUI");
        }

        if (pLinkDamageUI != null)
        {
            int nLinkCount = pLinkDamageUI.transform.GetChildCount();

            List<GameObject> pChildList = new List<GameObject>();

            for (int i = 0; i < nLinkCount; ++i)
            {
                Transform pTransform = pLinkDamageUI.transform.GetChild(i);
                pChildList.Add(pTransform.gameObject);
            }

            for (int i = 0; i < pChildList.Count; ++i)
            {
                GameObject pDestroyObject = pChildList[i];
                Destroy(pDestroyObject);
            }
            pChildList.Clear();
            pChildList = null;
        }

        if (null == pLinkCriticalUI)
        {
           pLinkCriticalUI = Util.FindChildObjectFromParent(this.gameObject, "LinkCriticalUI");
        }
        
        if (pLinkCriticalUI != null)
        {
            int nLinkCount = pLinkCriticalUI.transform.GetChildCount();

            List<GameObject> pChildList = new List<GameObject>();

            for (int i = 0; i < nLinkCount; ++i)
            {
                Transform pTransform = pLinkCriticalUI.transform.GetChild(i);
                pChildList.Add(pTransform.gameObject);
            }

            for (int i = 0; i < pChildList.Count; ++i)
            {
                GameObject pDestroyObject = pChildList[i];
                Destroy(pDestroyObject);
            }
            pChildList.Clear();
            pChildList = null;
        }
    }
    #endregion
    
    /// <summary>
    /// Re-applies the current dungeon UI texture to every pooled damage and critical object,
    /// finding each holder by name if it is not cached. Objects that have been popped out are no
    /// longer children, so they are not updated.
    /// </summary>
    public void ChangeTexDamageUI()
    {
        if (pLinkDamageUI == null)
        {
            pLinkDamageUI = Util.FindChildObjectFromParent(this.gameObject, "LinkDamageUI");
        }

        if (pLinkDamageUI != null)
        {
            int nChild = pLinkDamageUI.transform.GetChildCount();
            for (int i = 0; i < nChild; ++i)
            {
                Transform pChild = pLinkDamageUI.transform.GetChild(i);
                Util.ChangeUIAtlasTexture(pChild.gameObject, GameSceneManager.instance.GetDungeonUITexture());                
            }
        }

        if (pLinkCriticalUI == null)
        {
            pLinkCriticalUI = Util.FindChildObjectFromParent(this.gameObject, "LinkCriticalUI");
        }

        if (pLinkCriticalUI != null)
        {
            int nChild = pLinkCriticalUI.transform.GetChildCount();
            for (int i = 0; i < nChild; ++i)
            {
                Transform pChild = pLinkCriticalUI.transform.GetChild(i);
                Util.ChangeUIAtlasTexture(pChild.gameObject, GameSceneManager.instance.GetDungeonUITexture());                
            }
        }
    }

    #region void InitDamageUI

    /// <summary>
    /// Finds or creates both holders under this object at local position 10000 on each axis, then
    /// tops each pool up to ten children. A holder with 4 children gets 6 new ones, and one with 12
    /// gets none, because the pool is only filled, never trimmed. Failed creations are skipped, so
    /// a missing prefab leaves the pool short.
    /// </summary>
    public void InitDamageUI()
    {
        if (null == pLinkDamageUI)
        {
            pLinkDamageUI = Util.FindChildObjectFromParent(this.gameObject, "LinkDamageUI");
        }

        if (null == pLinkDamageUI)
        {
            pLinkDamageUI = new GameObject();
            pLinkDamageUI.name = "LinkDamageUI";
            pLinkDamageUI.transform.parent = this.gameObject.transform;
            pLinkDamageUI.transform.localPosition = new Vector3(10000.0f, 10000.0f, 10000.0f);
            pLinkDamageUI.transform.localScale = Vector3.one;
            pLinkDamageUI.transform.localRotation = Quaternion.identity;
        }

        if (null == pLinkCriticalUI)
        {
            pLinkCriticalUI = Util.FindChildObjectFromParent(this.gameObject, "LinkCriticalUI");
        }

        if (null == pLinkCriticalUI)
        {
            pLinkCriticalUI = new GameObject();
            pLinkCriticalUI.name = "LinkCriticalUI";
            pLinkCriticalUI.transform.parent = this.gameObject.transform;
            pLinkCriticalUI.transform.localPosition = new Vector3(10000.0f, 10000.0f, 10000.0f);
            pLinkCriticalUI.transform.localScale = Vector3.one;
            pLinkCriticalUI.transform.localRotation = Quaternion.identity;
        }

        // The count is taken once before the loop, so the bound 10 - chlidCount stays fixed while
        // children are added.
        int chlidCount = pLinkDamageUI.transform.GetChildCount();
        if (chlidCount < 10)
        {
            for (int i = 0; i < 10 - chlidCount; ++i)
            {
                GameObject pDynamicMesh = CreateDamageUIEffect("fx_ComboDamageObject");
                if (pDynamicMesh != null)
                {
                    pDynamicMesh.transform.parent = pLinkDamageUI.transform;
                    pDynamicMesh.transform.localPosition = Vector3.zero;
                    pDynamicMesh.transform.localScale = Vector3.one;
                    pDynamicMesh.transform.localRotation = Quaternion.identity;
                }
            }
        }

        chlidCount = pLinkCriticalUI.transform.GetChildCount();
        if (chlidCount < 10)
        {
            for (int i = 0; i < 10 - chlidCount; ++i)
            {
                GameObject pDynamicMesh = CreateDamageUIEffect("fx_CriDamageObject");
                if (pDynamicMesh != null)
                {
                    pDynamicMesh.transform.parent = pLinkCriticalUI.transform;
                    pDynamicMesh.transform.localPosition = Vector3.zero;
                    pDynamicMesh.transform.localScale = Vector3.one;
                    pDynamicMesh.transform.localRotation = Quaternion.identity;
                }
            }
        }
    }
    #endregion
}
