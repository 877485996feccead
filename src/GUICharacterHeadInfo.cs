/*
 * Keeps one floating head-info widget per object ID, each parented under this object. AddHeadInfo
 * instantiates the prefab and configures it by the current zone type. In a town zone the widget
 * gets a nickname, or a nickname plus ban button, with larger greenish text. In a dungeon zone it
 * shows HP and ping with smaller white text. Every widget is then labelled with level and
 * nickname, pointed at its target and recorded by ID. The delete methods destroy widget objects
 * and drop entries, and Release, run on destroy or quit, also nulls the dictionary so later calls
 * return early.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs a spawned widget's controller with the object it follows; ObjectID stays -1 until
/// AddHeadInfo copies info.objectID.
/// </summary>
public class HeadInfo
{
    public GUIHeadInfoController uiController;
    public int ObjectID = -1;
}

public class GUICharacterHeadInfo : MonoBehaviour
{
#region enum class
    /// <summary>
    /// Each base value is a single bit so they combine with OR; Dungeon is HP | Ping = 2 | 4 = 6,
    /// Town_Join is 1 | 16 = 17, and All sets every bit of an int.
    /// </summary>
    [System.FlagsAttribute]
    public enum eDRAWHEADINFO
    {
        None = 0,
        NickName = 1 << 0,
        HP = 1 << 1,
        Ping = 1 << 2,
        ClearArrow = 1 << 3,
        Ban = 1 << 4,
        Town = NickName,
        Town_Join = NickName | Ban,
        Dungeon = HP | Ping,
        All = int.MaxValue,
    }
#endregion

    // nickname
    public GameObject UIHeadInfoPrefab;

    /// <summary>
    /// One entry per object ID; a set of entries is only ever recorded after its widget is fully
    /// configured.
    /// </summary>
    private Dictionary<int, HeadInfo> m_dicHeadInfo = new Dictionary<int, HeadInfo>();

    // status
    public eDRAWHEADINFO m_eTown = eDRAWHEADINFO.NickName;
    public eDRAWHEADINFO m_eDungeon = eDRAWHEADINFO.All;

    // add
    public void AddHeadInfo(ObjectInfo info, bool IsBan)
    {
        if (m_dicHeadInfo == null)
        {
            Debug.LogError("[AddHeadInfo] m_dicHeadInfo == null");
            return;
        }

        if (info == null)
        {
            Debug.LogError("[AddHeadInfo] ObjectInfo == null ");
            return;
        }

        // A second add for an existing ID is ignored silently, keeping the first widget and its
        // settings.
        if (m_dicHeadInfo.ContainsKey(info.objectID) == true)
        {
            return;
        }

        if (UIHeadInfoPrefab == null)
        {
            Debug.LogError("UINickNamePrefab null ");
            return;
        }

        HeadInfo data = new HeadInfo();

        // The instance is created before its controller is checked, so it is destroyed again if
        // the prefab lacks GUIHeadInfoController.
        GameObject infoObj = Instantiate(UIHeadInfoPrefab, Vector3.zero, Quaternion.identity) as GameObject;

        data.uiController = infoObj.GetComponent<GUIHeadInfoController>();
        if (data.uiController == null)
        {
            Debug.LogError("[GUICharacterHeadInfo] uiController == null");
            Destroy(infoObj);
            return;
        }

        CharacterController charController = info.runtimeObjectData.transform.GetComponent(typeof(CharacterController)) as CharacterController;

        // Zones that are neither Town nor Dungeon get no height, flags, colour or scale here, but
        // still get the nickname and target below.
        if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
        {
            // The offset scales with the collider height; a 2.0 tall controller puts the widget
            // 2.16 above the target's position.
            if (charController != null)
                data.uiController.SetHeight(charController.height * 1.08f);

            if (IsBan)
                data.uiController.SetActiveControl(eDRAWHEADINFO.Town_Join, true);
            else
                data.uiController.SetActiveControl(eDRAWHEADINFO.NickName, true);
            data.uiController.SetNickNameColor(new Color(0.815f, 0.894f, 0.545f, 1f));
            data.uiController.SetNickNameScale(new Vector3(20, 20, 0));
            // CheckPlayer runs after SetActiveControl because SetActiveControl always hides the
            // party master mark that CheckPlayer may show.
            data.uiController.CheckPlayer(info, true);
        }
        else if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Dungeon)
        {
            if (charController != null)
                data.uiController.SetHeight(charController.height * 1.3f);

            data.uiController.SetActiveControl(eDRAWHEADINFO.Dungeon, true);
            data.uiController.SetNickNameColor(new Color(1f, 1f, 1f, 1f));
            data.uiController.SetNickNameScale(new Vector3(14, 14, 0));
            data.uiController.CheckPlayer(info, false);
        }

        // Parenting first and then resetting local position and scale places the widget in this
        // object's UI space; the controller's LateUpdate repositions it every frame afterwards.
        infoObj.transform.parent = this.transform;
        infoObj.transform.localPosition = Vector3.zero;
        infoObj.transform.localScale = new Vector3(1, 1, 1);

        data.ObjectID = info.objectID;

        // string
        CAvatar avatar = (CAvatar)info.runtimeObjectData.tObject;
        // The object must hold a CAvatar; level 12 with nickname N gives the label "Lv.12 N".
        string infoStr = avatar.GetNickName();
        string userName = "Lv." + avatar.level.ToString() + " " + infoStr;
        data.uiController.SetNickName(userName);
        data.uiController.SetTarget(info);

        // The entry is added last, so any early return above leaves nothing recorded.
        m_dicHeadInfo.Add(info.objectID, data);
    }

    public HeadInfo GetHeadInfo(int objectID)
    {
        // Unknown IDs yield null rather than throwing.
        if (m_dicHeadInfo.ContainsKey(objectID) == false)
        {
            return null;
        }

        return m_dicHeadInfo[objectID];
    }

    public void DeleteHeadInfo(int objectID)
    {
        if (m_dicHeadInfo == null)
        {
            Debug.LogError("[DeleteHeadInfo] m_dicHeadInfo == null");
            return;
        }

        if (m_dicHeadInfo.ContainsKey(objectID) == true)
        {
            // Destroys the widget's whole GameObject, not just its controller.
            Destroy(m_dicHeadInfo[objectID].uiController.gameObject);
            m_dicHeadInfo.Remove(objectID);
        }
    }

    public void DeleteAllHeadInfo()
    {
        if (m_dicHeadInfo == null)
        {
            return;
        }

        // Destroy is deferred to the end of the frame, so destroying while iterating is allowed,
        // and Clear afterwards empties the map; entries whose controller is already gone are
        // skipped.
        foreach (KeyValuePair<int, HeadInfo> info in m_dicHeadInfo)
        {
            if(info.Value.uiController != null)
            {
                Destroy(info.Value.uiController.gameObject);
            }
        }

        m_dicHeadInfo.Clear();
    }

    private void Release()
    {
        if (m_dicHeadInfo != null)
        {
            DeleteAllHeadInfo();
            // After this, AddHeadInfo and DeleteHeadInfo log an error and return, and
            // DeleteAllHeadInfo returns silently.
            m_dicHeadInfo = null;
        }
    }

    void OnDestroy()
    {
        Release();
    }

    void OnApplicationQuit()
    {
        // Release may run both here and in OnDestroy; the second call does nothing because the
        // dictionary is already null.
        Release();
    }
}
