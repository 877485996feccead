/*
 * Holds a character's ten groups of target type, key TID and value, filled from one database row
 * by SetDBData. The row's columns are read in field order through the FieldType index list: the
 * character TID first, then groups 01 through 10, each as type, key TID and value.
 */
using UnityEngine;
using System.Data;
using System.Collections.Generic;

/// <summary>
/// On a new object every TID and value reads -1, while each int_TargetType field holds the enum's
/// zero value, since no initializer sets them.
/// </summary>
public class Character_SkillBase {

    public int int_CharTID;
    public SLOT_ITEM_TYPE int_TargetType_01;
    public int int_KeyTID_01 = -1;
    public int int_KeyTIDValue_01 = -1;
    public SLOT_ITEM_TYPE int_TargetType_02;
    public int int_KeyTID_02 = -1;
    public int int_KeyTIDValue_02 = -1;
    public SLOT_ITEM_TYPE int_TargetType_03;
    public int int_KeyTID_03 = -1;
    public int int_KeyTIDValue_03 = -1;
    public SLOT_ITEM_TYPE int_TargetType_04;
    public int int_KeyTID_04 = -1;
    public int int_KeyTIDValue_04 = -1;
    public SLOT_ITEM_TYPE int_TargetType_05;
    public int int_KeyTID_05 = -1;
    public int int_KeyTIDValue_05 = -1;
    public SLOT_ITEM_TYPE int_TargetType_06;
    public int int_KeyTID_06 = -1;
    public int int_KeyTIDValue_06 = -1;
    public SLOT_ITEM_TYPE int_TargetType_07;
    public int int_KeyTID_07 = -1;
    public int int_KeyTIDValue_07 = -1;
    public SLOT_ITEM_TYPE int_TargetType_08;
    public int int_KeyTID_08 = -1;
    public int int_KeyTIDValue_08 = -1;
    public SLOT_ITEM_TYPE int_TargetType_09;
    public int int_KeyTID_09 = -1;
    public int int_KeyTIDValue_09 = -1;
    public SLOT_ITEM_TYPE int_TargetType_10;
    public int int_KeyTID_10 = -1;
    public int int_KeyTIDValue_10 = -1;

    /// <summary>
    /// int_CharTID has no initializer, so this sets the same -1 default that the other int fields
    /// get inline.
    /// </summary>
    public Character_SkillBase()
    {
        int_CharTID = -1;
    }
    /// <summary>
    /// FieldType needs at least 31 entries: entry 0 is the character TID column, and group n uses
    /// entries 3n-2, 3n-1 and 3n for its type, key TID and value, so group 10 reads entries 28, 29
    /// and 30.
    /// </summary>
    public void SetDBData(IDataReader readData,List<int> FieldType)
    {
        int CurField = 0;
        
        int_CharTID = (int)readData[FieldType[CurField++]];
        // The column must hold a boxed Int32 before the enum cast; any int converts, including
        // numbers with no named SLOT_ITEM_TYPE member, which are kept as they are.
        int_TargetType_01 = (SLOT_ITEM_TYPE)((int)readData[FieldType[CurField++]]);
        int_KeyTID_01 = (int)readData[FieldType[CurField++]];
        int_KeyTIDValue_01 = (int)readData[FieldType[CurField++]];
        int_TargetType_02 = (SLOT_ITEM_TYPE)((int)readData[FieldType[CurField++]]);
        int_KeyTID_02 = (int)readData[FieldType[CurField++]];
        int_KeyTIDValue_02 = (int)readData[FieldType[CurField++]];
        int_TargetType_03 = (SLOT_ITEM_TYPE)((int)readData[FieldType[CurField++]]);
        int_KeyTID_03 = (int)readData[FieldType[CurField++]];
        int_KeyTIDValue_03 = (int)readData[FieldType[CurField++]];
        int_TargetType_04 = (SLOT_ITEM_TYPE)((int)readData[FieldType[CurField++]]);
        int_KeyTID_04 = (int)readData[FieldType[CurField++]];
        int_KeyTIDValue_04 = (int)readData[FieldType[CurField++]];
        int_TargetType_05 = (SLOT_ITEM_TYPE)((int)readData[FieldType[CurField++]]);
        int_KeyTID_05 = (int)readData[FieldType[CurField++]];
        int_KeyTIDValue_05 = (int)readData[FieldType[CurField++]];
        int_TargetType_06 = (SLOT_ITEM_TYPE)((int)readData[FieldType[CurField++]]);
        int_KeyTID_06 = (int)readData[FieldType[CurField++]];
        int_KeyTIDValue_06 = (int)readData[FieldType[CurField++]];
        int_TargetType_07 = (SLOT_ITEM_TYPE)((int)readData[FieldType[CurField++]]);
        int_KeyTID_07 = (int)readData[FieldType[CurField++]];
        int_KeyTIDValue_07 = (int)readData[FieldType[CurField++]];
        int_TargetType_08 = (SLOT_ITEM_TYPE)((int)readData[FieldType[CurField++]]);
        int_KeyTID_08 = (int)readData[FieldType[CurField++]];
        int_KeyTIDValue_08 = (int)readData[FieldType[CurField++]];
        int_TargetType_09 = (SLOT_ITEM_TYPE)((int)readData[FieldType[CurField++]]);
        int_KeyTID_09 = (int)readData[FieldType[CurField++]];
        int_KeyTIDValue_09 = (int)readData[FieldType[CurField++]];
        int_TargetType_10 = (SLOT_ITEM_TYPE)((int)readData[FieldType[CurField++]]);
        int_KeyTID_10 = (int)readData[FieldType[CurField++]];
        int_KeyTIDValue_10 = (int)readData[FieldType[CurField++]];
    }
}
