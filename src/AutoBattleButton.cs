using UnityEngine;

public class AutoBattleButton : MonoBehaviour {
    public UISprite	m_OnButtonImage;
	public AutoAttack Aattack;

    /// <summary>
    /// The AutoAttack lookup is deferred to the first Open, and it is retried every frame until one
    /// is found.
    /// </summary>
    public void Open(bool flag)
    {
        this.gameObject.SetActiveRecursively(flag);
		if(Aattack == null)
		{
			Aattack = FindObjectOfType(typeof(AutoAttack)) as AutoAttack;
		}
    }

    void Update()
    {      
        // Calling Open from Update means the button follows the stage tutorial flag every frame.
        if (DataMgr.instance.m_GameTutorialStartInfo.bStageTutorial == false)
		{
			Open(false);
		}
		else
		{	
			Open(true); 
			if(Aattack != null)
			{
				// When the flag is above -1 the "on" image is hidden; at -1 or below it is shown.
				if(Aattack.Auto_Attack_Falg > -1)
			    {
				    m_OnButtonImage.enabled = false;
			    }
			    else
			    {
				    m_OnButtonImage.enabled = true;
			    }
			}
		}
		
    }

    void ClickAutoBattleButton(GameObject go)
    {
		// Throws if no AutoAttack has been found yet.
		Aattack.Toggle_Button();      
    }
}
