#region Header
/**
 * ExporterFunc.cs
 *   Generic delegate for exporter functions
 **/
#endregion




namespace LitJson
{
	/// <summary>
	/// The untyped form takes object and lets exporters be stored together. The generic form is the
	/// public one for registering a typed exporter.
	/// </summary>
	internal delegate void ExporterFunc (object obj, JsonWriter writer);
	public delegate void ExporterFunc<T> (T obj, JsonWriter writer);
}
