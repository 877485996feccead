/// <summary>
/// Result steps counting up implicitly from None 0 and Start 1. Five phases follow, each a
/// Start/Update/End triple: Effect 2–4, ResultInfo 5–7, ShowItem 8–10, ShuffleItem 11–13 and
/// SelectItem 14–16. End is 17.
/// </summary>
public enum eGAMERESULTSTEP
{
    None = 0,
    Start,
    Effect_Start,
    Effect_Update,
    Effect_End,
    ResultInfo_Start,
    ResultInfo_Update,
    ResultInfo_End,
    ShowItem_Start,
    ShowItem_Update,
    ShowItem_End,
    ShuffleItem_Start,
    ShuffleItem_Update,
    ShuffleItem_End,
    SelectItem_Start,
    SelectItem_Update,
    SelectItem_End,
    End
}
