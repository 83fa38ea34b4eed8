/// <summary>
/// 打点事件名
/// </summary>
public static class EventLogDefine
{
	/// <summary>
	/// 购买节日礼包
	/// </summary>
	public const string FestivalPackageBuy = "FestivalPackageBuy";
	
	/// <summary>
	/// 存钱罐全部购买
	/// </summary>
	public const string PigBuyAll = "PigBuyAll";
}
