/*
 * Holds one character's base template row: ids, three name strings, combat and movement tuning,
 * motion numbers, controller and collider sizes, and a few trailing integers. SetDBData fills a
 * row from a data reader, SaveData writes the values to a binary stream, and LoadData reads them
 * back. All three methods walk the fields in one shared order, so the column order given to
 * SetDBData, the write order and the read order must stay aligned. Adding, removing or reordering
 * a field means changing all three methods together.
 */
using System.Collections.Generic;
using System.IO;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data;
using System.Data.Sql;
using System.Data.Common;
public class CharacterBaseTemplateData
{
	/// <summary>
	/// Every field starts at -1, and each string at empty, until SetDBData or LoadData overwrites
	/// it; both of those methods assign every field.
	/// </summary>
	public int      int_CharTID = -1;
	public int        int_JobID = -1;
	public int      int_ClassID = -1;

	public string text_CharPrefabName = string.Empty;
	public string  text_CharClassName = string.Empty;
	public string          text_JobName = string.Empty;
	/// <summary>
	/// Stored as float even though SetDBData receives these values from the reader as double.
	/// </summary>
	public float         float_AtkDistance = -1;
	public float        float_Atkheight_S = -1;
	public float        float_Atkheight_E = -1;
	public float          float_AtkRange = -1;
	public float            float_CriRate = -1;
	public float           float_MoveSpd = -1;
	public float   float_CounterAddDmgRate = -1;
	public int      int_BackAtkAddCri = -1;
	public float					float_AtkSpd = -1;
	public float          float_CastSpd = -1;

	public int             int_Appear = -1;
	public int               int_Idle = -1;
	public int                int_Die = -1;
	public int               int_Move = -1;
	public int            int_Gesture = -1;
	public int            int_ItemGet = -1;
	public int             int_Dialog = -1;
	public int               int_Jump = -1;
	public int             int_Attack = -1;
	public int        int_JumpAttack  = -1;
    public int        int_DashAttack  = -1;
    public int        int_JumpAttackSkill  = -1;
    public int        int_DashAttackSkill  = -1;

	
	public float    float_SlopeLimit = -1;
	public float    float_StepOffset = -1;
    public float		float_SkinWidth = -1;
	public float     float_Collider_X = -1;
	public float     float_Collider_Y = -1;
	public float     float_Collider_Z = -1;
	public float     float_Collider_Down = -1;
	public float    float_ColliderRadius = -1;
	public float    float_ColliderHeight = -1;

	
   public float  float_CharCtrlScaleFactor_X = -1;
   public float  float_CharCtrlScaleFactor_Y = -1;
   public float  float_CharCtrlScaleFactor_Z = -1;
   /// <summary>
   /// This field has no initializer, so a fresh instance holds 0 here rather than the -1 used by
   /// the fields around it.
   /// </summary>
   public float  float_StandDelayTime;

    public int      int_Avoid_Up = -1;
    public int      int_Avoid_Down = -1;
    public int      int_Avoid_Front = -1;

    public int      int_Weight = -1;

    public int 		int_Resurrection = -1;
 
    #region SQL DATA

    /// <summary>
    /// Reads 47 values in a fixed order, where FieldType[i] is the reader's column ordinal for the
    /// i-th field; for example, if FieldType begins with 4, int_CharTID comes from column 4.
    /// FieldType needs at least 47 entries, or the list indexer throws ArgumentOutOfRangeException
    /// partway through, with the earlier fields already overwritten.
    /// </summary>
    public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int iReadKeyCount = 0;
		double TempDoubleData = 0.0;
		// The (int) cast unboxes the column object, so the column must hold exactly an Int32; a
		// DBNull, a long or a short throws InvalidCastException instead of converting.
		int_CharTID = (int)readData[FieldType[iReadKeyCount++]];
		int_JobID = (int)readData[FieldType[iReadKeyCount++]];
		int_ClassID = (int)readData[FieldType[iReadKeyCount++]];
		// ToString is called on the column value, so a DBNull text column gives an empty string
		// here instead of throwing the way the numeric casts do.
		text_CharPrefabName = readData[FieldType[iReadKeyCount++]].ToString();
		text_CharClassName = readData[FieldType[iReadKeyCount++]].ToString();
		text_JobName = readData[FieldType[iReadKeyCount++]].ToString();
		// The column is unboxed to double first and then narrowed to float; unboxing straight to
		// float would throw because the boxed value is a double. Narrowing rounds to the nearest
		// float, so 0.1 becomes about 0.100000001.
		TempDoubleData = (double)readData[FieldType[iReadKeyCount++]];
		float_AtkDistance = (float)TempDoubleData;
		TempDoubleData = (double)readData[FieldType[iReadKeyCount++]];
		float_Atkheight_S = (float)TempDoubleData;
		TempDoubleData = (double)readData[FieldType[iReadKeyCount++]];
		float_Atkheight_E = (float)TempDoubleData;
		TempDoubleData = (double)readData[FieldType[iReadKeyCount++]];
		float_AtkRange = (float)TempDoubleData;
		TempDoubleData = (double)readData[FieldType[iReadKeyCount++]];
		float_CriRate = (float)TempDoubleData;
		TempDoubleData = (double)readData[FieldType[iReadKeyCount++]];
		float_MoveSpd = (float)TempDoubleData;
		TempDoubleData = (double)readData[FieldType[iReadKeyCount++]];
		float_CounterAddDmgRate = (float)TempDoubleData;

		int_BackAtkAddCri = (int)readData[FieldType[iReadKeyCount++]];
		TempDoubleData = (double)readData[FieldType[iReadKeyCount++]];
		float_AtkSpd = (float)TempDoubleData;
		TempDoubleData = (double)readData[FieldType[iReadKeyCount++]];
		float_CastSpd = (float)TempDoubleData;

		int_Appear = (int)readData[FieldType[iReadKeyCount++]];
		int_Idle = (int)readData[FieldType[iReadKeyCount++]];
		int_Die = (int)readData[FieldType[iReadKeyCount++]];
		int_Move = (int)readData[FieldType[iReadKeyCount++]];
		int_Gesture = (int)readData[FieldType[iReadKeyCount++]];
		int_ItemGet = (int)readData[FieldType[iReadKeyCount++]];
		int_Dialog = (int)readData[FieldType[iReadKeyCount++]];
		int_Jump = (int)readData[FieldType[iReadKeyCount++]];
		int_Attack = (int)readData[FieldType[iReadKeyCount++]];
        int_JumpAttack = (int)readData[FieldType[iReadKeyCount++]];
        int_DashAttack = (int)readData[FieldType[iReadKeyCount++]];
        int_JumpAttackSkill = (int)readData[FieldType[iReadKeyCount++]];
        int_DashAttackSkill = (int)readData[FieldType[iReadKeyCount++]];
		
		// Same double-to-float narrowing as above, written as one expression without the temporary
		// variable.
		float_SlopeLimit = (float)(double)readData[FieldType[iReadKeyCount++]];
		float_StepOffset = (float)(double)readData[FieldType[iReadKeyCount++]];
        float_SkinWidth = (float)(double)readData[FieldType[iReadKeyCount++]];
		float_Collider_X = (float)(double)readData[FieldType[iReadKeyCount++]];
		float_Collider_Y = (float)(double)readData[FieldType[iReadKeyCount++]];
		float_Collider_Z = (float)(double)readData[FieldType[iReadKeyCount++]];
		float_Collider_Down = (float)(double)readData[FieldType[iReadKeyCount++]];
		float_ColliderRadius = (float)(double)readData[FieldType[iReadKeyCount++]];
		float_ColliderHeight = (float)(double)readData[FieldType[iReadKeyCount++]];

		float_CharCtrlScaleFactor_X = (float)(double)readData[FieldType[iReadKeyCount++]];
		float_CharCtrlScaleFactor_Y = (float)(double)readData[FieldType[iReadKeyCount++]];
		float_CharCtrlScaleFactor_Z = (float)(double)readData[FieldType[iReadKeyCount++]];
		float_StandDelayTime = (float)(double)readData[FieldType[iReadKeyCount++]];
        int_Avoid_Up = (int)readData[FieldType[iReadKeyCount++]];
        int_Avoid_Down = (int)readData[FieldType[iReadKeyCount++]];
        int_Avoid_Front = (int)readData[FieldType[iReadKeyCount++]]; 
        int_Weight = (int)readData[FieldType[iReadKeyCount++]];
        int_Resurrection = (int)readData[FieldType[iReadKeyCount++]];
    }

    #endregion

    #region SETGET Function

    #endregion

    /// <summary>
    /// Writes each int and float as 4 bytes in little-endian order, and the three names through
    /// Util.WriteTemplateString, in exactly the order LoadData reads them. The 44 numeric values
    /// take 176 bytes, plus whatever the string helper writes.
    /// </summary>
    public  void  SaveData(System.IO.BinaryWriter BW)
    {
        BW.Write(int_CharTID);
        BW.Write(int_JobID);
		BW.Write(int_ClassID);
		// The names go through Util's template string writer rather than BW.Write(string), so
		// LoadData must read them with Util.ReadTemplateString to stay in step.
		Util.WriteTemplateString(BW, text_CharPrefabName);
		Util.WriteTemplateString(BW, text_CharClassName);
		Util.WriteTemplateString(BW, text_JobName);
		BW.Write(float_AtkDistance);
		BW.Write(float_Atkheight_S);
		BW.Write(float_Atkheight_E);
		BW.Write(float_AtkRange);
		BW.Write(float_CriRate);
		BW.Write(float_MoveSpd);
		BW.Write(float_CounterAddDmgRate);
		BW.Write(int_BackAtkAddCri);
		BW.Write(float_AtkSpd);
		BW.Write(float_CastSpd);
		BW.Write(int_Appear);
		BW.Write(int_Idle);
		BW.Write(int_Die);
		BW.Write(int_Move);
		BW.Write(int_Gesture);
		BW.Write(int_ItemGet);
		BW.Write(int_Dialog);
		BW.Write(int_Jump);
		BW.Write(int_Attack);
		BW.Write(int_JumpAttack);
		BW.Write(int_DashAttack);
		BW.Write(int_JumpAttackSkill);
		BW.Write(int_DashAttackSkill);
        BW.Write(float_SlopeLimit);
		BW.Write(float_StepOffset);
		BW.Write(float_SkinWidth);
		BW.Write(float_Collider_X);
		BW.Write(float_Collider_Y);
		BW.Write(float_Collider_Z);
		BW.Write(float_Collider_Down);
		BW.Write(float_ColliderRadius);
		BW.Write(float_ColliderHeight);
		BW.Write(float_CharCtrlScaleFactor_X);
		BW.Write(float_CharCtrlScaleFactor_Y);
		BW.Write(float_CharCtrlScaleFactor_Z);
		BW.Write(float_StandDelayTime);
		BW.Write(int_Avoid_Up );
		BW.Write(int_Avoid_Down );
		BW.Write(int_Avoid_Front );

		BW.Write(int_Weight );
		BW.Write(int_Resurrection );
	}
	
	/// <summary>
	/// Reads the fields back in exactly SaveData's order. The stream carries no field names or
	/// count, so a reader that falls out of step with the writer assigns wrong values from that
	/// point on without any error. A stream that ends early makes BinaryReader throw
	/// EndOfStreamException, with the earlier fields already replaced.
	/// </summary>
	public  void  LoadData(System.IO.BinaryReader BR)
	{
		int_CharTID = BR.ReadInt32();
		int_JobID = BR.ReadInt32();
		int_ClassID = BR.ReadInt32();

		text_CharPrefabName = Util.ReadTemplateString(BR);
		text_CharClassName = Util.ReadTemplateString(BR);
		text_JobName = Util.ReadTemplateString(BR);
		float_AtkDistance = BR.ReadSingle();
		float_Atkheight_S = BR.ReadSingle();
		float_Atkheight_E = BR.ReadSingle();
		float_AtkRange = BR.ReadSingle();
		float_CriRate = BR.ReadSingle();
		float_MoveSpd = BR.ReadSingle();
		float_CounterAddDmgRate = BR.ReadSingle();
		int_BackAtkAddCri = BR.ReadInt32();
		float_AtkSpd = BR.ReadSingle();
		float_CastSpd = BR.ReadSingle();

		int_Appear = BR.ReadInt32();
		int_Idle = BR.ReadInt32();
		int_Die = BR.ReadInt32();
		int_Move = BR.ReadInt32();
		int_Gesture = BR.ReadInt32();
		int_ItemGet = BR.ReadInt32();
		int_Dialog = BR.ReadInt32();
		int_Jump = BR.ReadInt32();
		int_Attack = BR.ReadInt32();
		int_JumpAttack = BR.ReadInt32();
		int_DashAttack = BR.ReadInt32();
		int_JumpAttackSkill = BR.ReadInt32();
        int_DashAttackSkill = BR.ReadInt32();
		
		float_SlopeLimit = BR.ReadSingle();
		float_StepOffset = BR.ReadSingle();
		float_SkinWidth = BR.ReadSingle();
		float_Collider_X = BR.ReadSingle();
		float_Collider_Y = BR.ReadSingle();
		float_Collider_Z = BR.ReadSingle();
		float_Collider_Down = BR.ReadSingle();
		float_ColliderRadius = BR.ReadSingle();
		float_ColliderHeight = BR.ReadSingle();

		float_CharCtrlScaleFactor_X =  BR.ReadSingle();
		float_CharCtrlScaleFactor_Y =  BR.ReadSingle();
		float_CharCtrlScaleFactor_Z =  BR.ReadSingle();
		float_StandDelayTime =  BR.ReadSingle();

		int_Avoid_Up = BR.ReadInt32();
		int_Avoid_Down = BR.ReadInt32();
		int_Avoid_Front = BR.ReadInt32();

		int_Weight = BR.ReadInt32();
		int_Resurrection = BR.ReadInt32();
	}

}
