/*
 * Holds one bullet's tuning record and moves it between a database row read by SetDBData and a
 * binary stream written by SaveData and read back by LoadData. SetDBData fills every field in
 * declaration order, then derives BulletEffectName from the prefab path. SaveData writes that
 * derived name after the other fields, so LoadData restores it directly instead of deriving it
 * again. The three member orders must stay identical, because neither the column list nor the
 * binary stream carries field names.
 */
using UnityEngine;
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
	
/// <summary>
/// Every field starts at -1 or an empty string, so a field that no load touched reads as -1 or
/// empty.
/// </summary>
public class Character_BulletData  {
    
    public int  int_BulletTID                =-1;                //1총알 TID
	public short short_BulletType              =-1;                //2총알 타입
    public short short_BulletSubType           =-1;                //3총알 서브 타입
    public short short_MaxAttackCount          =-1;                //4최대연속 공격 횟수
    public short short_TargetSelectType        =-1;                //5타켓 선택 방식
    public short short_AniTime                 =-1;                //6액션 나오는 시간
    public float float_AniSpeed                =-1.0f;             //7에니메이션 속도
    public float float_ImpactTime              =-1.0f;             //8총발사 시간
    public short short_AttackEndType           =-1;                //9공격 종료 시점
    public string text_BulletEffectPrefabName  = string.Empty;     //10이펙트 프리팹 경로
    public int int_BulletNextTID               =-1 ;               //11다음 총알
    public float float_BulletNextDelay         =-1.0f;             //12다음 총알까지의 딜레이
    public float float_MaxDistance             =-1.0f;             //13최대 이동거리
    public float float_MaxHeight_Start         =-1.0f;             //14총알 시작 높이
    public float float_MaxHeight_End           =-1.0f;             //15총알 종료 높이
    public float float_MaxRange                =-1.0f;             //16총알 최대 영역
    public float float_BaseAttackBox_X         =-1.0f;             //17기본 공격 영역 X
    public float float_BaseAttackBox_Y         =-1.0f;             //18기본 공격 영역 Y
    public float float_BaseAttackBox_Z         =-1.0f;             //19기본 공격 영역 Z
    public int int_BaseAttackSkillTID          =-1;                //20기본 공격 스킬 TID
    public float float_SecondAttackTime        = -1.0f;            //21기본 공격 시간
    public float float_SecondAttackBox_X       =-1.0f;             //22기본 공격 영역 X
    public float float_SecondAttackBox_Y       =-1.0f;             //23기본 공격 영역 Y
    public float float_SecondAttackBox_Z       =-1.0f;             //24기본 공격 영역 Z
    public int int_SecondAttackSkillTID        =-1;                //25기본 공격 스킬 TID
    public short short_DownAttackAble          =-1;                //26쓰러진 유닛에게 공격 가능
    public short short_PropAttackAble          =-1;                //27조형물은 공격 가능
    public float float_ShadowSize_X            =-1.0f;             //28그림자의 크기 X는 수정.
    public float float_ShadowSize_Y            =-1.0f;             //29그림자의 크기 Y? Z?
    public float float_ShadowSize_Z            =-1.0f;             //30그림자의 크기 Z? Y?
    public int int_SoundTID_01                 =-1;                //31후딜에 나오는 사운드1 : AudioMap의 TID.
    public int int_SoundTID_02                 =-1;                //32후딜에 나오는 사운드2 : AudioMap의 TID.
    public int int_SoundTID_03                 =-1;                //33후딜에 나오는 사운드3 : AudioMap의 TID.
    public short short_Range                   =-1;                //34사거리

    /// <summary>
    /// Prefab path with everything from its first dot onward removed; it is set only by
    /// MakeBulletEffectName or LoadData, and on a new object it stays empty when the path has no
    /// dot.
    /// </summary>
    public string BulletEffectName             = string.Empty;     //정형화 이펙트
    public Character_BulletData(){}
    /// <summary>
    /// Splits the prefab path on every '.' and keeps only the text before the first one:
    /// "Fx_Hit.prefab" gives "Fx_Hit", and "a.b.c" gives "a". A path without a dot splits into one
    /// piece, so the check fails and BulletEffectName keeps its previous value.
    /// </summary>
    private void MakeBulletEffectName()
    {
        string[] EffectforName = text_BulletEffectPrefabName.Split('.');
        
        // Split never returns an empty array, so a count of 1 means no dot was found; a path
        // starting with a dot, such as ".prefab", splits into "" and "prefab", passes the check
        // and yields an empty name.
        if( EffectforName.GetLength(0) > 1 )
        {
            BulletEffectName = EffectforName[0];
        }        
    }    
    /// <summary>
    /// FieldType maps each field, in declaration order, to a column index of readData: entry 0 is
    /// the column for int_BulletTID and entry 33 the one for short_Range. The list needs at least
    /// 34 entries; a shorter list throws ArgumentOutOfRangeException partway through, with the
    /// earlier fields already overwritten.
    /// </summary>
    public void SetDBData(IDataReader readData,List<int> FieldType)
    {
        // CurField advances once per read, so inserting or removing a line shifts every later
        // field onto the wrong column.
        int CurField = 0;
        
        // A direct (int) cast unboxes, so this column must hold a boxed Int32; a boxed long or
        // short throws InvalidCastException.
        int_BulletTID               =(int)readData[FieldType[CurField++]];           
		// Unboxes to int first and then narrows to short, so the column must still hold an Int32,
		// and values outside -32768..32767 do not keep their value as a short.
		short_BulletType             =(short)(int)readData[FieldType[CurField++]];   
        short_BulletSubType          =(short)(int)readData[FieldType[CurField++]];   
        short_MaxAttackCount         =(short)(int)readData[FieldType[CurField++]];
        short_TargetSelectType       =(short)(int)readData[FieldType[CurField++]];
        short_AniTime                =(short)(int)readData[FieldType[CurField++]];      
        // Going through a string lets the column hold any numeric or text type, and both the
        // conversion and float.Parse use the invariant culture, so "1.5" reads the same on any device.
        float_AniSpeed               =float.Parse(Convert.ToString(readData[FieldType[CurField++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        float_ImpactTime             =float.Parse(Convert.ToString(readData[FieldType[CurField++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        short_AttackEndType          =(short)(int)readData[FieldType[CurField++]];
        // ToString accepts any column type; a database NULL comes back as DBNull, whose text is
        // empty, and that leaves BulletEffectName untouched below.
        text_BulletEffectPrefabName  =readData[FieldType[CurField++]].ToString();
        int_BulletNextTID            =(int)(readData[FieldType[CurField++]]);
        float_BulletNextDelay        =float.Parse(Convert.ToString(readData[FieldType[CurField++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);  
        float_MaxDistance            =float.Parse(Convert.ToString(readData[FieldType[CurField++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        float_MaxHeight_Start        =float.Parse(Convert.ToString(readData[FieldType[CurField++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        float_MaxHeight_End          =float.Parse(Convert.ToString(readData[FieldType[CurField++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        float_MaxRange               =float.Parse(Convert.ToString(readData[FieldType[CurField++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        float_BaseAttackBox_X        =float.Parse(Convert.ToString(readData[FieldType[CurField++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        float_BaseAttackBox_Y        =float.Parse(Convert.ToString(readData[FieldType[CurField++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        float_BaseAttackBox_Z        =float.Parse(Convert.ToString(readData[FieldType[CurField++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        int_BaseAttackSkillTID       =(int)readData[FieldType[CurField++]];
        float_SecondAttackTime       =float.Parse(Convert.ToString(readData[FieldType[CurField++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        float_SecondAttackBox_X      =float.Parse(Convert.ToString(readData[FieldType[CurField++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        float_SecondAttackBox_Y      =float.Parse(Convert.ToString(readData[FieldType[CurField++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        float_SecondAttackBox_Z      =float.Parse(Convert.ToString(readData[FieldType[CurField++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        int_SecondAttackSkillTID     =(int)readData[FieldType[CurField++]];
        short_DownAttackAble         =(short)(int)readData[FieldType[CurField++]];
        short_PropAttackAble         =(short)(int)readData[FieldType[CurField++]];
        float_ShadowSize_X           =float.Parse(Convert.ToString(readData[FieldType[CurField++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        float_ShadowSize_Y           =float.Parse(Convert.ToString(readData[FieldType[CurField++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        float_ShadowSize_Z           =float.Parse(Convert.ToString(readData[FieldType[CurField++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        int_SoundTID_01              =(int)(readData[FieldType[CurField++]]);
        int_SoundTID_02              =(int)(readData[FieldType[CurField++]]);
        int_SoundTID_03              =(int)(readData[FieldType[CurField++]]);
        short_Range                  =(short)(int)readData[FieldType[CurField++]];

        // Must run after text_BulletEffectPrefabName is assigned above, because it reads that
        // field to derive BulletEffectName.
        MakeBulletEffectName();
        
    }

    /// <summary>
    /// Writes the fields in the same order that SetDBData reads them, with fixed widths: 4 bytes
    /// per int and float and 2 per short, with the strings going through Util.WriteTemplateString.
    /// The derived BulletEffectName goes last, after short_Range, so a reader gets it without
    /// splitting the path.
    /// </summary>
    public void SaveData(BinaryWriter BW)
    {
        // LoadData must read each of these with the same type and in the same order; writing an
        // int where it reads a short shifts every later value by two bytes.
        BW.Write(int_BulletTID);
        BW.Write(short_BulletType);
        BW.Write(short_BulletSubType);
        BW.Write(short_MaxAttackCount);
        BW.Write(short_TargetSelectType);
        BW.Write(short_AniTime);
        BW.Write(float_AniSpeed);
        BW.Write(float_ImpactTime);
        BW.Write(short_AttackEndType);
        Util.WriteTemplateString(BW,text_BulletEffectPrefabName);
        BW.Write(int_BulletNextTID);
        BW.Write(float_BulletNextDelay);
        BW.Write(float_MaxDistance);
        BW.Write(float_MaxHeight_Start);
        BW.Write(float_MaxHeight_End);
        BW.Write(float_MaxRange);
        BW.Write(float_BaseAttackBox_X);
        BW.Write(float_BaseAttackBox_Y);
        BW.Write(float_BaseAttackBox_Z);
        BW.Write(int_BaseAttackSkillTID);
        BW.Write(float_SecondAttackTime);
        BW.Write(float_SecondAttackBox_X);
        BW.Write(float_SecondAttackBox_Y);
        BW.Write(float_SecondAttackBox_Z);
        BW.Write(int_SecondAttackSkillTID);
        BW.Write(short_DownAttackAble);
        BW.Write(short_PropAttackAble);
        BW.Write(float_ShadowSize_X);
        BW.Write(float_ShadowSize_Y);
        BW.Write(float_ShadowSize_Z);
        BW.Write(int_SoundTID_01);
        BW.Write(int_SoundTID_02);
        BW.Write(int_SoundTID_03);
        BW.Write(short_Range);
        Util.WriteTemplateString(BW,BulletEffectName);
    }

    /// <summary>
    /// Mirrors SaveData: each Read call consumes exactly what the matching Write produced, so the
    /// two methods must change together, and a stream cut short ends in EndOfStreamException from
    /// BinaryReader. Unlike SetDBData, this method does not call MakeBulletEffectName.
    /// </summary>
    public void LoadData(BinaryReader BR)
    {
        int_BulletTID              =BR.ReadInt32();
        short_BulletType           =BR.ReadInt16();
        short_BulletSubType        =BR.ReadInt16();
        short_MaxAttackCount       =BR.ReadInt16();
        short_TargetSelectType     =BR.ReadInt16();
        short_AniTime              =BR.ReadInt16();
        float_AniSpeed             =BR.ReadSingle();
        float_ImpactTime           =BR.ReadSingle();
        short_AttackEndType        =BR.ReadInt16();
        text_BulletEffectPrefabName=Util.ReadTemplateString(BR);
        int_BulletNextTID          =BR.ReadInt32();
        float_BulletNextDelay      =BR.ReadSingle();
        float_MaxDistance          =BR.ReadSingle();
        float_MaxHeight_Start      =BR.ReadSingle();
        float_MaxHeight_End        =BR.ReadSingle();
        float_MaxRange             =BR.ReadSingle();
        float_BaseAttackBox_X      =BR.ReadSingle();
        float_BaseAttackBox_Y      =BR.ReadSingle();
        float_BaseAttackBox_Z      =BR.ReadSingle();
        int_BaseAttackSkillTID     =BR.ReadInt32();
        float_SecondAttackTime     =BR.ReadSingle();
        float_SecondAttackBox_X    =BR.ReadSingle();
        float_SecondAttackBox_Y    =BR.ReadSingle();
        float_SecondAttackBox_Z    =BR.ReadSingle();
        int_SecondAttackSkillTID   =BR.ReadInt32();
        short_DownAttackAble       =BR.ReadInt16();
        short_PropAttackAble       =BR.ReadInt16();
        float_ShadowSize_X         =BR.ReadSingle();
        float_ShadowSize_Y         =BR.ReadSingle();
        float_ShadowSize_Z         =BR.ReadSingle();
        int_SoundTID_01            =BR.ReadInt32();
        int_SoundTID_02            =BR.ReadInt32();
        int_SoundTID_03            =BR.ReadInt32();
        short_Range                =BR.ReadInt16();
        // Read, not derived: the stored name is used as is, even if it no longer matches
        // text_BulletEffectPrefabName.
        BulletEffectName           =Util.ReadTemplateString(BR);
    }
}
