using UnityEngine;

#if PADnC //RENEWAL_CHARMOTION
public enum MOVE_METHOD
{
	eNotUse	= -1,
	eNone	= 0,
	ePosition	= 1,
	eArrow		= 2,
	eToObject	= 3,
	eByObject	= 4,
	eDirection  = 5,
	eDirectionOfTime = 6,
	eByGuide	= 7,
	ePath	= 8,
	eWarp	= 9,
}
#endif
