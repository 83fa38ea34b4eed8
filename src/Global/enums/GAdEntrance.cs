/// <summary>
/// 广告入口(按int使用)
/// </summary>
public enum GAdEntrance
{
	/// <summary>
	/// 纸牌翻倍
	/// </summary>
	KlondikeDouble = 1,
}
