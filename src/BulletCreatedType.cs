/// <summary>
/// Bullet kinds (Character_BulletData.short_BulletType) that stay while their attack or skill
/// state lasts and are deleted when it ends (SubState_ATTACK and SubState_SKILL). Their numbers are
/// not shown by the code; 3 and 4, between the area bullet (2) and the rock-on bullet (5), are
/// assumed.
/// </summary>
public enum BulletCreatedType : int
{
	eRunTimeCreated = 3,
	eLifeTimeCreated = 4,
}
