/*
 * Recolors this object's material every frame according to the group type of the Spawner on the
 * parent set through SetParentGameObject. Until that call, Update does nothing.
 */
using UnityEngine;

public class SpawnerMark : MonoBehaviour {
	private Spawner m_SpawnerScript;
	private GameObject m_ParentObject;
	private Color m_MaterialColor = new Color();
	
	public void SetParentGameObject(GameObject pSpawner)
	{
		m_ParentObject = pSpawner;
		m_SpawnerScript = m_ParentObject.GetComponent<Spawner>();
	}
	
	/// <summary>
	/// Converts 0–255 channel values to Unity's 0–1 floats with alpha fixed at 1; for example 253
	/// becomes about 0.992.
	/// </summary>
	private void SetColor(ref Color pColor, float Red, float Green, float Blue)
	{
		pColor.r = Red/255.0f;
		pColor.g = Green/255.0f;
		pColor.b = Blue/255.0f;
		pColor.a = 1.0f;
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (m_SpawnerScript != null)
		{
			switch(m_SpawnerScript.int_GroupType)
			{
			case Zone_SpawnerData.GROUP_TYPE.GROUP_TYPE_NOT_USE:
				SetColor(ref m_MaterialColor, 255, 255, 255);
				break;
				
			case Zone_SpawnerData.GROUP_TYPE.GROUP_TYPE_NORMAL_MILEE:
				SetColor(ref m_MaterialColor, 232, 252, 3);
				break;
				
			case Zone_SpawnerData.GROUP_TYPE.GROUP_TYPE_NORMAL_BOW:
				SetColor(ref m_MaterialColor, 253,185, 3);
				break;
				
			case Zone_SpawnerData.GROUP_TYPE.GROUP_TYPE_ELITE_MILEE:
				SetColor(ref m_MaterialColor, 253,  9, 3);
				break;
				
			case Zone_SpawnerData.GROUP_TYPE.GROUP_TYPE_ELITE_BOW:
				SetColor(ref m_MaterialColor,   2,253, 15);
				break;
				
			case Zone_SpawnerData.GROUP_TYPE.GROUP_TYPE_NAMED:
				SetColor(ref m_MaterialColor, 3, 253, 251);
				break;
				
			case Zone_SpawnerData.GROUP_TYPE.GROUP_TYPE_BOSS:
				SetColor(ref m_MaterialColor, 3, 97, 253);
				break;
				
			// Group types not listed here fall back to white, the same as GROUP_TYPE_NOT_USE.
			default:
				SetColor(ref m_MaterialColor, 255, 255, 255);
				break;
			}
			
			// renderer.material gives this renderer its own material instance, so other objects
			// that share the material keep their color.
			if (gameObject.renderer != null)
			{
				if (gameObject.renderer.material != null)
				{
					gameObject.renderer.material.color = m_MaterialColor;
				}
			}
		}
	}
	
}
