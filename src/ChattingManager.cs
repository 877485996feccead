/*
 * Keeps the chat history as a list of ChatMessage records, reached through a lazily found
 * singleton. PushChatting stores one message with its type, color and parts, and returns the
 * display line built from the color prefix, bracketed sender and contents.
 */
using UnityEngine;
using System.Collections.Generic;
//채팅 정보 데이터 담당
public class ChattingManager : MonoBehaviour
{	
	public class ChatMessage
	{
        public int Type = 0;
        public string TextColor = string.Empty;
		public string strSender = string.Empty;
		public string strContents = string.Empty;
		public string ConvertText = string.Empty;
		public Color ChatColor = new Color(1f,1f,1f);

	}
	
	public List<ChatMessage> m_ChatList = new List<ChatMessage>();

    #region singleton
    private static ChattingManager s_instance = null;
    public static ChattingManager instance
    {
        get
        {
            // The scene is searched only on first access. If no instance exists, the editor is
            // paused, an error is logged and a new holder object is created, so callers still get
            // an instance.
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(ChattingManager)) as ChattingManager;
                if (null == s_instance)
                {
					Debug.Break();
					Debug.LogError("ChattingManager");
                    s_instance = new GameObject("ChattingManagerContainer").AddComponent(typeof(ChattingManager)) as ChattingManager;
                }
            }
            return s_instance;
        }
    }
    #endregion
	public string PushChatting(int nType, string TextColor, string strSender, string strContents, Color pColor)       
	{
		ChatMessage pChatMessage = new ChatMessage();
		pChatMessage.Type = nType;
        pChatMessage.TextColor = TextColor;
		pChatMessage.strSender = strSender;
		pChatMessage.strContents = strContents;
		pChatMessage.ChatColor = pColor;
		
        // With TextColor "[ff0000]", sender "A" and contents "hi", the text is "[ff0000][A]  hi",
        // with two spaces after the bracket.
        string ws = TextColor.ToString() + "[" + strSender.ToString() + "]  " + strContents.ToString();
		if (false == string.IsNullOrEmpty(ws))
		{
			pChatMessage.ConvertText = ws;
			// The message is added only in this branch, so every stored entry has its ConvertText
			// set.
			m_ChatList.Add(pChatMessage);
			return pChatMessage.ConvertText;
		}
        return string.Empty;
	}

    void Start()
    {
		Util.DebugLog ("Start Chatting Manager");
    }
}
