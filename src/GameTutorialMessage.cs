/*
 * Hides every panel in LobbyInfoTypeList on wake, then shows at most one of them when
 * SetInfoWindow is called, after setting InfoImage's sprite name. SetMessageText and SetInfoImage
 * skip the write when their widget is unassigned. ClickCloseWindow only raises bDeleteFlag, and
 * this class never reads that flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameTutorialMessage : MonoBehaviour
{
    /// <summary>
    /// Cleared in Awake and set only by ClickCloseWindow.
    /// </summary>
    public bool bDeleteFlag; 
    public UISprite InfoImage;
    public UILabel MessageText;
    public List<GameObject> LobbyInfoTypeList = new List<GameObject>();
    void Awake() 
    {
        bDeleteFlag = false;
        if( LobbyInfoTypeList != null )
        {
            // Starting with every panel hidden means nothing shows until SetInfoWindow picks a
            // type.
            foreach( GameObject BlockObject in LobbyInfoTypeList )
            {
                BlockObject.SetActiveRecursively( false );
            }
        }    
    }
    // Use this for initialization
    void Start ()
    {
        TemplateControlManager.instance.FindChildUILabel( this.gameObject );       
    }

    public void SetInfoWindow( int nType, string BackgroudName )
    {
        SetInfoImage( BackgroudName );
        if( LobbyInfoTypeList != null )
        {
          // Positions count from 1, so nType 2 shows the second entry and hides the rest, while 0,
          // negatives or values past the list length hide every entry.
          int nIndex = 1;
          foreach( GameObject BlockObject in LobbyInfoTypeList )
          {
              if( nIndex == nType )
              {            
                BlockObject.SetActiveRecursively( true );
              }
              else
              {
                 BlockObject.SetActiveRecursively( false );
              }
              nIndex ++;
          }
        }
    }
    void ClickCloseWindow()
    {
        bDeleteFlag = true;
    }

    public void SetMessageText( string Message )
    {
        if( MessageText != null )
        {
            MessageText.text = Message;
        }
    }

    public void SetInfoImage( string TexName )
    {
        if( InfoImage == null )
            return;

        InfoImage.spriteName = TexName;
    }

}
