using UnityEngine;

public class NewChatInput : UIInput {

    /// <summary>
    /// Exposes the base input's touch keyboard, which callers can use to read the on-screen
    /// keyboard's state.
    /// </summary>
    public TouchScreenKeyboard GetKeyboard()
    {
        return mKeyboard;
    }

	// Use this for initialization
	void Start () {
	
	}
	
}
