/// <summary>
/// Friend relation held in TBuddy.m_cStatus where a screen reads it as a relation: none yet (a
/// request can be sent), a request waiting, accepted, or friends.
/// </summary>
public enum SOCIAL_TYPE : int
{
	SOCIAL_TYPE_AVAILABLE = 0,
	SOCIAL_TYPE_REQUESTED = 1,
	SOCIAL_TYPE_ACCEPTED = 2,
	SOCIAL_TYPE_CONFIRMED = 3,
}
