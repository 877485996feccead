/// <summary>
/// One of the eight move directions on the ground plane, or none. It travels over the network as
/// an sbyte (TSyncMessage.m_cAngle, TObject.ay), where a cleared field (0) reads as eNone. The
/// directions run in the order MathfEx.DirectionToAngleType spreads them over the circle.
/// </summary>
public enum AngleType : int
{
	eNone = 0,
	eLeft,
	eLeftUp,
	eUp,
	eRightUp,
	eRight,
	eRightDown,
	eDown,
	eLeftDown,
}
