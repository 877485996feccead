/*
 * Fills one heart-post row from a THeartPostInfo and sets its button, icons and face image.
 * SetData stores the post, aims the button's message at the given parent and writes the sender
 * nickname. It then runs SetStateLabel, SetFriendInfo and SetFaceImage in turn. All three look up
 * the sender nickname in AndroidManager's m_AppMeAndFriendContainer, and SetStateLabel keeps its
 * outcome in m_ePostState.
 */
using UnityEngine;

public class PostInfo : MonoBehaviour 
{
	public GameObject m_RootObject;
	
	public UILabel m_NickName;
	public UILabel m_Description;
	public UIButtonMessage m_BtnMessage;
	public DownloadTexture m_Face;
	public UISprite m_FriendIcon;
	public UILabel m_StateLabel;
	public UISprite m_ButtonIconDisable;
	public UISprite m_ButtonIconNormal;
	
	/// <summary>
	/// The post bound by the last SetData call; the three setters read the sender nickname from the
	/// same object passed as their argument.
	/// </summary>
	public THeartPostInfo m_PostInfo = null;
	public POSTSTATE m_ePostState;
	
	void OnDestroy()
	{
		m_RootObject = null;
		
		m_NickName = null;
		m_Description = null;
		m_BtnMessage = null;
		m_FriendIcon = null;
		m_StateLabel = null;
		m_ButtonIconDisable = null;
		m_ButtonIconNormal = null;
	}
	
	public void SetData(GameObject parent, THeartPostInfo data)
	{
		// This resets the state to NONE before SetStateLabel runs, so a call through SetData never
		// takes the RECEIVED branch. That branch runs only when m_ePostState is set to RECEIVED
		// before SetStateLabel is called directly.
		m_ePostState = POSTSTATE.NONE;
		m_BtnMessage.target = parent;
		m_PostInfo = data;
		
		m_NickName.text = m_PostInfo.m_strSendNick;
		
		SetStateLabel(data);
		SetFriendInfo(data);
		SetFaceImage(data);
	}
	
	public void SetStateLabel(THeartPostInfo data)
	{
		MessageStringData tmpData = null;
		
		// For an already-received post, the button and normal icon are turned off, the disabled
		// icon is shown and the friend icon gets its dimmed sprite. The method then returns
		// without touching the other branches.
		if(m_ePostState == POSTSTATE.RECEIVED)
		{
			tmpData = MessageStringManager.instance.FindMessageTemplate(199132);
			// If the template lookup returns null, the label keeps whatever text it had before.
			if(tmpData != null)
				m_StateLabel.text = tmpData.text_String;
				
			m_BtnMessage.enabled = false;
			m_ButtonIconNormal.enabled = false;
			m_ButtonIconDisable.enabled = true;
			
			m_FriendIcon.spriteName = "Robby_Moon_GameFriends_Icon_D";
            m_FriendIcon.MakePixelPerfect();
			
			return;
		}
		
		m_BtnMessage.enabled = true;
		m_ButtonIconNormal.enabled = true;
		m_ButtonIconDisable.enabled = false;
		
		// A known sender with a remaining send-heart time above zero gives RECEIVE. A known sender
		// whose time is zero or less gives RECEIVEANDSEND. A sender not in the container gives
		// RECEIVE.
		if( AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(data.m_strSendNick) )
		{
			if( AndroidManager.instance.m_AppMeAndFriendContainer[data.m_strSendNick].m_nRemainSendHeartTime > 0 )
			{
				tmpData = MessageStringManager.instance.FindMessageTemplate(199133);
				if(tmpData != null)
					m_StateLabel.text = tmpData.text_String;
				
				m_ePostState = POSTSTATE.RECEIVE;
			}
			else
			{
				tmpData = MessageStringManager.instance.FindMessageTemplate(199134);
				if(tmpData != null)
					m_StateLabel.text = tmpData.text_String;
				
				m_ePostState = POSTSTATE.RECEIVEANDSEND;
			}
		}
		else
		{
			tmpData = MessageStringManager.instance.FindMessageTemplate(199133);
			if(tmpData != null)
				m_StateLabel.text = tmpData.text_String;
			
			m_ePostState = POSTSTATE.RECEIVE;
		}
	}
	
	void SetFriendInfo(THeartPostInfo data)
	{
		// The friend icon is shown only for a sender found in the container whose post has heart
		// type 2.
		if(!AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(data.m_strSendNick))
		{
			m_FriendIcon.enabled = false;
			return;
		}
		if(data.m_cHeartType == 2)
		{
			m_FriendIcon.enabled = true;
		}
		else
		{
			m_FriendIcon.enabled = false;
		}
	}
	
	void SetFaceImage(THeartPostInfo data)
    {
		if( !AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(data.m_strSendNick) )
		{
			m_Face.gameObject.SetActiveRecursively(false);
			return;
		}
		
		if( string.IsNullOrEmpty(AndroidManager.instance.m_AppMeAndFriendContainer[data.m_strSendNick].m_Image_url) )
		{
            m_Face.gameObject.SetActiveRecursively(false);
            return;
        }
		
		m_Face.url = AndroidManager.instance.m_AppMeAndFriendContainer[data.m_strSendNick].m_Image_url;
		// The coroutine is started on this component, so it stops if this object is disabled or
		// destroyed.
		StartCoroutine(m_Face.doDownLoad());
        m_Face.gameObject.SetActiveRecursively(true);
    }
	
	/// <summary>
	/// Loads the atlas prefab by name and shows the sprite only if that atlas holds a sprite named
	/// ImageName. An empty name hides the sprite, and a missing prefab logs an error and leaves the
	/// sprite untouched. An unknown sprite name leaves the new atlas assigned but the enabled state
	/// unchanged.
	/// </summary>
	void CreateIconImage(UISprite TmpSprite, string ImageName, string AtlasName)
    {
        if(string.IsNullOrEmpty(ImageName))
        {
            TmpSprite.enabled = false;
            return;
        }

        GameObject IconPrefab = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
        if(IconPrefab == null)
        {
            Debug.LogError("Not Found IconPrefab");
            return;
        }

        UIAtlas TmpAtlas = IconPrefab.GetComponent<UIAtlas>();
        TmpSprite.atlas = TmpAtlas;

        if(TmpSprite.atlas != null)
        {
            UIAtlas.Sprite TmpSpriteInfomation = TmpSprite.atlas.GetSprite(ImageName);
            if( TmpSpriteInfomation != null )
            {
                TmpSprite.enabled = true;
                TmpSprite.spriteName = ImageName;
                TmpSprite.MakePixelPerfect();
            }
        }
    }
}
