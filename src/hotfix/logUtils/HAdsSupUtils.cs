using System;
using Game.src.game.logUtils;
using GamePlus.manager;

namespace src.hotfix.logUtils
{
	/// <summary>
	/// The game's ad helper: shows an ad through the SDK and, when it was watched, hands the ad
	/// result and its arguments to the player's advertise part, which sends them to the server.
	/// </summary>
	public class HAdsSupUtils : GAdsSupUtils
	{
		public override void ShowAd(int placement, Action<bool> result, Action onClose, WatchAdArgsBaseData argsData)
		{
			SdkMnager.AdsSup.ShowAd(placement, watched =>
			{
				if (!watched)
				{
					result?.Invoke(false);
					return;
				}
				WatchAdFinishCWData data = new WatchAdFinishCWData();
				data.adId = placement;
				data.argsData = argsData;
				HGameC.player.advertise.watchAdFinish(placement, result, data);
			}, onClose);
		}
	}
}
