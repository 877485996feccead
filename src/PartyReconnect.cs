/*
 * Shows a spinning reconnect overlay for parties and pauses play while it is up. The instance
 * getter returns the cached component, else searches the scene, else builds a new object. Awake
 * stores itself and hides the object, so later lookups depend on s_instance, since
 * FindObjectOfType skips inactive objects. Open passes !IsActive to Util.SetAllPlayFamManager.
 */
using UnityEngine;

public class PartyReConnect : MonoBehaviour 
{
    static PartyReConnect s_instance = null;
    public static PartyReConnect instance
	{
		get 
		{	
			if(null == s_instance)
			{
                s_instance = FindObjectOfType(typeof(PartyReConnect)) as PartyReConnect;
				if(null == s_instance)
				{
                    Debug.LogError("PartyReConnect");
                    s_instance = new GameObject("PartyReConnect").AddComponent(typeof(PartyReConnect)) as PartyReConnect;
					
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

		IsActive = flag;
	
		AndroidManager.instance.AndroidLog( "PartyReConnect " + IsActive.ToString () );
		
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

		// 57.29578 × 2π ≈ 360, so the sprite turns one full clockwise circle per second at any
		// frame rate, about 6 degrees per frame at 60 fps.
		fCurProgressDeltaTime = Time.deltaTime * 57.29578f * Mathf.PI * 2.0f;
		
		if( pUISprite != null )
		{
			Quaternion contactRotation = Quaternion.Euler( new Vector3( 0f, 0f, -1f ) * fCurProgressDeltaTime );
			pUISprite.gameObject.transform.localRotation = pUISprite.gameObject.transform.localRotation * contactRotation;
		}
    }
}
