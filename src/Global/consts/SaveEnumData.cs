/// <summary>
/// Player save keys.
/// </summary>
public class SaveEnumData
{
	public const string kStcAdCampaignWatchedAd6H="kStcAdCampaignWatchedAd6H";
}
