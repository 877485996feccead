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
        // Update keeps the button in step with the stage tutorial flag every frame; only the
        // children are hidden, so that Update keeps running.
        if (DataMgr.instance.m_GameTutorialStartInfo.bStageTutorial == false)
		{
			foreach (Transform child in transform)
				child.gameObject.SetActiveRecursively(false);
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
