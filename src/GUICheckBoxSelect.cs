/*
 * When its toggle turns on, forwards its own GameObject to a configurable method on the target;
 * the target reference is dropped on destroy or quit.
 */
using UnityEngine;

public class GUICheckBoxSelect : MonoBehaviour
{
	public GameObject TargetGameObject;
	public string FunctionName = "ClickListItem";
	
	void OnActivate (bool isActive)
	{
		if (isActive && TargetGameObject != null)
		{
			// DontRequireReceiver keeps a missing method from logging an error.
			TargetGameObject.SendMessage(FunctionName, gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void Release()
	{
		if(null != TargetGameObject)
		{
			TargetGameObject = null;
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
