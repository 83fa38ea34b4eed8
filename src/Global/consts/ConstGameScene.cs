/// <summary>
/// 场景id. The TriPeak scene is the level scene (SceneType.GAME, scene 3).
/// </summary>
public static class ConstGameScene
{
	/// <summary>
	/// 三峰牌局场景
	/// </summary>
	public const int TriPeak = SceneType.GAME;
}
