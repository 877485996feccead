/*
 * Gives other code one lookup point for an object's RuntimeObjectData and MirrorObject and owns
 * two child containers that hold the effects and bullets attached to the object. Awake creates the
 * containers and hands them to RuntimeObjectData, and SetTObject binds game data through that same
 * component. On destroy, the attached effects and bullets are moved under their manager objects
 * and unlinked, so they outlive this object, and then the runtime data is released.
 */
using UnityEngine;

public class ObjectInfo : MonoBehaviour
{
	private RuntimeObjectData	m_RuntimeObjectData= null;
	private MirrorObject		m_MirrorObject= null;
	private GameObject			m_EffectData= null;
	private GameObject			m_BulletData= null;

	private ObjectTypes m_eObjectType = ObjectTypes.eNone;
	
	[SerializeField] private long		m_SerialNumber= -1;
	[SerializeField] private int		m_iObjectID= -1;
	[SerializeField] private string	m_ObjectName= string.Empty;
	
	public ObjectTypes objectType
	{
		set
		{
			m_eObjectType = value;			
		}
		
		get
		{
			return m_eObjectType;
		}
	}
	
	public long SerialNumber
	{
		set
		{
			m_SerialNumber = value;
		}
		get
		{
			return m_SerialNumber;
		}
	}
	
	public int objectID
	{
		set
		{
			m_iObjectID = value;
		}
		get	
		{
			return m_iObjectID;
		}
	}
	
	public string objectName
	{
		set
		{
			m_ObjectName = value;
		}
		get
		{
			return m_ObjectName;
		}
	}
	
	public Vector3 position
	{ 
		get 
		{ 
			return gameObject.transform.position; 
		} 
	}
	
	public Quaternion rotation
	{ 
		get 
		{ 
			return gameObject.transform.rotation; 
		} 
	}
	
	public RuntimeObjectData runtimeObjectData
	{
		get
		{
			// Looked up lazily, so callers still get the component if it was added after Awake.
			if( null == m_RuntimeObjectData )
			{
				m_RuntimeObjectData = gameObject.GetComponent<RuntimeObjectData>();
			}
			
			return m_RuntimeObjectData;
		}
	}
	
	/// <summary>
	/// Cached only by Initialize; null before that runs or when no child has a MirrorObject.
	/// </summary>
	public MirrorObject mirrorObject	
	{
	    get 
		{
	       return m_MirrorObject; 
		} 
	}
	
	public GameObject EffectData
	{ 
		get 
		{ 
			return m_EffectData; 
		} 
	}
	
	public GameObject BulletData
	{ 
		get 
		{ 
			return m_BulletData; 
		} 
	}
	
	void Awake()
	{
		Initialize();
		
        // The containers sit at the object's origin with identity rotation and unit scale, so
        // their children keep poses relative to the object.
        m_EffectData = new GameObject();
        m_EffectData.name = "LinkedEffectList";
        m_EffectData.transform.parent = gameObject.transform;
        m_EffectData.transform.localPosition = Vector3.zero;
        m_EffectData.transform.localScale = Vector3.one;
        m_EffectData.transform.localRotation = Quaternion.identity;

        m_BulletData = new GameObject();
        m_BulletData.name = "LinkedBulletList";
        m_BulletData.transform.parent = gameObject.transform;
        m_BulletData.transform.localPosition = Vector3.zero;
        m_BulletData.transform.localScale = Vector3.one;
        m_BulletData.transform.localRotation = Quaternion.identity;
		
		// If RuntimeObjectData is not on the object at Awake, the containers are created but never
		// linked to it.
		if (m_RuntimeObjectData != null)
        {
			m_RuntimeObjectData.m_LinkedEffectList = m_EffectData;
	        m_RuntimeObjectData.m_LinkedBulletList = m_BulletData;    	
        }
	}		
	
	public void Initialize()
	{
		if( null == m_RuntimeObjectData )
		{
			m_RuntimeObjectData = gameObject.GetComponent<RuntimeObjectData>();
		}
			
		if( null == m_MirrorObject )
		{
			m_MirrorObject = gameObject.GetComponentInChildren<MirrorObject>();
		}
	}
	
	public void SetTObject(TObject gameCharacter)
	{	
		if( null == gameCharacter )
		{
			Debug.LogError("null == tObject");
			return;
		}
		
		Initialize();
		
		if( null == m_RuntimeObjectData )
		{
			Debug.LogError("null == runtimeObjectDatas");
			return;
		}
		
		m_RuntimeObjectData.SetTObject(gameCharacter);
		
		// The prefab name from the game data becomes the object's name here.
		objectName = gameCharacter.GetPrefabName();
	}
	
	public static ObjectInfo GetObjectInfo(GameObject t)
	{
		if( null == t )
		{
			return null;
		}
		
		return t.GetComponent<ObjectInfo>();	
	}	
	
	private void Release()
	{
		if( m_RuntimeObjectData != null )
		{
			// The component's own Release runs first; the cached references are then cleared, so a
			// later call skips it.
			m_RuntimeObjectData.Release( );	
		}

		m_RuntimeObjectData = null;
		m_MirrorObject = null;
	}
	
	void OnDestroy()
	{
		ReleaseLinkObject();
		Release();		
	}

	public void ReleaseLinkObject()
	{
		if(m_EffectData != null && EffectProcessManager.instance != null)
		{
			//linked effect 관련...
			for(int i = m_EffectData.transform.GetChildCount() - 1; i >= 0; i--)
			{
				Transform child = m_EffectData.transform.GetChild(i);
				child.parent = EffectProcessManager.instance.gameObject.transform;
				
				EffectPackage effectpackage = child.gameObject.GetComponent<EffectPackage>();
				if(effectpackage != null)
				{
					// Both branches stop looping and unlink the runtime data; only effects with
					// m_nLinkedDelete 1 are also flagged for deletion.
					if(effectpackage.m_nLinkedDelete == 1)
					{
						effectpackage.bDeleteFlag = true;
						//루핑 해제.
						effectpackage.UsingLoop = false;
						effectpackage.SetParentRuntimeObjectData(null);
					}
					else
					{
						//루핑 해제.
						effectpackage.UsingLoop = false;
						effectpackage.SetParentRuntimeObjectData(null);
					}
				}
			}
		}
		
		if(m_BulletData != null && CharacterBulletManager.instance != null)
		{
			for(int i = m_BulletData.transform.GetChildCount() - 1; i >= 0; i--)
			{
				Transform child = m_BulletData.transform.GetChild(i);
				child.parent = CharacterBulletManager.instance.gameObject.transform;
				
				CharacterBulletProcess bullet = child.gameObject.GetComponent<CharacterBulletProcess>();
				if(bullet != null)
				{
					// The bullet stays alive under the manager but no longer refers to this
					// object's runtime data.
					bullet.m_ROData = null;
				}
			}
		}		
	}
	
	private void OnApplicationQuit()
	{
		// Whichever of this and OnDestroy runs second finds the references cleared and does not
		// release the runtime data again.
		Release();
	}
	
}
