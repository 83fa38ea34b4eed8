/// <summary>
/// 关卡内集卡的触发方式(按int使用)
/// </summary>
public enum GCardCollectTriggerEnum
{
	/// <summary>
	/// 不触发
	/// </summary>
	TYPE_NONE,
	
	/// <summary>
	/// 消除指定张牌
	/// </summary>
	TYPE_ELIMINATE,
	
	/// <summary>
	/// 剩余几张牌时
	/// </summary>
	TYPE_LAST_NUM,
	
	/// <summary>
	/// 强制出现
	/// </summary>
	TYPE_FORCE,
}
