#region Header
/**
 * WrapperFactory.cs
 *   Delegate for wrapper factories used with the generic ToWrapper method
 **/
#endregion


using System;


namespace LitJson
{
	/// <summary>
	/// Creates an empty wrapper that the reader fills while it parses JSON.
	/// </summary>
	public delegate IJsonWrapper WrapperFactory ();
}
