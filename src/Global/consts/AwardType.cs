/// <summary>
/// 连击奖励的类型(GStreakBonusConfig.rewardType)
/// </summary>
public static class AwardType
{
	/// <summary>
	/// 幸运草: 加一张A
	/// </summary>
	public const int Clover = 1;
	
	/// <summary>
	/// 金币1
	/// </summary>
	public const int Coin1 = 2;
	
	/// <summary>
	/// 金币2
	/// </summary>
	public const int Coin2 = 3;
	
	/// <summary>
	/// 金币3
	/// </summary>
	public const int Coin3 = 4;
	
	/// <summary>
	/// 梅花
	/// </summary>
	public const int Clubs = 5;
	
	/// <summary>
	/// 黑桃
	/// </summary>
	public const int Spades = 6;
}
