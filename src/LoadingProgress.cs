/*
 * Spins the loading sprite around its Z axis at a steady rate.
 */
using UnityEngine;

public class LoadingProgress : MonoBehaviour 
{
	
	float fCurProgressDeltaTime;
	public UISlicedSprite pUISlicedSprite;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Rad2Deg times 2π is 360, so this is 360 degrees per second; a 0.02 s frame turns 7.2
		// degrees.
		fCurProgressDeltaTime = Time.deltaTime * Mathf.Rad2Deg * 2.0f * Mathf.PI;
		if (pUISlicedSprite != null)
		{
			Quaternion qRot = Quaternion.Euler(new Vector3(0.0f, 0.0f, -1.0f) * fCurProgressDeltaTime);
			pUISlicedSprite.gameObject.transform.localRotation = pUISlicedSprite.gameObject.transform.localRotation * qRot;
		}
	}
	
	public void HIdeLoadProgress()
	{
		pUISlicedSprite.enabled = false;
	}
}
