using UnityEngine;
using Mono.Data.Sqlite;

/// <summary>
/// Grouped in blocks of 1 to 3, 4 to 9 and 10 to 15; add new kinds at the end.
/// </summary>
public enum ITEM_SUB_TYPE_WEAPON
{
    NONE = -1,
    
    TWO_HAND_SWORD = 1,// 양손검
    TWO_HAND_AXE = 2,// 양손도끼
    TWO_HAND_HAMMER = 3,// 양 손망치

    DAGGER = 4,// 단검
    SWORD = 5,// 한손검
    VAJRA = 6,// 바즈라
    WAND = 7,// 완드
    ROD = 8,// 로드
    SPEAR = 9,// 창

    RIFLE = 10,// 총
    CANON = 11,// 캐논
    CROSSBOW = 12,// 석궁
    HOLLY_GLOVE = 13,// 글러브
    KERF = 14,// 커프
    IRON_GRIP = 15,// 강철 손
}
