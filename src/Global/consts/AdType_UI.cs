/// <summary>
/// 界面上使用的广告位
/// </summary>
public static class AdType_UI
{
	/// <summary>
	/// 加牌奖励广告
	/// </summary>
	public const int V17_17_ADD_CARD_REWARD = 17;
}
