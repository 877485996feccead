/*
 * Spawns effect packages at random marker transforms inside a map object on a repeating timer, and
 * removes effects that have flagged themselves for deletion. Init takes the instantiated map,
 * collects the child transforms whose names match m_DummyNameList, and schedules
 * RandomCreateMapEffect. Each round asks EffectPrefabMgr to create effects at distinct markers.
 * CreateCallbackFunc files every created object into EffectList under a running counter. Later
 * rounds destroy the listed effects whose EffectPackage has bDeleteFlag set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MapEffectSystem : MonoBehaviour
{
	public List<Transform>	m_DummyList = new List<Transform>();
	public List<string>		m_DummyNameList = new List<string>();

	private List<int>		m_CreateList = new List<int>();

	public int				m_CreateRandomCount;
	public float			m_RespawnTime;
	private float			m_PlayTime;
	
	private PrefabInfo		m_PrefabInfo = new PrefabInfo();
	
	public string			m_EffectPackageName = string.Empty;	// Inspector 에서 설정한 인게임 이펙트 패키지 이름.

	/// <summary>
	/// Created effects keyed by the nEffectCount value at creation time, so keys never repeat
	/// within one component's lifetime.
	/// </summary>
	private Dictionary<int, GameObject> 
							EffectList = new Dictionary<int, GameObject>();
	private List<int>		DeleteList = new List<int>();
	private int				nEffectCount;


	void OnDestroy()
	{
		m_DummyList.Clear();
		m_DummyList = null;

		m_CreateList.Clear();
		m_CreateList = null;

		m_DummyNameList.Clear();
		m_DummyNameList = null;

		m_PrefabInfo	= null;
	}

	/// <summary>
	/// Start()에 구현하는 것은 m_EffectPackage에 값을 넣어주기 전에 MapEffectSystem 이 실행되므로, 실제 테스트 해보니까 이펙트 프리팹들이 차례차례 뿌려지는 모습으로 실행됬다.
	/// 이는 좋은 코드 작성방법이 아니므로 Init() 메서드에서 초기화 하도록 코드를 변경한다.
	/// </summary>
	void Start()
	{
		if( m_EffectPackageName.Length <= Define_ContentSystem.ConstDefine.ZERO)
		{
			Debug.LogError( "m_EffectPackage == null" );
		}
		nEffectCount = Define_ContentSystem.ConstDefine.ZERO;
		DeleteList.Clear();
	}

	/// <summary>
	/// Returns without scheduling anything if the map object is null, the package name is empty,
	/// the spawn count is zero or the name list is empty. Otherwise it rebuilds the marker list and
	/// repeats RandomCreateMapEffect every m_RespawnTime seconds, with no initial delay.
	/// </summary>
	public void Init( GameObject mapObj )
	{
		if( mapObj == null )
		{
			return;
		}

        if (m_EffectPackageName.Length <= Define_ContentSystem.ConstDefine.ZERO)
		{
			return;
		}

		if( m_CreateRandomCount == Define_ContentSystem.ConstDefine.ZERO )
		{
			return;
		}

		if( m_DummyNameList.Count <= Define_ContentSystem.ConstDefine.ZERO)
		{
			return;
		}

		m_DummyList.Clear();
		m_CreateList.Clear();
		m_PlayTime = m_RespawnTime;	// Inspector 에서 설정한 스폰간격.
		
		Transform[] dummyList = mapObj.transform.GetComponentsInChildren<Transform>();
		
		// A transform is added once for each name it matches, so a name listed twice puts the same
		// marker into the list twice.
		foreach( Transform traObj in dummyList )
		{
			foreach( string dummyName in m_DummyNameList )
			{
				if (!traObj.name.Equals(dummyName))
                {
                    continue;
                }
					
				m_DummyList.Add(traObj);
				m_DummyList.TrimExcess();
			}
		}
				
		// InvokeRepeating finds the method by its name string, so renaming RandomCreateMapEffect
		// stops spawning without a compile error.
		InvokeRepeating( "RandomCreateMapEffect", Define_ContentSystem.ConstDefine.ZERO, m_PlayTime );

	}

	private void RandomCreateMapEffect()
	{
		// The int overload of Random.Range excludes its upper bound, so the result lies between
		// ONE and m_CreateRandomCount. If ONE is 1 and the count is 3, it draws 1, 2 or 3; with
		// only two markers the draw is then capped to 2.
		int randomCount	= Random.Range( Define_ContentSystem.ConstDefine.ONE, m_CreateRandomCount + Define_ContentSystem.ConstDefine.ONE );
		int dummyCount	= m_DummyList.Count;

		if( randomCount > dummyCount )
		{
			randomCount = dummyCount;
		}

		int index = Define_ContentSystem.ConstDefine.ZERO;

		m_CreateList.Clear();

		for( int i = Define_ContentSystem.ConstDefine.ZERO; i < randomCount; ++i )
		{
			// Because randomCount never exceeds dummyCount, an unused index always remains and the
			// retry loop can finish. With no markers, randomCount is 0 and nothing is created.
			index = Random.Range( Define_ContentSystem.ConstDefine.ZERO, dummyCount );

			// 한번 생성한 위치는 다시 생성하지 않는다.
			while( m_CreateList.Contains(index) )
			{
				index = Random.Range( Define_ContentSystem.ConstDefine.ZERO, dummyCount );
			}

			m_PrefabInfo.position		= m_DummyList[index].position;
			m_PrefabInfo.shapeName		= m_EffectPackageName;
			m_PrefabInfo.parent			= m_DummyList[index].gameObject;
			// The created object comes back through CreateCallbackFunc, which puts it into
			// EffectList for later deletion checks.
			m_PrefabInfo.callback		= CreateCallbackFunc;

			EffectPrefabMgr.instance.CreateObject( m_PrefabInfo );

			m_CreateList.Add( index );
		}

		// 이펙트가 재생 되야하는 시간을 입력.
		m_PlayTime = m_RespawnTime;


		// 생성됬던 이펙트 삭제
		foreach( KeyValuePair<int, GameObject> effect in EffectList )
		{
			
			if( effect.Value != null )
			{
				EffectPackage package = effect.Value.GetComponent<EffectPackage>();
				if (package != null)
				{
					if (package.bDeleteFlag)
					{
					    Destroy(package.gameObject);
					    DeleteList.Add(effect.Key);
					}
				}
			}
			
		}

		// Keys are removed only after the enumeration above, because removing from a Dictionary
		// while enumerating it throws.
		foreach( int nKey in DeleteList )
		{
			EffectList.Remove( nKey);
		}

		DeleteList.Clear();
    }

	private void CreateCallbackFunc( GameObject obj, ArrayList addData )
	{

		if( obj == null )
		{
			return;
		}

		// The counter is raised before the Add, so the first effect gets key 1 when ZERO is 0, and
		// Add never meets a duplicate key.
		++nEffectCount;
		EffectList.Add ( nEffectCount , obj );
		
	}
}
