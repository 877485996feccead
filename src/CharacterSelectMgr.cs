/*
 * Drives a character select screen. On start it switches to the first selection panel when a game
 * connection and registered characters both exist, and it loads local play data outside network
 * mode. Each of the three slot handlers adds the same three players to the game scene, then
 * selects the first registered character of one job and loads NextSceneName.
 */
using UnityEngine;

public class CharacterSelectMgr : MonoBehaviour {

    public string NextSceneName = string.Empty;

	void Start ()
    {        		
		// Both conditions are needed: with no connection or an empty registration list, the panels
		// keep whatever state the scene gave them.
		if(NetworkMng.instance.GameCon != null && RegistrationCharacterManager.instance.GetRegCharCount() > 0)
		{
			CreateCharacter();
		}

        //네트워크 모드가아님
        if (NetworkMng.instance.UseNetworkMode == false )
        {
            RegistrationCharacterManager.instance.SetLocalPlayData();            
        }
    }
	
	// 캐릭터 생성
	void CreateCharacter()
	{
		// Only Select_01 is shown; the other two panels are hidden recursively, so any of them
		// left active in the scene is turned off.
		GameObject go = NGUIMgr.instance.FindUIObject("Select_01");
		go.gameObject.SetActiveRecursively(true);
		
		GameObject go2 = NGUIMgr.instance.FindUIObject("Select_02");
		go2.gameObject.SetActiveRecursively(false);
		
		GameObject go3 = NGUIMgr.instance.FindUIObject("Select_03");
		go3.gameObject.SetActiveRecursively(false);		
	}
	
	void SlotFirstSelect(GameObject obj)
	{
		GameSceneManager.instance.AddPlayer(101001);
		GameSceneManager.instance.AddPlayer(404001);
		GameSceneManager.instance.AddPlayer(505001);
		
		// index tracks the position in m_RegCharContainer, so SelectRegCharacter gets the
		// container index of the match. If no character has this job, nothing is selected and no
		// scene loads, though the three players have already been added.
		int index = 0;
		foreach (CAvatar CharData in RegistrationCharacterManager.instance.m_RegCharContainer) 
		{
			if(CharData.avatarTemplate.int_JobID ==(int) JOB_ID.BERSERKER)
			{	
				RegistrationCharacterManager.instance.SelectRegCharacter( index );				
				Application.LoadLevel( NextSceneName );				
				break;				
			}
			else
				index++;
		}
	}
	
	void SlotSecondSelect(GameObject obj)
	{
		GameSceneManager.instance.AddPlayer(101001);
		GameSceneManager.instance.AddPlayer(404001);
		GameSceneManager.instance.AddPlayer(505001);
		
		int index = 0;
		foreach (CAvatar CharData in RegistrationCharacterManager.instance.m_RegCharContainer) 
		{
			if(CharData.avatarTemplate.int_JobID ==(int) JOB_ID.STEAMSHOOTER)
			{	
				RegistrationCharacterManager.instance.SelectRegCharacter( index );				
				Application.LoadLevel( NextSceneName );				
				break;				
			}
			else
				index++;			
		}
	}
	
	void SlotThirdSelect(GameObject obj)
	{
		GameSceneManager.instance.AddPlayer(101001);
		GameSceneManager.instance.AddPlayer(404001);
		GameSceneManager.instance.AddPlayer(505001);		
		
		int index = 0;
		foreach (CAvatar CharData in RegistrationCharacterManager.instance.m_RegCharContainer) 
		{
			if(CharData.avatarTemplate.int_JobID == (int)JOB_ID.BATTLESISTER)
			{	
				RegistrationCharacterManager.instance.SelectRegCharacter( index );				
				Application.LoadLevel( NextSceneName );				
				break;				
			}
			else
				index++;			
		}
	}
}
