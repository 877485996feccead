/*
 * Shows an NGUI text input and forwards what the user typed to a receiver chosen by the caller.
 * OnChatInput stores the receiver object and method name, moves this object to MobliePos, selects
 * the input and sets bKeyboardOnOff. InputText clears that flag, strips symbols, sends any
 * non-empty result to the stored method and hides the object through Close.
 */
using UnityEngine;

  [RequireComponent(typeof(UIInput))]
public class VirtualInputMgr : MonoBehaviour {
	
	private static VirtualInputMgr s_instance = null;
	public UIInput m_Input;
	public GameObject MobliePos;
	
	/// <summary>
	/// m_EventReceiver
	/// </summary>
	private GameObject m_EventReceiver;
	
    /// <summary>
	/// m_FunctionName
	/// </summary>
	private string m_FunctionName = string.Empty;
	
	/// <summary>
	/// Returns the cached instance, else searches the scene, else logs an error and adds a new
	/// component on a new GameObject, so callers get a component even when none was placed.
	/// </summary>
	public static VirtualInputMgr instance
	{
		get 
		{
			if ( null == s_instance )
			{
				s_instance = GameObject.FindObjectOfType(typeof(VirtualInputMgr)) as VirtualInputMgr;
				if ( null == s_instance )
				{
					Debug.LogError( "VirtualInputMgrMgr" );
					GameObject obj = new GameObject();
					obj.name = "VirtualInputMgrContainer";
					s_instance = obj.AddComponent(typeof(VirtualInputMgr)) as VirtualInputMgr;
				}
			}
			return s_instance;
		}
	}
	
	public bool  bKeyboardOnOff;
	
	void Awake () 
	{
		if ( null == s_instance )
		{
			s_instance = this;
		}
	}
	
	/// <summary>
	/// Unlike the three-argument overload, this activates and selects the m_Input object instead of
	/// this object and leaves the input text unchanged.
	/// </summary>
	public void OnChatInput(GameObject obj, string Function)
	{
		m_EventReceiver = obj;
		m_FunctionName = Function;
		
		if(m_Input != null )
		{
			UICamera.selectedObject = m_Input.gameObject;
			m_Input.gameObject.SetActiveRecursively(true);
		}
		
		base.gameObject.transform.localPosition = MobliePos.transform.localPosition;
		
		m_Input.OnSelect(true);
		
		bKeyboardOnOff = true;
	}

	public void SetKeyTypeDefault()
	{
		m_Input.type = UIInput.KeyboardType.Default;
	}

	public void SetKeyTypeNumPad()
	{
		m_Input.type = UIInput.KeyboardType.NumberPad;
	}

    public void OnChatInput(GameObject obj, string Function, string text)
    {
        m_EventReceiver = obj;
        m_FunctionName = Function;

        UICamera.selectedObject = base.gameObject;
        base.gameObject.SetActiveRecursively(true);

        if (m_Input != null && !string.IsNullOrEmpty(text))
        {
            m_Input.text = text;
        }

        base.gameObject.transform.localPosition = MobliePos.transform.localPosition;

        m_Input.OnSelect(true);

        bKeyboardOnOff = true;
    }
	
	private void InputText()
	{
		bKeyboardOnOff = false;
		Util.DebugLogWarning("---------------------------bKeyboardOff-------------------------------");

		string inputText = NGUITools.StripSymbols(m_Input.text);
		
		// Text that is empty after stripping sends nothing and leaves the input text and selection
		// as they are, yet Close still runs.
		if ( !string.IsNullOrEmpty(inputText) )
		{
			m_EventReceiver.SendMessage(m_FunctionName,inputText,SendMessageOptions.DontRequireReceiver);
			m_Input.text = string.Empty;
			
			m_Input.selected = false;
		}

		Close();
	} 
	
	private void Close()
	{
		gameObject.SetActiveRecursively(false);
		
	}
	
	private void Update()
	{
		
		
	}
	
}
