namespace Tripeaks.Utils.bean
{
	/// <summary>
	/// A window waiting in, or shown by, the window manager: the window, its priority, whether it
	/// opens over the current one, and the arguments it is shown with.
	/// </summary>
	public class WinData
	{
		/// <summary>The window.</summary>
		public GameUIBase window;
		/// <summary>The id of the window.</summary>
		public int winId;
		/// <summary>The priority (higher shows first; negative takes the configured one).</summary>
		public int priority;
		/// <summary>Whether the window opens over the current one instead of waiting its turn.</summary>
		public bool isSub;
		/// <summary>The arguments the window is shown with.</summary>
		public object[] winArgs;

		public WinData(GameUIBase window, int priority, bool isSub, object[] winArgs)
		{
			this.window = window;
			this.winId = window != null ? window.id : -1;
			this.priority = priority;
			this.isSub = isSub;
			this.winArgs = winArgs;
		}
	}
}
