/// <summary>
/// Kind of a chat line, sent as a byte with ReqChat and received with AckChat. Lines typed in a
/// chat tab go out as the tab number plus two (world 3, friend 4, party 5); a GM sends 6.
/// </summary>
public enum CHAT_TYPE : int
{
	SYSTEM = 1,
	ALARM = 2,
	CHANNEL = 3,
	FRIEND = 4,
	PARTY = 5,
	GM = 6,
}
