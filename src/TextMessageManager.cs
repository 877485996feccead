/*
 * Holds message templates as pairs of ID and text, looked up by ID through a find-or-create
 * singleton. The list can be filled in the inspector or through AddContainer, and it is dropped
 * when the application quits.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TextMessageData
{
    public int m_MessageTID = -1;
    public string m_TextMsg = string.Empty;
}

public class TextMessageStringMgr : MonoBehaviour
{

    public List<TextMessageData> MessageTemplateList = new List<TextMessageData>();

    static TextMessageStringMgr s_instance = null;
    public static TextMessageStringMgr instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = FindObjectOfType(typeof(TextMessageStringMgr)) as TextMessageStringMgr;
                if (s_instance == null)
                {
                    Debug.LogError("TextMessageStringMgr");
                    s_instance = new GameObject("TextMessageStringMgr").AddComponent(typeof(TextMessageStringMgr)) as TextMessageStringMgr;
                }
            }
            return s_instance;
        }
    }

    public void ListClear()
    {
        MessageTemplateList.Clear();
    }

    /// <summary>
    /// Linear scan that returns the text of the first matching ID, so a later duplicate is never
    /// returned; an unknown ID gives null.
    /// </summary>
    public string FindTemplateString(int nTID)
    {
        foreach (TextMessageData data in MessageTemplateList)
        {
            if (data.m_MessageTID == nTID)
            {
                return data.m_TextMsg;
            }
        }
        return null;
    }
    //강제 데이터 추가
    public void AddContainer(string Tid, string Msg)
    {
        // int.Parse throws on text that is not an integer, and no duplicate check is made.
        TextMessageData MessageData = new TextMessageData();
        MessageData.m_MessageTID = int.Parse(Tid);
        MessageData.m_TextMsg = Msg;
        MessageTemplateList.Add(MessageData) ;
    }

    private void OnApplicationQuit()
    {
            MessageTemplateList = null;
    }
}
