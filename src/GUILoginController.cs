/*
 * Finds the LoginGroup widget group at start and wires its OK_Button child's click to a handler
 * that logs the clicked object's name.
 */
using UnityEngine;
public class GUILoginController : MonoBehaviour {
	
	private GUIWidgetGroup tf = null;
	
	void Start()
	{
		this.tf = NGUIMgr.instance.FindWidgetGroup("LoginGroup");
		if(this.tf != null)
		{
			Transform transf =  this.tf.transform.Find("OK_Button");
			if(transf != null)
			{
				UIEventListener uvl = UIEventListener.Get(transf.gameObject);
				uvl.onClick += OnClick_OK;
			}
		}
	}
	
	void OnClick_OK(GameObject go)
	{
		Util.DebugLog("Test Event " + go.name);
	}
	
	/// <summary>
	/// Called from both OnDestroy and OnApplicationQuit, so a second call finds the field already
	/// null and does nothing.
	/// </summary>
	void Release()
	{
		if(null != this.tf)
		{
			this.tf = null;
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
}
