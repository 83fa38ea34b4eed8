/// <summary>
/// 奖励打点的流水类型
/// </summary>
public static class FlowType
{
	/// <summary>
	/// 集卡兑换
	/// </summary>
	public const string CARD_CONVERT = "card_convert";
	
	/// <summary>
	/// 预售奖励
	/// </summary>
	public const string PRESALE_REWARD = "presale_reward";
}
