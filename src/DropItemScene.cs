/*
 * Each press of the on-screen button spawns the item prefab at the origin and moves it over one
 * second along a three-point arc to a random landing spot.
 */
using UnityEngine;

public class DropItemScene : MonoBehaviour 
{
	public GameObject ItemShpaePrefabs = null;

	// Use this for initialization
	void Awake ()
	{
		if(null == ItemShpaePrefabs)
		{
			Debug.LogError("null == ItemShpaePrefabs");
		}
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(Screen.width - 120,Screen.height - 60,100,40),"Drop Item"))
		{
			Vector3[] path = new Vector3[3]; 
			path[0] = Vector3.zero;
			path[2] = new Vector3(Random.Range(-3f,3f),0,Random.Range(-3f,3f));
			path[1] = path[2];
			// The midpoint lies halfway to the landing spot and 3 units up, so an end of (2,0,-1)
			// gives (1,3,-0.5).
			path[1].x = path[1].x / 2.0f;
			path[1].z = path[1].z / 2.0f;
			path[1].y = 3.0f;
			// 使物品物体沿着一条抛物线运行并面向运行的方向
			iTween.MoveTo(Instantiate(ItemShpaePrefabs,Vector3.zero,Quaternion.identity) as GameObject, iTween.Hash("path",path,"time",1.0f,"easetype",iTween.EaseType.easeInOutSine,"looptype",iTween.LoopType.none,"orienttopath",true,"looktime",1.0f));
		}

	}

	void OnDrawGizmos()
	{
		Gizmos.DrawIcon(Vector3.zero,"DropItemPoint.tif");
	}
}
