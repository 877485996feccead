/*
 * Switches the lobby between character info, inventory, store and lobby base from one button bar.
 * Each click handler maps to a DIALOG_BUTTON_TYPE. OpenDialog closes the other panels and then
 * opens the requested one. The bar is hidden in Start and shown by Open(true), which also sets the
 * button's text sprite from the MainUI atlas.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour {
    public enum DIALOG_BUTTON_TYPE
    {
        SKILL,
        STORE,
        INVENTROY,
        HOME,
        GAMESTART
    }
    public UISprite          BtnText;
    public CharInfo          CharInfo;
    public NewInvenMenu      inven;
    public GUIStore          Store;
    public GUILobbyBase      pLobbyBase;

    private bool isCharInfo = true;



    void OnDestroy()
    {
        BtnText				= null;
		CharInfo			= null;
		inven				= null; 
		Store				= null;
		pLobbyBase			= null;
    }
    
	void Start () 
    {
        // The bar stays hidden until Open(true) is called.
        gameObject.SetActiveRecursively(false);        
	}

	
    /// <summary>
    /// Shows or hides the bar with all of its children. The text sprite is refreshed only when
    /// opening.
    /// </summary>
    public void Open(bool flg)
    {
        gameObject.SetActiveRecursively(flg);
        
        if(flg)
        {
            init();
        }
    }

   private void init()
    {
        ChangeButtonText(true);
    }
	
	private void ClickHomeBtn(GameObject go)
    {
		OpenDialog(DIALOG_BUTTON_TYPE.HOME);
    }
	
	private void ClickGameStart(GameObject go)	// GameStart Button Click And Call For LobbyBase
	{
		OpenDialog(DIALOG_BUTTON_TYPE.GAMESTART);
	}

    private void ClickInven(GameObject go)  // Inventory Button Click And Call For LobbyBase
    {
        OpenDialog(DIALOG_BUTTON_TYPE.INVENTROY);
    }

    private void ClickStore(GameObject go)  // Store Button Click And Call For LobbyBase
    {
        OpenDialog(DIALOG_BUTTON_TYPE.STORE);
    }

    private void ClickSkill(GameObject go)  // Skill Button Click And Call For LobbyBase
    {
        OpenDialog(DIALOG_BUTTON_TYPE.SKILL);
    }

    private void OpenDialog(DIALOG_BUTTON_TYPE type)    // To Make all Button
    {
        switch (type)
        {
            // SKILL only closes the three panels; no skill panel is opened here.
            case DIALOG_BUTTON_TYPE.SKILL:		// For Skill Button Event Start
                this.CharInfo.Open(false);
                inven.Open(false);
                Store.Open(false);
                break;							// For Skill Button Event End
            case DIALOG_BUTTON_TYPE.INVENTROY:	// For Inventory Button Event Start
                this.CharInfo.Open(false);
                Store.Open(false);
                inven.Open(true);
                break;							// For Inventory Button Event End
            case DIALOG_BUTTON_TYPE.STORE:		// For Store Button Event Start
                this.CharInfo.Open(false);
                inven.Open(false);
                Store.Open(true);
                break;							// For Store Button Event End
			case DIALOG_BUTTON_TYPE.HOME:
				// With isCharInfo true, the bar and character info close and the lobby base opens.
				// Otherwise the inventory and store close and character info opens.
				if (isCharInfo)
		        {
					Open(false);
					
					this.CharInfo.Open(false);
					
					pLobbyBase.Open(true);
				}
		        else
		        {
		            inven.Open(false);
		            Store.Open(false);
		            this.CharInfo.Open(true);
		        }
				
				break;
			// Hides the bar and character info before handing control to the lobby base's
			// ready-or-exit handling.
			case DIALOG_BUTTON_TYPE.GAMESTART:	// For GameStart Button Event Start
				Open(false);
				
				this.CharInfo.Open(false);
				
				pLobbyBase.ClickReadyORExit();
			break;
        }
    }
	
	/// <summary>
	/// The parameter shadows the field. True picks "Home_Text" and false picks "Ready_Text", and
	/// init passes true.
	/// </summary>
	private void ChangeButtonText(bool isCharInfo)
	{
		if(isCharInfo)
		{
			CreateIcon("Home_Text","MainUI",BtnText);
		}else
		{
			CreateIcon("Ready_Text","MainUI",BtnText);
		}
	}

    /// <summary>
    /// Rejects a null sprite or empty names with an error log. It then assigns the atlas from the
    /// icon prefab and sets the sprite name only when that atlas contains it. A missing sprite
    /// keeps the old name on the new atlas.
    /// </summary>
    private void CreateIcon(string ImageName, string AtlasName, UISprite tempUISprite)
    {
        if (tempUISprite == null)
        {
            Debug.LogError("tempUISprite is null");
            return;
        }
        
        if (string.IsNullOrEmpty(ImageName))
        {
            Debug.LogError("ImageName is null");
            return;
        }
        
        if (string.IsNullOrEmpty(AtlasName))
        {
            Debug.LogError("AtlasName is null");
            return;
        }
        
        GameObject IconObject = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
        
        UISprite UIMenuSprite = tempUISprite.gameObject.GetComponent<UISprite>();
        
        if (UIMenuSprite != null)
        {
            UIAtlas Atlas = IconObject.GetComponent<UIAtlas>();
            UIMenuSprite.atlas = Atlas;
            
            if (UIMenuSprite.atlas != null)
            {
                UIAtlas.Sprite sprite = UIMenuSprite.atlas.GetSprite(ImageName);
                
                if (sprite != null)
                {
                    UIMenuSprite.spriteName = ImageName;
                    UIMenuSprite.MakePixelPerfect();
                }
            }
        }
    }
}
