/// <summary>
/// 货币变化的途径
/// </summary>
public static class CurrencyChangeReasonType
{
	/// <summary>
	/// 21点过关奖励
	/// </summary>
	public const int TriBlackJackPassReward = 1;
}
