/*
 * Shows a new-quest popup that later flies into the bottom menu's achievement button and removes
 * itself. Start sets the title, spawns the appear effect and starts a timer. After
 * m_GameObject_LiveTime the popup moves along a curved path while shrinking. When the scale tween
 * ends, FirstTweenFinished shakes the button, notifies AchievePopup and destroys this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievePopupInfo_NPC : MonoBehaviour
{
	public GameObject m_Effect_Pos;
	public GameObject m_Effect_Object;

	GUIBottomMenuBar					m_GUIBottomMenuBar;

	public UILabel			m_NewTitle;
	public UILabel			m_NewText;

	// BackBlock
	public GameObject		m_BackBlock;

	////==========================================================
	////	Gameobject Destory 
	////==========================================================
	private float m_GameObject_LiveTime = 3.0f;
	/// <summary>
	/// With the defaults, the flight starts 3 + 1 = 4 seconds after Start (live time plus the
	/// m_Durationtime delay) and lasts 0.7 seconds. The zero m_vFirstScale shrinks the popup to
	/// nothing as it arrives.
	/// </summary>
	public float m_FirstPlayTime = 0.7f;
	public Vector3 m_vFirstScale = new Vector3(0.0f, 0.0f, 0.0f);
	public iTween.EaseType m_FirstEasyType = iTween.EaseType.easeInOutQuart;


	public float m_fShakePlayTime = 0.3f;
	public Vector3 m_vShakeScale = new Vector3(0.1f, 0.3f, 1.0f);

	public float m_Durationtime = 1.0f;
	


	private void OnDestory()
	{
		// MemberVar 
		m_Effect_Pos		= null;
		m_Effect_Object		= null;
		m_NewTitle			= null;
		m_NewText			= null;
		m_BackBlock			= null;
	}



	// Use this for initialization
	void Start ()
	{
		// Cached for PlayFirstTween and FirstTweenFinished, which both read its achievement button
		// without a null check.
		m_GUIBottomMenuBar					= NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;

		m_NewTitle.text = MessageStringManager.instance.FindMessageText(199023);
		StartCoroutine(Gameobject_Destory());
		Effect_Create();
	}

	public void Set_PopupData_NPC(Quest_BaseData QuestData)
	{
		SoundMgr.instance.UISoundPlay(780);
		// QuestData must not be null. The AchievePopup lookup is used without a null check, so
		// that component must be found.
		Set_QuestText(m_NewText, QuestData.int_StageGroupTID, QuestData.text_QuestTitle);

		AchievePopup	AchievePopup		= NGUIMgr.instance.FindUIComponent("AchievePopup") as AchievePopup;
		AchievePopup.Set_DelayCollider(true);
	}

	IEnumerator Gameobject_Destory()
	{
		yield return new WaitForSeconds (m_GameObject_LiveTime);
		PlayFirstTween();
	}

	//===============================================
	//	FirstTween
	//===============================================

	void PlayFirstTween()
	{
		// The middle point lies halfway between start and target, moved 0.7 to the left. From (0,
		// 0) to a button at (2, -1.2), the target is raised to (2, -1.0) and the middle point is
		// (0.3, -0.5).
		Vector3[] v3BezierPath = new Vector3[3];
		v3BezierPath[0] = this.transform.position;

		Vector3 v3AchieveIcon = m_GUIBottomMenuBar.m_AchieveBtn.transform.position;
		v3AchieveIcon.y += 0.2f;
		v3AchieveIcon.z = this.transform.parent.position.z;
		v3BezierPath[2] = v3AchieveIcon;
		v3BezierPath[1].x = (v3BezierPath[0].x + v3BezierPath[2].x) * 0.5f - 0.7f;
		v3BezierPath[1].y = (v3BezierPath[0].y + v3BezierPath[2].y) * 0.5f;
		v3BezierPath[1].z = v3BezierPath[0].z;

		iTween.MoveTo ( 
		               this.gameObject, 
		               iTween.Hash(
		               "delay", m_Durationtime,
		               "path", v3BezierPath,
		               "time", m_FirstPlayTime,
		               "easetype", m_FirstEasyType
		               )
		               );
		
		// Only the scale tween carries oncomplete, which iTween sends to this GameObject. Both
		// tweens share delay and time, so FirstTweenFinished runs once, as the flight ends.
		iTween.ScaleTo(    
		               this.gameObject,
		               iTween.Hash(
		               "delay", m_Durationtime,
		               "scale", m_vFirstScale,
		               "time", m_FirstPlayTime,
		               "easetype", m_FirstEasyType,
		               "oncomplete", "FirstTweenFinished"
		               )
		               );
		// The back block is hidden as soon as the flight is scheduled, before its delay has
		// passed.
		m_BackBlock.SetActiveRecursively(false);
	}

	void FirstTweenFinished()
	{
		// BackBlock
		m_BackBlock.SetActiveRecursively(false);
		// The shake runs on the button, not on this object, so it goes on after this object is
		// destroyed below.
		Transform TargetTransform = m_GUIBottomMenuBar.m_AchieveBtn.transform;

		iTween.ShakeScale    (TargetTransform.gameObject, 
		                      iTween.Hash("amount", m_vShakeScale, "time", m_fShakePlayTime));
		// 트윈  finish call
		AchievePopup	AchievePopup		= NGUIMgr.instance.FindUIComponent("AchievePopup") as AchievePopup;
		AchievePopup.RequestCheck_Second_Delay();
		// 자기 자신은 Destory
		NGUITools.Destroy (this.gameObject);
	}

	private	void Effect_Create()
	{
		// 오브젝트가 나타나면서 이펙트 생성
		GameObject obj = NGUITools.AddChild(m_Effect_Pos, m_Effect_Object);
		
		if (obj == null) 
			Debug.LogError("obj == null");
		
	}

	private void Set_QuestText(UILabel DataText, int StageGroupTID, string QuestTitle)
	{
		string MissionText = string.Empty;
		if (StageGroupTID != -1)
		{
			MissionText = Stage_BaseDataManager.instance.Get_StageNameText(StageGroupTID) + "\n";
		}
		DataText.text = MissionText + QuestTitle;
	}
}
