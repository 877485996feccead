using System;

/// <summary>
/// Array growing helper for arrays kept as fields.
/// </summary>
public static class ArrayHelper
{
	/// <summary>
	/// Returns a new array of element type elementType holding the items of array (none when it is
	/// null) followed by item.
	/// </summary>
	public static Array Add(object item, Array array, Type elementType)
	{
		int count = array == null ? 0 : array.Length;
		Array result = Array.CreateInstance(elementType, count + 1);
		if (count > 0)
			Array.Copy(array, result, count);
		result.SetValue(item, count);
		return result;
	}
}
