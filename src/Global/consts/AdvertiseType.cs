/// <summary>
/// 广告分层的类型
/// </summary>
public static class AdvertiseType
{
	/// <summary>
	/// 宝石广告游戏
	/// </summary>
	public const int gemAdGame = 1;
}
