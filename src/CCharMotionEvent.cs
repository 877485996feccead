using UnityEngine;

#if PADnC //RENEWAL_CHARMOTION

public enum LookDirections
{
	eNotUse = -1,
	
	eLeft = 1,
	eRight = 2,
}

public enum MOVE_TYPE
{
	NOT_USE = -1,
	
	None	= 0,
	Walk 	= 1,
	Dash	= 2,
	DashUp	= 3,
	WalkBR	= 4,
}

public enum HIT_ANI_TYPE
{
	HIT_ANI_TYPE_NOTUSE = -1,
	HIT_ANI_TYPE_NONE = 0,
	HIT_ANI_TYPE_DOWN = 1,
	HIT_ANI_TYPE_STIFF = 2,
	HIT_ANI_TYPE_FLY_END = 3,
	HIT_ANI_TYPE_STAND = 4,
}

public enum HIT_RESULT_TYPE
{
	NOT_USE = -1,
	
	DIE = 1,
	HIT = 2,
	DAMAGE = 3,
}
#endif
