/// <summary>
/// Sub-state codes with gaps in the numbering. Not_Use is -1 and None is 0. SubState_IDLE takes 1
/// implicitly, and the remaining states are explicit up to Hide at 20. Max is 21, one above the
/// highest state.
/// </summary>
public enum SUB_STATE_TYPE : int
{
    Not_Use = -1,
    None = 0,
    SubState_IDLE,
    SubState_ATTACK = 3,
    SubState_GESTURING = 4,
    SubState_SKILL = 6,
    SubState_JUMP =7,
    SubState_DIE = 8,
    SubState_MOVE = 9,
    SubState_HIT = 10,
    SubState_APPEAR = 12,
    SubState_DISAPPEAR = 16,
    SubState_Hide = 20,
    Max = 21,
};
