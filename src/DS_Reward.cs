/*
 * Defines three record types for reward tables: a reward group with a default entry plus twenty
 * reward/probability pairs, an item reward with three probability values, a default item and
 * thirty item/probability pairs, and a five-item sample record. Each is filled from a database row
 * by SetDBData, which walks a caller-supplied list of column ordinals in declaration order. The
 * first two can also be written to and read back from a binary stream with SaveData and LoadData,
 * which use the same field order, so a record saved by one is restored field for field by the
 * other. None of the methods validate or interpret the values; they only move them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Data;

/// <summary>
/// Holds one reward group row. All integer fields start at -1, and that value survives only on an
/// instance that neither SetDBData nor LoadData has filled, since both overwrite every field.
/// </summary>
public class Reward_BaseData
{	
	/// <summary>
	/// Identifier of the group; it is the first value read and the first value written, so it leads
	/// each saved record.
	/// </summary>
	public int int_RewardGroupTID = -1;
	public string text_RewardGroupName = string.Empty;
	/// <summary>
	/// Read and saved like the other integers; nothing in this class follows this link or checks it
	/// against another table.
	/// </summary>
	public int int_RewardLink = -1;
	public int int_DefaultRewardTID = -1;
	/// <summary>
	/// Reward and probability fields come in twenty numbered pairs, each reward immediately
	/// followed by its probability in every read and write order; values are stored as given, with
	/// no range check, and the class never sums or normalizes the probabilities.
	/// </summary>
	public int int_Reward01 = -1;
	public int int_RewardProbability01 = -1;
	public int int_Reward02 = -1;
	public int int_RewardProbability02 = -1;
	public int int_Reward03 = -1;
	public int int_RewardProbability03 = -1;
	public int int_Reward04 = -1;
	public int int_RewardProbability04 = -1;
	public int int_Reward05 = -1;
	public int int_RewardProbability05 = -1;
	public int int_Reward06 = -1;
	public int int_RewardProbability06 = -1;
	public int int_Reward07 = -1;
	public int int_RewardProbability07 = -1;
	public int int_Reward08 = -1;
	public int int_RewardProbability08 = -1;
	public int int_Reward09 = -1;
	public int int_RewardProbability09 = -1;
	public int int_Reward10 = -1;
	public int int_RewardProbability10 = -1;
	public int int_Reward11 = -1;
	public int int_RewardProbability11 = -1;
	public int int_Reward12 = -1;
	public int int_RewardProbability12 = -1;
	public int int_Reward13 = -1;
	public int int_RewardProbability13 = -1;
	public int int_Reward14 = -1;
	public int int_RewardProbability14 = -1;
	public int int_Reward15 = -1;
	public int int_RewardProbability15 = -1;
	public int int_Reward16 = -1;
	public int int_RewardProbability16 = -1;
	public int int_Reward17 = -1;
	public int int_RewardProbability17 = -1;
	public int int_Reward18 = -1;
	public int int_RewardProbability18 = -1;
	public int int_Reward19 = -1;
	public int int_RewardProbability19 = -1;
	public int int_Reward20 = -1;
	public int int_RewardProbability20 = -1;

	/// <summary>
	/// Copies one row into the fields. FieldType maps position to column ordinal: entry 0 gives the
	/// column for the group ID, entry 1 the name, and so on, so it must hold at least 44 entries (4
	/// leading values plus 20 pairs) or the list indexer throws. Each integer cast unboxes the
	/// column value, which succeeds only when the reader returns a boxed Int32; a DBNull or any
	/// other type throws InvalidCastException, and the fields assigned before that point keep their
	/// new values.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		// Index advances once per field, so the assignment order below is the contract with
		// FieldType; reordering these lines without reordering the list puts values into the wrong
		// fields.
		int Index = 0;
		int_RewardGroupTID = (int)readData[FieldType[Index++]];
		// The name is converted with ToString rather than cast, so this column accepts any type,
		// unlike the integer columns.
		text_RewardGroupName = readData[FieldType[Index++]].ToString();
		int_RewardLink = (int)readData[FieldType[Index++]];
		int_DefaultRewardTID = (int)readData[FieldType[Index++]];
		// Example: with FieldType = [0, 1, 2, ...], Reward01 comes from column 4 and its
		// probability from column 5; in general the n-th pair reads positions 2n+2 and 2n+3, so
		// pair 20 uses positions 42 and 43.
		int_Reward01 = (int)readData[FieldType[Index++]];
		int_RewardProbability01 = (int)readData[FieldType[Index++]];
		int_Reward02 = (int)readData[FieldType[Index++]];
		int_RewardProbability02 = (int)readData[FieldType[Index++]];
		int_Reward03 = (int)readData[FieldType[Index++]];
		int_RewardProbability03 = (int)readData[FieldType[Index++]];
		int_Reward04 = (int)readData[FieldType[Index++]];
		int_RewardProbability04 = (int)readData[FieldType[Index++]];
		int_Reward05 = (int)readData[FieldType[Index++]];
		int_RewardProbability05 = (int)readData[FieldType[Index++]];
		int_Reward06 = (int)readData[FieldType[Index++]];
		int_RewardProbability06 = (int)readData[FieldType[Index++]];
		int_Reward07 = (int)readData[FieldType[Index++]];
		int_RewardProbability07 = (int)readData[FieldType[Index++]];
		int_Reward08 = (int)readData[FieldType[Index++]];
		int_RewardProbability08 = (int)readData[FieldType[Index++]];
		int_Reward09 = (int)readData[FieldType[Index++]];
		int_RewardProbability09 = (int)readData[FieldType[Index++]];
		int_Reward10 = (int)readData[FieldType[Index++]];
		int_RewardProbability10 = (int)readData[FieldType[Index++]];
		int_Reward11 = (int)readData[FieldType[Index++]];
		int_RewardProbability11 = (int)readData[FieldType[Index++]];
		int_Reward12 = (int)readData[FieldType[Index++]];
		int_RewardProbability12 = (int)readData[FieldType[Index++]];
		int_Reward13 = (int)readData[FieldType[Index++]];
		int_RewardProbability13 = (int)readData[FieldType[Index++]];
		int_Reward14 = (int)readData[FieldType[Index++]];
		int_RewardProbability14 = (int)readData[FieldType[Index++]];
		int_Reward15 = (int)readData[FieldType[Index++]];
		int_RewardProbability15 = (int)readData[FieldType[Index++]];
		int_Reward16 = (int)readData[FieldType[Index++]];
		int_RewardProbability16 = (int)readData[FieldType[Index++]];
		int_Reward17 = (int)readData[FieldType[Index++]];
		int_RewardProbability17 = (int)readData[FieldType[Index++]];
		int_Reward18 = (int)readData[FieldType[Index++]];
		int_RewardProbability18 = (int)readData[FieldType[Index++]];
		int_Reward19 = (int)readData[FieldType[Index++]];
		int_RewardProbability19 = (int)readData[FieldType[Index++]];
		int_Reward20 = (int)readData[FieldType[Index++]];
		int_RewardProbability20 = (int)readData[FieldType[Index++]];
	}

	/// <summary>
	/// Writes the record as a fixed sequence with no field tags or length header: the group ID as a
	/// four-byte integer, the name in whatever form Util.WriteTemplateString produces, then 42 more
	/// four-byte integers, 172 bytes of integers in all plus the name. Because nothing marks field
	/// boundaries, LoadData must read in exactly this order; adding, removing or moving a field
	/// here without the same change in LoadData makes every later value in the stream land in the
	/// wrong field.
	/// </summary>
	public void SaveData( BinaryWriter BW)
	{
		BW.Write(int_RewardGroupTID);
		// The name goes second through the shared helper, and LoadData reads it back with the
		// matching Util.ReadTemplateString at the same position.
		Util.WriteTemplateString(BW, text_RewardGroupName);
		BW.Write(int_RewardLink);
		BW.Write(int_DefaultRewardTID);
		BW.Write(int_Reward01);
		BW.Write(int_RewardProbability01);
		BW.Write(int_Reward02);
		BW.Write(int_RewardProbability02);
		BW.Write(int_Reward03);
		BW.Write(int_RewardProbability03);
		BW.Write(int_Reward04);
		BW.Write(int_RewardProbability04);
		BW.Write(int_Reward05);
		BW.Write(int_RewardProbability05);
		BW.Write(int_Reward06);
		BW.Write(int_RewardProbability06);
		BW.Write(int_Reward07);
		BW.Write(int_RewardProbability07);
		BW.Write(int_Reward08);
		BW.Write(int_RewardProbability08);
		BW.Write(int_Reward09);
		BW.Write(int_RewardProbability09);
		BW.Write(int_Reward10);
		BW.Write(int_RewardProbability10);
		BW.Write(int_Reward11);
		BW.Write(int_RewardProbability11);
		BW.Write(int_Reward12);
		BW.Write(int_RewardProbability12);
		BW.Write(int_Reward13);
		BW.Write(int_RewardProbability13);
		BW.Write(int_Reward14);
		BW.Write(int_RewardProbability14);
		BW.Write(int_Reward15);
		BW.Write(int_RewardProbability15);
		BW.Write(int_Reward16);
		BW.Write(int_RewardProbability16);
		BW.Write(int_Reward17);
		BW.Write(int_RewardProbability17);
		BW.Write(int_Reward18);
		BW.Write(int_RewardProbability18);
		BW.Write(int_Reward19);
		BW.Write(int_RewardProbability19);
		BW.Write(int_Reward20);
		BW.Write(int_RewardProbability20);
	}
	/// <summary>
	/// Restores the fields in the order SaveData wrote them, consuming one record from the reader's
	/// current position and leaving it at the start of whatever follows. If the stream ends early,
	/// BinaryReader throws EndOfStreamException and the fields read before that point keep their
	/// new values.
	/// </summary>
	public void LoadData( BinaryReader BR)
	{
		int_RewardGroupTID = BR.ReadInt32();
		// Read second, matching the write of the name right after the group ID; reading it at any
		// other position would consume the string's bytes as integers and shift everything after
		// it.
		text_RewardGroupName = Util.ReadTemplateString(BR);
		int_RewardLink = BR.ReadInt32();
		int_DefaultRewardTID = BR.ReadInt32();
		int_Reward01 = BR.ReadInt32();
		int_RewardProbability01 = BR.ReadInt32();
		int_Reward02 = BR.ReadInt32();
		int_RewardProbability02 = BR.ReadInt32();
		int_Reward03 = BR.ReadInt32();
		int_RewardProbability03 = BR.ReadInt32();
		int_Reward04 = BR.ReadInt32();
		int_RewardProbability04 = BR.ReadInt32();
		int_Reward05 = BR.ReadInt32();
		int_RewardProbability05 = BR.ReadInt32();
		int_Reward06 = BR.ReadInt32();
		int_RewardProbability06 = BR.ReadInt32();
		int_Reward07 = BR.ReadInt32();
		int_RewardProbability07 = BR.ReadInt32();
		int_Reward08 = BR.ReadInt32();
		int_RewardProbability08 = BR.ReadInt32();
		int_Reward09 = BR.ReadInt32();
		int_RewardProbability09 = BR.ReadInt32();
		int_Reward10 = BR.ReadInt32();
		int_RewardProbability10 = BR.ReadInt32();
		int_Reward11 = BR.ReadInt32();
		int_RewardProbability11 = BR.ReadInt32();
		int_Reward12 = BR.ReadInt32();
		int_RewardProbability12 = BR.ReadInt32();
		int_Reward13 = BR.ReadInt32();
		int_RewardProbability13 = BR.ReadInt32();
		int_Reward14 = BR.ReadInt32();
		int_RewardProbability14 = BR.ReadInt32();
		int_Reward15 = BR.ReadInt32();
		int_RewardProbability15 = BR.ReadInt32();
		int_Reward16 = BR.ReadInt32();
		int_RewardProbability16 = BR.ReadInt32();
		int_Reward17 = BR.ReadInt32();
		int_RewardProbability17 = BR.ReadInt32();
		int_Reward18 = BR.ReadInt32();
		int_RewardProbability18 = BR.ReadInt32();
		int_Reward19 = BR.ReadInt32();
		int_RewardProbability19 = BR.ReadInt32();
		int_Reward20 = BR.ReadInt32();
		int_RewardProbability20 = BR.ReadInt32();
	}
}
/// <summary>
/// Holds one item reward row: an ID and name, three probability values, a default item and thirty
/// item/probability pairs, all integers starting at -1 until a fill method overwrites them.
/// </summary>
public class Reward_ItemData
{	
	public int int_RewardTID = -1;
	public string text_RewardGroupName = string.Empty;
	/// <summary>
	/// These three probabilities are read and written as separate integers between the name and the
	/// default item; nothing in this class combines them with the per-item probabilities.
	/// </summary>
	public int int_NormalProbability = -1;
	public int int_EliteProbability = -1;
	public int int_RareProbability = -1;
	public int int_DefaultRewardItem = -1;
	/// <summary>
	/// Item ID and probability fields alternate in thirty numbered pairs, and every method handles
	/// them in the same interleaved order.
	/// </summary>
	public int int_ItemTID01 = -1;
	public int int_ItemRewardProbability01 = -1;
	public int int_ItemTID02 = -1;
	public int int_ItemRewardProbability02 = -1;
	public int int_ItemTID03 = -1;
	public int int_ItemRewardProbability03 = -1;
	public int int_ItemTID04 = -1;
	public int int_ItemRewardProbability04 = -1;
	public int int_ItemTID05 = -1;
	public int int_ItemRewardProbability05 = -1;
	public int int_ItemTID06 = -1;
	public int int_ItemRewardProbability06 = -1;
	public int int_ItemTID07 = -1;
	public int int_ItemRewardProbability07 = -1;
	public int int_ItemTID08 = -1;
	public int int_ItemRewardProbability08 = -1;
	public int int_ItemTID09 = -1;
	public int int_ItemRewardProbability09 = -1;
	public int int_ItemTID10 = -1;
	public int int_ItemRewardProbability10 = -1;
	public int int_ItemTID11 = -1;
	public int int_ItemRewardProbability11 = -1;
	public int int_ItemTID12 = -1;
	public int int_ItemRewardProbability12 = -1;
	public int int_ItemTID13 = -1;
	public int int_ItemRewardProbability13 = -1;
	public int int_ItemTID14 = -1;
	public int int_ItemRewardProbability14 = -1;
	public int int_ItemTID15 = -1;
	public int int_ItemRewardProbability15 = -1;
	public int int_ItemTID16 = -1;
	public int int_ItemRewardProbability16 = -1;
	public int int_ItemTID17 = -1;
	public int int_ItemRewardProbability17 = -1;
	public int int_ItemTID18 = -1;
	public int int_ItemRewardProbability18 = -1;
	public int int_ItemTID19 = -1;
	public int int_ItemRewardProbability19 = -1;
	public int int_ItemTID20 = -1;
	public int int_ItemRewardProbability20 = -1;
	public int int_ItemTID21 = -1;
	public int int_ItemRewardProbability21 = -1;
	public int int_ItemTID22 = -1;
	public int int_ItemRewardProbability22 = -1;
	public int int_ItemTID23 = -1;
	public int int_ItemRewardProbability23 = -1;
	public int int_ItemTID24 = -1;
	public int int_ItemRewardProbability24 = -1;
	public int int_ItemTID25 = -1;
	public int int_ItemRewardProbability25 = -1;
	public int int_ItemTID26 = -1;
	public int int_ItemRewardProbability26 = -1;
	public int int_ItemTID27 = -1;
	public int int_ItemRewardProbability27 = -1;
	public int int_ItemTID28 = -1;
	public int int_ItemRewardProbability28 = -1;
	public int int_ItemTID29 = -1;
	public int int_ItemRewardProbability29 = -1;
	public int int_ItemTID30 = -1;
	public int int_ItemRewardProbability30 = -1;
	/// <summary>
	/// Fills the fields from one row using the same position-to-column scheme as Reward_BaseData,
	/// but this record needs at least 66 FieldType entries: 6 leading values plus 30 pairs. The
	/// n-th item pair reads positions 2n+4 and 2n+5, so ItemTID01 comes from FieldType[6] and
	/// ItemTID30 from FieldType[64], with its probability at FieldType[65]. Each integer column
	/// must hold a boxed Int32 or the cast throws.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int Index = 0;
		int_RewardTID = (int)readData[FieldType[Index++]];
		// The name is the only field taken with ToString, and it sits second, so FieldType[1] must
		// point at the name column.
		text_RewardGroupName = readData[FieldType[Index++]].ToString();
		int_NormalProbability = (int)readData[FieldType[Index++]];
		int_EliteProbability = (int)readData[FieldType[Index++]];
		int_RareProbability = (int)readData[FieldType[Index++]];
		int_DefaultRewardItem = (int)readData[FieldType[Index++]];
		int_ItemTID01 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability01 = (int)readData[FieldType[Index++]];
		int_ItemTID02 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability02 = (int)readData[FieldType[Index++]];
		int_ItemTID03 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability03 = (int)readData[FieldType[Index++]];
		int_ItemTID04 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability04 = (int)readData[FieldType[Index++]];
		int_ItemTID05 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability05 = (int)readData[FieldType[Index++]];
		int_ItemTID06 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability06 = (int)readData[FieldType[Index++]];
		int_ItemTID07 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability07 = (int)readData[FieldType[Index++]];
		int_ItemTID08 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability08 = (int)readData[FieldType[Index++]];
		int_ItemTID09 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability09 = (int)readData[FieldType[Index++]];
		int_ItemTID10 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability10 = (int)readData[FieldType[Index++]];
		int_ItemTID11 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability11 = (int)readData[FieldType[Index++]];
		int_ItemTID12 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability12 = (int)readData[FieldType[Index++]];
		int_ItemTID13 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability13 = (int)readData[FieldType[Index++]];
		int_ItemTID14 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability14 = (int)readData[FieldType[Index++]];
		int_ItemTID15 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability15 = (int)readData[FieldType[Index++]];
		int_ItemTID16 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability16 = (int)readData[FieldType[Index++]];
		int_ItemTID17 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability17 = (int)readData[FieldType[Index++]];
		int_ItemTID18 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability18 = (int)readData[FieldType[Index++]];
		int_ItemTID19 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability19 = (int)readData[FieldType[Index++]];
		int_ItemTID20 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability20 = (int)readData[FieldType[Index++]];
		int_ItemTID21 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability21 = (int)readData[FieldType[Index++]];
		int_ItemTID22 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability22 = (int)readData[FieldType[Index++]];
		int_ItemTID23 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability23 = (int)readData[FieldType[Index++]];
		int_ItemTID24 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability24 = (int)readData[FieldType[Index++]];
		int_ItemTID25 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability25 = (int)readData[FieldType[Index++]];
		int_ItemTID26 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability26 = (int)readData[FieldType[Index++]];
		int_ItemTID27 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability27 = (int)readData[FieldType[Index++]];
		int_ItemTID28 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability28 = (int)readData[FieldType[Index++]];
		int_ItemTID29 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability29 = (int)readData[FieldType[Index++]];
		int_ItemTID30 = (int)readData[FieldType[Index++]];
		int_ItemRewardProbability30 = (int)readData[FieldType[Index++]];
	}

	/// <summary>
	/// Writes 65 four-byte integers and one template string in field order, again with no tags; the
	/// layout differs from Reward_BaseData, so reading this type's records with the other type's
	/// LoadData misaligns the stream.
	/// </summary>
	public void SaveData( BinaryWriter BW)
	{
		BW.Write(int_RewardTID);
		Util.WriteTemplateString(BW, text_RewardGroupName);
		BW.Write(int_NormalProbability);
		BW.Write(int_EliteProbability);
		BW.Write(int_RareProbability);
		BW.Write(int_DefaultRewardItem);
		BW.Write(int_ItemTID01);
		BW.Write(int_ItemRewardProbability01);
		BW.Write(int_ItemTID02);
		BW.Write(int_ItemRewardProbability02);
		BW.Write(int_ItemTID03);
		BW.Write(int_ItemRewardProbability03);
		BW.Write(int_ItemTID04);
		BW.Write(int_ItemRewardProbability04);
		BW.Write(int_ItemTID05);
		BW.Write(int_ItemRewardProbability05);
		BW.Write(int_ItemTID06);
		BW.Write(int_ItemRewardProbability06);
		BW.Write(int_ItemTID07);
		BW.Write(int_ItemRewardProbability07);
		BW.Write(int_ItemTID08);
		BW.Write(int_ItemRewardProbability08);
		BW.Write(int_ItemTID09);
		BW.Write(int_ItemRewardProbability09);
		BW.Write(int_ItemTID10);
		BW.Write(int_ItemRewardProbability10);
		BW.Write(int_ItemTID11);
		BW.Write(int_ItemRewardProbability11);
		BW.Write(int_ItemTID12);
		BW.Write(int_ItemRewardProbability12);
		BW.Write(int_ItemTID13);
		BW.Write(int_ItemRewardProbability13);
		BW.Write(int_ItemTID14);
		BW.Write(int_ItemRewardProbability14);
		BW.Write(int_ItemTID15);
		BW.Write(int_ItemRewardProbability15);
		BW.Write(int_ItemTID16);
		BW.Write(int_ItemRewardProbability16);
		BW.Write(int_ItemTID17);
		BW.Write(int_ItemRewardProbability17);
		BW.Write(int_ItemTID18);
		BW.Write(int_ItemRewardProbability18);
		BW.Write(int_ItemTID19);
		BW.Write(int_ItemRewardProbability19);
		BW.Write(int_ItemTID20);
		BW.Write(int_ItemRewardProbability20);
		BW.Write(int_ItemTID21);
		BW.Write(int_ItemRewardProbability21);
		BW.Write(int_ItemTID22);
		BW.Write(int_ItemRewardProbability22);
		BW.Write(int_ItemTID23);
		BW.Write(int_ItemRewardProbability23);
		BW.Write(int_ItemTID24);
		BW.Write(int_ItemRewardProbability24);
		BW.Write(int_ItemTID25);
		BW.Write(int_ItemRewardProbability25);
		BW.Write(int_ItemTID26);
		BW.Write(int_ItemRewardProbability26);
		BW.Write(int_ItemTID27);
		BW.Write(int_ItemRewardProbability27);
		BW.Write(int_ItemTID28);
		BW.Write(int_ItemRewardProbability28);
		BW.Write(int_ItemTID29);
		BW.Write(int_ItemRewardProbability29);
		BW.Write(int_ItemTID30);
		BW.Write(int_ItemRewardProbability30);
	}
	/// <summary>
	/// Mirror of SaveData: reads the ID, the name, the three probabilities, the default item and
	/// then the thirty pairs, so any change to field order must be made in SaveData, LoadData and
	/// SetDBData together to keep all three paths consistent.
	/// </summary>
	public void LoadData( BinaryReader BR)
	{
		int_RewardTID = BR.ReadInt32();
		text_RewardGroupName = Util.ReadTemplateString(BR);
		int_NormalProbability = BR.ReadInt32();
		int_EliteProbability = BR.ReadInt32();
		int_RareProbability = BR.ReadInt32();
		int_DefaultRewardItem = BR.ReadInt32();
		int_ItemTID01 = BR.ReadInt32();
		int_ItemRewardProbability01 = BR.ReadInt32();
		int_ItemTID02 = BR.ReadInt32();
		int_ItemRewardProbability02 = BR.ReadInt32();
		int_ItemTID03 = BR.ReadInt32();
		int_ItemRewardProbability03 = BR.ReadInt32();
		int_ItemTID04 = BR.ReadInt32();
		int_ItemRewardProbability04 = BR.ReadInt32();
		int_ItemTID05 = BR.ReadInt32();
		int_ItemRewardProbability05 = BR.ReadInt32();
		int_ItemTID06 = BR.ReadInt32();
		int_ItemRewardProbability06 = BR.ReadInt32();
		int_ItemTID07 = BR.ReadInt32();
		int_ItemRewardProbability07 = BR.ReadInt32();
		int_ItemTID08 = BR.ReadInt32();
		int_ItemRewardProbability08 = BR.ReadInt32();
		int_ItemTID09 = BR.ReadInt32();
		int_ItemRewardProbability09 = BR.ReadInt32();
		int_ItemTID10 = BR.ReadInt32();
		int_ItemRewardProbability10 = BR.ReadInt32();
		int_ItemTID11 = BR.ReadInt32();
		int_ItemRewardProbability11 = BR.ReadInt32();
		int_ItemTID12 = BR.ReadInt32();
		int_ItemRewardProbability12 = BR.ReadInt32();
		int_ItemTID13 = BR.ReadInt32();
		int_ItemRewardProbability13 = BR.ReadInt32();
		int_ItemTID14 = BR.ReadInt32();
		int_ItemRewardProbability14 = BR.ReadInt32();
		int_ItemTID15 = BR.ReadInt32();
		int_ItemRewardProbability15 = BR.ReadInt32();
		int_ItemTID16 = BR.ReadInt32();
		int_ItemRewardProbability16 = BR.ReadInt32();
		int_ItemTID17 = BR.ReadInt32();
		int_ItemRewardProbability17 = BR.ReadInt32();
		int_ItemTID18 = BR.ReadInt32();
		int_ItemRewardProbability18 = BR.ReadInt32();
		int_ItemTID19 = BR.ReadInt32();
		int_ItemRewardProbability19 = BR.ReadInt32();
		int_ItemTID20 = BR.ReadInt32();
		int_ItemRewardProbability20 = BR.ReadInt32();
		int_ItemTID21 = BR.ReadInt32();
		int_ItemRewardProbability21 = BR.ReadInt32();
		int_ItemTID22 = BR.ReadInt32();
		int_ItemRewardProbability22 = BR.ReadInt32();
		int_ItemTID23 = BR.ReadInt32();
		int_ItemRewardProbability23 = BR.ReadInt32();
		int_ItemTID24 = BR.ReadInt32();
		int_ItemRewardProbability24 = BR.ReadInt32();
		int_ItemTID25 = BR.ReadInt32();
		int_ItemRewardProbability25 = BR.ReadInt32();
		int_ItemTID26 = BR.ReadInt32();
		int_ItemRewardProbability26 = BR.ReadInt32();
		int_ItemTID27 = BR.ReadInt32();
		int_ItemRewardProbability27 = BR.ReadInt32();
		int_ItemTID28 = BR.ReadInt32();
		int_ItemRewardProbability28 = BR.ReadInt32();
		int_ItemTID29 = BR.ReadInt32();
		int_ItemRewardProbability29 = BR.ReadInt32();
		int_ItemTID30 = BR.ReadInt32();
		int_ItemRewardProbability30 = BR.ReadInt32();
	}
}

/// <summary>
/// Holds a group ID and five item IDs; unlike the other two classes it is filled only from a data
/// reader and has no binary form.
/// </summary>
public class Reward_SampleData
{	
	public int int_RewardGroupTID = -1;
	public int int_ItemTID01 = -1;
	public int int_ItemTID02 = -1;
	public int int_ItemTID03 = -1;
	public int int_ItemTID04 = -1;
	public int int_ItemTID05 = -1;
	/// <summary>
	/// Needs at least six FieldType entries: position 0 is the group ID and positions 1 to 5 are
	/// the item IDs in order, each unboxed as Int32 as in the other classes.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int Index = 0;
		int_RewardGroupTID = (int)readData[FieldType[Index++]];
		int_ItemTID01 = (int)readData[FieldType[Index++]];
		int_ItemTID02 = (int)readData[FieldType[Index++]];
		int_ItemTID03 = (int)readData[FieldType[Index++]];
		int_ItemTID04 = (int)readData[FieldType[Index++]];
		int_ItemTID05 = (int)readData[FieldType[Index++]];
	}
}
