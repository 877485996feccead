/*
 * Holds a list of TKAKAOPushString entries in a scene-wide singleton and finds the text for a
 * STRING_TYPE by comparing each entry's m_cType with the enum's integer value.
 */
using UnityEngine;
using System.Collections.Generic;

public class KakaoPushStringMgr : MonoBehaviour
{
    //serialize 요청
    public List<TKAKAOPushString>   m_KakaoStringList = new List<TKAKAOPushString>();
    
    #region Singletons
    
    private static KakaoPushStringMgr s_instance = null;
	 
	public static KakaoPushStringMgr instance
	{
		get
		{
            if (null == s_instance)
			{
			    s_instance = FindObjectOfType(typeof(KakaoPushStringMgr)) as KakaoPushStringMgr;
                
                if (null == s_instance)
				{
					Debug.LogError("KakaoPushStringMgr");
					GameObject obj = new GameObject{name = "KakaoPushStringMgr"};
                    s_instance = obj.AddComponent(typeof(KakaoPushStringMgr)) as KakaoPushStringMgr;
				}
			}
			
			return s_instance;
		}
	}
	#endregion

    void OnAppicationQuit()
    {
        // Releases the singleton reference and the list.
        s_instance = null;
        m_KakaoStringList.Clear();
        m_KakaoStringList = null;
    }

    public void SetStringList(List<TKAKAOPushString> vecKAKAOPushString)
    {
        // Empties the previous list object before taking the caller's list by reference, so later
        // changes the caller makes to that list show up in lookups.
        m_KakaoStringList.Clear();
        m_KakaoStringList = vecKAKAOPushString;
    }

    public string GetStringByType(STRING_TYPE etype)
    {
        if (m_KakaoStringList.Count < 1)
            return null;

        // Scans in list order: the first entry with a matching type wins, and null means either no
        // match or an empty list.
        foreach (TKAKAOPushString temp in m_KakaoStringList)
        {
            if (temp.m_cType == (int)etype)
            {
                return temp.m_strString;
            }
        }

        return null;
    }
}
