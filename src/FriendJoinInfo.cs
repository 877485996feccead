/*
 * Shows one row of the friend list. SetData binds a KakaoUser's nickname, points the button's
 * message target at the given parent, hides the face and clears m_bIsDownTexture. SetFaceImage
 * later fetches the picture, or hides the face when the user has no image URL.
 */
using UnityEngine;

public class FriendJoinInfo : MonoBehaviour
{
	public GameObject m_RootObject;
	public UILabel m_NickName;
	public UILabel m_Description;
	public DownloadTexture m_Face;
	public UIButtonMessage m_BtnMessage;
	[HideInInspector] public KakaoUser m_InfoData = null;
	[HideInInspector] public bool m_bIsDownTexture = false;


	void OnDestroy()
	{
		m_RootObject = null;
		m_NickName = null;
		m_Description = null;
		m_BtnMessage = null;
	}

	// Use this for initialization
	void Start()
	{
		m_Description.text = MessageStringManager.instance.FindMessageText(114009);
	}

	public void SetData(GameObject parent, KakaoUser data)
    {
		m_InfoData = data;
		if (m_InfoData == null)
		{
			Debug.LogError("Not Found KakaoUser");
			return;
		}
		m_NickName.text = data.m_KatokNickName;
		m_BtnMessage.target = parent;

		m_bIsDownTexture = false;
		m_Face.gameObject.SetActiveRecursively(false);
	}

	public void SetFaceImage()
	{
		if (string.IsNullOrEmpty(m_InfoData.m_Image_url))
		{
			m_Face.gameObject.SetActiveRecursively(false);
			return;
		}

		// The flag makes repeated calls start the download only once, until it is cleared again.
		if (!m_bIsDownTexture)
		{
			m_bIsDownTexture = true;
			m_Face.url = m_InfoData.m_Image_url;
			m_Face.gameObject.SetActiveRecursively(true);
			StartCoroutine(m_Face.doDownLoad());
		}
	}
}
