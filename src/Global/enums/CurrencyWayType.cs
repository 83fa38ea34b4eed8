/// <summary>
/// CurrencyWayType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class CurrencyWayType
{
	public const int AnniversaryEvent=1;
	
	public const int BoardGamePass=2;
	
	public const int CoinShop=3;
	
	public const int DailyChallenge=4;
}
