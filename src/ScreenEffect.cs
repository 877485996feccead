/*
 * StartScreenEffect spawns the m_ScreenEffect prefab under m_LinkObj and then waits 2 seconds;
 * DeleteScreenEffect destroys the last instance it spawned.
 */
using UnityEngine;
using System.Collections;

public class ScreenEffect:MonoBehaviour{
	
	public GameObject m_ScreenEffect;
	public GameObject m_LinkObj;
	private GameObject m_EffectObj = null;
	
	void Start () {
	}
	
	
	void Update () {
	
	}
	
	public IEnumerator StartScreenEffect()
	{
		if(m_ScreenEffect != null && m_LinkObj != null)
		{
			m_EffectObj = NGUITools.AddChild( m_LinkObj, m_ScreenEffect);
			
			if(m_EffectObj == null)
				Debug.LogError("obj == null");
			
			yield return new WaitForSeconds(2.0f);
		}
			
	}
	
	public void DeleteScreenEffect()
	{
		if(m_ScreenEffect != null && m_LinkObj != null && m_EffectObj != null)
		{
			NGUITools.Destroy(m_EffectObj);
		}
		
	}
}
