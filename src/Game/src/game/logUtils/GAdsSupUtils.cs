using System;

namespace Game.src.game.logUtils
{
	/// <summary>
	/// The game's side of ad support: the hot-update layer derives from it to show an ad whose
	/// reward the server grants.
	/// </summary>
	public abstract class GAdsSupUtils
	{
		/// <summary>
		/// What an ad reward was for, as the ad reward log records it.
		/// </summary>
		public enum AdRewardType
		{
			REWARD,
			Ads,
			Furniture,
			AdPigTask,
			Building_Treasure
		}

		/// <summary>
		/// Shows an ad of a placement; when it was watched, the reward named by argsData is claimed
		/// from the server. result is told whether the ad was watched; onClose runs when it closes.
		/// </summary>
		public abstract void ShowAd(int placement, Action<bool> result, Action onClose, WatchAdArgsBaseData argsData);
	}
}
