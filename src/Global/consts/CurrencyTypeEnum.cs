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
	/// 支线剧情货币(三叶草:解锁章节时NpcBranchPart扣的星星)
	/// </summary>
	public const int BranchStoryCurrency = CurrencyType.Star;
	
	/// <summary>
	/// 剧情催更的货币
	/// </summary>
	public const int RerdenMoneySale = 1002;
}
