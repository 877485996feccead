/*
 * Appends non-empty messages to the assigned UITextList and ignores them when no list is set.
 */
using UnityEngine;

public class AndroidLog : MonoBehaviour
{
	public UITextList m_TextList;

	public void SubmitTextList(string msg)
	{
		if (m_TextList != null && !string.IsNullOrEmpty(msg))
		{
			m_TextList.Add(msg);
		}
	}
}
