/*
 * Drives a stage-select screen with two views: a world view of theme markers and a local view of
 * per-theme panels in a draggable grid. Open(true) only sends a cooldown request, while
 * Set_ThemeMap takes a cooldown list, activates the screen and picks a view. The world view is
 * picked first after a character change, and the local view on later calls. The number of unlocked
 * themes comes from the selected character's top stage through Get_ThemeTID, and the local grid is
 * grown or trimmed from prefabs to match it. Flags on Stage_BaseDataManager carry the theme to
 * scroll to, first-open state and pending effects between clicks, both views and StageSign.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageSelectMap : MonoBehaviour
{
	/// <summary>
	/// Panel recorded by SetAlphaLocalInfo; AlphaReturn dereferences it, so SetAlphaLocalInfo has
	/// to run first.
	/// </summary>
	private StageLocalInfo	m_Select_ThemeDataInfo; 
	
	/// <summary>
	/// Local panels in grid order: index i holds theme i + 1, matching the number Refresh_StageInfo
	/// passes to SetData.
	/// </summary>
	public List<StageLocalInfo>	m_StageLocalInfoList = new List<StageLocalInfo>();
	/// <summary>
	/// World markers indexed by theme number minus one; Init_WorldMap reads the first
	/// m_CurrentLocalStage entries, so the list needs at least that many.
	/// </summary>
	public List<StageWorldInfo> m_StageWorldInfo	 = new List<StageWorldInfo>();
	/// <summary>
	/// AddElement(i) instantiates m_ThemePrefab[i], so the unlocked theme count must not exceed
	/// this array's length.
	/// </summary>
	public GameObject[]			m_ThemePrefab = new GameObject[6];
	public GameObject 			m_Local_Stage;
	public GameObject 			m_World_Stage;
	/// <summary>
	/// Set by SetCurrentRaid and read by RaidTicketUse.
	/// </summary>
	private GameObject 			m_CurrentRaid;	

	public GameObject 	 m_FrontCollider;				// Stage Select에 Back에 관련된 Collider.
	public SpringPanel	 m_SpringPanel;					// DraggablePanel의 Drag제한을 위한 Panel.
	public UIDraggablePanel	    m_LocalStagePanel;				// Stage Local Panel.
	public UIGrid	   	 m_LocalStageGrid;				// Stage Local grid.
	public UISprite	 	 m_LocalMapBase;				// Local Stage에 뒤에 어둡게 만들어주는 Base.
	
	/// <summary>
	/// Unlocked theme count, which is also the number of local panels Init_ThemeMap keeps in the
	/// grid.
	/// </summary>
	private int m_CurrentTheme;
	/// <summary>
	/// Number of world markers Init_WorldMap updates on each call.
	/// </summary>
	private int m_CurrentLocalStage		 = 7;		// Theme의 개수.
	
	/// <summary>
	/// Looked up by name in Update and cached once found.
	/// </summary>
	private PartyInvite m_LinkedPartyInvite = null;
	
	////////////////////////////
	/// C# Steam Fuuction.
	////////////////////////////
	private void Start()
	{
		// The screen starts hidden; Open(false) also turns off both views, the dark base and the
		// front collider.
		Open(false);
	}
		
	private void OnDestroy()
	{
		m_StageLocalInfoList.Clear();
		m_StageLocalInfoList = null;
		m_StageWorldInfo.Clear();
		m_StageWorldInfo	 = null;
		m_Select_ThemeDataInfo = null;
		m_ThemePrefab	 		= null;
		m_Local_Stage		 = null;
		m_World_Stage		 = null;
		m_CurrentRaid		   = null;
		m_SpringPanel		= null;
		m_LocalStagePanel		   = null;
		m_LocalStageGrid		= null;
		m_LocalMapBase			= null;
	}
		
	/// <summary>
	/// true does not show anything here; it only requests stage cooldowns. false hides every part
	/// of the screen.
	/// </summary>
	public void Open(bool flag)	
	{			
		if(flag)
		{
			// Open
			MessageGenerator.instance.ReqStageCoolTime();
			// Open 
		}
		else
		{
			// Close
			gameObject.SetActiveRecursively(false);	
			
			m_Local_Stage.SetActiveRecursively(false);
			m_World_Stage.SetActiveRecursively(false);	
			m_LocalMapBase.enabled	 = false;
			Set_Collider(false);
			// Close
		}
	}
	
	public void Set_ThemeMap(List<TStageCoolTime> StageCoolTime)
	{				
		// Both views are switched off before one is chosen, so only one is ever left active.
		gameObject.SetActiveRecursively(true);					
		
		m_Local_Stage.SetActiveRecursively(false);
		m_World_Stage.SetActiveRecursively(false);	
		m_LocalMapBase.enabled	= true;
		Set_Collider(false);
		
		// WorldFirstOpenCheck becomes true after the first world display and is cleared by
		// CharChange, so a new character sees the world view once before later calls go to the
		// local view.
		if(Stage_BaseDataManager.instance.WorldFirstOpenCheck == true)
		{								
			m_Local_Stage.SetActiveRecursively(true);
			Init_ThemeMap(StageCoolTime);
		}
		else
		{							
			m_World_Stage.SetActiveRecursively(true);
			if(Stage_BaseDataManager.instance.CloudEffectOpenCheck)
			{				
				// Runs before the flag update below; CloudAndIsland_OpenEffect itself clears
				// CloudEffectOpenCheck, so the effect plays once.
				CloudAndIsland_OpenEffect();
			}
			Stage_BaseDataManager.instance.WorldFirstOpenCheck = true;
			Init_WorldMap();										
		}
	}
	
	// Local
	private void Init_ThemeMap(List<TStageCoolTime> StageCoolTime)
	{											
		// The front collider stays on while an unlock effect is pending; StageSign's coroutines
		// turn it off when the effect ends.
		if(Stage_BaseDataManager.instance.LockEffectCheck)
		{
			Set_Collider(true);
		}
							
		////////////////////////////
		/// Theme 계산.
		////////////////////////////
		int ThemeTopStageTID    = RegistrationCharacterManager.instance.m_CurSelectCharData.GetTopStage();
		
		// A top stage of 54 is treated as 53 before the theme lookup.
		if(ThemeTopStageTID == 54)
		{
			ThemeTopStageTID = 53;
		}
		
		// 튜토리얼.
		if((GameTutorialManager.ActiveSingleton() == true) && 
		   (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.
		    eGameTutorialMode_StageTutorial))
		{
			// The stage tutorial always behaves as if the top stage were 1.
			ThemeTopStageTID   = 1;
		}
		// 튜토리얼.
		
		m_CurrentTheme	= Stage_BaseDataManager.instance.Get_ThemeTID(ThemeTopStageTID + 1);
		
		// The grid is resized only when the count changes. Example: with 5 panels and a theme
		// count of 3, DeleteElement(4) then DeleteElement(3) run; with 1 panel, AddElement(1) and
		// AddElement(2) run.
		if(m_CurrentTheme != m_StageLocalInfoList.Count)
		{
			// 추가
			if (m_CurrentTheme > m_StageLocalInfoList.Count)
			{
				for (int i = m_StageLocalInfoList.Count; i < m_CurrentTheme; i++)
				{
					AddElement(i);
				}
			}
			// 삭제
			else
			{
				// Predecrement removes the highest index first, so lower indices stay valid while
				// the list shrinks.
				for (int i = m_StageLocalInfoList.Count; i > m_CurrentTheme; )
				{
					DeleteElement(--i);
				}
			}
				
			// Grid layout and scroll position are reset only after panels were added or removed.
			m_LocalStageGrid.Reposition();
			m_LocalStagePanel.ResetPosition();
		}
		
		if(m_StageLocalInfoList.Count == 0 )
		{
			// An empty list is only logged; processing continues.
			Debug.LogError("m_StageLocalInfoList.Count == 0");
		}
		
		// Panels get their data and the scroll target before cooldowns are applied to them.
		Refresh_StageInfo();	
		Refresh_RaidTime(StageCoolTime);
	}
	
	// World
	private void Init_WorldMap()
	{
		// Same top-stage adjustments as Init_ThemeMap, so both views agree on the current theme.
		int ThemeTopStageTID    = RegistrationCharacterManager.instance.m_CurSelectCharData.GetTopStage();
		
		if(ThemeTopStageTID == 54)
		{
			ThemeTopStageTID = 53;
		}
		
		// 튜토리얼.
		if((GameTutorialManager.ActiveSingleton() == true) && 
		   (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.
		    eGameTutorialMode_StageTutorial))
		{
			ThemeTopStageTID   = 1;
		}		
		// 튜토리얼.

		int CurrentTheme  		   = Stage_BaseDataManager.instance.Get_ThemeTID(ThemeTopStageTID + 1);
				
		// Records the current theme as the 0-based scroll target for the local view.
		Stage_BaseDataManager.instance.MoveThemeIndex = (CurrentTheme - 1);

		// Example: with CurrentTheme 3, markers 0 and 1 are CLEAR, marker 2 is PLAYING and markers
		// 3 to 6 are NONE. In the stage tutorial, marker 0 is PLAYING and every other marker is
		// NONE.
		for (int i = 0; i < m_CurrentLocalStage; i++)
		{
			if((GameTutorialManager.ActiveSingleton() == true) && 						
			   (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.
			    eGameTutorialMode_StageTutorial))
			{
				if(i == 0)
				{
					m_StageWorldInfo[i].SetData(i, WORLDTYPE.PLAYING); 
				}
				else
				{
					m_StageWorldInfo[i].SetData(i, WORLDTYPE.NONE); 
				}
			}
			else
			{
				if(CurrentTheme > (i + 1))
				{
				   m_StageWorldInfo[i].SetData(i, WORLDTYPE.CLEAR); 
				}
				else if(CurrentTheme == (i + 1)) 
				{
				   m_StageWorldInfo[i].SetData(i, WORLDTYPE.PLAYING); 
				}
				else
				{
				   m_StageWorldInfo[i].SetData(i, WORLDTYPE.NONE); 
				}
			}
		}
	}
	
	// 각 테마별 스테이지 정보 갱신.
	private void Refresh_StageInfo()
	{		
		// Only the first m_CurrentTheme panels are refreshed, each with this object and its
		// 1-based theme number.
		for (int i = 0; i < m_CurrentTheme; i++)
		{
			m_StageLocalInfoList[i].SetData(gameObject, i + 1); 			
		}
		
		// Any scroll index outside the list, negative or too large, falls back to the first panel.
		if(Stage_BaseDataManager.instance.MoveThemeIndex < 0)
		{
			Stage_BaseDataManager.instance.MoveThemeIndex = 0;
		}
		else if(Stage_BaseDataManager.instance.MoveThemeIndex >= m_StageLocalInfoList.Count)
		{
			Stage_BaseDataManager.instance.MoveThemeIndex = 0;
		}
		
		m_StageLocalInfoList[Stage_BaseDataManager.instance.MoveThemeIndex].StageLocalInfo_Move(m_LocalStagePanel);
	}
	
	private void Refresh_RaidTime(List<TStageCoolTime> StageCoolTime)
	{		
		if(StageCoolTime != null)
		{
			foreach( TStageCoolTime Data in StageCoolTime )
			{
				// Each cooldown's stage is mapped to its theme and made 0-based. Entries with no
				// matching panel are skipped, and a null list changes nothing.
				int temp = Stage_BaseDataManager.instance.Get_ThemeTID(Data.m_nStageTID);
				
				temp--;
				
				if(0 <= temp && temp < m_StageLocalInfoList.Count)
				{
					m_StageLocalInfoList[temp].SetRaidLocalTime(Data);
				}
			}
		}
	}
	
	// List에 존재하지 않고 추가되어야 하는 요소.
	private void AddElement(int index)
	{
		// The instance is parented under the grid, so Reposition lays it out with the other
		// panels.
		GameObject obj = NGUITools.AddChild(m_LocalStageGrid.gameObject, m_ThemePrefab[index]);
		if (obj == null)
		{
			Debug.LogError("obj == null");
			return;
		}
		
		// If the component is missing, the error is logged and the instantiated object stays under
		// the grid without being tracked in the list.
		StageLocalInfo addData = obj.GetComponentInChildren <StageLocalInfo>();
		if (addData == null)
		{
			Debug.LogError("addData == null");
			return;
		}
		
		m_StageLocalInfoList.Add(addData);
	}
	
	// List에 존재하고 삭제되어야 하는 요소.
	private void DeleteElement(int index)
	{
		// An out-of-range index is logged with index + 1 and ignored.
		if (m_StageLocalInfoList.Count < index + 1)
		{
			Debug.LogError("m_MyFriend_List.Count : " + (index + 1));
			return;
		}
		
		// The object is destroyed before its list entry is removed.
		NGUITools.Destroy(m_StageLocalInfoList[index].gameObject);
		m_StageLocalInfoList.RemoveAt(index);
	}
	
	// 월드맵 클릭.
	private void ClickWorld(GameObject obj)
	{
		SoundMgr.instance.UISoundPlay(2001);
				
		// Marker clicks only act once the world view has been shown, and only on markers whose
		// flag image is enabled. They request cooldowns and set the scroll target to that marker's
		// index.
		if(Stage_BaseDataManager.instance.WorldFirstOpenCheck == true)
		{
			StageWorldInfo Info = obj.GetComponent<StageWorldInfo>();
			
			if(Info == null)
			{
				Debug.LogError("Info == null");
			}	
			
			if(Info.m_FlagImg.enabled == true)
			{			
				Open(true);
				Stage_BaseDataManager.instance.MoveThemeIndex = Info.m_WorldIndex;
			}
		}
		
		// 튜토리얼.
		if((GameTutorialManager.ActiveSingleton() == true) && 						
		   (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.
		    eGameTutorialMode_StageTutorial))
		{
			// In the stage tutorial, every marker click reports the stage-select button step.
			GameTutorialManager.instance.SetStageIndicateButtonCheck(
				  GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_SelectStageButton);
		}
		// 튜토리얼.		
	}
	
	// 우측 버튼.
	private void ClickRightBtn(GameObject go)
	{
		SoundMgr.instance.UISoundPlay(2000);
				
		// Clicks are ignored while the spring panel is enabled, so a new snap never starts during
		// a running one.
		if(m_SpringPanel.enabled == false)
		{
			// pos is the clip-area centre in the parent's space: the panel's local position plus
			// the clip offset.
			Vector4 b = m_LocalStagePanel.panel.clipRange;
			
			Transform t = m_LocalStagePanel.panel.cachedTransform;
			Vector3 pos = t.localPosition;
			pos.x += b.x;
			pos.y += b.y;
							
			float offset = m_LocalStageGrid.cellWidth;
			
			// The target is one cell to the right of centre, and vMax sits half a cell back from
			// it. Example: with cellWidth 200 and centre x 0, vMin.x is 200 and vMax.x is 100.
			Vector3 vMin = pos;
			vMin.x += offset;
			
			Vector3 vMax = vMin;
			vMax.x -= offset / 2f;
			
			// Transform them into world space
			vMax = t.parent.TransformPoint(vMax);
			vMin = t.parent.TransformPoint(vMin);
			pos  = t.parent.TransformPoint(pos);
		
			// Calculate the new relative offset based on where the panel would end up with its current momentum applied
			Vector3 abc = (vMax - m_LocalStagePanel.currentMomentum * (m_LocalStagePanel.momentumAmount * 0.1f));
			m_LocalStagePanel.currentMomentum = Vector3.zero;

			Transform rem = null;
			int count = m_LocalStageGrid.transform.childCount;
					
			// rem ends as the last child whose world x lies past the threshold; with none, the
			// list is already at its end and nothing moves.
			for (int i = 0, imax = count; i < imax; ++i)
			{
				Transform t0 = m_LocalStageGrid.transform.GetChild(i);
										
				if (t0.position.x > abc.x )
				{
					rem = t0;
				}
			}		
							
			if (rem == null)
			{
				return;
			}
			
			// The centre-to-target offset is taken in panel space, and the panel springs the other
			// way. Example: a 200-unit offset moves localPosition.x back by 200, bringing the next
			// cell to the centre.
			Vector3 v1 = t.InverseTransformPoint(vMin);
			Vector3 v0 = t.InverseTransformPoint(pos);
			Vector3 offsetMove = v1 - v0;
	
			SpringPanel.Begin(m_LocalStagePanel.gameObject, t.localPosition - offsetMove, 8.0f);	

			return;
		}
	}

	// 좌측 버튼.
	private void ClickLeftBtn(GameObject go)
	{
		SoundMgr.instance.UISoundPlay(2000);
				
		if(m_SpringPanel.enabled == false)
		{
			// Mirrors ClickRightBtn: the target is one cell left of centre, vMax lies half a cell
			// right of it, and a child left of the threshold is required.
			Vector4 b = m_LocalStagePanel.panel.clipRange;
			
			Transform t = m_LocalStagePanel.panel.cachedTransform;
			Vector3 pos = t.localPosition;
			pos.x += b.x;
			pos.y += b.y;
							
			float offset = m_LocalStageGrid.cellWidth;
			
			Vector3 vMin = pos;
			vMin.x -= offset;
			
			Vector3 vMax = vMin;
			vMax.x += offset / 2f;
			
			// Transform them into world space
			vMax = t.parent.TransformPoint(vMax);
			vMin = t.parent.TransformPoint(vMin);
			pos  = t.parent.TransformPoint(pos);
		
			// Calculate the new relative offset based on where the panel would end up with its current momentum applied
			Vector3 abc = (vMax - m_LocalStagePanel.currentMomentum * (m_LocalStagePanel.momentumAmount * 0.1f));
			m_LocalStagePanel.currentMomentum = Vector3.zero;

			Transform rem = null;
			int count = m_LocalStageGrid.transform.childCount;
					
			for (int i = 0, imax = count; i < imax; ++i)
			{
				Transform t0 = m_LocalStageGrid.transform.GetChild(i);
										
				if (t0.position.x < abc.x )
				{
					rem = t0;
				}
			}		
							
			if (rem == null)
			{
				return;
			}
			
			Vector3 v1 = t.InverseTransformPoint(vMin);
			Vector3 v0 = t.InverseTransformPoint(pos);
			Vector3 offsetMove = v1 - v0;
	
			SpringPanel.Begin(m_LocalStagePanel.gameObject, t.localPosition - offsetMove, 8.0f);	

			return;
		}
	}
	
	// Local 표시.
	private void ClickWorldBtn(GameObject obj)
	{
		SoundMgr.instance.UISoundPlay(2000);
				
		// The view cannot be changed during the stage tutorial.
		if((GameTutorialManager.ActiveSingleton() == true) && 						
		   (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.
		    eGameTutorialMode_StageTutorial))
		{
			return;
		}
		else
		{
			// The button sits two levels below its StageLocalInfo panel in the hierarchy.
			StageLocalInfo Info = obj.transform.parent.parent.GetComponent<StageLocalInfo>();
			if(Info == null)
			{
				Debug.LogError("Info == null");
			}
		
			Stage_BaseDataManager.instance.MoveThemeIndex = Info.GetLocal_ThemeTID() - 1;
		
			m_World_Stage.SetActiveRecursively(true);	
			m_Local_Stage.SetActiveRecursively(false);
			// Init_WorldMap assigns MoveThemeIndex again from the top stage.
			Init_WorldMap();
		}
	}
	
	// 닫기 버튼.
	private void ClickLocalCloseBtn(GameObject obj)
	{
		SoundMgr.instance.UISoundPlay(2003);
		
		if((GameTutorialManager.ActiveSingleton() == true) && 						
		   (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.
		    eGameTutorialMode_StageTutorial))
		{
			return;
		}
		else
		{
			// Records the panel's theme as the next scroll target, then hides the screen and shows
			// chat again.
			StageLocalInfo Info = obj.transform.parent.parent.GetComponent<StageLocalInfo>();
			if(Info == null)
			{
				Debug.LogError("Info == null");
			}
			
			Stage_BaseDataManager.instance.MoveThemeIndex = Info.GetLocal_ThemeTID() - 1;
			Open(false);
			if(GUIMgr.instance.pNewHUDChatWindow != null)
			{			
				GUIMgr.instance.pNewHUDChatWindow.SetActiveChattingView(true);
				GUIMgr.instance.pNewHUDChatWindow.ToggleChatViewMessage(false);
			}
		}			
	}
	
	// World 닫기 버튼.
	private void ClickWorldCloseBtn()
	{
		SoundMgr.instance.UISoundPlay(2003);
		
		if((GameTutorialManager.ActiveSingleton() == true) && 						
		   (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.
		    eGameTutorialMode_StageTutorial))
		{
			return;
		}
		else
		{
			// Same as the local close button, but without recording a theme.
			Open(false);
			if(GUIMgr.instance.pNewHUDChatWindow != null)
			{			
				GUIMgr.instance.pNewHUDChatWindow.SetActiveChattingView(true);
				GUIMgr.instance.pNewHUDChatWindow.ToggleChatViewMessage(false);
			}
		}
	}
	
	// Local 투명도 false.
	public void SetAlphaLocalInfo(GameObject obj)
	{		
		// Stores the panel for AlphaReturn and records its 0-based theme as the scroll target.
		m_Select_ThemeDataInfo   		    = obj.GetComponent<StageLocalInfo>();
		Stage_BaseDataManager.instance.MoveThemeIndex = m_Select_ThemeDataInfo.GetLocal_ThemeTID() - 1;
	}
					
	// Local 투명도 복구.
	public void AlphaReturn()
	{
		m_Select_ThemeDataInfo.Set_MapAlpha(true);
	}
	
	public void SetLocalMapBase(bool Flag)
	{
		m_LocalMapBase.enabled	= Flag;		
	}
	
	public void CloudAndIsland_OpenEffect()
	{
		// Uses the raw top stage, without the 54 and tutorial adjustments, to pick the marker;
		// CurrentTheme - 1 indexes m_StageWorldInfo.
		int TopStage = RegistrationCharacterManager.instance.m_CurSelectCharData.GetTopStage();

		int  CurrentTheme    = Stage_BaseDataManager.instance.Get_ThemeTID(TopStage + 1);
		m_StageWorldInfo[CurrentTheme - 1].m_ColudEffectCheck = true;
		m_StageWorldInfo[CurrentTheme - 1].m_IslandEffectCheck = true;
		
		Stage_BaseDataManager.instance.CloudEffectOpenCheck = false;
	}
	
	public void CharChange()
	{
		// Makes the next Set_ThemeMap show the world view first.
		Stage_BaseDataManager.instance.WorldFirstOpenCheck = false;
	}
	
	public void SetCurrentRaid(GameObject obj)
	{
		m_CurrentRaid = obj;
	}
	
	public void RaidTicketUse()
	{
		// Requires SetCurrentRaid to have stored an object first.
		StageLocalInfo temp = m_CurrentRaid.GetComponent<StageLocalInfo>();
		if(temp == null)
		{
			Debug.LogError("pStageLocalInfo == null");
		}
		
		temp.RaidTimeItemUse();
	}
	
	/// <summary>
	/// In the stage tutorial, except in section 4, each frame reports a section from which view is
	/// active and whether the party invite window is shown.
	/// </summary>
	public void Update()
	{
		////////////////////
		/// Tutorial.
		////////////////////
		if((GameTutorialManager.ActiveSingleton() == true) && 						
		   (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.
		    eGameTutorialMode_StageTutorial) && 
		   (GameTutorialManager.instance.GetCurrentStageSection() != 4))
		{
			if(m_World_Stage.active == true)
			{
				GameTutorialManager.instance.SetCurrentStageSection(GameTutorialManager.eStageTutorialSection.
				     StageTutorialSection_SelectStageMap);				
			}
			else if(m_Local_Stage.active == true)
			{					
				if(m_LinkedPartyInvite == null)
				{
					GameObject temp = GameObject.Find("PartyInvite");
					if(temp != null)
					{
						m_LinkedPartyInvite = temp.GetComponent<PartyInvite>();
					}
				}
				
				if(m_LinkedPartyInvite != null)
				{
					if(m_LinkedPartyInvite.gameObject.active == true)
					{
						GameTutorialManager.instance.SetCurrentStageSection(GameTutorialManager.eStageTutorialSection.
				     	     StageTutorialSection_PartyAndPlayGame);	
					}
					else
					{
						GameTutorialManager.instance.SetCurrentStageSection(GameTutorialManager.eStageTutorialSection.
				     	     StageTutorialSection_SelectZoneMap);	
					}
				}
				else
				{
					GameTutorialManager.instance.SetCurrentStageSection(GameTutorialManager.eStageTutorialSection.
				     	  StageTutorialSection_SelectZoneMap);	
				}
			}
		}
		////////////////////
		/// Tutorial.
		////////////////////	
	}
		
	public void Set_Collider(bool Flag)
	{
		// StageSign coroutines also call this to release input after an unlock effect.
		m_FrontCollider.SetActiveRecursively(Flag);
	}
}
