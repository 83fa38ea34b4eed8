/// <summary>
/// Keys of the player's local save (HGameC.playerSave).
/// </summary>
public class SaveConfig
{
	/// <summary>
	/// Times the ad buff popup showed today (WinPopIncentiveAd reads the same key)
	/// </summary>
	public const string Ad_Buff_Pop="ad_buff_pop";
}
