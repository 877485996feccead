/*
 * Five internal enum members, numbered 0 to 4: array, object, non-property, property and value.
 */
namespace LitJson
{
	internal enum Condition
	{
		InArray      = 0,
		InObject     = 1,
		NotAProperty = 2,
		Property     = 3,
		Value        = 4
	}
}
