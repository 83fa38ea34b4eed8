/// <summary>
/// 引导模式的检查时机(HScenePart.checkGuideMode)
/// </summary>
public static class GuideMode
{
	/// <summary>
	/// 牌局结束
	/// </summary>
	public const int End_Game = 1;
}
