namespace EngineCore
{
	/// <summary>
	/// An event without arguments that is raised with SafeInvoke, which does nothing while no one listens.
	/// </summary>
	public delegate void SafeAction();

	/// <summary>
	/// An event with one argument that is raised with SafeInvoke, which does nothing while no one listens.
	/// </summary>
	public delegate void SafeAction<T>(T arg);

	/// <summary>
	/// An event with two arguments that is raised with SafeInvoke, which does nothing while no one listens.
	/// </summary>
	public delegate void SafeAction<T1, T2>(T1 arg1, T2 arg2);

	/// <summary>
	/// Raising of the safe events.
	/// </summary>
	public static class SafeActionExtensions
	{
		/// <summary>Raises the event, if anyone listens.</summary>
		public static void SafeInvoke(this SafeAction action)
		{
			action?.Invoke();
		}

		/// <summary>Raises the event with its argument, if anyone listens.</summary>
		public static void SafeInvoke<T>(this SafeAction<T> action, T arg)
		{
			action?.Invoke(arg);
		}

		/// <summary>Raises the event with its arguments, if anyone listens.</summary>
		public static void SafeInvoke<T1, T2>(this SafeAction<T1, T2> action, T1 arg1, T2 arg2)
		{
			action?.Invoke(arg1, arg2);
		}
	}
}
