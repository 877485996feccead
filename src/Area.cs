/*
 * Keeps a list of screen rectangles, each tagged with an owning GameObject and an ID, so input
 * code can ask whether a point lies on any registered GUI area. AddArea stamps each AreaInfo with
 * the next value of a static counter and stores it. DelArea uses FindArea to locate the entry with
 * the same Owner and UniqueID, then removes it. The Contains overloads scan the entries in
 * insertion order and stop at the first rectangle that holds the point.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Caller-owned record of one registered area; UniqueID stays -1 until AddArea assigns it, and
/// DelArea needs that same ID and Owner to find the entry again.
/// </summary>
public class AreaInfo
{
    public GameObject Owner;
    /// <summary>
    /// The default zero-size rect contains no point, because Rect.Contains needs x &gt;= xMin and x
    /// &lt; xMax.
    /// </summary>
    public Rect rcArea = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
    public long UniqueID = -1;		// 기존에 Area 클래스를 활용하는곳에서 Add Del 함수를 까먹고 호출하여 Memory Leak이 생길수잇으므로 이슈를 개선하고자 스태틱 Count로 관리하여 함수호출을 까먹어도 영역이 중첩되어 Contains가 잘못 이루어 지지 않도록 합니다.
};

public class GUIAreaChecker : MonoBehaviour
{
    public bool DebugMessage = false;

    /// <summary>
    /// Non-generic list of AreaInfo references, cast back to AreaInfo when read; the stored objects
    /// are the same instances the callers hold.
    /// </summary>
    System.Collections.ArrayList AreaInfos = new System.Collections.ArrayList();
    /// <summary>
    /// Static, so one counter is shared by every GUIAreaChecker; each AddArea call raises it by
    /// one.
    /// </summary>
    static long UniqueID = 1;

    void Awake()
    {
		// Resets the shared counter whenever any instance wakes, so the first area added
		// afterwards gets ID 1.
		UniqueID = 1;
    }

    #region Public Function

    public void AddArea(AreaInfo stInfo)
    {
        if (DebugMessage)
            Util.DebugLog("[AddArea] GUIAreaChecker");

        stInfo.UniqueID = UniqueID++;		// /Add하고 Count에 추가하는동시에 증가 

        // Adding the same instance twice stores it twice, and both slots then show the newest ID
        // because they reference one object.
        AreaInfos.Add(stInfo);
        if (DebugMessage)
            Util.DebugLog(stInfo.UniqueID + " " + stInfo.Owner.name + " " + stInfo.rcArea);
        if (DebugMessage)
            Util.DebugLog("]AddArea[ GUIAreaChecker " + AreaInfos.Count);
    }

    public void DelArea(AreaInfo stInfo)
    {
        if (DebugMessage)
            Util.DebugLog("[DelArea] GUIAreaChecker");
        int nIndex = FindArea(stInfo);
        // Not finding a match is not an error: the call returns and the list is unchanged.
        if (-1 == nIndex)
        {
            if (DebugMessage)
                Util.DebugLog("]DelArea[ Find Failed");
            return;
        }

        AreaInfo stAreaTarget = (AreaInfo)AreaInfos[nIndex];
        if (DebugMessage)
            Util.DebugLog(stInfo.UniqueID + " " + stInfo.Owner.name + " " + stInfo.rcArea);
        if (DebugMessage)
            Util.DebugLog(stAreaTarget.UniqueID + " " + stAreaTarget.Owner.name + " " + stAreaTarget.rcArea);

        // Only the first matching slot is removed.
        AreaInfos.RemoveAt(nIndex);
        if (DebugMessage)
            Util.DebugLog("]DelArea[ GUIAreaChecker " + AreaInfos.Count);
    }

    private int FindArea(AreaInfo stInfo)
    {
        if (DebugMessage)
            Util.DebugLog("[FindArea] GUIAreaChecker");
        // Owner is a UnityEngine.Object, so this test is also true for a destroyed GameObject, and
        // such a query never matches.
        if (null == stInfo.Owner)
        {
            if (DebugMessage)
                Util.DebugLog("]FindArea[ Failed");
            return -1;
        }

        for (int i = 0; i < AreaInfos.Count; i++)
        {
            AreaInfo stAreaTarget = (AreaInfo)AreaInfos[i];

            // Entries whose owner is null or destroyed are skipped here, not removed.
            if (null == stAreaTarget.Owner)
                continue;

            if (!stInfo.Owner.Equals(stAreaTarget.Owner))		// 같은 컴포넌트로 한거이상 컨트롤되지 않도록합니다
                continue;

            // Owner alone is not enough, because one GameObject may register several areas; the ID
            // picks the exact one.
            if (stInfo.UniqueID == stAreaTarget.UniqueID)
            {
                {
                    if (DebugMessage)
                        Util.DebugLog("]FindArea[ Success");
                    if (DebugMessage)
                        Util.DebugLog(stInfo.UniqueID + " " + stInfo.Owner.name + " " + stInfo.rcArea);
                    if (DebugMessage)
                        Util.DebugLog(stAreaTarget.UniqueID + " " + stAreaTarget.Owner.name + " " + stAreaTarget.rcArea);
                    return i;
                }
            }
        }

        if (DebugMessage)
            Util.DebugLog("]FindArea[ Failed");
        return -1;
    }

    public bool Contains(Vector2 fingerPos)
    {
        if (DebugMessage)
            Util.DebugLog("[Contains] GUIAreaChecker");
        // Z is set to 0 because Rect.Contains reads only x and y. Example: rcArea (10,10,100,50)
        // holds (50,30) since 10<=50<110 and 10<=30<60, but it does not hold (110,30).
        Vector3 vecPos = new Vector3(fingerPos.x, fingerPos.y, 0.0f);

        foreach (AreaInfo stInfo in AreaInfos)
        {
            if (DebugMessage)
                Util.DebugLog("Check Contains info: " + stInfo.rcArea + " " + vecPos);
            if (stInfo.rcArea.Contains(vecPos))
            {
                if (DebugMessage)
                    Util.DebugLog("]Contains[ Success " + stInfo.Owner.name + " " + stInfo.UniqueID);
                // The first hit wins and overlapping areas are not counted; an empty list returns
                // false.
                return true;
            }
        }
        if (DebugMessage)
            Util.DebugLog("]Contains[ Failed");

        return false;
    }

    public bool Contains(Vector3 fingerPos)
    {
        if (DebugMessage)
            Util.DebugLog("[Contains] GUIAreaChecker");
        foreach (AreaInfo stInfo in AreaInfos)
        {
            if (stInfo.rcArea.Contains(fingerPos))
            {
                if (DebugMessage)
                    Util.DebugLog("]Contains[ Success");
                return true;
            }
        }
        if (DebugMessage)
            Util.DebugLog("]Contains[ Failed");
        return false;
    }

    public bool Contains(Vector3 fingerPos, GameObject ignore)
    {
        if (DebugMessage)
            Util.DebugLog("[Contains] GUIAreaChecker");
        foreach (AreaInfo stInfo in AreaInfos)
        {
            // A null ignore skips nothing; otherwise every area registered by that GameObject is
            // left out of the test.
            if (ignore != null && stInfo.Owner.Equals(ignore))
                continue;

            if (stInfo.rcArea.Contains(fingerPos))
            {
                if (DebugMessage)
                    Util.DebugLog("]Contains[ Success");
                return true;
            }
        }
        if (DebugMessage)
            Util.DebugLog("]Contains[ Failed");
        return false;
    }
    #endregion

    #region Unity Function

    void OnApplicationQuit()
    {
        if(DebugMessage)
            Util.DebugLog("]OnApplicationQuit[ Success");
        AreaInfos.Clear();
        AreaInfos = null;
        if (DebugMessage)
            Util.DebugLog("]OnApplicationQuit[ Failed");
    }
    #endregion
}
