using UnityEngine;

/// <summary>
/// Finds the attach points (dummy nodes) of a model. Each point is a transform in the model's
/// hierarchy named after its eAttachPointType member.
/// </summary>
public class AttachPointManager : Singleton<AttachPointManager>
{
	public enum eAttachPointType
	{
		None = 0,
		Root,
		Dummy_Effect,
		Dummy_Catch,
		Dummy_Head,
		Dummy_Pelvis,
		Dummy_Left_Shoulder,
		Dummy_Right_Shoulder,
		Dummy_Left_Hand,
		Dummy_Right_Hand,
		Dummy_Left_Foot,
		Dummy_Right_Foot,
		Weapon_L,
		Weapon_R,
		Weapon_R_End01,
		Dummy_Weapon_End,
	}

	/// <summary>
	/// Returns the first transform below root (depth first) named after type, or null when root is
	/// null, type is None, or the model has no such point.
	/// </summary>
	public Transform GetAttachPointTransform(Transform root, eAttachPointType type)
	{
		if (root == null || type == eAttachPointType.None)
			return null;

		return FindChild(root, type.ToString());
	}

	private Transform FindChild(Transform parent, string name)
	{
		for (int i = 0; i < parent.childCount; ++i)
		{
			Transform child = parent.GetChild(i);
			if (child.name == name)
				return child;

			Transform found = FindChild(child, name);
			if (found != null)
				return found;
		}
		return null;
	}
}
