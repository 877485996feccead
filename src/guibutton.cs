/*
 * Draws a scrollable column of buttons, one per non-null object in the list and labeled with its
 * name. Pressing a button spawns a copy at that object's position and rotation.
 */
using UnityEngine;
using System.Collections.Generic;

public class guibutton : MonoBehaviour 
{
	public List<GameObject> ListSpriteManager;
	GameObject m_AnimationClip;
	private Vector2 scrollPosition = Vector2.zero;
	// Use this for initialization
	void Start ()
	{
		if( ListSpriteManager == null )
		{
			Debug.LogError("you have set any EffectSystemPrefab first.");
			return;
		}
		
	}
	
	
	/// <summary>
	/// The scroll content height is 50 pixels per list entry plus 10, so five entries give 260.
	/// </summary>
	void OnGUI()
	{
        // 使用 BeginScrollView 函数使滚动条开始起作用. 第一个参数表示滚动视图的可见区域；第二个参数表示滚动条的位置； 第三个参数表示虚拟视图大小； 第四个参数为可选值，表示当滚动条不需要的时候是否可见。
        scrollPosition = GUI.BeginScrollView(new Rect(0, 0, Screen.width, Screen.height), scrollPosition, new Rect(0, 0, 1000, ListSpriteManager.Count * 50 + 10 ));

        // 开始循环输出 List 里面的所有内容;
		int num = 0;
		foreach(GameObject obj in ListSpriteManager)
		{
			if(null == obj)
				continue;
			if(GUI.Button(new Rect(0,50*num + 10,400,50),obj.name))
			{
				m_AnimationClip = obj;
				if(m_AnimationClip == null)
				{
					return;
				}
				Instantiate(m_AnimationClip, m_AnimationClip.transform.position, m_AnimationClip.transform.rotation);
			}
			// Null entries skip this step, so they leave no gap in the column.
			++ num;
		}
		
        // 结束滚动视图的定义，这个函数一定要被调用到。
        GUI.EndScrollView();
		
	}
	
}
