/*
 * Each LateUpdate flips only the sign of the local x scale, keeping it negative while m_Direction
 * is eLeft and positive for any other value.
 */
using UnityEngine;

public class Mirroring : MonoBehaviour
{
	public LookDirections m_Direction = LookDirections.eRight;
	void LateUpdate()
	{
		Vector3 modifiedScale = transform.localScale;

		if (m_Direction == LookDirections.eLeft)
		{
			if (modifiedScale.x > 0)
			{
				modifiedScale.x *= -1;
				transform.localScale = modifiedScale;
			}
		}
		else
		{
			if (transform.localScale.x < 0)
			{
				modifiedScale.x *= -1;
				transform.localScale = modifiedScale;
			}
		}
	}
}
