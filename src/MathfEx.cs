/*
 * Static helpers: comparing numbers or distances through a CompareScalaType operator, converting
 * between eight-way AngleType values and XZ-plane vectors, building attack boxes, finding a named
 * child, building translation, scaling and axis rotation matrices, and measuring 2D angles over 0
 * to 360 degrees. AngleTypeToDirection, DirectionToAngleType and ReverseAngleType share one
 * convention: eLeft is +x, eRight is -x, eUp is -z and eDown is +z. Both CreateAttackBounds
 * overloads take their x offset sign from Direction2Sign.
 */
using UnityEngine;

public class MathfEx
{
	private const float MATH_PI = 3.1415927f;

	// 근사값(소숫점 값 근사값으로 함)
	// CompareDistance - 두 포지션이 수치 값보다 가까우면 true
	public static bool CompareDistance(Vector3 from, Vector3 to, CompareScalaType compareOption, float distance)
	{
		// Squared lengths are compared, so no square root is taken. From (0,0,0) to (3,0,4) gives
		// 25, so with distance 5 Less is false and LessEqual is true. Equal allows a gap of only
		// float.Epsilon, the smallest positive float. An unlisted option returns false.
		Vector3 dir = to - from;
		float sqareMag = dir.sqrMagnitude;

		switch (compareOption)
		{
		case CompareScalaType.Less:			return sqareMag < distance * distance;
		case CompareScalaType.LessEqual:	return sqareMag <= distance * distance;
		case CompareScalaType.Equal:		return Mathf.Abs(sqareMag - distance * distance) <= float.Epsilon;
		case CompareScalaType.GreaterEqual:	return sqareMag >= distance * distance;
		case CompareScalaType.Greater:		return sqareMag > distance * distance;
		}

		return false;
	}
	/// <summary>
	/// Each overload reads as "from op to", so Less means from &lt; to, and any value outside the
	/// five cases returns false.
	/// </summary>
	public static bool Compare(int from, int to, CompareScalaType compareOption)
	{
		switch (compareOption)
		{
		case CompareScalaType.Less:			return from < to;
		case CompareScalaType.LessEqual:	return from <= to;
		case CompareScalaType.Equal:		return from == to;
		case CompareScalaType.GreaterEqual:	return from >= to;
		case CompareScalaType.Greater:		return from > to;
		}
		return false;
	}
	public static bool Compare(double from, double to, CompareScalaType compareOption)
	{
		switch (compareOption)
		{
		case CompareScalaType.Less:			return from < to;
		case CompareScalaType.LessEqual:	return from <= to;
		case CompareScalaType.Equal:		return from == to;
		case CompareScalaType.GreaterEqual:	return from >= to;
		case CompareScalaType.Greater:		return from > to;
		}
		return false;
	}
	public static bool Compare(long from, long to, CompareScalaType compareOption)
	{
		switch (compareOption)
		{
		case CompareScalaType.Less:			return from < to;
		case CompareScalaType.LessEqual:	return from <= to;
		case CompareScalaType.Equal:		return from == to;
		case CompareScalaType.GreaterEqual:	return from >= to;
		case CompareScalaType.Greater:		return from > to;
		}
		return false;
	}
	public static bool Compare(float from, float to, CompareScalaType compareOption)
	{
		switch (compareOption)
		{
		case CompareScalaType.Less:			return from < to;
		case CompareScalaType.LessEqual:	return from <= to;
		// The gap must be strictly below float.Epsilon, which only holds when the difference is
		// zero.
		case CompareScalaType.Equal:		return Mathf.Abs(from - to) < float.Epsilon;
		case CompareScalaType.GreaterEqual:	return from >= to;
		case CompareScalaType.Greater:		return from > to;
		}
		return false;
	}

	public static Vector3 AngleTypeToDirection(AngleType value,bool IsNpc = true)
	{
		// Axis directions are unit vectors. Diagonals keep a z of 1 but divide their x of 1 by the
		// value from Util.GetZFactorByTerrainResolution. eNone and any unlisted value give the
		// zero vector.
		Vector3 result = new Vector3();
		result = new Vector3();
		float cell = Util.GetZFactorByTerrainResolution();
		

		switch (value)
		{
		case AngleType.eLeft:
			result.Set(1,0,0);
			break;
		case AngleType.eLeftUp:
			result.Set(1/cell,0,-1);
			break;
		case AngleType.eUp:
			result.Set(0,0,-1);
			break;
		case AngleType.eRightUp:
			result.Set(-1/cell,0,-1);
			break;
		case AngleType.eRight:
			result.Set(-1,0,0);
			break;
		case AngleType.eRightDown:
			result.Set(-1/cell,0,1);
			break;
		case AngleType.eDown:
			result.Set(0,0,1);
			break;
		case AngleType.eLeftDown:
			result.Set(1/cell,0,1);
			break;
		case AngleType.eNone:
			result = new Vector3(0,0,0);
			break;
		}

		return result;
	}

	// 0/0/0 이아니면...
	public static AngleType DirectionToAngleType(Vector3 direction,bool IsNpc = true)
	{
		if(direction == Vector3.zero)
			return AngleType.eNone;

		AngleType angleType = AngleType.eNone;

		// Vector3.Angle is unsigned, 0 to 180 from +x, and flipping it for z > 0 makes a full turn
		// with -z directions below 180. (1,0,-1) gives 45 and eLeftUp, while (1,0,1) gives 45,
		// becomes 315 and maps to eLeftDown, matching AngleTypeToDirection.
		float Deg = Vector3.Angle(Vector3.right,direction);

		if(direction.z > 0)
		{
			Deg	= 360 - Deg;
		}

		if(Deg >= 338 && Deg <=360 ||Deg >= 0 && Deg <= 22)			angleType = AngleType.eLeft;
		else if(Deg > 22 && Deg <= 67)								angleType = AngleType.eLeftUp;
		else if(Deg > 67 && Deg <= 112)								angleType = AngleType.eUp;
		else if(Deg > 112 && Deg <= 157)							angleType = AngleType.eRightUp;
		else if(Deg > 157 && Deg <= 202)							angleType = AngleType.eRight;
		else if(Deg > 202 && Deg <= 247)							angleType = AngleType.eRightDown;
		else if(Deg > 247 && Deg <= 292)							angleType = AngleType.eDown;
		else if(Deg > 292 && Deg <= 337)							angleType = AngleType.eLeftDown;

		return angleType;
	}

	/// <summary>
	/// Each of the eight directions maps to its opposite, whose AngleTypeToDirection vector is the
	/// negation. eNone and any other value come back unchanged.
	/// </summary>
	public static AngleType ReverseAngleType(AngleType direction)
	{
		if(direction == AngleType.eLeft)
		{
			return AngleType.eRight;
		}
		else if(direction == AngleType.eRight)
		{
			return AngleType.eLeft;
		}
		else if(direction == AngleType.eUp)
		{
			return AngleType.eDown;
		}
		else if(direction == AngleType.eDown)
		{
			return AngleType.eUp;
		}
		else if(direction == AngleType.eLeftUp)
		{
			return AngleType.eRightDown;
		}
		else if(direction == AngleType.eRightDown)
		{
			return AngleType.eLeftUp;
		}
		else if(direction == AngleType.eRightUp)
		{
			return AngleType.eLeftDown;
		}
		else if(direction == AngleType.eLeftDown)
		{
			return AngleType.eRightUp;
		}
		else
		
		return direction;
	}
	
	[System.Serializable]
	public class Range
	{
		public int s = 0;
		public int e = 0;
	}

	[System.Serializable]
	public class FloatRange
	{
		public float	s = 0;
		public float	e = 0;
	}

	public enum CompareScalaType
	{
		Less,//<
		LessEqual,//<=
		Equal,//==
		GreaterEqual,//>=
		Greater,//>
	}

	/// <summary>
	/// FRONT gives +1 facing eLeft and -1 facing eRight, and BACK gives the reverse. BOTH gives 0,
	/// so the box is centred on the attacker, and any other combination gives 1.
	/// </summary>
	public static float Direction2Sign(LookDirections LookDirection, ATTACK_DIRECTION AttackDirection)
	{
		if( AttackDirection == ATTACK_DIRECTION.BACK )
		{
			if(LookDirection == LookDirections.eLeft)
				return -1.0f;
			if(LookDirection == LookDirections.eRight)
				return 1.0f;
		}
		else if( AttackDirection == ATTACK_DIRECTION.BOTH )
		{
			if(LookDirection == LookDirections.eLeft)
				return 0.0f;
			if(LookDirection == LookDirections.eRight)
				return 0.0f;
		}
		else if( AttackDirection == ATTACK_DIRECTION.FRONT )
		{
			if(LookDirection == LookDirections.eLeft)
				return 1.0f;
			if(LookDirection == LookDirections.eRight)
				return -1.0f;
		}

		return 1;
	}

	public static void CreateAttackBounds(ref Bounds attackBounds, Vector3 position, LookDirections LookDirection, ATTACK_DIRECTION AttackDirection, float AttackDistance, float AtkHeight_S, float AtkHeight_E, float AtkRange)
	{
		Vector3 pos = Vector3.zero;
		Vector3 size = Vector3.zero;

		// The box reaches from position.x out to AttackDistance on the signed side. At x 10 with
		// sign -1 and AttackDistance 4, the centre is 8 and the box spans 6 to 10.
		pos.x = position.x + (Direction2Sign(LookDirection, AttackDirection) * AttackDistance / 2);
		// Height ignores position.y here: AtkHeight_S is the bottom and AtkHeight_E the box
		// height, so 1 and 2 give a centre of 2 spanning 1 to 3. The depth along z is AtkRange,
		// centred on position.z.
		pos.y = AtkHeight_S + (AtkHeight_E / 2);
		pos.z = position.z;
		size.x = AttackDistance;
		size.y = AtkHeight_E;
		size.z = AtkRange;

		attackBounds.center = pos;
		attackBounds.size = size;
	}

	/// <summary>
	/// Builds the same box as the ref overload, except that the height is offset by position.y
	/// unless IgnoreAxisY is true.
	/// </summary>
	public static Bounds CreateAttackBounds(Vector3 position, LookDirections LookDirection, ATTACK_DIRECTION AttackDirection, float AttackDistance, float AtkHeight_S, float AtkHeight_E, float AtkRange, bool IgnoreAxisY)
	{
		Vector3 size = Vector3.zero;
		Vector3 pos = Vector3.zero;

		pos.x = position.x + (Direction2Sign(LookDirection, AttackDirection) * AttackDistance / 2);

		if (IgnoreAxisY)
		{			
			pos.y = AtkHeight_S + (AtkHeight_E / 2);
		}
		else
		{
			pos.y = position.y + AtkHeight_S + (AtkHeight_E / 2);
		}

		pos.z = position.z;
		size.x = AttackDistance;
		size.y = AtkHeight_E;
		size.z = AtkRange;

		// After sizing, the centre moves along z by AtkRange times ClientGameDefine.m_ModAttPos,
		// and stays on position.z when that value is 0.
		pos += new Vector3(0, 0, size.z * ClientGameDefine.m_ModAttPos);

		return new Bounds(pos, size);
	}

	public static GameObject GetChild(GameObject root, string name)
	{
		// Passing true includes inactive objects, and the root's own Transform is in the result,
		// so the root can match. The first hit in the returned order wins, and null means no
		// match.
		Component[] children = root.GetComponentsInChildren(typeof(Transform), true);

		foreach (Transform child in children)
		{
			if (child.gameObject.name == name)
			{
				return child.gameObject;
			}
		}

		return null;
	}

	/// <summary>
	/// Identity with the offset in the last column, so a transformed point gains (x, y, z) while a
	/// direction is unchanged.
	/// </summary>
	public static Matrix4x4 TranslationMatrix(float x, float y, float z)
	{
		Matrix4x4 trans = new Matrix4x4();
		trans = Matrix4x4.identity;

		trans.m03 = x;
		trans.m13 = y;
		trans.m23 = z;

		return trans;
	}

	public static Matrix4x4 ScalingMatrix(float x, float y, float z)
	{
		Matrix4x4 scal = new Matrix4x4();
		scal = Matrix4x4.identity;

		scal.m00 = x;
		scal.m11 = y;
		scal.m22 = z;

		return scal;
	}
	public static Matrix4x4 AxisRotationMatrix(float ax, float ay, float az, float DegreeAngle)
	{
		float RadAngle = DegreeAngle * 0.017453292f;
		Matrix4x4 ret = new Matrix4x4();
		ret = Matrix4x4.identity;

		float _cos	 = Mathf.Cos(RadAngle);
		float _sin	 = Mathf.Sin(RadAngle);

		// Rotates about (ax, ay, az) by the angle in radians. The axis must be unit length, or the
		// result is not a pure rotation. Axis (0,0,1) at 90 degrees gives m00 0, m01 -1, m10 1 and
		// m11 0, turning (1,0,0) into (0,1,0).
		ret.m00 =_cos + (ax * ax)*(1 - _cos);
		ret.m01 = ax * ay * (1 - _cos) - az * _sin;
		ret.m02 = ax * az * (1 - _cos) + ay * _sin;
		ret.m10 = ay * ax * (1 - _cos) + az * _sin;
		ret.m11 = _cos + (ay * ay) * (1 - _cos);
		ret.m12 = ay * az * (1 - _cos) - ax * _sin;
		ret.m20 = az * ax * (1 - _cos) - ay * _sin;
		ret.m21 = az * ay * (1 - _cos) + ax * _sin;
		ret.m22 = _cos + (az * az) * (1 - _cos);

		return ret;
	}

	private static Vector2 DefaultVector2Axls = new Vector2( 1, 0 );
	public static float Vec2Angle( Vector2 start, Vector2 end, Vector2 axis )
	{
		Vector2 dirVec = end - start;
		float _angle = Vector2.Angle(dirVec, axis);
		// The Vector2 arguments widen to Vector3 with z 0, so the cross z is dir.x * axis.y -
		// dir.y * axis.x, and a positive value mirrors the unsigned angle to 360 minus it. With
		// axis (1,0), an end straight below start gives 270 and one straight above gives 90.
		if(Vector3.Cross(dirVec, axis).z > 0) 
		{ 
			_angle = 360 - _angle; 
		}

		return _angle;
	}
	
	public static float Vec2Angle( Vector2 start, Vector2 end )
	{
		Vector2 dirVec = end - start;
		float _angle = Vector2.Angle(dirVec, DefaultVector2Axls);
		if(Vector3.Cross(dirVec, DefaultVector2Axls).z > 0) 
		{ 
			_angle = 360 - _angle; 
		}

		return _angle;
	}
}
