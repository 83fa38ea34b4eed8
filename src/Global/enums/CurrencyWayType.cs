/// <summary>
/// CurrencyWayType constants. The board game pass and the anniversary event are the ways their token
/// parts pass to debrisExchangeShop.onAddToken (ContConfig.GetCommonContId10002281 and 274); the others
/// show no number in the code and take 81301.., clear of every other way class and literal way.
/// </summary>
public class CurrencyWayType
{
	public const int AnniversaryEvent=274;
	
	public const int BoardGamePass=ContConfig.GetCommonContId10002281;
	
	public const int CoinShop=81301;
	
	public const int DailyChallenge=81302;
}
