/*
 * Keeps one scene-wide connection progress display. Callers reach it through the static instance,
 * show or hide its root object, set the label text and scale the bar to a percentage, while Update
 * spins a sliced sprite every frame.
 */
using UnityEngine;

public class ConnectProgress : MonoBehaviour 
{
    private static ConnectProgress s_instance = null;
    
    public static ConnectProgress instance
    {
        get
        {
            // Resolved lazily on first access: an existing component in the scene is reused,
            // otherwise an error is logged and a new GameObject carrying the component is created.
            if (null == s_instance)
            {
                s_instance = FindObjectOfType( typeof( ConnectProgress ) ) as ConnectProgress;

                if( null == s_instance )
                {           
                    Debug.LogError("ConnectProgress");
                                    

                    s_instance = new GameObject("ConnectProgress").AddComponent( typeof( ConnectProgress))as ConnectProgress;                                    
                }
            }

            return s_instance;
        }
    }

    public GameObject pConnectProgress = null;

    public void UnhideConnectProgress()
    {
        if( pConnectProgress != null )
        {
            pConnectProgress.SetActiveRecursively(true);
        }
    }

    public void ProgressBarHIdden( bool flag )
    {
        // Both sprites must be assigned; true enables them and false disables them.
        pProgressBar.enabled = flag;
        pProgressBar_Base.enabled=flag;
    }

    public void HideConnectProgress()
    {
        if( pConnectProgress != null )
        {
            pConnectProgress.SetActiveRecursively(false);
        }
    }

    public void SetLabel(string strText)
    {
        pGUILabel.text = strText;
    }

    public void SetProgress(float percent)
    {
        // Width maps 0–100 percent onto 0–772 units, so 50 gives 386, while the height stays 15.
        pProgressBar.transform.localScale = new Vector3( 772 * percent/100 , 15 , 0);
    }
    float fCurProgressDeltaTime = 0;
    public UISlicedSprite pUISlicedSprite;
    public UILabel pGUILabel;
    public UISlicedSprite pProgressBar;
    public UISprite pProgressBar_Base;
      
    void Update()
    {
        // 57.29578 converts radians to degrees, so this is 360 degrees per second, about 6 degrees
        // per frame at 60 fps.
        fCurProgressDeltaTime = Time.deltaTime*57.29578f*3.1415926535f*2.0f;
        if ( pUISlicedSprite != null )
        {
            Quaternion qOut = Quaternion.Euler( new Vector3( 0,0,-1 )*fCurProgressDeltaTime );
            // Multiplying onto the current rotation accumulates the turn about negative Z.
            pUISlicedSprite.gameObject.transform.localRotation = pUISlicedSprite.gameObject.transform.localRotation * qOut;
        }
    }
}
