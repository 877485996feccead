#region Header
/**
 * ImporterFunc.cs
 *   Generic delegate for importer functions
 **/
#endregion




namespace LitJson
{
	/// <summary>
	/// Converts an already-parsed JSON value into a target type. The untyped form takes and returns
	/// object for storage in lookup tables.
	/// </summary>
	internal delegate object ImporterFunc (object input);
	public delegate TValue ImporterFunc<TJson,TValue> (TJson input);
}
