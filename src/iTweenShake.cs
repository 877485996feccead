/*
 * Shakes the object's position with iTween.ShakePosition, taking the amount and time from its
 * fields, an ITweenShakeInfo, plain values or a Character_SkillData. Every variant except ShakeIt
 * stores the reset flag and registers OnCompleteShake. OnCompleteShake moves the object back to
 * local zero when that flag is set.
 */
using UnityEngine;

[System.Serializable]
public class ITweenShakeInfo
{
	public Vector3	m_Shake		= Vector3.zero;
	public float	m_ShakeTime	= 0;
	public bool		m_ResetPosition = false;
}

public class ITweenShake : MonoBehaviour
{
	public Vector3 m_Shake = Vector3.zero;
	public float m_ShakeTime = 0;
	public bool m_ResetPosition	= false;

	public void ShakeIt()
	{
		// No oncomplete is registered here, so m_ResetPosition is never applied after this shake.
		iTween.ShakePosition(gameObject, iTween.Hash("amount", m_Shake, "time", m_ShakeTime));
	}

	public void ShakeItEx(ITweenShakeInfo info)
	{
		m_Shake = info.m_Shake;
		m_ShakeTime = info.m_ShakeTime;
		m_ResetPosition	= info.m_ResetPosition;
		iTween.ShakePosition(gameObject, iTween.Hash("amount", info.m_Shake, "time", info.m_ShakeTime, "oncomplete", "OnCompleteShake"));
	}
	public void ShakeItExOfData(Vector3 shakePos , float shakeTime , bool resetPosition)
	{
		m_Shake = shakePos;
		m_ShakeTime = shakeTime;
		m_ResetPosition	= resetPosition;
		iTween.ShakePosition(gameObject, iTween.Hash("amount", m_Shake, "time", m_ShakeTime, "oncomplete", "OnCompleteShake"));
	}
	public void ShakeItExOfCamera(Character_SkillData data , bool resetPosition)
	{
		// A skill with camera shake turned off returns early and keeps the fields from the
		// previous shake.
		if(data.int_UseShakeCamera == USE_SHAKE_CAMERA.NOT_USE)
			return;
		m_Shake = data.vec_ShakeCamera;
		m_ShakeTime = data.float_ShakeTimeCamera;
		m_ResetPosition	= resetPosition;
		iTween.ShakePosition(gameObject, iTween.Hash("amount", m_Shake, "time", m_ShakeTime, "oncomplete", "OnCompleteShake"));
	}
	public void ShakeItExOfTarget(Character_SkillData data , bool resetPosition)
	{
		if(data.int_UseShake == USE_SHAKE.NOT_USE)
			return;
		m_Shake = data.vec_Shake;
		m_ShakeTime = data.float_ShakeTime;
		m_ResetPosition	= resetPosition;
		iTween.ShakePosition(gameObject, iTween.Hash("amount", m_Shake, "time", m_ShakeTime, "oncomplete", "OnCompleteShake"));
	}
	private void OnCompleteShake()
	{
		// Local zero is the parent's origin, so this reset restores the start only when the object
		// began there.
		if(m_ResetPosition)
			gameObject.transform.localPosition = Vector3.zero;
	}

	public void StopShaking()
	{
		iTween.Stop(gameObject);
	}
}
