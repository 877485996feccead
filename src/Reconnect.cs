/*
 * Shows a spinning reconnect overlay and pauses play while it is up. The instance getter returns
 * the cached component, else searches the scene, else builds a new object. Awake stores itself and
 * hides the object, so s_instance rather than FindObjectOfType keeps later lookups working. Open
 * passes !IsActive to Util.SetAllPlayFamManager.
 */
using UnityEngine;

public class ReConnect : MonoBehaviour 
{
    static ReConnect s_instance = null;
    public static ReConnect instance
	{
		get 
		{	
			if(null == s_instance)
			{
                s_instance = FindObjectOfType(typeof(ReConnect)) as ReConnect;
				if(null == s_instance)
				{
                    Debug.LogError("ReConnect");
                    s_instance = new GameObject("ReConnect").AddComponent(typeof(ReConnect)) as ReConnect;
					
				}
			}
			
			return s_instance;
		}
	}


	void	Awake ()
	{
		if( null == s_instance ) 
		{
			s_instance = this;
		}
		
		IsActive = false;
		gameObject.SetActiveRecursively ( IsActive );
	}

	public UISprite		pUISprite;
	public UILabel		pUILabel;
	private float		fCurProgressDeltaTime;

	public bool IsActive = false;
	public void Open( bool flag )
	{
		if( flag == IsActive )
			return;

		// This overlay will not open while the party overlay is active. Reading
		// PartyReConnect.instance can itself create a hidden PartyReConnect if none exists.
		if( flag == true && PartyReConnect.instance.IsActive )
			return;

		IsActive = flag;
	
		AndroidManager.instance.AndroidLog( "ReConnect " + IsActive.ToString () );
		
		gameObject.SetActiveRecursively ( IsActive );
		SetFsmPlayManager();
	}

	public void SetLabel( string strData )
	{
		pUILabel.text = strData;
	}
	
	private void SetFsmPlayManager()
	{
		Util.SetAllPlayFamManager( !IsActive );
	}

	void	Update()
	{
		if( IsActive == false ) return;

		// Turns one full circle per second, since 57.29578 × 2π ≈ 360 degrees.
		fCurProgressDeltaTime = Time.deltaTime * 57.29578f * Mathf.PI * 2.0f;
		
		if( pUISprite != null )
		{
			Quaternion contactRotation = Quaternion.Euler( new Vector3( 0f, 0f, -1f ) * fCurProgressDeltaTime );
			pUISprite.gameObject.transform.localRotation = pUISprite.gameObject.transform.localRotation * contactRotation;
		}
    }

}
