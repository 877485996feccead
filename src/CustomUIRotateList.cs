using UnityEngine;

/// <summary>
/// 탭 코드
/// 드래그에 따른 회전 센터값을 설정하고, 위치 및 회전값을 설정한다.
/// 인벤토리 리스트를 회전시키기 위해 수정
/// </summary>

public class CustomUIRotateList : MonoBehaviour
{
	/// <summary>Object center that will be used as a pivot point for rotation.</summary>

	public Transform	m_tfCenter;
	
	
	/// <summary>사용하지 않음 : 센터값으로부터의 거리</summary>

	public float		m_fDistance;
	
	
	/// <summary>드래그 방향을 따라서 회전시키게 할 것인지 참 거짓. 시계방향 회전여부</summary>

	public bool		m_bSortAngle	= true;
	
	
	/// <summary>카드들을 회전시키는 방식으로 위치를 재조정할 것인지의 참 거짓.</summary>

	public bool		m_bSortPos	= true;
	
	
	/// <summary>회전 후 카드의 회전방향을 바로 볼 수 있게 할 것인지의 여부 ex) cube.transform.LookAt(Vector3.forward)</summary>
	
	public bool		m_bLookAtDirection	= true;
	
	
	/// <summary>
	/// look direction 의 LookAt 시 rotate 되는 축을 결정
	/// </summary>
	public Vector3			m_vec3LookAxis		= new Vector3(0.0f, 0.0f, -1.0f);
	
	
	/// <summary>
	/// 드래그 방향 축 rotate 의 회전되는 축을 결정
	/// </summary>
	public Vector3			m_vec3Axis			= new Vector3(0.0f, 1.0f, 0.0f);
	

	/// <summary>
	/// 드래그에 의해 회전시키는 NGUI의 함수
	/// </summary>
	/// <param name="delta">Delta.</param>

	void OnDrag (Vector2 delta)
	{
		// Center의 값이 없으면 동작하지 않음
		if (m_tfCenter == null) return;

		// 센터를 기준으로 카드가 도는 기능.
		m_tfCenter.RotateAroundLocal(m_vec3Axis, delta.x);

		// 카드가 도는 중에 회전시키는 기능.
		if (m_bLookAtDirection)
			SetLookAtDirection(m_tfCenter);
	}

	/// <summary>
	/// Center 안에 삽입된 모든 자식들을 Euler 각도만큼 반대로 회전시킨다.
	/// </summary>
	/// <param name="root">자식을 가지고 있는 Root.</param>
	
	void SetLookAtDirection( Transform root )
	{
		// root가 없으면 종료
		if (root == null)
			return;
		
		// x,y,z값을 가짐
		Vector3 vAngle;

		// root의 로컬 회전값을 가져온다
		vAngle		= root.localRotation.eulerAngles;
		
		// 카드들의 방향[x y z] -> 각 angle을 마이너스 해줌
		vAngle.x *= -1.0f;
		// For a turn about a single x, y or z axis, negating the angles undoes the centre's turn,
		// so the cards keep facing one way. For example, a centre at 30 degrees gives the children
		// -30.
		vAngle.y *= -1.0f;
		vAngle.z *= -1.0f;
		
		// Only direct children are turned, and inactive ones are included.
		foreach (Transform child in root)
			child.localRotation = Quaternion.Euler(vAngle);
	}
}
