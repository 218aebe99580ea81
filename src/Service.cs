namespace EnCore.General
{
	/// <summary>
	/// Holds the instance of T that the app registers.
	/// </summary>
	public static class Service<T>
	{
		static T _instance;

		public static void Register (T instance)
		{
			_instance = instance;
		}

		public static T GetInstance ()
		{
			return _instance;
		}
	}
}
