/// <summary>
/// Comparison choices: Less is 0, then Equare 1 and Greater 2 by implicit increment.
/// </summary>
public enum VariableCompareOption : int
{
    Less = 0,
    Equare,
    Greater,
};
