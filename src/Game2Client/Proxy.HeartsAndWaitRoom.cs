/*
 * Builds and sends 22 kinds of RMI messages through the Nettention.Proud proxy base class. Each
 * kind has a fixed RmiID constant and two send methods: one takes a single HostID and wraps it in
 * a one-element array, and the other takes an array of hosts. Every method creates a new Message,
 * writes the RmiID first, then writes its arguments in parameter order, and hands the message to
 * the inherited RmiSend along with a name constant and the same ID. Each method returns the bool
 * from RmiSend. Calls share nothing but the constants, and each call fills its own message, so no
 * call order is needed.
 */
using System.Collections.Generic;
using Nettention.Proud;
using WelreTec;

namespace Game2Client
{
public partial class Proxy : Nettention.Proud.RmiProxy
{
	/// <summary>
	/// The message IDs run without gaps from 2082 to 2103, one per message kind. The receiving side
	/// picks its handler by this number alone, so changing or reusing an ID on only one side sends
	/// a message to the wrong handler.
	/// </summary>
	private const RmiID RmiID_AckSendHeart = (RmiID)2082;
	private const RmiID RmiID_AckHeartPostInfo = (RmiID)2083;
	private const RmiID RmiID_AckGetHeartToPost = (RmiID)2084;
	private const RmiID RmiID_AckGetAllHeartToPost = (RmiID)2085;
	private const RmiID RmiID_AckInValidFriendInfo = (RmiID)2086;
	private const RmiID RmiID_AckInviteFriend = (RmiID)2087;
	private const RmiID RmiID_AckUpdateMessageBlock = (RmiID)2088;
	private const RmiID RmiID_AckBuyItem = (RmiID)2089;
	private const RmiID RmiID_AckSellItem = (RmiID)2090;
	private const RmiID RmiID_NtcResultPoint = (RmiID)2091;
	private const RmiID RmiID_NtcBestPoint = (RmiID)2092;
	private const RmiID RmiID_AckWaitRoomInvite = (RmiID)2093;
	private const RmiID RmiID_NtcWaitRoomInvite = (RmiID)2094;
	private const RmiID RmiID_AckReadyDungeon = (RmiID)2095;
	private const RmiID RmiID_AckChangeCharacter = (RmiID)2096;
	private const RmiID RmiID_NtcChangeCharacter = (RmiID)2097;
	private const RmiID RmiID_AckGetWaitroomJoinerState = (RmiID)2098;
	private const RmiID RmiID_ReturnToMyWaitroom = (RmiID)2099;
	private const RmiID RmiID_AckRemainTimeInitWeekScore = (RmiID)2100;
	private const RmiID RmiID_NtcFirstLoginAfterInitWeekScore = (RmiID)2101;
	private const RmiID RmiID_AckAttendanceReward = (RmiID)2102;
	private const RmiID RmiID_AckReLoginDungeon = (RmiID)2103;
	
	/// <summary>
	/// Example: AckSendHeart(host, ctx, 0, "abc", 30) builds a message holding ID 2082, then int 0,
	/// string "abc" and int 30. It then sends that message to the single host.
	/// </summary>
	public  bool AckSendHeart(HostID remote, RmiContext rmiContext , int nErrorCode , string strReceiveUserID , int nRemainTime )
	{
		Message __msg = new Message();
		// The ID is written from this local, while RmiSend below is given the constant directly.
		// Both must name the same constant, or the header and the send bookkeeping will disagree.
		RmiID rmiID = RmiID_AckSendHeart;
		// The ID goes in before any payload so the receiver can choose how to read the rest of the
		// bytes.
		__msg.Write(rmiID);
		// Primitive fields go through the Nettention.Proud marshaler and game types go through the
		// WelreTec marshaler. Each field must use the same marshaler and type on both ends, or the
		// bytes after it will be misread.
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, strReceiveUserID);
		Nettention.Proud.Marshaler.Write(__msg, nRemainTime);
		// RmiSend only accepts an array of targets, so the one host is put into a one-element
		// array. This is the only step in which the single-host overloads differ from the array
		// overloads.
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		// The method returns whatever RmiSend reports. It does not check or retry the result.
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckSendHeart, RmiID_AckSendHeart);
	}
	/// <summary>
	/// This writes the same bytes as the single-host overload but sends them to every host in the
	/// array in one RmiSend call. When a field is added, both overloads must change together,
	/// because receivers read by ID alone.
	/// </summary>
	public  bool AckSendHeart(HostID[] remotes, RmiContext rmiContext , int nErrorCode , string strReceiveUserID , int nRemainTime )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckSendHeart;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, strReceiveUserID);
		Nettention.Proud.Marshaler.Write(__msg, nRemainTime);
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckSendHeart, RmiID_AckSendHeart);
	}
	/// <summary>
	/// Writes the error code, then the list of heart post entries.
	/// </summary>
	public  bool AckHeartPostInfo(HostID remote, RmiContext rmiContext , int nErrorCode , List<THeartPostInfo> vecHeartPostInfo )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckHeartPostInfo;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		// The list is written by the WelreTec marshaler, which defines how its length and elements
		// are encoded. The receiver must read it back with the matching WelreTec read for
		// List<THeartPostInfo>.
		WelreTec.Marshaler.Write(__msg, vecHeartPostInfo);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckHeartPostInfo, RmiID_AckHeartPostInfo);
	}
	public  bool AckHeartPostInfo(HostID[] remotes, RmiContext rmiContext , int nErrorCode , List<THeartPostInfo> vecHeartPostInfo )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckHeartPostInfo;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, vecHeartPostInfo);
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckHeartPostInfo, RmiID_AckHeartPostInfo);
	}
	/// <summary>
	/// The 64-bit id is written with the long overload of the Proud marshaler, so the reader must
	/// read a long at this position. If the parameter became an int, C# would pick a different
	/// overload and shift every byte after it.
	/// </summary>
	public  bool AckGetHeartToPost(HostID remote, RmiContext rmiContext , int nErrorCode , long llHeartUUID )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckGetHeartToPost;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, llHeartUUID);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckGetHeartToPost, RmiID_AckGetHeartToPost);
	}
	/// <summary>
	/// This is the array form of the error code and id reply, with the same two fields.
	/// </summary>
	public  bool AckGetHeartToPost(HostID[] remotes, RmiContext rmiContext , int nErrorCode , long llHeartUUID )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckGetHeartToPost;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, llHeartUUID);
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckGetHeartToPost, RmiID_AckGetHeartToPost);
	}
	/// <summary>
	/// The payload is only the error code. The receiver has no other field to read after it.
	/// </summary>
	public  bool AckGetAllHeartToPost(HostID remote, RmiContext rmiContext , int nErrorCode )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckGetAllHeartToPost;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckGetAllHeartToPost, RmiID_AckGetAllHeartToPost);
	}
	public  bool AckGetAllHeartToPost(HostID[] remotes, RmiContext rmiContext , int nErrorCode )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckGetAllHeartToPost;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckGetAllHeartToPost, RmiID_AckGetAllHeartToPost);
	}
	/// <summary>
	/// Writes the error code, then the list of user ID strings through WelreTec.
	/// </summary>
	public  bool AckInValidFriendInfo(HostID remote, RmiContext rmiContext , int nErrorCode , List<string> vecInValidUserIDs )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckInValidFriendInfo;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		// The ID list goes through the WelreTec marshaler, not Nettention.Proud, even though the
		// elements are plain strings.
		WelreTec.Marshaler.Write(__msg, vecInValidUserIDs);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckInValidFriendInfo, RmiID_AckInValidFriendInfo);
	}
	/// <summary>
	/// The array form writes the same error code and string list for each listed host.
	/// </summary>
	public  bool AckInValidFriendInfo(HostID[] remotes, RmiContext rmiContext , int nErrorCode , List<string> vecInValidUserIDs )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckInValidFriendInfo;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, vecInValidUserIDs);
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckInValidFriendInfo, RmiID_AckInValidFriendInfo);
	}
	/// <summary>
	/// Three fields follow the ID: error code, friend user ID and invite number. The two ints are
	/// separated by the string, so their order is fixed by position.
	/// </summary>
	public  bool AckInviteFriend(HostID remote, RmiContext rmiContext , int nErrorCode , string strFriendUserID , int nInviteNum )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckInviteFriend;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, strFriendUserID);
		Nettention.Proud.Marshaler.Write(__msg, nInviteNum);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckInviteFriend, RmiID_AckInviteFriend);
	}
	public  bool AckInviteFriend(HostID[] remotes, RmiContext rmiContext , int nErrorCode , string strFriendUserID , int nInviteNum )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckInviteFriend;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, strFriendUserID);
		Nettention.Proud.Marshaler.Write(__msg, nInviteNum);
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckInviteFriend, RmiID_AckInviteFriend);
	}
	/// <summary>
	/// Five fields are written in the order error code, user ID, platform code, nickname, block
	/// flag. The two strings sit on either side of an int. Swapping their order would still parse,
	/// but the receiver would silently get the user ID and nickname mixed up.
	/// </summary>
	public  bool AckUpdateMessageBlock(HostID remote, RmiContext rmiContext , int nErrorCode , string strUserID , int nPlatformCode , string strNickname , bool bMessageBlock )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckUpdateMessageBlock;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, strUserID);
		Nettention.Proud.Marshaler.Write(__msg, nPlatformCode);
		Nettention.Proud.Marshaler.Write(__msg, strNickname);
		Nettention.Proud.Marshaler.Write(__msg, bMessageBlock);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckUpdateMessageBlock, RmiID_AckUpdateMessageBlock);
	}
	/// <summary>
	/// This is the array form with the same five fields.
	/// </summary>
	public  bool AckUpdateMessageBlock(HostID[] remotes, RmiContext rmiContext , int nErrorCode , string strUserID , int nPlatformCode , string strNickname , bool bMessageBlock )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckUpdateMessageBlock;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, strUserID);
		Nettention.Proud.Marshaler.Write(__msg, nPlatformCode);
		Nettention.Proud.Marshaler.Write(__msg, strNickname);
		Nettention.Proud.Marshaler.Write(__msg, bMessageBlock);
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckUpdateMessageBlock, RmiID_AckUpdateMessageBlock);
	}
	/// <summary>
	/// The buy type is an sbyte, so the sbyte overload of the Proud marshaler is chosen. A receiver
	/// must read the same type at this spot, and values are limited to -128 through 127.
	/// </summary>
	public  bool AckBuyItem(HostID remote, RmiContext rmiContext , int nErrorCode , TItem Item , sbyte cBuyType , int nResultMoney )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckBuyItem;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		// The item is marshaled by WelreTec between two Proud-marshaled primitives. The field
		// order must stay error code, item, buy type, money.
		WelreTec.Marshaler.Write(__msg, Item);
		Nettention.Proud.Marshaler.Write(__msg, cBuyType);
		Nettention.Proud.Marshaler.Write(__msg, nResultMoney);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckBuyItem, RmiID_AckBuyItem);
	}
	/// <summary>
	/// This is the array form and must keep the error code, item, buy type, money order.
	/// </summary>
	public  bool AckBuyItem(HostID[] remotes, RmiContext rmiContext , int nErrorCode , TItem Item , sbyte cBuyType , int nResultMoney )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckBuyItem;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, Item);
		Nettention.Proud.Marshaler.Write(__msg, cBuyType);
		Nettention.Proud.Marshaler.Write(__msg, nResultMoney);
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckBuyItem, RmiID_AckBuyItem);
	}
	/// <summary>
	/// After the error code come a long id and two ints, count then money. Because the last two
	/// share a type, reversing them would not break parsing. It would only swap their values on the
	/// other side.
	/// </summary>
	public  bool AckSellItem(HostID remote, RmiContext rmiContext , int nErrorCode , long llItemUUID , int nItemCount , int nResultMoney )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckSellItem;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, llItemUUID);
		Nettention.Proud.Marshaler.Write(__msg, nItemCount);
		Nettention.Proud.Marshaler.Write(__msg, nResultMoney);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckSellItem, RmiID_AckSellItem);
	}
	/// <summary>
	/// This is the array form with the same long, int, int order.
	/// </summary>
	public  bool AckSellItem(HostID[] remotes, RmiContext rmiContext , int nErrorCode , long llItemUUID , int nItemCount , int nResultMoney )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckSellItem;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, llItemUUID);
		Nettention.Proud.Marshaler.Write(__msg, nItemCount);
		Nettention.Proud.Marshaler.Write(__msg, nResultMoney);
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckSellItem, RmiID_AckSellItem);
	}
	/// <summary>
	/// The error code is followed by one TResultPoint written through WelreTec.
	/// </summary>
	public  bool NtcResultPoint(HostID remote, RmiContext rmiContext , int nErrorCode , TResultPoint ResultPoint )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_NtcResultPoint;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, ResultPoint);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcResultPoint, RmiID_NtcResultPoint);
	}
	/// <summary>
	/// This is the array form of the error code and result point message.
	/// </summary>
	public  bool NtcResultPoint(HostID[] remotes, RmiContext rmiContext , int nErrorCode , TResultPoint ResultPoint )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_NtcResultPoint;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, ResultPoint);
		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcResultPoint, RmiID_NtcResultPoint);
	}
	/// <summary>
	/// There is no error code here: the WelreTec result point comes right after the ID. A reader
	/// that expects an error code first would misread the whole object.
	/// </summary>
	public  bool NtcBestPoint(HostID remote, RmiContext rmiContext , TResultPoint ResultPoint )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_NtcBestPoint;
		__msg.Write(rmiID);
		WelreTec.Marshaler.Write(__msg, ResultPoint);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcBestPoint, RmiID_NtcBestPoint);
	}
	/// <summary>
	/// This is the array form, which also starts its payload directly with the WelreTec object.
	/// </summary>
	public  bool NtcBestPoint(HostID[] remotes, RmiContext rmiContext , TResultPoint ResultPoint )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_NtcBestPoint;
		__msg.Write(rmiID);
		WelreTec.Marshaler.Write(__msg, ResultPoint);
		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcBestPoint, RmiID_NtcBestPoint);
	}
	/// <summary>
	/// Writes the error code and one friend user ID string.
	/// </summary>
	public  bool AckWaitRoomInvite(HostID remote, RmiContext rmiContext , int nErrorCode , string strFriendUserID )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckWaitRoomInvite;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, strFriendUserID);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckWaitRoomInvite, RmiID_AckWaitRoomInvite);
	}
	/// <summary>
	/// This is the array form with the same two fields.
	/// </summary>
	public  bool AckWaitRoomInvite(HostID[] remotes, RmiContext rmiContext , int nErrorCode , string strFriendUserID )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckWaitRoomInvite;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, strFriendUserID);
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckWaitRoomInvite, RmiID_AckWaitRoomInvite);
	}
	/// <summary>
	/// There is no error code: the payload starts with a string. The server index is a short, so
	/// the 16-bit overload is used. Turning it into an int would change the overload and shift the
	/// two int TIDs that follow.
	/// </summary>
	public  bool NtcWaitRoomInvite(HostID remote, RmiContext rmiContext , string strInvitorNick , short sGameServerIndex , int nStartZoneTID , int nStageTID )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_NtcWaitRoomInvite;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, strInvitorNick);
		Nettention.Proud.Marshaler.Write(__msg, sGameServerIndex);
		Nettention.Proud.Marshaler.Write(__msg, nStartZoneTID);
		Nettention.Proud.Marshaler.Write(__msg, nStageTID);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcWaitRoomInvite, RmiID_NtcWaitRoomInvite);
	}
	/// <summary>
	/// This is the array form, which must keep string, short, int, int in that order.
	/// </summary>
	public  bool NtcWaitRoomInvite(HostID[] remotes, RmiContext rmiContext , string strInvitorNick , short sGameServerIndex , int nStartZoneTID , int nStageTID )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_NtcWaitRoomInvite;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, strInvitorNick);
		Nettention.Proud.Marshaler.Write(__msg, sGameServerIndex);
		Nettention.Proud.Marshaler.Write(__msg, nStartZoneTID);
		Nettention.Proud.Marshaler.Write(__msg, nStageTID);
		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcWaitRoomInvite, RmiID_NtcWaitRoomInvite);
	}
	/// <summary>
	/// The ready seconds value is an sbyte, so it can only carry -128 through 127. Larger counts
	/// need a cast that wraps around.
	/// </summary>
	public  bool AckReadyDungeon(HostID remote, RmiContext rmiContext , int nErrorCode , sbyte cReadySeconds )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckReadyDungeon;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, cReadySeconds);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckReadyDungeon, RmiID_AckReadyDungeon);
	}
	/// <summary>
	/// This is the array form with the same error code and sbyte.
	/// </summary>
	public  bool AckReadyDungeon(HostID[] remotes, RmiContext rmiContext , int nErrorCode , sbyte cReadySeconds )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckReadyDungeon;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, cReadySeconds);
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckReadyDungeon, RmiID_AckReadyDungeon);
	}
	/// <summary>
	/// Writes the error code, then a one-byte signed job id through the sbyte overload.
	/// </summary>
	public  bool AckChangeCharacter(HostID remote, RmiContext rmiContext , int nErrorCode , sbyte cJobID )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckChangeCharacter;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, cJobID);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckChangeCharacter, RmiID_AckChangeCharacter);
	}
	/// <summary>
	/// This is the array form of the same two fields.
	/// </summary>
	public  bool AckChangeCharacter(HostID[] remotes, RmiContext rmiContext , int nErrorCode , sbyte cJobID )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckChangeCharacter;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, cJobID);
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckChangeCharacter, RmiID_AckChangeCharacter);
	}
	/// <summary>
	/// The payload is a single TCharacterElement written through WelreTec, with no error code
	/// before it. This is the same element type that AckGetWaitroomJoinerState sends as a list.
	/// </summary>
	public  bool NtcChangeCharacter(HostID remote, RmiContext rmiContext , TCharacterElement ChangeCharacter )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_NtcChangeCharacter;
		__msg.Write(rmiID);
		WelreTec.Marshaler.Write(__msg, ChangeCharacter);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcChangeCharacter, RmiID_NtcChangeCharacter);
	}
	/// <summary>
	/// This is the array form of the single character element message.
	/// </summary>
	public  bool NtcChangeCharacter(HostID[] remotes, RmiContext rmiContext , TCharacterElement ChangeCharacter )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_NtcChangeCharacter;
		__msg.Write(rmiID);
		WelreTec.Marshaler.Write(__msg, ChangeCharacter);
		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcChangeCharacter, RmiID_NtcChangeCharacter);
	}
	/// <summary>
	/// Writes the error code, then a list of TCharacterElement.
	/// </summary>
	public  bool AckGetWaitroomJoinerState(HostID remote, RmiContext rmiContext , int nErrorCode , List<TCharacterElement> vecJoinerInfo )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckGetWaitroomJoinerState;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		// The joiner list is written through the WelreTec list marshaler for TCharacterElement. An
		// empty list is still written, so the reader always finds this field.
		WelreTec.Marshaler.Write(__msg, vecJoinerInfo);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckGetWaitroomJoinerState, RmiID_AckGetWaitroomJoinerState);
	}
	/// <summary>
	/// This is the array form of the error code and joiner list.
	/// </summary>
	public  bool AckGetWaitroomJoinerState(HostID[] remotes, RmiContext rmiContext , int nErrorCode , List<TCharacterElement> vecJoinerInfo )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckGetWaitroomJoinerState;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, vecJoinerInfo);
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckGetWaitroomJoinerState, RmiID_AckGetWaitroomJoinerState);
	}
	/// <summary>
	/// The only field is an int wait room value. There is no error code, so the receiver's first
	/// read after the ID is this int.
	/// </summary>
	public  bool ReturnToMyWaitroom(HostID remote, RmiContext rmiContext , int nWaitroomUID )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_ReturnToMyWaitroom;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nWaitroomUID);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_ReturnToMyWaitroom, RmiID_ReturnToMyWaitroom);
	}
	/// <summary>
	/// This is the array form with the same single int.
	/// </summary>
	public  bool ReturnToMyWaitroom(HostID[] remotes, RmiContext rmiContext , int nWaitroomUID )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_ReturnToMyWaitroom;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nWaitroomUID);
		return RmiSend(remotes, rmiContext, __msg, RmiName_ReturnToMyWaitroom, RmiID_ReturnToMyWaitroom);
	}
	/// <summary>
	/// The only field is an int number of seconds, with no error code ahead of it.
	/// </summary>
	public  bool AckRemainTimeInitWeekScore(HostID remote, RmiContext rmiContext , int nRemainSecond )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckRemainTimeInitWeekScore;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nRemainSecond);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckRemainTimeInitWeekScore, RmiID_AckRemainTimeInitWeekScore);
	}
	/// <summary>
	/// This is the array form with the same single int.
	/// </summary>
	public  bool AckRemainTimeInitWeekScore(HostID[] remotes, RmiContext rmiContext , int nRemainSecond )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckRemainTimeInitWeekScore;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nRemainSecond);
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckRemainTimeInitWeekScore, RmiID_AckRemainTimeInitWeekScore);
	}
	/// <summary>
	/// The message body is only the ID. Receiving the ID is the whole signal, and nothing else is
	/// written.
	/// </summary>
	public  bool NtcFirstLoginAfterInitWeekScore(HostID remote, RmiContext rmiContext )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_NtcFirstLoginAfterInitWeekScore;
		__msg.Write(rmiID);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcFirstLoginAfterInitWeekScore, RmiID_NtcFirstLoginAfterInitWeekScore);
	}
	/// <summary>
	/// This is the array form, also made up of only the ID.
	/// </summary>
	public  bool NtcFirstLoginAfterInitWeekScore(HostID[] remotes, RmiContext rmiContext )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_NtcFirstLoginAfterInitWeekScore;
		__msg.Write(rmiID);
		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcFirstLoginAfterInitWeekScore, RmiID_NtcFirstLoginAfterInitWeekScore);
	}
	/// <summary>
	/// The payload is only the error code.
	/// </summary>
	public  bool AckAttendanceReward(HostID remote, RmiContext rmiContext , int nErrorCode )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckAttendanceReward;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckAttendanceReward, RmiID_AckAttendanceReward);
	}
	/// <summary>
	/// This is the array form with the same single error code.
	/// </summary>
	public  bool AckAttendanceReward(HostID[] remotes, RmiContext rmiContext , int nErrorCode )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckAttendanceReward;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckAttendanceReward, RmiID_AckAttendanceReward);
	}
	/// <summary>
	/// This carries the largest payload in the file: error code, client info, member list, stage
	/// and NPC list, in that order. Each game type goes through WelreTec. A mismatch in any one of
	/// them breaks the reading of everything after it.
	/// </summary>
	public  bool AckReLoginDungeon(HostID remote, RmiContext rmiContext , int nErrorCode , TClient ClientInfo , List<TCharacterDataEx> vecMemberInfo , TStage stage , List<TNpcDataEx> vecNpc )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckReLoginDungeon;
		__msg.Write(rmiID);
		// The error code is written first here, as in the other replies. After it, all fields use
		// WelreTec.
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, ClientInfo);
		WelreTec.Marshaler.Write(__msg, vecMemberInfo);
		WelreTec.Marshaler.Write(__msg, stage);
		WelreTec.Marshaler.Write(__msg, vecNpc);
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckReLoginDungeon, RmiID_AckReLoginDungeon);
	}
	/// <summary>
	/// This is the array form, with the same five writes in the same order. The two forms must stay
	/// in step, or receivers of one form will misread the other.
	/// </summary>
	public  bool AckReLoginDungeon(HostID[] remotes, RmiContext rmiContext , int nErrorCode , TClient ClientInfo , List<TCharacterDataEx> vecMemberInfo , TStage stage , List<TNpcDataEx> vecNpc )
	{
		Message __msg = new Message();
		RmiID rmiID = RmiID_AckReLoginDungeon;
		__msg.Write(rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, ClientInfo);
		WelreTec.Marshaler.Write(__msg, vecMemberInfo);
		WelreTec.Marshaler.Write(__msg, stage);
		WelreTec.Marshaler.Write(__msg, vecNpc);
		return RmiSend(remotes, rmiContext, __msg, RmiName_AckReLoginDungeon, RmiID_AckReLoginDungeon);
	}
	
};

}
