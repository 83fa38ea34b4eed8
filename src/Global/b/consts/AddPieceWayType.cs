/// <summary>
/// 货币增加的途径
/// </summary>
public static class AddPieceWayType
{
	/// <summary>
	/// 存钱罐奖励
	/// </summary>
	public const int piggyReward = 1;
}
