/// <summary>
/// Enums shared by the bullet code. BulletType is the bullet kind of a bullet template
/// (Character_BulletData.short_BulletType): 1 is a targeted bullet (CharacterBulletManager) and 5
/// the rock-on bullet that EffectPackage places at Sprite_Pos. The number of the rock-on throw is
/// not shown by the code; 6 is assumed.
/// </summary>
public static class Enums
{
	public enum BulletType
	{
		BULLET_TARGET = 1,
		BULLET_ROCK_ON = 5,
		BULLET_ROCKON_THROW = 6,
	}
}
