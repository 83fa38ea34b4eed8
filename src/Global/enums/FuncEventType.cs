/// <summary>
/// 功能相关的玩家事件(按int使用)
/// </summary>
public enum FuncEventType
{
	/// <summary>
	/// 使用物品
	/// </summary>
	UseItem = 419,
}
