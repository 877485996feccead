/*
 * Shows two percentages, the combo rate and the hit rate, as three digit sprites each. On Start it
 * binds the panel and six child sprites, records whether that binding succeeded, then draws the
 * current rates from HitProcess's calculator. SetComboPercent and SetHitPercent use the same
 * steps. They scale a 0 to 1 fraction to 0 to 100, split it into hundreds, tens and ones, hide
 * leading digit sprites, and swap each sprite's name for the matching digit image in the atlas.
 * Until binding has succeeded, both setters only log and return.
 */
using UnityEngine;

public class HUDComboHit : MonoBehaviour
{
    /// <summary>
    /// True only when ConnectWidget found the panel and all six sprites. Every setter checks it
    /// first, and it stays false until Start has run.
    /// </summary>
    bool m_ConnectWidget;
    UIPanel     m_ComboHitPanel = null;
    UISprite    m_ComboPercent_Hund = null;
    UISprite    m_ComboPercent_Ten  = null;
    UISprite    m_ComboPercent_One  = null;

	UISprite    m_HitPercent_Hund = null;
	UISprite    m_HitPercent_Ten  = null;
	UISprite    m_HitPercent_One  = null;
    /// <summary>
    /// Taken from the last bound hit sprite. Both digit rows look up their digit images in this one
    /// atlas.
    /// </summary>
    UIAtlas     m_comboHitAtlas = null;

    void OnAppicationQuit()
    {
        m_ComboHitPanel = null;
        m_ComboPercent_Hund = null;
        m_ComboPercent_Ten = null;
        m_ComboPercent_One = null;
        m_HitPercent_Hund = null;
        m_HitPercent_Ten = null;
        m_HitPercent_One = null;
        m_comboHitAtlas = null;
    }

    public void SetActive( bool bActive )
    {
        gameObject.SetActiveRecursively( bActive );
    }

	void Start () 
    {
        // Binding has to run before the two setters below, because they return early while
        // m_ConnectWidget is false.
        m_ConnectWidget = ConnectWidget();
        SetComboPercent( HitProcess.instance.m_ComboHitCalculator.comboRateInfo.comboRate );
		SetHitPercent( HitProcess.instance.m_ComboHitCalculator.hitRateInfo.hitRate );
	}
	
    /// <summary>
    /// Looks up a child of target by name and returns that child's component whose type is named by
    /// the string. Returns null when the child is missing.
    /// </summary>
    Component FindComponent( Transform target, string objName, string type )
    {
        Transform trans = null;
        
        trans = target.FindChild( objName );
        if (trans != null )
        {
            return trans.GetComponent( type );
        }

        return null;
    }

    /// <summary>
    /// Binds fields in a fixed order and returns false at the first missing piece. Fields bound
    /// before the failure keep their values, while later ones stay null.
    /// </summary>
    bool ConnectWidget()
    {
        m_ComboHitPanel = transform.GetComponent( typeof(UIPanel) ) as UIPanel;

        if( m_ComboHitPanel == null )
        {
            return false;
        }

        Component tempComponent = null;
        
        tempComponent = FindComponent( transform, "ComboPercent_Hund", "UISprite" );
        if( tempComponent == null )
            return false;
        m_ComboPercent_Hund = (UISprite)tempComponent;

        tempComponent = FindComponent( transform, "ComboPercent_Ten", "UISprite" );
        if( tempComponent == null )
            return false;
        m_ComboPercent_Ten = (UISprite)tempComponent;

        tempComponent = FindComponent( transform, "ComboPercent_One", "UISprite" );
        if( tempComponent == null )
            return false;
        m_ComboPercent_One = (UISprite)tempComponent;

		
		tempComponent = FindComponent( transform, "HitPercent_Hund", "UISprite" );
		if( tempComponent == null )
			return false;
		m_HitPercent_Hund = (UISprite)tempComponent;
		
		tempComponent = FindComponent( transform, "HitPercent_Ten", "UISprite" );
		if( tempComponent == null )
			return false;
		m_HitPercent_Ten = (UISprite)tempComponent;
		
		tempComponent = FindComponent( transform, "HitPercent_One", "UISprite" );
		if( tempComponent == null )
			return false;
		m_HitPercent_One = (UISprite)tempComponent;

        m_comboHitAtlas = m_HitPercent_One.atlas;


        return true;
    }

    public void SetComboCount( int count )
    {
        if (!m_ConnectWidget)
        {
            Util.DebugLog("Connect failed");
            return;
        }


    }

    public void SetComboPercent( float percent )
    {
        if (!m_ConnectWidget)
        {
            Util.DebugLog("Connect failed");
            return;
        }

        // Example: 0.25 gives 25, so nTen is 2, nOne is 5, and the hundreds sprite is hidden. A
        // value of 1.0 or more gives nHund 1 with tens and ones left at 0, drawn as 100.
        float totalNum = percent * 100.0f;
        int nHund = 0;
        int nTen  = 0;
        int nOne  = 0;

        // Anything at or above 100 is drawn as 100. This method never changes the ones sprite's
        // enabled flag.
        if (totalNum >= 100.0f)
        {
            nHund = 1;

            m_ComboPercent_Hund.enabled = true;
            m_ComboPercent_Ten.enabled  = true;
        }
        else if( totalNum >= 10.0f)
        {
            nTen = (int)( totalNum / 10 );
            nOne = (int)( totalNum % 10 );

            m_ComboPercent_Hund.enabled = false;
            m_ComboPercent_Ten.enabled  = true;
        }
        else if( totalNum >= 0.0f )
        {
            nOne = (int)( totalNum );

            m_ComboPercent_Hund.enabled = false;
            m_ComboPercent_Ten.enabled  = false;
        }
        else
        {
            // Negative input is drawn as a single 0.
            nOne = 0;

            m_ComboPercent_Hund.enabled = false;
            m_ComboPercent_Ten.enabled  = false;
        }

        // A digit is swapped only if the atlas holds its sprite; otherwise the old image stays and
        // the miss is logged. Hidden digits still get their name set.
        string spriteName = "";
        spriteName = "ComboCount_Y_" + nHund;
        if (m_comboHitAtlas.GetSprite(spriteName) != null)
        {
            m_ComboPercent_Hund.spriteName = spriteName;
            m_ComboPercent_Hund.UpdateUVs(true);
        }
        else
        { 
            Util.DebugLog("Not found Sprite : " + spriteName);
        }

        spriteName = "ComboCount_Y_" + nTen;
        if (m_comboHitAtlas.GetSprite(spriteName) != null)
        {
            m_ComboPercent_Ten.spriteName = spriteName;
            m_ComboPercent_Ten.UpdateUVs(true);
        }
        else
        {
            Util.DebugLog("Not found Sprite : " + spriteName);
        }

        spriteName = "ComboCount_Y_" + nOne;
        if (m_comboHitAtlas.GetSprite(spriteName) != null)
        {
            m_ComboPercent_One.spriteName = spriteName;
            m_ComboPercent_One.UpdateUVs(true);
        }
        else
        {
            Util.DebugLog("Not found Sprite : " + spriteName);
        }
    }

	/// <summary>
	/// Same digit split as SetComboPercent, applied to the hit sprites, and it also draws from the
	/// ComboCount_Y_ digit images.
	/// </summary>
	public void SetHitPercent( float percent )
	{
		if (!m_ConnectWidget)
		{
			Util.DebugLog("Connect failed");
			return;
		}

		float totalNum = percent * 100.0f;
		int nHund = 0;
		int nTen  = 0;
		int nOne  = 0;

		if (totalNum >= 100.0f)
		{
			nHund = 1;
			
			m_HitPercent_Hund.enabled = true;
			m_HitPercent_Ten.enabled  = true;
		}
		else if( totalNum >= 10.0f)
		{
			nTen = (int)( totalNum / 10 );
			nOne = (int)( totalNum % 10 );
			
			m_HitPercent_Hund.enabled = false;
			m_HitPercent_Ten.enabled  = true;
		}
		else if( totalNum >= 0.0f )
		{
			nOne = (int)( totalNum );
			
			m_HitPercent_Hund.enabled = false;
			m_HitPercent_Ten.enabled  = false;
		}
		else
		{
			nOne = 0;
			
			m_HitPercent_Hund.enabled = false;
			m_HitPercent_Ten.enabled  = false;
		}
		
		string spriteName = "";
		spriteName = "ComboCount_Y_" + nHund;
		if (m_comboHitAtlas.GetSprite(spriteName) != null)
		{
			m_HitPercent_Hund.spriteName = spriteName;
			m_HitPercent_Hund.UpdateUVs(true);
		}
		else
		{ 
			Util.DebugLog("Not found Sprite : " + spriteName);
		}
		
		spriteName = "ComboCount_Y_" + nTen;
		if (m_comboHitAtlas.GetSprite(spriteName) != null)
		{
			m_HitPercent_Ten.spriteName = spriteName;
			m_HitPercent_Ten.UpdateUVs(true);
		}
		else
		{
			Util.DebugLog("Not found Sprite : " + spriteName);
		}
		
		spriteName = "ComboCount_Y_" + nOne;
		if (m_comboHitAtlas.GetSprite(spriteName) != null)
		{
			m_HitPercent_One.spriteName = spriteName;
			m_HitPercent_One.UpdateUVs(true);
		}
		else
		{
			Util.DebugLog("Not found Sprite : " + spriteName);
		}
	}
}
