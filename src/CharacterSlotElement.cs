/*
 * One party slot. Set sorts a character by whether it is the room master and whether it is the
 * local user. SetSlotType resets the slot through Init, turns on the wait image and magic square
 * the type needs, and has SetCharacterBtnSprite highlight the button of the character's job
 * family. An optional effect can be played on the character's avatar; its key is kept in
 * m_EffectKeyID, which OnDisable and OnDestroy use to delete it. The three change handlers request
 * a job change for the current character, and ClickBan lets the room master open a confirmation
 * box.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterSlotElement : MonoBehaviour 
{
	[SerializeField]
	public TCharacterElement m_Data = null;
    
    public GameObject m_LinkedObject = null;

    public GameObject   m_MagicSqureEffect = null;

    public UISprite     m_BattleBtnSprite = null;
    public UISprite     m_BerserkerBtnSprite = null;
    public UISprite     m_StemShootkerBtnSprite = null;
    
	public GameObject	m_WaitImage = null;
    public SLOT_TYPE    m_SlotType  = SLOT_TYPE.NOT_USE;
    /// <summary>
    /// Effect template that Set plays when bPlayEffect is true; -1 turns the effect off.
    /// </summary>
    public int          m_EffectTID = -1;


    
    /// <summary>
    /// Key returned by PlayEffect for the running effect, or -1 when none is playing.
    /// </summary>
    public int m_EffectKeyID = -1;
	
	void OnDestroy()
	{			
		m_MagicSqureEffect = null;
        m_BerserkerBtnSprite = null;
        m_StemShootkerBtnSprite = null;
		m_WaitImage = null;
		m_LinkedObject = null;
		
        //Effect 검색용은 꼭 Null 체크 시도
        if ( m_EffectKeyID != -1
		     && EffectProcessManager.instance != null )
        {
             EffectProcessManager.instance.DeleteEffect( m_EffectKeyID ); 
        }

        m_EffectKeyID = -1;
	}
	
	/// <summary>
	/// Stops the slot's effect whenever the slot is hidden, for example by
	/// CharacterSlot.Open(false), so a slot shown again has an effect only if Set plays a new one.
	/// </summary>
	void OnDisable()
	{
		if ( m_EffectKeyID != -1 
		  && EffectProcessManager.instance != null)
		{
			EffectProcessManager.instance.DeleteEffect(m_EffectKeyID);
			m_EffectKeyID = -1;
		}
	}
	
	/// <summary>
	/// Resets the visible state before every type change: both markers hidden, type NOT_USE and no
	/// data. SetSlotType then turns on only what the new type needs.
	/// </summary>
	void Init()
	{
		if(m_MagicSqureEffect != null)
            m_MagicSqureEffect.SetActiveRecursively(false);

        if (m_WaitImage != null)
            m_WaitImage.SetActiveRecursively(false);
		
		m_SlotType = SLOT_TYPE.NOT_USE;
		m_Data = null;
        
	}
	
	
	public void Set(TCharacterElement charElement, bool bPlayEffect)
	{
      	// A null character empties the slot as NONE, which shows the magic square outside
      	// dungeons, and plays no effect.
      	if(charElement == null)
		{
			SetSlotType(null, SLOT_TYPE.NONE);
			return;
		}
		
        // The master check comes first, so when the local user is the master, their slot becomes
        // MASTER_AND_ME and never MEMBER_AND_ME.
        if (charElement.m_strNickname.Equals(PartyMgr.instance.GetRoomMasterstrNickName()))
        {
            if (PartyMgr.instance.IsIamRoomMaster())
            {
                SetSlotType(charElement, SLOT_TYPE.MASTER_AND_ME);
            }
            else
            {
                SetSlotType(charElement, SLOT_TYPE.MASTER_AND_OTHER);
            }
        }
        else if (charElement.m_strNickname.Equals(DataMgr.instance.m_MyInfo.GetUserName()))
        {
            SetSlotType(charElement, SLOT_TYPE.MEMBER_AND_ME);
        }
        else
        {
            SetSlotType(charElement, SLOT_TYPE.MEMBER_AND_OTHER);
        }


        // Scans every runtime object for an avatar with this nickname and attaches the effect to
        // that avatar's linked effect object. With no match, m_EffectKeyID keeps its old value;
        // with several matches, the last match's key is kept.
        if (bPlayEffect == true && m_EffectTID != -1) 
		{
			Dictionary<int, ObjectInfo>ObjectList = ObjectMgr.instance.GetObjectList();
			foreach(KeyValuePair<int, ObjectInfo> socket in ObjectList)
			{
				CAvatar avatar = socket.Value.runtimeObjectData.tObject as CAvatar;
				if(charElement.m_strNickname == avatar.GetNickName())
				{
                    m_LinkedObject = socket.Value.runtimeObjectData.m_LinkedEffectList;
					m_EffectKeyID = EffectProcessManager.instance.PlayEffect(m_EffectTID, 0.0f, m_LinkedObject, 1.0f);
				}
			}
		}
	}	
	
	
	void SetSlotType(TCharacterElement element, SLOT_TYPE type)
	{
		Init();
		//타입세팅
		m_SlotType = type;
		m_Data = element;
		
		// In a dungeon zone the slot keeps only its type and data: Init has hidden both markers,
		// and the button sprites are not updated.
		if( MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Dungeon )
			return;
		
		// MASTER_AND_ME and MEMBER_AND_ME have no case, so the local user's slot shows neither
		// marker.
		switch(type)
		{
			case SLOT_TYPE.NONE:
			{
                if (m_MagicSqureEffect != null)
                {
                    m_MagicSqureEffect.SetActiveRecursively(true);
                }
			}
			break;
			
			//..방장 - 남
			case SLOT_TYPE.MASTER_AND_OTHER:
			{
				// Another player who is inside a dungeon is shown as waiting, with both the wait
				// image and the magic square.
				if(m_Data.m_bInDungeon)
				{
    				if (m_WaitImage != null)
                        m_WaitImage.SetActiveRecursively(true);
                    
                    if (m_MagicSqureEffect != null)
                        m_MagicSqureEffect.SetActiveRecursively(true);
				}
				
			}
			break;
			
			//..멤버 - 남 
			case SLOT_TYPE.MEMBER_AND_OTHER:
			{
				if(m_Data.m_bInDungeon)
				{
    				 if (m_WaitImage != null)
                        m_WaitImage.SetActiveRecursively(true);
                    
                    if (m_MagicSqureEffect != null)
                        m_MagicSqureEffect.SetActiveRecursively(true);
				}
				
			}
			break;
		}
        
        SetCharacterBtnSprite(element);
	}	
	
    /// <summary>
    /// Gives the button of the job's family its normal sprite and the other two buttons their _D
    /// sprites. Jobs outside the twelve listed leave the sprites unchanged, and a null element, as
    /// in an empty slot, changes nothing.
    /// </summary>
    void SetCharacterBtnSprite(TCharacterElement element)
    {
        if (element == null)
            return;
        
        // For example, SWORDMASTER is in the first group, so the berserker button gets
        // Lobby_Bersercer and the other two get Lobby_Battle_D and Lobby_Suteam_D.
        switch ((JOB_ID)element.m_cJobID)
        {
            case JOB_ID.BERSERKER:
            case JOB_ID.SWORDMASTER:
            case JOB_ID.SLAUGHTER:
            case JOB_ID.AVENGER:
                    if (m_BerserkerBtnSprite != null)
                        m_BerserkerBtnSprite.spriteName = "Lobby_Bersercer";
                    
                    if (m_BattleBtnSprite != null)
                        m_BattleBtnSprite.spriteName = "Lobby_Battle_D";
                    
                    if (m_StemShootkerBtnSprite != null)
                        m_StemShootkerBtnSprite.spriteName = "Lobby_Suteam_D";
                
                break;
            
            case JOB_ID.STEAMSHOOTER:
            case JOB_ID.ENFANTSPERDUS:
            case JOB_ID.HUNTRESS:
            case JOB_ID.SIEGEWITCH:
                    if (m_StemShootkerBtnSprite != null)
                        m_StemShootkerBtnSprite.spriteName = "Lobby_Suteam";
                    
                    if (m_BattleBtnSprite != null)
                        m_BattleBtnSprite.spriteName = "Lobby_Battle_D";
                    
                    if (m_BerserkerBtnSprite != null)
                        m_BerserkerBtnSprite.spriteName = "Lobby_Bersercer_D";
                
                break;
            
            case JOB_ID.BATTLESISTER:
            case JOB_ID.DARKDISCIPLE:
            case JOB_ID.EXORCIST:
            case JOB_ID.INQUISITOR:
                    if (m_BattleBtnSprite != null)
                        m_BattleBtnSprite.spriteName = "Lobby_Battle";
                    
                    if (m_StemShootkerBtnSprite != null)
                        m_StemShootkerBtnSprite.spriteName = "Lobby_Suteam_D";
                    
                    if (m_BerserkerBtnSprite != null)
                        m_BerserkerBtnSprite.spriteName = "Lobby_Bersercer_D";
                
                break;
        }

    }

    void ClickBan(GameObject obj)
    {
        // Only the room master may open the box. Its left button is set to the OnLeaveWaitRoom
        // function and its right to OnNormal_CANCEL, with this slot's game object passed as the
        // data object.
        if (!PartyMgr.instance.IsIamRoomMaster())
            return;
     
            
        GUIMessageBoxElementAddMessageID kNoticeMsgBoxAlameEdge = new GUIMessageBoxElementAddMessageID();
				
        kNoticeMsgBoxAlameEdge.m_Type	      = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
        kNoticeMsgBoxAlameEdge.m_DelayTime    = 0.0f;
        kNoticeMsgBoxAlameEdge.m_TitleMessageID = 119007;
        kNoticeMsgBoxAlameEdge.m_LeftFuncName   = "OnLeaveWaitRoom";
        kNoticeMsgBoxAlameEdge.m_RightFuncName  = "OnNormal_CANCEL";
        kNoticeMsgBoxAlameEdge.m_TimeEndFuncName = string.Empty;
        kNoticeMsgBoxAlameEdge.m_MessageID      = 119008;
        kNoticeMsgBoxAlameEdge.m_DataObject     = gameObject;
			
        NGUIMgr.OpenMessageBox( kNoticeMsgBoxAlameEdge );	
	}
    
	
	
	
	//=========================================================================
    public void BattleSisterChange(GameObject go)
    {
        // The two stage flags are cleared before any check, so they are reset even when the change
        // is refused below.
        SoundMgr.instance.UISoundPlay(2002);

        Stage_BaseDataManager.instance.LockEffectCheck = false;
        Stage_BaseDataManager.instance.CloudEffectOpenCheck = false;

        // During the stage tutorial, a click counts only when the pressed object has a
        // CheckTouchButton child.
        if (GameTutorialManager.ActiveSingleton())
        {
            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
            {
                GameObject checktouchBtn = Util.FindChildObjectFromParent(go, "CheckTouchButton");
                if (checktouchBtn == null)
                {
                    return;
                }
            }
        }

        // 파티 참여중에는 전직 불가능
        if(PartyMgr.instance.GetPartyUserCheck())
            return;

        // Only the exact BATTLESISTER id stops the request; a character in another job of the same
        // family still sends one.
        if ((JOB_ID)RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() == JOB_ID.BATTLESISTER)
        {
            return;
        }

        MessageGenerator.instance.ReqChangeCharacter((int)JOB_ID.BATTLESISTER);

        // CharChange is called only if a StageSelectMap UI is currently found.
        StageSelectMap stageMap = NGUIMgr.instance.FindUIComponent("StageSelectMap") as StageSelectMap;
        if (stageMap != null)
        {
            stageMap.CharChange();
        }
    }

    public void BerserkerChange(GameObject go)
    {
        SoundMgr.instance.UISoundPlay(2002);

        Stage_BaseDataManager.instance.LockEffectCheck = false;
        Stage_BaseDataManager.instance.CloudEffectOpenCheck = false;

        if (GameTutorialManager.ActiveSingleton())
        {
            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
            {
                GameObject checktouchBtn = Util.FindChildObjectFromParent(go, "CheckTouchButton");
                if (checktouchBtn == null)
                {
                    return;
                }
            }
        }

        // 파티 참여중에는 전직 불가능
        if (PartyMgr.instance.GetPartyUserCheck())
            return;
        
        if ((JOB_ID)RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() == JOB_ID.BERSERKER)
            return;
        
        // Unlike BattleSisterChange, this handler marks the tutorial's select-berserker button as
        // checked before it sends the request.
        if (GameTutorialManager.ActiveSingleton())
        {
            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
            {
                GameTutorialManager.instance.SetStageIndicateButtonCheck(GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_SelectBerserker);
            }
        }
        
        MessageGenerator.instance.ReqChangeCharacter((int)JOB_ID.BERSERKER);

        StageSelectMap stageMap = NGUIMgr.instance.FindUIComponent("StageSelectMap") as StageSelectMap;
        if (stageMap != null)
        {
            stageMap.CharChange();
        }
    }

    public void StemShooterChange(GameObject go)
    {
        SoundMgr.instance.UISoundPlay(2002);

        Stage_BaseDataManager.instance.LockEffectCheck = false;
        Stage_BaseDataManager.instance.CloudEffectOpenCheck = false;

        if (GameTutorialManager.ActiveSingleton())
        {
            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
            {
                GameObject checktouchBtn = Util.FindChildObjectFromParent(go, "CheckTouchButton");
                if (checktouchBtn == null)
                {
                    return;
                }
            }
        }

        // 파티 참여중에는 전직 불가능
        if (PartyMgr.instance.GetPartyUserCheck())
            return;
        
        if ((JOB_ID)RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() == JOB_ID.STEAMSHOOTER)
            return; 	
        
        // Marks the tutorial's steam shooter button as checked, the same step BerserkerChange
        // takes.
        if (GameTutorialManager.ActiveSingleton())
        {
            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
            {
                GameTutorialManager.instance.SetStageIndicateButtonCheck(GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_SelectSteamShooter);
            }
        }

        MessageGenerator.instance.ReqChangeCharacter((int)JOB_ID.STEAMSHOOTER);
        
        StageSelectMap stageMap = NGUIMgr.instance.FindUIComponent("StageSelectMap") as StageSelectMap;
        if (stageMap != null)
        {
            stageMap.CharChange();
        }
    }
}
