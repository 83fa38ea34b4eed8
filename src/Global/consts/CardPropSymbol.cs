/// <summary>
/// 奖励牌的道具符号(AddRewardCard1的类型)
/// </summary>
public static class CardPropSymbol
{
	/// <summary>
	/// A牌
	/// </summary>
	public const int Ace = 1;
}
