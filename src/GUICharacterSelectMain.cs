/*
 * Shows the registered character currently selected in RegistrationCharacterManager as a sprite
 * named after its job ID, and lets the left and right arrows step through the registered
 * characters with wraparound. Each arrow asks the manager for the current character's container
 * index, selects the neighbouring index, then UpdateCharacterView reads the new selection back and
 * redraws the sprite.
 */
using UnityEngine;

public class GUICharacterSelectMain : MonoBehaviour {

    public UISprite m_CharacterView;

    void Start()
    {
        if (RegistrationCharacterManager.instance.m_CurSelectCharData == null)
        {
            Debug.LogError("CurSelectCharData == null");
            return;
        }
        SetCharacterView(RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID());
    }

	public void Open( bool flg )
	{
        this.gameObject.SetActiveRecursively(flg);
	}

	
	void UpdateCharacterView()
	{
		if (RegistrationCharacterManager.instance.m_CurSelectCharData == null)
		{
		    Debug.LogError("CurSelectCharData == null");
		    return;
		}
		
		SetCharacterView(RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID());
	}
	
	
	/// <summary>
	/// The sprite name is the job ID in decimal, so job 12 looks up a sprite named "12";
	/// MakePixelPerfect then resizes it to that sprite's pixel size.
	/// </summary>
	void	SetCharacterView( int jobID )
	{
		if (m_CharacterView == null)
	    {
	        Debug.LogError("CharacterView == null");
	        return;
	    }
	    
	    m_CharacterView.spriteName = jobID.ToString();
	    m_CharacterView.MakePixelPerfect();
	}

	
	void	ClickArrowL( GameObject go )
	{
		Util.DebugLog("Click Arrow L");
		
		int CurRegCharacterContainerIndex 
		        = RegistrationCharacterManager.instance.FindRegCharacterContainerIndex(
		            RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN);
		            
		
				
		// A negative index means the current character was not found in the container; the
		// selection stays as it was.
		if (CurRegCharacterContainerIndex < 0)
		{
		    Util.DebugLog("Not found RegCharacterContainerIndex");
            return;
		}
		
		// Wraps from the first character to the last: with 3 registered characters, index 0
		// selects index 2.
		if ( CurRegCharacterContainerIndex  == 0)
		{
		    RegistrationCharacterManager.instance.SelectRegCharacter
		        ( RegistrationCharacterManager.instance.GetRegCharCount() - 1);
		}
		else
		{
		    RegistrationCharacterManager.instance.SelectRegCharacter
		        (CurRegCharacterContainerIndex - 1);
		}
		
		UpdateCharacterView();
	}
	
	
	void	ClickArrowR( GameObject go )
	{
		Util.DebugLog("Click Arrow R");

        int CurRegCharacterContainerIndex
                = RegistrationCharacterManager.instance.FindRegCharacterContainerIndex(
                    RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN);
		
		if (CurRegCharacterContainerIndex < 0)
		{
		    Util.DebugLog("Not found RegCharacterContainerIndex");
            return;
		}
		
        // Wraps from the last character to the first: with 3 characters, index 2 selects 0; using
        // >= also sends any index past the end back to 0.
        if ( CurRegCharacterContainerIndex >= 
            RegistrationCharacterManager.instance.GetRegCharCount() - 1)
		{
		    RegistrationCharacterManager.instance.SelectRegCharacter(0);
		}
		else
		{
		    RegistrationCharacterManager.instance.SelectRegCharacter(CurRegCharacterContainerIndex + 1);
		}

        UpdateCharacterView();
	}
	
}
