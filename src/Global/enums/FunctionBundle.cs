/// <summary>
/// 礼包功能的功能id(按int使用) Function ids of several classes meet in the same calls (isFunctionOpen,
/// EnterFunction, the fun event group), so the ones the code shows no number for are numbered in this
/// class's own range from 61801, clear of every literal function id of the code.
/// </summary>
public enum FunctionBundle
{
	/// <summary>
	/// 失败礼包
	/// </summary>
	FailBundle = 61801,
	
	/// <summary>
	/// 自动礼包
	/// </summary>
	AutoBundle = 61802,
}
