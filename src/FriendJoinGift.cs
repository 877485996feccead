/*
 * Slides an invite-reward panel in and out, and marks reward tiers from the player's invite count.
 * Open(true) activates the object and bounces it from m_OutPos to m_InPos over 1.5 seconds.
 * Open(false) slides it back linearly in 0.3 seconds and deactivates it only when the tween calls
 * OnTweenEnd. m_bIsOpen keeps a close request from replaying the slide-out when the panel is not
 * open. Update re-reads the invite count every frame, so the checks and label follow changes
 * without any explicit call.
 */
using UnityEngine;

public class FriendJoinGift : MonoBehaviour 
{
	[HideInInspector] public TweenPosition m_TweenPosition;
	public UISprite m_Check1;
	public UISprite m_Check2;
	public UISprite m_Check3;
	public UILabel m_InviteCount;
	private bool m_bIsOpen = false;
	
	public Vector3 m_OutPos = new Vector3(-400f, 0f, -610f);
	public Vector3 m_InPos = new Vector3(193f, 0f, -610f);
	
	// Use this for initialization
	void Awake ()
	{		
		gameObject.SetActiveRecursively(false);
	}
	
	void OnDestroy()
	{
		m_TweenPosition = null;
	}
	
	public void Open(bool flag)
	{
		m_Check1.enabled = false;
		m_Check2.enabled = false;
		m_Check3.enabled = false;
		
		if (flag == true)
		{
			m_bIsOpen = true;
			gameObject.SetActiveRecursively(flag);
			m_TweenPosition.method = UITweener.Method.BounceIn;
			m_TweenPosition.from = m_OutPos;
			m_TweenPosition.to = m_InPos;
			m_TweenPosition.duration = 1.5f;
			m_TweenPosition.callWhenFinished = string.Empty;
			m_TweenPosition.Reset();
			m_TweenPosition.Play(true);
		}
		else
		{
			// Without this guard, closing a panel that is not open would play the slide-out tween
			// and later deactivate it again.
			if (!m_bIsOpen) return;
			
			m_TweenPosition.method = UITweener.Method.Linear;
			m_TweenPosition.from = m_InPos;
			m_TweenPosition.to = m_OutPos;
			m_TweenPosition.duration = 0.3f;
			m_TweenPosition.callWhenFinished = "OnTweenEnd";
			m_TweenPosition.Reset();
			m_TweenPosition.Play(true);
		}
	}
	
	void OnTweenEnd()
	{
		m_bIsOpen = false;
		gameObject.SetActiveRecursively(false);
	}
	
	void Close(GameObject go)
	{
		SoundMgr.instance.UISoundPlay(2003);
		Open(false);
	}
	
	void Update()
	{
		int inviteNum = DataMgr.instance.m_MyInfo.GetInviteNum();
		
		// Tiers step every 10 invites; for example, 25 invites lights m_Check1 and m_Check2 only.
		if (inviteNum >= 30) {
			m_Check1.enabled = true;
			m_Check2.enabled = true;
			m_Check3.enabled = true;
		} else if (inviteNum >= 20) {
			m_Check1.enabled = true;
			m_Check2.enabled = true;
			m_Check3.enabled = false;
		} else if (inviteNum >= 10) {
			m_Check1.enabled = true;
			m_Check2.enabled = false;
			m_Check3.enabled = false;
		} else {
			m_Check1.enabled = false;
			m_Check2.enabled = false;
			m_Check3.enabled = false;
		}

		// Caps the displayed count, so 34 invites shows as 30.
		if (DataMgr.instance.m_MyInfo.GetInviteNum() >= 30)
			inviteNum = 30;

		MessageStringData d = MessageStringManager.instance.FindMessageStringData(114027);
		if (d != null)
		{
			m_InviteCount.text = string.Format(d.text_String, inviteNum);
		}
	}
}
