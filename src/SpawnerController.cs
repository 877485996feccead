/*
 * Edit-time helper attached to a Spawner. It shows a preview model of the target mob and keeps the
 * spawner at a chosen height above the object named "Ground". Move and SetHeight change the
 * position and then call CheckHeight, which measures the distance to the ground with a downward
 * ray from y 1000. It then shifts y until that distance equals m_fHeight.
 */
using UnityEngine;

public class SpawnerController : MonoBehaviour
{
	private Spawner			m_pSpawner			= null;
	private GameObject		m_pDummyObject		= null;

	/// <summary>
	/// The target height above the ground. SetHeight adds to it, and SyncSpawnerPos overwrites it
	/// with the measured value.
	/// </summary>
	public float 			m_fHeight			= 0.0f;

	public MOB_TYPE_DEF		m_iMobType			= MOB_TYPE_DEF.MOB_TYPE_NONE;

	private void Start()
	{
		m_pSpawner				= gameObject.GetComponent(typeof(Spawner)) as Spawner;
		// A spawner being edited is forced to spawn exactly one object.
		m_pSpawner.int_ZoneSpawnCount = 1;
	}

	/// <summary>
	/// Replaces any existing preview with a copy of the registered template for the target mob,
	/// parented to this spawner. The spawner takes the mob's prefab name only if it has none yet.
	/// </summary>
	public void CreateDummyObject()
	{
		if(m_pSpawner == null)	return;

		Mob_BaseData templateMob = Mob_BaseDataManager.instance.GetTemplateData(m_pSpawner.int_TargetTID);
		if(templateMob == null)	
		{
			Util.DebugLog("Mob_BaseData null......");
			return;
		}

		if(m_pDummyObject != null)	DeleteDummyObject();

		//dictionary - spawner scene
		GameObject go = SpawnerBatchDataMgr.instance.GetNPCPack(templateMob.int_MobTID);
		if(go == null)
		{
			Util.DebugLog("Not found GameObject : " + templateMob.int_MobTID);

			return;
		}

		GameObject createObj		= (GameObject)Instantiate(go, this.transform.position, Quaternion.identity);
		createObj.name				= templateMob.int_MobTID.ToString() + "_" + templateMob.text_MeshName;
		createObj.transform.parent	= this.gameObject.transform;
		createObj.transform.position= this.gameObject.transform.position;

		if(string.IsNullOrEmpty(m_pSpawner.text_SpawnerPrefabName))
		{
			m_pSpawner.text_SpawnerPrefabName	= templateMob.text_MobPrefabName;
		}

		m_iMobType					= templateMob.int_MobType;

		m_pDummyObject				= createObj;
	}

	public void DeleteDummyObject()
	{
		if(m_pDummyObject == null)	return;

		m_iMobType					= MOB_TYPE_DEF.MOB_TYPE_NONE;

		Destroy(m_pDummyObject);
	}

	/// <summary>
	/// Returns the distance from the first "Ground" hit to the spawner, negated when the spawner is
	/// below that point. For example, a spawner at y 5 over ground at y 2 gives 3, and one at y 1
	/// gives -1. With no Ground hit it returns 0.
	/// </summary>
	public float GetDistancefromGround()
	{
		Vector3 pos = transform.position;
		pos.y = 1000.0f;

		float distance = 0.0f;

		RaycastHit[] hitinfo = Physics.RaycastAll(pos, -transform.up);
		foreach(RaycastHit hit in hitinfo)
		{
			if(hit.transform.name == "Ground")
			{
				distance = Vector3.Distance(hit.point, transform.position);

				if(transform.position.y < hit.point.y)	distance *= -1.0f;

				break;
			}
		}

		return distance;
	}

	/// <summary>
	/// pos.y moves the spawner along world z, not y; the height is then corrected against the
	/// ground below the new point.
	/// </summary>
	public void Move(Vector3 pos)
	{
		Vector3 vec3Current = this.transform.position;
		vec3Current.x += pos.x;
		vec3Current.z += pos.y;

		this.transform.position = vec3Current;

		//update height & position
		CheckHeight();
	}

	private void CheckHeight()
	{
		float height = GetDistancefromGround();
		if(m_fHeight == height)	return;

		Vector3 vec3Current = this.transform.position;
		// For example, with a target of 2 and a measured distance of 3, y drops by 1.
		vec3Current.y		+= m_fHeight - height;
		this.transform.position	= vec3Current;

		Util.DebugLog(Util.GetGroundHeight(this.transform.position).ToString());
	}

	public void SetHeight(float height)
	{
		m_fHeight			+= height;

		CheckHeight();
	}

	/// <summary>
	/// Moves the spawner to the foot of the preview's CharacterController and takes the resulting
	/// ground distance as the new target. For example, a controller at y 10 with center y 1 and
	/// height 2 gives y 10. This needs CreateDummyObject to have run, because the preview object is
	/// read directly.
	/// </summary>
	public void SyncSpawnerPos()
	{
		CharacterController controller	= m_pDummyObject.GetComponent(typeof(CharacterController)) as CharacterController;
		if(controller == null)	return;

		Vector3 vec3Position	= controller.transform.position;
		vec3Position.y			+= controller.center.y - controller.height * 0.5f;

		this.transform.position	= vec3Position;

		m_fHeight				= GetDistancefromGround();
	}
}
