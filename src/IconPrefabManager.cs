/*
 * Looks up icon GameObjects and their UIAtlas components by name in the inherited m_Shapes
 * collection, reached through one shared instance that is found in the scene or created on first
 * use.
 */
using UnityEngine;

public class IconPrefabManager : PrefabMgrBase
{
	static IconPrefabManager s_instance = null;
	
	public static IconPrefabManager instance
	{
		get
		{
			if(null == s_instance)
			{
				// Searches the scene first and only creates a new GameObject carrying this
				// component when none exists.
				s_instance = FindObjectOfType(typeof(IconPrefabManager)) as IconPrefabManager;
				
				if(null == s_instance)
				{
					Debug.LogError("IconPrefabManager");
					GameObject obj = new GameObject();
					obj.name = "IconPrefabManager";
					s_instance = obj.AddComponent(typeof(IconPrefabManager)) as IconPrefabManager;
				}
			}

			return s_instance;
		}
	}

	public void Awake()
	{
		if( null == s_instance)
		{
			s_instance = this;
		}		
	}
	
	public GameObject GetIconPrefabObject(string IconPrefabName)
	{
		int 	size = GetObjectFileIndexFromIconName( IconPrefabName );
		
		if( -1 != size )	return m_Shapes[size];        
		return  null;
	}
	
	protected  int	GetObjectFileIndexFromIconName( string name)
	{
		int cnt = 0;
		
		foreach(GameObject shape in m_Shapes)
		{
			// Returns the first match, so duplicate names resolve to the earliest entry; -1 means
			// no match.
			if(shape.name.Equals(name))	return cnt;
			cnt++;
		}
		return -1;
	}	
	
	public UIAtlas	GetAtlasByName(string atlasName, string spriteName)
	{
		if(string.IsNullOrEmpty(atlasName) || string.IsNullOrEmpty(spriteName))
			return null;
		foreach(GameObject shape in m_Shapes)
		{	
			// A name match whose atlas lacks the sprite keeps scanning later shapes, but a name
			// match with no UIAtlas ends the search with null.
			if(shape.name == atlasName)
			{
				UIAtlas tempAtlas = shape.GetComponent(typeof(UIAtlas)) as UIAtlas;
				if(tempAtlas != null)
				{
					if(tempAtlas.GetSprite(spriteName) != null)
						return tempAtlas;
				}else{
					Util.DebugLog("Not found UIAtlas :"+atlasName);
					return null;
				}
			}
		}

		return null;
	}
	

	void OnApplicationQuit()
	{ 
		base.OnApplicationQuit();

		s_instance = null;
	}
	
}
