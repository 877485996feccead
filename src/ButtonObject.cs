/*
 * Places an on-screen button from a screen-relative position and a pixel size, and forwards
 * presses to MessageGenerator as an "OnButtonObject" message carrying this component. Start
 * converts Area into RealArea. When a GUILayout prefab is assigned, Start clones it and runs
 * SetGUILayOut to size, label, parent and position the clone and route its clicks to OnGUIEvent;
 * otherwise OnGUI draws an immediate-mode button in RealArea. OnEnable and OnDisable add and
 * remove RealArea in GUIMgr's area checker and show or hide the clone. Release destroys the clone
 * on destroy or quit.
 */
using UnityEngine;
using System.Collections;

public class ButtonObject : MonoBehaviour
{
	public bool DebugMessage = false;
    

    /// <summary>
    /// X and y are fractions of the screen size, while width and height are pixels; a zero width or
    /// height stops Start before the button is built.
    /// </summary>
    public Rect Area = new Rect(0, 0, 100, 100);

	//실제 Area
    [HideInInspector]
	public Rect RealArea = new Rect(0, 0, 100, 100);

	//버튼에 해당하는 입력
    public InputMessages InputMessage = InputMessages.None;

    public string Contents = "Button";

	/// <summary>
	/// When set, a clone of this prefab replaces the immediate-mode button, and OnGUI returns early
	/// whenever it is non-null.
	/// </summary>
	public		GameObject		GUILayout;
	private 	GameObject 		m_GUIButton;
	
	public int m_SkillID = -1;
	
	/// <summary>
	/// Kept as one instance so OnDisable hands GUIMgr.DelArea the same object that OnEnable
	/// registered.
	/// </summary>
	AreaInfo areaInfo = new AreaInfo();

    void Start()
    {
        if (DebugMessage) Util.DebugLog("[Start] ButtonObject");

        if (0 == (int)Area.width || 0 == (int)Area.height)
        {
            Debug.LogError("Area is must set any value");
            return;
        }

		// Same conversion as OnEnable: Area (0.5, 0.1, 200, 80) on a 1280x720 screen gives
		// RealArea (640, 72, 200, 80).
		RealArea.x = Area.x * Screen.width;
		RealArea.y = Area.y * Screen.height;
		RealArea.width = Area.width;
		RealArea.height = Area.height;
		
        if (Contents.Length == 0)
        {
            Debug.LogError("Contents is must set any value");
            return;
        }
		
		if( GUILayout != null )
		{
			// The clone starts at the origin; SetGUILayOut reparents and positions it afterwards.
			m_GUIButton = Instantiate(GUILayout, Vector3.zero, Quaternion.identity) as GameObject;			
			StartCoroutine( "SetGUILayOut");			
		}
		
        if (DebugMessage) Util.DebugLog("]Start[ ButtonObject");
    }
	
	IEnumerator SetGUILayOut()
	{
		if( null == m_GUIButton )
		{
			Debug.LogError("null == m_GUIButton");
			yield return new WaitForEndOfFrame();
			
		}
		
		BoxCollider boxCollider = m_GUIButton.GetComponent<BoxCollider>();
		if( null == boxCollider )
		{
			Debug.LogError("null == boxCollider");
			yield return new WaitForEndOfFrame();
			
		}
		
		// The collider takes the pixel size of RealArea so clicks match the drawn sprite, which
		// gets the same size as its scale below.
		boxCollider.size = new Vector3( RealArea.width, RealArea.height, 0);

		UISlicedSprite uiSlicedSprite = m_GUIButton.GetComponentInChildren<UISlicedSprite>();
		if( null == uiSlicedSprite )
        {
			yield return new WaitForEndOfFrame();
        }		
		uiSlicedSprite.transform.localScale = new Vector3( RealArea.width, RealArea.height, 1);
		
		
		UILabel uiLable = m_GUIButton.GetComponentInChildren<UILabel>();
		if( null == uiLable )
		{
			yield return new WaitForEndOfFrame();
		}
		uiLable.text = Contents;
		
		
		GameObject anchor = GUIMgr.instance.buttonObjectAnchor;
		if( null == anchor )
		{
			Debug.LogError("null == anchor");
			yield return null;
		}
		// Parenting comes before setting localPosition so the position is measured from the
		// anchor.
		m_GUIButton.transform.parent = anchor.transform;
		
		// Converts the top-left GUI rectangle to the button centre and negates y, since GUI
		// rectangles grow downward while transform y grows upward; RealArea (640, 72, 200, 80)
		// gives (740, -112, 0).
		Vector3 vButtonPositon = new Vector3( RealArea.width / 2 + RealArea.x, -(RealArea.height / 2 + RealArea.y), 0);

		m_GUIButton.transform.localPosition = vButtonPositon;
		

		UIButtonMessage uiButtonMessage = m_GUIButton.AddComponent<UIButtonMessage>();
		if( null == uiButtonMessage )
		{
			yield return new WaitForEndOfFrame();
		}
		// NGUI's UIButtonMessage calls OnGUIEvent on this object with the clicked object when the
		// clone is clicked.
		uiButtonMessage.functionName = "OnGUIEvent";
		uiButtonMessage.target = gameObject;

	}

	void OnGUIEvent( GameObject objectReference )
	{
		if( null == objectReference ) return;
		
		// Only clicks whose sender is this button's own clone are forwarded.
		if( objectReference.Equals( m_GUIButton.gameObject ) )
		{
			MessageGenerator.instance.SendMessage( "OnButtonObject", this );
		}
	}
	
	void Release()
	{
		if( null != m_GUIButton ) 
		{
			Destroy( m_GUIButton );
			m_GUIButton = null;
		}
	}

	void OnDestroy()
	{
		Release();
	}

	void OnApplicationQuit()
	{
		Release();
	}
	
	
    void OnGUI()
    {
		if( null != GUILayout )
		{
			if (DebugMessage) Util.DebugLog("]OnGUI[ ButtonObject");
			return;	
		}
		
		
        if (GUI.Button(RealArea, Contents))
        {
            Util.DebugLog("OnButtonObject On " + Contents );

			MessageGenerator.instance.SendMessage("OnButtonObject", this);
        }
    }
   
    void OnEnable()
    {
		// OnEnable runs before Start, so RealArea is computed here too and the area is registered
		// with pixel values on the first enable.
		RealArea.x = Area.x * Screen.width;
		RealArea.y = Area.y * Screen.height;
		RealArea.width = Area.width;
		RealArea.height = Area.height;
		
		areaInfo.rcArea = RealArea;
		areaInfo.Owner = gameObject;
		
		GUIMgr.instance.guiAreaChecker.AddArea( areaInfo );
		
		if( null != m_GUIButton)	
		{
			m_GUIButton.SetActiveRecursively( true );
		}
		
    }
     

    void OnDisable()
    {
        // Removal from the area checker happens only in play mode.
        if (Application.isPlaying)
        {
			GUIMgr.DelArea( areaInfo );
		}
		
		if( null != m_GUIButton)	
		{
			m_GUIButton.SetActiveRecursively( false );
		}					
    }
}
