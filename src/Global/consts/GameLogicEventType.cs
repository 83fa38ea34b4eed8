/// <summary>
/// 场景逻辑的玩家事件
/// </summary>
public static class GameLogicEventType
{
	/// <summary>
	/// 场景结束(参数为场景id)
	/// </summary>
	public const int SceneEnd = 9028;
	
	/// <summary>
	/// 切换场景前
	/// </summary>
	public const int SceneChangeBefore = 9029;
}
