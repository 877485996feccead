/*
 * Base class for anything that receives destruction notices from ReportingClient.
 */
using UnityEngine;

public abstract class ReportingOwner : MonoBehaviour {
	public abstract void OnDestroyObjectNow( GameObject obj ) ;
}
