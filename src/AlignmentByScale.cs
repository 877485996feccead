/*
 * Exposes alignment flags, a center and a transform list to the inspector, and drops the list
 * reference on destroy or application quit.
 */
using UnityEngine;
using System;


using System.Net.Sockets;

using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

public class AlignmentByScale : MonoBehaviour {

    public bool onStart = false;
    public bool x = false;
    public bool y = false;	
	
	public Transform[] mlist;
	
	public Vector3 center = Vector3.zero;
	
	void Release()
	{
		if(mlist !=null)
		{
			mlist = null;	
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
