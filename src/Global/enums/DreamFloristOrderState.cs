/// <summary>
/// 梦幻花店订单的状态(按int使用)
/// </summary>
public enum DreamFloristOrderState
{
	/// <summary>
	/// 普通
	/// </summary>
	Normal,
	
	/// <summary>
	/// 新订单
	/// </summary>
	New,
	
	/// <summary>
	/// 空
	/// </summary>
	Empty,
}
