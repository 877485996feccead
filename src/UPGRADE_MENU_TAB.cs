/// <summary>
/// Tab indices 0 to 3 for weapon, armor, skill and accessory, with WEAPON as the default.
/// </summary>
public enum UPGRADE_MENU_TAB : int
{
    WEAPON = 0,
    ARMOR = 1,
    SKILL = 2,
    ACCESSORY = 3,
};
