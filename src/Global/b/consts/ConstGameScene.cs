/// <summary>
/// 场景id
/// </summary>
public static class ConstGameScene
{
	/// <summary>
	/// 三峰牌局场景
	/// </summary>
	public const int TriPeak = 1;
}
