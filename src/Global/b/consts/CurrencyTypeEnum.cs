/// <summary>
/// 货币id
/// </summary>
public static class CurrencyTypeEnum
{
	/// <summary>
	/// 金币
	/// </summary>
	public const int Coin = CurrencyType.Coin;
	
	/// <summary>
	/// 支线剧情货币
	/// </summary>
	public const int BranchStoryCurrency = 1001;
	
	/// <summary>
	/// 剧情催更的货币
	/// </summary>
	public const int RerdenMoneySale = 1002;
}
