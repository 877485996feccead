/*
 * Opens a chat input field for a caller and returns the entered text to that caller by message.
 * OnChatInput records the receiving object and method name, activates and selects the
 * NewChatInput, moves this object to MobliePos and marks the keyboard as on. InputText strips
 * symbols, sends any non-empty text to the recorded receiver, clears the field and hides this
 * object. Update trims the on-screen keyboard text to 30 characters while the keyboard is active.
 */
using UnityEngine;

public class NewVirtualInputMgr : MonoBehaviour 
{
	public bool bKeyboardOnOff;
	private static NewVirtualInputMgr s_instance = null;

	public static NewVirtualInputMgr instance
	{
		get
		{
			if( null == s_instance )
			{
				s_instance = FindObjectOfType(typeof(NewVirtualInputMgr)) as NewVirtualInputMgr;
				if( null == s_instance )
				{
					Debug.LogError("NewVirtualInputMgrMgr");	
					s_instance = (new GameObject("NewVirtualInputMgrContainer")).AddComponent(typeof(NewVirtualInputMgr)) as NewVirtualInputMgr;
				}
			}
			
			return s_instance;
		}
	}
	
	void Awake()
	{
		if( null == s_instance )
		{
			s_instance = this;			
		}
	}
	
	public NewChatInput m_Input;
	public GameObject MobliePos;

	private GameObject m_EventReceiver;
	private string m_FunctionName = string.Empty;

	public void OnChatInput (GameObject obj, string Function)
	{
		m_EventReceiver = obj;
		m_FunctionName = Function;

		if( m_Input != null )
		{
			UICamera.selectedObject = m_Input.gameObject;
			m_Input.gameObject.SetActiveRecursively(true);
		}

		gameObject.transform.localPosition = MobliePos.transform.localPosition;
		m_Input.OnSelect (true);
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

	/// <summary>
	/// Unlike the two-argument overload, this one selects and activates this manager's own object
	/// rather than the input's, and prefills the field only when text is non-empty.
	/// </summary>
	public void OnChatInput (GameObject obj, string Function, string text)
	{
		m_EventReceiver = obj;
		m_FunctionName = Function;
		
		UICamera.selectedObject = gameObject;
		gameObject.SetActiveRecursively(true);
		
		if( m_Input != null )
		{
			if ( !string.IsNullOrEmpty( text ) == true )
				m_Input.text = text;
		}
		
		gameObject.transform.localPosition = MobliePos.transform.localPosition;
		m_Input.OnSelect (true);
		bKeyboardOnOff = true;

	}

	


	void InputText ()
	{
		bKeyboardOnOff = false;
		Util.DebugLogWarning ("---------------------------bKeyboardOff-------------------------------");
		string text = NGUITools.StripSymbols (m_Input.text);
		
		// Text that is empty after stripping is not sent, but the field still closes.
		if (!string.IsNullOrEmpty(text))
		{

			m_EventReceiver.SendMessage (m_FunctionName, text, SendMessageOptions.DontRequireReceiver);
			m_Input.text = string.Empty;
			m_Input.selected = false;

		}
		Close ();
	}

	void Close ()
	{
		gameObject.SetActiveRecursively (false);
	}
	void Update()
	{
		if(m_Input != null)
		{
			if(m_Input.GetKeyboard().active)
			{
				// A 35-character keyboard text is cut to its first 30 characters.
				if(30 < m_Input.GetKeyboard().text.Length )
				{
					m_Input.GetKeyboard().text = m_Input.GetKeyboard().text.Substring(0,30);
					Util.DebugLog(m_Input.GetKeyboard().text);
				}
			}
		}
	}
}
