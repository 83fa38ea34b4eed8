namespace Game.src.game.logUtils
{
	/// <summary>
	/// The game's side of the Firebase push and crash support: the hot-update layer derives from it.
	/// </summary>
	public abstract class GFirebasePushSupUtils
	{
		/// <summary>Sets up messaging and crash reporting.</summary>
		public abstract void init();

		/// <summary>Leaves a message in the crash log.</summary>
		public abstract void LogCrashMesasge(string message);

		/// <summary>Sets a custom key of the crash reports.</summary>
		public abstract void SetCustomKey(string key, string value);

		/// <summary>Asks the player to allow notifications.</summary>
		public abstract void ShowNotifyDialog();

		/// <summary>Updates the push topics by the player's total charge.</summary>
		public abstract void CheckCharge(float totalCharge);

		/// <summary>Updates the push topics by the player's level.</summary>
		public abstract void CheckLv(int lv);
	}
}
