/// <summary>
/// Base of a plain (non-component) manager that has one shared instance, made on first use.
/// </summary>
public class Singleton<T> where T : class, new()
{
	private static T s_instance = null;

	public static T instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new T();
			}
			return s_instance;
		}
	}
}
