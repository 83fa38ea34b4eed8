/// <summary>
/// 货币增加的途径 Ways (the way argument of addCurrency, costCurrency, addItems and addReward) of many classes
/// meet in the same calls; these show no number, so this class takes its own range from 80101, clear of
/// every other way class and of the code's literal ways (101..387).
/// </summary>
public static class AddPieceWayType
{
	/// <summary>
	/// 存钱罐奖励
	/// </summary>
	public const int piggyReward = 80101;
}
