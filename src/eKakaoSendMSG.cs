/// <summary>
/// Result codes of a Kakao message send, which AndroidEventMgr turns into message strings
/// 114043 to 114062 in this order. The Kakao side is a stand-in here, so the codes are numbered in
/// that order from 1.
/// </summary>
public enum eKakaoSendMSG : int
{
	NOT_SUPPORTED_IN_GUEST_MODE = 1,
	SUCCESS_NOT_VERIFIED,
	ERROR,
	INSUFFICIENT_PERMISSION,
	EXCEED_INVITE_CHAT_LIMIT,
	INVITE_MESSAGE_BLOCKED,
	MESSAGE_BLOCK_USER,
	CHAT_NOT_FOUND,
	UNSUPPORTED_DEVICE,
	UNREGISTERD_USER,
	INVALID_REQUEST,
	DEACTIVATED_USER,
	NOT_FOUND,
	UNDER_MAINTENANCE,
	LOWER_AGE_LIMIT,
	INVALID_PUSH_TOKEN,
	EXCEED_CHAT_LIMIT,
	EXCEED_CHAT_LIMIT_2,
	KAServerErrorNotAuthorized,
	KAServerErrorInvaildGrant,
}
