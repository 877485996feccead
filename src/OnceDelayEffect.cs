/*
 * Hides the child mesh renderers at Start and shows them once delayTime has passed. After
 * delayTime plus destroyTime, it either destroys the object or, when bIsRecycle is set and
 * pRecycleParent exists, hides and deactivates it under that parent with its local transform
 * reset.
 */
using UnityEngine;

public class OnceDelayEffect : MonoBehaviour
{
	public float delayTime = 0f;
	public float destroyTime = 0f;

	[HideInInspector]
	public float CreateTime = 0;

	[HideInInspector]
	public bool bIsRecycle = false;

	[HideInInspector]
	public GameObject pRecycleParent = null;


	void Start()
	{
		CreateTime = Time.time;
		OnRenderOnOff(false);
	}
	
	void Update()
	{
		if ((CreateTime + delayTime) < Time.time)
			OnRenderOnOff(true);

		if( (CreateTime + delayTime + destroyTime) < Time.time )
		{
			if(!bIsRecycle)
			{
				Destroy(gameObject);
			}
			else if(pRecycleParent != null)
			{
				// Recycle용
				OnRenderOnOff(false);
				gameObject.SetActiveRecursively(false);	
				Transform trans = gameObject.transform;
				trans.parent			= pRecycleParent.transform;
				trans.localPosition	= Vector3.zero;
				trans.localScale		= Vector3.one;
				trans.localRotation	= Quaternion.identity;
			}
			else
			{
				Destroy(gameObject);
			}			
		}
	}

	public void OnRenderOnOff(bool onoff)
	{
		// This overload skips inactive children, so only active ones are switched.
		MeshRenderer[] mesh = gameObject.GetComponentsInChildren<MeshRenderer>();
		
		foreach (MeshRenderer infoTem in mesh)
			infoTem.enabled = onoff;
	}
}
