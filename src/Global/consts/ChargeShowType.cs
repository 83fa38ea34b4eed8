/// <summary>
/// 充值展示的类型(cfg.type)
/// </summary>
public static class ChargeShowType
{
	/// <summary>
	/// 繁荣度等级奖励宝箱
	/// </summary>
	public const int boxProsperityLvReward = 1;
}
