/// <summary>
/// A command given to a character's client FSM. The values match SUB_STATE_TYPE, which
/// ClientFsmManager.CheckChangeState relies on, and travel over the network as an sbyte
/// (MessageGenerator sends 3 for an attack and 6 for a skill). STOP has no sub state of its own:
/// it is turned into IDLE.
/// </summary>
public enum COMMAND_TYPE : int
{
	NOT_USE = -1,
	NONE = 0,
	IDLE = 1,
	STOP = 2,
	ATTACK = 3,
	GESTURING = 4,
	SKILL = 6,
	JUMP = 7,
	DIE = 8,
	MOVE = 9,
	HIT = 10,
	APPEAR = 12,
	DISAPPEAR = 16,
}
