using UnityEngine;
using System.Collections.Generic;
using System;
#if USE_KAKAO
using Kakao;
#endif	//	#if USE_KAKAO

public class FriendJoin : MonoBehaviour 
{
	[HideInInspector] public UIDraggablePanel m_DragPanel;
	[HideInInspector] public UIGrid m_Grid;
	[HideInInspector] public TweenPosition m_TweenPosition;
	[HideInInspector] public GameObject m_DefaultFriendJoinInfo;
	[HideInInspector] public GameObject m_DefaultFriendJoinInfo2;
	[HideInInspector] public FriendJoinGift m_FriendJoinGift;
	[HideInInspector] public string InviteStr;
	private bool m_IsLoadPhoto = false;
	public List<FriendJoinInfo> m_FriendJoinInfoList_1 = new List<FriendJoinInfo>();
	public List<FriendJoinInfo> m_FriendJoinInfoList_2 = new List<FriendJoinInfo>();
	public List<KakaoUser> AppOffFriendlist_On = new List<KakaoUser>();		//켜져있는 친구
	public List<KakaoUser> AppOffFriendlist_Off = new List<KakaoUser>();		//꺼져있는 친구

	void OnDestroy()
	{
		m_Grid = null;
		m_DefaultFriendJoinInfo = null;
		m_TweenPosition = null;
		m_FriendJoinInfoList_1.Clear();
		m_FriendJoinInfoList_1 = null;
		m_FriendJoinInfoList_2.Clear();
		m_FriendJoinInfoList_2 = null;
		AppOffFriendlist_On.Clear();
		AppOffFriendlist_On = null;
		AppOffFriendlist_Off.Clear();
		AppOffFriendlist_Off = null;

	}

	// Use this for initialization
	void Start()
	{
		AndroidManager.instance.ResetFriendList();
		AppOffFriendlist_On = AndroidManager.instance.GetAppOffFriendRankSortList();	
		InviteStr = MessageStringManager.instance.FindMessageText(114027);

		if (m_FriendJoinGift == null)
		{
			GUIMgr.CLoadUIData loadUIData = GUIMgr.instance.FindLoadUIData(GUIMgr.eLoadUIType.eLoadUIType_FriendJoinGift);
			if (loadUIData != null && loadUIData.pUIObject != null) {
				m_FriendJoinGift = loadUIData.pUIObject.GetComponent<FriendJoinGift>();
			}
		}

		Open(false);
	}

	public void Open(bool flg)
	{
		m_IsLoadPhoto = false;
		gameObject.SetActiveRecursively(flg);
		if (flg == true)
		{
			MessageGenerator.instance.ReqInValidFriendInfo();
			
			m_TweenPosition.Reset();
			m_TweenPosition.Play(true);
		}
		if (m_FriendJoinGift != null)
			m_FriendJoinGift.Open(flg);
	}

	public void FriendList_Reset()
	{
		AndroidManager.instance.ResetFriendList();
		AppOffFriendlist_On.Clear();
		AppOffFriendlist_Off.Clear();
		AppOffFriendlist_On = AndroidManager.instance.GetAppOffFriendRankSortList();
	}

	public void Prefab_Reset()
	{
		AppOffFriendlist_Off = AndroidManager.instance.GetKatokNickNameSortList(AppOffFriendlist_Off);
		AndroidManager.instance.AndroidLog("AppOffFriendlist_On Count is " + AppOffFriendlist_On.Count.ToString());

		if (AppOffFriendlist_On.Count != m_FriendJoinInfoList_1.Count)
		{
			if (AppOffFriendlist_On.Count > m_FriendJoinInfoList_1.Count)
			{
				for (int i = m_FriendJoinInfoList_1.Count; i < AppOffFriendlist_On.Count; i++)
				{
					AddInfo(true);
				}
			}
			else
			{
				for (int i = m_FriendJoinInfoList_1.Count; i > AppOffFriendlist_On.Count; --i)
				{
					DeleteElement_On(i - 1);
				}
			}
		}    
		AndroidManager.instance.AndroidLog("AppOffFriendlist_Off Count is " + AppOffFriendlist_Off.Count.ToString());

		if (AppOffFriendlist_Off.Count != m_FriendJoinInfoList_2.Count)
		{
			if (AppOffFriendlist_Off.Count > m_FriendJoinInfoList_2.Count)
			{
				for (int i = m_FriendJoinInfoList_2.Count; i < AppOffFriendlist_Off.Count; i++)
				{
					AddInfo(false);
				}
			}
			else
			{
				for (int i = m_FriendJoinInfoList_2.Count; i > AppOffFriendlist_Off.Count; --i)
				{
					DeleteElement_Off(i - 1);
				}
			}
		}
		for (int i = 0; i < AppOffFriendlist_On.Count; i++)
		{
			m_FriendJoinInfoList_1[i].SetData(gameObject, AppOffFriendlist_On[i]);
		}
		for (int i = 0; i < AppOffFriendlist_Off.Count; i++)
		{
			m_FriendJoinInfoList_2[i].SetData(gameObject, AppOffFriendlist_Off[i]);
		}

		m_Grid.Reposition();
		m_IsLoadPhoto = true;
	}

	// 서버에서 사라진 유저 아이디(탈퇴 또는 앱 지움) 목록을 불러옴 -> void SetFriendJoinList(List<string> vecInValidUserIDs)
	public void SetFriendJoinList(List<string> vecInValidUserIDs) 
	{
		AndroidManager.instance.AndroidLog("SetFriendJoinList");
		Util.DebugLog("SetFriendJoinList()");
		FriendList_Reset();

		for (int i = 0; i < vecInValidUserIDs.Count; i++)
		{
			for (int j = 0; j < AppOffFriendlist_On.Count; j++)
			{
				if (vecInValidUserIDs[i].Equals(AppOffFriendlist_On[j].m_strUserID))
				{
					AppOffFriendlist_Off.Add(AppOffFriendlist_On[j]);
					AppOffFriendlist_On.Remove(AppOffFriendlist_On[j]);
					j--;
				}
			}
		}

		for (int i = 0; i < AppOffFriendlist_On.Count; i++)							// 메시지 수신 설정이 N인 유저는 메시지 배치 제일 아래로
		{
			if (AppOffFriendlist_On[i].m_bMessageBlock)
			{
				AppOffFriendlist_Off.Add(AppOffFriendlist_On[i]);
				AppOffFriendlist_On.Remove(AppOffFriendlist_On[i]);
				i--;
			}
		}
		Prefab_Reset();
	}
	
	private void AddInfo(bool _Check)
	{
		GameObject obj;
		if (_Check)
		{
			obj = NGUITools.AddChild(m_Grid.gameObject, m_DefaultFriendJoinInfo);
		}
		else
		{
			obj = NGUITools.AddChild(m_Grid.gameObject, m_DefaultFriendJoinInfo2);
		}
		if (obj == null)
		{
			Debug.LogError("obj == null");
			return;
		}
		FriendJoinInfo addData = obj.GetComponentInChildren<FriendJoinInfo>();
		if (addData == null)
		{
			Debug.LogError("addData == null");
			return;
		}
		if (_Check)
		{
			m_FriendJoinInfoList_1.Add(addData);
		}
		else
		{
			m_FriendJoinInfoList_2.Add(addData);
		}
	}

	private void DeleteElement_On(int index)
	{
		NGUITools.Destroy(m_FriendJoinInfoList_1[index].m_RootObject);
		m_FriendJoinInfoList_1.RemoveAt(index);
	}

	private void DeleteElement_Off(int index)
	{
		NGUITools.Destroy(m_FriendJoinInfoList_2[index].m_RootObject);
		m_FriendJoinInfoList_2.RemoveAt(index);
	}

	public void DeleteElement(string strUserID)
	{
		AndroidManager.instance.AndroidLog("DeleteElement userID: " + strUserID);
		// 메시지 박스 띄우기
		GUIMessageBoxElementAddMessageString ea = new GUIMessageBoxElementAddMessageString();
		ea.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
		ea.m_DelayTime = 0.0f;
		ea.m_TitleMessageID = 114023;
		ea.m_LeftFuncName = "OnNormal_CANCEL";
		// 남은 초대 횟수 표시
		int todayLeft = 20 - DataMgr.instance.m_MyInfo.GetRemainInviteNumToday();
		int outTotal = 20;
		ea.m_MessageString = MessageStringManager.instance.FindMessageText(114034) + " " 
							+ MessageStringManager.instance.FindMessageText(114035) + " " + todayLeft.ToString() + "/" + outTotal.ToString();
		ea.m_DataObject = gameObject;
		NGUIMgr.OpenMessageBox(ea);
		
		AndroidManager.instance.AndroidLog("OpenMessageBox");
			
		for (int i = 0; i < AppOffFriendlist_On.Count; i++)
		{
			if (AppOffFriendlist_On[i].m_strUserID.Equals(strUserID))
			{
				AndroidManager.instance.AndroidLog("AppOffFriendlist_On[i] : " + strUserID);
				m_IsLoadPhoto = false;
				gameObject.SetActiveRecursively(true);
				AppOffFriendlist_Off.Add(AppOffFriendlist_On[i]);
				AppOffFriendlist_On.Remove(AppOffFriendlist_On[i]);
			}
		}

		Prefab_Reset();
	}


	void ClickJoinButton(GameObject obj)
	{
		SoundMgr.instance.UISoundPlay(2001);

		FriendJoinInfo info = obj.transform.parent.gameObject.GetComponent<FriendJoinInfo>();
		if (info == null)
		{
			Debug.LogError("info == null");
			return;
		}
		
		GUIMessageBoxElementAddMessageString ea = new GUIMessageBoxElementAddMessageString();
		ea.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
		ea.m_DelayTime = 0.0f;
		ea.m_TitleMessageID = 114023;
		ea.m_LeftFuncName = "OnFriendJoin";
		ea.m_RightFuncName = "OnNormal_CANCEL";
		ea.m_MessageString = info.m_NickName.text + MessageStringManager.instance.FindMessageText(114004);
		ea.m_DataObject = obj.transform.parent.gameObject;
		NGUIMgr.OpenMessageBox(ea);
	}

	void Close()
	{
		SoundMgr.instance.UISoundPlay(2003);
		GUIBottomMenuBar pMenuBar = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;

		if (pMenuBar == null)
		{
			Debug.LogError("GUIBottomMenuBar == null");
			return;
		}

		pMenuBar.OpenDialog(OPEN_DIALOG_TYPE.RANK);
	}

	void Update()
	{
		if (!m_IsLoadPhoto) return;

		Vector4 cr = m_DragPanel.panel.clipRange;

		Transform pdT = m_DragPanel.panel.cachedTransform;		
		Vector3 topPoint = pdT.localPosition;
		topPoint.y += cr.y + 300f;
		topPoint = pdT.parent.TransformPoint(topPoint);

		Vector3 bottomPoint = pdT.localPosition;
		bottomPoint.y += cr.y - 300f;
		bottomPoint = pdT.parent.TransformPoint(bottomPoint);

		Transform t = m_Grid.transform;
		for (int i = 0, imax = t.childCount; i < imax; ++i)
		{
			Transform child = t.GetChild(i);

			Vector3 lp = pdT.InverseTransformPoint(child.position);
			Vector3 t_lp = pdT.InverseTransformPoint(topPoint);
			Vector3 b_lp = pdT.InverseTransformPoint(bottomPoint);

			Vector3 dir_t = t_lp - lp;
			Vector3 dir_b = lp - b_lp;

			FriendJoinInfo friendRoomInfo = child.gameObject.GetComponent<FriendJoinInfo>();

			if (dir_t.y < 0.0f || dir_b.y < 0.0f)
			{
				child.gameObject.SetActiveRecursively(false);
				if (friendRoomInfo != null)
					friendRoomInfo.m_bIsDownTexture = false;
			}
			else
			{
				child.gameObject.SetActiveRecursively(true);
				if (friendRoomInfo != null)
					friendRoomInfo.SetFaceImage();
			}
		}
	}
}
