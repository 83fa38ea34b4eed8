/// <summary>
/// Ad placements. The ticket buff ad is placement 10: AdvertisePart turns AD_TYPE_10 into the
/// timed enter-level discount buff from the placement's buffDiscount and buffTime, which HWatchAdUI
/// shows.
/// </summary>
public class AdConfigType
{
	/// <summary>
	/// Ad that gives the level ticket discount buff
	/// </summary>
	public const int AdsTicketBuff=AdPlacementId.AD_TYPE_10;
}
