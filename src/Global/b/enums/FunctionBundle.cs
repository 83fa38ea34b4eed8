/// <summary>
/// 礼包功能的功能id(按int使用)
/// </summary>
public enum FunctionBundle
{
	/// <summary>
	/// 失败礼包
	/// </summary>
	FailBundle = 1,
	
	/// <summary>
	/// 自动礼包
	/// </summary>
	AutoBundle = 2,
}
