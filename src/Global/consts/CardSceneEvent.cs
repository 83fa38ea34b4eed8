/// <summary>
/// 牌局场景的玩家事件
/// </summary>
public static class CardSceneEvent
{
	/// <summary>
	/// 恢复手牌
	/// </summary>
	public const int RestoreHandCard = 9005;
}
