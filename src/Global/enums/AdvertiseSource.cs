/// <summary>
/// AdvertiseSource constants (ad layer function ids). Function ids of several classes meet in the ad
/// layer calls; the code shows no number for these, so they take their own range from 62401.
/// </summary>
public class AdvertiseSource
{
	public const int MonthSign=62401;
}
