/*
 * An in-game editor for placing spawners, driven each frame by mouse input while LeftShift is
 * held. A left click on the Ground layer creates a Spawner at the hit point and saves it to the
 * current zone's table. It also attaches a SpawnerMark child and a SpawnerController. A right
 * click picks a character or NPC and drags its parent, through SpawnerController, until the button
 * is released. A middle click on a mark deletes the spawner's row and destroys the spawner. Scene
 * gizmos outline the MapCollision boxes, each of which can be toggled by name.
 */
using System;
using System.Collections;

using UnityEngine;

public class SpawnerBatch : MonoBehaviour
{
	public bool			DebugMessage					= false;

	/// <summary>
	/// The marker prefab. Each copy is renamed to this prefab's name, which is how the middle-click
	/// delete recognises a hit collider as a mark.
	/// </summary>
	public	GameObject	m_SpawnerMark					= null;
	public	GameObject	m_Spawner						= null;

	/// <summary>
	/// The object being dragged with the right mouse button. CheckKeyUp clears it when that button
	/// is released.
	/// </summary>
	private GameObject	m_objSelect						= null;

	/// <summary>
	/// The mouse position from the last frame. CheckMove turns the difference from the current
	/// position into a world-space drag.
	/// </summary>
	private Vector3		m_vec3MousePos					= Vector3.zero;

	public bool			m_DrawWireCubeMapCollision		= true;
	private GameObject	m_objMapcollision				= null;

	public bool			m_bBack				= true;
	public bool			m_bBottom			= true;
	public bool			m_bFront			= true;
	public bool			m_bGround			= true;
	public bool			m_bLeft				= true;
	public bool			m_bRight			= true;
	public bool			m_bTop				= true;

	#region SINGLETON
	private static SpawnerBatch s_instance = null;
	/// <summary>
	/// Returns the cached instance. If there is none, it searches the scene, and as a last resort
	/// it creates a new object named SpawnerBatch and logs an error.
	/// </summary>
	public static SpawnerBatch instance
	{
		get
		{
			if(null == s_instance)
			{
				s_instance = FindObjectOfType(typeof(SpawnerBatch)) as SpawnerBatch;
				if(null == s_instance)
				{
					GameObject go			= new GameObject();
					go.name = "SpawnerBatch";
					s_instance			= go.AddComponent(typeof(SpawnerBatch)) as SpawnerBatch;

					Debug.LogError("SpawnerBatch");
				}
			}

			return s_instance;
		}
	}
	#endregion
	
	private void Awake()
	{
		if(DebugMessage == true)	Util.DebugLog(gameObject.name + "Awake");
		
		// The first instance to wake becomes the singleton and persists across scene loads. A
		// later duplicate destroys only its own component.
		if(null == s_instance)
		{
			DontDestroyOnLoad(this);

			s_instance = this;
		}
		else if(s_instance != this)
		{
			Destroy(this);
		}
	}
	private void Start()
	{
		TemplateControlManager.instance.LoadAllTemplate();
	}
	public void OnApplicationQuit()
	{
		m_SpawnerMark	= null;
		m_Spawner		= null;
		s_instance		= null;
	}


	private void OnEnable()
	{
		if(DebugMessage == true)	Util.DebugLog("[OnEnable] SpawnerBatch");

		if(DebugMessage == true)	Util.DebugLog("]OnEnable[ SpawnerBatch");
	}

	private void OnDisable()
	{
		if(DebugMessage == true)	Util.DebugLog("[OnDisable] SpawnerBatch");

		if(DebugMessage == true)	Util.DebugLog("]OnDisable[ SpawnerBatch");
	}

	/// <summary>
	/// The order matters: a press can start a drag, the same frame's movement is applied, and then
	/// a release ends it.
	/// </summary>
	private void Update()
	{
		CheckKeyDown();

		CheckMove();

		CheckKeyUp();
	}

	/// <summary>
	/// Picks are only tested with LeftShift held, and each branch returns so that one press does
	/// one action. The ray starts from the mouse's screen position with z set to 0.
	/// </summary>
	private void CheckKeyDown()
	{
		if(Input.anyKeyDown == false)	return;

		if(null == m_SpawnerMark)
		{
			Debug.LogError("m_SpawnerMark == null");
			return;
		}

		if(null == m_Spawner)
		{
			Debug.LogError("m_Spawner == null");
			return;
		}

		Vector3 vMair = Vector3.zero;
		vMair.x = Input.mousePosition.x;
		vMair.y = Input.mousePosition.y;
		vMair.z = 0;

		int layer				= 0;
		RaycastHit hitInfo;
		hitInfo					= new RaycastHit();

		// Both prefab references must be set before this point; otherwise every key press logs an
		// error, even without LeftShift.
		if(Input.GetKey(KeyCode.LeftShift) == false)	return;

		//get query
		if(Input.GetMouseButtonDown(0) == true)
		{
			layer				+= 1 << LayerMask.NameToLayer("Ground");

			if(Picking.Test(out hitInfo, layer, vMair, MessageGenerator.instance.PickingCameraName) == false)
			{
				Util.DebugLog("Failed");
				return;
			}

			Vector3 vec3Temp = hitInfo.point;
			// Snaps the point down to a 0.01 grid by scaling, flooring and scaling back. For
			// example, x 3.14159 becomes 314.159, then 314, then 3.14. Because of the floor,
			// -1.234 becomes -1.24.
			vec3Temp *= 100.0f;
			vec3Temp.x = Mathf.Floor(vec3Temp.x);
			vec3Temp.y = Mathf.Floor(vec3Temp.y);
			vec3Temp.z = Mathf.Floor(vec3Temp.z);
			vec3Temp *= 0.01f;

			GameObject go		= (GameObject)Instantiate(m_Spawner, vec3Temp, Quaternion.identity);
			go.name				= ((GameObject)m_Spawner).name;

			Spawner spawner		= go.GetComponent<Spawner>();
			if(spawner != null)
			{
				spawner.int_ZoneTID	= MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneTID;
				// The new spawner takes the current zone's TID and is saved at once to the table
				// named by the initial file name followed by that TID.
				spawner.DBImport(Zone_SpawnerDataManager.instance.initialFileName + spawner.int_ZoneTID);
			}

			// Lifting the mark by half its scaled height makes it sit on the ground instead of
			// half inside it.
			vec3Temp.y			+= m_SpawnerMark.transform.lossyScale.y * 0.5f;
			GameObject go2		= (GameObject)Instantiate(m_SpawnerMark, vec3Temp, Quaternion.identity);
			go2.name			= ((GameObject)m_SpawnerMark).name;
			go2.transform.parent	= go.transform;

			SpawnerMark spawnerMark		= go2.GetComponent<SpawnerMark>();
			if(spawnerMark != null)	spawnerMark.SetParentGameObject(go);

			go.AddComponent(typeof(SpawnerController));

			return;
		}

		//move query
		if(Input.GetMouseButtonDown(1) == true)
		{
			layer				+= 1 << LayerMask.NameToLayer("Character");

			if(Picking.Test(out hitInfo, layer, vMair, MessageGenerator.instance.PickingCameraName) == false)
			{
				// The mask keeps the Character bit, so the retry tests characters and NPCs
				// together.
				layer				+= 1 << LayerMask.NameToLayer("NPC");
				if(Picking.Test(out hitInfo, layer, vMair, MessageGenerator.instance.PickingCameraName) == false)
				{
					Util.DebugLog("Failed");
					return;
				}
			}

			// Dragging moves the hit object's parent, which is expected to be the spawner carrying
			// a SpawnerController. A hit without a parent is ignored.
			if(hitInfo.transform.parent == null)	return;

			m_objSelect			= hitInfo.transform.parent.gameObject;
			m_vec3MousePos		= Input.mousePosition;
			return;
		}

		//remove query
		if(Input.GetMouseButtonDown(2) == true)
		{
			layer				+= 1 << LayerMask.NameToLayer("Character");

			if(Picking.Test(out hitInfo, layer, vMair, MessageGenerator.instance.PickingCameraName) == false)
			{
				layer				+= 1 << LayerMask.NameToLayer("NPC");
				if(Picking.Test(out hitInfo, layer, vMair, MessageGenerator.instance.PickingCameraName) == false)
				{
					Util.DebugLog("Failed");
					return;
				}
			}

			Util.DebugLog(hitInfo.collider.name);
			if(hitInfo.collider.name.Equals(m_SpawnerMark.name) == true &&
				hitInfo.collider.transform.parent != null)
			{
				// These stay at -1 if the parent has no Spawner, and in that case the delete is
				// still issued with -1 keys.
				int spawnerTID			= -1;
				int zoneTID				= -1;
				Spawner spawner			= hitInfo.collider.transform.parent.gameObject.GetComponent<Spawner>();
				if(spawner != null)
				{
					spawnerTID			= spawner.int_SpawnerTID;
					zoneTID				= spawner.int_ZoneTID;
				}

				ArrayList		array = new ArrayList();
				array.Add("int_ZoneTID");
				array.Add("int_SpawnerTID");

				ArrayList		array_val = new ArrayList();
				array_val.Add(zoneTID);
				array_val.Add(spawnerTID);

				Zone_SpawnerDataManager.instance.DeleteSpecific_INT(zoneTID, array, array_val);

				// The database is closed after the delete, before the spawner object is destroyed.
				TemplateDataManager.instance.SQLITEHANDLER.CloseDB();

				DestroyImmediate(hitInfo.collider.transform.parent.gameObject);
			}
			return;
		}
	}

	/// <summary>
	/// Converts the old and new mouse positions to world points through the main camera and uses
	/// their difference. With LeftControl held, the y difference changes the height. Otherwise the
	/// difference is passed to Move with y negated, and Move applies that y to the world z axis.
	/// </summary>
	private void CheckMove()
	{
		if(m_objSelect == null)	return;

		SpawnerController spawnerControllerObj	= m_objSelect.GetComponent(typeof(SpawnerController)) as SpawnerController;
		if(spawnerControllerObj == null)	return;

		if(m_vec3MousePos == Input.mousePosition)	return;

		Vector3 vecSrc						= Camera.mainCamera.ScreenToWorldPoint(m_vec3MousePos);
		Vector3 vecDes						= Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition);

		Vector3 vecResult					= vecDes - vecSrc;
		if (Input.GetKey(KeyCode.LeftControl))
		{
			spawnerControllerObj.SetHeight(vecResult.y);
		}
		else
		{
			vecResult.y *= -1;
			spawnerControllerObj.Move(vecResult);
		}

		m_vec3MousePos						= Input.mousePosition;
	}

	private void CheckKeyUp()
	{
		if(null == m_objSelect)	return;

		if(Input.GetMouseButtonUp(1) == true)
		{
			m_objSelect = null;
		}
	}

	/// <summary>
	/// Gives an existing spawner the same editing helpers as a newly placed one. It adds a mark
	/// child and a SpawnerController only when each is missing, so repeated calls add nothing more.
	/// </summary>
	public void AddSpawnerPref(Spawner spawner)
	{
		if(spawner == null)		return;
		if(m_SpawnerMark == null)		return;

		if(spawner.transform.FindChild(((GameObject)m_SpawnerMark).name) == null)
		{
			GameObject go2		= (GameObject)Instantiate(m_SpawnerMark, spawner.transform.position, Quaternion.identity);
			go2.name			= ((GameObject)m_SpawnerMark).name;
			go2.transform.parent	= spawner.transform;

			SpawnerMark spawnerMark		= go2.GetComponent<SpawnerMark>();
			if(spawnerMark != null)	spawnerMark.SetParentGameObject(spawner.gameObject);
		}

		if(spawner.GetComponent(typeof(SpawnerController)) == null)
		{
			spawner.gameObject.AddComponent(typeof(SpawnerController));
		}
	}

	private void ConnectMapCollision()
	{
		m_objMapcollision			= GameObject.FindGameObjectWithTag("MapCollision");
		
		if(null == m_objMapcollision)		return;
	}

	private void OnDrawGizmos()
	{
		// The first gizmo pass with no cached MapCollision object only looks it up, so the boxes
		// are drawn from the next pass on.
		if(m_DrawWireCubeMapCollision == true)
		{
			if(m_objMapcollision == null)
			{
				ConnectMapCollision();
				return;
			}

			Gizmos.color		= Color.yellow;

			BoxCollider[] boxObjects	= m_objMapcollision.GetComponentsInChildren<BoxCollider>();
			foreach(BoxCollider box in boxObjects)
			{
				// A box whose name matches a case is drawn only while its toggle is true. Boxes
				// with any other name are always drawn. Inside this switch, continue skips to the
				// next box.
				switch(box.name)
				{
				case "Back":
					if(m_bBack == false)
						continue;
					break;
				case "Bottom":
					if(m_bBottom == false)
						continue;
					break;
				case "front":
					if(m_bFront == false)
						continue;
					break;
				case "Ground":
					if(m_bGround == false)
						continue;
					break;
				case "Left":
					if(m_bLeft == false)
						continue;
					break;
				case "Right":
					if(m_bRight == false)
						continue;
					break;
				case "Top":
					if(m_bTop == false)
						continue;
					break;
				default:
					break;
				}

				// Drawing in the box's local space lets the wire cube follow its position,
				// rotation and scale.
				Gizmos.matrix	= box.transform.localToWorldMatrix;
				Gizmos.DrawWireCube(box.center, box.size);
			}
		}
	}
}
