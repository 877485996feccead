/*
 * Keeps one scene-wide camera manager. It is a singleton that is found or created on first use, it
 * keeps named CameraCtrl components in a dictionary, and it shakes three child cameras. Set_Shake
 * and SetCriticalShake only arm a shake by setting EarthQuake, the extent and the duration. Update
 * then records the cameras' base positions on the first shaking frame, moves them by a fresh
 * random offset each frame, and puts them back when the time runs out. Start must find children
 * named Default Camera, Main Camera and Map Camera, because Update indexes all three.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CameraMgr : MonoBehaviour
{
	public bool DebugMessage;

	public ITweenShake m_ITweenShake;

	public bool EarthQuake;

	public Vector3[] Bk_Position;

	public Vector3 EarthQuake_Max;

	public float X_Add;

	public float Y_Add;

	public float Z_Add;

	public float Time_Bk = -1f;

	public float Continue_Time = 0.5f;

	public Vector3 m_CriticalShake = new Vector3(0.15f, 0.15f, 0f);

	public float m_CriticalShakeTime = 0.2f;

	private Transform[] Get_Child_Camera;

	private Dictionary<string, CameraCtrl> m_CameraMap = new Dictionary<string, CameraCtrl>();

	private static CameraMgr s_instance = null;

	public static CameraMgr instance
	{
		get
		{
			if (null == CameraMgr.s_instance)
			{
				// Falls back to the first CameraMgr in the scene, then to a new GameObject
				// carrying one, so callers such as CameraCtrl.Start get an instance even before
				// this Awake has run.
				CameraMgr.s_instance = (UnityEngine.Object.FindObjectOfType(typeof(CameraMgr)) as CameraMgr);
				if (null == CameraMgr.s_instance)
				{
					UnityEngine.Debug.LogError("CameraMgr");
					GameObject gameObject = new GameObject();
					gameObject.name = "CameraMgrContainer";
					CameraMgr.s_instance = (gameObject.AddComponent(typeof(CameraMgr)) as CameraMgr);
				}
			}
			return CameraMgr.s_instance;
		}
	}

	private void OnApplicationQuit()
	{
		if (this.DebugMessage)
		{
			Util.DebugLog("[OnApplicationQuit] CameraMgr");
		}
		CameraMgr.s_instance = null;
		this.m_CameraMap.Clear();
		this.m_CameraMap = null;
		this.m_ITweenShake = null;
		if (this.DebugMessage)
		{
			Util.DebugLog("]OnApplicationQuit[ CameraMgr");
		}
	}

	public void Set_Shake(Character_SkillData template)
	{
		// A request that arrives while a shake is running is ignored, so the running shake keeps
		// its extent and duration until it ends.
		if (!this.EarthQuake && template.int_UseShakeCamera > USE_SHAKE_CAMERA.NOT_USE)
		{
			this.EarthQuake = true;
			this.EarthQuake_Max = template.vec_ShakeCamera;
			this.Continue_Time = template.float_ShakeTimeCamera;
		}
	}

	public void SetCriticalShake()
	{
		if (!this.EarthQuake)
		{
			this.EarthQuake = true;
			this.EarthQuake_Max = this.m_CriticalShake;
			this.Continue_Time = this.m_CriticalShakeTime;
		}
	}

	private void Update()
	{
		if (this.EarthQuake)
		{
			if (this.Time_Bk < 0f)
			{
				for (int i = 0; i < 3; i++)
				{
					this.Bk_Position[i] = this.Get_Child_Camera[i].position;
				}
				this.Time_Bk = Time.time;
			}
			for (int j = 0; j < 3; j++)
			{
				// Only x is recomputed from the camera's current position minus last frame's
				// offset, so horizontal moves made elsewhere during a shake carry into the base; y
				// and z stay at the values recorded when the shake began.
				if (this.Bk_Position[j].x != this.Get_Child_Camera[j].position.x - this.X_Add)
				{
					this.Bk_Position[j].x = this.Get_Child_Camera[j].position.x - this.X_Add;
				}
			}
			// Range(0, max) minus max/2 centres the offset on zero: with the critical shake's 0.15
			// on x it falls between -0.075 and 0.075, and an axis whose max is 0, like z there,
			// never moves.
			this.X_Add = UnityEngine.Random.Range(0f, this.EarthQuake_Max.x) - this.EarthQuake_Max.x / 2f;
			this.Y_Add = UnityEngine.Random.Range(0f, this.EarthQuake_Max.y) - this.EarthQuake_Max.y / 2f;
			this.Z_Add = UnityEngine.Random.Range(0f, this.EarthQuake_Max.z) - this.EarthQuake_Max.z / 2f;
			for (int k = 0; k < 3; k++)
			{
				this.Get_Child_Camera[k].position = new Vector3(this.Bk_Position[k].x + this.X_Add, this.Bk_Position[k].y + this.Y_Add, this.Bk_Position[k].z + this.Z_Add);
			}
			// Ends once more than Continue_Time seconds have passed since Time_Bk, for example
			// past 0.2 s for a critical shake; the offsets and extent are zeroed and each camera
			// returns to its base position.
			if (Time.time - this.Time_Bk > this.Continue_Time)
			{
				this.Time_Bk = -1f;
				this.EarthQuake = false;
				this.X_Add = (this.Y_Add = (this.Z_Add = 0f));
				this.EarthQuake_Max = new Vector3(this.X_Add, this.Y_Add, this.Z_Add);
				for (int l = 0; l < 3; l++)
				{
					this.Get_Child_Camera[l].position = this.Bk_Position[l];
				}
			}
		}
	}

	private void Start()
	{
		this.Get_Child_Camera = new Transform[3];
		this.Bk_Position = new Vector3[3];
		this.Get_Child_Camera[0] = base.transform.FindChild("Default Camera");
		this.Get_Child_Camera[1] = base.transform.FindChild("Main Camera");
		this.Get_Child_Camera[2] = base.transform.FindChild("Map Camera");
	}

	private void Awake()
	{
		if (this.DebugMessage)
		{
			Util.DebugLog("[Awake] CameraMgr");
		}
		if (null == CameraMgr.s_instance)
		{
			CameraMgr.s_instance = this;
		}
		if (this.DebugMessage)
		{
			Util.DebugLog("]Awake[ CameraMgr");
		}
		if (this.m_ITweenShake == null)
		{
			this.m_ITweenShake = base.gameObject.GetComponent<ITweenShake>();
		}
		// Caps the application at 30 frames per second, which also sets how often the shake offset
		// is re-rolled.
		Application.targetFrameRate = 30;
	}

	public void AddCamera(CameraCtrl cameraCtrl)
	{
		// Dictionary.Add throws ArgumentException if another CameraCtrl has already registered the
		// same cameraName.
		this.m_CameraMap.Add(cameraCtrl.cameraName, cameraCtrl);
	}

	public void DelCamera(string cameraName)
	{
		if (this.m_CameraMap.ContainsKey(cameraName))
		{
			this.m_CameraMap.Remove(cameraName);
		}
	}

	public CameraCtrl GetCamera(string cameraName)
	{
		if (this.m_CameraMap.ContainsKey(cameraName))
		{
			return this.m_CameraMap[cameraName];
		}
		return null;
	}
}
