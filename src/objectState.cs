/// <summary>
/// State written into TObject.state (TObjectData.m_nState) for a newly made character;
/// normal is the cleared value 0 (RegistrationCharacterManager).
/// </summary>
public enum objectState : int
{
	normal = 0,
}
