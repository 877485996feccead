/*
 * Converts the game's records to and from Nettention.Proud.Message values as pairs of static Write
 * and Read overloads, one pair per record type or list type. A Write overload pushes a record's
 * fields into msg in a fixed order. The matching Read overload builds a new instance and pulls the
 * same fields back in the same order. Composite records call the overloads for their nested
 * records and lists, so one top-level call walks the whole tree. A list goes on the wire as its
 * int Count followed by each element. No state is kept here; msg is the only thing the calls
 * share, and each value must be read in the position it was written.
 */
using System;
using System.Collections.Generic;

namespace WelreTec
{
	/// <summary>
	/// Derives from Nettention.Proud.Marshaler, so an unqualified Write or Read call here, or one
	/// through Marshaler., can bind to this class's overloads or to inherited ones. The compiler
	/// picks the overload from the static type of the argument or field. Changing a field's
	/// declared type can therefore silently change which overload runs and what goes on the wire.
	/// </summary>
	public class Marshaler : Nettention.Proud.Marshaler
	{
        /// <summary>
        /// TVector3
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, TVector3 b)
        {
            // Sends three values in the order x, y, z. The Read overload below consumes them in
            // the same order, so reordering one side without the other shifts every later value in
            // the message.
            msg.Write(b.x);
	msg.Write(b.y);
	msg.Write(b.z);
        }

        public static void Read(Nettention.Proud.Message msg, out TVector3 b)
        {
            // Starts from a new instance, so nothing from the caller's previous value survives.
            // The out fields below are then filled one after another.
            b = new TVector3();
            msg.Read(out b.x);
	msg.Read(out b.y);
	msg.Read(out b.z);
        }

        /// <summary>
        /// TVector2
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, TVector2 b)
        {
            // Only two values go on the wire, x then z. No y component is written for this type.
            msg.Write(b.x);
	msg.Write(b.z);
        }

        public static void Read(Nettention.Proud.Message msg, out TVector2 b)
        {
            // Fills x and z from the two values the Write overload sent. Any other member keeps
            // whatever the constructor gave it.
            b = new TVector2();
            msg.Read(out b.x);
	msg.Read(out b.z);
        }
	
	/// <summary>
	/// List<Int32>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<Int32> b)
	{
        // Writes the element count first, then each element in list order. For example, {7, 9}
        // produces the sequence 2, 7, 9. A null list throws NullReferenceException at b.Count, so
        // callers must pass an empty list to send nothing.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    msg.Write(b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<Int32> b)
	{
		// A new list is created even when the count is zero. A count of zero or less skips the
		// loop and returns an empty list, and a count of 2 reads the next two values, as in the 2,
		// 7, 9 example above.
		b = new List<Int32>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    // Each value is read into a local and appended, so the list keeps the order the writer used.
    Int32 v;
    msg.Read(out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// List<String>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<String> b)
	{
        // Uses the same layout as the Int32 list: the count, then each string through msg.Write in
        // index order.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    msg.Write(b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<String> b)
	{
		b = new List<String>();
        int nCount = 0;
		// The loop bound comes entirely from this value. The number of strings consumed equals the
		// number the writer claimed, regardless of what follows in msg.
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    String v;
    msg.Read(out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// StartSetting
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TStageOption b)
	{
        // Sends two values, max players then difficulty. The TStage overload repeats the same pair
        // inline.
        msg.Write(b.m_cMaxPlayer);
msg.Write(b.m_cDifficulty);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TStageOption b)
	{
		b = new TStageOption();
        // These fields are read with ref rather than out. The target must already hold a value,
        // which the freshly constructed instance provides.
        msg.Read(ref b.m_cMaxPlayer);
msg.Read(ref b.m_cDifficulty);
	}
	
	/// <summary>
	/// Room
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TStage b)
	{
        // Writes eight values. The two option fields are written inline rather than through the
        // TStageOption overload, but in the same order, so the bytes match what that overload
        // would produce. Note that UID comes before TID here, the reverse of TStageClearRank.
        msg.Write(b.m_nStageUID);
msg.Write(b.m_nStageTID);
msg.Write(b.m_sGameServerIndex);
msg.Write(b.m_strDungeonMasterNickName);
msg.Write(b.m_strWaitRoomMasterNickName);
msg.Write(b.m_sCurrZoneTID);
msg.Write(b.m_Option.m_cMaxPlayer);
msg.Write(b.m_Option.m_cDifficulty);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TStage b)
	{
		b = new TStage();
        msg.Read(out b.m_nStageUID);
msg.Read(out b.m_nStageTID);
msg.Read(out b.m_sGameServerIndex);
msg.Read(out b.m_strDungeonMasterNickName);
msg.Read(out b.m_strWaitRoomMasterNickName);
msg.Read(out b.m_sCurrZoneTID);
// Reads the option pair directly into b.m_Option, mirroring the inline writes above, instead of
// calling the TStageOption Read overload.
msg.Read(ref b.m_Option.m_cMaxPlayer);
msg.Read(ref b.m_Option.m_cDifficulty);
	}
	
	/// <summary>
	/// TAuthResult
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TAuthResult b)
	{
        // Writes twelve values. The first five (user ID, password, login key, host ID, IP) carry
        // the same names, in the same order, as the first five of TAuthRequest and TClientAuth.
        // The remaining seven are specific to this result record and end with the block day and
        // block end day.
        msg.Write(b.m_strUserID);
msg.Write(b.m_strUserPW);
msg.Write(b.m_i64LoginKey);
msg.Write(b.m_HostID);
msg.Write(b.m_strIP);
msg.Write(b.m_nResult);
msg.Write(b.m_llGUID);
msg.Write(b.m_nAuthToken);
msg.Write(b.m_nNoticeCount);
msg.Write(b.m_strTempID);
msg.Write(b.m_nBlockDay);
msg.Write(b.m_strBlockEndDay);
	}
	
	/// <summary>
	/// Reads back all twelve values in write order. A reader expecting only TClientAuth would stop
	/// after the fifth value, leaving the rest in msg.
	/// </summary>
	public static void Read(Nettention.Proud.Message msg, out TAuthResult b)
	{
		b = new TAuthResult();
        msg.Read(out b.m_strUserID);
msg.Read(out b.m_strUserPW);
msg.Read(out b.m_i64LoginKey);
msg.Read(out b.m_HostID);
msg.Read(out b.m_strIP);
msg.Read(out b.m_nResult);
msg.Read(out b.m_llGUID);
msg.Read(out b.m_nAuthToken);
msg.Read(out b.m_nNoticeCount);
msg.Read(out b.m_strTempID);
msg.Read(out b.m_nBlockDay);
msg.Read(out b.m_strBlockEndDay);
	}
	
	/// <summary>
	/// TAuthRequest
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TAuthRequest b)
	{
        // Writes nine values: the shared five-field prefix, then device ID, OS code, top version
        // and app ID.
        msg.Write(b.m_strUserID);
msg.Write(b.m_strUserPW);
msg.Write(b.m_i64LoginKey);
msg.Write(b.m_HostID);
msg.Write(b.m_strIP);
msg.Write(b.m_strDeviceID);
msg.Write(b.m_nOsCode);
msg.Write(b.m_nTopVersion);
msg.Write(b.m_strAppID);
	}
	
	/// <summary>
	/// Mirrors the nine writes. Adding a field to the request means adding it at the same position
	/// on both sides.
	/// </summary>
	public static void Read(Nettention.Proud.Message msg, out TAuthRequest b)
	{
		b = new TAuthRequest();
        msg.Read(out b.m_strUserID);
msg.Read(out b.m_strUserPW);
msg.Read(out b.m_i64LoginKey);
msg.Read(out b.m_HostID);
msg.Read(out b.m_strIP);
msg.Read(out b.m_strDeviceID);
msg.Read(out b.m_nOsCode);
msg.Read(out b.m_nTopVersion);
msg.Read(out b.m_strAppID);
	}
	
	/// <summary>
	/// TClientAuth
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TClientAuth b)
	{
        // Writes only the shared five-field prefix that also opens TAuthRequest and TAuthResult.
        msg.Write(b.m_strUserID);
msg.Write(b.m_strUserPW);
msg.Write(b.m_i64LoginKey);
msg.Write(b.m_HostID);
msg.Write(b.m_strIP);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TClientAuth b)
	{
		b = new TClientAuth();
        msg.Read(out b.m_strUserID);
msg.Read(out b.m_strUserPW);
msg.Read(out b.m_i64LoginKey);
msg.Read(out b.m_HostID);
msg.Read(out b.m_strIP);
	}
	
	/// <summary>
	/// GameServer
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TGameServer b)
	{
        // Writes four values per game server: index, client count, IP and port.
        msg.Write(b.m_sGameServerIndex);
msg.Write(b.m_sNoofClient);
msg.Write(b.m_strIP);
msg.Write(b.m_nPort);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TGameServer b)
	{
		b = new TGameServer();
        msg.Read(out b.m_sGameServerIndex);
msg.Read(out b.m_sNoofClient);
msg.Read(out b.m_strIP);
msg.Read(out b.m_nPort);
	}
	
	/// <summary>
	/// List<TGameServer>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TGameServer> b)
	{
        // Each element goes through the TGameServer overload, four values apiece. Two servers
        // produce 1 + 8 = 9 values.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TGameServer> b)
	{
		b = new List<TGameServer>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TGameServer v;
    // The out local's type selects the TGameServer Read overload, so each element reads exactly
    // the four values its writer sent.
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// Server
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TServer b)
	{
        // Writes three scalars, then the nested game-server list. A server with two game servers
        // produces 3 + 1 + 2 × 4 = 12 values.
        msg.Write(b.m_sMasterServerIndex);
msg.Write(b.m_sMasterServerMode);
msg.Write(b.m_strServerName);
Write(msg, b.m_vecGameServer);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TServer b)
	{
		b = new TServer();
        msg.Read(out b.m_sMasterServerIndex);
msg.Read(out b.m_sMasterServerMode);
msg.Read(out b.m_strServerName);
// The nested list is read last because it was written last. Its own count tells the reader how
// many game-server records follow.
Read(msg, out b.m_vecGameServer);
	}
	
	/// <summary>
	/// List<TServer>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TServer> b)
	{
        // Every TServer element carries its own game-server count, so elements in this list can
        // differ in length on the wire.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TServer> b)
	{
		// Each TServer read recurses into the game-server list reader. The outer count only
		// decides how many whole server records are consumed.
		b = new List<TServer>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TServer v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TAppearenceData
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TAppearenceData b)
	{
        // A single template ID is the entire wire form of this record.
        msg.Write(b.m_nTemplateID);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TAppearenceData b)
	{
		b = new TAppearenceData();
        msg.Read(out b.m_nTemplateID);
	}
	
	/// <summary>
	/// List<TAppearenceData>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TAppearenceData> b)
	{
        // One count plus one value per entry. Three entries produce four values.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TAppearenceData> b)
	{
		// Used by the TCharacterData reader, where this list sits between the job ID and the
		// experience value.
		b = new List<TAppearenceData>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TAppearenceData v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TObjectData
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TObjectData b)
	{
        // Writes 26 scalar fields plus two nested position values. The position overloads are
        // chosen by the declared types of m_vCurrPos and m_vDestPos. The positions sit between the
        // move speed and m_cAY, and the reader must keep them at exactly that spot.
        msg.Write(b.m_nID);
msg.Write(b.m_nTemplateID);
msg.Write(b.m_cTeamID);
msg.Write(b.m_nSpawnerTID);
msg.Write(b.m_cLevel);
msg.Write(b.m_fMoveSpd);
Write(msg, b.m_vCurrPos);
Write(msg, b.m_vDestPos);
msg.Write(b.m_cAY);
msg.Write(b.m_cDir);
msg.Write(b.m_nHP);
msg.Write(b.m_nMaxHP);
msg.Write(b.m_nMP);
msg.Write(b.m_nMaxMP);
msg.Write(b.m_sPhyAtk);
msg.Write(b.m_sPhyDef);
msg.Write(b.m_sPhyCri);
msg.Write(b.m_sPhyHit);
msg.Write(b.m_sEva);
msg.Write(b.m_fMaxSpd);
msg.Write(b.m_fCriRate);
msg.Write(b.m_fCounterAddDmgRate);
msg.Write(b.m_fAtkDistance);
msg.Write(b.m_fAtkRange);
msg.Write(b.m_fAtkheight_S);
msg.Write(b.m_fAtkheight_E);
msg.Write(b.m_cRespawnType);
msg.Write(b.m_cAppearType);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TObjectData b)
	{
		// Builds a new record and reads every field in the order written. Some fields use ref
		// reads, which the constructed instance satisfies.
		b = new TObjectData();
        msg.Read(out b.m_nID);
msg.Read(out b.m_nTemplateID);
msg.Read(ref b.m_cTeamID);
msg.Read(out b.m_nSpawnerTID);
msg.Read(ref b.m_cLevel);
msg.Read(out b.m_fMoveSpd);
// The position Read overloads run at the same point as the matching Writes, before m_cAY, so the
// scalar reads that follow stay aligned.
Read(msg, out b.m_vCurrPos);
Read(msg, out b.m_vDestPos);
msg.Read(ref b.m_cAY);
msg.Read(ref b.m_cDir);
msg.Read(out b.m_nHP);
msg.Read(out b.m_nMaxHP);
msg.Read(out b.m_nMP);
msg.Read(out b.m_nMaxMP);
msg.Read(out b.m_sPhyAtk);
msg.Read(out b.m_sPhyDef);
msg.Read(out b.m_sPhyCri);
msg.Read(out b.m_sPhyHit);
msg.Read(out b.m_sEva);
msg.Read(out b.m_fMaxSpd);
msg.Read(out b.m_fCriRate);
msg.Read(out b.m_fCounterAddDmgRate);
msg.Read(out b.m_fAtkDistance);
msg.Read(out b.m_fAtkRange);
msg.Read(out b.m_fAtkheight_S);
msg.Read(out b.m_fAtkheight_E);
msg.Read(ref b.m_cRespawnType);
msg.Read(ref b.m_cAppearType);
	}
	
	/// <summary>
	/// List<TObjectData>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TObjectData> b)
	{
        // Object lists are the count followed by each record's full 26-scalar-plus-positions
        // block.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TObjectData> b)
	{
		b = new List<TObjectData>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TObjectData v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// List<TNpcData>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TNpcData> b)
	{
        // Declared ahead of the single-record TNpcData overload. C# resolves overloads regardless
        // of declaration order, so the element call still binds to it.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TNpcData> b)
	{
		b = new List<TNpcData>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TNpcData v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TNpcData
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TNpcData b)
	{
        // These calls are qualified with Marshaler. but still resolve to whichever Write overload
        // matches each field's type, in this class or its base. The summon position is written
        // last.
        Marshaler.Write(msg, b.m_cRespawnDelay);
Marshaler.Write(msg, b.m_nParentSpawnerTID);
Marshaler.Write(msg, b.m_cSummonType);
Write(msg, b.m_SummonPos);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TNpcData b)
	{
		b = new TNpcData();
        // Reads the three values and then the summon position, matching the write sequence one for
        // one.
        Marshaler.Read(msg, out b.m_cRespawnDelay);
Marshaler.Read(msg, out b.m_nParentSpawnerTID);
Marshaler.Read(msg, out b.m_cSummonType);
Read(msg, out b.m_SummonPos);
	}
	
	/// <summary>
	/// TNpcDataEx
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TNpcDataEx b)
	{
        // An NPC is written as its full object record followed by its NPC-specific record. The
        // wire form is the TObjectData block immediately followed by the TNpcData block.
        Write(msg, b.m_ObjectData);
Write(msg, b.m_NpcData);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TNpcDataEx b)
	{
		b = new TNpcDataEx();
        // The object data must be read before the NPC data because that is the order the writer
        // used. Swapping these two lines would misread every field.
        Read(msg, out b.m_ObjectData);
Read(msg, out b.m_NpcData);
	}
	
	/// <summary>
	/// List<TNpcDataEx>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TNpcDataEx> b)
	{
        // Each element carries both nested blocks, so one count here covers two records per NPC.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TNpcDataEx> b)
	{
		b = new List<TNpcDataEx>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TNpcDataEx v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// List<long>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<long> b)
	{
        // The count still goes through msg.Write, but each element is routed through
        // Marshaler.Write rather than written directly. The Read overload below mirrors this
        // split.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Marshaler.Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<long> b)
	{
		b = new List<long>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    long v;
    // Element reads go through Marshaler.Read, matching the per-element Marshaler.Write on the
    // writing side.
    Marshaler.Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TBuffItem
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TBuffItem b)
	{
        // Writes two values, item template ID and count. The buff-item list closes the TClientData
        // record.
        msg.Write(b.m_nItemTID);
msg.Write(b.m_sItemCount);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TBuffItem b)
	{
		b = new TBuffItem();
        msg.Read(out b.m_nItemTID);
msg.Read(out b.m_sItemCount);
	}
	
	/// <summary>
	/// List<TBuffItem>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TBuffItem> b)
	{
        // Buff-item lists use the shared layout of the count, then two values per item.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TBuffItem> b)
	{
		b = new List<TBuffItem>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TBuffItem v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TCharacterData
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TCharacterData b)
	{
        // Writes class ID, job ID, the appearance list, then three more scalars. With three
        // appearance entries this produces 2 + (1 + 3) + 3 = 9 values.
        msg.Write(b.m_cClassID);
msg.Write(b.m_cJobID);
Write(msg, b.m_vecAppearence);
msg.Write(b.m_nExp);
msg.Write(b.m_sTopStage);
msg.Write(b.m_sTopTheme);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TCharacterData b)
	{
		b = new TCharacterData();
        msg.Read(ref b.m_cClassID);
msg.Read(ref b.m_cJobID);
// The appearance list reader consumes its own count and entries here, between the job ID and the
// experience value.
Read(msg, out b.m_vecAppearence);
msg.Read(out b.m_nExp);
msg.Read(out b.m_sTopStage);
msg.Read(out b.m_sTopTheme);
	}
	
	/// <summary>
	/// TCharacterDataEx
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TCharacterDataEx b)
	{
        // A character is written as its character data, then its object data, then its host ID.
        // Nested records are written in full at these positions.
        Write(msg, b.m_CharacterData);
Write(msg, b.m_ObjectData);
msg.Write(b.m_nHostID);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TCharacterDataEx b)
	{
		b = new TCharacterDataEx();
        // Reads the two nested records and then the host ID, in the order the Write overload used.
        Read(msg, out b.m_CharacterData);
Read(msg, out b.m_ObjectData);
msg.Read(out b.m_nHostID);
	}
	
	/// <summary>
	/// List<TCharacterDataEx>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TCharacterDataEx> b)
	{
        // Each element expands to a full character block plus an object block plus a host ID.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TCharacterDataEx> b)
	{
		b = new List<TCharacterDataEx>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TCharacterDataEx v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// List<TCharacterData>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TCharacterData> b)
	{
        // Uses the same element overload that forms the first part of TCharacterDataEx, without
        // the object data or host ID.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TCharacterData> b)
	{
		b = new List<TCharacterData>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TCharacterData v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TItem
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TItem b)
	{
        // Writes scalars with two nested lists at fixed positions: the option list after the
        // prefix ID and the link-skill list after the remaining period time. Option entries carry
        // their own inner lists, so item records vary in length.
        msg.Write(b.m_llItemUUID);
msg.Write(b.m_nItemTemplateID);
msg.Write(b.m_sItemCount);
msg.Write(b.m_cItemGrade);
msg.Write(b.m_nPreFixID);
Write(msg, b.m_vecAddItemOptionData);
msg.Write(b.m_dPeriodStartTime);
msg.Write(b.m_fPeriodRemainTime);
Write(msg, b.m_vecLinkSkillLearnTID);
msg.Write(b.m_cAwakenCount);
msg.Write(b.m_nItemExp);
msg.Write(b.m_cUpgradeLevel);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TItem b)
	{
		// Reads the same interleaving of scalars and lists. The two list reads must stay at the
		// same positions as the writes, or the values after them misalign.
		b = new TItem();
        msg.Read(out b.m_llItemUUID);
msg.Read(out b.m_nItemTemplateID);
msg.Read(out b.m_sItemCount);
msg.Read(ref b.m_cItemGrade);
msg.Read(out b.m_nPreFixID);
Read(msg, out b.m_vecAddItemOptionData);
msg.Read(ref b.m_dPeriodStartTime);
msg.Read(out b.m_fPeriodRemainTime);
Read(msg, out b.m_vecLinkSkillLearnTID);
msg.Read(ref b.m_cAwakenCount);
msg.Read(out b.m_nItemExp);
msg.Read(ref b.m_cUpgradeLevel);
	}
	
	/// <summary>
	/// List<TItem>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TItem> b)
	{
        // The count is followed by each item's variable-length record. A reader can only find item
        // N by reading items 0 to N−1.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TItem> b)
	{
		b = new List<TItem>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TItem v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TCharacterTotalInfo
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TCharacterTotalInfo b)
	{
        // Writes the character serial number, the extended character record, then five lists. The
        // nesting reaches from here through TCharacterDataEx into TCharacterData and its
        // appearance list. The element type of each list is whatever the field declares.
        msg.Write(b.m_nCharSN);
Write(msg, b.m_CharacterDataEx);
Write(msg, b.m_vecEquipItem);
Write(msg, b.m_vecAllSkill);
Write(msg, b.m_vecQuickSlot);
Write(msg, b.m_vecWeekPoint);
Write(msg, b.m_vecTopPoint);
	}
	
	/// <summary>
	/// Reads in the same order. The five list reads resolve to the overloads matching each field's
	/// declared list type.
	/// </summary>
	public static void Read(Nettention.Proud.Message msg, out TCharacterTotalInfo b)
	{
		b = new TCharacterTotalInfo();
        msg.Read(out b.m_nCharSN);
Read(msg, out b.m_CharacterDataEx);
Read(msg, out b.m_vecEquipItem);
Read(msg, out b.m_vecAllSkill);
Read(msg, out b.m_vecQuickSlot);
Read(msg, out b.m_vecWeekPoint);
Read(msg, out b.m_vecTopPoint);
	}
	
	/// <summary>
	/// List<TCharacterTotalInfo>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TCharacterTotalInfo> b)
	{
        // Each element carries one complete character tree, so this list is the deepest structure
        // written in this class.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TCharacterTotalInfo> b)
	{
		b = new List<TCharacterTotalInfo>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TCharacterTotalInfo v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TSpawner
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TSpawner b)
	{
        // Writes two IDs followed by the position through its vector overload.
        msg.Write(b.m_nID);
msg.Write(b.m_nTemplateID);
Write(msg, b.m_vCurrPos);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TSpawner b)
	{
		b = new TSpawner();
        msg.Read(out b.m_nID);
msg.Read(out b.m_nTemplateID);
Read(msg, out b.m_vCurrPos);
	}
	
	/// <summary>
	/// List<TSpawner>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TSpawner> b)
	{
        // Spawner lists follow the shared count-then-elements layout.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TSpawner> b)
	{
		b = new List<TSpawner>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TSpawner v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TMapEventReward
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TMapEventReward b)
	{
        // Writes three values: reward type, template ID and count.
        msg.Write(b.m_sRewardType);
msg.Write(b.m_nRewardTID);
msg.Write(b.m_sRewardCount);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TMapEventReward b)
	{
		b = new TMapEventReward();
        msg.Read(out b.m_sRewardType);
msg.Read(out b.m_nRewardTID);
msg.Read(out b.m_sRewardCount);
	}
	
	/// <summary>
	/// List<TMapEventReward>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TMapEventReward> b)
	{
        // Reward lists use the same count-prefixed layout as every other list in this class.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TMapEventReward> b)
	{
		b = new List<TMapEventReward>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TMapEventReward v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TStageElement
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TStageElement b)
	{
        // Writes five values. Unlike TStage, the max-player and difficulty values sit directly in
        // this record, with the current player count between them.
        msg.Write(b.m_nStageUID);
msg.Write(b.m_nStageTID);
msg.Write(b.m_cMaxPlayer);
msg.Write(b.m_cCurPlayer);
msg.Write(b.m_cDifficulty);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TStageElement b)
	{
		b = new TStageElement();
        msg.Read(out b.m_nStageUID);
msg.Read(out b.m_nStageTID);
// These three are ref reads into the new instance, matching the write order of max, current, then
// difficulty.
msg.Read(ref b.m_cMaxPlayer);
msg.Read(ref b.m_cCurPlayer);
msg.Read(ref b.m_cDifficulty);
	}
	
	/// <summary>
	/// List<TStageElement>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TStageElement> b)
	{
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TStageElement> b)
	{
		b = new List<TStageElement>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TStageElement v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TCharacterElement
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TCharacterElement b)
	{
        // Writes seven values: nickname, job, level, ping time and three flags.
        msg.Write(b.m_strNickname);
msg.Write(b.m_cJobID);
msg.Write(b.m_cLevel);
msg.Write(b.m_nPingTime);
msg.Write(b.m_bInDungeon);
msg.Write(b.m_bIsFriend);
msg.Write(b.m_bIsWait);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TCharacterElement b)
	{
		b = new TCharacterElement();
        msg.Read(out b.m_strNickname);
msg.Read(ref b.m_cJobID);
msg.Read(ref b.m_cLevel);
msg.Read(out b.m_nPingTime);
msg.Read(out b.m_bInDungeon);
msg.Read(out b.m_bIsFriend);
msg.Read(out b.m_bIsWait);
	}
	
	/// <summary>
	/// List<TCharacterElement>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TCharacterElement> b)
	{
        // Character-element lists use the count, then seven values per entry.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TCharacterElement> b)
	{
		b = new List<TCharacterElement>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TCharacterElement v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// List<TDropedItem>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TDropedItem> b)
	{
        // Declared before the single TDropedItem overload it calls. Declaration order does not
        // affect which overload is chosen.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TDropedItem> b)
	{
		b = new List<TDropedItem>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TDropedItem v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TDropedItem
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TDropedItem b)
	{
        // Writes seven values. Only x and z of the position go on the wire, written directly
        // between the grade and the count rather than through a vector overload.
        msg.Write(b.m_nObjectID);
msg.Write(b.m_nTemplateID);
msg.Write(b.m_nRemoveTimeMs);
msg.Write(b.m_sbGrade);
msg.Write(b.m_vCurrPos.x);
msg.Write(b.m_vCurrPos.z);
msg.Write(b.m_sCount);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TDropedItem b)
	{
		b = new TDropedItem();
        msg.Read(out b.m_nObjectID);
msg.Read(out b.m_nTemplateID);
msg.Read(out b.m_nRemoveTimeMs);
msg.Read(ref b.m_sbGrade);
// Only x and z are filled from msg. Any other component of m_vCurrPos keeps the value it had after
// construction.
msg.Read(out b.m_vCurrPos.x);
msg.Read(out b.m_vCurrPos.z);
msg.Read(out b.m_sCount);
	}
	
	/// <summary>
	/// List<TRewardItem>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TRewardItem> b)
	{
        // Reward-item lists follow the shared layout.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TRewardItem> b)
	{
		b = new List<TRewardItem>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TRewardItem v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TRewardItem
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TRewardItem b)
	{
        // The count field goes through Marshaler.Write while its neighbours use msg.Write. The
        // reader mirrors the same split on each field.
        msg.Write(b.m_nOwnerObejctID);
msg.Write(b.m_nTemplateID);
Marshaler.Write(msg, b.m_sCount);
msg.Write(b.m_cGrade);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TRewardItem b)
	{
		b = new TRewardItem();
        msg.Read(out b.m_nOwnerObejctID);
msg.Read(out b.m_nTemplateID);
// The count is read through Marshaler.Read at the same position it was written, between the
// template ID and the grade.
Marshaler.Read(msg, out b.m_sCount);
msg.Read(ref b.m_cGrade);
	}
	
	/// <summary>
	/// List<TAddItemOptionData>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TAddItemOptionData> b)
	{
        // Option lists sit inside TItem, so each item contributes one count here plus its option
        // records.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TAddItemOptionData> b)
	{
		b = new List<TAddItemOptionData>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TAddItemOptionData v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TAddItemOptionData
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TAddItemOptionData b)
	{
        // Writes the option ID, then a nested parameter list whose overload is chosen by
        // m_vecOptionParam's declared type. Each option therefore carries its own count.
        msg.Write(b.m_nOptionID);
Write(msg, b.m_vecOptionParam);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TAddItemOptionData b)
	{
		b = new TAddItemOptionData();
        msg.Read(out b.m_nOptionID);
Read(msg, out b.m_vecOptionParam);
	}
	
	/// <summary>
	/// List<TStatusParam>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TStatusParam> b)
	{
        // Status-parameter lists use the count, then two values per entry.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TStatusParam> b)
	{
		b = new List<TStatusParam>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TStatusParam v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TStatusParam
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TStatusParam b)
	{
        // Writes two values: parameter ID and value.
        msg.Write(b.m_sStatusParamID);
msg.Write(b.m_fStatusValue);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TStatusParam b)
	{
		b = new TStatusParam();
        msg.Read(out b.m_sStatusParamID);
msg.Read(out b.m_fStatusValue);
	}
	
	/// <summary>
	/// TSkill
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TSkill b)
	{
        // Writes two values: key ID and skill level.
        msg.Write(b.m_nKeyID);
msg.Write(b.m_cSkillLevel);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TSkill b)
	{
		b = new TSkill();
        msg.Read(out b.m_nKeyID);
msg.Read(ref b.m_cSkillLevel);
	}
	
	/// <summary>
	/// List<TSkill>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TSkill> b)
	{
        // Skill lists follow the shared count-then-elements layout.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TSkill> b)
	{
		b = new List<TSkill>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TSkill v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TFeverCondition
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TFeverCondition b)
	{
        // Writes two values: combo condition and fever point.
        msg.Write(b.m_sComboCondition);
msg.Write(b.m_sFeverPoint);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TFeverCondition b)
	{
		b = new TFeverCondition();
        msg.Read(out b.m_sComboCondition);
msg.Read(out b.m_sFeverPoint);
	}
	
	/// <summary>
	/// List<TFeverCondition>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TFeverCondition> b)
	{
        // This list is nested inside TFeverTemplate, between the max point and the status TID.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TFeverCondition> b)
	{
		b = new List<TFeverCondition>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TFeverCondition v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TStageClearRank
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TStageClearRank b)
	{
        // Writes twelve values. TID comes before UID here, the reverse of TStage and
        // TStageElement, so each type's order must be kept on its own.
        msg.Write(b.m_nStageTID);
msg.Write(b.m_nStageUID);
msg.Write(b.m_cTotalRank);
msg.Write(b.m_nTotalPoint);
msg.Write(b.m_cComboRank);
msg.Write(b.m_cComboRate);
msg.Write(b.m_cHitRank);
msg.Write(b.m_cHitRate);
msg.Write(b.m_cBossClearRank);
msg.Write(b.m_sBossClearTime);
msg.Write(b.m_nExp);
msg.Write(b.m_nGold);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TStageClearRank b)
	{
		b = new TStageClearRank();
        msg.Read(out b.m_nStageTID);
msg.Read(out b.m_nStageUID);
// Rank and rate fields use ref reads; the IDs, points, time, experience and gold use out, all in
// write order.
msg.Read(ref b.m_cTotalRank);
msg.Read(out b.m_nTotalPoint);
msg.Read(ref b.m_cComboRank);
msg.Read(ref b.m_cComboRate);
msg.Read(ref b.m_cHitRank);
msg.Read(ref b.m_cHitRate);
msg.Read(ref b.m_cBossClearRank);
msg.Read(out b.m_sBossClearTime);
msg.Read(out b.m_nExp);
msg.Read(out b.m_nGold);
	}
	
	/// <summary>
	/// TBuff
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TBuff b)
	{
        // Writes six values: UUID, status TID, transposer TID, remaining time, level and type.
        msg.Write(b.m_llBuffUUID);
msg.Write(b.m_nStatusTID);
msg.Write(b.m_nTransposerTID);
msg.Write(b.m_nRemainTime);
msg.Write(b.m_cLevel);
msg.Write(b.m_cBuffType);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TBuff b)
	{
		b = new TBuff();
        msg.Read(out b.m_llBuffUUID);
msg.Read(out b.m_nStatusTID);
msg.Read(out b.m_nTransposerTID);
msg.Read(out b.m_nRemainTime);
msg.Read(ref b.m_cLevel);
msg.Read(ref b.m_cBuffType);
	}
	
	/// <summary>
	/// List<TDamage>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TDamage> b)
	{
        // Damage lists use the count, then four values per entry.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TDamage> b)
	{
		b = new List<TDamage>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TDamage v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TDamage
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TDamage b)
	{
        // Writes four values: target ID, damage, damage type and combo count.
        msg.Write(b.m_nTargetID);
msg.Write(b.m_nDamage);
msg.Write(b.m_cDamageType);
msg.Write(b.m_cComboCount);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TDamage b)
	{
		b = new TDamage();
        msg.Read(out b.m_nTargetID);
msg.Read(out b.m_nDamage);
msg.Read(ref b.m_cDamageType);
msg.Read(ref b.m_cComboCount);
	}
	
	/// <summary>
	/// EnterMessage
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TMoveInZone b)
	{
        // Writes the zone, mission and spawner IDs, the position through its vector overload, then
        // three scalars.
        msg.Write(b.m_nZoneTID);
msg.Write(b.m_nMissionTID);
msg.Write(b.m_nSpawnerTID);
Write(msg, b.m_vCurrPos);
msg.Write(b.m_cAY);
msg.Write(b.m_cDir);
msg.Write(b.m_cTeamID);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TMoveInZone b)
	{
		b = new TMoveInZone();
        msg.Read(out b.m_nZoneTID);
msg.Read(out b.m_nMissionTID);
msg.Read(out b.m_nSpawnerTID);
Read(msg, out b.m_vCurrPos);
msg.Read(ref b.m_cAY);
msg.Read(ref b.m_cDir);
msg.Read(ref b.m_cTeamID);
	}
	
	/// <summary>
	/// List<TQuickSlot>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TQuickSlot> b)
	{
        // Quick-slot lists follow the shared layout.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TQuickSlot> b)
	{
		b = new List<TQuickSlot>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TQuickSlot v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TQuickSlot
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TQuickSlot b)
	{
        // Writes three values: type, index and a 64-bit-named value.
        msg.Write(b.m_cType);
msg.Write(b.m_cIndex);
msg.Write(b.m_llValue);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TQuickSlot b)
	{
		b = new TQuickSlot();
        msg.Read(ref b.m_cType);
msg.Read(ref b.m_cIndex);
msg.Read(out b.m_llValue);
	}
	
	/// <summary>
	/// TSyncMessage
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TSyncMessage b)
	{
        // Writes the object ID, current and destination positions, then eight scalars. Both
        // positions use whichever vector overload their declared types select.
        msg.Write(b.m_nObjectID);
Write(msg, b.m_vCurrPos);
Write(msg, b.m_vDestPos);
msg.Write(b.m_cAngle);
msg.Write(b.m_cLookDir);
msg.Write(b.m_cMoveType);
msg.Write(b.m_cMoveMethod);
msg.Write(b.m_cSubSTateType);
msg.Write(b.m_cPostureType);
msg.Write(b.m_cCommandType);
msg.Write(b.m_cCollisionType);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TSyncMessage b)
	{
		b = new TSyncMessage();
        msg.Read(out b.m_nObjectID);
// Both positions are read before the eight scalars, matching the writer. The eight ref reads
// follow in the same sequence.
Read(msg, out b.m_vCurrPos);
Read(msg, out b.m_vDestPos);
msg.Read(ref b.m_cAngle);
msg.Read(ref b.m_cLookDir);
msg.Read(ref b.m_cMoveType);
msg.Read(ref b.m_cMoveMethod);
msg.Read(ref b.m_cSubSTateType);
msg.Read(ref b.m_cPostureType);
msg.Read(ref b.m_cCommandType);
msg.Read(ref b.m_cCollisionType);
	}
	
	/// <summary>
	/// TAttackMessage
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TAttackMessage b)
	{
        // Writes the attack ID, position, skill TID, then look direction, sub-state and command
        // type.
        msg.Write(b.m_nAttackID);
Write(msg, b.m_vCurrPos);
msg.Write(b.m_nSkillTID);
msg.Write(b.m_cLookDir);
msg.Write(b.m_cSubStateType);
msg.Write(b.m_cCommandType);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TAttackMessage b)
	{
		b = new TAttackMessage();
        msg.Read(out b.m_nAttackID);
Read(msg, out b.m_vCurrPos);
msg.Read(out b.m_nSkillTID);
msg.Read(ref b.m_cLookDir);
msg.Read(ref b.m_cSubStateType);
msg.Read(ref b.m_cCommandType);
	}
	
	/// <summary>
	/// THitMessage
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, THitMessage b)
	{
        // Writes eleven values, with the position second. The field names are used exactly as
        // declared, so renaming one means changing both the Write and Read overloads.
        msg.Write(b.m_nTargetID);
Write(msg, b.m_vPoistion);
msg.Write(b.m_nSkillTID);
msg.Write(b.m_nHItTID);
msg.Write(b.m_cSubStateType);
msg.Write(b.m_cDamageType);
msg.Write(b.m_fRemainTime);
msg.Write(b.m_bAttackSuccess);
msg.Write(b.m_nNormalDamage);
msg.Write(b.m_cDirectionArrow);
msg.Write(b.m_fStatePlayTime);
	}
	
	public static void Read(Nettention.Proud.Message msg, out THitMessage b)
	{
		b = new THitMessage();
        msg.Read(out b.m_nTargetID);
// The position read happens right after the target ID, in the same slot it was written.
Read(msg, out b.m_vPoistion);
msg.Read(out b.m_nSkillTID);
msg.Read(out b.m_nHItTID);
msg.Read(ref b.m_cSubStateType);
msg.Read(ref b.m_cDamageType);
msg.Read(out b.m_fRemainTime);
msg.Read(out b.m_bAttackSuccess);
msg.Read(out b.m_nNormalDamage);
msg.Read(ref b.m_cDirectionArrow);
msg.Read(out b.m_fStatePlayTime);
	}
	
	/// <summary>
	/// TEndPosMessage
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TEndPosMessage b)
	{
        // Writes the object ID and current position only.
        msg.Write(b.m_nObjectID);
Write(msg, b.m_vCurrPos);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TEndPosMessage b)
	{
		b = new TEndPosMessage();
        msg.Read(out b.m_nObjectID);
Read(msg, out b.m_vCurrPos);
	}
	
	/// <summary>
	/// TAICommand
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TAICommand b)
	{
        // The whole record is a single ID field.
        msg.Write(b.m_nTaratID);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TAICommand b)
	{
		b = new TAICommand();
        msg.Read(out b.m_nTaratID);
	}
	
	/// <summary>
	/// TClientData
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TClientData b)
	{
        // Writes 29 scalar fields, then the buff-item list last. The list's variable length
        // therefore never shifts any scalar position.
        msg.Write(b.m_strNickname);
msg.Write(b.m_strUserID);
msg.Write(b.m_cPlatFormCode);
msg.Write(b.m_nGold);
msg.Write(b.m_nGem);
msg.Write(b.m_sHeart);
msg.Write(b.m_sRaidTicket);
msg.Write(b.m_nRemainAddHeartTime);
msg.Write(b.m_sPostHeartNum);
msg.Write(b.m_snLastConnectCharID);
msg.Write(b.m_bMessageBlock);
msg.Write(b.m_bFirstAttendance);
msg.Write(b.m_cAttendanceDays);
msg.Write(b.m_nInviteNum);
msg.Write(b.m_sFriendPoint);
msg.Write(b.m_sRemainFriendPointToday);
msg.Write(b.m_nFriendNum);
msg.Write(b.m_cUserType);
msg.Write(b.m_cTutorialDungeon);
msg.Write(b.m_cTutorialReady);
msg.Write(b.m_cTutorialStore);
msg.Write(b.m_cTutorialSkill);
msg.Write(b.m_cTutorialInven);
msg.Write(b.m_cRemainInviteNumToday);
msg.Write(b.m_cRemainSendHeartNumToday);
msg.Write(b.m_cRemainNoteNumToday);
msg.Write(b.m_cReview);
msg.Write(b.m_bProfilePicture);
msg.Write(b.m_bPresentBlock);
Write(msg, b.m_vecBuffItem);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TClientData b)
	{
		b = new TClientData();
        msg.Read(out b.m_strNickname);
msg.Read(out b.m_strUserID);
msg.Read(ref b.m_cPlatFormCode);
msg.Read(out b.m_nGold);
msg.Read(out b.m_nGem);
msg.Read(out b.m_sHeart);
msg.Read(out b.m_sRaidTicket);
msg.Read(out b.m_nRemainAddHeartTime);
msg.Read(out b.m_sPostHeartNum);
msg.Read(out b.m_snLastConnectCharID);
msg.Read(out b.m_bMessageBlock);
msg.Read(out b.m_bFirstAttendance);
msg.Read(ref b.m_cAttendanceDays);
msg.Read(out b.m_nInviteNum);
msg.Read(out b.m_sFriendPoint);
msg.Read(out b.m_sRemainFriendPointToday);
msg.Read(out b.m_nFriendNum);
msg.Read(ref b.m_cUserType);
msg.Read(ref b.m_cTutorialDungeon);
msg.Read(ref b.m_cTutorialReady);
msg.Read(ref b.m_cTutorialStore);
msg.Read(ref b.m_cTutorialSkill);
msg.Read(ref b.m_cTutorialInven);
msg.Read(ref b.m_cRemainInviteNumToday);
msg.Read(ref b.m_cRemainSendHeartNumToday);
msg.Read(ref b.m_cRemainNoteNumToday);
msg.Read(ref b.m_cReview);
msg.Read(out b.m_bProfilePicture);
msg.Read(out b.m_bPresentBlock);
// The buff-item list is read last, consuming its own count and two values per entry.
Read(msg, out b.m_vecBuffItem);
	}
	
	/// <summary>
	/// User Info
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TClient b)
	{
        // A client is written as its client data, then the character list, then the bag-item list.
        // Each part's overload is chosen by the field's declared type.
        Write(msg, b.m_ClientData);
Write(msg, b.m_vecCharacter);
Write(msg, b.m_vecBagItem);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TClient b)
	{
		b = new TClient();
        // Reads the three parts in write order. Each nested reader consumes its full block before
        // the next begins.
        Read(msg, out b.m_ClientData);
Read(msg, out b.m_vecCharacter);
Read(msg, out b.m_vecBagItem);
	}
	
	/// <summary>
	/// TFriendBase
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TFriendBase b)
	{
        // Writes two values: user ID and message-block flag.
        msg.Write(b.m_strUserID);
msg.Write(b.m_bMessageBlock);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TFriendBase b)
	{
		b = new TFriendBase();
        msg.Read(out b.m_strUserID);
msg.Read(out b.m_bMessageBlock);
	}
	
	/// <summary>
	/// List<TPoint>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TPoint> b)
	{
        // Point lists follow the shared layout.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TPoint> b)
	{
		b = new List<TPoint>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TPoint v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TPoint
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TPoint b)
	{
        // Writes two values: stage TID and point.
        msg.Write(b.m_nStageTID);
msg.Write(b.m_nPoint);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TPoint b)
	{
		b = new TPoint();
        msg.Read(out b.m_nStageTID);
msg.Read(out b.m_nPoint);
	}
	
	/// <summary>
	/// List<TKaTokFriend>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TKaTokFriend> b)
	{
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TKaTokFriend> b)
	{
		b = new List<TKaTokFriend>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TKaTokFriend v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TKaTokFriend
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TKaTokFriend b)
	{
        // Has the same two-field shape as TFriendBase, but the first field here is m_llUserID
        // rather than m_strUserID.
        msg.Write(b.m_llUserID);
msg.Write(b.m_bMessageBlock);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TKaTokFriend b)
	{
		b = new TKaTokFriend();
        msg.Read(out b.m_llUserID);
msg.Read(out b.m_bMessageBlock);
	}
	
	/// <summary>
	/// List<TFriendBase>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TFriendBase> b)
	{
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TFriendBase> b)
	{
		b = new List<TFriendBase>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TFriendBase v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TFriendScore
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TFriendScore b)
	{
        // Writes two values: nickname, then point.
        msg.Write(b.m_strNickname);
msg.Write(b.m_nPoint);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TFriendScore b)
	{
		b = new TFriendScore();
        msg.Read(out b.m_strNickname);
msg.Read(out b.m_nPoint);
	}
	
	/// <summary>
	/// List<TFriendScore>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TFriendScore> b)
	{
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TFriendScore> b)
	{
		b = new List<TFriendScore>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TFriendScore v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// THeartPostInfo
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, THeartPostInfo b)
	{
        // Writes four values: UUID, sender nickname, remaining day and heart type.
        msg.Write(b.m_llHeartUUID);
msg.Write(b.m_strSendNick);
msg.Write(b.m_cRemainDay);
msg.Write(b.m_cHeartType);
	}
	
	public static void Read(Nettention.Proud.Message msg, out THeartPostInfo b)
	{
		b = new THeartPostInfo();
        msg.Read(out b.m_llHeartUUID);
msg.Read(out b.m_strSendNick);
msg.Read(ref b.m_cRemainDay);
msg.Read(ref b.m_cHeartType);
	}
	
	/// <summary>
	/// List<THeartPostInfo>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<THeartPostInfo> b)
	{
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<THeartPostInfo> b)
	{
		b = new List<THeartPostInfo>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    THeartPostInfo v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TCyronexAuthInfo
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TCyronexAuthInfo b)
	{
        // Writes five values. The GUID and auth token share names with two fields of TAuthResult,
        // in the same relative order.
        msg.Write(b.m_llGUID);
msg.Write(b.m_nAuthToken);
msg.Write(b.m_nPlatformCode);
msg.Write(b.m_strPlatformUserID);
msg.Write(b.m_strPlatformViewDomain);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TCyronexAuthInfo b)
	{
		b = new TCyronexAuthInfo();
        msg.Read(out b.m_llGUID);
msg.Read(out b.m_nAuthToken);
msg.Read(out b.m_nPlatformCode);
msg.Read(out b.m_strPlatformUserID);
msg.Read(out b.m_strPlatformViewDomain);
	}
	
	/// <summary>
	/// TFeverTemplate
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TFeverTemplate b)
	{
        // Writes two scalars, the fever-condition list, then two more scalars. The list's count
        // sits in the middle of the record.
        msg.Write(b.m_cFeverTID);
msg.Write(b.m_nMaxFeverPoint);
Write(msg, b.m_vecFeverCondition);
msg.Write(b.m_nStatusTID);
msg.Write(b.m_sFeverReduce);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TFeverTemplate b)
	{
		b = new TFeverTemplate();
        msg.Read(ref b.m_cFeverTID);
msg.Read(out b.m_nMaxFeverPoint);
// The condition list is read between the max point and the status TID, exactly where it was
// written.
Read(msg, out b.m_vecFeverCondition);
msg.Read(out b.m_nStatusTID);
msg.Read(out b.m_sFeverReduce);
	}
	
	/// <summary>
	/// TResultPoint
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TResultPoint b)
	{
        // Writes four point values, total first.
        msg.Write(b.m_nTotalPoint);
msg.Write(b.m_nMobPoint);
msg.Write(b.m_nClearTimePoint);
msg.Write(b.m_nLevelBounsPoint);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TResultPoint b)
	{
		b = new TResultPoint();
        msg.Read(out b.m_nTotalPoint);
msg.Read(out b.m_nMobPoint);
msg.Read(out b.m_nClearTimePoint);
msg.Read(out b.m_nLevelBounsPoint);
	}
	
	/// <summary>
	/// TBuddy
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TBuddy b)
	{
        // Writes eleven values: two strings, four ref-read fields, remaining heart time, two
        // flags, point and a picture flag.
        msg.Write(b.m_strUserID);
msg.Write(b.m_strNickname);
msg.Write(b.m_cLevel);
msg.Write(b.m_cJobID);
msg.Write(b.m_cLastConnectDay);
msg.Write(b.m_cStatus);
msg.Write(b.m_nRemainSendHeartTime);
msg.Write(b.m_bIsConnect);
msg.Write(b.m_bMessageBlock);
msg.Write(b.m_nPoint);
msg.Write(b.m_bProfilePicture);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TBuddy b)
	{
		b = new TBuddy();
        msg.Read(out b.m_strUserID);
msg.Read(out b.m_strNickname);
msg.Read(ref b.m_cLevel);
msg.Read(ref b.m_cJobID);
msg.Read(ref b.m_cLastConnectDay);
msg.Read(ref b.m_cStatus);
msg.Read(out b.m_nRemainSendHeartTime);
msg.Read(out b.m_bIsConnect);
msg.Read(out b.m_bMessageBlock);
msg.Read(out b.m_nPoint);
msg.Read(out b.m_bProfilePicture);
	}
	
	/// <summary>
	/// List<TBuddy>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TBuddy> b)
	{
        // Buddy lists use the count, then eleven values per entry.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TBuddy> b)
	{
		b = new List<TBuddy>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TBuddy v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// List<TStageCoolTime>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TStageCoolTime> b)
	{
        // Declared before its element overload; overload resolution still binds to it.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TStageCoolTime> b)
	{
		b = new List<TStageCoolTime>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TStageCoolTime v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TStageCoolTime
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TStageCoolTime b)
	{
        // Writes two values: stage TID and remaining time.
        msg.Write(b.m_nStageTID);
msg.Write(b.m_nRemainTime);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TStageCoolTime b)
	{
		b = new TStageCoolTime();
        msg.Read(out b.m_nStageTID);
msg.Read(out b.m_nRemainTime);
	}
	
	/// <summary>
	/// TNote
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TNote b)
	{
        // Writes nine values: index, sender nickname and type, send time, read flag, item TID and
        // count, receive flag, then the message text.
        msg.Write(b.m_llNoteIndex);
msg.Write(b.m_strSendUserNick);
msg.Write(b.m_cSendUserType);
msg.Write(b.m_strSendTime);
msg.Write(b.m_bReadState);
msg.Write(b.m_nItemTID);
msg.Write(b.m_nItemCount);
msg.Write(b.m_bItemReceiveState);
msg.Write(b.m_strSendMessage);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TNote b)
	{
		b = new TNote();
        msg.Read(out b.m_llNoteIndex);
msg.Read(out b.m_strSendUserNick);
msg.Read(ref b.m_cSendUserType);
msg.Read(out b.m_strSendTime);
msg.Read(out b.m_bReadState);
msg.Read(out b.m_nItemTID);
msg.Read(out b.m_nItemCount);
msg.Read(out b.m_bItemReceiveState);
msg.Read(out b.m_strSendMessage);
	}
	
	/// <summary>
	/// List<TNote>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TNote> b)
	{
        // Note lists follow the shared layout.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TNote> b)
	{
		b = new List<TNote>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TNote v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TKakaoPush
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TKAKAOPushString b)
	{
        // Writes three values: type, title and body string.
        msg.Write(b.m_cType);
msg.Write(b.m_strTitle);
msg.Write(b.m_strString);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TKAKAOPushString b)
	{
		b = new TKAKAOPushString();
        msg.Read(ref b.m_cType);
msg.Read(out b.m_strTitle);
msg.Read(out b.m_strString);
	}
	
	/// <summary>
	/// List<TKakaoPush>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TKAKAOPushString> b)
	{
        // Push-string lists use the count, then three values per entry.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TKAKAOPushString> b)
	{
		b = new List<TKAKAOPushString>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TKAKAOPushString v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TNotice
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TNotice b)
	{
        // Writes six values. The three date fields are read back with ref and the ID and contents
        // with out, in write order.
        msg.Write(b.m_nNoticeID);
msg.Write(b.m_cNoticeType);
msg.Write(b.m_dBeginDate);
msg.Write(b.m_dEndDate);
msg.Write(b.m_dUpdateTime);
msg.Write(b.m_strContents);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TNotice b)
	{
		b = new TNotice();
        msg.Read(out b.m_nNoticeID);
msg.Read(ref b.m_cNoticeType);
msg.Read(ref b.m_dBeginDate);
msg.Read(ref b.m_dEndDate);
msg.Read(ref b.m_dUpdateTime);
msg.Read(out b.m_strContents);
	}
	
	/// <summary>
	/// List<TNotice>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TNotice> b)
	{
        // Notice lists follow the shared layout.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TNotice> b)
	{
		b = new List<TNotice>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TNotice v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TEventBuff
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TEventBuff b)
	{
        // Writes the event ID, then four ratio and experience values.
        msg.Write(b.m_nEventID);
msg.Write(b.m_sExpRatio);
msg.Write(b.m_sNpcDropRatio);
msg.Write(b.m_sStageDropRatio);
msg.Write(b.m_sItemUpgradeExp);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TEventBuff b)
	{
		b = new TEventBuff();
        msg.Read(out b.m_nEventID);
msg.Read(out b.m_sExpRatio);
msg.Read(out b.m_sNpcDropRatio);
msg.Read(out b.m_sStageDropRatio);
msg.Read(out b.m_sItemUpgradeExp);
	}
	
	/// <summary>
	/// List<TEventBuff>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TEventBuff> b)
	{
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TEventBuff> b)
	{
		b = new List<TEventBuff>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TEventBuff v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TNoticeBase
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TNoticeBase b)
	{
        // Writes two values: notice type, then contents. This is the same relative order those
        // fields have in TNotice, without the ID and dates.
        msg.Write(b.m_cNoticeType);
msg.Write(b.m_strContents);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TNoticeBase b)
	{
		b = new TNoticeBase();
        msg.Read(ref b.m_cNoticeType);
msg.Read(out b.m_strContents);
	}
	
	/// <summary>
	/// List<TNoticeBase>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TNoticeBase> b)
	{
        // Base-notice lists use the count, then two values per entry.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TNoticeBase> b)
	{
		b = new List<TNoticeBase>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TNoticeBase v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TQuest
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TQuest b)
	{
        // Writes three values: quest TID, task count and quest state.
        msg.Write(b.m_nQuestTID);
msg.Write(b.m_sTaskCount);
msg.Write(b.m_cQuestState);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TQuest b)
	{
		b = new TQuest();
        msg.Read(out b.m_nQuestTID);
msg.Read(out b.m_sTaskCount);
msg.Read(ref b.m_cQuestState);
	}
	
	/// <summary>
	/// List<TQuest>
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, List<TQuest> b)
	{
        // Quest lists follow the shared count-then-elements layout.
        msg.Write(b.Count);
for (int i = 0; i < b.Count; ++i)
{
    Write(msg, b[i]);
}
	}
	
	public static void Read(Nettention.Proud.Message msg, out List<TQuest> b)
	{
		b = new List<TQuest>();
        int nCount = 0;
		msg.Read(out nCount);
for (int i = 0; i < nCount; ++i)
{
    TQuest v;
    Read(msg, out v);
    b.Add(v);
}
	}
	
	/// <summary>
	/// TiOSPurchase
	/// </summary>
	public static void Write(Nettention.Proud.Message msg, TiOSPurchase b)
	{
        // Writes two strings: the receipt data, then its encoded form. The Read overload expects
        // them in this order.
        msg.Write(b.m_strReceiptData);
msg.Write(b.m_strReceiptDataEncoded);
	}
	
	public static void Read(Nettention.Proud.Message msg, out TiOSPurchase b)
	{
		b = new TiOSPurchase();
        msg.Read(out b.m_strReceiptData);
msg.Read(out b.m_strReceiptDataEncoded);
	}
	}
}
