/// <summary>
/// 通用货币栏的栏位类型(HCommonColumnUI.ChangeToCurrency)
/// </summary>
public static class GameCurrencyType
{
	/// <summary>
	/// 大富翁积分
	/// </summary>
	public const int Monopoly_Score = 1;
}
