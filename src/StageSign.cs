/*
 * Sets up one stage sign for a stage group and counts down its raid timer. SetSignInfo picks one
 * of the group's three stages relative to the top stage and shows locked, cleared or current
 * visuals and a difficulty icon. When an unlock is pending on the current sign, coroutines play a
 * lock-to-open or class effect and then turn off StageSelectMap's front collider. SetRaidSignTime
 * arms a countdown in milliseconds that Update runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StageSign : MonoBehaviour
{
	public Stage_BaseData m_Stage_BaseData;	
	
	public GameObject	  m_LockEffect;
	public GameObject	  m_LockPos;
	public GameObject 	  m_OpenPos;	
	public GameObject 	  m_DownEffect_Pos;
	public GameObject	  m_DownEffect;
	public UILabel		  m_LevelText;	
	public UILabel		  m_TitleText;
	public UILabel		  m_EnterText;
	public CustomUILabel	  m_RaidTimeText;		
	
	public UISprite		  m_BossImg;
	public UISprite		  m_LockImg;
	public UISprite		  m_OpenImg;
	public UISprite		  m_StageClass;
	
	public MeshRenderer   m_FireEffectRender;
	
	private TweenPosition OpenTween;	
	
	/// <summary>
	/// The boss sprite name is captured once, so the "_D" suffix is not stacked on repeated setups.
	/// </summary>
	private string		m_BossTempName		= string.Empty;	
	private int		  	m_RaidTime			=  0;
	/// <summary>
	/// Sub-millisecond remainder carried between frames.
	/// </summary>
	private float		m_RaidTimeFraction	=  0.0f;
	private int		  	m_TopStageTID		=  0;
	/// <summary>
	/// Compared against m_TopStageTID: lower means cleared, equal means current, higher means
	/// locked.
	/// </summary>
	private int		  	m_CurrentStageTID	=  0;
	
	////////////
	/// C# Func.
	////////////
	void Start()
	{				
		// Fixed local offsets for the down-effect and lock anchors.
		m_DownEffect_Pos.transform.localPosition = new Vector3(0.0f, 65f, -20.0f);
		
		MessageStringData tempData = MessageStringManager.instance.FindMessageTemplate(199138);
		if(tempData != null)
		{
			m_EnterText.text = tempData.text_String;
		}
		
		m_LockPos.transform.localPosition = new Vector3(39.5f, -24.0f, -20.0f);
	}
	
	void OnDestroy()
	{
		m_Stage_BaseData   = null;
		m_LockEffect	   = null;
		m_LockPos		   = null;
		m_OpenPos		   = null;
		m_LevelText		   = null;
		m_RaidTimeText	   = null;
		m_BossImg	 	   = null;
		m_LockImg	 	   = null;
		m_OpenImg	 	   = null;
		OpenTween		   = null;
		m_FireEffectRender = null;
		m_TitleText		   = null;
		m_EnterText		   = null;
		m_StageClass	   = null;
		m_DownEffect_Pos   = null;
		m_DownEffect	   = null;
	}		
	
	public void Set_EffectStage()
	{
		// Both branches hide the open marker and fire first; only the current stage shows them
		// again.
		if(m_CurrentStageTID < m_TopStageTID)
		{
			m_OpenPos.SetActiveRecursively(false);
			m_FireEffectRender.enabled = false;
		}
		else
		{
			m_OpenPos.SetActiveRecursively(false);
			m_FireEffectRender.enabled = false;
			
			if(m_CurrentStageTID == m_TopStageTID)
			{
				m_OpenPos.SetActiveRecursively(true);
				m_FireEffectRender.enabled = true;
			}
		}
	}
	
	// 스테이지.
	public void SetSignInfo(int GroupTID, int TopStageTID)
	{						
		m_TopStageTID = TopStageTID;
			
		// The group row's three numbered slots are copied into a list so one loop can pick from
		// them.
		List<GroupDatas> temp_List = new List<GroupDatas>();
		Stage_GroupData Group_Datas = new Stage_GroupData();
		
		Group_Datas 			= Stage_GroupDataManager.instance.Get_CurrentGroupData(GroupTID);
		GroupDatas temp_01		= new GroupDatas();
		temp_01.StageTID     	= Group_Datas.int_StageTID_01;
		temp_01.OpenType	 	= Group_Datas.int_OpenType_01;		
		temp_01.OpenStateTID 	= Group_Datas.int_OpenStageTID_01;
		temp_01.DifficultyIconName = Group_Datas.text_DifficultyIconName_01;
		temp_List.Add(temp_01);
		
		GroupDatas temp_02		= new GroupDatas();
		temp_02.StageTID     	= Group_Datas.int_StageTID_02;
		temp_02.OpenType	 	= Group_Datas.int_OpenType_02;		
		temp_02.OpenStateTID 	= Group_Datas.int_OpenStageTID_02;
		temp_02.DifficultyIconName = Group_Datas.text_DifficultyIconName_02;
		temp_List.Add(temp_02);
		
		GroupDatas temp_03		= new GroupDatas();
		temp_03.StageTID     	= Group_Datas.int_StageTID_03;
		temp_03.OpenType	 	= Group_Datas.int_OpenType_03;		
		temp_03.OpenStateTID 	= Group_Datas.int_OpenStageTID_03;
		temp_03.DifficultyIconName = Group_Datas.text_DifficultyIconName_03;
		temp_List.Add(temp_03);
		
				
		string stageClass		= string.Empty;
		// A slot equal to the top stage wins and stops the loop; otherwise the last slot with
		// OpenType 1 wins. Example: slots 10, 11 and 12 with OpenTypes 1, 1 and 0, and top 20,
		// pick 11. With no match, the previous m_CurrentStageTID and an empty class remain.
		foreach(GroupDatas Data in temp_List)
		{
			if(Data.StageTID == m_TopStageTID)
			{
				m_CurrentStageTID = Data.StageTID;
				stageClass		  = Data.DifficultyIconName;
				break;
			}
			else
			{
				if(Data.OpenType == 1)
				{
					m_CurrentStageTID = Data.StageTID;
					stageClass		  = Data.DifficultyIconName;
				}
			}
		}
		
		if(m_StageClass != null)
		{
			m_StageClass.enabled = true;
			
			// An unmatched name leaves the previous sprite.
			switch(stageClass)
			{
			case "Easy": 			m_StageClass.spriteName = "Easy"; break;
			case "Normal": 			m_StageClass.spriteName = "Normal"; break;
			case "Hard": 			m_StageClass.spriteName = "Hard"; break;
			}			
			
			m_StageClass.MakePixelPerfect();
			
			// Locked signs hide the difficulty icon.
			if(m_CurrentStageTID > m_TopStageTID)
			{
				m_StageClass.enabled = false;
			}
		}
		
		// 스테이지 베이스데이터.
		m_Stage_BaseData = Stage_BaseDataManager.instance.Get_StageBaseInfo(m_CurrentStageTID);
		
		// Open Tween에 대한 기본 세팅.	
		OpenTween = m_OpenPos.GetComponent<TweenPosition>();	
		if(OpenTween == null)
		{
			Debug.LogError("OpenTween == null");
		}
		// From and to are equal, so the tween holds still until LockEffectStart sets a drop.
		OpenTween.from = new Vector3(39.5f, -34.0f, -20.0f);
		OpenTween.to   = new Vector3(39.5f, -34.0f, -20.0f);
		
		m_OpenPos.SetActiveRecursively(false);
		m_FireEffectRender.enabled = false;
		
		// 레벨&이름.
		m_LevelText.text = "LV." + m_Stage_BaseData.int_StageMinLevel + "~";
		m_TitleText.text = m_Stage_BaseData.text_UseStageName;	
		
		if((GameTutorialManager.ActiveSingleton() == true) && 						
		   (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.
		    eGameTutorialMode_StageTutorial))
		{
			// This comes after the difficulty icon check, which used the real top stage.
			m_TopStageTID		 = 1;
		}
		
		// Removes down effects left from an earlier setup.
		for(int i = 0; i < m_DownEffect_Pos.transform.childCount; i++)
		{
			Transform temp =  m_DownEffect_Pos.transform.GetChild(i);
			NGUITools.Destroy(temp.gameObject);
		}
		
		if(m_CurrentStageTID > m_TopStageTID)
		{
			m_LockImg.enabled      = true;
			m_EnterText.enabled    = false;
			m_OpenImg.enabled	   = false;
			m_FireEffectRender.enabled = false;
			
			// A locked sign shows no raid countdown.
			m_RaidTime			   = 0;
		}
		else
		{
			m_LockImg.enabled      = false;
			m_EnterText.enabled    = true;
			m_OpenImg.enabled	   = true;
			m_OpenImg.spriteName	= "Dungeon_Icon_C";
			m_OpenImg.MakePixelPerfect();
															
			// Effect.							
			if(m_CurrentStageTID == m_TopStageTID)
			{
				m_OpenPos.SetActiveRecursively(true);
				m_FireEffectRender.enabled = true;
				m_OpenImg.enabled		   = false;
				
				// The down effect is spawned only on the current stage's sign.
				GameObject obj = NGUITools.AddChild(m_DownEffect_Pos, m_DownEffect);
				if(obj == null)
				{
					Debug.LogError("obj == null");
				}
			
				obj.transform.localScale = new Vector3(100, 50, 0);
			}
			
			// Lock to Open.
			if((Stage_BaseDataManager.instance.LockEffectCheck) && (m_CurrentStageTID == m_TopStageTID))
			{			
				if(Stage_BaseDataManager.instance.Check_StageGroupChange(m_CurrentStageTID - 1))
				{
					m_OpenPos.SetActiveRecursively(false);
					m_FireEffectRender.enabled = false;
					
					Stage_BaseDataManager.instance.LockEffectCheck = false;
					m_LockImg.enabled      = true;
					m_OpenImg.enabled	   = false;
							
					StartCoroutine(LockEffectStart());	
				}
				else
				{	
					StartCoroutine(ClassEffectStart());	
				}						
			}							
		}
				
		if(m_BossImg != null)
		{
			// The timer text resets to zero, and locked signs show the boss sprite with the "_D"
			// suffix.
			m_RaidTimeText.text = Util.TimeToSec(0);
			
			if(string.IsNullOrEmpty(m_BossTempName) == true)
			{
				m_BossTempName = m_BossImg.spriteName;
			}
			
			if(m_CurrentStageTID <= m_TopStageTID)
			{
				m_BossImg.spriteName = m_BossTempName;
				m_BossImg.MakePixelPerfect();
			}
			else
			{
				m_BossImg.spriteName = m_BossTempName + "_D";
				m_BossImg.MakePixelPerfect();
			}
		}
	}
	
	// 이펙트.
	private IEnumerator LockEffectStart()
	{		
		// Timeline: after 1 s the lock hides and the lock effect spawns; after 0.8 s more the open
		// marker drops from y 446 to -34; after 1 s more the collider turns off and the lock
		// effect is destroyed, 2.8 s in all.
		if(m_LockPos != null)
		{
			yield return new WaitForSeconds(1.0f);
			m_LockImg.enabled	   = false;
			
			GameObject obj = NGUITools.AddChild(m_LockPos, m_LockEffect);
			if (obj == null)
			{
				Debug.LogError("obj == null");
			}
			
			yield return new WaitForSeconds(0.8f);
			m_OpenPos.SetActiveRecursively(true);
			m_FireEffectRender.enabled = true;
		
			OpenTween.from = new Vector3(39.5f, 446f, -20.0f);
			OpenTween.to   = new Vector3(39.5f, -34.0f, -20.0f);
			OpenTween.Reset();
			OpenTween.Play(true);
			
			yield return new WaitForSeconds(1f);
						
			StageSelectMap temp = NGUIMgr.instance.FindUIComponent("StageSelectMap") as StageSelectMap;
			if(temp == null)
			{
				Debug.LogError("StageSelectMap == null");
			}
			
			temp.Set_Collider(false);
			
			NGUITools.Destroy(obj);						
		}		
	}
	
	private IEnumerator ClassEffectStart()
	{
		// Waits 1 s, then releases StageSelectMap's front collider.
		yield return new WaitForSeconds(1f);
				
		StageSelectMap temp = NGUIMgr.instance.FindUIComponent("StageSelectMap") as StageSelectMap;
		if(temp == null)
		{
			Debug.LogError("StageSelectMap == null");
		}
		
		temp.Set_Collider(false);
	}
	
	// 레이드 시간.
	public void SetRaidSignTime(int RaidTime)
	{
		// Seconds converted to milliseconds for Update.
		m_RaidTime = (RaidTime * 1000);
	}
	
	void Update()
	{
		// Example: a deltaTime of 0.0167 adds 16.7, so 16 ms are subtracted and 0.7 carries over.
		// The shown seconds are truncated, and at zero the text clears only on boss signs.
		if(m_RaidTime > 0.0f)
		{
			// Whole milliseconds are subtracted; the leftover fraction carries into later frames.
			m_RaidTimeFraction += Time.deltaTime * 1000;
			int elapsedMs = (int)m_RaidTimeFraction;
			m_RaidTimeFraction -= elapsedMs;
			m_RaidTime -= elapsedMs;
			m_RaidTimeText.text = Util.TimeToSec((int)(m_RaidTime*0.001f));
		}
		else if(m_BossImg != null)
		{
			m_RaidTimeText.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Plain holder for one group slot; Init repeats the field defaults.
	/// </summary>
	public class GroupDatas
	{
		public int			 StageTID 			= 0;
		public int 			 OpenType			= 0;
		public int			 OpenStateTID		= 0;
		public string		 DifficultyIconName = string.Empty;
		
		public GroupDatas()
		{
			Init();
		}
		
		private void Init()
		{
			StageTID		= 0;
			OpenType		= 0;
			OpenStateTID	= 0;
			DifficultyIconName = string.Empty;
		}
	}
}
