/// <summary>
/// 晚宴活动用的货币
/// </summary>
public static class ConstardData
{
	/// <summary>
	/// 晚宴活动的货币
	/// </summary>
	public const int CURRENCY_CAST = CurrencyType.DinnerParty;
	
	/// <summary>
	/// 金币
	/// </summary>
	public const int CURRENCY_COIN = CurrencyType.Coin;
}
