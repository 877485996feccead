/*
 * Serializable buddy entry adding an image URL, a nickname and a rank defaulting to -1.
 */
using UnityEngine;

[System.Serializable]
public class KakaoUser : TBuddy
{
    public string m_Image_url = string.Empty;
    public string m_KatokNickName = string.Empty;
    public int m_Rank = -1;
}
