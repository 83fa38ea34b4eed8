/// <summary>
/// Reasons written with currency changes (compared with the way of a change). The code shows no
/// numbers: they are numbered from a range that no other reason class uses.
/// </summary>
public class ReCurrencyType
{
	public const int OlympicDailyLevelCost=503301;
	
	public const int OlympicDailyLevelReward=503302;
	
	public const int Interactive_Init=503303;
}
