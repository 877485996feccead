#region Header
/**
 * PropertyMetadata.cs
 *   Stores information about properties and fields
 **/
#endregion


using System;
using System.Reflection;


namespace LitJson
{
	/// <summary>
	/// Reflected member description. IsField tells whether Info is a FieldInfo or a PropertyInfo,
	/// and Type is that member's value type.
	/// </summary>
	internal struct PropertyMetadata
	{
		public MemberInfo Info;
		public bool       IsField;
		public Type       Type;
	}
}
