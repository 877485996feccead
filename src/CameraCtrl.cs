using UnityEngine;

/// <summary>
/// Registers itself with CameraMgr under its serialized name when it starts.
/// </summary>
public class CameraCtrl : MonoBehaviour
{
	// Scroll axes, used as indexes of CameraScrolling's two blocked flags.
	public enum DIRECTION
	{
		NORTH_SOUTH = 0,
		EAST_WEST = 1,
	}

	public GameObject m_SoundObject;

	[SerializeField]
	private string m_CameraName = string.Empty;

	public string cameraName
	{
		get
		{
			return this.m_CameraName;
		}
	}

	/// <summary>
	/// CameraMgr.AddCamera uses Dictionary.Add, so two cameras with the same name throw on the
	/// second.
	/// </summary>
	private void Start()
	{
		CameraMgr.instance.AddCamera(this);
	}
}
