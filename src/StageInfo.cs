/*
 * Fills one stage entry of the world map. SetData aims the entrance and party buttons at the given
 * parent, hides every widget, and shows the stage sprite. SetMyInfo then shows either a locked
 * state or the stage name, rank, medal and score. Rank and score come from the player's per-stage
 * record in AndroidManager, keyed by stage TID.
 */
using UnityEngine;

public class StageInfo : MonoBehaviour {
	public UISprite			m_StageBase;
	public UISlicedSprite	m_DisSprite;
	public UISprite			m_MedalSprite;
	public UILabel			m_RankLabel;
	public UILabel			m_EntranceLabel;
	public CustomUILabel	m_ScoreLabel;
	public UIButtonMessage	m_EntranceBtn;
	public UIButtonMessage  m_PartyButton;
	public UILabel			m_StageName;
	
	private void Destroy()
	{
		m_StageBase		= null;
		m_DisSprite		= null;
		m_MedalSprite	= null;
		m_RankLabel		= null;
		m_EntranceLabel	= null;
		m_ScoreLabel	= null;
		m_EntranceBtn	= null;
		m_StageName		= null;
		m_PartyButton   = null;
	}
	
	private void Init()
	{
		m_StageBase.enabled		= false;
		m_MedalSprite.enabled	= false;
		m_DisSprite.enabled		= false;
		m_RankLabel.enabled		= false;
		m_EntranceLabel.enabled = false;
		m_StageName.enabled     = false;
		
		m_ScoreLabel.gameObject.SetActiveRecursively(false);	
		m_EntranceBtn.gameObject.SetActiveRecursively(false);
		m_PartyButton.gameObject.SetActiveRecursively(false);
	}
	
	/*************************************************************************
	 * 월드맵 데이터 셋팅
	 ************************************************************************/
	public void SetData( GameObject parent, Stage_BaseData data, bool bIsOpen )
	{
		m_EntranceBtn.target		= parent;
		m_PartyButton.target        = parent;
		
		// Everything is switched off first, so each branch below only turns on what it needs and
		// nothing from an earlier call stays visible.
		Init();
		
		SetStageTexture( data );
		SetMyInfo( data, bIsOpen );
	}
	
	private void SetStageTexture( Stage_BaseData data )
	{
		m_StageBase.enabled			= true;
		m_StageBase.spriteName		= data.text_StageTextureName;
		m_StageBase.MakePixelPerfect();
	}
	
	private void SetMyInfo( Stage_BaseData data, bool bIsOpen )
	{
		MessageStringData messageTemplate = null;
		
		m_EntranceLabel.enabled = true;
		
		// Locked stages show the dimming sprite and message 199135. If that template is missing,
		// the entrance label keeps its old text.
		if(!bIsOpen )
		{
			// 비활성화
			m_DisSprite.enabled = true;
			
			messageTemplate = MessageStringManager.instance.FindMessageTemplate(199135);
			if(messageTemplate != null )
				m_EntranceLabel.text = messageTemplate.text_String;	
		}
		else
		{
			m_StageName.enabled		= true;
			
			m_StageName.text		= data.text_StageName;
			m_RankLabel.enabled		= true;
			
			m_ScoreLabel.gameObject.SetActiveRecursively(true);	
			m_EntranceBtn.gameObject.SetActiveRecursively(true);
			m_PartyButton.gameObject.SetActiveRecursively(true);
			
			messageTemplate = MessageStringManager.instance.FindMessageTemplate(199136);
			if(messageTemplate != null )
					m_EntranceLabel.text = messageTemplate.text_String;
				
			// With no record for this stage, the rank shows "-" and the score "0".
			if(AndroidManager.instance.m_MyStageRankInfo.ContainsKey(data.int_StageTID))
			{
				int rank	 = AndroidManager.instance.m_MyStageRankInfo[data.int_StageTID].m_nRank;
				int score = AndroidManager.instance.m_MyStageRankInfo[data.int_StageTID].m_nPoint;
				
				// Ranks of 0 or below show "-" with no medal. Otherwise the rank number is
				// followed by the text of message 199137, and ranks 1, 2 and 3 add the Gold,
				// Silver or Bronze medal.
				if(rank <= 0 ) 
					m_RankLabel.text = "-";
				else
				{
					messageTemplate = MessageStringManager.instance.FindMessageTemplate(199137);
					if( messageTemplate != null )
					{
						m_RankLabel.text = rank.ToString() + messageTemplate.text_String;
					}
					
					if(rank == 1)
					{
						m_MedalSprite.enabled	= true;
						m_MedalSprite.spriteName= "Gold";
						m_MedalSprite.MakePixelPerfect();
					}
					else if(rank == 2)
					{
						m_MedalSprite.enabled	= true;
						m_MedalSprite.spriteName= "Silver";
						m_MedalSprite.MakePixelPerfect();
					}
					else if(rank == 3)
					{
						m_MedalSprite.enabled	= true;
						m_MedalSprite.spriteName= "Bronze";
						m_MedalSprite.MakePixelPerfect();
					}
				}
				
				// The score is written as a plain number, without the group separators the result
				// popups use.
				m_ScoreLabel.text = score.ToString();
			}
			else
			{
				m_RankLabel.text = "-";
				m_ScoreLabel.text = "0";
			}
		}
	}
	
	
}
