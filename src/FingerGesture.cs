using UnityEngine;

public enum FingerVariableTypes
{
    From,
    To,
}

/// <summary>
/// use this to extend conditions 
/// when we add new condition we just add new type here 
/// and we have to add equal to check
/// 
/// we always add to the bottom but carefull since 
/// enum value is stored in the prefabs!
/// </summary>
public enum FingerTarget
{
    None,
    PreFinger,
    StartFinger,
    CurrentFinger,
    OrderedFinger,
    Max,
}

/// <summary>
/// Max only counts the kinds; add new conditions just above it so the stored values keep their
/// numbers.
/// </summary>
public enum FingerConditionTypes
{
    None = 0,
    Distance,
    Angle,
    Time,
    Area,
    Direction,
    Max,
}

public enum FingerTypes
{
    None = 0,
    Down,
    Press,
    Up,
    Drag,
    Stick,
    IO,
    Sweep,
    DoubleTab,
    DoubleClick,
    TripleClick,

    Max
}


public enum FingerDirection
{
    None,
    Left,
    Right,
    Up,
    Down,
}

public enum KeyboardType
{
    None,
    Down,
    Press,
    Up,

    Max,
}

public enum KindOfInputPlatform
{
    PC = 0,
    Mobile = 1,
}

/// <summary>
/// None is -1 so that the real commands start numbering at 0.
/// </summary>
public enum InputMessages
{
    None = -1,

    MoveUp = 0,
    MoveDown,
    MoveLeft,
    MoveRight,
    MoveDirection,
    Attack,
    Skill,
    Jump,
    ToggleMovingMode,
    WalkMovingMode,
    RunMovingMode,
    MovePosition,
    MovePath,
    Dash,
    Avoid,
}
